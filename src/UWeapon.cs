/*
 * Controls the weapon screen. Awake caches the equip, inventory and detail panel scripts, fills
 * the button captions, and shows the equip and inventory panels while hiding the detail panel and
 * the day-event banner. It shows Highlight_Center once when Global.wuqi is set, clears that flag,
 * and sets the tutorial button state. Each OnEnable refreshes the daily-event banner, and Update
 * cycles the hint label through three texts. The recall handlers choose a lottery price row based
 * on the tickets owned, check it with Global.IsBuyItem, then open lobby dialogs and send the
 * purchase request.
 */
using System.Collections.Generic;
using UnityEngine;

public class UWeapon : MonoBehaviour
{
	public GameObject WeaponEquipPanel;
	public GameObject WeaponInvenPanel;
	public GameObject WeaponDetailPanel;
	public GameObject DayEventObject;
	public GameObject Highlight_Center;

	private UILabel SelectWeaponDescLabel;

	private UILabel DayEventLabel;

	private UIButton EquipButton;
	private UIButton InfoButton;

	/// <summary>
	/// Seconds gathered since the hint label last changed.
	/// </summary>
	private float TextChangeDeltaTime = 0.0f;
	/// <summary>
	/// Index of the next hint text to show, in the range 0 to 2.
	/// </summary>
	private int ShowTextCount = 0;
	public UWeaponEquip WeaponEquipScript{get;set;}
	public UWeaponInven WeaponInvenScript{get;set;}
	public UWeaponDetail WeaponDetailScript{get;set;}

	private void Awake()
	{
		Init();
	}

	private void Init()
	{
		if(WeaponEquipPanel != null)
		{
			WeaponEquipScript = WeaponEquipPanel.GetComponent<UWeaponEquip>();
		}

		if(WeaponInvenPanel != null)
		{
			WeaponInvenScript = WeaponInvenPanel.GetComponent<UWeaponInven>();
		}

		if(WeaponDetailPanel != null)
		{
			WeaponDetailScript = WeaponDetailPanel.GetComponent<UWeaponDetail>();
		}

		UILabel[] labelArray = GetComponentsInChildren<UILabel>(true);
		for(int i = 0; i < labelArray.Length; ++i)
		{
			switch(labelArray[i].name)
			{
			case "EquipButtonLabel":
				labelArray[i].text = Global.GetUITableString(Type_UIText.WEAPON_BUTTON_02);
				break;
			case "InfoButtonLabel":
				labelArray[i].text = Global.GetUITableString(Type_UIText.WEAPON_BUTTON_03);
				break;
			case "SelectWeaponDescLabel":
				labelArray[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_88);
				SelectWeaponDescLabel = labelArray[i];
				break;
			case "DayEventLabel":
				DayEventLabel = labelArray[i];
				break;
			}
		}

		UIButton[] buttonArray = GetComponentsInChildren<UIButton>(true);
		for(int i = 0; i < buttonArray.Length; ++i)
		{
			switch(buttonArray[i].name)
			{
			case "EquipButton":
				EquipButton = buttonArray[i];
				break;
			case "InfoButton":
				InfoButton = buttonArray[i];
				break;
			}
		}

		NGUITools.SetActive(WeaponEquipPanel, true);
		NGUITools.SetActive(WeaponInvenPanel, true);
		NGUITools.SetActive(WeaponDetailPanel, false);
		NGUITools.SetActive(DayEventObject, false);
		// Global.wuqi is used once: it is cleared here, so later Awake calls hide the highlight
		// unless the flag is set again.
		if(Global.wuqi)
		{
			NGUITools.SetActive(Highlight_Center,true);
			Global.wuqi=false;
		}
		else
		{
			NGUITools.SetActive(Highlight_Center, false);
		}
		
		SetTutorialButtonCheck();
	}

