/*
 * Equips the inventory artifact selected in the lobby symbol panel into slot 0, 1 or 2. Each slot
 * handler first looks up the player's server data for its slot and shows a message if there is
 * none. It then scans the player's slot list for conflicts before sending the equip request. The
 * item always comes from SymbolScript.SelectSymbolInvenData on the lobby scene. That panel's Reset
 * is called after a successful send and on close. Init runs from Awake and fills the fixed label
 * texts.
 */
using UnityEngine;
using Protocol;

public class USymbolChangeSlotDlg : MonoBehaviour
{
    void Awake()
    {
        Init();
    }

    private void Init()
    {
        // Only sets texts on labels with these names and keeps no references, so nothing else in
        // the class depends on them.
        UILabel[] Labels = GetComponentsInChildren<UILabel>(true);

        for (int ii = 0; ii < Labels.Length; ++ii)
        {
            switch (Labels[ii].name)
            {
                case "OneSlotButtonLabel": Labels[ii].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_09); break;

                case "SecondSlotButtonLabel": Labels[ii].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_10); break;

                case "ThirdSlotButtonLabel": Labels[ii].text = Global.GetUITableString(Type_UIText.ARTIFACT_BUTTON_11); break;

                case "MessageDescLabel": Labels[ii].text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_06); break;

                case "SymbolItemNameLabel": Labels[ii].text = Global.GetUITableString(Type_UIText.ARTIFACT_TITLE_02); break;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnClose()
    {
        // Hides the dialog, then clears the panel's selection when both the lobby scene and the
        // symbol panel exist.
        NGUITools.SetActive(this.gameObject, false);
        SceneLobby _LobbyScene = Global.GetLobbyScene();
        if (_LobbyScene != null && _LobbyScene.CharacterListPanelScript.SymbolScript != null)
            _LobbyScene.CharacterListPanelScript.SymbolScript.Reset();
    }

