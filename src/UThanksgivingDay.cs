/*
 * Drives the event panel that shows the player's event item count, the end time and three reward
 * rows. Awake runs Init once, which finds child labels and sprites by exact GameObject name, fills
 * three fixed captions from the UI text table and keeps references to the rest. Update then
 * rewrites every dynamic label and icon on each frame, from Global values and from
 * DBC_ThanksGiving_EventReward rows 1 to 3. OnClose hides the panel, so a later activation runs
 * OnEnable again, but Init does not run again.
 */
using CustomLitJson;
using UnityEngine;

public class UThanksgivingDay : MonoBehaviour
{
	private UILabel ItemCountLabel;
	private UILabel PeriodDescLabel;
	private UILabel RewardItemDescLabel_01;
	private UILabel RewardItemCountLabel_01;
	private UILabel RewardItemDescLabel_02;
	private UILabel RewardItemCountLabel_02;
	private UILabel RewardItemDescLabel_03;
	private UILabel RewardItemCountLabel_03;
	private UISprite RewardItemSprite_01;
	private UISprite RewardItemSprite_02;
	private UISprite RewardItemSprite_03;

    private void Awake()
    {
        Init();
    }

	private void OnEnable()
	{
		SetInfo();
	}

	private void Update()
	{
		// The count gets an "x" prefix; for example, a count of 5 is shown as "x5".
		string text = string.Format(string.Format("x{0}", Global.ThankgivingEvent_Item_Count));
		Global.UISetLabelText(ItemCountLabel, text);
		// The table format string receives five arguments, {0} to {4}: the year, month, day, hour
		// and minute of Global.ThankgivigEndTime.
		text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_269),
			Global.ThankgivigEndTime.Year, Global.ThankgivigEndTime.Month, Global.ThankgivigEndTime.Day,
			Global.ThankgivigEndTime.Hour,Global.ThankgivigEndTime.Minute);
		Global.UISetLabelText(PeriodDescLabel, text);

		// Reward rows with ids 1, 2 and 3 feed slots _01, _02 and _03. If a row is missing, that
		// slot's labels and sprite keep whatever they showed before.
		DBC_ThanksGiving_EventReward thanksEventReward = DBC_ThanksGiving_EventReward.GetById(1);
		if(thanksEventReward != null)
		{
			// EventCake_Count fills {0} of the UI_TEXT_268 format. The count label reads, for
			// example, "x3" when Reward_Count is 3.
			text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_268), thanksEventReward.EventCake_Count);
			Global.UISetLabelText(RewardItemDescLabel_01, text);
			Global.UISetLabelText(RewardItemCountLabel_01, string.Format("x{0}", thanksEventReward.Reward_Count));

			// Reward_Item is looked up as a DBC_Item id. The icon is only replaced when that item
			// exists.
			DBC_Item rewardItem = DBC_Item.GetById(thanksEventReward.Reward_Item);
			if(rewardItem != null)
			{
				Global.UISetSprite(RewardItemSprite_01, rewardItem.Icon);
			}
		}

		thanksEventReward = DBC_ThanksGiving_EventReward.GetById(2);
		if(thanksEventReward != null)
		{
			text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_268), thanksEventReward.EventCake_Count);
			Global.UISetLabelText(RewardItemDescLabel_02, text);
			Global.UISetLabelText(RewardItemCountLabel_02, string.Format("x{0}", thanksEventReward.Reward_Count));

			DBC_Item rewardItem = DBC_Item.GetById(thanksEventReward.Reward_Item);
			if(rewardItem != null)
			{
				Global.UISetSprite(RewardItemSprite_02, rewardItem.Icon);
			}
		}

		thanksEventReward = DBC_ThanksGiving_EventReward.GetById(3);
		if(thanksEventReward != null)
		{
			text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_268), thanksEventReward.EventCake_Count);
			Global.UISetLabelText(RewardItemDescLabel_03, text);
			Global.UISetLabelText(RewardItemCountLabel_03, string.Format("x{0}", thanksEventReward.Reward_Count));

			DBC_Item rewardItem = DBC_Item.GetById(thanksEventReward.Reward_Item);
			if(rewardItem != null)
			{
				Global.UISetSprite(RewardItemSprite_03, rewardItem.Icon);
			}
		}
	}

	public void SetInfo()
	{

	}

	private void Init()
	{
		// Passing true also returns labels on inactive children. When two children share a name,
		// the last one in the array is the one kept in the field.
		UILabel[] labelArray = GetComponentsInChildren<UILabel>(true);
		for(int i = 0; i < labelArray.Length; ++i)
		{
			switch(labelArray[i].name)
			{
			case "ThanksgivingDayTitleLabel":
				labelArray[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_270);
				break;
			case "CurrentItemDescLabel":
				labelArray[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_263); 
				break;
			case "OkLabel":
				labelArray[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_142); 
				break;
			case "PeriodDescLabel":
				PeriodDescLabel = labelArray[i];
				break;
			case "ItemCountLabel":
				ItemCountLabel = labelArray[i];
				break;
			case "RewardItemDescLabel_01":
				RewardItemDescLabel_01 = labelArray[i];
				break;
			case "RewardItemCountLabel_01":
				RewardItemCountLabel_01 = labelArray[i];
				break;
			case "RewardItemDescLabel_02":
				RewardItemDescLabel_02 = labelArray[i];
				break;
			case "RewardItemCountLabel_02":
				RewardItemCountLabel_02 = labelArray[i];
				break;
			case "RewardItemDescLabel_03":
				RewardItemDescLabel_03 = labelArray[i];
				break;
			case "RewardItemCountLabel_03":
				RewardItemCountLabel_03 = labelArray[i];
				break;
			}
		}

		// Sprites are matched by name in the same way, with inactive children included.
		UISprite[] spriteArray = GetComponentsInChildren<UISprite>(true);
		for(int i = 0; i < spriteArray.Length; ++i)
		{
			switch(spriteArray[i].name)
			{
			case "RewardItemSprite_01":
				RewardItemSprite_01 = spriteArray[i];
				break;
			case "RewardItemSprite_02":
				RewardItemSprite_02 = spriteArray[i];
				break;
			case "RewardItemSprite_03":
				RewardItemSprite_03 = spriteArray[i];
				break;
			}
		}
	}

	/// <summary>
	/// Deactivating the panel stops Update, so the labels stop refreshing until the panel is shown
	/// again.
	/// </summary>
	public void OnClose()
    {
		NGUITools.SetActive(gameObject, false);
	}
}
