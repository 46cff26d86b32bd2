/*
 * Builds a scrollable list of items the player could spend as enchant material and reports the
 * selection to other dialogs. Weapons go through the unsuffixed methods, and artifacts through
 * those ending in 1 or _A. A public SelectSlot stores the target and the materials already chosen,
 * then rebuilds the grid from the player's inventory, leaving out the target, equipped items and
 * chosen materials. Every frame, Update sums the selected items' cost and sale value into two
 * labels. OnEnter and OnEnter1 append the selection to the stored material list and hand control
 * to an enchant dialog, and OnSale and OnSale1 remove selected items from inventory and credit the
 * displayed sale total as gold.
 */
using Protocol;
using System.Collections.Generic;
using UnityEngine;

public class UWeaponEnchantSelectList : MonoBehaviour
{
    public GameObject WeaponEnchantSelectListGrid;

    public GameObject WeaponEnchantSelectListItem;

    public GameObject WeaponEnchantSelectListRangePanel;
    /// <summary>
    /// Shows the summed cost of the selected items, rewritten every frame by Update.
    /// </summary>
    public UILabel xiaohao;
    /// <summary>
    /// Shows the summed sale value of the selected items; OnSale and OnSale1 parse this label's
    /// text to decide how much gold to add.
    /// </summary>
    public UILabel chushou;

    UIGrid WeaponEnchantSelectListScript = null;
    UIPanel PanelScript = null;

    UILabel WeaponEnchantSelectListTitleLabel;

    /// <summary>
    /// Captured once in Init, together with the two clip values below, so every rebuild can return
    /// the scroll view to its starting point.
    /// </summary>
    Vector3 PanelFirstPos;

    Vector4 baseClip;
    Vector4 baseClipOffset;

    bool IsOneKeySelect = false;

    private UIButton CloseButton;//新手

    /// <summary>
    /// The list items currently shown; Clear destroys their GameObjects and empties this list
    /// before each rebuild.
    /// </summary>
    List<UWeaponEnchantSelectListItem> WeaponEnchantSelectList = new List<UWeaponEnchantSelectListItem>();

	/// <summary>
	/// Holds whatever list the caller passed to SelectSlot, not a copy, so OnEnter's additions and
	/// Reset's Clear also change the caller's list.
	/// </summary>
	private List<ClientWeaponData> StuffWeapn = new List<ClientWeaponData>();
    /// <summary>
    /// Starts as an empty object, but Reset sets it to null, which is why IsStuffWeapon and
    /// OnEnchantWeapion check it for null.
    /// </summary>
    private ClientWeaponData SelectEnchantWeapon = new ClientWeaponData();


