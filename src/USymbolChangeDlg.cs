/*
 * Shows one selected artifact and, when confirmed, sends either an unequip or an equip request.
 * SelectEnquipItem and SelectInvenItem store the item, set the mode and redraw through SetInfo.
 * The mode they set decides which branch OnChange takes. OnChange clears the lobby symbol panel's
 * start panel, sends the request and hides the dialog. OnClose hides the dialog, resets the lobby
 * panel's selection and clears SelectData. Init runs from Awake and caches the labels and sprites
 * that SetInfo later writes to.
 */
using UnityEngine;
using Protocol;



public class USymbolChangeDlg : MonoBehaviour
{
    /// <summary>
    /// Records which request OnChange sends: UNEQUIP for an item taken from the equipped slots,
    /// EQUIP for an item taken from the inventory.
    /// </summary>
    private enum eSymbolTargetPanel
    {
        SYMBOL_TARGET_UNEQUIP = 0,
        SYMBOL_TARGETPANEL_EQUIP = 1,
    }

    /// <summary>
    /// Assigned in the Inspector. SetInfo shows SelectSlotObject and ButtonAObject when an item is
    /// selected, and shows ButtonBObejct when none is.
    /// </summary>
    public GameObject SelectSlotObject;
    public GameObject ButtonAObject;
    public GameObject ButtonBObejct;

	/// <summary>
	/// The artifact currently displayed. A null value makes SetInfo draw the empty layout.
	/// </summary>
	private ClientArtifactData			SelectData;
	
	private UILabel						SymbolItemNameLabel;
	private UILabel 					SymbolDescLabel;
	private UILabel						ChangeLabel;
	
	private UISprite 					SelectItemSprite;
	private UISprite					SelectSlotSprite;
	
