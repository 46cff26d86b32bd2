/*
 * Shows the result of an attendance card draw: a card reveal effect plays first, then the reward
 * view takes its place while the panel fades in. Awake caches named child labels and sprites.
 * SetInfo picks the card face, fills the reward slots from the daily present and item tables, and
 * schedules EffectSpawn and ResultEffectDelay with Invoke. Update raises the panel's alpha again
 * after SetInfo sets it to 0. CardName is set during SetInfo and read later by OnTween, so OnTween
 * only shows the chosen card after SetInfo has run.
 */
using UnityEngine;

public class UNoticeAttendanceCardEventResult : MonoBehaviour
{
	public GameObject ResultObject;
	/// <summary>
	/// ResultEffectObject is shown during the reveal and ResultObject during the rewards;
	/// ResultEffectDelay swaps them 3 seconds after SetInfo.
	/// </summary>
	public GameObject ResultEffectObject;
	/// <summary>
	/// Prefab added under this object by EffectSpawn; each copy is destroyed 3 seconds after it is
	/// added.
	/// </summary>
	public GameObject UIEffectObject;

	/// <summary>
	/// Only one of these two is left active for a reward: GoldObject when the second item's type is
	/// 7–9 or 15–20, ItemObject otherwise.
	/// </summary>
	public GameObject GoldObject;
	public GameObject ItemObject;

	public UISprite CardSprite;
	/// <summary>
	/// Gets the same sprite name as CardSprite, but only when OnTween is called.
	/// </summary>
	public UISprite EffectCardSprite;

	/// <summary>
	/// Found by child name in Init; a field stays null if no child has that name.
	/// </summary>
	private UILabel  AttendanceCardResultTitleLabel;
	private UILabel  DescLabel;
	private UILabel  ItemCount01;
	private UILabel  ItemCount02;
	private UILabel  ItemCount03;
	private UILabel  ItemDescLabel01;
	private UILabel  ItemDescLabel02;
	private UILabel  DayLabel;
	private UISprite ItemSprite01;
	private UISprite ItemSprite02;
	private UISprite ItemSprite03;
	private UIPanel  BasePanel;

	void Awake()
	{
		Init();
	}

	void Start()
	{

	}

	void Enable()
	{
		BasePanel = GetComponent<UIPanel>();
		BasePanel.alpha = 0.0f;
	}

	/// <summary>
	/// Adds deltaTime to alpha, so a fade from 0 reaches full opacity after about one second, and
	/// then holds alpha at exactly 1.
	/// </summary>
	void Update()
	{
		if (BasePanel != null)
		{
			if (BasePanel.alpha < 1.0f)
			{
				BasePanel.alpha += Time.deltaTime;
			}
			else
			{
				BasePanel.alpha = 1.0f;
			}
		}
	}

	void Init()
	{
		BasePanel = GetComponent<UIPanel>();
		BasePanel.alpha = 0.0f;

		// The true argument includes inactive children, so labels under hidden objects are found
		// as well.
		UILabel[] TxtLabel = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < TxtLabel.Length; ++i)
		{
			switch (TxtLabel[i].name)
			{
				case "CloseLabel":
					// CloseLabel only gets its text; no reference to it is kept.
					TxtLabel[i].text = Global.GetUITableString(Type_UIText.ATTENDANCE_CARD_BUTTON);
					break;
				case "AttendanceCardResultTitleLabel":
					AttendanceCardResultTitleLabel = TxtLabel[i];
					break;
				case "DescLabel":
					DescLabel = TxtLabel[i];
					break;
				case "ItemCount01":
					ItemCount01 = TxtLabel[i];
					break;
				case "ItemCount02":
					ItemCount02 = TxtLabel[i];
					break;
				case "ItemCount03":
					ItemCount03 = TxtLabel[i];
					break;
				case "ItemDescLabel01":
					ItemDescLabel01 = TxtLabel[i];
					break;
				case "ItemDescLabel02":
					ItemDescLabel02 = TxtLabel[i];
					break;
				case "DayLabel":
					DayLabel = TxtLabel[i];
					break;
			}
		}

		UISprite[] Sprite = GetComponentsInChildren<UISprite>(true);
		for (int i = 0; i < Sprite.Length; ++i)
		{
			switch (Sprite[i].name)
			{
				case "ItemSprite01":
					ItemSprite01 = Sprite[i];
					break;
				case "ItemSprite02":
					ItemSprite02 = Sprite[i];
					break;
				case "ItemSprite03":
					ItemSprite03 = Sprite[i];
					break;
			}
		}

