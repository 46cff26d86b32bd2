/*
 * Drives a three-slot equip panel for artifacts. Awake binds child sprites and labels by object
 * name and takes the USymbol component from SymbolPanel. Each OnEnable calls SetInfo, which
 * redraws every slot from Global.PlayerInfo: an opened slot shows its artifact's icon, base and
 * bracketed name, and a locked slot shows its unlock price. The slot buttons feed SelectSlot. For
 * an opened slot it switches the shared USymbol state to equip mode and hands the slot's artifact
 * to the change dialog; for a locked slot it opens the slot-open dialog. OnSymbolMix opens the
 * molder dialog for the currently selected inventory symbol.
 */
using UnityEngine;
using Protocol;
using SimpleJSON;

public class USymbolEquip : MonoBehaviour {

	//..these fields will auto bind from asset.
	public GameObject SymbolPanel;
	public GameObject OpenSlotOne;
	public GameObject OpenSlotTwo;
	public GameObject OpenSlotThree;
	public GameObject OneName;
	public GameObject TwoName;
	public GameObject ThreeName;

	private USymbol SymbolScript;

	/// <summary>
	/// Icon sprites for the equipped artifacts, indexed by the same 0-based slot number that is
	/// passed to GetArtifactSlotData.
	/// </summary>
	private UISprite[] Slot = new UISprite[3];

	private UISprite OnePriceItemSprite;
	private UISprite TwoPriceItemSprite;
	private UISprite ThreePriceItemSprite;

	private UISprite BgOneSlot;
	private UISprite BgTwoSlot;
	private UISprite BgThreeSlot;

	private UILabel OnePriceLabel;
	private UILabel ThreePriceLabel;
	private UILabel TwoPriceLabel;

	private UILabel OneNameLabel;
	private UILabel TwoNameLabel;
	private UILabel ThreeNameLabel;

	private UILabel TwoOpenDescLabel;
	private UILabel ThreeOpenDescLabel;

	//-----------------------------------------------------------------------------
	// Update Functions.
	//-----------------------------------------------------------------------------

	void Awake()
	{
		// Running Init in Awake binds every reference before the first OnEnable calls SetInfo,
		// because Unity calls Awake before OnEnable on the same object.
		Init();
	}

	void Update()
	{
	
	}

