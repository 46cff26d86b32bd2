/*
 * Runs the top status bar: gold and crystal totals, the heart count with its refill countdown, the
 * mail badge, sale markers and button lock during tutorials. Awake first runs Init, which resolves
 * the named children, hides the sale markers, refreshes the mail badge and sets the buttons'
 * enabled state. It then turns the seconds stored in Global.NextHeartSec into an absolute
 * HeartEndTime. Update counts toward that time while there are fewer than 10 hearts, writes the
 * remaining seconds back to Global.NextHeartSec and grants one heart when the time runs out.
 * SetHeartRemainTime moves the end time and redraws; EventCheck must be called separately to show
 * the sale markers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UTopInfo : MonoBehaviour
{
	public GameObject MailCountObject;

	public GameObject GoldEventSpriteObject;
	public GameObject HeartEventSpriteObject;
	public GameObject RubiEventSpriteObject;
	public GameObject GuanyuObject;

	private UILabel GoldLabel;
	private UILabel RubiLabel;

	private UILabel HeartCountLabel;
	private UILabel HeartCountTimeLabel;

	private UILabel MailCountLabel;

	private GameObject HeartCountObject;

	private UIButton GoldButton;
	private UIButton HeartButton;
	private UIButton HeartGiftButton;
	private UIButton InviteButton;
	private UIButton MailButton;
	private UIButton RubiButton;
	private UIButton SetupButton;

	/// <summary>
	/// Set to 1 once a heart has been granted for the current expiry, so the grant is not repeated
	/// on later frames. It is set back to 0 only after a positive remaining time is seen again.
	/// </summary>
	private int time = 0;

	/// <summary>
	/// Absolute moment of the next heart. It is set in Awake and in SetHeartRemainTime and is never
	/// advanced by Update.
	/// </summary>
	private DateTime HeartEndTime;

	private List<GameObject> HeartCountArray = new List<GameObject>();
	#region MonoBehaviour
	private void Awake()
	{
		Init();

		// For example, a NextHeartSec of 125 places the end time 2 minutes 5 seconds from now.
		HeartEndTime = DateTime.Now + TimeSpan.FromSeconds(Global.NextHeartSec);
	}

	// Use this for initialization
	private void Start()
	{
		UpdateInfo();
	}

	// Update is called once per frame
	private void Update()
	{
		// The countdown only runs while the player has fewer than 10 hearts.
		if(Global.PlayerInfo.UserInfoData.Heart < 10)
		{
			TimeSpan ts = HeartEndTime - DateTime.Now;

			// Minutes and Seconds are components of the span, not totals. A span of 4 min 7 s
			// stores 247 in NextHeartSec and shows "4:07", because {1:0#} pads the seconds to two
			// digits.
			if(ts.Minutes > 0 || ts.Seconds > 0)
			{
				time = 0;
				Global.NextHeartSec = (ts.Minutes * 60) + ts.Seconds;
				if(HeartCountTimeLabel != null)
				{
					Global.UISetLabelText(HeartCountTimeLabel, string.Format("{0}:{1:0#}", ts.Minutes, ts.Seconds));
				}
			}
			else
			{
				// HeartEndTime stays in the past after a grant, so the time flag alone stops a
				// second increment until SetHeartRemainTime sets a new end time.
				if(time == 0)
				{
					++Global.PlayerInfo.UserInfoData.Heart;
					Global.NextHeartSec = 600;
					time = 1;
				}
			}
		}
		else
		{
			// With 10 or more hearts, the stored timer is held at 600 seconds and the countdown
			// text is cleared.
			Global.NextHeartSec = 600;
			if(HeartCountTimeLabel != null)
			{
				Global.UISetLabelText(HeartCountTimeLabel, string.Empty);
			}
		}
	}
	#endregion

	#region FUNCTION
	private void Init()
	{
		UILabel[] labelArray = GetComponentsInChildren<UILabel>(true);
		int arraySize = labelArray.Length;
		for(int i = 0; i < arraySize; ++i)
		{
			switch(labelArray[i].name)
			{
			case "GoldLabel":
				GoldLabel = labelArray[i];
				break;
			case "RubiLabel":
				RubiLabel = labelArray[i];
				break;
			case "HeartCountLabel":
				HeartCountLabel = labelArray[i];
				break;
			case "HeartCountTimeLabel":
				HeartCountTimeLabel = labelArray[i];
				break;
			case "MailCountLabel":
				MailCountLabel = labelArray[i];
				break;
			}
		}

		UIButton[] buttonArray = GetComponentsInChildren<UIButton>(true);
		arraySize = buttonArray.Length;

		for(int i = 0; i < arraySize; ++i)
		{
			switch(buttonArray[i].name)
			{
			case "GoldButton":
				GoldButton = buttonArray[i];
				break;
			case "HeartButton":
				HeartButton = buttonArray[i];
				break;
			case "HeartGiftButton":
				HeartGiftButton = buttonArray[i];
				break;
			case "InviteButton":
				InviteButton = buttonArray[i];
				break;
			case "MailButton":
				MailButton = buttonArray[i];
				break;
			case "RubiButton":
				RubiButton = buttonArray[i];
				break;
			case "SetupButton":
				SetupButton = buttonArray[i];
				break;
			}
		}
		// Looks up five objects named HeartSprite_0 to HeartSprite_4. UpdateInfo indexes 0 to 4 of
		// this list, so all five entries must be added here before UpdateInfo runs.
		for(int i = 0; i < 5; ++i)
		{
			string parentName = string.Format("HeartSprite_{0}", i);
			HeartCountArray.Add(Global.FindChild(gameObject, parentName));
		}

		string parent = "HeartCountLabel";
		HeartCountObject = Global.FindChild(gameObject, parent);
		
		// The sale markers stay hidden until EventCheck finds a discounted store entry.
		NGUITools.SetActive(GoldEventSpriteObject, false);
		NGUITools.SetActive(HeartEventSpriteObject, false);
		NGUITools.SetActive(RubiEventSpriteObject, false);

		UpdateMessageCount();

		SetTutorialButtonCheck();
	}

	/// <summary>
	/// A count above 99 shows "99+", so 150 becomes "99+" and 42 becomes "42". A count of zero or
	/// below hides the badge object.
	/// </summary>
	public void UpdateMessageCount()
	{
		if(Global.PlayerInfo.MessageCount > 0)
		{
			NGUITools.SetActive(MailCountObject, true);
			if(Global.PlayerInfo.MessageCount > 99)
			{
				Global.UISetLabelText(MailCountLabel, "99+");
			}
			else
			{
				Global.UISetLabelText(MailCountLabel, Global.PlayerInfo.MessageCount.ToString());
			}
		}
		else
		{
			NGUITools.SetActive(MailCountObject, false);
		}
	}

	/// <summary>
	/// remainTime is a number of seconds from now. After moving the end time, the bar is redrawn at
	/// once.
	/// </summary>
	public void SetHeartRemainTime(float remainTime)
	{
		HeartEndTime = DateTime.Now + TimeSpan.FromSeconds(remainTime);

		UpdateInfo();
	}

	public void UpdateInfo()
	{
		// "#,##0" groups thousands with the current culture's separator; for example, 1234567
		// becomes "1,234,567".
		Global.UISetLabelText(GoldLabel, Global.PlayerInfo.UserInfoData.Gold.ToString("#,##0"));
		Global.UISetLabelText(RubiLabel, Global.PlayerInfo.UserInfoData.Crystal.ToString("#,##0"));

		int HeartCount = Global.PlayerInfo.UserInfoData.Heart;
		// Both branches activate only HeartSprite_0 and hide the other four.
		if(HeartCount > 0)
		{
			NGUITools.SetActive(HeartCountArray[0], true);
			NGUITools.SetActive(HeartCountArray[1], false);
			NGUITools.SetActive(HeartCountArray[2], false);
			NGUITools.SetActive(HeartCountArray[3], false);
			NGUITools.SetActive(HeartCountArray[4], false);
		}
		else
		{
			NGUITools.SetActive(HeartCountArray[0], true);
			NGUITools.SetActive(HeartCountArray[1], false);
			NGUITools.SetActive(HeartCountArray[2], false);
			NGUITools.SetActive(HeartCountArray[3], false);
			NGUITools.SetActive(HeartCountArray[4], false);
		}
		// A negative count leaves the label's previous text unchanged.
		if(HeartCount >= 0)
		{
			string heartNumber = HeartCount.ToString();
			Global.UISetLabelText(HeartCountLabel, heartNumber);
		}

		UpdateMessageCount();
	}

	/// <summary>
	/// DB에서 이벤트 할인 관련 상품이 있는지 체크한다.
	/// </summary>
	public void EventCheck()
	{
		// With no store list, the method returns early and the markers keep their current state.
		if(Global.PlayerInfo.StoreList == null)
		{
			return;
		}

		bool isGoldEvent = false;
		bool isHeartEvent = false;
		bool isRubiEvent = false;
		for(int i = 0; i < Global.PlayerInfo.StoreList.Count; ++i)
		{
			int storeId = Global.PlayerInfo.StoreList[i];
			DBC_Store_List store = DBC_Store_List.GetById(storeId);
			if(store == null)
			{
				continue;
			}
			// Only entries whose OS equals 1 are counted. Tab 2 maps to gold, tab 1 to the Rubi
			// (crystal) marker and tab 3 to hearts, and a non-empty RateDiscount turns that marker
			// on.
			int os = 1;
			if(store.Tab == 2 && store.OS == os)
			{
				if(string.IsNullOrEmpty(store.RateDiscount) == false)
				{
					isGoldEvent = true;
				}
			}
			else if(store.Tab == 1 && store.OS == os)
			{
				if(string.IsNullOrEmpty(store.RateDiscount) == false)
				{
					isRubiEvent = true;
				}
			}
			else if(store.Tab == 3 && store.OS == os)
			{
				if(string.IsNullOrEmpty(store.RateDiscount) == false)
				{
					isHeartEvent = true;
				}
			}
		}

		// Each marker is set from its flag in both directions, so a call can also hide a marker
		// that was shown before.
		if(isGoldEvent == true)
		{
			NGUITools.SetActive(GoldEventSpriteObject, true);
		}
		else
		{
			NGUITools.SetActive(GoldEventSpriteObject, false);
		}

		if(isRubiEvent == true)
		{
			NGUITools.SetActive(RubiEventSpriteObject, true);
		}
		else
		{
			NGUITools.SetActive(RubiEventSpriteObject, false);
		}

		if(isHeartEvent == true)
		{
			NGUITools.SetActive(HeartEventSpriteObject, true);
		}
		else
		{
			NGUITools.SetActive(HeartEventSpriteObject, false);
		}
	}
	#endregion

	#region TUTORIAL
	/// <summary>
	/// Buttons are enabled only when neither the character tutorial nor the weapon tutorial is
	/// running. The null checks cover buttons that Init did not find.
	/// </summary>
	public void SetTutorialButtonCheck()
	{
		if(GameCharacterTutorial.Get.IsTutorial() == false &&
			GameWeaponTutorial.Get.IsTutorial() == false)
		{
			if(GoldButton != null)
			{
				GoldButton.enabled = true;
			}
			if(HeartButton != null)
			{
				HeartButton.enabled = true;
			}
			if(HeartGiftButton != null)
			{
				HeartGiftButton.enabled = true;
			}
			if(InviteButton != null)
			{
				InviteButton.enabled = true;
			}
			if(MailButton != null)
			{
				MailButton.enabled = true;
			}
			if(RubiButton != null)
			{
				RubiButton.enabled = true;
			}
			if(SetupButton != null)
			{
				SetupButton.enabled = true;
			}
		}
		else
		{
			if(GoldButton != null)
			{
				GoldButton.enabled = false;
			}
			if(HeartButton != null)
			{
				HeartButton.enabled = false;
			}
			if(HeartGiftButton != null)
			{
				HeartGiftButton.enabled = false;
			}
			if(InviteButton != null)
			{
				InviteButton.enabled = false;
			}
			if(MailButton != null)
			{
				MailButton.enabled = false;
			}
			if(RubiButton != null)
			{
				RubiButton.enabled = false;
			}
			if(SetupButton != null)
			{
				SetupButton.enabled = false;
			}
		}
	}
	#endregion
}
