/*
 * Text notice popup: ShowPopup picks the title by notice type, shows the message and, by default,
 * records today's date for each notice ID. Closing hides it and then calls the lobby scene's
 * ShowNoticePopup.
 */
using UnityEngine;
using Protocol;

public class UNoticeText : UNoticePopup
{
	private UILabel NoticeLabel;
	private UILabel TitleLabel;
	
	void Awake() { Init(); }
	void Start() { }
	void Update() {	}

	public void ShowPopup( NoticeInfo info, bool saveInfo = true )
	{
		// Event notices get the event title; every other type gets the plain notice title.
		if( info.Type == Type_Notice.Event)
		{
			Global.UISetLabelText(TitleLabel, Global.GetUITableString(Type_UIText.NOTICE_EVNET_TEXT_01));
		}
		else
		{
			Global.UISetLabelText(TitleLabel, Global.GetUITableString(Type_UIText.NOTICE_TEXT_01));
		}

		Global.UISetLabelText(NoticeLabel, info.Message);
		NGUITools.SetActive(this.gameObject, true);

		// saveInfo defaults to true; the key prefix NoticeTextPopup keeps these dates separate
		// from the ones UNoticeEvent stores.
		if (true == saveInfo)
		{
			// 현재 날짜를 읽어와서 시간 정보를 뽑아낸후, 저장 시킴 (1일이지나지 않으면 뜨지 않아야하니....)
			string strDateString = string.Format("{0:d}", System.DateTime.Now); // Date의 현재 날짜 ( 문자열 ) 읽어옴
			GameDataSerializeManager.SetStringUserID(("NoticeTextPopup" + info.ID), strDateString);
		}
	}

	private void Init()
	{
		UILabel[] TxtLabel = GetComponentsInChildren<UILabel>(true);
		for (int Index = 0; Index < TxtLabel.Length; ++Index)
		{
			switch (TxtLabel[Index].name) 
			{ 
                case "NoticeLabel":	NoticeLabel = TxtLabel[Index]; break;
				case "CloseButtonLabel": TxtLabel[Index].text = Global.GetUITableString(Type_UIText.NOTICE_BUTTON_01); break;
				case "TitleLabel":
					TitleLabel = TxtLabel[Index];
					break;
			}
		}
	}

	public void OnCloseNotice()
	{
		NGUITools.SetActive(this.gameObject, false);
		// The popup is hidden first, so it is already closed when the lobby is asked to show a
		// notice.
		SceneLobbyCommon LobbyCommon = Global.GetLobbyCommonScene();
		if (LobbyCommon != null)
		{
			LobbyCommon.ShowNoticePopup();
		}
	}
}
