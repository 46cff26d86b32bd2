/*
 * Invite reward popup: SetInfo puts the invite count into the title and a list of reward names
 * with counts into the description. IsShowNotice returns true, unlike the UNoticePopup default.
 */
using UnityEngine;
using Protocol;

public class UNoticeEventInvite : UNoticePopup
{
	private UILabel InviteCountDescLabel;
	private UILabel TitleLabel;
	
	void Awake() { Init(); }
	void Start() { }
	void Update() {	}

	public override bool IsShowNotice()
	{
		return true;
	}

	private void Init()
	{
		UILabel[] TxtLabel = GetComponentsInChildren<UILabel>(true);
		for (int Index = 0; Index < TxtLabel.Length; ++Index)
		{
			switch (TxtLabel[Index].name)
			{
			    case "CloseButtonLabel":	
					TxtLabel[Index].text = Global.GetUITableString(Type_UIText.EVNET_INVITE_BUTTON_01);
					break;

				case "TitleLabel":
					TitleLabel = TxtLabel[Index];
					break;

				case "InviteCountDescLabel":
					InviteCountDescLabel = TxtLabel[Index];
					break;
			}
		}
	}

	/// <summary>
	/// Builds strItemName from up to three reward slots. A slot is skipped when its count is 0 or
	/// less or when its item is not found in DBC_Item. Example: counts 5, 0 and 2 give "NameA 5,
	/// NameC 2".
	/// </summary>
	public void SetInfo(DBC_Invitation_Reward invite, int inviteCount)
	{
		Global.UISetLabelText(TitleLabel, string.Format(Global.GetUITableString(Type_UIText.EVNET_INVITE_TEXT_02), inviteCount));

		// Item Add
		string strItemName = string.Empty;
		if (invite.Item_Count01 > 0)
		{
			DBC_Item itemData = DBC_Item.GetById(invite.ItemID01);
			if (itemData != null)
			{
				// The comma is added only once something is already listed, so skipped slots never
				// leave a leading or doubled separator.
				if (false == string.IsNullOrEmpty(strItemName))
				{
					strItemName += string.Format(", {0} {1}", itemData.Item_Name, invite.Item_Count01);
				}
				else
				{
					strItemName += string.Format("{0} {1}", itemData.Item_Name, invite.Item_Count01);
				}
			}
		}

		if (invite.Item_Count02 > 0)
		{
			DBC_Item itemData = DBC_Item.GetById(invite.ItemID02);
			if (itemData != null)
			{
				if (false == string.IsNullOrEmpty(strItemName))
				{
					strItemName += string.Format(", {0} {1}", itemData.Item_Name, invite.Item_Count02);
				}
				else
				{
					strItemName += string.Format("{0} {1}", itemData.Item_Name, invite.Item_Count02);
				}
			}
		}

		if (invite.Item_Count03 > 0)
		{
			DBC_Item itemData = DBC_Item.GetById(invite.ItemID03);
			if (itemData != null)
			{
				if (false == string.IsNullOrEmpty(strItemName))
				{
					strItemName += string.Format(", {0} {1}", itemData.Item_Name, invite.Item_Count03);
				}
				else
				{
					strItemName += string.Format("{0} {1}", itemData.Item_Name, invite.Item_Count03);
				}
			}
		}

		// The joined list becomes the {0} argument of the description format.
		Global.UISetLabelText(InviteCountDescLabel, string.Format(Global.GetUITableString(Type_UIText.EVNET_INVITE_TEXT_01), strItemName));
	}


	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);
	}
}