	/// <summary>
	/// Requires WeaponDetailScript and a child named "EnchantButton" under WeaponDetailPanel. The
	/// hand pointer is offset 60 right and 40 down, divided by the NewTask scale; at a scale of 0.5
	/// the offset becomes +120 and −80.
	/// </summary>
	public void SelectWeaponInfo(ClientWeaponData weapon, Vector3 position)
	{
		WeaponDetailScript.SetInfo(weapon, position);
		GameObject newTaskTarget = Global.FindChild(WeaponDetailPanel, "EnchantButton");
		
		NewTask newTask = Global.GetNewTask();
		Vector3 tmppos = newTaskTarget.transform.position;
		Vector3 targetPosition = new Vector3(tmppos.x + 60 / newTask.gameObject.transform.localScale.x, tmppos.y - 40 / newTask.gameObject.transform.localScale.y, tmppos.z);
		
		newTask.SetNewHandSprite( NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE+2, newTaskTarget, targetPosition);
	}

	void OnEnable()
	{
		Reset();

		UpdateDailyEvnet();
	}

	public void OnHighlight_Center()
	{
		NGUITools.SetActive(Highlight_Center,true);
	}

	public void OnoffHighlight_Center()
	{
		NGUITools.SetActive(Highlight_Center, false);
	}

	/// <summary>
	/// The banner is shown only when the daily event is not done, the event is LotteryDay and a
	/// DBC_Message_Event row with that enum's integer id exists. Every other path hides it.
	/// </summary>
	public void UpdateDailyEvnet()
	{
		if(Global.IsDoneDailyEvent == false)
		{
			if(Global.DailyEvent == Type_DailyEvent.LotteryDay)
			{
				DBC_Message_Event data = DBC_Message_Event.GetById( (int)Global.DailyEvent);
				if(data != null)
				{
					NGUITools.SetActive(DayEventObject, true);
					Global.UISetLabelText(DayEventLabel, data.WeaponListScript);
				}
				else
				{
					NGUITools.SetActive(DayEventObject, false);
				}
			}
			else
			{
				NGUITools.SetActive(DayEventObject, false);
			}
		}
		else
		{
			NGUITools.SetActive(DayEventObject, false);
		}
	}

	void OnDisable()
	{
		
	}

	void Start()
	{
		
	}

	void Update()
	{
		UpdateTextChange();
	}

	/// <summary>
	/// Time is added every frame until it passes 2 s; then the text changes and the timer resets to
	/// 0. Init shows text 88 first, so the cycle runs 48, 87, 88, 48. A value out of range resets
	/// the index to 1 without changing the text.
	/// </summary>
	public void UpdateTextChange()
	{
		if(TextChangeDeltaTime > 2f)
		{
			switch(ShowTextCount)
			{
			case 0:
				Global.UISetLabelText(SelectWeaponDescLabel, Global.GetUITableString(Type_UIText.UI_TEXT_48));
				++ShowTextCount;
				break;
			case 1:
				Global.UISetLabelText(SelectWeaponDescLabel, Global.GetUITableString(Type_UIText.UI_TEXT_87));
				++ShowTextCount;
				break;
			case 2:
				Global.UISetLabelText(SelectWeaponDescLabel, Global.GetUITableString(Type_UIText.UI_TEXT_88));
				ShowTextCount = 0;
				break;
			default :
				ShowTextCount = 1;
				break;
			}
			
			TextChangeDeltaTime = 0f;
		}
		else
		{
			TextChangeDeltaTime += Time.deltaTime;
		}
	}

	public void Reset()
	{
	}

	public void OnMolderWeaponDlgOpen()
	{
		SceneLobby LobbyScene = Global.GetLobbyScene();
		if(LobbyScene != null)
		{
			NGUITools.SetActive(LobbyScene.WeaponEnchantDlg, true);
		}
	}

