/*
 * Coordinates the symbol screen's panels, the symbol picked in the inventory, a daily event banner
 * and the two draw buttons. Init, run from Awake, caches child labels and the scripts on the
 * equip, inventory and detail panels, and sets which panels start visible. OnEnable then clears
 * the selection and refreshes the banner each time the object is shown. The inventory reports
 * picks through OnSelectSymbolInven, and the equip and molder actions read that stored selection.
 * Both draw flows pick a price row by ticket count, check affordability, open the result dialog
 * and send a buy request whose type matches the chosen row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class USymbol : MonoBehaviour
{
	public GameObject SymbolDetailPanel;

	public GameObject SymbolEquipPanel;

	public GameObject SymbolInvenPanel;

	public GameObject DayEventObject;

	public GameObject Highlight_Center;

	private UILabel SymbolDescLabel;

	private UILabel DayEventLabel;

	public eSymbolPanel StartSymbolPanel
	{
		get;
		set;
	}

	public int SelectSymbolSlotIndex
	{
		get;
		set;
	}

	public ClientArtifactData SelectSymbolInvenData
	{
		get;
		set;
	}

	public USymbolDetail USymbolDetailScript
	{
		get;
		set;
	}

	public USymbolEquip SymbolEquipScript
	{
		get;
		set;
	}

	public USymbolInven SymbolInvenScript
	{
		get;
		set;
	}

	private void Awake()
	{
		this.Init();
	}

	private void Init()
	{
		UILabel[] componentsInChildren = base.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			switch (componentsInChildren[i].name)
			{
			case "SymbolDescLabel":
				this.SymbolDescLabel = componentsInChildren[i];
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_20);
				break;
			case "DayEventLabel":
				this.DayEventLabel = componentsInChildren[i];
				break;
			}
		}
		this.StartSymbolPanel = eSymbolPanel.SYMBOLPANEL_NONE;
		if (this.SymbolEquipPanel != null)
		{
			this.SymbolEquipScript = this.SymbolEquipPanel.GetComponent<USymbolEquip>();
		}
		if (this.SymbolInvenPanel != null)
		{
			this.SymbolInvenScript = this.SymbolInvenPanel.GetComponent<USymbolInven>();
		}
		if (this.SymbolDetailPanel != null)
		{
			this.USymbolDetailScript = this.SymbolDetailPanel.GetComponent<USymbolDetail>();
		}
		// Global.baowu is a one-shot flag: it shows the centre highlight and is cleared here, so
		// it is consumed only once.
		if (Global.baowu)
		{
			NGUITools.SetActive(this.Highlight_Center, true);
			Global.baowu = false;
		}
		else
		{
			NGUITools.SetActive(this.Highlight_Center, false);
		}
		// Equip and inventory panels start shown; the detail panel and the event banner start
		// hidden until UpdateDailyEvnet decides.
		NGUITools.SetActive(this.SymbolEquipPanel, true);
		NGUITools.SetActive(this.SymbolInvenPanel, true);
		NGUITools.SetActive(this.SymbolDetailPanel, false);
		NGUITools.SetActive(this.DayEventObject, false);
	}

	private void OnEnable()
	{
		// Runs every time the object is enabled, so a selection from an earlier visit does not
		// carry over.
		this.Reset();
		this.UpdateDailyEvnet();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void UpdateDailyEvnet()
	{
		// The banner is shown only when today's event is not done, is LotteryDay or
		// CompositionDay, and has a DBC_Message_Event row for its id; every other case hides it.
		if (!Global.IsDoneDailyEvent)
		{
			if (Global.DailyEvent == Type_DailyEvent.LotteryDay)
			{
				DBC_Message_Event byId = DBC_Message_Event.GetById((int)Global.DailyEvent);
				if (byId != null)
				{
					NGUITools.SetActive(this.DayEventObject, true);
					// Lottery day shows the row's weapon list text; composition day, below, shows
					// the artifact list text.
					Global.UISetLabelText(this.DayEventLabel, byId.WeaponListScript);
				}
				else
				{
					NGUITools.SetActive(this.DayEventObject, false);
				}
			}
			else if (Global.DailyEvent == Type_DailyEvent.CompositionDay)
			{
				DBC_Message_Event byId2 = DBC_Message_Event.GetById((int)Global.DailyEvent);
				if (byId2 != null)
				{
					NGUITools.SetActive(this.DayEventObject, true);
					Global.UISetLabelText(this.DayEventLabel, byId2.ArtifactListScript);
				}
				else
				{
					NGUITools.SetActive(this.DayEventObject, false);
				}
			}
			else
			{
				NGUITools.SetActive(this.DayEventObject, false);
			}
		}
		else
		{
			NGUITools.SetActive(this.DayEventObject, false);
		}
	}

	public void Reset()
	{
		this.StartSymbolPanel = eSymbolPanel.SYMBOLPANEL_NONE;
		// Slot 0 is the reset value for the selected slot index.
		this.SelectSymbolSlotIndex = 0;
		this.SelectSymbolInvenData = null;
	}

	public void OnHighlight_Center()
	{
		NGUITools.SetActive(this.Highlight_Center, true);
	}

	public void OnoffHighlight_Center()
	{
		NGUITools.SetActive(this.Highlight_Center, false);
	}

	public void OnSelectSymbolInven(ClientArtifactData symbolData)
	{
		// Stores the pick, null included, for OnEquipSymbol and OnMolderSymbolDlgOpen to read
		// later.
		this.SelectSymbolInvenData = symbolData;
		if (this.SelectSymbolInvenData != null)
		{
			Global.UISetLabelText(this.SymbolDescLabel, Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_20));
		}
		else
		{
			Global.UISetLabelText(this.SymbolDescLabel, Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_20));
		}
	}

	public void OnEquipSymbol()
	{
		// Equipping needs a selection with attribute data and a non-empty server data collection;
		// otherwise the player gets a message box instead of the slot dialog.
		if (this.SelectSymbolInvenData != null && this.SelectSymbolInvenData.AttributeArtifact != null && this.SelectSymbolInvenData.ServerArtifactData != null && this.SelectSymbolInvenData.ServerArtifactData.Count > 0)
		{
			Debug.Log("-------------------1");
			SceneLobby lobbyScene = Global.GetLobbyScene();
			if (lobbyScene != null)
			{
				NGUITools.SetActive(lobbyScene.SymbolChangeSlotDlg, true);
			}
		}
		else
		{
			Debug.Log("-------------------");
			UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_21), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
		}
	}

	public void OnMolderSymbolDlgOpen()
	{
		SceneLobby lobbyScene = Global.GetLobbyScene();
		if (lobbyScene != null)
		{
			// With a selection backed by server data, the molder dialog opens only for an equipped
			// symbol, which is passed in as slot one. Without such a selection the dialog opens
			// with nothing preselected.
			if (this.SelectSymbolInvenData != null && this.SelectSymbolInvenData.ServerArtifactData != null)
			{
				if (Global.PlayerInfo.IsEquipArtifact(this.SelectSymbolInvenData))
				{
					NGUITools.SetActive(lobbyScene.SymbolMolderDlg, true);
					if (this.SelectSymbolInvenData != null && lobbyScene.SymbolMolderDlgScript != null)
					{
						lobbyScene.SymbolMolderDlgScript.OnSelectSymbol(this.SelectSymbolInvenData, eSymbolSlot.SYMBOLSLOT_ONE);
					}
				}
				else
				{
					UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_44), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
				}
			}
			else
			{
				NGUITools.SetActive(lobbyScene.SymbolMolderDlg, true);
			}
		}
	}

	public void OnAdvancedSymbolRecall()
	{
		DBC_Lottery_Price dBC_Lottery_Price = null;
		// A rare ticket in stock selects price row 4, otherwise row 3.
		// OnMsgBoxResultAdvancedSymbolRecall repeats the same test to pick the request type, so
		// the two must stay in step.
		if (Global.PlayerInfo.UserInfoData.RareArtifactTicket > 0)
		{
			dBC_Lottery_Price = DBC_Lottery_Price.GetById(4);
		}
		else
		{
			dBC_Lottery_Price = DBC_Lottery_Price.GetById(3);
		}
		if (dBC_Lottery_Price != null)
		{
			DBC_Item byId = DBC_Item.GetById(dBC_Lottery_Price.PriceType);
			// IsBuyItem checks the cost item against the row's price; when it fails, the shortage
			// box is shown and nothing is sent.
			if (Global.IsBuyItem(byId, dBC_Lottery_Price.Price))
			{
				SceneLobby lobbyScene = Global.GetLobbyScene();
				if (lobbyScene != null)
				{
					// Called directly with true, so the result dialog and the request follow at
					// once with no confirmation box.
					this.OnMsgBoxResultAdvancedSymbolRecall(true);
				}
				// The analytics event records the cost item id and the artifact count at the time
				// of the request.
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("钻石抽宝物", byId.ID);
				dictionary.Add("当前的宝物数量", Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count);
				TalkingDataGA.OnEvent("抽宝物", dictionary);
			}
			else
			{
				Global.ItemLackMessageBox(byId);
			}
		}
	}

	private void OnMsgBoxResultAdvancedSymbolRecall(bool result)
	{
		if (result)
		{
			SceneLobby lobbyScene = Global.GetLobbyScene();
			if (lobbyScene != null)
			{
				// The result dialog is opened with the advanced draw type before the request is
				// sent.
				NGUITools.SetActive(lobbyScene.SymbolRecallResultDlg, true);
				lobbyScene.SymbolRecallResultDlgScript.SetInfo(eSymbolRecallType.TYPE_ADVANCEDSYMBOLRECALL);
			}
			int ticketType = 0;
			// Type 3 with no rare tickets and 4 otherwise, matching the price row picked in
			// OnAdvancedSymbolRecall.
			if (Global.PlayerInfo.UserInfoData.RareArtifactTicket <= 0)
			{
				ticketType = 3;
			}
			else
			{
				ticketType = 4;
			}
			GameNetSendWrapperManager.Get.SendBuyArtifact(ticketType);
		}
	}

	public void OnSymbolRecall()
	{
		DBC_Lottery_Price dBC_Lottery_Price = null;
		// Same flow as the advanced draw, driven by the normal ticket count: row 2 with tickets,
		// row 1 without.
		if (Global.PlayerInfo.UserInfoData.NormalArtifactTicket > 0)
		{
			dBC_Lottery_Price = DBC_Lottery_Price.GetById(2);
		}
		else
		{
			dBC_Lottery_Price = DBC_Lottery_Price.GetById(1);
		}
		if (dBC_Lottery_Price != null)
		{
			DBC_Item byId = DBC_Item.GetById(dBC_Lottery_Price.PriceType);
			if (Global.IsBuyItem(byId, dBC_Lottery_Price.Price))
			{
				SceneLobby lobbyScene = Global.GetLobbyScene();
				if (lobbyScene != null)
				{
					this.OnMsgBoxResultSymbolRecall(true);
				}
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("金币抽宝物", byId.ID);
				dictionary.Add("当前的宝物数量", Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count);
				TalkingDataGA.OnEvent("抽宝物", dictionary);
			}
			else
			{
				Global.ItemLackMessageBox(byId);
			}
		}
	}

	private void OnMsgBoxResultSymbolRecall(bool result)
	{
		if (result)
		{
			SceneLobby lobbyScene = Global.GetLobbyScene();
			if (lobbyScene != null)
			{
				NGUITools.SetActive(lobbyScene.SymbolRecallResultDlg, true);
				lobbyScene.SymbolRecallResultDlgScript.SetInfo(eSymbolRecallType.TYPE_SYMBOLRECALL);
			}
			int ticketType = 0;
			// Type 1 with no normal tickets and 2 otherwise, matching OnSymbolRecall's price row.
			if (Global.PlayerInfo.UserInfoData.NormalArtifactTicket <= 0)
			{
				ticketType = 1;
			}
			else
			{
				ticketType = 2;
			}
			GameNetSendWrapperManager.Get.SendBuyArtifact(ticketType);
		}
	}
}
