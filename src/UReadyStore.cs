/*
 * Runs the pre-stage preparation screen: six item store slots, the current stage's details, a
 * battle value check and a countdown label. Init, called from Awake, caches named labels, binds
 * the six ItemBuyCheckbox children to this owner and calls SetInfo, which reads the current stage
 * and player data and fills the labels and slots. Checking a slot through OnCheck sets
 * SelectStoreItem and refreshes the screen, and OnBuyItem sends a buy request for that item.
 * OnGameStart chooses between the tutorial stage and a normal start, and GetHiexTime, scheduled
 * from Update, keeps the countdown in Global.NextZhuzhandaoju.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

public class UReadyStore : MonoBehaviour
{
    public GameObject Highlight_Center;
    public UILabel floorNumberLabel;
    UILabel MissionDescLabel;
    UILabel StageLabel;
    UILabel SyonpDescLabel;
    UILabel MyRankButtonLabel;
    UILabel HoldGoldCountLabel;
    UILabel SelectItemDescLabel;
    UILabel BuyPriceLabel;

    public GameObject ClearMissionDescObject;
    UILabel ClearMissionDescLabel;

    public GameObject ClearSpriteObject;

    /// <summary>
    /// Holds the six checkbox objects in order 1 to 6 and is filled once by Init; OnCheck,
    /// OnAllUnCheck and SetItemSlot all walk this list.
    /// </summary>
    List<GameObject> CheckboxList = new List<GameObject>();

    /// <summary>
    /// The store item behind the checked slot, or null after OnAllUnCheck; OnBuyItem buys only
    /// while it is set.
    /// </summary>
    DBC_Attribute_StoreItem SelectStoreItem;
    DBC_Attribute_Stage CurrentStage;

    Vector3 posMissionDescLabel = Vector3.zero;

    bool MyRankView = true;

    UILabel YourvalueLabel;             //你的数值
    UILabel RecommandvalueLabel;        //建议数值

    UILabel word1Label;         //准备建议数值
    UILabel word2Label;         //当你的实力高于建议数值时，不用换也便可以应对

    int battleValue;    // 战斗力

    /// <summary>
    /// A once-flag for GetHiexTime: it is 0 while a countdown runs and becomes 1 after the label is
    /// hidden at zero, so that step runs a single time.
    /// </summary>
    int item;

    UILabel HeartCountTimeLabel;

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Each time the panel is shown, the second slot is checked by default and the screen is
    /// refreshed. OnCheck already reaches SetInfo through UpdateSelectItem, so when that slot
    /// exists SetInfo runs twice.
    /// </summary>
    void OnEnable()
    {
        GameObject selectObject = Global.FindChild(gameObject, "ItemBuyCheckbox_2");
        if (selectObject != null)
        {
            OnCheck(selectObject);
        }
        SetInfo();
    }

    void Update()
    {
        // Queues GetHiexTime one second ahead on every frame, so after the first second the
        // countdown method runs roughly once per frame rather than once per second.
        Invoke("GetHiexTime", 1f);
    }

    /// <summary>
    /// Works like a radio group: the passed object is switched on and every other toggle is
    /// switched off. Objects without a UIToggle are skipped, and a selected object without a
    /// UBuySlotItem is switched on without changing SelectStoreItem.
    /// </summary>
    public void OnCheck(GameObject selectObj)
    {
        foreach(GameObject obj in CheckboxList)
        {
            UIToggle t = obj.GetComponent<UIToggle>();
            if (t != null)
            {
                if (obj == selectObj)
                {
                    UBuySlotItem buySlotItem = selectObj.GetComponent<UBuySlotItem>();
                    if (buySlotItem)
                    {
                        SelectStoreItem = buySlotItem.CurrentStoreItem;
                        UpdateSelectItem();
                    }
                    t.value = true;
                }
                else
                {
                    t.value = false;
                }
            }
        }
    }

    /// <summary>
    /// Clears the selection, so OnBuyItem does nothing until another slot is checked.
    /// </summary>
    public void OnAllUnCheck()
    {
        SelectStoreItem = null;
        foreach (GameObject obj in CheckboxList)
        {
            UIToggle t = obj.GetComponent<UIToggle>();
            if (t != null)
            {
                t.value = false;
            }
        }
    }

    public void OnHighlight_Center()
    {
        NGUITools.SetActive(Highlight_Center,true);
        
    }

    public void OnoffHighlight_Center()
    {
        NGUITools.SetActive(Highlight_Center,false);
    }

    void Init()
    {
        // Inactive children are included; a field whose label name is not found stays null, and
        // the child named daojishi is kept as the countdown label.
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < labels.Length; ++i)
        {
            switch (labels[i].name)
            {
                case "GameStartButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.STAGE_BUTTON_11);
                    break;
                case "HoldGoldDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.STAGE_TEXT_07);
                    break;
                case "BuyButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.STAGE_BUTTON_08);
                    break;
                case "StageRankDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.STAGE_TEXT_09);
                    break;
                case "ItemStoreTitleLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_285);
                    break;
                case "MyRankButtonLabel":
                    MyRankButtonLabel = labels[i];
                    break;
                case "MissionDescLabel":
                    MissionDescLabel = labels[i];
                    break;
                case "StageLabel":
                    StageLabel = labels[i];
                    break;
                case "SyonpDescLabel":
                    SyonpDescLabel = labels[i];
                    break;
                case "HoldGoldCountLabel":
                    HoldGoldCountLabel = labels[i];
                    break;
                case "SelectItemDescLabel":
                    SelectItemDescLabel = labels[i];
                    break;
                case "BuyPriceLabel":
                    BuyPriceLabel = labels[i];
                    break;
                case "ClearMissionDescLabel":
                    ClearMissionDescLabel = labels[i];
                    break;
                case "floorNumberLabel":
                    floorNumberLabel = labels[i];
                    break;
                case "YourvalueLabel":
                    YourvalueLabel = labels[i];
                    break;
                case "RecommandvalueLabel":
                    RecommandvalueLabel = labels[i];
                    break;
                case "word1Label":
                    word1Label = labels[i];
                    break;
                case "word2Label":
                    word2Label = labels[i];
                    break;
                case "daojishi":
                    HeartCountTimeLabel = labels[i];
                    break;
            }
        }

        // Children ItemBuyCheckbox_1 to ItemBuyCheckbox_6 must exist. Each is added to
        // CheckboxList even without a UBuySlotItem, but only slots that have one get this panel as
        // owner.
        for(int i = 1; i <= 6; ++i)
        {
            
            GameObject g = Global.FindChild(gameObject, string.Format("ItemBuyCheckbox_{0}", i));
            UBuySlotItem item = g.GetComponent<UBuySlotItem>();
            if (item)
            {
                item.SetOwner(this);
            }
            CheckboxList.Add(g);
        }

        NGUITools.SetActive(ClearMissionDescObject,false);
        NGUITools.SetActive(ClearSpriteObject, false);
        // SetInfo runs here at Awake and again from OnEnable, so the screen is filled before it is
        // first shown.
        SetInfo();
    }

    /// <summary>
    /// Refreshes the gold count when an item is selected, then redraws the whole screen through
    /// SetInfo.
    /// </summary>
    public void UpdateSelectItem()
    {
        if (SelectStoreItem != null)
        {
            Global.UISetLabelText(HoldGoldCountLabel, Global.PlayerInfo.UserInfoData.Gold.ToString());
        }
        SetInfo();
    }

    public void SetInfo()
    {
        // Store items with IDs 1 to 6 are loaded and each is paired with the player's count of
        // that item. SetItemSlot places each one in the slot whose SlotIndex equals its ID, and a
        // missing ID leaves its slot untouched.
        DBC_Attribute_StoreItem CallFriend = DBC_Attribute_StoreItem.GetById(1);
        DBC_Attribute_StoreItem Magnetic = DBC_Attribute_StoreItem.GetById(2);
        DBC_Attribute_StoreItem Special = DBC_Attribute_StoreItem.GetById(3);
        DBC_Attribute_StoreItem HP = DBC_Attribute_StoreItem.GetById(4);
        DBC_Attribute_StoreItem FenceUp = DBC_Attribute_StoreItem.GetById(5);
        DBC_Attribute_StoreItem ATK = DBC_Attribute_StoreItem.GetById(6);

        SetItemSlot(CallFriend, Global.PlayerInfo.UserInfoData.ItemCount_CallFriend);
        SetItemSlot(Magnetic, Global.PlayerInfo.UserInfoData.ItemCount_Magnetic);
        SetItemSlot(Special, Global.PlayerInfo.UserInfoData.ItemCount_Special);
        SetItemSlot(HP, Global.PlayerInfo.UserInfoData.ItemCount_HP);
        SetItemSlot(FenceUp, Global.PlayerInfo.UserInfoData.ItemCount_FenceUp);
        SetItemSlot(ATK, Global.PlayerInfo.UserInfoData.ItemCount_Atk);

        CurrentStage = DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID);
        if (CurrentStage != null)
        {
            // Stages with WorldID 100 hide the recommendation texts and the floor number. They
            // show the centre highlight only when Global.wujin is set, and clear that flag so
            // later refreshes hide it. Other stages show those texts and record the map level in
            // Global.openLevel.
            if (CurrentStage.WorldID == 100)
            {
                if (Global.wujin)
                {
                    NGUITools.SetActive(Highlight_Center,true);
                    Global.wujin = false;
                }
                else
                {
                    NGUITools.SetActive(Highlight_Center,false);
                }
                NGUITools.SetActive(word1Label.gameObject,false);
                NGUITools.SetActive(word2Label.gameObject,false);
                NGUITools.SetActive(floorNumberLabel.gameObject,false);
            }
            else
            {
                Global.openLevel = CurrentStage.Map_Level;
                NGUITools.SetActive(word1Label.gameObject,true);
                NGUITools.SetActive(word2Label.gameObject,true);
                NGUITools.SetActive(floorNumberLabel.gameObject,true);

            }

            Global.UISetLabelText(MissionDescLabel, CurrentStage.StageTitle);

            // The floor label text is set even when the label is hidden; OnGameStart reads it back
            // to detect floor 1.
            Global.UISetLabelText(floorNumberLabel, CurrentStage.Map_Level.ToString());
            DBC_Attribute_Char character = null;
            DBC_Attribute_Pet pet = null;
            DBC_Attribute_Weapon weapon = null;

            // Character, pet and weapon attributes stay null when the player has none, and the
            // battle value is computed from whatever is present.
            if (Global.PlayerInfo.GetCurrentCharacter().AttributeChar != null)  // 英雄信息
            {
                character = Global.PlayerInfo.GetCurrentCharacter().AttributeChar;
            }
            if (Global.PlayerInfo.GetCurrentPet() != null)      // 宠物信息
            {
                pet = Global.PlayerInfo.GetCurrentPet().AttributePet;
            }
            if (Global.PlayerInfo.GetCurrentClientWeaponData() != null && Global.PlayerInfo.GetCurrentClientWeaponData().AttributeWeapon != null)     // 符文信息
            {
                weapon = Global.PlayerInfo.GetCurrentClientWeaponData().AttributeWeapon;
            }
            battleValue = Global.GameBattleValue.getBattleValue(character, pet, weapon);
            Debug.Log("==============figthing==>" + battleValue);

            string color = string.Empty;

            // The player's value is green when it reaches the stage's recommended Fighting value
            // and red otherwise, using NGUI colour tags: 1200 against 1000 gives [00ff00]1200, and
            // 800 against 1000 gives [ff0000]800.
            if (battleValue >= CurrentStage.Fighting)
            {
                color = string.Format("[00ff00]{0}",battleValue); 
            }
            else
            {
                color = string.Format("[ff0000]{0}",battleValue); 
            }

            Global.UISetLabelText(YourvalueLabel, color);
            Global.UISetLabelText(RecommandvalueLabel, CurrentStage.Fighting.ToString());


            // StageTableName 5 shows a fixed text from the table; any other stage shows STAGE:
            // with its map level, for example STAGE:7.
            if (CurrentStage.StageTableName == 5)
            {
                Global.UISetLabelText(StageLabel, Global.GetUITableString(Type_UIText.UI_TEXT_185));
            }
            else
            {
                Global.UISetLabelText(StageLabel, string.Format("STAGE:{0}", CurrentStage.Map_Level));
            }

            Global.UISetLabelText(SyonpDescLabel, CurrentStage.SyonpScript);
            Global.UISetLabelText(HoldGoldCountLabel, Global.PlayerInfo.UserInfoData.Gold.ToString());

            // The clear sprite follows whether this stage ID counts as complete for the player.
            if (Global.PlayerInfo.IsStageComplete(CurrentStage.ID))
            {
                NGUITools.SetActive(ClearSpriteObject, true);
            }
            else
            {
                NGUITools.SetActive(ClearSpriteObject, false);
            }
            // One-time rewards are checked in the order item, crystal, gold, and the first
            // positive one fills the description: the item name with a count of 1, or the crystal
            // or gold title with its amount. Each branch sets the description object inactive.
            if (CurrentStage.OneTime_RewardItemID > 0)
            {
                NGUITools.SetActive(ClearMissionDescObject,false);
                DBC_Item Reward_Item = DBC_Item.GetById((int)CurrentStage.OneTime_RewardItemID);
                if (Reward_Item != null)
                {
                    Global.UISetLabelText(ClearMissionDescLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT234), Reward_Item.Item_Name, 1));
                }
            }
            else if (CurrentStage.OneTime_RewardCrystal > 0)
            {
                NGUITools.SetActive(ClearMissionDescObject,false);
                Global.UISetLabelText(ClearMissionDescLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT234), Global.GetUITableString(Type_UIText.CRYSTAL_TITLE_01), CurrentStage.OneTime_RewardCrystal));
            }
            else if (CurrentStage.OneTime_RewardGold > 0)
            {
                NGUITools.SetActive(ClearMissionDescObject,false);
                Global.UISetLabelText(ClearMissionDescLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT234), Global.GetUITableString(Type_UIText.GOLD_TITLE_01), CurrentStage.OneTime_RewardGold));
            }
            else
                NGUITools.SetActive(ClearMissionDescObject,false);
            
        }
    }

    /// <summary>
    /// Gives the store item and count to the first slot whose SlotIndex matches the item ID, then
    /// stops; a null item or no matching slot changes nothing.
    /// </summary>
    void SetItemSlot(DBC_Attribute_StoreItem storItem, int count)
    {
        if( storItem == null )
            return;
        foreach (GameObject obj in CheckboxList)
        {
            UBuySlotItem slot = obj.GetComponent<UBuySlotItem>();
            if (slot != null)
            {
                if (slot.SlotIndex == storItem.ID)
                {
                    slot.SetInfo(storItem, count);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The checks run in order. First a mission-begin event is logged with the stage title. Then
    /// the player needs at least one heart and an equipped weapon, and each failure shows its own
    /// message. While the tutorialOver flag is unset, the first stage with StageTableName 15
    /// becomes the current stage and the tutorial starts from the message box callback; if no such
    /// stage exists, the normal start request is sent.
    /// </summary>
    public void OnGameStart()
    {
        TDGAMission.OnBegin(MissionDescLabel.text);
        if (Global.PlayerInfo.UserInfoData.Heart > 0)
        {
            ClientWeaponData weaponData = Global.PlayerInfo.GetCurrentClientWeaponData();
            if (weaponData != null)
            {
                if (!GameDataSerializeManager.GetBool("tutorialOver", false))
                {

                    //进入引导关卡
                    DBC_Attribute_Stage stage = DBC_Attribute_Stage.First(d => d.StageTableName == 15);
                    if (stage != null)
                    {
                        Global.FirstGameTutorial = true;
                        Global.PlayerInfo.CurrentStageID = stage.ID;
                        UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT243), UCommonMessageBoxTypeA.eMessageType.Message_OK, OnTutorialStart);

                        //TD统计
                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        dic.Add("教程关进入", "进入");
                        TalkingDataGA.OnEvent("引导", dic);
                    }
                    else
                    {
                        Global.FirstGameTutorial = false;
                        GameNetSendWrapperManager.Get.SendStart();
                    }
                    

                }
                else
                {
                    // Once the tutorial is done, a floor label reading 1 together with a lobby
                    // stage count of 0 sets Global.onelevel and logs a guide event before the
                    // start request is sent.
                    int stagecount = Global.GetLobbyScene().getStageCount();
                    string floornumber = floorNumberLabel.text;
                    if (floornumber == "1" && stagecount == 0)
                    {
                        Global.onelevel = true;

                        //TD统计
                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        dic.Add("引导第一关卡进入", "进入");
                        TalkingDataGA.OnEvent("引导", dic);
                    }
                    Global.FirstGameTutorial = false;
                    GameNetSendWrapperManager.Get.SendStart();
                }

            }
            else
            {
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_251), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            }
        }
        else
        {
            UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_228), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
        }
    }

    /// <summary>
    /// Called back by the message box from OnGameStart. Sets a fixed weapon and character, plus the
    /// player's equipped pet, as the game attributes, then switches to the game frame through the
    /// loading scene.
    /// </summary>
    public void OnTutorialStart(bool result)
    {
        Global.AttributeInfo.Player_Weapon = DBC_Attribute_Weapon.GetById(4171);
        Global.AttributeInfo.Selected_Character_Attribute = DBC_Attribute_Char.GetById(1101);
        Global.AttributeInfo.Selected_Pet_Attribute = DBC_Attribute_Pet.GetById(Global.PlayerInfo.PetInfoData.EquipPetID);
        
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_GAME, eScene.SCENE_LOAD);

        //TD统计
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("进入新手教程", "进入");
        TalkingDataGA.OnEvent("引导", dic);
    }

    /// <summary>
    /// Sends a buy request with the DBC_Item ID named by the selected store item; no selection or
    /// an unknown item sends nothing.
    /// </summary>
    public void OnBuyItem()
    {
        if (SelectStoreItem != null)
        {
            DBC_Item ItemInfo = DBC_Item.GetById((int)SelectStoreItem.ItemID);
            if (ItemInfo != null)
            {
                GameNetSendWrapperManager.Get.SendBuyStoreItem(ItemInfo.ID);
            }
        }
    }

    /// <summary>
    /// This button and the invite button both forward to the lobby scene and do nothing when no
    /// lobby scene is found.
    /// </summary>
    public void OnHeartGiftButton()
    {
        SceneLobby lobbyScene = Global.GetLobbyScene();

        if (lobbyScene != null)
        {
            lobbyScene.OnHeartGiftOpen();
        }
    }

    public void OnInviteButton()
    {
        SceneLobby lobbyScene = Global.GetLobbyScene();

        if (lobbyScene != null)
        {
            lobbyScene.OnFriendInviteOpen();
        }
    }

    /// <summary>
    /// The two DateTime.Now reads cancel out, so ts is about Global.NextZhuzhandaoju seconds. While
    /// any whole days, hours, minutes or seconds remain, the total is rebuilt from those parts and
    /// written back without any fraction, and the label shows days followed by h:m:ss, so 3725
    /// seconds gives 0天1:2:05. When nothing remains, the stored value is set to 0 and the label is
    /// hidden once, guarded by item.
    /// </summary>
    public void GetHiexTime()
    {
        //得到游戏开始当前时间之间的差值
        TimeSpan ts = (DateTime.Now + TimeSpan.FromSeconds(Global.NextZhuzhandaoju) - DateTime.Now);
        //定义一个int变量回去时分秒和毫秒和天数
        int timestamp;
        //将差值计算为总数
        if (ts.Days > 0 || ts.Hours > 0 || ts.Minutes >0 || ts.Seconds > 0)
        {
            item = 0 ;
            // Uses 86400 seconds per day, 3600 per hour and 60 per minute.
            timestamp = ts.Days * 86400;
            timestamp += ts.Hours * 60 * 60;
            timestamp += ts.Minutes * 60;
            timestamp += ts.Seconds;
            Global.NextZhuzhandaoju = timestamp;
            if (HeartCountTimeLabel != null)
            {
                //格式化显示为 00:00:00
                Global.UISetLabelText(HeartCountTimeLabel, "" + ts.Days + "天" + ts.Hours + ":" + ts.Minutes + ":" + string.Format("{0:0#}", ts.Seconds));
            }
        }
        else if(item == 0 )
        {
            Global.NextZhuzhandaoju = 0;
            NGUITools.SetActive(HeartCountTimeLabel.gameObject, false);
            item = 1;
        }
    }

    void Destroy()
    {
        
    }
}