	/// <summary>
	/// Stays UNEQUIP until one of the two Select methods sets it.
	/// </summary>
	private eSymbolTargetPanel			SymbolTargetPanel = eSymbolTargetPanel.SYMBOL_TARGET_UNEQUIP;

    

    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Used for an already equipped item, so OnChange takes the unequip branch. A null data
    /// argument still works: SetInfo then draws the empty layout.
    /// </summary>
    public void SelectEnquipItem(ClientArtifactData data)
    {
        SymbolTargetPanel = eSymbolTargetPanel.SYMBOL_TARGET_UNEQUIP;

        SelectData = data;

        SetInfo();

        Global.UISetLabelText(ChangeLabel, Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_20));
    }

    /// <summary>
    /// Used for an inventory item, so OnChange takes the equip branch and reads the item from the
    /// lobby symbol panel.
    /// </summary>
    public void SelectInvenItem(ClientArtifactData data)
    {
        SymbolTargetPanel = eSymbolTargetPanel.SYMBOL_TARGETPANEL_EQUIP;

        SelectData = data;

        SetInfo();

        
        Global.UISetLabelText(ChangeLabel, Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_02));
    }



    /// <summary>
    /// Draws one of two layouts, depending on whether SelectData is null.
    /// </summary>
    void SetInfo()
    {
        // The empty layout uses placeholder texts, clears the item sprite and sets a fixed slot
        // background. It returns early so that SelectData's members are never read.
        if (SelectData == null)
        {
            Global.UISetLabelText(SymbolDescLabel, Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_22));

            Global.UISetLabelText(SymbolItemNameLabel, Global.GetUITableString(Type_UIText.ARTIFACT_NORMALSUMMON_TITLE));

            NGUITools.SetActive(SelectSlotObject, false);

            NGUITools.SetActive(ButtonAObject, false);

            NGUITools.SetActive(ButtonBObejct, true);

            Global.UISetSprite(SelectItemSprite, string.Empty);

            Global.UISetSprite(SelectSlotSprite, "Icon_CHWD_BG_L01");

            return;
        }
        else
        {
            NGUITools.SetActive(SelectSlotObject, true);

            NGUITools.SetActive(ButtonAObject, true);

            NGUITools.SetActive(ButtonBObejct, false);


            // Name, icon, slot background and description all come from the artifact's table row,
            // AttributeArtifact.
            Global.UISetLabelText(SymbolItemNameLabel, SelectData.AttributeArtifact.Name);

            Global.UISetSprite(SelectItemSprite, SelectData.AttributeArtifact.Icon);

            Global.UISetSprite(SelectSlotSprite, SelectData.AttributeArtifact.Icon_Base);

            Global.UISetLabelText(SymbolDescLabel, SelectData.AttributeArtifact.Summons_script);
        }
    }

    public void OnChange()
    {
        // StartSymbolPanel is reset to NONE before either branch runs, whatever the mode.
        SceneLobby _LobbyScene = Global.GetLobbyScene();
        if (_LobbyScene != null)
            _LobbyScene.CharacterListPanelScript.SymbolScript.StartSymbolPanel = (eSymbolPanel)eSymbolPanel.SYMBOLPANEL_NONE;

        switch (SymbolTargetPanel)
        {
            case eSymbolTargetPanel.SYMBOL_TARGET_UNEQUIP:


                // The loop below needs the server data, because it compares UIDs.
                if (SelectData != null && SelectData.AttributeArtifact != null && SelectData.ServerArtifactData != null)
                {
                    //Sss 번호를 선택한 sss 데이터에서 찾아서 올바른 숫자를 보내야함
                    for (int i = 0; i < Global.PlayerInfo.ArtifactInfoData.SlotList.Count; i++)
                    {
                        // The selected artifact's UID is compared with every slot entry. Each
                        // matching entry sends an unequip that uses that slot's own slot number,
                        // artifact ID and UID.
                        if (SelectData.ServerArtifactData.UID == Global.PlayerInfo.ArtifactInfoData.SlotList[i].UID)
                        {
                            GameNetSendWrapperManager.Get.SendArtifactUnEquip(Global.PlayerInfo.ArtifactInfoData.SlotList[i].SlotNum, Global.PlayerInfo.ArtifactInfoData.SlotList[i].ArtifactID, Global.PlayerInfo.ArtifactInfoData.SlotList[i].UID);
                        }
                    }
                }
                break;
			case eSymbolTargetPanel.SYMBOL_TARGETPANEL_EQUIP:
				// The equip branch ignores SelectData. It takes the item and the slot index from
				// the lobby symbol panel, so it needs the lobby scene.
				if(_LobbyScene != null)
				{
					// The item must have a non-empty ServerArtifactData. If it does not, a message
					// box is shown and nothing is sent.
					if(_LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData != null 
						&& _LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.ServerArtifactData != null 
					    && _LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.ServerArtifactData.Count > 0)
					{
						GameNetSendWrapperManager.Get.SendArtifactEquip(_LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolSlotIndex,
            				_LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.AttributeArtifact.ID);
			
						// Clears the panel's selection once the request has been sent.
						_LobbyScene.CharacterListPanelScript.SymbolScript.Reset();
		            }
		            else
		            {
		                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_23), UCommonMessageBoxTypeA.eMessageType.Message_OK);
                    }
                }
                break;
            default:
                break;

        }
        // Reached on every path, so the dialog closes even when nothing was sent.
        NGUITools.SetActive(this.gameObject, false);
    }

    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
        SceneLobby _LobbyScene = Global.GetLobbyScene();
        if (_LobbyScene != null)
            _LobbyScene.CharacterListPanelScript.SymbolScript.Reset();

        // Clearing SelectData makes the next SetInfo call without new data draw the empty layout.
        Reset();
    }

	
	private void Init()
	{
		// Passing true includes inactive children. Labels are matched by GameObject name, and
		// names not listed here are ignored.
		UILabel[] Labels = GetComponentsInChildren<UILabel>(true);
		
		for(int ii=0;ii<Labels.Length;++ii)
		{
			switch(Labels[ii].name)
			{
			case "ChangeLabel":					ChangeLabel = Labels[ii];						break;
			
			// The two close labels get their text once here and are not kept as fields.
			case "CloseLabel":					Labels[ii].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_21);				break;
			
			case "BTypeCloseLabel":				Labels[ii].text = Global.GetUITableString(Type_UIText.UI_TEXT_25);				break;
			
			case "SymbolItemNameLabel":			SymbolItemNameLabel = Labels[ii];				break;
			
			case "SymbolDescLabel":				SymbolDescLabel = Labels[ii];					break;
			
			default:																						break;
			}
		}

        UISprite[] Sprites = GetComponentsInChildren<UISprite>(true);

        for (int ii = 0; ii < Sprites.Length; ++ii)
        {
            switch (Sprites[ii].name)
            {
            case "SelectItemSprite":			SelectItemSprite = Sprites[ii];					break;
                case "SelectSlotSprite":			SelectSlotSprite = Sprites[ii];					break;

                    default: break;
            }
        }
		
		// All three toggled objects start hidden until the first SetInfo call.
		NGUITools.SetActive(SelectSlotObject, false);
	
		NGUITools.SetActive(ButtonAObject, false);
		
		NGUITools.SetActive(ButtonBObejct, false);
	}
	
	/// <summary>
	/// Only SelectData is cleared. Labels and sprites keep their content until SetInfo runs again.
	/// </summary>
	public void Reset()
	{
		SelectData = null;
	}

}
