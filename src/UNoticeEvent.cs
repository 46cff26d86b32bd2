/*
 * Event notice popup: ShowPopup writes the message, shows the object and can record today's date
 * under a key built from the notice ID. Both buttons only hide the popup.
 */
using UnityEngine;
using Protocol;

public class UNoticeEvent : UNoticePopup
{
	private UILabel NoticeLabel;

	void Awake() { Init(); }
	void Start() { }
	void Update() {	}

	public void ShowPopup(NoticeInfo Info, bool SaveInfo)
	{
		Global.UISetLabelText(NoticeLabel, Info.Message);
		NGUITools.SetActive(this.gameObject, true);

		// The key is "NoticeEventPopup" plus the ID, so each notice keeps its own date; {0:d}
		// gives the short date pattern of the current culture.
		if (true == SaveInfo)
		{
			// 현재 날짜를 읽어와서 시간 정보를 뽑아낸후, 저장 시킴 (1일이지나지 않으면 뜨지 않아야하니....)
			string strDateString = string.Format("{0:d}", System.DateTime.Now); // Date의 현재 날짜 ( 문자열 ) 읽어옴
			GameDataSerializeManager.SetStringUserID(("NoticeEventPopup" + Info.ID), strDateString);
		}
	}

	private void Init()
	{
		UILabel[] TxtLabel = GetComponentsInChildren<UILabel>(true);
		for (int Index = 0; Index < TxtLabel.Length; ++Index)
		{
			switch (TxtLabel[Index].name)
			{
				case "NoticeLabel":		NoticeLabel = TxtLabel[Index];			break;
				case "CloseButtonLabel": TxtLabel[Index].text = Global.GetUITableString(Type_UIText.NOTICE_EVNET_BUTTON_01); break;
				case "OkButtonLabel":	TxtLabel[Index].text = Global.GetUITableString(Type_UIText.NOTICE_EVNET_BUTTON_02); break;
				case "TitleLabel":		TxtLabel[Index].text = Global.GetUITableString(Type_UIText.NOTICE_EVNET_TEXT_01); break;
			}
		}
	}

	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);
	}

	public void OnOK()
	{
		NGUITools.SetActive(this.gameObject, false);
	}
}