    private List<ClientArtifactData> StuffWeapn_A = new List<ClientArtifactData>();
    private ClientArtifactData SelectEnchantWeapon_A = new ClientArtifactData();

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
        int XiaoHao = 0;
        int ChuShou = 0;
        // Recomputed from scratch each frame from the items' selection state; an item with weapon
        // data uses the weapon fields, otherwise its artifact data. One selected item with
        // Powerup_Power 100, Point 20 and Powerup_Sale 35 adds 120 to the cost and 35 to the sale
        // value; the int cast drops any fraction of Powerup_Sale.
        for (int Index = 0; Index < WeaponEnchantSelectList.Count; Index++)
        {
            UWeaponEnchantSelectListItem item = WeaponEnchantSelectList[Index];
            if (item.IsSelect())
            {//维持白名单选择状态 每帧检测是否被打钩名单
                if (item.CurrentWeaponData != null)
                {

                    XiaoHao += item.CurrentWeaponData.AttributeWeapon.Powerup_Power
                                           + item.CurrentWeaponData.ServerWeaponDetail.Point;
                    ChuShou += (int)item.CurrentWeaponData.AttributeWeapon.Powerup_Sale;

                }
                else
                {
                    
                        XiaoHao += item.ClientArtifactData.AttributeArtifact.Powerup_Power
                                               + item.ClientArtifactData.ServerArtifactData.Point;
                        ChuShou += (int)item.ClientArtifactData.AttributeArtifact.Powerup_Sale;
                    

                }

            }
        }
        // These labels are written only here, so anything that reads them between frames sees the
        // totals from the last Update.
        xiaohao.text = XiaoHao.ToString();
        chushou.text = ChuShou.ToString();
    }

    private void Clear()
    {
        foreach (var item in WeaponEnchantSelectList)
        {
            NGUITools.Destroy(item.gameObject);
        }
        WeaponEnchantSelectList.Clear();
    }

    // Init
    private void Init()
    {
        #region Initailize widget components
        UILabel[] labArr = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labArr.Length; i++)
        {
            switch (labArr[i].name)
            {
                case "WeaponEnchantSelectListTitleLabel":
                    labArr[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_34);
                    break;
                default:
                    break;
            }
        }
        UIButton[] buList = GetComponentsInChildren<UIButton>(true);
        for (int i = 0; i < buList.Length; i++)
        {
            switch (buList[i].name)
            {
                case "CloseButton":
                    CloseButton = buList[i];
                    break;
                default:
                    break;
            }
        }
	    #endregion


        if (WeaponEnchantSelectListGrid != null)
            WeaponEnchantSelectListScript = WeaponEnchantSelectListGrid.GetComponent<UIGrid>();

        if (WeaponEnchantSelectListRangePanel != null)
            PanelScript = WeaponEnchantSelectListRangePanel.GetComponent<UIPanel>();

        // Requires the range panel to be assigned; the clip region, clip offset and local position
        // saved here are restored by SelectSlot and SelectSlot1.
        baseClip = PanelScript.finalClipRegion;
        baseClipOffset = PanelScript.clipOffset;
        PanelFirstPos = WeaponEnchantSelectListRangePanel.transform.localPosition;
    }

    public void SelectSlot(ClientWeaponData selectEnchantWeapon, List<ClientWeaponData> stuffWeapn)
    {
        SelectEnchantWeapon = selectEnchantWeapon;
		StuffWeapn = stuffWeapn;
        SelectSlot();
    }

    public void SelectSlot1(ClientArtifactData selectEnchantWeapon, List<ClientArtifactData> stuffWeapn)
    {
        SelectEnchantWeapon_A = selectEnchantWeapon;
        StuffWeapn_A = stuffWeapn;
        SelectSlot1();
    }


    /// <summary>
    /// True when the weapon may be offered as material. It is false for the enchant target, for a
    /// weapon equipped by any of the player's characters, and for a weapon already in the stored
    /// material list.
    /// </summary>
    private bool IsStuffWeapon(ulong id)
    {
        if (SelectEnchantWeapon != null && SelectEnchantWeapon.ServerWeaponDetail.UID == id)
        {
            return false;
        }

        foreach (var item in Global.PlayerInfo.CharInfoData.CharDataList)
        {
            if (item.Value.EquipWeaponDetail == id)
            {
                return false;
            }
        }

		if (StuffWeapn != null)
		{
            for (int i = 0; i < StuffWeapn.Count; i++)
            {
                if (StuffWeapn[i] != null && StuffWeapn[i].ServerWeaponDetail.UID == id)
                {
                    return false;
                }
            }
		}

        return true;
    }

    /// <summary>
    /// Same rules as IsStuffWeapon for artifacts, except that equipped means present in the
    /// artifact slot list.
    /// </summary>
    private bool IsStuffWeapon1(ulong id)
    {
        if (SelectEnchantWeapon_A != null && SelectEnchantWeapon_A.ServerArtifactData.UID == id)
        {
            return false;
        }

        for (int index = 0; index < Global.PlayerInfo.ArtifactInfoData.SlotList.Count; index++)
        {
            if (Global.PlayerInfo.ArtifactInfoData.SlotList[index].UID == id)
            {
                return false;
            }
        }
       
        if (StuffWeapn_A != null)
        {
            for (int i = 0; i < StuffWeapn_A.Count; i++)
            {
                if (StuffWeapn_A[i] != null && StuffWeapn_A[i].ServerArtifactData.UID == id)
                {
                    return false;
                }
            }
        }

        return true;
    }

    // ok button click delegate
    public void OnEnchantButton()
    {
        NewTask task = Global.GetNewTask();
        // The analytics event fires only when the guide is at step +6; the step is closed either
        // way.
        if (task.currentID == NewTask.NT_ID_WEAPON_REFINE &&
                        task.currentStep == (NewTask.NT_IDINDEX_WEAPON_REFINE + 6))
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("引导武器强化", "武器强化");//对应参数名称
            TalkingDataGA.OnEvent("引导", dic);
        }
        task.closeNewTask(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 6);//关闭武器强化

        bool bResult = false;

        // Enchanting needs at least one non-null entry in the material list; with none, only a
        // message box is shown.
        for (int i = 0; i < StuffWeapn.Count; i++)
        {

            if (StuffWeapn[i] != null)
            {

                bResult = true;
                break;
            }
        }

        // Both branches reach OnEnchantWeapion, since OnResultNormalEnchant forwards when passed
        // true.
        if (bResult)
        {
            if (GameWeaponTutorial.Get.IsTutorial())
            {
                OnEnchantWeapion();
            }
            else
            {
                OnResultNormalEnchant(true);
            }
        }
        else
        {
            UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_292), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
        }
    }

    private void OnResultNormalEnchant(bool result)
    {
        if (result)
        {
            OnEnchantWeapion();
        }
    }

    // ok button event
    private void OnEnchantWeapion()
    {
        // The price is the sum over the materials of Powerup_Power plus Point, the same formula
        // Update shows in xiaohao; materials worth 100+20 and 80+0 cost 200. Entries that are null
        // or lack server detail are left out of both the price and the UID list.
        int totalBuyMoney = 0;
        List<ulong> stuffList = new List<ulong>();

        for (int i = 0; i < StuffWeapn.Count; i++)
        {
            if (StuffWeapn[i] != null && StuffWeapn[i].ServerWeaponDetail != null)
            {
                totalBuyMoney += StuffWeapn[i].AttributeWeapon.Powerup_Power;
                totalBuyMoney += StuffWeapn[i].ServerWeaponDetail.Point;

                stuffList.Add(StuffWeapn[i].ServerWeaponDetail.UID);
            }
        }

        // Affordability is checked through the item row with id 3001. If that row is missing,
        // nothing at all happens; if Global.IsBuyItem refuses the total, only the shortage message
        // is shown.
        DBC_Item dbcItem = DBC_Item.GetById(3001);
        if (dbcItem != null)
        {
            if (Global.IsBuyItem(dbcItem, totalBuyMoney))
            {
                // The request is sent only with at least one material and a target that has server
                // detail; even without sending, the result dialog is opened and the selection
                // reset.
                if (stuffList.Count > 0 && SelectEnchantWeapon != null && SelectEnchantWeapon.ServerWeaponDetail != null)
                {
                    GameNetSendWrapperManager.Get.SendNewWeaponEnchant(SelectEnchantWeapon.ServerWeaponDetail.UID, stuffList, 0);//修改武器强化升级接口
                }

                SceneLobby scene = Global.GetLobbyScene();
                if (scene != null)
                {
                    NGUITools.SetActive(scene.WeaponEnchantResultDlg, true);

                    // Invoke calls by method name after 3 seconds, so renaming
                    // Tutr_WEAPON_REFINE_7 stops the guide hand from appearing on the result OK
                    // button.
                    Invoke("Tutr_WEAPON_REFINE_7", 3f);

                    if (scene.CharacterListPanelScript != null && scene.CharacterListPanelScript.WeaponScript != null)
                    {
                        scene.CharacterListPanelScript.WeaponScript.Reset();

                        if (scene.CharacterListPanelScript.WeaponScript.WeaponEquipScript != null)
                            scene.CharacterListPanelScript.WeaponScript.WeaponEquipScript.Reset();

                        if (scene.CharacterListPanelScript.WeaponScript.WeaponInvenScript != null)
                            scene.CharacterListPanelScript.WeaponScript.WeaponInvenScript.Reset();
                    }
                }

                // Clears the target and the material list; because the list is the one passed into
                // SelectSlot, the caller's list is emptied as well.
                Reset();

                NGUITools.SetActive(this.gameObject, false);
                NGUITools.SetActive(scene.WeaponEnchantDlg, false);
            }
            else
            {
                Global.ItemLackMessageBox(dbcItem);
            }
        }
    }
    public void Tutr_WEAPON_REFINE_7()
    {
        SceneLobby scene = Global.GetLobbyScene();
        if (scene != null)
        {
            // Finds the OK button inside the result dialog and places the hand sprite for guide
            // step +7 at 60 units right and 40 down, each divided by the guide object's local
            // scale.
            GameObject okButton = Global.FindChild(scene.WeaponEnchantResultDlg, "OKButton");
            NewTask task = Global.GetNewTask();
            Vector3 mapPoint = okButton.transform.position;
            Vector3 addPoint = new Vector3(mapPoint.x + 60.0f / task.gameObject.transform.localScale.x,
                mapPoint.y - 40.0f / task.gameObject.transform.localScale.y, mapPoint.z);
            task.SetNewHandSprite(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 7, okButton, addPoint);
        }
    }
    public void Reset()
    {
        SelectEnchantWeapon = null;
        StuffWeapn.Clear();
    }

    private void SelectSlot()
    {
        Clear();

        for (int index = 0; index < Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count; index++)
        {
            ClientWeaponData cl = Global.PlayerInfo.GetClientWeaponData(Global.PlayerInfo.WeaponInfoData.WeaponDetailList[index].UID);
			if (cl != null && cl.ServerWeaponDetail != null&& IsStuffWeapon(cl.ServerWeaponDetail.UID))
            {
                // One item per eligible weapon is created from the template prefab under the grid
                // and activated, added to the list, then given its weapon data and a reference
                // back to this list through SetInfo.
                GameObject WeaponEnchantSelectListItemObject = NGUITools.AddChild(WeaponEnchantSelectListGrid, WeaponEnchantSelectListItem);
                if (WeaponEnchantSelectListItemObject != null)
                {
                    NGUITools.SetActive(WeaponEnchantSelectListItemObject, true);

                    UWeaponEnchantSelectListItem WeaponEnchantSelectListItemScript = WeaponEnchantSelectListItemObject.GetComponent<UWeaponEnchantSelectListItem>();

                    if (WeaponEnchantSelectListItemScript != null)
                    {
                        WeaponEnchantSelectList.Add(WeaponEnchantSelectListItemScript);
                        WeaponEnchantSelectListItemScript.SetInfo(cl, this);
                    }
                }
            }
        }

        // Restores the clip offset and position together with the base clip region saved in Init,
        // returning the scroll view to its start; Reposition then lays the new items out in the
        // grid.
        PanelScript.clipOffset = baseClipOffset;
        WeaponEnchantSelectListRangePanel.transform.localPosition = PanelFirstPos;

        PanelScript.baseClipRegion = baseClip;

        if (WeaponEnchantSelectListScript != null)
            WeaponEnchantSelectListScript.Reposition();
    }

    /// <summary>
    /// Artifact counterpart of SelectSlot: reads the artifact list, filters it through
    /// IsStuffWeapon1 and fills the items with SetInfo1.
    /// </summary>
    private void SelectSlot1()
    {
        Clear();

        for (int index = 0; index < Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count; index++)
        {
            ClientArtifactData cl = Global.PlayerInfo.GetClientArtifactData(Global.PlayerInfo.ArtifactInfoData.ArtifactDataList[index].UID);
            if (cl != null && cl.ServerArtifactData != null && IsStuffWeapon1(cl.ServerArtifactData.UID))
            {
                GameObject WeaponEnchantSelectListItemObject = NGUITools.AddChild(WeaponEnchantSelectListGrid, WeaponEnchantSelectListItem);
                if (WeaponEnchantSelectListItemObject != null)
                {
                    NGUITools.SetActive(WeaponEnchantSelectListItemObject, true);

                    UWeaponEnchantSelectListItem WeaponEnchantSelectListItemScript = WeaponEnchantSelectListItemObject.GetComponent<UWeaponEnchantSelectListItem>();

                    if (WeaponEnchantSelectListItemScript != null)
                    {
                        WeaponEnchantSelectList.Add(WeaponEnchantSelectListItemScript);
                        WeaponEnchantSelectListItemScript.SetInfo1(cl, this);
                    }
                }
            }
        }

        PanelScript.clipOffset = baseClipOffset;
        WeaponEnchantSelectListRangePanel.transform.localPosition = PanelFirstPos;

        PanelScript.baseClipRegion = baseClip;

        if (WeaponEnchantSelectListScript != null)
            WeaponEnchantSelectListScript.Reposition();
    }

    public void SelectStuffWeapon(ClientWeaponData data, bool isSelect,int index)//流出选择状态{区分不通武器}
    {
        SceneLobby scene = Global.GetLobbyScene();

       // Forwards an item's selection change, with its index, to the lobby's weapon enchant dialog
       // when the lobby scene and the data exist.
       if (scene != null && scene.WeaponInfoDlgScript != null && data != null)
        {
            scene.WeaponEnchantDlgScript.SetStuffWeapon(data, isSelect, index); 
        }
    }
    public void SelectStuffWeapon1(ClientArtifactData  data, bool isSelect, int index)
    {
        SceneLobby scene = Global.GetLobbyScene();
        // Artifact counterpart, forwarding to the lobby's SymbolMolderDlgScript.
        if (scene != null && scene.SymbolMolderDlgScript != null && data != null)
        {
            scene.SymbolMolderDlgScript.SetStuffWeapon(data, isSelect, index);
        }

    }
    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
    }
    public void OneKeySelect()
    {
        NewTask task = Global.GetNewTask();
        // Closes guide step +4, clears each item with InitData and then selects every listed item,
        // so all shown items count in Update's totals afterwards.
        task.closeNewTask(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 4);//显示 一键选择武器
        int weaponCount = 0;
        for (int i = 0; i < WeaponEnchantSelectList.Count; i++)
            WeaponEnchantSelectList[i].InitData();

        for (int i = 0; i < WeaponEnchantSelectList.Count; i++)
        {
            WeaponEnchantSelectList[i].SetSelect(true);
            weaponCount++;
        }
        IsOneKeySelect = true;
        // Points the guide hand at the child named OnEnter for step +5; that child must exist.
        GameObject onEnter = Global.FindChild(this.gameObject, "OnEnter");
        Vector3 mapPoint = onEnter.transform.position;
        Vector3 addPoint = new Vector3(mapPoint.x + 60.0f / task.gameObject.transform.localScale.x,
            mapPoint.y - 40.0f / task.gameObject.transform.localScale.y, mapPoint.z);
        task.SetNewHandSprite(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 5, onEnter, addPoint);//关闭一键选择武器
    }

    // on Sale button click delegate
    public void OnSale()
    {
        // Removing at i shifts later entries down, so i is decremented to check the same slot
        // again. With [A, B, C] and A and B selected, A is removed at 0, i returns to 0, B is
        // removed, and C stays.
        for (int i = 0; i < Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count; i++)
        {
            for (int j = 0; j < WeaponEnchantSelectList.Count; j++)
            {
                if (WeaponEnchantSelectList[j].IsSelect() && WeaponEnchantSelectList[j].GetComponent<UWeaponEnchantSelectListItem>().CurrentWeaponData.ServerWeaponDetail.UID == Global.PlayerInfo.WeaponInfoData.WeaponDetailList[i].UID)
                {
                    TDGAItem.OnUse("武器出售消耗id：" + Global.PlayerInfo.WeaponInfoData.WeaponDetailList[i].ID, 1);
                    Global.PlayerInfo.WeaponInfoData.WeaponDetailList.RemoveAt(i);
                    i--;
                    break;
                }
            }
        }
        // Gold comes from the chushou text written by the last Update, that is, the sale total of
        // the items selected at that moment, parsed with Convert.ToInt32.
        Global.PlayerInfo.UserInfoData.Gold += System.Convert.ToInt32(chushou.text);
        GameManager.Get.UpdateTopInfo();
        Global.PlayerInfo.SetWeaponInfo();
        SceneLobby scene = Global.GetLobbyScene();
        // Rebuilding the list drops the sold items, since they are no longer in the inventory
        // list.
        SelectSlot();
        scene.WeaponEnchantDlgScript.Reset();
        scene.ServerWeaponEquipUpdate();
        scene.ServerWeaponInvenUpdate();

        // Still reads the pre-sale total: the label is rewritten only in Update, which has not run
        // since the gold was added.
        TDGAVirtualCurrency.OnReward(System.Convert.ToDouble(chushou.text), "出售武器获得金币");
    }

    // on Sale button click delegate
    public void OnSale1()
    {
        // Artifact counterpart of OnSale, with the same remove-and-step-back loop; gold again
        // comes from the chushou text, which the analytics call reads after the rebuild but before
        // Update rewrites it.
        for (int i = 0; i < Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count; i++)
        {
            for (int j = 0; j < WeaponEnchantSelectList.Count; j++)
            {
                if (WeaponEnchantSelectList[j].IsSelect() && WeaponEnchantSelectList[j].GetComponent<UWeaponEnchantSelectListItem>().ClientArtifactData.ServerArtifactData.UID == Global.PlayerInfo.ArtifactInfoData.ArtifactDataList[i].UID)
                {
                    TDGAItem.OnUse("宝物出售消耗id：" + Global.PlayerInfo.ArtifactInfoData.ArtifactDataList[i].ID, 1);
                    Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.RemoveAt(i);
                    i--;
                    break;
                }
            }
        }
        Global.PlayerInfo.UserInfoData.Gold += System.Convert.ToInt32(chushou.text);
        GameManager.Get.UpdateTopInfo();
        Global.PlayerInfo.SetArtifactInfo();
        SelectSlot1();
        SceneLobby scene = Global.GetLobbyScene();
        scene.SymbolMolderDlgScript.Reset();
        scene.ServerArtifactEquipUpdate();
        scene.ServerArtifactInvenUpdate();
        TDGAVirtualCurrency.OnReward(System.Convert.ToDouble(chushou.text), "出售宝物获得的金币");
    }

    // on enter button click delegate
    public void OnEnter1()
    {
        List<UWeaponEnchantSelectListItem> listSelectList = new List<UWeaponEnchantSelectListItem>();

        int weaponCount = 0;

        for (int i = 0; i < WeaponEnchantSelectList.Count; i++)//选定[发送]
        {
            if (WeaponEnchantSelectList[i].IsSelect())
            {
                listSelectList.Add(WeaponEnchantSelectList[i]);
                weaponCount++;
            }
        }

        // Items are notified first. With several selected, each gets false and its position in the
        // selection; with exactly one, it gets true and index 0; with none, nothing is called.
        if (listSelectList.Count > 1)
        {
            for (int i = 0; i < listSelectList.Count; i++)
            {
                listSelectList[i].OnSelectWeapon1(false, i);
            }
        }
        else if (listSelectList.Count == 1)
        {
            listSelectList[0].OnSelectWeapon1(true, 0);
        }

        IsOneKeySelect = false;

        // Each selected item's artifact data is then appended to the stored list, which is the
        // caller's list from SelectSlot1, before the symbol dialog's OnEnchantButton1 runs.
        for (int i = 0; i < WeaponEnchantSelectList.Count; i++) 
        {
            if (WeaponEnchantSelectList[i].IsSelect())
            {
                Debug.Log(WeaponEnchantSelectList[i].ClientArtifactData);
                Debug.Log(StuffWeapn_A);
                StuffWeapn_A.Add(WeaponEnchantSelectList[i].ClientArtifactData);
                weaponCount++;
            }
        }
        SceneLobby scene = Global.GetLobbyScene();
        scene.SymbolMolderDlgScript.OnEnchantButton1();

    }

    // on enter button click delegate
    public void OnEnter()
    {
        List<UWeaponEnchantSelectListItem> listSelectList = new List<UWeaponEnchantSelectListItem>();

        int weaponCount = 0;

        for (int i = 0; i < WeaponEnchantSelectList.Count; i++)
        {
            if (WeaponEnchantSelectList[i].IsSelect())
            {
                listSelectList.Add(WeaponEnchantSelectList[i]);
                weaponCount++;
            }
        }

        // Same notification rule as OnEnter1: several selected items each get false and their
        // position, and a single one gets true and 0.
        if (listSelectList.Count > 1)
        {
            for (int i = 0; i < listSelectList.Count; i++)
            {
                listSelectList[i].OnSelectWeapon(false,i);
            }
        }
        else if (listSelectList.Count == 1)
        {
            listSelectList[0].OnSelectWeapon(true,0);
        }

        IsOneKeySelect = false;

        // Appends the selected weapons to the stored material list, which is the caller's list
        // from SelectSlot, and then hands off to the weapon enchant dialog's OnEnchantButton.
        for (int i = 0; i < WeaponEnchantSelectList.Count; i++) 
        {
            if (WeaponEnchantSelectList[i].IsSelect())
            {
                StuffWeapn.Add(WeaponEnchantSelectList[i].CurrentWeaponData);
                weaponCount++;
            }
        }

        SceneLobby scene = Global.GetLobbyScene();
        scene.WeaponEnchantDlgScript.OnEnchantButton();
    }

    public void SetTutorialButtonCheck()
    {
        // The close button is disabled only while the weapon tutorial is in its
        // WEAPON_STUFF_SELECT state, when each item also applies its own tutorial check; in every
        // other case it is enabled.
        if (!GameWeaponTutorial.Get.IsTutorial())
        {
            if (CloseButton != null)
                CloseButton.enabled = true;
        }
        else if (GameWeaponTutorial.Get.TutorialState == eWeaponTutorialState.WEAPON_STUFF_SELECT)
        {
            if (CloseButton != null)
                CloseButton.enabled = false;

            for (int i = 0; i < WeaponEnchantSelectList.Count; i++)
            {
                WeaponEnchantSelectList[i].SetTutorialButtonCheck();
            }
        }
        else
        {
            if (CloseButton != null)
                CloseButton.enabled = true;
        }
    }
}
