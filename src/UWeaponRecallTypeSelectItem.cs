/*
 * One character cell in the recall picker. SetInfo shows the character's second icon, its weapon
 * type name and its basic weapon icon. OnSelectType asks for confirmation in a message box. A yes
 * answer opens the lobby's recall result dialog in advanced mode, sends a buy request for that
 * weapon type and closes the picker.
 */
using UnityEngine;
using Protocol;

public class UWeaponRecallTypeSelectItem : MonoBehaviour 
{
    private ClientCharacterData CurrentCharData = null;
    private UWeaponRecallTypeSelect Owner = null;
    private UILabel WeaponTypeNameLabel = null;
	private UISprite WeaponSprite = null;
	private UISprite CharSprite = null;

    void Awake()
    {
       Init();
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    
    void Init()
    {
        UILabel[] labelList = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labelList.Length; ++i)
        {
            switch (labelList[i].name)
            {
                case "WeaponTypeNameLabel":
                    WeaponTypeNameLabel = labelList[i];
                    break;
			}
        }

		UISprite[] spriteList = GetComponentsInChildren<UISprite>(true);
		for (int i = 0; i < spriteList.Length; ++i) 
		{
			switch (spriteList[i].name) 
			{
			case "WeaponSprite":
				WeaponSprite = spriteList[i];
				break;
			case "CharSprite":
				CharSprite = spriteList[i];
				break;
			}
		}
    }

    /// <summary>
    /// The owner and data are stored even when charData is null, but then the visuals are left
    /// unchanged.
    /// </summary>
    public void SetInfo( ClientCharacterData charData ,  UWeaponRecallTypeSelect owner)
    {
        CurrentCharData = charData;
        Owner = owner;

        if (CurrentCharData != null)
        {
			Global.UISetSprite(CharSprite, CurrentCharData.AttributeChar.Icon_Name2);
			DBC_Type_WeaponType weaponType = DBC_Type_WeaponType.GetById(CurrentCharData.AttributeChar.WeaponType);
			if(weaponType != null)
			{
				Global.UISetLabelText(WeaponTypeNameLabel, weaponType.Name);
			}
            DBC_Item basicWeapon = DBC_Item.GetById(CurrentCharData.AttributeChar.Client_BasicWeapon);
			if (basicWeapon != null)
			{
				Global.UISetSprite(WeaponSprite, basicWeapon.Icon);
			}
        }
    }

    public void OnSelectType()
    {
        if( CurrentCharData != null )
        {
            // The confirmation text is filled with the weapon type name and the character name,
            // and this expects a weapon type row to exist for the character.
            DBC_Type_WeaponType weaponType = DBC_Type_WeaponType.GetById(CurrentCharData.AttributeChar.WeaponType);

            string resultMessage = string.Empty;
			resultMessage = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_92), weaponType.Name, CurrentCharData.AttributeChar.Name);

			UCommonMessageBoxTypeA.Get.SendMsg(resultMessage, UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnMsgBoxResultAdvancedWeaponRecall);
        } 
    }

	/// <summary>
	/// Acts only on a yes answer, and only when both the lobby scene and its result dialog script
	/// exist. The dialog is shown in its waiting state before the request is sent.
	/// </summary>
	void OnMsgBoxResultAdvancedWeaponRecall(bool result)
	{
		if (result == true)
		{
			SceneLobby lobbyScene = Global.GetLobbyScene();
			if (lobbyScene != null)
			{
				NGUITools.SetActive(lobbyScene.WeaponRecallResultDlg, true);
				if (lobbyScene.WeaponRecallResultDlgScript != null)
				{
					lobbyScene.WeaponRecallResultDlgScript.SetInfo(eWeaponRecallType.TYPE_ADVANCEDSYMBOLRECALL);

				    DBC_Type_WeaponType weaponType = DBC_Type_WeaponType.GetById(CurrentCharData.AttributeChar.WeaponType);
        
                    // The reason sent depends on the rare weapon ticket count:
                    // REASON_ADVANCE_USE_TICKET when it is above zero, otherwise REASON_ADVANCE.
                    if (Global.PlayerInfo.UserInfoData.RareWeaponTicket > 0)
                    {
					    GameNetSendWrapperManager.Get.SendBuyNewWeapon(weaponType.ID, (int)eWeaponRecallReason.REASON_ADVANCE_USE_TICKET);
                    }
                    else
                    {
                        GameNetSendWrapperManager.Get.SendBuyNewWeapon(weaponType.ID, (int)eWeaponRecallReason.REASON_ADVANCE);
                    }

					// The picker closes only after the request is sent. If the lobby or the dialog
					// script is missing, it stays open.
					Owner.OnClose();
				}
			}
		}
	}
}