		// Both views start hidden; SetInfo turns the effect view on.
		NGUITools.SetActive(ResultObject, false);
		NGUITools.SetActive(ResultEffectObject, false);
	}

	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);
	}
		
	/// <summary>
	/// Sprite name of the card chosen by the last SetInfo; OnTween reads it.
	/// </summary>
	string CardName = string.Empty;
	/// <summary>
	/// checkInResult 1 picks the Cupid card and 0 picks the Cat card. Any other value fills nothing
	/// but still starts the timed effects. checkInKeep selects the daily present row by its
	/// Daily_Count.
	/// </summary>
	public void SetInfo(int checkInResult, int checkInKeep)
	{
		BasePanel = GetComponent<UIPanel>();
		// Alpha goes back to 0 so that Update fades the panel in again each time results are
		// shown.
		BasePanel.alpha = 0.0f;

		NGUITools.SetActive(ResultEffectObject, true);
		NGUITools.SetActive(ResultObject, false);

		if (checkInResult == 1)
		{
			OpenCardCupid(checkInKeep);
		}
		else if (checkInResult == 0)
		{
			OpenCardCat(checkInKeep);
		}

		// Timeline from this call: the effect prefab appears at 1.7 s, and the reward view
		// replaces the reveal at 3.0 s.
		Invoke("EffectSpawn", 1.7f);
		Invoke("ResultEffectDelay", 3.0f);
	}

	/// <summary>
	/// The Cupid card matches present rows with CardType 2, and its second item description uses
	/// ATTENDANCE_TEXT_06, where the Cat card uses 07.
	/// </summary>
	private void OpenCardCupid( int checkInKeep )
	{
		Global.UISetLabelText(AttendanceCardResultTitleLabel, Global.GetUITableString(Type_UIText.ATTENDANCE_CARDTITLE_01));

		CardName = "Card_Cupid";
		Global.UISetSprite(CardSprite, CardName);
		Global.UISetLabelText(DescLabel, Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_04));
		Global.UISetLabelText(ItemDescLabel01, Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_05));
		Global.UISetLabelText(ItemDescLabel02, Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_06));

		// The first row whose Daily_Count equals checkInKeep and whose CardType is 2 supplies both
		// rewards; a null result leaves the reward slots as they were.
		DBC_Daily_Present DailyData = DBC_Daily_Present.First((DBC_Daily_Present recode) =>
			recode.Daily_Count == checkInKeep && recode.CardType == 2
		);
			
		if (DailyData != null)
		{
			DBC_Item itemData;

			itemData = DBC_Item.GetById(DailyData.ItemID01);
			if (itemData != null)
			{
				Global.UISetSprite(ItemSprite01, itemData.Icon);
				// ATTENDANCE_TEXT_08 is used as a format string, with the count as its {0}
				// argument.
				Global.UISetLabelText(ItemCount01, string.Format(Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_08), DailyData.Count01));
			}

			itemData = DBC_Item.GetById(DailyData.ItemID02);
			if (itemData != null)
			{
				// Example: Item_Type 8 or 17 goes to slot 02 with GoldObject shown; Item_Type 10
				// goes to slot 03 with ItemObject shown. Count02 is used in either slot.
				if ((itemData.Item_Type >= 7 && itemData.Item_Type <= 9) ||
					(itemData.Item_Type >= 15 && itemData.Item_Type <= 20))
				{
					Global.UISetSprite(ItemSprite02, itemData.Icon);
					Global.UISetLabelText(ItemCount02, string.Format(Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_08), DailyData.Count02));

					NGUITools.SetActive(GoldObject, true);
					NGUITools.SetActive(ItemObject, false);
				}
				else
				{
					Global.UISetSprite(ItemSprite03, itemData.Icon);
					Global.UISetLabelText(ItemCount03, string.Format(Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_08), DailyData.Count02));

					NGUITools.SetActive(GoldObject, false);
					NGUITools.SetActive(ItemObject, true);
				}
			}
		}
	}

	/// <summary>
	/// Same steps as OpenCardCupid, but with CardType 1, the Card_Cat sprite and
	/// ATTENDANCE_CARDTITLE_02.
	/// </summary>
	private void OpenCardCat( int checkInKeep )
	{
		Global.UISetLabelText(AttendanceCardResultTitleLabel, Global.GetUITableString(Type_UIText.ATTENDANCE_CARDTITLE_02));

		CardName = "Card_Cat";
		Global.UISetSprite(CardSprite, CardName);
		Global.UISetLabelText(DescLabel, Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_04));
		Global.UISetLabelText(ItemDescLabel01, Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_05));
		Global.UISetLabelText(ItemDescLabel02, Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_07));

		DBC_Daily_Present DailyData = DBC_Daily_Present.First((DBC_Daily_Present recode) =>
			recode.Daily_Count == checkInKeep && recode.CardType == 1
		);

		if (DailyData != null)
		{
			DBC_Item itemData;

			itemData = DBC_Item.GetById(DailyData.ItemID01);
			if (itemData != null)
			{
				Global.UISetSprite(ItemSprite01, itemData.Icon);
				Global.UISetLabelText(ItemCount01, string.Format(Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_08), DailyData.Count01));
			}

			itemData = DBC_Item.GetById(DailyData.ItemID02);
			if (itemData != null)
			{
				// Same split as in OpenCardCupid: types 7–9 and 15–20 use the gold slot.
				if ((itemData.Item_Type >= 7 && itemData.Item_Type <= 9) ||
					(itemData.Item_Type >= 15 && itemData.Item_Type <= 20))
				{
					Global.UISetSprite(ItemSprite02, itemData.Icon);
					Global.UISetLabelText(ItemCount02, string.Format(Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_08), DailyData.Count02));

					NGUITools.SetActive(GoldObject, true);
					NGUITools.SetActive(ItemObject, false);
				}
				else
				{
					Global.UISetSprite(ItemSprite03, itemData.Icon);
					Global.UISetLabelText(ItemCount03, string.Format(Global.GetUITableString(Type_UIText.ATTENDANCE_TEXT_08), DailyData.Count02));

					NGUITools.SetActive(GoldObject, false);
					NGUITools.SetActive(ItemObject, true);
				}
			}
		}
	}

	private void ResultEffectDelay()
	{
		NGUITools.SetActive(ResultEffectObject, false);
		NGUITools.SetActive(ResultObject, true);
	}

	void EffectSpawn()
	{
		// Adds a new copy of UIEffectObject as a child on each call; Destroy removes it after 3
		// seconds, so repeated SetInfo calls do not leave copies behind.
		GameObject obj = NGUITools.AddChild(this.gameObject, UIEffectObject);
		Destroy(obj, 3.0f);
	}

	public void OnTween()
	{
		// Relies on SetInfo having set CardName, so that the effect sprite matches the chosen
		// card.
		Global.UISetSprite(EffectCardSprite, CardName);
	}
}