	/// <summary>
	/// Price row 10 is used when the player holds a rare ticket, otherwise row 9. If the item is
	/// affordable, the type-select dialog opens and is filled; otherwise the shortage message box
	/// is shown. A missing price row or item does nothing.
	/// </summary>
	public void OnAdvancedWeaponRecall()
	{
		DBC_Lottery_Price priceData = null;

		if(Global.PlayerInfo.UserInfoData.RareWeaponTicket > 0)
		{
			priceData = DBC_Lottery_Price.GetById(10);
		}
		else
		{
			priceData = DBC_Lottery_Price.GetById(9);
		}

		if(priceData != null)
		{
			DBC_Item item = DBC_Item.GetById(priceData.PriceType);
			if(item != null)
			{
				if(Global.IsBuyItem(item, priceData.Price) == true)
				{
					SceneLobby LobbyScene = Global.GetLobbyScene();
					if(LobbyScene != null)
					{
						NGUITools.SetActive(LobbyScene.WeaponRecallTypeSelectDlg, true);
						LobbyScene.WeaponRecallTypeSelectScript.SetInfo();
					}
				}
				else
				{
					Global.ItemLackMessageBox(item);
				}
			}
		}
	}

	/// <summary>
	/// Price row 8 is used when the player holds a normal ticket, otherwise row 7. These are the
	/// same ids OnMsgBoxResultWeaponRecall sends with the purchase request.
	/// </summary>
	public void OnWeaponRecall()
	{
		DBC_Lottery_Price priceData = null;

		if(Global.PlayerInfo.UserInfoData.NormalWeaponTicket > 0)
		{
			priceData = DBC_Lottery_Price.GetById(8);
		}
		else
		{
			priceData = DBC_Lottery_Price.GetById(7);
		}

		if(priceData != null)
		{
			DBC_Item item = DBC_Item.GetById(priceData.PriceType);
			if(Global.IsBuyItem(item, priceData.Price) == true)
			{
				SceneLobby LobbyScene = Global.GetLobbyScene();
				if(LobbyScene != null)
				{
					// Runs the confirmed path directly, without showing a message box first.
					OnMsgBoxResultWeaponRecall(true);
				}
				// Logs the price item id and the current weapon count after the purchase check
				// passes.
				Dictionary<string, object> userData = new Dictionary<string, object>();
				userData.Add("金币抽武器",item.ID);
				userData.Add("当前的武器数量",Global.PlayerInfo.WeaponInfoData.WeaponDataList.Count);
				TalkingDataGA.OnEvent("抽武器", userData);
			}
			else
			{
				Global.ItemLackMessageBox(item);
			}
		}
	}

	/// <summary>
	/// Opens the result dialog and sends SendBuyNewWeapon with price id 8 or 7, chosen by the same
	/// ticket test as OnWeaponRecall. The request is sent only when the result dialog script
	/// exists.
	/// </summary>
	void OnMsgBoxResultWeaponRecall( bool result )
	{
		if( result == true )
		{
			SceneLobby LobbyScene = Global.GetLobbyScene();
			if( LobbyScene != null )
			{
				NGUITools.SetActive(LobbyScene.WeaponRecallResultDlg, true);
				if( LobbyScene.WeaponRecallResultDlgScript != null )
				{
					//실제로 결과를 받는것은 서버에서 Response를 받고이다. 여기서는 연출을 위해
					//difulttype만 넘기고 애니메이션에 적용하지는 않는다.
					LobbyScene.WeaponRecallResultDlgScript.SetInfo(eWeaponRecallType.TYPE_SYMBOLRECALL);

					if(Global.PlayerInfo.UserInfoData.NormalWeaponTicket > 0)
					{
						GameNetSendWrapperManager.Get.SendBuyNewWeapon( 0, 8);
					}
					else
					{
						GameNetSendWrapperManager.Get.SendBuyNewWeapon( 0, 7);
					}
				}
			}
		}
	}

	/// <summary>
	/// The equip and info buttons are disabled while the weapon tutorial runs, and buttons not
	/// found in Init are skipped.
	/// </summary>
	public void SetTutorialButtonCheck()
	{
		if(GameWeaponTutorial.Get.IsTutorial() == false)
		{
			if(EquipButton != null)
			{
				EquipButton.enabled = true;
			}
			if(InfoButton != null)
			{
				InfoButton.enabled = true;
			}
		}
		else
		{
			if(EquipButton != null)
			{
				EquipButton.enabled = false;
			}
			if(InfoButton != null)
			{
				InfoButton.enabled = false;
			}
		}
	}
}