	private void Init()
	{
		// Passing true includes inactive children, so sprites under hidden parts are still found.
		// Names that match no case are ignored, and if two children share a name the later one in
		// the array wins.
		UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
		for( int i = 0; i < sprites.Length; i ++ )
		{
			switch(sprites[i].name)
			{
			case "OneItemSprite":
				Slot[0] = sprites[i];
				break;
			case "TwoItemSprite":
				Slot[1] = sprites[i];
				break;
			case "ThreeItemSprite":
				Slot[2] = sprites[i];
				break;

			case "OnePriceItemSprite" :
				OnePriceItemSprite = sprites[i];
				break;

			case "TwoPriceItemSprite" :
				TwoPriceItemSprite = sprites[i];
				break;

			case "ThreePriceItemSprite" :
				ThreePriceItemSprite = sprites[i];
				break;

			case "OneSlot" :
				BgOneSlot = sprites[i];
				break;

			case "TwoSlot" :
				BgTwoSlot = sprites[i];
				break;

			case "ThreeSlot" :
				BgThreeSlot = sprites[i];
				break;
			}
		}

		// Labels with fixed wording get their localized text once here; the rest are cached so
		// SetInfo can write to them.
		UILabel[] labels = GetComponentsInChildren<UILabel>(true);
		for( int i = 0; i < labels.Length; i ++ )
		{
			switch(labels[i].name)
			{
			case "DescLabel":
				labels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_03);
				break;
			case "SymbolMixLabel":
				labels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_05);
				break;
			case "OneCloseSlotLabel":
				labels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_03);
				break;
			case "ThreeCloseSlotLabel":
				labels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_03);
				break;
			case "TwoCloseSlotLabel":
				labels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_03);
				break;

			case "TwoOpenDescLabel":
				TwoOpenDescLabel = labels[i];
				break;
			case "ThreeOpenDescLabel":
				ThreeOpenDescLabel = labels[i];
				break;
			case "OnePriceLabel" :
				OnePriceLabel = labels[i];
				break;
			case "TwoPriceLabel" :
				TwoPriceLabel = labels[i];
				break;
			case "ThreePriceLabel" :
				ThreePriceLabel = labels[i];
				break;

			case "OneNameLabel" :
				OneNameLabel = labels[i];
				break;
			case "TwoNameLabel" :
				TwoNameLabel = labels[i];
				break;
			case "ThreeNameLabel" :
				ThreeNameLabel = labels[i];
				break;
			}
		}

		// If SymbolPanel is unassigned, SymbolScript stays null, and SelectSlot and SlotOpen then
		// return without doing anything.
		if( SymbolPanel != null )
		{
			SymbolScript = SymbolPanel.GetComponent<USymbol>();
		}
	}
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		// Redrawing on every enable makes the slots match the current PlayerInfo whenever the
		// panel is shown again.
		SetInfo();
	}


	public void Reset() 
	{
	}

	public void SetInfo() {

		// Icons and backgrounds are reset first, so a slot whose artifact lookup fails shows a
		// blank icon on the default background instead of the previous one.
		Global.UISetSprite(Slot[0], string.Empty);
		Global.UISetSprite(Slot[1], string.Empty);
		Global.UISetSprite(Slot[2], string.Empty);

		Global.UISetSprite(BgOneSlot, "Icon_CHWD_BG_L01");
		Global.UISetSprite(BgTwoSlot, "Icon_CHWD_BG_L01");
		Global.UISetSprite(BgThreeSlot, "Icon_CHWD_BG_L01");

		Global.UISetLabelText(TwoNameLabel, string.Empty);
		Global.UISetLabelText(TwoNameLabel, string.Empty);
		Global.UISetLabelText(ThreeNameLabel, string.Empty);
		
		Debug.Log("+++++++++++++++++");
		// A null entry is handled as a locked slot: the name area is hidden, and the open-slot
		// widget and its price are shown instead.
		ArtifactSlotData slotInfo = Global.PlayerInfo.GetArtifactSlotData(0);
		if( slotInfo != null ) {
			NGUITools.SetActive(OneName, true);
			NGUITools.SetActive(OpenSlotOne, false);
			// An ArtifactID of 0 means the slot is open but holds no artifact, so only the name is
			// cleared.
			if( slotInfo.ArtifactID != 0 )
			{
				DBC_Attribute_Artifact data = DBC_Attribute_Artifact.GetById(slotInfo.ArtifactID);
				if( data != null )
				{
					Global.UISetSprite(Slot[0], data.Icon);

					Global.UISetSprite(BgOneSlot, data.Icon_Base);

					string strTemp = data.Summons_script;
					// Takes the text between the first full-width opening and closing brackets.
					// For example, "abc（Def）" gives IndexOf("（") = 3 and IndexOf("）") = 7, so the
					// start is 4 and the length is 7-3-1 = 3, which yields "Def".
					Global.UISetLabelText(OneNameLabel, strTemp.Substring(strTemp.IndexOf("（")+1, strTemp.IndexOf("）")-(strTemp.IndexOf("（"))-1));

				}
			}
			else {
				Global.UISetLabelText(OneNameLabel, string.Empty);
			}
		}
		else
		{
			NGUITools.SetActive(OneName, false);
			NGUITools.SetActive(OpenSlotOne, true);

			// Uses the price row whose Slot_Num matches this slot. If the item lookup fails, only
			// the currency icon is skipped; the price text is still written.
			DBC_ArtifactSlot_Price slotInfoList = DBC_ArtifactSlot_Price.First(d=>d.Slot_Num == 0);
			if( slotInfoList != null )
			{
				DBC_Item data = DBC_Item.GetById(slotInfoList.PriceType);
				if( data != null )
				{
					Global.UISetSprite(OnePriceItemSprite, data.Icon);
				}
				Global.UISetLabelText(OnePriceLabel, slotInfoList.Price.ToString());
			}
		}

		slotInfo = Global.PlayerInfo.GetArtifactSlotData(1);
		if( slotInfo != null ) {
			NGUITools.SetActive(TwoName, true);
			NGUITools.SetActive(OpenSlotTwo, false);
			if( slotInfo.ArtifactID != 0 )
			{
				DBC_Attribute_Artifact data = DBC_Attribute_Artifact.GetById(slotInfo.ArtifactID);
				if( data != null )
				{
					Global.UISetSprite(Slot[1], data.Icon);

					Global.UISetSprite(BgTwoSlot, data.Icon_Base);

					string strTemp = data.Summons_script;
					Global.UISetLabelText(TwoNameLabel, strTemp.Substring(strTemp.IndexOf("（")+1, strTemp.IndexOf("）")-(strTemp.IndexOf("（"))-1));

				}
			}
			else {
				Global.UISetLabelText(TwoNameLabel, string.Empty);
			}
		}
		else
		{
			NGUITools.SetActive(TwoName, false);
			NGUITools.SetActive(OpenSlotTwo, true);

			DBC_ArtifactSlot_Price slotInfoList = DBC_ArtifactSlot_Price.First(d=>d.Slot_Num == 1);
			if( slotInfoList != null )
			{
				DBC_Item data = DBC_Item.GetById(slotInfoList.PriceType);
				if( data != null )
				{
					Global.UISetSprite(TwoPriceItemSprite, data.Icon);
				}
				Global.UISetLabelText(TwoPriceLabel, slotInfoList.Price.ToString());
				// Slots two and three also show the row's Condition_Script in their
				// open-description label; slot one has no such label.
				Global.UISetLabelText(TwoOpenDescLabel, slotInfoList.Condition_Script);
			}
		}

		slotInfo = Global.PlayerInfo.GetArtifactSlotData(2);
		if( slotInfo != null ) {
			NGUITools.SetActive(ThreeName, true);
			NGUITools.SetActive(OpenSlotThree, false);
			if( slotInfo.ArtifactID != 0 )
			{
				DBC_Attribute_Artifact data = DBC_Attribute_Artifact.GetById(slotInfo.ArtifactID);
				if( data != null )
				{
					Global.UISetSprite(Slot[2], data.Icon);
					Global.UISetSprite(BgThreeSlot, data.Icon_Base);
					string strTemp = data.Summons_script;
					Global.UISetLabelText(ThreeNameLabel, strTemp.Substring(strTemp.IndexOf("（")+1, strTemp.IndexOf("）")-(strTemp.IndexOf("（"))-1));
				}
			}
			else {
				Global.UISetLabelText(ThreeNameLabel, string.Empty);
			}
		}
		else
		{
			NGUITools.SetActive(ThreeName, false);
			NGUITools.SetActive(OpenSlotThree, true);

			DBC_ArtifactSlot_Price slotInfoList = DBC_ArtifactSlot_Price.First(d=>d.Slot_Num == 2);
			if( slotInfoList != null )
			{
				DBC_Item data = DBC_Item.GetById(slotInfoList.PriceType);
				if( data != null )
				{
					Global.UISetSprite(ThreePriceItemSprite, data.Icon);
				}
				Global.UISetLabelText(ThreePriceLabel, slotInfoList.Price.ToString());
				Global.UISetLabelText(ThreeOpenDescLabel, slotInfoList.Condition_Script);
			}
		}
	}

	/// <summary>
	/// Button callbacks; each passes its slot's 0-based index to SelectSlot.
	/// </summary>
	public void OnOneSlot() {
		SelectSlot(0);
	}

	public void OnTwoSlot() {
		SelectSlot(1);
	}

	public void OnThreeSlot() {
		SelectSlot(2);
	}

	/// <summary>
	/// If an inventory symbol with server data is selected and PlayerInfo reports it as equipped,
	/// the molder dialog opens with it preset into SYMBOLSLOT_ONE. If it is not equipped, message
	/// ARTIFACT_TEXT_44 is shown instead. With no selection, the dialog opens empty.
	/// </summary>
	public void OnSymbolMix() {
		SceneLobby scene = Global.GetLobbyScene();
		if (scene != null) {

			if (SymbolScript.SelectSymbolInvenData != null && SymbolScript.SelectSymbolInvenData.ServerArtifactData != null)
			{
				if (Global.PlayerInfo.IsEquipArtifact(SymbolScript.SelectSymbolInvenData) == true) 
				{
					NGUITools.SetActive(scene.SymbolMolderDlg, true);
					if( SymbolScript.SelectSymbolInvenData != null && scene.SymbolMolderDlgScript != null)
					{
						scene.SymbolMolderDlgScript.OnSelectSymbol( SymbolScript.SelectSymbolInvenData, Protocol.eSymbolSlot.SYMBOLSLOT_ONE );
					}		
				} else {
					UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_44), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
				}
			}
			else 
			{
				NGUITools.SetActive(scene.SymbolMolderDlg, true);
			}
		}
	}

	private void OnOpenSlotResult(bool OK)
	{
	}

	//..slotIndex는 0 ~ 2
	private void SlotOpen(int slotIndex) {
		// SlotOpen returns early without a USymbol, matching the guard in SelectSlot.
		if( SymbolScript == null )
		{
			return;
		}

		SceneLobby scene = Global.GetLobbyScene();
		if (scene != null) {
			NGUITools.SetActive(scene.SymbolSlotOpenDlg, true);

			if( scene.SymbolSlotOpenScript != null )
			{
				// The slot-open dialog is activated first and then given the slot index so it can
				// show that slot's details.
				scene.SymbolSlotOpenScript.SetInfo(slotIndex);
			}
		}
	}

	public void OnAreaClose() {
		// Clears the selection state that this panel and the inventory share through USymbol.
		SymbolScript.Reset();
	}

	private void SelectSlot(int slotIndex) 
	{
		if( SymbolScript == null )
		{
			return;
		}

		// The index is stored before the branch, so dialogs that read SelectSymbolSlotIndex see
		// the clicked slot even when the slot is locked.
		SymbolScript.SelectSymbolSlotIndex = slotIndex;

		ArtifactSlotData slotInfo = Global.PlayerInfo.GetArtifactSlotData(slotIndex);
		if( slotInfo != null ) {

			// Looks up the client artifact by the slot's UID; this is what the change dialog
			// receives as the equipped item.
			ClientArtifactData symbol = Global.PlayerInfo.GetClientArtifactData(slotInfo.UID);
			SceneLobby scene = Global.GetLobbyScene();

			if (scene != null) {
				// Selecting from NONE or INVEN switches the shared mode to EQUIP, tells the change
				// dialog which item is equipped, and refreshes the inventory pages. When the mode
				// is already EQUIP, only the stored index changes.
				if (SymbolScript.StartSymbolPanel == eSymbolPanel.SYMBOLPANEL_NONE) {
					SymbolScript.StartSymbolPanel = eSymbolPanel.SYMBOLPANEL_EQUIP;

					if (scene.SymbolChangeDlgScript != null) {
						scene.SymbolChangeDlgScript.SelectEnquipItem(symbol);
					}
					
					SymbolScript.SymbolInvenScript.RefreshAll();
				} else if (SymbolScript.StartSymbolPanel == eSymbolPanel.SYMBOLPANEL_INVEN) {
					SymbolScript.StartSymbolPanel = eSymbolPanel.SYMBOLPANEL_EQUIP;
					if (scene.SymbolChangeDlgScript != null) {
						scene.SymbolChangeDlgScript.SelectEnquipItem(symbol);
					}
					SymbolScript.SymbolInvenScript.RefreshAll();
				}
			}
		}
		else
		{
			// A slot with no data has not been opened, so clicking it starts the slot-open flow
			// instead of a selection.
			SlotOpen(slotIndex);
		}
	}

	private void MsgResultChangeSymbol(bool result) {
		if (result) {

		}
	}

	/// <summary>
	/// Returns c characters of a, starting at index b.
	/// </summary>
	public string jiequ(string a, int b, int c)
	{
		string jiequ = a.Substring(b, c);

		return jiequ;
	}
}