    public void OnFirstSlotButton()
    {
        // Slot 0. A null result means the player has no data for that slot, and the equip is
        // refused.
        ArtifactSlotData ServerSlotData = Global.PlayerInfo.GetArtifactSlotData(0);
        int _nSelectedArtifactID;
        DBC_Attribute_Artifact _DBCArtifact;

        SceneLobby _LobbyScene = Global.GetLobbyScene();

        if (ServerSlotData == null)
        {
            Debug.Log("_____________________________1");
            // Shows the ARTIFACT_TEXT_24 message and leaves the dialog open, with nothing sent.
            UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_24), UCommonMessageBoxTypeA.eMessageType.Message_OK);
            return;
        }
        else
        {
            //slot과 현재 장착 된 부적의 아이디비교 
            for (int ii = 0; ii < Global.PlayerInfo.ArtifactInfoData.SlotList.Count; ++ii)
            {
                _nSelectedArtifactID = Global.PlayerInfo.ArtifactInfoData.SlotList[ii].ArtifactID;
                _DBCArtifact = DBC_Attribute_Artifact.GetById(_nSelectedArtifactID);

                // An artifact ID of 0 marks an empty slot entry, so that entry is skipped.
                if (_nSelectedArtifactID == 0)
                    continue;

                // If the same artifact ID is already in any slot, including the target slot, the
                // handler shows ARTIFACT_TEXT_03 and stops.
                if (_nSelectedArtifactID == _LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.AttributeArtifact.ID)
                {
                    UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_03), UCommonMessageBoxTypeA.eMessageType.Message_OK);
                    return;
                }

                // The name check only looks at slots other than the target. Example: slot 0 holds
                // ID 101 and slot 1 holds ID 205, whose name matches the selected item. Choosing
                // slot 0 is refused because slot 1 clashes. Choosing slot 1 is allowed and
                // replaces ID 205.
                if (ServerSlotData.SlotNum != Global.PlayerInfo.ArtifactInfoData.SlotList[ii].SlotNum)
                {
                    if (_DBCArtifact.Name == _LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.AttributeArtifact.Name)
                    {
                        // A fixed message string is shown here instead of a UI table entry.
                        UCommonMessageBoxTypeA.Get.SendMsg("不可同时装备两个相同宝物", UCommonMessageBoxTypeA.eMessageType.Message_OK);
                        return;
                    }
                }
            }
        }

        // The dialog is hidden only after every check passes. On a refusal it stays open so
        // another slot can be chosen.
        NGUITools.SetActive(this.gameObject, false);

        if (_LobbyScene != null && _LobbyScene.CharacterListPanelScript.SymbolScript != null)
        {
            // The request carries the slot index and the item's table ID, not its UID. Reset then
            // clears the panel's selection.
            GameNetSendWrapperManager.Get.SendArtifactEquip(0,_LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.AttributeArtifact.ID);
            _LobbyScene.CharacterListPanelScript.SymbolScript.Reset();
        }
    }

    public void OnSecondSlotButton()
    {
        // Slot 1, with the same checks as the slot 0 handler.
        ArtifactSlotData ServerSlotData = Global.PlayerInfo.GetArtifactSlotData(1);
        int _nSelectedArtifactID;
        DBC_Attribute_Artifact _DBCArtifact;


        SceneLobby _LobbyScene = Global.GetLobbyScene();

        if (ServerSlotData == null)
        {
            UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_24), UCommonMessageBoxTypeA.eMessageType.Message_OK);
            return;
        }
        else
        {
            for (int ii = 0; ii < Global.PlayerInfo.ArtifactInfoData.SlotList.Count; ++ii)
            {
                _nSelectedArtifactID = Global.PlayerInfo.ArtifactInfoData.SlotList[ii].ArtifactID;

                // Empty slot entries are skipped before the table lookup, so no lookup is made for
                // ID 0.
                if (_nSelectedArtifactID == 0)
                    continue;

                _DBCArtifact = DBC_Attribute_Artifact.GetById(_nSelectedArtifactID);

                if (_nSelectedArtifactID == _LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.AttributeArtifact.ID)
                {
                    UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_03), UCommonMessageBoxTypeA.eMessageType.Message_OK);
                    return;
                }

                // As in the slot 0 handler, a name clash counts only in slots other than the
                // target. A matching name in slot 1 itself is replaced.
                if (ServerSlotData.SlotNum != Global.PlayerInfo.ArtifactInfoData.SlotList[ii].SlotNum)
                {
                    if (_DBCArtifact.Name == _LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.AttributeArtifact.Name)
                    {
                        UCommonMessageBoxTypeA.Get.SendMsg("不可同时装备两个相同宝物", UCommonMessageBoxTypeA.eMessageType.Message_OK);
                        return;
                    }
                }
            }
        }

        NGUITools.SetActive(this.gameObject, false);

        if (_LobbyScene != null && _LobbyScene.CharacterListPanelScript.SymbolScript != null)
        {
            // Sends slot index 1 with the item's table ID.
            GameNetSendWrapperManager.Get.SendArtifactEquip(1, _LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.AttributeArtifact.ID);

            _LobbyScene.CharacterListPanelScript.SymbolScript.Reset();

        }
    }

    public void OnThirdSlotButton()
    {
        SceneLobby _LobbyScene = Global.GetLobbyScene();
        // Slot 2, with the same checks as the other two handlers.
        ArtifactSlotData ServerSlotData = Global.PlayerInfo.GetArtifactSlotData(2);
        int _nSelectedArtifactID;
        DBC_Attribute_Artifact _DBCArtifact;

        if (ServerSlotData == null)
        {
            UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_24), UCommonMessageBoxTypeA.eMessageType.Message_OK);
            return;
        }
        else
        {
            for (int ii = 0; ii < Global.PlayerInfo.ArtifactInfoData.SlotList.Count; ++ii)
            {
                _nSelectedArtifactID = Global.PlayerInfo.ArtifactInfoData.SlotList[ii].ArtifactID;

                if (_nSelectedArtifactID == 0)
                    continue;

                _DBCArtifact = DBC_Attribute_Artifact.GetById(_nSelectedArtifactID);

                // If the selected artifact is already equipped in any slot, the handler shows
                // ARTIFACT_TEXT_03 and stops.
                if (_nSelectedArtifactID == _LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.AttributeArtifact.ID)
                {
                    UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_03), UCommonMessageBoxTypeA.eMessageType.Message_OK);
                    return;
                }

                // A same-named artifact in slot 0 or 1 blocks the equip. A same-named artifact in
                // slot 2 is replaced.
                if (ServerSlotData.SlotNum != Global.PlayerInfo.ArtifactInfoData.SlotList[ii].SlotNum)
                {
                    if (_DBCArtifact.Name == _LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.AttributeArtifact.Name)
                    {
                        UCommonMessageBoxTypeA.Get.SendMsg("不可同时装备两个相同宝物", UCommonMessageBoxTypeA.eMessageType.Message_OK);
                        return;
                    }
                }
            }
        }

        NGUITools.SetActive(this.gameObject, false);

        if (_LobbyScene != null && _LobbyScene.CharacterListPanelScript.SymbolScript != null)
        {
            // Sends slot index 2 with the item's table ID, then clears the panel's selection.
            GameNetSendWrapperManager.Get.SendArtifactEquip(2, _LobbyScene.CharacterListPanelScript.SymbolScript.SelectSymbolInvenData.AttributeArtifact.ID);
            _LobbyScene.CharacterListPanelScript.SymbolScript.Reset();
        }
    }
}
