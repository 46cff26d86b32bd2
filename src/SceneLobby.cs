/*
 * Drives the lobby scene. Awake publishes the instance in the static sl and caches one UI script
 * from each Inspector-assigned panel. Start then plays the lobby music, refreshes system locks,
 * sends the one-shot daily sign and check-in requests, and reopens a stage panel when ToSelect is
 * set. The Open methods activate and fill NGUI panels, and several also send a network request
 * whose reply comes back through the Server methods, which refresh whichever cached panels exist.
 * Purchases go through toPay, which calls SendCashBuy only after the store returns a receipt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Protocol;

public class SceneLobby : BaseScene
{
    // 메시지 박스 (DBC_Message_UI ID)
    public enum Type_MessageBox
    {
        RELAY_BOX = 7,
        RELAY_ALMOST_BOX = 14,
        RELAY_BOX2 = 16,
    }

    // 시스템이 열리는 클리어 스테이지 수
    public static int weaponopenCount = 2;
    /// <summary>
    /// showGameSystemnotOpen reads these five counts at indexes 1 to 5 in this declaration order.
    /// It rebuilds its array on every call, so changing a value at run time changes the number
    /// shown.
    /// </summary>
    public static int petopenCount = 3;
    public static int symbolopenCount = 5;
    public static int daymodelopenCount = 4;
    public static int wuxianopenCount = 6;

    // 게임에서 돌아오면 스테이지 선택으로
    public static bool ToSelect = false;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy only while it still points at this instance, so
    /// destroying an older lobby after a newer one's Awake leaves the newer reference in place.
    /// </summary>
    public static SceneLobby sl = null;
    public bool isMainPanel = false;

    // 현금 결제 대상 (buytype 3:캐릭터 4:펫 5:이벤트 패키지)
    public int buyID = 0;
    /// <summary>
    /// toPay copies both values into the REQ_CashBuy before the store purchase starts, so they must
    /// be set first. Changes made while the purchase is pending do not reach that request.
    /// </summary>
    public int buytype = 0;

    /// <summary>
    /// Panel roots assigned in the Inspector. Init reads one script component from each, and the
    /// Open methods show and hide them with NGUITools.SetActive. Any of them may be left
    /// unassigned.
    /// </summary>
    public GameObject CharacterListPanel;
    public GameObject CharacterStatePanel;
    public GameObject ConditionUpgradePanel;
    public GameObject FriendInviteListPanel;
    public GameObject HelpFriendListPanel;
    public GameObject HeartGiftFriendListPanel;
    public GameObject MailListPanel;
    public GameObject NoticeAttendanceCardEventResult;
    public GameObject RankDungeonPanel;
    public GameObject RankDungeonItemInfoPanel;
    public GameObject RankDungeonRewardPanel;
    public GameObject ReadyStorePanel;
    public GameObject RewardPanel;
    public GameObject RuneHoldPanel;
    public GameObject RuneSummonResultDlg;
    public GameObject StoreListPanel;
    public GameObject StoryActStageListPanel;
    public GameObject DayofWeekStagePanel;
    public GameObject SymbolChangeDlg;
    public GameObject SymbolChangeSlotDlg;
    public GameObject SymbolMolderDlg;
    public GameObject SymbolMolderResultDlg;
    public GameObject SymbolMolderSelectListPanel;
    public GameObject SymbolRecallResultDlg;
    public GameObject SymbolSlotOpenDlg;
    public GameObject TaskViewPanel;
    public GameObject WeaponEnchantDlg;
    public GameObject WeaponEnchantResultDlg;
    public GameObject WeaponEnchantSelectListPanel;
    public GameObject WeaponInfoDlg;
    public GameObject WeaponRecallResultDlg;
    public GameObject WeaponRecallTypeSelectDlg;
    public GameObject BeginerSetStorePanel;
    public GameObject BroadcastMessageListPanel;
    public GameObject CharBuyDlg;
    public GameObject CharacterUpgradeDlg;
    public GameObject PetUpgradeDlg;
    public GameObject CharacterBuyResult;
    public GameObject CharacterLevelUpResult;
    public GameObject RubyGiftFriendListPanel;
    public GameObject EventStorePanel;
    public GameObject EventStore1Panel;
    public GameObject DailyEventPanel;
    public GameObject FriendInfoPanel;
    public GameObject EveryDayLoginPanel;

    /// <summary>
    /// Assigned only by Init. Other classes can read these, but only this class or a subclass can
    /// set them. Each is null when its panel field is unassigned or has no such component.
    /// </summary>
    public UCharacterList CharacterListPanelScript { get; protected set; }
    public UCharacterState CharacterStatePanelScript { get; protected set; }
    public UConditionUpgrade ConditionUpgradeScript { get; protected set; }
    public UFriendInviteList FriendInviteListPanelScript { get; protected set; }
    public UMailListNew MailListPanelScript { get; protected set; }
    public UNoticeAttendanceCardEventResult NoticeAttendanceCardEventResultScript { get; protected set; }
    public URankDungeonList RankDungeonScript { get; protected set; }
    public UReadyStore ReadyStoreScript { get; protected set; }
    public UMapJLManager RuneHoldScript { get; protected set; }
    public URuneSummonResultDlg RuneSummonResultDlgScript { get; protected set; }
    public UStoreList StoreListPanelScript { get; protected set; }
    public UStoryActStageList StoryActStageListScript { get; protected set; }
    public USymbolChangeDlg SymbolChangeDlgScript { get; protected set; }
    public USymbolMolderDlg SymbolMolderDlgScript { get; protected set; }
    public USymbolMolderSelectList SymbolMolderSelectListScript { get; protected set; }
    public USymbolRecallResultDlg SymbolRecallResultDlgScript { get; protected set; }
    public USymbolSlotOpen SymbolSlotOpenScript { get; protected set; }
    public UTaskViewManager taskViewManagerscript { get; protected set; }
    public UWeaponEnchantDlg WeaponEnchantDlgScript { get; protected set; }
    public UWeaponEnchantSelectList WeaponEnchantSelectListScript { get; protected set; }
    public UWeaponInfoDlg WeaponInfoDlgScript { get; protected set; }
    public UWeaponRecallResultDlg WeaponRecallResultDlgScript { get; protected set; }
    public UWeaponRecallTypeSelect WeaponRecallTypeSelectScript { get; protected set; }
    public UBeginerSetStore BeginerSetStoreScript { get; protected set; }
    public UBroadcastMessageList BroadcastMessageListScript { get; protected set; }

    /// <summary>
    /// Private counterparts, filled by Init in the same way and used only by methods of this class.
    /// </summary>
    UHelpFriendList HelpFriendListScript;
    UHeartGiftFriendList HeartGiftFriendListScript;
    URankDungeonItemInfo RankDungeonItemInfoScript;
    URankDungeonReward RankDungeonRewardScript;
    UDayofWeekStage DayofWeekStageScript;
    USymbolMolderResultDlg SymbolMolderResultDlgScript;
    UWeaponEnchantResultDlg WeaponEnchantResultDlgScript;
    UCharBuyDlg CharBuyDlgScript;
    UCharacterUpgradeDlg CharacterUpgradeDlgScript;
    UPetUpgradeDlg PetUpgradeDlgScript;
    UCharacterBuyResult CharacterBuyResultScript;
    UCharacterLevelUpResult CharacterLevelUpResultScript;
    URubyGiftFriendList RubyGiftFriendListScript;
    UEventStore EventStoreScript;
    UEventStore1 EventStore1Script;
    UDailyEvent DailyEventScript;
    UFriendInfo FriendInfoScript;
    UEveryDayLogin EveryDayLoginScript;

    /// <summary>
    /// Created lazily by the first StartBGM that runs with music enabled, then reused. StopBGM only
    /// stops its AudioSource and never destroys it.
    /// </summary>
    GameObject BGM_Object = null;

    /// <summary>
    /// Runs before Start, so sl and the cached scripts are already set when Start calls
    /// updateGameSystemLock.
    /// </summary>
    void Awake()
    {
        sl = this;
        Init();
    }

    void Start()
    {
        StartBGM();
        updateGameSystemLock();

        // 첫 로비 진입: 출석 체크 (닫으면 libaobool 의 선물 상점)
        if (Global.qiandaobool)
        {
            // The flag is cleared before the panel opens, so later Start calls do not reopen the
            // calendar unless other code sets the flag again.
            Global.qiandaobool = false;
            // The panel is shown before the reply arrives; OnUpdateDailySign re-Inits it only if
            // it is still active by then.
            NGUITools.SetActive(EveryDayLoginPanel, true);
            // 30일 달력: 서버가 알려주는 오늘(Global.day)과 보상으로 채운다 (OnUpdateDailySign)
            GameNetSendWrapperManager.Get.SendDailySign(0, 0);
        }

        // 오늘 출석 카드를 아직 안 뽑았으면
        if (Global.PlayerInfo.UserInfoData.CheckInDone == false)
        {
            // Marked done locally before sending, so coming back to the lobby before a reply
            // arrives does not send SendCheckIn a second time.
            Global.PlayerInfo.UserInfoData.CheckInDone = true;
            GameNetSendWrapperManager.Get.SendCheckIn(0);
        }

        // ToSelect is consumed once. openMode 0 opens the day-of-week stages and 1 opens the rank
        // dungeon; any other value, such as 2 or -1, opens the story act list.
        if (ToSelect)
        {
            ToSelect = false;
            if (Global.openMode == 0)
                OpenDayofWeekStage();
            else if (Global.openMode == 1)
                OpenRankDungeon();
            else
                OpenStoryActStageList();
        }
    }

    /// <summary>
    /// Stops the lobby music, without destroying its object, before the static reference is
    /// released.
    /// </summary>
    void OnDestroy()
    {
        StopBGM();
        if (sl == this)
            sl = null;
    }

    /// <summary>
    /// Returns null for a missing panel instead of throwing. Unity's overloaded != also treats a
    /// destroyed panel as null, and GetComponent returns null when the component is absent.
    /// </summary>
    static T GetScript<T>(GameObject panel) where T : Component
    {
        return panel != null ? panel.GetComponent<T>() : null;
    }

    /// <summary>
    /// Each script is fetched once here, so a component replaced on a panel later is not picked up.
    /// GetComponent also finds components on panels that start inactive.
    /// </summary>
    private void Init()
    {
        CharacterListPanelScript = GetScript<UCharacterList>(CharacterListPanel);
        CharacterStatePanelScript = GetScript<UCharacterState>(CharacterStatePanel);
        ConditionUpgradeScript = GetScript<UConditionUpgrade>(ConditionUpgradePanel);
        FriendInviteListPanelScript = GetScript<UFriendInviteList>(FriendInviteListPanel);
        MailListPanelScript = GetScript<UMailListNew>(MailListPanel);
        NoticeAttendanceCardEventResultScript = GetScript<UNoticeAttendanceCardEventResult>(NoticeAttendanceCardEventResult);
        RankDungeonScript = GetScript<URankDungeonList>(RankDungeonPanel);
        ReadyStoreScript = GetScript<UReadyStore>(ReadyStorePanel);
        RuneHoldScript = GetScript<UMapJLManager>(RuneHoldPanel);
        RuneSummonResultDlgScript = GetScript<URuneSummonResultDlg>(RuneSummonResultDlg);
        StoreListPanelScript = GetScript<UStoreList>(StoreListPanel);
        StoryActStageListScript = GetScript<UStoryActStageList>(StoryActStageListPanel);
        SymbolChangeDlgScript = GetScript<USymbolChangeDlg>(SymbolChangeDlg);
        SymbolMolderDlgScript = GetScript<USymbolMolderDlg>(SymbolMolderDlg);
        SymbolMolderSelectListScript = GetScript<USymbolMolderSelectList>(SymbolMolderSelectListPanel);
        SymbolRecallResultDlgScript = GetScript<USymbolRecallResultDlg>(SymbolRecallResultDlg);
        SymbolSlotOpenScript = GetScript<USymbolSlotOpen>(SymbolSlotOpenDlg);
        taskViewManagerscript = GetScript<UTaskViewManager>(TaskViewPanel);
        WeaponEnchantDlgScript = GetScript<UWeaponEnchantDlg>(WeaponEnchantDlg);
        WeaponEnchantSelectListScript = GetScript<UWeaponEnchantSelectList>(WeaponEnchantSelectListPanel);
        WeaponInfoDlgScript = GetScript<UWeaponInfoDlg>(WeaponInfoDlg);
        WeaponRecallResultDlgScript = GetScript<UWeaponRecallResultDlg>(WeaponRecallResultDlg);
        WeaponRecallTypeSelectScript = GetScript<UWeaponRecallTypeSelect>(WeaponRecallTypeSelectDlg);
        BeginerSetStoreScript = GetScript<UBeginerSetStore>(BeginerSetStorePanel);
        BroadcastMessageListScript = GetScript<UBroadcastMessageList>(BroadcastMessageListPanel);

        HelpFriendListScript = GetScript<UHelpFriendList>(HelpFriendListPanel);
        HeartGiftFriendListScript = GetScript<UHeartGiftFriendList>(HeartGiftFriendListPanel);
        RankDungeonItemInfoScript = GetScript<URankDungeonItemInfo>(RankDungeonItemInfoPanel);
        RankDungeonRewardScript = GetScript<URankDungeonReward>(RankDungeonRewardPanel);
        DayofWeekStageScript = GetScript<UDayofWeekStage>(DayofWeekStagePanel);
        SymbolMolderResultDlgScript = GetScript<USymbolMolderResultDlg>(SymbolMolderResultDlg);
        WeaponEnchantResultDlgScript = GetScript<UWeaponEnchantResultDlg>(WeaponEnchantResultDlg);
        CharBuyDlgScript = GetScript<UCharBuyDlg>(CharBuyDlg);
        CharacterUpgradeDlgScript = GetScript<UCharacterUpgradeDlg>(CharacterUpgradeDlg);
        PetUpgradeDlgScript = GetScript<UPetUpgradeDlg>(PetUpgradeDlg);
        CharacterBuyResultScript = GetScript<UCharacterBuyResult>(CharacterBuyResult);
        CharacterLevelUpResultScript = GetScript<UCharacterLevelUpResult>(CharacterLevelUpResult);
        RubyGiftFriendListScript = GetScript<URubyGiftFriendList>(RubyGiftFriendListPanel);
        EventStoreScript = GetScript<UEventStore>(EventStorePanel);
        EventStore1Script = GetScript<UEventStore1>(EventStore1Panel);
        DailyEventScript = GetScript<UDailyEvent>(DailyEventPanel);
        FriendInfoScript = GetScript<UFriendInfo>(FriendInfoPanel);
        EveryDayLoginScript = GetScript<UEveryDayLogin>(EveryDayLoginPanel);
    }

    #region BGM
    /// <summary>
    /// Does nothing when Global.BGM is false. The first call plays BGM_Lobby and keeps the returned
    /// object; later calls replay that object's AudioSource instead of creating a new one.
    /// </summary>
    public void StartBGM()
    {
        if (Global.BGM == false) return;

        if (null == BGM_Object)
        {
            BGM_Object = GameSoundManager.Get.Play("BGM_Lobby", true);
            if (null != BGM_Object)
            {
                // SoundAutoDestruct is removed from the kept object because later StartBGM and
                // StopBGM calls reuse BGM_Object.
                SoundAutoDestruct auto = BGM_Object.GetComponent<SoundAutoDestruct>();
                if (null != auto)
                    Destroy(auto);
            }
        }
        else
        {
            // After StopBGM, AudioSource.Play restarts the clip from the beginning rather than
            // resuming it.
            AudioSource source = BGM_Object.GetComponent<AudioSource>();
            if (null != source) source.Play();
        }
    }

    /// <summary>
    /// When no music object exists, for example because Global.BGM was false from the start, this
    /// does nothing.
    /// </summary>
    public void StopBGM()
    {
        if (null != BGM_Object)
        {
            AudioSource source = BGM_Object.GetComponent<AudioSource>();
            if (null != source) source.Stop();
        }
    }
    #endregion

    #region Open
    /// <summary>
    /// Shows the panel, then switches it to the given tab. The four public shortcuts below differ
    /// only in which eCharacterListSelectTab they pass.
    /// </summary>
    void OpenCharacterList(eCharacterListSelectTab tab)
    {
        NGUITools.SetActive(CharacterListPanel, true);
        if (CharacterListPanelScript != null)
            CharacterListPanelScript.OnChangeTab(tab);
    }

    public void OnCharacterListOpen() { OpenCharacterList(eCharacterListSelectTab.SELECT_CHARACTER); }
    public void OnPetListOpen() { OpenCharacterList(eCharacterListSelectTab.SELECT_PET); }
    public void OnSymbolListOpen() { OpenCharacterList(eCharacterListSelectTab.SELECT_SYMBOL); }
    public void OnWeaponListOpen() { OpenCharacterList(eCharacterListSelectTab.SELECT_WEAPON); }

    /// <summary>
    /// The tab is switched at once, and the store list is requested again every time the store
    /// opens.
    /// </summary>
    void OpenStore(eStoreSelectTab tab)
    {
        NGUITools.SetActive(StoreListPanel, true);
        if (StoreListPanelScript != null)
            StoreListPanelScript.OnChangeTab(tab);
        GameNetSendWrapperManager.Get.SendStoreList();
    }

    public void OnGoldShopOpen() { OpenStore(eStoreSelectTab.SELECT_GOLD); }
    public void OnHeartShopOpen() { OpenStore(eStoreSelectTab.SELECT_HEART); }
    public void OnRubyShopOpen() { OpenStore(eStoreSelectTab.SELECT_RUBY); }

    /// <summary>
    /// By the time SetFriendInfo attaches the friend, OpenStore has already switched the tab and
    /// sent the list request, so the recipient is set last.
    /// </summary>
    public void OnRubyGiftShopOpen(ClientFriendData friendData)
    {
        OpenStore(eStoreSelectTab.SELECT_RUBY_GIFT);
        if (StoreListPanelScript != null)
            StoreListPanelScript.SetFriendInfo(friendData);
    }

    /// <summary>
    /// Shows the friend picker for a ruby gift and hands it the chosen store item.
    /// </summary>
    public void OpenRubyGiftFriendList(ClientStoreItemData storeData)
    {
        NGUITools.SetActive(RubyGiftFriendListPanel, true);
        if (RubyGiftFriendListScript != null)
            RubyGiftFriendListScript.FriendGiftRubyData(storeData);
    }

    /// <summary>
    /// This method and the two upgrade openers below show their dialog first, then fill it with the
    /// given data only if the dialog's script was found.
    /// </summary>
    public void OnCharBuyDlgOpen(ClientCharacterData charData)
    {
        NGUITools.SetActive(CharBuyDlg, true);
        if (CharBuyDlgScript != null)
            CharBuyDlgScript.SetInfo(charData);
    }

    public void OpenCharacterUpgrade(ClientCharacterData charData)
    {
        NGUITools.SetActive(CharacterUpgradeDlg, true);
        if (CharacterUpgradeDlgScript != null)
            CharacterUpgradeDlgScript.SetInfo(charData);
    }

    public void OpenPetUpgrade(ClientPetData petData)
    {
        NGUITools.SetActive(PetUpgradeDlg, true);
        if (PetUpgradeDlgScript != null)
            PetUpgradeDlgScript.SetInfo(petData);
    }

    public void OnConditionUpgradeOpen()
    {
        NGUITools.SetActive(ConditionUpgradePanel, true);
    }

    // 친구 목록은 보낸 기록을 받은 뒤 갱신 (ServerSentList)
    public void OnFriendInviteOpen()
    {
        NGUITools.SetActive(FriendInviteListPanel, true);
        GameNetSendWrapperManager.Get.SendSentList();
    }

    /// <summary>
    /// Sends the same SendSentList as OnFriendInviteOpen; ServerSentList then refreshes all three
    /// friend lists, whichever panel made the request.
    /// </summary>
    public void OnHeartGiftOpen()
    {
        NGUITools.SetActive(HeartGiftFriendListPanel, true);
        GameNetSendWrapperManager.Get.SendSentList();
    }

    /// <summary>
    /// Shows the ready store and fills it from local state; no request is sent.
    /// </summary>
    public void OnReadyOpen()
    {
        NGUITools.SetActive(ReadyStorePanel, true);
        if (ReadyStoreScript != null)
            ReadyStoreScript.SetInfo();
    }

    // 랭크 던전 준비: 랭크 패널을 열 때처럼 순위 목록을 받는다 (결과의 순위표가 읽는다)
    public void OnReadyRankDungen()
    {
        OnReadyOpen();
        GameNetSendWrapperManager.Get.SendRank();
    }

    // 모드 선택 화면
    public void OpenRuneHold()
    {
        // Hides all three stage panels and shows the mode selection. Each of the three openers
        // below hides only RuneHoldPanel and then shows its own panel.
        NGUITools.SetActive(StoryActStageListPanel, false);
        NGUITools.SetActive(DayofWeekStagePanel, false);
        NGUITools.SetActive(RankDungeonPanel, false);
        NGUITools.SetActive(RuneHoldPanel, true);
    }

    /// <summary>
    /// The day-of-week and rank panels are not touched here; only OpenRuneHold hides them.
    /// </summary>
    public void OpenStoryActStageList()
    {
        NGUITools.SetActive(RuneHoldPanel, false);
        NGUITools.SetActive(StoryActStageListPanel, true);
        if (StoryActStageListScript != null)
            StoryActStageListScript.SetInfo();
    }

    /// <summary>
    /// Fills the day-of-week panel locally with SetInfo; nothing is requested from the server.
    /// </summary>
    public void OpenDayofWeekStage()
    {
        NGUITools.SetActive(RuneHoldPanel, false);
        NGUITools.SetActive(DayofWeekStagePanel, true);
        if (DayofWeekStageScript != null)
            DayofWeekStageScript.SetInfo();
    }

    /// <summary>
    /// Unlike the other two openers, this calls no SetInfo; it fills nothing locally and only sends
    /// SendRank.
    /// </summary>
    public void OpenRankDungeon()
    {
        NGUITools.SetActive(RuneHoldPanel, false);
        NGUITools.SetActive(RankDungeonPanel, true);
        GameNetSendWrapperManager.Get.SendRank();
    }

    /// <summary>
    /// Shows the item info panel for one grade, passing grade through unchanged.
    /// </summary>
    public void OpenRankDungeonItemInfo(int grade)
    {
        NGUITools.SetActive(RankDungeonItemInfoPanel, true);
        if (RankDungeonItemInfoScript != null)
            RankDungeonItemInfoScript.SetInfo(grade);
    }

    /// <summary>
    /// Shows the reward panel, passing the rank, grade and reward list through unchanged.
    /// </summary>
    public void OpenRankDungeonReward(int rank, int grade, List<SignRewardItem> reward)
    {
        NGUITools.SetActive(RankDungeonRewardPanel, true);
        if (RankDungeonRewardScript != null)
            RankDungeonRewardScript.SetInfo(rank, grade, reward);
    }

    // 일일 임무: 열면 서버에 목록을 요청 (RecvTask → onTaskRes)
    public void openTaskView()
    {
        NGUITools.SetActive(TaskViewPanel, true);
        GameNetSendWrapperManager.Get.SendTask();
    }

    public void closeTaskView()
    {
        NGUITools.SetActive(TaskViewPanel, false);
    }

    /// <summary>
    /// type is passed unchanged to UEventStore.SetInfo; ShwoEventMessage always opens type 1.
    /// </summary>
    public void showEventStoreByType(int type)
    {
        NGUITools.SetActive(EventStorePanel, true);
        if (EventStoreScript != null)
            EventStoreScript.SetInfo(type);
    }

    /// <summary>
    /// Always fills the second event store with 1.
    /// </summary>
    public void showEventStore1()
    {
        NGUITools.SetActive(EventStore1Panel, true);
        if (EventStore1Script != null)
            EventStore1Script.SetInfo(1);
    }

    // 팝업 매니저: 보여주면 true
    public bool ShwoEventMessage()
    {
        // Shows nothing and returns false when the script is missing or IsShowEventStore says no.
        // Otherwise it opens type 1, calls ShowEventStore and returns true.
        if (EventStoreScript == null || EventStoreScript.IsShowEventStore() == false)
            return false;

        showEventStoreByType(1);
        EventStoreScript.ShowEventStore();
        return true;
    }

    public bool ShowBiginerSetStore()
    {
        // Same contract as ShwoEventMessage: it activates the panel, calls SetInfo, then
        // ShowEventStore, and returns true only when all three ran.
        if (BeginerSetStoreScript == null || BeginerSetStoreScript.IsShowEventStore() == false)
            return false;

        NGUITools.SetActive(BeginerSetStorePanel, true);
        BeginerSetStoreScript.SetInfo();
        BeginerSetStoreScript.ShowEventStore();
        return true;
    }

    public bool OnShowDailyEvent(RewardData reward)
    {
        // Returns false and shows nothing when reward is null or its ItemID has no DBC_Item row.
        // Otherwise the daily event panel is shown only if its script exists and Global.DailyEvent
        // is not NONE, and the message box follows either way. Example: an item named A with
        // ItemCount 3 shows A x3, and closing the box calls PopupManager.OnClose.
        DBC_Item item = reward != null ? DBC_Item.GetById(reward.ItemID) : null;
        if (item == null)
            return false;

        if (DailyEventScript != null && Global.DailyEvent != DailyEvent.Type_DailyEvent.NONE)
        {
            NGUITools.SetActive(DailyEventPanel, true);
            DailyEventScript.OnShow();
        }

        string msg = string.Format("{0} x{1}", item.Item_Name, reward.ItemCount);
        UCommonMessageBoxTypeA.Get.SendMsg(msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, OnDailyEventClose);
        return true;
    }

    /// <summary>
    /// The result argument is ignored, so closing the box always returns control to PopupManager.
    /// </summary>
    void OnDailyEventClose(bool result)
    {
        PopupManager.Get.OnClose();
    }

    /// <summary>
    /// Index 0 of openCount is a filler, so types 1 to 5 map to the weapon, pet, symbol, daymodel
    /// and wuxian counts. Example: type 2 reads petopenCount, which is 3, into the message. Type 0,
    /// a negative type, or 6 and above shows 0.
    /// </summary>
    public void showGameSystemnotOpen(int type)
    {
        int[] openCount = { 0, weaponopenCount, petopenCount, symbolopenCount, daymodelopenCount, wuxianopenCount };
        int count = (type > 0 && type < openCount.Length) ? openCount[type] : 0;
        UCommonMessageBoxTypeA.Get.SendMsg(string.Format("通关{0}关后开放", count), UCommonMessageBoxTypeA.eMessageType.Message_OK);
    }

    /// <summary>
    /// Skipped while StageList is null, so gameSystemOpenCheck runs only once stage data exists.
    /// </summary>
    public void updateGameSystemLock()
    {
        if (CharacterListPanelScript != null && Global.PlayerInfo.StageList != null)
            CharacterListPanelScript.gameSystemOpenCheck();
    }

    /// <summary>
    /// Returns 0 instead of throwing when StageList is null.
    /// </summary>
    public int getStageCount()
    {
        return Global.PlayerInfo.StageList != null ? Global.PlayerInfo.StageList.Count : 0;
    }
    #endregion

    #region Owned
    /// <summary>
    /// Scans the owned characters in order, comparing each table Name to name with ordinal string
    /// equality. Entries with no DBC_Attribute_Char row are skipped. CharInfoData and its
    /// CharDataList must be non-null.
    /// </summary>
    bool HasCharacter(string name)
    {
        foreach (KeyValuePair<int, CharacterData> pair in Global.PlayerInfo.CharInfoData.CharDataList)
        {
            DBC_Attribute_Char attr = DBC_Attribute_Char.GetById(pair.Value.ID);
            if (attr != null && attr.Name == name)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Both methods match on the table's Name text, so changing that text in the table changes
    /// their result.
    /// </summary>
    public bool isHasAili() { return HasCharacter("维多利亚"); }
    public bool isHasbailong() { return HasCharacter("白龙"); }

    /// <summary>
    /// Same scan as HasCharacter, but over the owned pets, matched against DBC_Attribute_Pet names.
    /// </summary>
    public bool isHasHaxihou()
    {
        foreach (KeyValuePair<int, PetData> pair in Global.PlayerInfo.PetInfoData.PetDataList)
        {
            DBC_Attribute_Pet attr = DBC_Attribute_Pet.GetById(pair.Value.ID);
            if (attr != null && attr.Name == "小丸子")
                return true;
        }
        return false;
    }
    #endregion

    #region Tutorial
    /// <summary>
    /// Cleared-stage count from which StartTutorial may begin the character tutorial.
    /// </summary>
    const int CharTutorialStage = 2;

    // 팝업 매니저: 시작한 튜토리얼이 있으면 true
    public bool StartTutorial(int clearStage)
    {
        // Starts at most one tutorial, checking in priority order: the game start tutorial, then
        // the weapon refine new task, then the character tutorial. Example: with no game start
        // tutorial and the refine task not yet due, clearStage 2 enters the third branch when the
        // per-user CharTutorial flag is false and no character tutorial is running.
        GameStartTutorial start = GameStartTutorial.Get;
        if (start != null && start.IsTutorial())
        {
            start.StarTutorial();
            return true;
        }

        NewTask newTask = Global.GetNewTask();
        // All four must hold: a NewTask exists, clearStage has reached NT_IDLEVEL_WEAPON_REFINE,
        // the saved refine flag is false, and the table enables the task.
        if (newTask != null && clearStage >= NewTask.NT_IDLEVEL_WEAPON_REFINE
            && GameDataSerializeManager.GetBool(NewTask.NT_IDSV_WEAPON_REFINE, false) == false
            && NewTask.checkNewTaskIDEnableInDBT(NewTask.NT_ID_WEAPON_REFINE))
        {
            newTask.openNewTask(NewTask.NT_ID_WEAPON_REFINE);
            return true;
        }

        if (clearStage >= CharTutorialStage && GameDataSerializeManager.GetBoolUserID("CharTutorial", false) == false
            && GameCharacterTutorial.Get.IsTutorial() == false)
        {
            // The state is set before the new task opens and the state panel's button is marked.
            // True is returned even when no NewTask exists or the table disables
            // NT_ID_ROLE_UPLEVEL and no task opens.
            GameCharacterTutorial.Get.TutorialState = eCharTutorialState.CHAR_UPGRADE_BUTTON;
            if (newTask != null && NewTask.checkNewTaskIDEnableInDBT(NewTask.NT_ID_ROLE_UPLEVEL))
                newTask.openNewTask(NewTask.NT_ID_ROLE_UPLEVEL);
            if (CharacterStatePanelScript != null)
                CharacterStatePanelScript.SetTutorialButtonCheck();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Puts the tutorial hand near the panel's CloseButton, shifted right by 60 and down by 40,
    /// each divided by the NewTask object's local scale; z is kept. Example: a localScale of 2
    /// gives shifts of 30 and 20. Does nothing without a NewTask or a CloseButton child.
    /// </summary>
    void ShowNewHand(int step, GameObject panel)
    {
        NewTask newTask = Global.GetNewTask();
        GameObject closeButton = Global.FindChild(panel, "CloseButton");
        if (newTask == null || closeButton == null)
            return;

        Vector3 point = closeButton.transform.position;
        Vector3 handPoint = new Vector3(point.x + 60.0f / newTask.gameObject.transform.localScale.x,
            point.y - 40.0f / newTask.gameObject.transform.localScale.y, point.z);
        newTask.SetNewHandSprite(NewTask.NT_ID_ROLE_UPLEVEL, step, closeButton, handPoint);
    }

    // 레벨업 결과를 닫은 뒤: 강화창 닫기
    public void Role_UpLevel_Newtask_Step4()
    {
        ShowNewHand(4, CharacterUpgradeDlg);
    }

    // 강화창을 닫은 뒤: 캐릭터 목록 닫기
    public void Role_UpLevel_Newtask_Step5()
    {
        ShowNewHand(5, CharacterListPanel);
    }
    #endregion

    #region Server
    public void ServerHeartTick(int nextHeartSec)
    {
        // The global value is stored first, so it is updated even when the common lobby scene or
        // its top info script is missing.
        Global.NextHeartSec = nextHeartSec;
        SceneLobbyCommon common = Global.GetLobbyCommonScene();
        if (common != null && common.TopInfoScript != null)
            common.TopInfoScript.SetHeartRemainTime(nextHeartSec);
    }

    /// <summary>
    /// Refreshes the state panel with the current character, redraws the character list grid, then
    /// updates the top info bar.
    /// </summary>
    public void ServerUpdateCharacter()
    {
        if (CharacterStatePanelScript != null)
            CharacterStatePanelScript.UpdateCharacterInfo(Global.PlayerInfo.GetCurrentCharacter());
        if (CharacterListPanelScript != null && CharacterListPanelScript.CharacterListSelectScript != null)
            CharacterListPanelScript.CharacterListSelectScript.CharacterListSelectListBoxInfo.GetGridHelper().RefreshAll();
        GameManager.Get.UpdateTopInfo();
    }

    /// <summary>
    /// Pet counterpart of ServerUpdateCharacter, doing the same steps in the same order.
    /// </summary>
    public void ServerUpdatePet()
    {
        if (CharacterStatePanelScript != null)
            CharacterStatePanelScript.UpdatePetInfo(Global.PlayerInfo.GetCurrentPet());
        if (CharacterListPanelScript != null && CharacterListPanelScript.PetListSelectScript != null)
            CharacterListPanelScript.PetListSelectScript.PetListSelectListBoxInfo.GetGridHelper().RefreshAll();
        GameManager.Get.UpdateTopInfo();
    }

    /// <summary>
    /// A character change also redraws the weapon equip view after the character refresh;
    /// ServerChangePet has no such second step.
    /// </summary>
    public void ServerChangeCharacter()
    {
        ServerUpdateCharacter();
        ServerWeaponEquipUpdate();
    }

    public void ServerChangePet()
    {
        ServerUpdatePet();
    }

    /// <summary>
    /// The upgrade dialogs are refreshed only while active, so a hidden dialog is not updated here.
    /// </summary>
    public void ServerUpdateRune()
    {
        GameManager.Get.UpdateTopInfo();
        if (CharacterUpgradeDlgScript != null && NGUITools.GetActive(CharacterUpgradeDlg))
            CharacterUpgradeDlgScript.UpdateInfo();
        if (PetUpgradeDlgScript != null && NGUITools.GetActive(PetUpgradeDlg))
            PetUpgradeDlgScript.UpdateInfo();
    }

    /// <summary>
    /// The buy dialog is closed before the result appears, while ServerBuyPet opens its result
    /// without closing any dialog.
    /// </summary>
    public void ServerBuyChar(int charID)
    {
        NGUITools.SetActive(CharBuyDlg, false);
        NGUITools.SetActive(CharacterBuyResult, true);
        if (CharacterBuyResultScript != null)
            CharacterBuyResultScript.SetInfoChar(charID);
    }

    public void ServerBuyPet(int petID, List<RewardItem> rewardItems)
    {
        NGUITools.SetActive(CharacterBuyResult, true);
        if (CharacterBuyResultScript != null)
            CharacterBuyResultScript.SetInfoPet(petID, rewardItems);
    }

    /// <summary>
    /// Character and pet upgrades share the CharacterLevelUpResult panel; only the character path
    /// carries a reward artifact.
    /// </summary>
    public void ServerUpgradeChar(int charID, ArtifactData rewardArtifact)
    {
        NGUITools.SetActive(CharacterLevelUpResult, true);
        if (CharacterLevelUpResultScript != null)
            CharacterLevelUpResultScript.SetInfoChar(charID, rewardArtifact);
    }

    public void ServerUpgradePet(int petID)
    {
        NGUITools.SetActive(CharacterLevelUpResult, true);
        if (CharacterLevelUpResultScript != null)
            CharacterLevelUpResultScript.SetInfoPet(petID);
    }

    /// <summary>
    /// ServerBuyStoreItem updates the ready store selection whether or not its panel is visible,
    /// while ServerUpdateBuyCrystal below does so only when the panel is active.
    /// </summary>
    public void ServerBuyStoreItem()
    {
        if (ReadyStoreScript != null)
            ReadyStoreScript.UpdateSelectItem();
        GameManager.Get.UpdateTopInfo();
    }

    public void ServerUpdateBuyCrystal()
    {
        GameManager.Get.UpdateTopInfo();
        if (ReadyStoreScript != null && NGUITools.GetActive(ReadyStorePanel))
            ReadyStoreScript.UpdateSelectItem();
    }

    /// <summary>
    /// Parameters run blue, red, green, purple, grey, gold and are forwarded in exactly that order.
    /// This differs from the red-first order of the RES_LotteryRune properties, so callers must map
    /// each colour by name.
    /// </summary>
    public void ServerLotteryRune(int blueRune, int redRune, int greenRune, int purpleRune, int greyRune, int goldRune)
    {
        if (RuneSummonResultDlgScript != null)
            RuneSummonResultDlgScript.ResultRenuBoxOpen(blueRune, redRune, greenRune, purpleRune, greyRune, goldRune);
    }

    // 보낸 하트/초대 시간이 바뀌었다
    public void ServerSentList()
    {
        // Every friend list that has a script is redrawn, visible or not, so one SendSentList
        // reply updates all of them.
        if (HeartGiftFriendListScript != null)
            HeartGiftFriendListScript.HeartGiftFriendListListBox.GetGridHelper().RefreshAll();
        if (HelpFriendListScript != null)
            HelpFriendListScript.HelpFriendListListBox.GetGridHelper().RefreshAll();
        if (FriendInviteListPanelScript != null)
            FriendInviteListPanelScript.FriendInviteListBox.GetGridHelper().RefreshAll();
    }

    /// <summary>
    /// Refreshes rank data through GamePlayerListManager, then redraws the stage list only while
    /// its panel is visible.
    /// </summary>
    public void ServerStageRank(RES_StageRank res_stagerank)
    {
        GamePlayerListManager.Get.RefreshRankData();
        if (StoryActStageListScript != null && NGUITools.GetActive(StoryActStageListPanel))
            StoryActStageListScript.RefreshAll();
    }

    public void ServerWorldInfo(RES_WorldInfo res_worldinfo)
    {
        if (StoryActStageListScript != null && NGUITools.GetActive(StoryActStageListPanel))
            StoryActStageListScript.RefreshAll();
    }

    /// <summary>
    /// Opens the friend info panel and fills it from the reply when its script exists.
    /// </summary>
    public void ServerUserDetail(RES_UserDetail res_userdetail)
    {
        NGUITools.SetActive(FriendInfoPanel, true);
        if (FriendInfoScript != null)
            FriendInfoScript.SetInfo(res_userdetail);
    }

    /// <summary>
    /// Each step of the nested symbol chain is null-checked; the inven and weapon updates below
    /// follow the same pattern.
    /// </summary>
    public void ServerArtifactEquipUpdate()
    {
        if (CharacterStatePanelScript != null)
            CharacterStatePanelScript.SetArtifactInfo();
        if (CharacterListPanelScript != null && CharacterListPanelScript.SymbolScript != null && CharacterListPanelScript.SymbolScript.SymbolEquipScript != null)
            CharacterListPanelScript.SymbolScript.SymbolEquipScript.SetInfo();
    }

    public void ServerArtifactInvenUpdate()
    {
        if (CharacterListPanelScript != null && CharacterListPanelScript.SymbolScript != null && CharacterListPanelScript.SymbolScript.SymbolInvenScript != null)
            CharacterListPanelScript.SymbolScript.SymbolInvenScript.SetInfo();
    }

    public void ServerWeaponEquipUpdate()
    {
        if (CharacterListPanelScript != null && CharacterListPanelScript.WeaponScript != null && CharacterListPanelScript.WeaponScript.WeaponEquipScript != null)
            CharacterListPanelScript.WeaponScript.WeaponEquipScript.SetInfo();
    }

    public void ServerWeaponInvenUpdate()
    {
        if (CharacterListPanelScript != null && CharacterListPanelScript.WeaponScript != null && CharacterListPanelScript.WeaponScript.WeaponInvenScript != null)
            CharacterListPanelScript.WeaponScript.WeaponInvenScript.SetInfo();
    }

    /// <summary>
    /// This handler and the four result handlers below only forward to a result dialog script; none
    /// of them activates a panel here.
    /// </summary>
    public void OnServerResultNewWeaponRecall(List<WeaponDetail> weaponList)
    {
        if (WeaponRecallResultDlgScript != null)
            WeaponRecallResultDlgScript.ResultNewRecall(weaponList);
    }

    public void OnServerResultSymbolRecall(int artifactID)
    {
        if (SymbolRecallResultDlgScript != null)
            SymbolRecallResultDlgScript.ResultRecall(artifactID);
    }

    public void OnServerResultSymboInchant(bool isSuccess, bool isSendTicket, int rewardArtifactID, int oopsPoint)
    {
        if (SymbolMolderResultDlgScript != null)
            SymbolMolderResultDlgScript.ResultEnchant(isSuccess, isSendTicket, rewardArtifactID, oopsPoint);
    }

    public void OnServerResultNewSymbolRecall(ArtifactData rewardSymbol)
    {
        if (SymbolMolderResultDlgScript != null)
            SymbolMolderResultDlgScript.ResultNewEnchant(rewardSymbol);
    }

    public void OnServerResultNewWeaponinchant(WeaponDetail rewardWeapon)
    {
        if (WeaponEnchantResultDlgScript != null)
            WeaponEnchantResultDlgScript.ResultNewEnchant(rewardWeapon);
    }

    /// <summary>
    /// Removes every message whose Id equals messageID, so duplicates go too and an unknown id
    /// removes nothing. MessageCount is then reset to the list size before the mail list and top
    /// bar are rebuilt.
    /// </summary>
    public void DeleteMessage(string messageID)
    {
        Global.PlayerInfo.MessageList.RemoveAll(d => d.Id == messageID);
        Global.PlayerInfo.MessageCount = Global.PlayerInfo.MessageList.Count;
        if (MailListPanelScript != null)
            MailListPanelScript.Init();
        GameManager.Get.UpdateTopInfo();
    }

    public void OnUpdateDailySign()
    {
        // Init runs only while the calendar panel is visible, but updateCountDayGetState runs
        // whenever the script exists.
        if (EveryDayLoginScript != null)
        {
            if (NGUITools.GetActive(EveryDayLoginPanel))
                EveryDayLoginScript.Init();
            EveryDayLoginScript.updateCountDayGetState();
        }
        GameManager.Get.UpdateTopInfo();
    }
    #endregion

    #region Pay / Exit
    // 현금 결제 "itemID#가격(分)#이름#개수#설명": 앱 스토어에서 결제되면 buytype/buyID 를 서버에 보낸다
    public void toPay(string payInfo)
    {
        // Example: "p1#600#Pack#1#text" splits into five parts, so info[0] is the product id
        // passed to the store, info[1] the price and info[2] the name. Fewer than five parts
        // returns without a purchase.
        string[] info = payInfo.Split('#');
        if (info.Length < 5)
            return;

        Debug.Log(string.Format("toPay type:{0} id:{1} price:{2} name:{3} count:{4}", buytype, buyID, info[1], info[2], info[3]));

        // The request is built now, capturing buytype and buyID before the store callback runs,
        // and is sent only when a receipt comes back.
        REQ_CashBuy req = new REQ_CashBuy();
        req.buytype = buytype;
        req.buyID = buyID;
        AppStore.Purchase(info[0], delegate(AppStoreReceipt receipt, string error)
        {
            // A null receipt counts as failure: the error is logged, a message naming info[2] is
            // shown, and nothing is sent.
            if (null == receipt)
            {
                Debug.Log("toPay fail [" + info[0] + "] " + error);
                UCommonMessageBoxTypeA.Get.SendMsg("购买" + info[2] + "失败", UCommonMessageBoxTypeA.eMessageType.Message_OK);
                return;
            }
            GameNetSendWrapperManager.Get.SendCashBuy(req);
        });
    }

    // 더 많은 게임 (스토어 페이지)
    public void goCenter()
    {
        // Opens the address stored in UI text entry UI_TEXT_319 through Application.OpenURL.
        Application.OpenURL(Global.GetUITableString(Type_UIText.UI_TEXT_319));
    }

    public void toExit()
    {
        // Only an OK answer reaches OnExitResult with true and quits; NO leaves the game running.
        UCommonMessageBoxTypeA.Get.SendMsg("确定要退出游戏吗？", UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnExitResult);
    }

    void OnExitResult(bool result)
    {
        if (result)
            GameQuit.Get.Quit();
    }
    #endregion
}
