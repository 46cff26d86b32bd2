/*
 * Builds a scrollable list of the player's owned artifacts for one of two selection slots and
 * sends the picked entry back to the lobby's molder dialog. OnMolderSelectSlot stores the slot and
 * rebuilds the list. Slot one lists every owned artifact with a positive count. Slot two lists
 * only artifacts of the same grade as the one already chosen in the molder dialog. Each row is a
 * USymbolMolderSelectListItem created from a prefab under the grid and destroyed by Clear before
 * the next build. A row's OnSelect calls OnSelectItem, which checks the artifact before handing it
 * and the slot to the molder dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class USymbolMolderSelectList : MonoBehaviour {
    public GameObject SymbolMolderSelectListGrid;
    public GameObject SymbolMolderSelectListItem;
    public GameObject SymbolMolderSelectListRangePanel;

    private UIGrid SymbolMolderSelectListScript;
    private UIPanel PanelScript;
    /// <summary>
    /// Kept so OnSelectItem can tell the molder dialog which slot the chosen artifact fills.
    /// </summary>
    private eSymbolSlot CurrentSelectMolderSlot;

    /// <summary>
    /// Holds the rows made by the latest build so that Clear can destroy exactly those.
    /// </summary>
    List<USymbolMolderSelectListItem> SymbolMolderSelectList = new List<USymbolMolderSelectListItem>();

    private UILabel SymbolMolderSelectListTitleLabel;

    /// <summary>
    /// The panel position, clip region and clip offset captured in Init are restored after every
    /// rebuild, so each new list starts scrolled to the top.
    /// </summary>
    Vector3 PanelFirstPos;
    Vector4 baseClip;
    Vector4 baseClipOffset;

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

    void Clear()
    {
        // Destroys each row's GameObject before emptying the list, so no row objects are left
        // under the grid.
        foreach (USymbolMolderSelectListItem item in SymbolMolderSelectList)
        {
            NGUITools.Destroy(item.gameObject);
        }

        SymbolMolderSelectList.Clear();
    }

    //Common
    void Init()
    {
        UILabel[] l = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < l.Length; i++)
        {
            switch (l[i].name)
            {
                case "SymbolMolderSelectListTitleLabel":
                    SymbolMolderSelectListTitleLabel = l[i];
                        break;
            }
        }

        if (SymbolMolderSelectListGrid != null)
            SymbolMolderSelectListScript = SymbolMolderSelectListGrid.GetComponent<UIGrid>();

        if (SymbolMolderSelectListRangePanel != null)
            PanelScript = SymbolMolderSelectListRangePanel.GetComponent<UIPanel>();
            // Snapshot of the panel's initial scroll state, used by SelectOne and SelectTwo.
            baseClip = PanelScript.finalClipRegion;
            baseClipOffset = PanelScript.clipOffset;
            PanelFirstPos = SymbolMolderSelectListRangePanel.transform.localPosition;
    }

    //가지고 있는 상징석 가지고 와서 해당 문양기에 맞는것만 강화할 수 있도록 리스트 표시.
    public void OnMolderSelectSlot(eSymbolSlot slot)
    {
        CurrentSelectMolderSlot = slot;
        // Any other slot value stores the slot but leaves the current list unchanged.
        switch (slot)
        { 
            case eSymbolSlot.SYMBOLSLOT_ONE:
                SelectOne();
            break;
            case eSymbolSlot.SYMBOLSLOT_TWO:
                SelectTwo();
            break;
        }
    }

    void SelectOne()
    { 
        Clear();
        SymbolMolderSelectListTitleLabel.text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_33);

        // Each owned entry is resolved by UID to its client data. Entries with no data, no server
        // data or a count of 0 are skipped.
        for (int i = 0; i < Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count; i++)
        {
            ClientArtifactData data = Global.PlayerInfo.GetClientArtifactData(Global.PlayerInfo.ArtifactInfoData.ArtifactDataList[i].UID);
            if (data != null)
            {
                if (data.ServerArtifactData != null && data.ServerArtifactData.Count > 0)
                {
                    // AddChild creates a copy of the row prefab under the grid, and each copy is
                    // activated explicitly.
                    GameObject AddObject = NGUITools.AddChild(SymbolMolderSelectListGrid, SymbolMolderSelectListItem);
                    if (AddObject != null)
                    {
                        NGUITools.SetActive(AddObject, true);
                        USymbolMolderSelectListItem itemScript = AddObject.GetComponent<USymbolMolderSelectListItem>();
                        if (itemScript != null)
                        {
                            SymbolMolderSelectList.Add(itemScript);
                            // Passing this list lets the row call OnSelectItem when it is clicked.
                            itemScript.SetInfo(data, this);
                        }
                    }
                }
            }
        }

        PanelScript.clipOffset = baseClipOffset;
        SymbolMolderSelectListRangePanel.transform.localPosition = PanelFirstPos;
        PanelScript.baseClipRegion = baseClip;

        // Reposition lays out the newly added rows in the grid.
        if (SymbolMolderSelectListScript != null)
            SymbolMolderSelectListScript.Reposition();
    }

    void SelectTwo()
    {
        Clear();
        SymbolMolderSelectListTitleLabel.text = Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_35);

        // Reads the artifact already chosen for slot one in the molder dialog. If there is none,
        // the list is left empty.
        ClientArtifactData clientSymbol = null;
        SceneLobby rScene = Global.GetLobbyScene();
        if (rScene != null && rScene.SymbolMolderDlgScript != null)
        {
            clientSymbol = rScene.SymbolMolderDlgScript.SelectAttributeOne;
        }

        if (clientSymbol != null)
        { 
            for (int i = 0; i < Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count; i++)
            {
                ClientArtifactData data = Global.PlayerInfo.GetClientArtifactData(Global.PlayerInfo.ArtifactInfoData.ArtifactDataList[i].UID);
                if (data != null)
                {
                    // Only artifacts with a positive count and the same grade as the first choice
                    // are candidates.
                    if (data.ServerArtifactData != null && data.ServerArtifactData.Count > 0 && clientSymbol.AttributeArtifact.Grade == data.AttributeArtifact.Grade) 
                    {
                        if (clientSymbol.ServerArtifactData.ID != data.ServerArtifactData.ID)
                        {
                            GameObject AddObject = NGUITools.AddChild(SymbolMolderSelectListGrid, SymbolMolderSelectListItem);
                            if (AddObject != null)
                            {
                                NGUITools.SetActive(AddObject, true);
                                USymbolMolderSelectListItem itemScript = AddObject.GetComponent<USymbolMolderSelectListItem>();
                                if (itemScript != null)
                                {
                                    SymbolMolderSelectList.Add(itemScript);
                                    itemScript.SetInfo(data, this);
                                }
                            }
                        }
                        else
                        {
                            // The first choice itself is listed only if the player holds more than
                            // one. With a count of 1 it is excluded; with a count of 2 it is
                            // listed, so one copy can fill each slot.
                            if (clientSymbol.ServerArtifactData.Count > 1)
                            {
                                GameObject AddObject = NGUITools.AddChild(SymbolMolderSelectListGrid, SymbolMolderSelectListItem);
                                if (AddObject != null)
                                {
                                    NGUITools.SetActive(AddObject, true);
                                    USymbolMolderSelectListItem itemScript = AddObject.GetComponent<USymbolMolderSelectListItem>();
                                    if (itemScript != null)
                                    {
                                        SymbolMolderSelectList.Add(itemScript);
                                        itemScript.SetInfo(data, this);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        PanelScript.clipOffset = baseClipOffset;
        SymbolMolderSelectListRangePanel.transform.localPosition = PanelFirstPos;
        PanelScript.baseClipRegion = baseClip;

        if (SymbolMolderSelectListScript != null)
            SymbolMolderSelectListScript.Reposition();
    }

    public void OnSelectItem(ClientArtifactData symbol)
    {
        // A null artifact or an empty count simply hides the list.
        if (symbol != null && symbol.ServerArtifactData != null && symbol.ServerArtifactData.Count > 0)
        {
            // Grade 10 is refused with a message, and the list stays open for another choice.
            if (symbol.AttributeArtifact.Grade == 10)
            {
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_25), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                return;
            }

            // Only artifacts for which IsEquipArtifact is true are passed on. Any other artifact
            // gets a message instead.
            if (Global.PlayerInfo.IsEquipArtifact(symbol) == true)
            {
                SceneLobby rScene = Global.GetLobbyScene();
                if (rScene != null)
                {
                    // The molder dialog is activated before OnSelectSymbol so it is showing when
                    // it receives the artifact and the stored slot. This list is hidden
                    // afterwards.
                    NGUITools.SetActive(rScene.SymbolMolderDlg, true);
                    rScene.SymbolMolderDlgScript.OnSelectSymbol(symbol, CurrentSelectMolderSlot);
                    NGUITools.SetActive(gameObject, false);
                }
            }
            else
            {
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.ARTIFACT_TEXT_44), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            }
        }
        else
        {
            NGUITools.SetActive(gameObject, false);
        }
    }

    public void OnClose()
    {
        SceneLobby rScene = Global.GetLobbyScene();
        if (rScene != null)
        {
            // Closing re-shows the molder dialog, so the player returns to it instead of an empty
            // screen.
            NGUITools.SetActive(rScene.SymbolMolderDlg, true);
        }
        NGUITools.SetActive(gameObject, false);
    }
}
