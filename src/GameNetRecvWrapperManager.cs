/*
 * Applies server responses to the client. Each public Recv method takes one decoded protocol
 * response, copies its values into the shared Global and Global.PlayerInfo state, and rebuilds the
 * derived player data. It then logs analytics events and tells whichever scene object is loaded to
 * refresh. Several handlers send the next request, so login runs as a fixed chain: join response
 * sends auth, auth response sends init, init response sends the friend request, and the friend
 * response moves on to the intro frame or the lobby. Scenes are looked up on every call, and the
 * UI step is skipped when that scene is absent. Wherever a price or gain is worked out from the
 * old local value and the new server value, that difference is taken before the local value is
 * overwritten.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// Lives on a persistent GameObject that is created the first time Get is read, so one instance
/// survives scene loads. The handlers are ordinary public methods; the class defines no Unity
/// callbacks of its own.
/// </summary>
public class GameNetRecvWrapperManager : MonoBehaviour
{
    private GameNetRecvWrapperManager() { }

    /// <summary>
    /// Holds the single component. It stays null until Get is first read.
    /// </summary>
    private static GameNetRecvWrapperManager _instance = null;
    /// <summary>
    /// Lazy creation: the first read makes a GameObject named after the class, adds this component
    /// and marks it DontDestroyOnLoad so scene changes do not remove it. Later reads return the
    /// same instance. If the object has been destroyed, Unity's overloaded null comparison treats
    /// it as null and a new one is built.
    /// </summary>
    public static GameNetRecvWrapperManager Get
    {
        get
        {
            if (null == _instance)
            {
                GameObject go = new GameObject("GameNetRecvWrapperManager");
                _instance = go.AddComponent<GameNetRecvWrapperManager>();
                DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }

    private List<string> MessageDeleteList = new List<string>();

    /// <summary>
    /// Compares the client version required by the server with the locally built one. Both strings
    /// are stripped to digits, dots and hyphens and parsed as floats, so "v1.25" becomes 1.25. A
    /// value that is still not a single number, such as "1.2.3", makes Convert.ToSingle throw a
    /// FormatException. On a mismatch the login scene's new-version flow runs and the other version
    /// fields are not stored. On a match the data, server and patch versions and the notices are
    /// stored, then the login scene starts the game.
    /// </summary>
    public void RecvVer(Protocol.RES_Ver res_ver)
    {
        // Assigned before the comparison, so Global.ClientVersion holds the server value even when
        // the versions differ.
        Global.ClientVersion = res_ver.ClientVersion;

        string sClientVer = Regex.Replace(Global.ClientVersion, "[^0-9.-]", string.Empty);
        string sLocalVer = Regex.Replace(GameManager.Get.GetClientVersion(), "[^0-9.-]", string.Empty);
        float clientVer = System.Convert.ToSingle(sClientVer);
        float localVer = System.Convert.ToSingle(sLocalVer);

        Debug.Log("RecvVer");

        // This is exact float equality. "1.2" and "1.20" parse to the same float and count as
        // equal.
        if (clientVer != localVer)
        {
            Debug.Log("clientVer != localVer");
            SceneLogin scene_login = Global.GetLoginScene();
            if (null != scene_login)
                scene_login.NewVersion();
        }
        else
        {
            Debug.Log("clientVer == localVer");

            // These fields are only stored on the matching branch. After a version mismatch they
            // keep whatever they held before.
            Global.DataVersion = res_ver.DataVersion;
            Global.ServerVersion = res_ver.ServerVersion;
            Global.PatchUrl = res_ver.PatchUrl;

            Global.PlayerInfo.Notices = res_ver.Notices;
            Global.PlayerInfo.SortingCharacterStore(Global.PlayerInfo.Notices);

            SceneLogin scene_login = Global.GetLoginScene();
            if (null != scene_login)
                scene_login.StartGame();
        }
    }

    /// <summary>
    /// Second step of login. It keeps the user ID and session token from the join response and
    /// persists a SendAuth flag. It then sends the auth request, whose reply is handled by
    /// RecvAuth, and also sends SendTask2.
    /// </summary>
    public void RecvJoin(Protocol.RES_Join res_join)
    {
        Global.PlayerInfo.UserID = res_join.KakaoID;
        // Stored on NetPlayManager before either of the two sends below is issued.
        NetPlayManager.Get.Token = res_join.Token;

        GameDataSerializeManager.SetBool("SendAuth", true);

        GameNetSendWrapperManager.Get.SendAuth();
        GameNetSendWrapperManager.Get.SendTask2();
    }

    /// <summary>
    /// Third step of login. It replaces the token with the one returned by auth and sends the init
    /// request with the stored profile image URL. The reply is handled by RecvInit.
    /// </summary>
    public void RecvAuth(Protocol.RES_Auth res_auth)
    {
        Debug.Log("RecvAuth");
        NetPlayManager.Get.Token = res_auth.Token;

        GameNetSendWrapperManager.Get.SendInit(Global.PlayerInfo.ProfileImageUrl);
    }

    /// <summary>
    /// Loads the full player state at login. First the raw data blocks and the event and feature
    /// flags are copied into Global and PlayerInfo. Then the daily and drop events are initialised,
    /// and the event activity lists are kept or emptied by comparing the local time with the event
    /// end time. Next the event completion flag is derived from the reward table. Only then do the
    /// Set* methods rebuild the client-side character, weapon, artifact and pet data from the raw
    /// blocks. It ends by sending the friend request, which continues login in RecvFriend.
    /// </summary>
    public void RecvInit(Protocol.RES_Init res_init)
    {
        Global.PlayerInfo.UserInfoData = res_init.UserInfoData;
        Global.PlayerInfo.CharInfoData = res_init.CharInfoData;
        Global.PlayerInfo.PetInfoData = res_init.PetInfoData;
        Global.PlayerInfo.WeaponInfoData = res_init.WeaponInfoData;
        Global.PlayerInfo.ArtifactInfoData = res_init.ArtifactInfoData;
        Global.PlayerInfo.OptionInfoData = res_init.OptionInfoData;
        Global.HeartSendDelay = res_init.HeartSendDelay;
        Global.CouponEnable = res_init.CouponEnable;
        Global.wuqi = res_init.wuqi;//武器幸运
        Global.wujin = res_init.wujin;//武器消耗减半
        Global.put = res_init.put;//副武器有几率不消耗子弹
        Global.baowu = res_init.baowu;//宝物一次多抽10个
        Global.meiri = res_init.meiri;//每日翻牌奖励加倍
        Global.dayRewards = res_init.dayRewards;
        Global.conRewards = res_init.conRewards;
        Global.lastDatebool = res_init.lastDatebool;
        Global.Citie = res_init.Citie;
        Global.Shengming = res_init.Shengming;
        Global.Zhangai = res_init.Zhangai;
        Global.Gongjijiacheng = res_init.Gongjijiacheng;
        Global.Jinengqianghua = res_init.Jinengqianghua;
        Global.xinchuenlibao1  = res_init.xinchuenlibao1;
        Global.xinchuenlibao2 = res_init.xinchuenlibao2;
        // lastDate is converted only when the server marks it valid through lastDatebool.
        // Otherwise Global.lastDate keeps its previous value.
        if (Global.lastDatebool)
        {
            Global.lastDate = NetSendManager.Get.GetTime(res_init.lastDate);
        }

        // Converted through the same GetTime helper as the other server timestamps.
        Global.ShouziyouxiTime = NetSendManager.Get.GetTime(res_init.ShouziyouxiTime);
        ulong DayTime = NetSendManager.Get.DateTimeToUnixTimestamp(System.DateTime.Now) - res_init.lastDate;

        Global.NextZhuzhandaoju = res_init.NextZhuzhandaoju;

        Global.signCount = res_init.signCount;
        Global.GiftEnable = res_init.GiftEnable;
        Global.HeartEnable = res_init.HeartEnable;
        Global.InviteEnable = res_init.InviteEnable;

        Global.Feature = res_init.Feature;
        Global.Feature1 = res_init.Feature1;
        Global.Feature2 = res_init.Feature2;
        Global.Feature3 = res_init.Feature3;
        Global.Feature4 = res_init.Feature4;

        Global.InviteDelay = res_init.InviteDelay;
        Global.DailyEvent = res_init.DailyEvent;

        Global.IsDoneDailyEvent = res_init.IsDoneDailyEvent;

        // Called only after DailyEvent and IsDoneDailyEvent from this response have been copied
        // above.
        Global.InitDailyEvent();

        Global.InitDropEvent();

        Global.PlayerInfo.TreasureData = res_init.TreasureData;

        Global.NextHeartSec = res_init.NextHeartSec;

        // The event end time's month, day and hour drive the activity-list branch below. Its year
        // and minutes are never compared.
        Global.ThankgivigEndTime = NetSendManager.Get.GetTime(res_init.ThankgivigEndTime);
        Debug.Log("Global.ThankgivigEndTime" + Global.ThankgivigEndTime);

        Global.ThankgivingEvent_Item_Count = res_init.ThanksGivingTotalCount;

        // Local clock time. Only its month, day and hour are compared with the event end.
        System.DateTime nowDateTime = System.DateTime.Now.ToLocalTime();
        Debug.Log("DateTime.Now" + nowDateTime);
        Debug.Log("DateTime.Month"+nowDateTime.Month);
        Debug.Log("DateTime.Day"+nowDateTime.Day);
        Debug.Log("DateTime.Hour"+nowDateTime.Hour);

        // On the end date itself, the server's activity lists are kept unless the event ended at
        // or before hour 3 and the local hour is already 3 or later. Example: with an end at
        // 02:00, a local time of 04:15 gives empty lists. With an end at 10:00, a local time of
        // 04:15 keeps the server lists.
        if (nowDateTime.Month == Global.ThankgivigEndTime.Month &&
            nowDateTime.Day == Global.ThankgivigEndTime.Day)
        {
            if (Global.ThankgivigEndTime.Hour <= 3 && nowDateTime.Hour >= 3)
            {
                Global.PlayerInfo.ActivitySumData = new List<Protocol.ActivitySumData>();
                Global.PlayerInfo.ActivityData = new List<Protocol.ActivityData>();
            }
            else
            {
                Global.PlayerInfo.ActivitySumData = res_init.ActivitySumData;
                Global.PlayerInfo.ActivityData = res_init.ActivityData;
            }
        }
        else
        {
            // On any other date, the lists are emptied whenever the end hour is 3 or less, or
            // whenever both hours are 3 or more. The server lists survive only when the end hour
            // is above 3 and the local hour is below 3. Example: with an end at 10:00, a local
            // time of 01:30 keeps them and 05:00 empties them.
            if (Global.ThankgivigEndTime.Hour <= 3 && nowDateTime.Hour >= 3)
            {
                Global.PlayerInfo.ActivitySumData = new List<Protocol.ActivitySumData>();
                Global.PlayerInfo.ActivityData = new List<Protocol.ActivityData>();
            }
            else if (Global.ThankgivigEndTime.Hour <= 3 && nowDateTime.Hour <= 3)
            {
                Global.PlayerInfo.ActivitySumData = new List<Protocol.ActivitySumData>();
                Global.PlayerInfo.ActivityData = new List<Protocol.ActivityData>();
            }
            else if (Global.ThankgivigEndTime.Hour >= 3 && nowDateTime.Hour >= 3)
            {
                Global.PlayerInfo.ActivitySumData = new List<Protocol.ActivitySumData>();
                Global.PlayerInfo.ActivityData = new List<Protocol.ActivityData>();
            }
            else
            {
                Global.PlayerInfo.ActivitySumData = res_init.ActivitySumData;
                Global.PlayerInfo.ActivityData = res_init.ActivityData;
            }
        }

       

        Debug.Log("res_init.Huoyue" + res_init.Huoyue);


        // A null list in the response leaves the stored stage list unchanged instead of clearing
        // it. The same applies to the unlock list below.
        if (null != res_init.StageList)
            Global.PlayerInfo.StageList = res_init.StageList;

        if (null != res_init.UnlockStageList)
            Global.PlayerInfo.UnlockStageList = res_init.UnlockStageList;

        SceneLobby sceneLobby = Global.GetLobbyScene();

        if (null != sceneLobby)
        {
            // Lets the lobby re-evaluate locked systems against the stage lists just stored.
            sceneLobby.updateGameSystemLock();
        }

        // Finds the largest cake count over all reward rows, starting from zero. Example: rows
        // needing 10, 30 and 50 give 50, so a total of 50 or more marks the event finished. With
        // no rows the maximum stays 0, and any count marks it finished.
        List<DBC_ThanksGiving_EventReward> thanksGiving_EventRewardList = DBC_ThanksGiving_EventReward.Select();
        int cake_count = 0;
        foreach (DBC_ThanksGiving_EventReward thanks in thanksGiving_EventRewardList)
        {
            if (thanks.EventCake_Count > cake_count)
            {
                cake_count = thanks.EventCake_Count;
            }
        }

        if (res_init.ThanksGivingTotalCount >= cake_count)
        {
            Global.IsThankgivingFinish = true;
        }
        else
        {
            Global.IsThankgivingFinish = false;
        }

        // The equipped character ID from the init data selects the character attribute. That
        // attribute's Class becomes the selected class.
        Global.AttributeInfo.Selected_Character_Attribute = DBC_Attribute_Char.GetById(res_init.CharInfoData.EquipCharacterID);
        Global.PlayerInfo.EquipSelectCharacterDataID = res_init.CharInfoData.EquipCharacterID;
        Global.PlayerInfo.EquipSelectClass = Global.AttributeInfo.Selected_Character_Attribute.Class;

        // These rebuild the client-side lists from the raw data blocks assigned at the start of
        // this method, so those assignments must stay above these calls.
        Global.PlayerInfo.SetUserInfo();
        Global.PlayerInfo.SetWeaponInfo();
        Global.PlayerInfo.SetArtifactInfo();
        Global.PlayerInfo.SetCharInfo();
        Global.PlayerInfo.SetPetInfo();

        Global.PlayerInfo.InitStoryStage();

        // Continues the login chain. The reply arrives in RecvFriend.
        GameNetSendWrapperManager.Get.SendFriend();
    }

    /// <summary>
    /// Last step of login. After the friend data is refreshed, each friend ID is registered. A
    /// player whose persisted tutorialOver flag is false or missing is sent to the intro frame.
    /// Everyone else has the lobby prepared by the login scene.
    /// </summary>
    public void RecvFriend(Protocol.RES_Friend res_friend)
    {
        //GetFriend 하고 나서 정리된 자료형을 다시 전체 다 갱신
        GameManager.Get.ReflashFriendClientSave();

        // A null or empty friend list skips registration. The refresh above still runs.
        if (null != res_friend.Friends && res_friend.Friends.Count > 0)
        {
            for (int i = 0; i < res_friend.Friends.Count; ++i)
            {
                Global.PlayerInfo.FriendInfo.SetHelloGhostID(res_friend.Friends[i].HelloGhostID, res_friend.Friends[i].HelloGhostID);
            }
        }

        // The default false means that, with no saved flag, the player goes through the intro
        // frame.
        if (!GameDataSerializeManager.GetBool("tutorialOver", false))
        {
            GameFrameManager.Get.ChangeFrame(eFrame.FRAME_CG, eScene.SCENE_LOAD);
        }
        else
        {
            SceneLogin scene_login = Global.GetLoginScene();
            if (null != scene_login)
                scene_login.ReadyLobby();
        }
    }

    /// <summary>
    /// Same friend refresh as RecvFriend, without the login branching. It ends by rebuilding the
    /// rank list instead.
    /// </summary>
    public void RecvFriendRefresh(Protocol.RES_Friend res_friend)
    {
        //GetFriend 하고 나서 정리된 자료형을 다시 전체 다 갱신
        GameManager.Get.ReflashFriendClientSave();

        if (null != res_friend.Friends && res_friend.Friends.Count > 0)
        {
            for (int i = 0; i < res_friend.Friends.Count; ++i)
            {
                Global.PlayerInfo.FriendInfo.SetHelloGhostID(res_friend.Friends[i].HelloGhostID, res_friend.Friends[i].HelloGhostID);
            }
        }

        GamePlayerListManager.Get.RefreshRankData();
    }

    /// <summary>
    /// Stores each friend's high score by ID, then rebuilds the ranks. A null friend list skips
    /// straight to the rebuild.
    /// </summary>
    public void RecvScore(Protocol.RES_Score res_score)
    {
        if (null != res_score.Friends)
        {
            for (int i = 0; i < res_score.Friends.Count; ++i)
            {
                Global.PlayerInfo.SetHighScore(res_score.Friends[i].HelloGhostID, res_score.Friends[i].Score);
            }
        }
        GamePlayerListManager.Get.RefreshRankData();
    }

    /// <summary>
    /// Applies the start-of-stage response, then switches to the game frame. First it logs a mode
    /// event for modes 0 and 2. It then stores the equipped character and pet and the currency
    /// totals. Next it rebuilds the list of store items carried into the stage and resolves the
    /// weapon, character and pet attributes. Last it closes the WebSocket service and increments a
    /// persisted per-user counter of started games.
    /// </summary>
    public void RecvStart(Protocol.RES_Start res_start)
    {
        // Modes 0 and 2 each send a game-mode event whose value embeds the stage number from
        // Global.openLevel. Other modes send no event.
        if (0 == Global.openMode)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("每日寻宝", "第" + Global.openLevel + "关,开始战斗");
            TalkingDataGA.OnEvent("游戏模式", data);
        }
        else if (2 == Global.openMode)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("故事模式", "第" + Global.openLevel + "关,开始战斗");
            TalkingDataGA.OnEvent("游戏模式", data);
        }
        
        bool isChangeEquipCharacter = false;

        // scene_lobby is dereferenced below without a null check, so this handler expects the
        // lobby scene to be loaded when the response arrives.
        SceneLobby scene_lobby = Global.GetLobbyScene();

        int changeEquipCharacterAct = 5005;

        UStageMapItem stageMapItem = scene_lobby.StoryActStageListScript.StageItemList[0].GetComponent<UStageMapItem>();
        int currLevel = Global.getCurStage();
        if (stageMapItem.ChallengeLevel == NewTask.NT_NUM_SCENEEFFECT_LEVEL &&
            Global.getCurStage() == NewTask.NT_NUM_SCENEEFFECT_LEVEL)
        {
        }

        Global.PlayerInfo.CharInfoData.EquipCharacterID = res_start.CharacterID;
        Debug.Log("Global.getCurStage()==================" + Global.getCurStage());
        if (isChangeEquipCharacter)
        {
            NewTask.curChangeEquipCharacterID = Global.PlayerInfo.CharInfoData.EquipCharacterID;
            Global.PlayerInfo.CharInfoData.EquipCharacterID = NewTask.objChangeEquipCharacterID;
            NewTask.isChangeEquipCharacterTalk = true;
        }

        Global.PlayerInfo.PetInfoData.EquipPetID = res_start.PetID;
        Global.PlayerInfo.UserInfoData.Crystal = res_start.Crystal;
        Global.PlayerInfo.UserInfoData.Heart = res_start.Heart;
        Global.PlayerInfo.UserInfoData.Gold = res_start.Gold;

        Global.PlayerInfo.UserInfoData.relayList = res_start.relayList;
        // relayNum restarts at 0 with each new relay list.
        Global.PlayerInfo.UserInfoData.relayNum = 0;
        // Cleared first so items from an earlier stage do not carry over. Each check below adds at
        // most one entry with Count 1.
        Global.AttributeInfo.EquipStoreItems.Clear();
        // Store table rows 1 to 6 are checked in this order: call friend, magnetic, special, HP,
        // fence-up, attack. Call friend is tested by its item count, the others by their Use_
        // values. A missing table row just skips its entry.
        if (res_start.ItemCount_CallFriend > 0)
        {
            DBC_Attribute_StoreItem attribute = DBC_Attribute_StoreItem.GetById(1);
            if (null != attribute)
            {
                EquipItemAttribute equipItemAttribute = new EquipItemAttribute();
                equipItemAttribute.Attribute = attribute;
                equipItemAttribute.Count = 1;

                Global.AttributeInfo.EquipStoreItems.Add(equipItemAttribute);
            }
        }

        if (res_start.Use_Magnetic > 0)
        {
            DBC_Attribute_StoreItem attribute = DBC_Attribute_StoreItem.GetById(2);
            if (null != attribute)
            {
                EquipItemAttribute equipItemAttribute = new EquipItemAttribute();
                equipItemAttribute.Attribute = attribute;
                equipItemAttribute.Count = 1;
                Global.AttributeInfo.EquipStoreItems.Add(equipItemAttribute);
            }
        }

        if (res_start.Use_Special > 0)
        {
            DBC_Attribute_StoreItem attribute = DBC_Attribute_StoreItem.GetById(3);
            if (null != attribute)
            {
                EquipItemAttribute equipItemAttribute = new EquipItemAttribute();
                equipItemAttribute.Attribute = attribute;
                equipItemAttribute.Count = 1;
                Global.AttributeInfo.EquipStoreItems.Add(equipItemAttribute);
            }
        }

        if (res_start.Use_HP > 0)
        {
            DBC_Attribute_StoreItem attribute = DBC_Attribute_StoreItem.GetById(4);
            if (null != attribute)
            {
                EquipItemAttribute equipItemAttribute = new EquipItemAttribute();
                equipItemAttribute.Attribute = attribute;
                equipItemAttribute.Count = 1;
                Global.AttributeInfo.EquipStoreItems.Add(equipItemAttribute);
            }
        }

        if (res_start.Use_FenceUp > 0)
        {
            DBC_Attribute_StoreItem attribute = DBC_Attribute_StoreItem.GetById(5);
            if (null != attribute)
            {
                EquipItemAttribute equipItemAttribute = new EquipItemAttribute();
                equipItemAttribute.Attribute = attribute;
                equipItemAttribute.Count = 1;
                Global.AttributeInfo.EquipStoreItems.Add(equipItemAttribute);
            }
        }

        if (res_start.Use_Atk > 0)
        {
            DBC_Attribute_StoreItem attribute = DBC_Attribute_StoreItem.GetById(6);
            if (null != attribute)
            {
                EquipItemAttribute equipItemAttribute = new EquipItemAttribute();
                equipItemAttribute.Attribute = attribute;
                equipItemAttribute.Count = 1;
                Global.AttributeInfo.EquipStoreItems.Add(equipItemAttribute);
            }
        }

        // Item counts are copied after the carried-item list is built. The list above reads only
        // the response, not these stored counts.
        Global.PlayerInfo.UserInfoData.ItemCount_CallFriend = res_start.ItemCount_CallFriend;
        Global.PlayerInfo.UserInfoData.ItemCount_HP = res_start.ItemCount_HP;
        Global.PlayerInfo.UserInfoData.ItemCount_FenceUp = res_start.ItemCount_FenceUp;
        Global.PlayerInfo.UserInfoData.ItemCount_Special = res_start.ItemCount_Special;
        Global.PlayerInfo.UserInfoData.ItemCount_Magnetic = res_start.ItemCount_Magnetic;
        Global.PlayerInfo.UserInfoData.ItemCount_Atk = res_start.ItemCount_Atk;

        Global.PlayerInfo.IsGoldCastle = res_start.IsGoldCastle;

        // Attributes are re-read only when a current weapon exists. With none, the previous
        // weapon, character and pet attributes stay as they were.
        ClientWeaponData curData = Global.PlayerInfo.GetCurrentClientWeaponData();
        if (null != curData)
        {
            Global.AttributeInfo.Player_Weapon = curData.AttributeWeapon;

            Global.AttributeInfo.Selected_Character_Attribute = DBC_Attribute_Char.GetById(Global.PlayerInfo.CharInfoData.EquipCharacterID);
            Global.AttributeInfo.Selected_Pet_Attribute = DBC_Attribute_Pet.GetById(Global.PlayerInfo.PetInfoData.EquipPetID);
        }
        if (isChangeEquipCharacter)
        {
            if (curData != null)
            {
                NewTask.curChangeEquipID = Global.PlayerInfo.CharInfoData.EquipCharacterID;
            }

            Global.AttributeInfo.Player_Weapon = DBC_Attribute_Weapon.GetById(NewTask.objChangeEquipID);
            Global.AttributeInfo.Selected_Character_Attribute = DBC_Attribute_Char.GetById(NewTask.objChangeEquipCharacterID);
            Global.AttributeInfo.Selected_Pet_Attribute = DBC_Attribute_Pet.GetById(Global.PlayerInfo.PetInfoData.EquipPetID);
        }

        // Cleared on every start. RecvFinish sets it again at random.
        Global.PlayerInfo.bShowEventStore = false;

        // Requested only after every field above has been stored.
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_GAME, eScene.SCENE_LOAD);

        WebSocketService.GetInstance().Close();

        // Reads the per-user counter with default 0 and writes it back plus one, so the first
        // start stores 1.
        int GameconditionUpgradeCount = GameDataSerializeManager.GetIntUserID("GameConditionUpgradeCount", 0) + 1;
        GameDataSerializeManager.SetIntUserID("GameConditionUpgradeCount", GameconditionUpgradeCount);
    }

    /// <summary>
    /// Handles buying an artifact slot. The crystal cost is logged as old local crystals minus the
    /// new server total. When the slot is not yet in the local list, it is added empty with
    /// artifact 0 and UID 0, and the crystal total is updated. In both branches the top bar and the
    /// lobby equipment view are refreshed.
    /// </summary>
    public void RecvArtifactSlotOpen(Protocol.RES_ArtifactSlotOpen res_artifactslotopen)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();

        data.Add("宝物栏" + res_artifactslotopen.SlotNum, "购买成功");

        TalkingDataGA.OnEvent("钻石消耗", data);
        // Taken before Crystal is overwritten below. Example: 300 crystals locally and 250 in the
        // response log a price of 50.
        TDGAItem.OnPurchase("宝物栏" + res_artifactslotopen.SlotNum, 1, Global.PlayerInfo.UserInfoData.Crystal - res_artifactslotopen.Crystal);
        Protocol.ArtifactSlotData slotData = Global.PlayerInfo.GetArtifactSlotData(res_artifactslotopen.SlotNum);
        if (slotData == null)
        {
            Debug.Log("++++!!!!!");
            Protocol.ArtifactSlotData buyData = new Protocol.ArtifactSlotData();
            buyData.SlotNum = res_artifactslotopen.SlotNum;
            buyData.ArtifactID = 0;
            buyData.UID = 0;

            Global.PlayerInfo.ArtifactInfoData.SlotList.Add(buyData);

            Global.PlayerInfo.UserInfoData.Crystal = res_artifactslotopen.Crystal;
            GameManager.Get.UpdateTopInfo();

            SceneLobby scene_lobby = Global.GetLobbyScene();
            if (null != scene_lobby)
            {
                Debug.Log("-----------------");
                scene_lobby.ServerArtifactEquipUpdate();
            }
        }
        else
        {
            GameManager.Get.UpdateTopInfo();

            SceneLobby scene_lobby = Global.GetLobbyScene();
            if (null != scene_lobby)
            {
                Debug.Log("-----------------");
                scene_lobby.ServerArtifactEquipUpdate();
            }
        }
    }

    /// <summary>
    /// Replaces both the slot list and the artifact list wholesale. Client artifact data is rebuilt
    /// before the lobby redraws the equipment and inventory views.
    /// </summary>
    public void RecvArtifactEquip(Protocol.RES_ArtifactEquip res_artifactequip)
    {
        Global.PlayerInfo.ArtifactInfoData.SlotList = res_artifactequip.SlotList;
        Global.PlayerInfo.ArtifactInfoData.ArtifactDataList = res_artifactequip.ArtifactDataList;

        Global.PlayerInfo.SetArtifactInfo();

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerArtifactEquipUpdate();
            scene_lobby.ServerArtifactInvenUpdate();
        }
    }

    /// <summary>
    /// Mirrors RecvArtifactEquip, using the lists from the unequip response.
    /// </summary>
    public void RecvArtifactUnEquip(Protocol.RES_ArtifactUnEquip res_ArtifactUnEquip)
    {
        Global.PlayerInfo.ArtifactInfoData.SlotList = res_ArtifactUnEquip.SlotList;
        Global.PlayerInfo.ArtifactInfoData.ArtifactDataList = res_ArtifactUnEquip.ArtifactDataList;

        Global.PlayerInfo.SetArtifactInfo();

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerArtifactEquipUpdate();
            scene_lobby.ServerArtifactInvenUpdate();
        }
    }

    /// <summary>
    /// Replaces the weapon list and points the character's server data at the new weapon UID when
    /// that character is known locally. Weapon info is rebuilt before the lobby refreshes its
    /// views.
    /// </summary>
    public void RecvNewWeaponEquip(Protocol.RES_EquipNewWeapon res_weaponequip)
    {
        Global.PlayerInfo.WeaponInfoData.WeaponDetailList = res_weaponequip.WeaponDetailList;
        ClientCharacterData charData = Global.PlayerInfo.GetClientCharacterDataID(res_weaponequip.CharacterID);
        if (null != charData)
        {
            charData.ServerCharData.EquipWeaponDetail = res_weaponequip.WeaponUID;
        }
        Global.PlayerInfo.SetWeaponInfo();

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerWeaponEquipUpdate();
            scene_lobby.ServerWeaponInvenUpdate();
        }
    }

    /// <summary>
    /// Applies a character purchase. The analytics price is old local crystals minus the new total.
    /// The event category is gold when the gold total changed, otherwise crystal. Both comparisons
    /// happen before the totals are overwritten. The character and slot lists are then replaced,
    /// any bundled weapon is added, and weapon and character data are rebuilt before the lobby
    /// shows the purchase.
    /// </summary>
    public void RecvBuyCharacter(Protocol.RES_BuyCharacter res_buycharacter)
    {
        ClientCharacterData charData = Global.PlayerInfo.GetClientCharacterDataID(res_buycharacter.CharacterID);
        Dictionary<string, object> data = new Dictionary<string, object>();
        DBC_Attribute_Char attribute = DBC_Attribute_Char.GetById(Global.PlayerInfo.EquipSelectCharacterDataID);
        data.Add("角色" + attribute.Name, "购买成功");

        int price_rune_cystal = Global.PlayerInfo.UserInfoData.Crystal - res_buycharacter.Crystal;
        TDGAItem.OnPurchase("角色" + attribute.Name, 1, price_rune_cystal);

        // Must stay above the gold assignment below. Otherwise every purchase would be logged as
        // crystal.
        if (Global.PlayerInfo.UserInfoData.Gold != res_buycharacter.Gold)
        {
            TalkingDataGA.OnEvent("金币消耗", data);
        }
        else
        {
            TalkingDataGA.OnEvent("钻石消耗", data);
        }

        Global.PlayerInfo.UserInfoData.Gold = res_buycharacter.Gold;
        Global.PlayerInfo.UserInfoData.Crystal = res_buycharacter.Crystal;

        Global.PlayerInfo.CharInfoData.CharDataList = res_buycharacter.CharDataList;

        Global.PlayerInfo.ArtifactInfoData.SlotList = res_buycharacter.SlotList;

        // Present only when the purchase grants a weapon. Otherwise just the rebuild runs.
        if (null != res_buycharacter.AddWeaponDetail)
        {
            Global.PlayerInfo.AddWeaponData(res_buycharacter.AddWeaponDetail);
        }

        Global.PlayerInfo.SetWeaponInfo();

        GameManager.Get.UpdateTopInfo();

        Global.PlayerInfo.UpdateChar();

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerUpdateCharacter();
            scene_lobby.ServerBuyChar(res_buycharacter.CharacterID);
        }
    }

    /// <summary>
    /// Applies a pet purchase and its bonus rewards. The crystal price is logged before the totals
    /// change, the pet list is replaced, and the bought pet is selected automatically when none is
    /// equipped. Each reward item can add a character, weapon or artifact. Flags record which kinds
    /// arrived, so each inventory grid is rebuilt once after the loop rather than once per item.
    /// </summary>
    public void RecvBuyPet(Protocol.RES_BuyPet res_buypet)
    {
        DBC_Attribute_Pet petAttribute = DBC_Attribute_Pet.GetById(res_buypet.PetID);
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("宠物" + petAttribute.Name, "购买成功");

        int price_rune_cystal = Global.PlayerInfo.UserInfoData.Crystal - res_buypet.Crystal;
        TDGAItem.OnPurchase("宠物" + petAttribute.Name, 1, price_rune_cystal);

        Global.PlayerInfo.UserInfoData.Gold = res_buypet.Gold;
        Global.PlayerInfo.PetInfoData.PetDataList = res_buypet.PetDataList;
        Global.PlayerInfo.UserInfoData.Crystal = res_buypet.Crystal;

        GameManager.Get.UpdateTopInfo();

        Global.PlayerInfo.UpdatePet();

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerUpdatePet();
            scene_lobby.ServerBuyPet(res_buypet.PetID, res_buypet.RewardItems);
        }

        // Sends a select-pet request. RecvSelectPet stores the equipped pet when the reply
        // arrives.
        if (null == Global.PlayerInfo.GetCurrentPet())
        {
            GameNetSendWrapperManager.Get.SendSelectPet(res_buypet.PetID);
        }

        bool characterUpdate = false;
        bool weaponUpdate = false;
        bool artifactUpdate = false;
        // RewardItems is read here without a null check, so the response is expected to carry a
        // list, even an empty one.
        for (int i = 0; i < res_buypet.RewardItems.Count; ++i)
        {
            if (null != res_buypet.RewardItems[i].RewardCharacterData)
            {
                Global.PlayerInfo.AddCharecter(res_buypet.RewardItems[i].RewardCharacterId, res_buypet.RewardItems[i].RewardCharacterData);
                characterUpdate = true;
            }
            if (null != res_buypet.RewardItems[i].RewardWeaponDetail)
            {
                Global.PlayerInfo.AddWeaponData(res_buypet.RewardItems[i].RewardWeaponDetail);
                weaponUpdate = true;
            }
            if (null != res_buypet.RewardItems[i].RewardArtifactData)
            {
                Global.PlayerInfo.AddArtifactData(res_buypet.RewardItems[i].RewardArtifactData);
                artifactUpdate = true;
            }

            if (null != res_buypet.RewardItems[i].ArtifactSlotData)
            {
                // The slot list is replaced only for the second or third slot reward types. Slot
                // data on any other reward type is ignored.
                if (res_buypet.RewardItems[i].RewardType == Protocol.ItemRewardType.SecondArtifactSlot ||
                    res_buypet.RewardItems[i].RewardType == Protocol.ItemRewardType.ThirdArtifactSlot)
                {
                    Global.PlayerInfo.ArtifactInfoData.SlotList = res_buypet.RewardItems[i].ArtifactSlotData;
                }
            }
        }

        // The reward list is kept in Global.FinishRewards before the popup manager is asked to
        // show.
        Global.FinishRewards = res_buypet.RewardItems;
        PopupManager.Get.ShowPopup();

        // Each rebuild and grid refresh runs only when the loop added that kind of item. Each grid
        // is refreshed only when its panel and inner script exist.
        if (characterUpdate)
        {
            Global.PlayerInfo.UpdateChar();
            if (null != scene_lobby && null != scene_lobby.CharacterListPanelScript.CharacterListSelectScript)
            {
                scene_lobby.CharacterListPanelScript.CharacterListSelectScript.CharacterListSelectListBoxInfo.GetGridHelper().RefreshAll();
            }
        }

        if (weaponUpdate)
        {
            Global.PlayerInfo.SetWeaponInfo();
            if (null != scene_lobby && null != scene_lobby.CharacterListPanelScript.WeaponScript && null != scene_lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript)
            {
                scene_lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript.WeaponInvenListBox.GetGridHelper().RefreshAll();
            }
        }

        if (artifactUpdate)
        {
            Global.PlayerInfo.SetArtifactInfo();
            if (null != scene_lobby && null != scene_lobby.CharacterListPanelScript.SymbolScript && null != scene_lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript)
            {
                scene_lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript.SymbolInvenListBox.GetGridHelper().RefreshAll();
            }
        }
    }

    /// <summary>
    /// Tells a premium summon from a normal one only by whether the crystal total changed. A change
    /// logs a crystal event plus the price; no change logs a gold event. Example: 500 to 200
    /// crystals counts as premium with a price of 300.
    /// </summary>
    public void RecvBuyArtifact(Protocol.RES_BuyArtifact res_buyartifact)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();

        int price_rune_cystal = Global.PlayerInfo.UserInfoData.Crystal - res_buyartifact.Crystal;


        if (Global.PlayerInfo.UserInfoData.Crystal != res_buyartifact.Crystal)
        {
            data.Add("宝物高级召唤", "购买成功");
            TalkingDataGA.OnEvent("钻石消耗", data);
            TDGAItem.OnPurchase("宝物高级召唤", 1, price_rune_cystal);
        }
        else
        {
            data.Add("宝物普通召唤", "购买成功");
            TalkingDataGA.OnEvent("金币消耗", data);
        }


        // After logging, the currencies, tickets and artifact list all come from the response.
        // Artifact data is rebuilt before the lobby shows the drawn artifact.
        Global.PlayerInfo.UserInfoData.Crystal = res_buyartifact.Crystal;
        Global.PlayerInfo.UserInfoData.Gold = res_buyartifact.Gold;
        Global.PlayerInfo.UserInfoData.NormalArtifactTicket = res_buyartifact.NormalArtifactTicket;
        Global.PlayerInfo.UserInfoData.RareArtifactTicket = res_buyartifact.RareArtifactTicket;
        Global.PlayerInfo.ArtifactInfoData.ArtifactDataList = res_buyartifact.ArtifactDataList;

        Global.PlayerInfo.SetArtifactInfo();
        GameManager.Get.UpdateTopInfo();

        SceneLobby sceneLobby = Global.GetLobbyScene();

        if (null != sceneLobby)
        {
            sceneLobby.OnServerResultSymbolRecall(res_buyartifact.ArtifactID);
            if (null != sceneLobby.CharacterListPanelScript.SymbolScript)
            {
                sceneLobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript.SetInfo();
            }
        }
    }

    /// <summary>
    /// Weapon version of RecvBuyArtifact, with the same rule: a changed crystal total means the
    /// premium draw. The full weapon list replaces the local one, while the lobby's result display
    /// receives only the drawn weapons.
    /// </summary>
    public void RecvBuyNewWeapon(Protocol.RES_BuyNewWeapon res_buyweapon)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();

        int price_rune_cystal = Global.PlayerInfo.UserInfoData.Crystal - res_buyweapon.Crystal;

        if (Global.PlayerInfo.UserInfoData.Crystal != res_buyweapon.Crystal)
        {
            data.Add("武器高级召唤", "购买成功");
            TalkingDataGA.OnEvent("钻石消耗", data);
            TDGAItem.OnPurchase("武器高级召唤", 1, price_rune_cystal);
        }
        else
        {
            data.Add("武器普通召唤", "购买成功");
            TalkingDataGA.OnEvent("金币消耗", data);
        }

        Global.PlayerInfo.UserInfoData.Crystal = res_buyweapon.Crystal;
        Global.PlayerInfo.UserInfoData.Gold = res_buyweapon.Gold;
        Global.PlayerInfo.WeaponInfoData.WeaponDetailList = res_buyweapon.AllWeaponDeatilList;
        Global.PlayerInfo.UserInfoData.NormalWeaponTicket = res_buyweapon.NormalWeaponTicket;
        Global.PlayerInfo.UserInfoData.RareWeaponTicket = res_buyweapon.RareWeaponTicket;
        Global.PlayerInfo.SetWeaponInfo();
        GameManager.Get.UpdateTopInfo();


        SceneLobby sceneLobby = Global.GetLobbyScene();

        if (null != sceneLobby)
        {
            sceneLobby.OnServerResultNewWeaponRecall(res_buyweapon.LotteryWeaponDetailList);
            if (null != sceneLobby.CharacterListPanelScript.WeaponScript)
            {
                sceneLobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript.SetInfo();
            }
        }
    }

    /// <summary>
    /// Applies an artifact enchant. It stores the currencies, tickets and artifact list and
    /// rebuilds artifact data. It then passes the success flag, ticket flag, reward artifact and
    /// point change to the lobby's result view.
    /// </summary>
    public void RecvArtifactEnchant(Protocol.RES_ArtifactEnchant res_artifactinchant)
    {
        Global.PlayerInfo.UserInfoData.Crystal = res_artifactinchant.Crystal;
        Global.PlayerInfo.UserInfoData.Gold = res_artifactinchant.Gold;
        Global.PlayerInfo.UserInfoData.NormalArtifactTicket = res_artifactinchant.NormalArtifactTicket;
        Global.PlayerInfo.UserInfoData.RareArtifactTicket = res_artifactinchant.RareArtifactTicket;
        Global.PlayerInfo.ArtifactInfoData.ArtifactDataList = res_artifactinchant.ArtifactDataList;

        Global.PlayerInfo.SetArtifactInfo();
        GameManager.Get.UpdateTopInfo();

        // prevOopsPoint holds the points gained: the new server value minus the old local one.
        // Example: 120 to 150 gives 30. It must be taken before the local value is overwritten on
        // the next line.
        int prevOopsPoint = res_artifactinchant.OopsPoint - Global.PlayerInfo.UserInfoData.OopsPoint;
        Global.PlayerInfo.UserInfoData.OopsPoint = res_artifactinchant.OopsPoint;

        SceneLobby scene_lobby = Global.GetLobbyScene();

        if (null != scene_lobby)
        {
            // The artifact inventory list is repositioned using the current page count before the
            // enchant result is shown.
            scene_lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript.SymbolInvenListBox.ChangeItemPosition(0, Global.PlayerInfo.GetSymbolInvenPageCount());
            scene_lobby.OnServerResultSymboInchant(res_artifactinchant.IsSuccess, res_artifactinchant.IsSendTicket, res_artifactinchant.RewardArtifactID, prevOopsPoint);
        }
    }

    /// <summary>
    /// Weapon enchant. It logs a gold event, stores gold and the weapon list, then rebuilds
    /// character and weapon data. The lobby then updates the enchant result, artifact inventory and
    /// pet views.
    /// </summary>
    public void RecvNewWeaponEnchant(Protocol.RES_NewWeaponEnchant res_weaponinchant)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("武器强化", "购买");
        TalkingDataGA.OnEvent("金币消耗", data);

        Global.PlayerInfo.UserInfoData.Gold = res_weaponinchant.Gold;
        Global.PlayerInfo.WeaponInfoData.WeaponDetailList = res_weaponinchant.WeaponDetailList;

        Global.PlayerInfo.UpdateChar();

        Global.PlayerInfo.SetWeaponInfo();
        GameManager.Get.UpdateTopInfo();

        SceneLobby scene_lobby = Global.GetLobbyScene();

        if (null != scene_lobby)
        {
            scene_lobby.OnServerResultNewWeaponinchant(res_weaponinchant.ResultWeapon);
            scene_lobby.ServerArtifactInvenUpdate();
            scene_lobby.ServerUpdatePet();
        }
    }

    /// <summary>
    /// Artifact version of RecvNewWeaponEnchant. The response's WeaponDetailList is stored as the
    /// artifact list, and its ResultWeapon goes to the artifact result view.
    /// </summary>
    public void RecvNewWeaponEnchant1(Protocol.RES_NewSymbulEnchant res_weaponinchant)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("宝物强化", "购买");
        TalkingDataGA.OnEvent("金币消耗", data);

        Global.PlayerInfo.UserInfoData.Gold = res_weaponinchant.Gold;
        Global.PlayerInfo.ArtifactInfoData.ArtifactDataList = res_weaponinchant.WeaponDetailList;

        Global.PlayerInfo.UpdateChar();

        Global.PlayerInfo.SetArtifactInfo();
        GameManager.Get.UpdateTopInfo();

        SceneLobby scene_lobby = Global.GetLobbyScene();

        if (null != scene_lobby)
        {
            scene_lobby.OnServerResultNewSymbolRecall(res_weaponinchant.ResultWeapon);
            scene_lobby.ServerArtifactInvenUpdate();
            scene_lobby.ServerUpdatePet();
        }
    }

    /// <summary>
    /// Applies a character upgrade. The whole character block and the slot list are replaced, and
    /// any reward artifact is added. The log label depends on how far the ID moved. A step of
    /// exactly 1 counts as a single upgrade and logs a price; any other step gets the five-level
    /// label with no price. Example: 101 to 102 logs a single upgrade, and 101 to 106 logs the
    /// five-level label.
    /// </summary>
    public void RecvUpgradeCharacter(Protocol.RES_UpgradeCharacter res_upgradecharacter)
    {
        Global.PlayerInfo.CharInfoData = res_upgradecharacter.InfoData;
        Global.PlayerInfo.ArtifactInfoData.SlotList = res_upgradecharacter.SlotList;

        if (null != res_upgradecharacter.RewardArtifact)
        {
            Global.PlayerInfo.AddArtifactData(res_upgradecharacter.RewardArtifact);
            Global.PlayerInfo.SetArtifactInfo();
        }

        Dictionary<string, object> data = new Dictionary<string, object>();
        // Taken before Crystal is overwritten further down.
        int price_rune_cystal = Global.PlayerInfo.UserInfoData.Crystal - res_upgradecharacter.Crystal;
        if (res_upgradecharacter.NewCharID - res_upgradecharacter.OldCharID == 1)
        {
            data.Add("角色升级", "购买成功");
            TDGAItem.OnPurchase("角色升级", 1, price_rune_cystal);
        }
        else
        {
            data.Add("角色连升5级", "购买成功");
        }

        // Item 3001 marks a gold-paid upgrade. Every other item ID is logged as crystal.
        if (res_upgradecharacter.ItemID == 3001)
        {
            TalkingDataGA.OnEvent("金币消耗", data);
        }
        else
        {
            TalkingDataGA.OnEvent("钻石消耗", data);
        }

        Global.PlayerInfo.UpdateChar();

        Global.PlayerInfo.UserInfoData.Gold = res_upgradecharacter.Gold;
        Global.PlayerInfo.UserInfoData.Crystal = res_upgradecharacter.Crystal;

        GameManager.Get.UpdateTopInfo();

        // Re-read because the replaced character block may hold a different equipped character ID.
        Global.AttributeInfo.Selected_Character_Attribute = DBC_Attribute_Char.GetById(Global.PlayerInfo.CharInfoData.EquipCharacterID);
        Global.PlayerInfo.EquipSelectCharacterDataID = Global.PlayerInfo.CharInfoData.EquipCharacterID;
        Global.PlayerInfo.SetEquipSelectClass(Global.AttributeInfo.Selected_Character_Attribute.Class);

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            if (null != res_upgradecharacter.RewardArtifact)
            {
                if (null != scene_lobby.CharacterListPanelScript.SymbolScript && null != scene_lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript)
                {
                    scene_lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript.RefreshAll();
                }
            }
            scene_lobby.ServerUpdateRune();
            scene_lobby.ServerUpdateCharacter();
            // When the old and new IDs are equal, ServerUpgradeChar is not called. The rune and
            // character refreshes above still run.
            if (res_upgradecharacter.OldCharID != res_upgradecharacter.NewCharID)
            {
                scene_lobby.ServerUpgradeChar(res_upgradecharacter.NewCharID, res_upgradecharacter.RewardArtifact);
            }
        }
    }

    /// <summary>
    /// Pet version of RecvUpgradeCharacter, with the same 1-step test and the same 3001 gold rule.
    /// The price is taken before Crystal is overwritten, and the pet attribute is re-read from the
    /// replaced pet block.
    /// </summary>
    public void RecvUpgradePet(Protocol.RES_UpgradePet res_upgradepet)
    {
        Global.PlayerInfo.PetInfoData = res_upgradepet.InfoData;

        Dictionary<string, object> data = new Dictionary<string, object>();
        int price_rune_cystal = Global.PlayerInfo.UserInfoData.Crystal - res_upgradepet.Crystal;
        Global.PlayerInfo.UpdatePet();

        Global.PlayerInfo.UserInfoData.Gold = res_upgradepet.Gold;
        Global.PlayerInfo.UserInfoData.Crystal = res_upgradepet.Crystal;

        GameManager.Get.UpdateTopInfo();

        Global.AttributeInfo.Selected_Pet_Attribute = DBC_Attribute_Pet.GetById(Global.PlayerInfo.PetInfoData.EquipPetID);

        if (res_upgradepet.NewPetID - res_upgradepet.OldPetID == 1)
        {
            data.Add("宠物升级", "购买成功");
            TDGAItem.OnPurchase("宠物升级", 1, price_rune_cystal);
        }
        else
        {
            data.Add("宠物连升5级", "购买成功");
        }

        if (res_upgradepet.ItemID == 3001)
        {
            TalkingDataGA.OnEvent("金币消耗", data);
        }
        else
        {
            TalkingDataGA.OnEvent("钻石消耗", data);
        }
        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerUpdateRune();
            scene_lobby.ServerUpdatePet();
            if (res_upgradepet.OldPetID != res_upgradepet.NewPetID)
            {
                scene_lobby.ServerUpgradePet(res_upgradepet.NewPetID);
            }
        }
    }

    /// <summary>
    /// Stores the newly equipped character, then derives from it the attribute, the selected data
    /// ID, the selected class and the current class. The weapon attribute is re-read afterwards.
    /// When no current weapon is found, the previous weapon attribute stays.
    /// </summary>
    public void RecvSelectCharacter(Protocol.RES_SelectCharacter res_selectcharacter)
    {
        Global.PlayerInfo.CharInfoData.EquipCharacterID = res_selectcharacter.EquipCharacterID;
        Global.AttributeInfo.Selected_Character_Attribute = DBC_Attribute_Char.GetById(Global.PlayerInfo.CharInfoData.EquipCharacterID);
        Global.PlayerInfo.EquipSelectCharacterDataID = Global.PlayerInfo.CharInfoData.EquipCharacterID;
        Global.PlayerInfo.SetEquipSelectClass(Global.AttributeInfo.Selected_Character_Attribute.Class);
        Global.PlayerInfo.CurrentClass = Global.AttributeInfo.Selected_Character_Attribute.Class;

        ClientWeaponData weaponData = Global.PlayerInfo.GetCurrentClientWeaponData();
        if (null != weaponData)
        {
            Global.AttributeInfo.Player_Weapon = weaponData.AttributeWeapon;
        }
        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerChangeCharacter();
        }
    }

    /// <summary>
    /// Stores the equipped pet and looks up its attribute before the lobby is told about the
    /// change.
    /// </summary>
    public void RecvSelectPet(Protocol.RES_SelectPet res_selectpet)
    {
        Global.PlayerInfo.PetInfoData.EquipPetID = res_selectpet.EquipPetID;
        Global.AttributeInfo.Selected_Pet_Attribute = DBC_Attribute_Pet.GetById(Global.PlayerInfo.PetInfoData.EquipPetID);

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerChangePet();
        }
    }

    /// <summary>
    /// Handles buying an in-stage store item. The item's name is found by scanning store table rows
    /// 1 to 6 for a matching ItemID, stopping at the first match. An ID with no match leaves the
    /// analytics data empty. A changed gold total picks a gold event, otherwise crystal. All six
    /// item counts are then taken from the response.
    /// </summary>
    public void RecvBuyStoreItem(Protocol.RES_BuyStoreItem res_storeitem)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        int price_rune_cystal = Global.PlayerInfo.UserInfoData.Crystal - res_storeitem.Crystal;

        for (int i = 1; i < 7; ++i)
        {
            // Each of rows 1 to 6 is expected to exist, because attri_item is used without a null
            // check.
            DBC_Attribute_StoreItem attri_item = DBC_Attribute_StoreItem.GetById(i);

            if (attri_item.ItemID == res_storeitem.ItemID)
            {
                data.Add(attri_item.Name, "购买成功");
                TDGAItem.OnPurchase(attri_item.Name, 1, Convert.ToDouble(price_rune_cystal));
                break;
            }
        }

        if (Global.PlayerInfo.UserInfoData.Gold != res_storeitem.Gold)
        {
            TalkingDataGA.OnEvent("金币消耗", data);
        }
        else
        {
            TalkingDataGA.OnEvent("钻石消耗", data);
        }


        Global.PlayerInfo.UserInfoData.Gold = res_storeitem.Gold;
        Global.PlayerInfo.UserInfoData.Crystal = res_storeitem.Crystal;

        Global.PlayerInfo.UserInfoData.ItemCount_CallFriend = res_storeitem.ItemCount_CallFriend;
        Global.PlayerInfo.UserInfoData.ItemCount_HP = res_storeitem.ItemCount_HP;
        Global.PlayerInfo.UserInfoData.ItemCount_FenceUp = res_storeitem.ItemCount_FenceUp;
        Global.PlayerInfo.UserInfoData.ItemCount_Special = res_storeitem.ItemCount_Special;
        Global.PlayerInfo.UserInfoData.ItemCount_Magnetic = res_storeitem.ItemCount_Magnetic;
        Global.PlayerInfo.UserInfoData.ItemCount_Atk = res_storeitem.ItemCount_Atk;

        GameManager.Get.UpdateTopInfo();

        // The lobby is looked up here by GameObject name rather than through Global.GetLobbyScene.
        GameObject objSceneLobby = GameObject.Find("SceneLobby");
        if (null != objSceneLobby)
        {
            SceneLobby sceneLobby = objSceneLobby.GetComponent<SceneLobby>();
            if (null != sceneLobby)
            {
                sceneLobby.ServerBuyStoreItem();
            }
        }
    }

    /// <summary>
    /// Only the currency totals change locally. The top bar redraws from them.
    /// </summary>
    public void RecvUpgradeAccountAbillity(Protocol.RES_UpgradeAccountAbillity res_abillity)
    {
        Global.PlayerInfo.UserInfoData.Gold = res_abillity.Gold;
        Global.PlayerInfo.UserInfoData.Crystal = res_abillity.Crystal;

        GameManager.Get.UpdateTopInfo();
    }

    /// <summary>
    /// Hands the detail response to the lobby unchanged, if a lobby is loaded.
    /// </summary>
    public void RecvUserDetail(Protocol.RES_UserDetail res_userdetail)
    {
        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerUserDetail(res_userdetail);
        }
    }




    /// <summary>
    /// The box state is written to a static field on UMapBoxJL before its object is activated, so
    /// setState reads the new state.
    /// </summary>
    public void RecvOpenBox(Protocol.RES_TreasureBoxOpen res_tick)
    {
        UMapBoxJL.state = res_tick.TreasureBoxState;

        Global.SetUIActive(UMapBoxJL.UMapBoxJLObj.gameObject, true);
        Debug.Log("------------");
        UMapBoxJL.UMapBoxJLObj.setState();
    }

    /// <summary>
    /// Applies the rewards of a chosen treasure box. Each key is an item table ID. Its value is a
    /// JSON object for artifacts and weapons and an integer string for gold and crystal; other item
    /// types are ignored. The box then closes and shows the text for the selected box, whose ID is
    /// 1-based, so box 1 reads index 0. Finally a fresh box query is sent, whose reply lands in
    /// RecvBox.
    /// </summary>
    public void RecvSelectBox(Protocol.RES_TreasureGet res_tick)
    {
        Dictionary<int, string> items = res_tick.Items;

        foreach (KeyValuePair<int, string> par in items)
        {
            DBC_Item item = DBC_Item.GetById(par.Key);
            switch ((Type_Item)item.Item_Type)
            {
                case Type_Item.Artifact:
                    // Newtonsoft.Json deserialises the value into the protocol type. A value that
                    // is not valid JSON for that type throws.
                    Global.PlayerInfo.AcceptArtifact(Newtonsoft.Json.JsonConvert.DeserializeObject<Protocol.ArtifactData>(par.Value), item);
                    break;
                case Type_Item.Gold:
                    // Convert.ToInt32 throws a FormatException when the value is not an integer
                    // string.
                    Global.PlayerInfo.AcceptGold(Convert.ToInt32(par.Value));
                    TDGAVirtualCurrency.OnReward(Convert.ToInt32(par.Value), "星星宝箱领取获得金币");
                    break;
                case Type_Item.Crystal:
                    Global.PlayerInfo.AcceptCrystal(Convert.ToInt32(par.Value));
                    TDGAVirtualCurrency.OnReward(Convert.ToInt32(par.Value), "星星宝箱领取获得钻石");
                    break;
                case Type_Item.Weapon:
                    Global.PlayerInfo.AcceptWeapon(Newtonsoft.Json.JsonConvert.DeserializeObject<Protocol.WeaponDetail>(par.Value));
                    break;
                default:
                    break;
            }

        }
        UMapBoxJL.UMapBoxJLObj.CloseMe();
        UCommonMessageBoxTypeA.Get.SendMsg((UMapBoxJL.UMapBoxJLObj.jianglistr[UMapBoxJL.UMapBoxJLObj.SendSelectBoxId - 1]), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);

        //查询宝箱信息
        Protocol.REQ_TreasureBox reqBox = new Protocol.REQ_TreasureBox();
        NetSendManager.Get.Send_Box(reqBox);

    }

    /// <summary>
    /// Stores the box state and opens the lobby view that matches Global.openMode. Modes 0 and 1
    /// press the two dungeon buttons, and mode 2 opens the story act list. Any other mode, or no
    /// loaded lobby, just stores the state.
    /// </summary>
    public void RecvBox(Protocol.RES_TreasureBox res_tick)
    {
        Global.BoxData = res_tick.TreasureBoxState;

        SceneLobby scene_lobby = Global.GetLobbyScene();

        if (null != scene_lobby)
        {
            if (Global.openMode == 0) //每日寻宝
            {
                scene_lobby.RuneHoldScript.OnDayofWeekDungeonButton();
            }
            else if (Global.openMode == 1)
            {
                scene_lobby.RuneHoldScript.OnStoryDungeonButton();
            }
            //故事模式
            else if (Global.openMode == 2)
            {
                int stroy = 16;
                // The first world row whose SpawnTableType is 16 becomes the current act.
                DBC_Attribute_World item = DBC_Attribute_World.First(x => x.SpawnTableType == stroy);
                Global.PlayerInfo.CurrentAct = item.ID;
                // Raises the persisted tutorial step to 2 but never lowers a step that is already
                // higher.
                if (GameDataSerializeManager.GetIntUserID("TutorialStateStep", 0) < 2)
                {
                    GameDataSerializeManager.SetIntUserID("TutorialStateStep", 2);
                }
                scene_lobby.OpenStoryActStageList();
            }
        }
    }

    /// <summary>
    /// Periodic tick. It stores hearts and daily event state, restarts the lobby heart timer,
    /// updates the daily event panel and refreshes the common lobby's top bar.
    /// </summary>
    public void RecvTick(Protocol.RES_Tick res_tick)
    {
        Global.PlayerInfo.UserInfoData.Heart = res_tick.Heart;

        Global.DailyEvent = res_tick.DailyEvent;
        Global.IsDoneDailyEvent = res_tick.IsDoneDailyEvent;

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            // The server countdown is used when it is positive. Zero or below falls back to the
            // full HeartSendDelay.
            if (res_tick.NextHeartSec > 0)
            {
                scene_lobby.ServerHeartTick(res_tick.NextHeartSec);
            }
            else
            {
                scene_lobby.ServerHeartTick(Global.HeartSendDelay);
            }
            if (null != scene_lobby.CharacterStatePanelScript)
            {
                scene_lobby.CharacterStatePanelScript.UpdateDailyEvnet();
            }
        }

        SceneLobbyCommon scene_common = Global.GetLobbyCommonScene();
        if (null != scene_common)
        {
            scene_common.UpdateTopInfo();
        }
    }

    /// <summary>
    /// Applies the end-of-stage result. Item counts and currencies are copied from the response.
    /// Rune gains are computed as new minus old before the rune totals are overwritten. Event state
    /// and stage completion are stored, reward items are added with persisted new-item flags, and
    /// client data is rebuilt. GameClearManager receives the score, gold and first-clear flag only
    /// when rankChangeInfo is null and the game frame is current.
    /// </summary>
    public void RecvFinish(Protocol.RES_Finish res_finish)
    {
        // The saved result is cleared first, before any field from this response is applied.
        Global.Result.ClearSaveResult();

        Global.PlayerInfo.UserInfoData.ItemCount_CallFriend = res_finish.ItemCount_CallFriend;
        Global.PlayerInfo.UserInfoData.ItemCount_HP = res_finish.ItemCount_HP;
        Global.PlayerInfo.UserInfoData.ItemCount_FenceUp = res_finish.ItemCount_FenceUp;
        Global.PlayerInfo.UserInfoData.ItemCount_Special = res_finish.ItemCount_Special;
        Global.PlayerInfo.UserInfoData.ItemCount_Magnetic = res_finish.ItemCount_Magnetic;
        Global.PlayerInfo.UserInfoData.ItemCount_Atk = res_finish.ItemCount_Atk;

        Global.PlayerInfo.UserInfoData.Heart = res_finish.GameLastFinishInfo.Heart;
        Global.PlayerInfo.UserInfoData.Gold = res_finish.GameLastFinishInfo.Gold;
        Global.PlayerInfo.UserInfoData.Crystal = res_finish.GameLastFinishInfo.Crystal;
        Global.PlayerInfo.UserInfoData.HighScoreCharacter = res_finish.GameLastFinishInfo.HighScoreCharacter;

        // Example: 40 blue runes locally and 55 in the response give AddBlueRune 15. These lines
        // must stay above the total assignments below, or every gain reads 0.
        Global.PlayerInfo.AddBlueRune = res_finish.BlueRune - Global.PlayerInfo.UserInfoData.BlueRune;
        Global.PlayerInfo.AddRedRune = res_finish.RedRune - Global.PlayerInfo.UserInfoData.RedRune;
        Global.PlayerInfo.AddGreenRune = res_finish.GreenRune - Global.PlayerInfo.UserInfoData.GreenRune;
        Global.PlayerInfo.AddPurpleRune = res_finish.PurpleRune - Global.PlayerInfo.UserInfoData.PurpleRune;
        Global.PlayerInfo.AddGreyRune = res_finish.GreyRune - Global.PlayerInfo.UserInfoData.GreyRune;
        Global.PlayerInfo.AddGoldRune = res_finish.GoldRune - Global.PlayerInfo.UserInfoData.GoldRune;

        Global.PlayerInfo.UserInfoData.BlueRune = res_finish.BlueRune;
        Global.PlayerInfo.UserInfoData.RedRune = res_finish.RedRune;
        Global.PlayerInfo.UserInfoData.GreenRune = res_finish.GreenRune;
        Global.PlayerInfo.UserInfoData.PurpleRune = res_finish.PurpleRune;
        Global.PlayerInfo.UserInfoData.GreyRune = res_finish.GreyRune;
        Global.PlayerInfo.UserInfoData.GoldRune = res_finish.GoldRune;

        Global.PlayerInfo.UserInfoData.RuneTicket = res_finish.RuneTicket;
        Global.PlayerInfo.UserInfoData.NormalArtifactTicket = res_finish.NormalArtifactTicket;
        Global.PlayerInfo.UserInfoData.RareArtifactTicket = res_finish.RareArtifactTicket;
        Global.PlayerInfo.UserInfoData.NormalWeaponTicket = res_finish.NormalWeaponTicket;
        Global.PlayerInfo.UserInfoData.RareWeaponTicket = res_finish.RareWeaponTicket;

        Global.PlayerInfo.StageComplete = res_finish.IsStageComplete;

        Global.DailyEvent = res_finish.DailyEvent;
        Global.IsDoneDailyEvent = res_finish.IsDoneDailyEvent;
        Global.DailyEventList = res_finish.DailyEventList;

        Global.extraDropType = res_finish.extraDropType;
        Global.extraDropId = res_finish.extraDropId;
        Global.rankChangeInfo = res_finish.rankChangeInfo;

        Global.ThankgivingEvent_Item_Count = res_finish.TotalThanksGivingCount;

        // Same largest-cake-count test as in RecvInit, run only while the event is active.
        if (Global.IsThankgivingEvent)
        {
            List<DBC_ThanksGiving_EventReward> thanksGiving_EventRewardList = DBC_ThanksGiving_EventReward.Select();
            int cake_count = 0;
            foreach (DBC_ThanksGiving_EventReward thanks in thanksGiving_EventRewardList)
            {
                if (thanks.EventCake_Count > cake_count)
                {
                    cake_count = thanks.EventCake_Count;
                }
            }
            if (res_finish.TotalThanksGivingCount >= cake_count)
            {
                Global.IsThankgivingFinish = true;
            }
            else
            {
                Global.IsThankgivingFinish = false;
            }
        }
        bool sucessJL = false; //斗魂检测是否完成

        // sucessJL becomes true only on the first clear of the current stage, when the stage is
        // added to StageList with its high score. Replays of a listed stage leave it false.
        if (res_finish.IsStageComplete)
        {
            if (Global.PlayerInfo.StageList.Find(d => d.StageID == Global.PlayerInfo.CurrentStageID) == null)
            {
                Protocol.StageData data = new Protocol.StageData();
                data.StageID = Global.PlayerInfo.CurrentStageID;
                data.Score = res_finish.GameLastFinishInfo.HighScore;
                Global.PlayerInfo.StageList.Add(data);

                sucessJL = true;
            }

            // Records the cleared stage ID under a per-act key, for example SuccessStage_3 for act
            // 3, replacing the earlier value.
            string openStep = string.Format("SuccessStage_{0}", Global.PlayerInfo.CurrentAct);
            GameDataSerializeManager.SetIntUserID(openStep, Global.PlayerInfo.CurrentStageID);
            Global.PlayerInfo.bShowBeginerSetStore = false;
        }
        else
        {
            Global.PlayerInfo.bShowBeginerSetStore = true;
        }

        // Random.Range with int arguments excludes the maximum, so ran is 0 or 1 and each store
        // choice has an even chance.
        int ran = UnityEngine.Random.Range(0, 2);
        //如果获得数大于1那么商店显示右下角的那个挑战礼包，否则为左上角的礼包
        if (ran > 0)
        {
            Global.PlayerInfo.bShowEventStore = true;
        }
        else
        {
            Global.PlayerInfo.bShowEventStore = false;
        }

        // A reward may carry several kinds at once. Every kind present is added and its persisted
        // new-item flag set. A non-empty slot list replaces the local one, and the last such
        // reward wins.
        foreach (Protocol.RewardItem data in res_finish.RewardItems)
        {
            // A character is added only when both a nonzero ID and its data are present.
            if (data.RewardCharacterId != 0 && data.RewardCharacterData != null)
            {
                GameDataSerializeManager.SetBoolUserID("NewCharacter", true);
                Global.PlayerInfo.AddCharecter(data.RewardCharacterId, data.RewardCharacterData);
            }

            if (null != data.RewardWeaponDetail)
            {
                GameDataSerializeManager.SetBoolUserID("NewWeapon", true);
                Global.PlayerInfo.AddWeaponData(data.RewardWeaponDetail);
            }

            if (null != data.RewardArtifactData)
            {
                GameDataSerializeManager.SetBoolUserID("NewAritfact", true);
                Global.PlayerInfo.AddArtifactData(data.RewardArtifactData);
            }

            if (null != data.ArtifactSlotData && data.ArtifactSlotData.Count > 0)
            {
                Global.PlayerInfo.ArtifactInfoData.SlotList = data.ArtifactSlotData;
            }
        }

        // Rebuilt once, after every reward has been added. The weapon class refresh runs last, for
        // the selected class.
        Global.PlayerInfo.UpdateChar();

        Global.PlayerInfo.SetArtifactInfo();
        Global.PlayerInfo.SetWeaponInfo();
        Global.PlayerInfo.UpdateWeaponClass(Global.PlayerInfo.EquipSelectClass);

        Global.FinishRewards = res_finish.RewardItems;

        // When rank change info is present, no finish call is made here, whether or not the game
        // scene exists.
        if (null != res_finish.rankChangeInfo)
        {
            if (GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_GAME)
            {
                SceneGame scene_game = Global.GetSceneGame();
                if (null == scene_game)
                {
                    return;
                }
            }
        }
        else
        {
            if (GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_GAME)
            {
                GameClearManager.Get.Recv_GameFinish(res_finish.AddScore, res_finish.AddGold, sucessJL);
            }
        }
    }

    /// <summary>
    /// Applies a paid product purchase. It stores the currency totals and rune tickets and consumes
    /// the product by store ID. For a gift to a friend, it stamps that friend's gift time with now
    /// and shows a message naming them. For a purchase for oneself, it lists up to three items from
    /// the store row and registers RecvBuyConfirm as the message box callback. SendErrorPurchse and
    /// the top bar update follow in both cases.
    /// </summary>
    public void RecvBuyCrystal(Protocol.RES_BuyCrystal res_buycrystal)
    {
        Global.PlayerInfo.UserInfoData.Crystal = res_buycrystal.Crystal;

        Global.PlayerInfo.UserInfoData.Gold = res_buycrystal.Gold;
        Global.PlayerInfo.UserInfoData.Heart = res_buycrystal.Heart;
        Global.PlayerInfo.UserInfoData.RuneTicket = res_buycrystal.Rune_Ticket;

        GameBillingManager.Get.ConsumeProduct(res_buycrystal.StoreID);
        DBC_Store_List storeItem = DBC_Store_List.GetById(res_buycrystal.StoreID);

        // A non-empty FriendID marks the purchase as a gift to that friend.
        if (!string.IsNullOrEmpty(res_buycrystal.FriendID))
        {
            int msg_type = (int)Kakao.MessageType.GIFT;
            DBC_Message_KaKao kakaoData = DBC_Message_KaKao.First(d => d.KakaoMessageType == msg_type);
            string send_msg_text = string.Format(kakaoData.Context, Global.PlayerInfo.GetKakaoNickName());

            ClientFriendData friend = Global.PlayerInfo.GetClientFriendData(res_buycrystal.FriendID);
            if (null != friend)
            {
                // Stamped with the local time only when the friend is known locally.
                friend.GiftTime = System.DateTime.Now;

                if (storeItem != null)
                {
                    string str = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_191), friend.szName);
                    UCommonMessageBoxTypeA.Get.SendMsg(str, UCommonMessageBoxTypeA.eMessageType.Message_OK);
                }
            }
        }
        else if (storeItem != null)
        {
            // Each item ID that resolves in the item table adds its name and count through the
            // weapon text template. Later parts are joined to the earlier ones with ", ". Example:
            // two resolved items give two formatted parts separated by a comma.
            string strGetItem = string.Empty;
            DBC_Item item1 = DBC_Item.GetById(storeItem.ItemID01);
            DBC_Item item2 = DBC_Item.GetById(storeItem.ItemID02);
            DBC_Item item3 = DBC_Item.GetById(storeItem.ItemID03);
            if (null != item1)
            {
                strGetItem = string.Format(Global.GetUITableString(Type_UIText.WEAPON_TEXT_11), item1.Item_Name + " " + storeItem.Count01.ToString());
            }
            if (null != item2)
            {
                strGetItem = strGetItem + ", " + string.Format(Global.GetUITableString(Type_UIText.WEAPON_TEXT_11), item2.Item_Name + " " + storeItem.Count02.ToString());
            }
            if (null != item3)
            {
                strGetItem = strGetItem + ", " + string.Format(Global.GetUITableString(Type_UIText.WEAPON_TEXT_11), item3.Item_Name + " " + storeItem.Count03.ToString());
            }

            string str = string.Format(Global.GetUITableString(Type_UIText.STORE_RESULT_MESSAGE_01), strGetItem);
            UCommonMessageBoxTypeA.Get.SendMsg(str, UCommonMessageBoxTypeA.eMessageType.Message_OK, RecvBuyConfirm);

            // Persisted per user, and set only on the self-purchase path with a known store row.
            GameDataSerializeManager.SetBoolUserID("BuyEventStore", true);
        }

        GameBillingManager.Get.SendErrorPurchse();

        GameManager.Get.UpdateTopInfo();

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerUpdateBuyCrystal();
        }
    }
    /// <summary>
    /// Callback for the purchase message box. It acts only in the game frame, where the clear
    /// screen is told the purchase succeeded. The ok argument is not read.
    /// </summary>
    void RecvBuyConfirm(bool ok)
    {
        if (GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_GAME)
        {
            GameClearManager.Get.OnPurchaseSuccess();
        }
    }
    /// <summary>
    /// Stores gold and crystals and shows the store row's name in the result message when the row
    /// exists.
    /// </summary>
    public void RecvBuyGold(Protocol.RES_BuyGold res_buygold)
    {
        Global.PlayerInfo.UserInfoData.Gold = res_buygold.Gold;
        Global.PlayerInfo.UserInfoData.Crystal = res_buygold.Crystal;


        DBC_Store_List storeItem = DBC_Store_List.GetById(res_buygold.StoreID);
        if (storeItem != null)
        {
            string str = string.Empty;
            str = string.Format(Global.GetUITableString(Type_UIText.STORE_RESULT_MESSAGE_01), storeItem.Name);
            UCommonMessageBoxTypeA.Get.SendMsg(str, UCommonMessageBoxTypeA.eMessageType.Message_OK);
        }

        GameManager.Get.UpdateTopInfo();
    }

    /// <summary>
    /// The price is old minus new crystals, taken before the total is stored. It is logged only
    /// when the store row exists.
    /// </summary>
    public void RecvBuyHeart(Protocol.RES_BuyHeart res_buyheart)
    {
        int price_rune_cystal = Global.PlayerInfo.UserInfoData.Crystal - res_buyheart.Crystal;

        Global.PlayerInfo.UserInfoData.Gold = res_buyheart.Gold;
        Global.PlayerInfo.UserInfoData.Crystal = res_buyheart.Crystal;
        Global.PlayerInfo.UserInfoData.Heart = res_buyheart.Heart;

        DBC_Store_List storeItem = DBC_Store_List.GetById(res_buyheart.StoreID);
        if (storeItem != null)
        {
            string str = string.Empty;
            str = string.Format(Global.GetUITableString(Type_UIText.STORE_RESULT_MESSAGE_01), storeItem.Name);
            UCommonMessageBoxTypeA.Get.SendMsg(str, UCommonMessageBoxTypeA.eMessageType.Message_OK);

            Dictionary<string, object> data = new Dictionary<string, object>();

            data.Add(storeItem.Name, "购买成功");

            TalkingDataGA.OnEvent("钻石消耗", data);
            TDGAItem.OnPurchase(storeItem.Name, 1, Convert.ToDouble(price_rune_cystal));
        }

        GameManager.Get.UpdateTopInfo();
    }

    /// <summary>
    /// Only the currency totals change, followed by a top bar redraw.
    /// </summary>
    public void RecvBuyKey(Protocol.RES_BuyKey res_buykey)
    {
        Global.PlayerInfo.UserInfoData.Gold = res_buykey.Gold;
        Global.PlayerInfo.UserInfoData.Crystal = res_buykey.Crystal;

        GameManager.Get.UpdateTopInfo();
    }

    /// <summary>
    /// Replaces the mail list and sets the count from it, so a null list here throws a
    /// NullReferenceException.
    /// </summary>
    public void RecvMessageList(Protocol.RES_Message res_message)
    {
        Global.PlayerInfo.MessageList = res_message.MessageList;
        Global.PlayerInfo.MessageCount = Global.PlayerInfo.MessageList.Count;
        GameManager.Get.UpdateTopInfo();

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.MailListPanelScript.Init();
        }
    }

    /// <summary>
    /// Updates only the count shown in the top bar. The stored list is untouched.
    /// </summary>
    public void RecvMessageCount(Protocol.RES_MCount res_messageCount)
    {
        Global.PlayerInfo.MessageCount = res_messageCount.MCount;
        GameManager.Get.UpdateTopInfo();
    }

    /// <summary>
    /// Accepts one mail. A nonzero error code shows the matching error table text, or the raw code
    /// when there is no row, and grants nothing. Zero applies the items through AcceptMessage. A
    /// returned mail list replaces the local one and reinitialises the mail panel; without one, the
    /// panel only marks the mail read. Inventory views refresh in either case.
    /// </summary>
    public void RecvMessageAccept(Protocol.RES_Accept res_accept)
    {
        if (res_accept.ErrorCode != 0)
        {
            string msg;
            DBC_Message_Error dbc = DBC_Message_Error.GetById((int)res_accept.ErrorCode);
            if (dbc == null)
            {
                msg = res_accept.ErrorCode.ToString();
            }
            else
            {
                msg = dbc.Context;
            }
            UCommonMessageBoxTypeA.Get.SendMsg(msg, UCommonMessageBoxTypeA.eMessageType.Message_OK);
        }
        else
        {
            AcceptMessage(res_accept);
        }

        if (null != res_accept.MessageList)
        {
            Global.PlayerInfo.MessageList.Clear();
            Global.PlayerInfo.MessageList = res_accept.MessageList;
            Global.PlayerInfo.MessageCount = Global.PlayerInfo.MessageList.Count;
        }

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            if (null != res_accept.MessageList)
            {
                scene_lobby.MailListPanelScript.Init();
            }
            else
            {
                scene_lobby.MailListPanelScript.SetMailRead();
            }
            if (null != scene_lobby.CharacterListPanelScript && null != scene_lobby.CharacterListPanelScript.WeaponScript && null != scene_lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript)
            {
                scene_lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript.SetInfo();
            }
            if (null != scene_lobby.CharacterListPanelScript && null != scene_lobby.CharacterListPanelScript.SymbolScript && null != scene_lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript)
            {
                scene_lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript.SetInfo();
            }
        }

        GameManager.Get.UpdateTopInfo();
    }

    /// <summary>
    /// Accept-all runs one mail at a time, with WaitAllMessageList holding the IDs still pending.
    /// Each reply grants its items on success, replaces the mail list when one is returned and
    /// removes the answered ID. It then sends the next pending ID if any remain. Once none remain,
    /// the lobby deletes the last message and refreshes the inventories and top bar. A nonzero
    /// error code grants nothing, but the chain still continues.
    /// </summary>
    public void RecvMessageAcceptAll(Protocol.RES_Accept res_accept)
    {
        if (res_accept.ErrorCode == 0)
        {
            AcceptMessage(res_accept);
        }

        // Replaced only when both the local list and the returned list exist.
        if (null != Global.PlayerInfo.MessageList && null != res_accept.MessageList)
        {
            Global.PlayerInfo.MessageList.Clear();
            Global.PlayerInfo.MessageList = res_accept.MessageList;
            Global.PlayerInfo.MessageCount = res_accept.MessageList.Count;
            GameManager.Get.UpdateTopInfo();
        }

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.MailListPanelScript.Init();
        }
        List<string> sendList = Global.PlayerInfo.WaitAllMessageList;
        if (sendList != null)
        {
            // List.Remove changes nothing when the ID is absent, so a reply for an ID that was
            // already removed leaves the queue as it is.
            Global.PlayerInfo.WaitAllMessageList.Remove(res_accept.MessageID);

            if (null != scene_lobby)
            {
                scene_lobby.MailListPanelScript.Init();
            }
            // The next request always takes the first remaining ID, so mails are processed in list
            // order.
            if (0 < Global.PlayerInfo.WaitAllMessageList.Count)
            {
                GameNetSendWrapperManager.Get.SendMessageAcceptAll(Global.PlayerInfo.WaitAllMessageList[0], false);
            }
            else if (null != scene_lobby)
            {
                scene_lobby.DeleteMessage(res_accept.MessageID);
                if (null != scene_lobby.CharacterListPanelScript && null != scene_lobby.CharacterListPanelScript.WeaponScript && null != scene_lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript)
                {
                    scene_lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript.SetInfo();
                }
                if (null != scene_lobby.CharacterListPanelScript && null != scene_lobby.CharacterListPanelScript.SymbolScript && null != scene_lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript)
                {
                    scene_lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript.SetInfo();
                }
                // The top bar is updated only when the lobby's RuneHoldScript exists.
                UMapJLManager end = scene_lobby.RuneHoldScript;
                if (null != end)
                {
                    GameManager.Get.UpdateTopInfo();
                }
            }
        }
    }

    /// <summary>
    /// Grants the items attached to mail. Items maps a string key to a dictionary of item table IDs
    /// and values. Each item's table type picks the handler. Pet, artifact and weapon values are
    /// JSON deserialised into protocol objects, and all other listed types are integer amounts.
    /// Types not listed in the switch are ignored.
    /// </summary>
    void AcceptMessage(Protocol.RES_Accept res_accept)
    {
        if (null != res_accept.Items)
        {
            foreach (KeyValuePair<string, Dictionary<int, string>> par in res_accept.Items)
            {
                foreach (KeyValuePair<int, string> data in par.Value)
                {
                    DBC_Item item = DBC_Item.GetById(data.Key);
                    switch ((Type_Item)item.Item_Type)
                    {
                        case Type_Item.Pet:
                            Global.PlayerInfo.AcceptPet(Newtonsoft.Json.JsonConvert.DeserializeObject<Protocol.PetData>(data.Value), item);
                            break;
                        case Type_Item.Artifact:
                            Global.PlayerInfo.AcceptArtifact(Newtonsoft.Json.JsonConvert.DeserializeObject<Protocol.ArtifactData>(data.Value), item);
                            break;
                        case Type_Item.IngameItem:
                            // In-game and store items pass both the amount and the table row.
                            // Plain currency and ticket types below pass only the amount.
                            Global.PlayerInfo.AcceptIngameItem(Convert.ToInt32(data.Value), item);
                            break;
                        case Type_Item.StoreItem:
                            Global.PlayerInfo.AcceptStoreItem(Convert.ToInt32(data.Value), item);
                            break;
                        case Type_Item.Gold:
                            Global.PlayerInfo.AcceptGold(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Crystal:
                            Global.PlayerInfo.AcceptCrystal(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Heart:
                            Global.PlayerInfo.AcceptHeart(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Cash:
                            Global.PlayerInfo.AcceptCash(Convert.ToInt32(data.Value));
                            break;

                        case Type_Item.OopsPoint:
                            Global.PlayerInfo.AcceptOopsPoint(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Rune_Lottery:
                            Global.PlayerInfo.AcceptRune_Lottery(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Normal_Artifact_Summon:
                            Global.PlayerInfo.AcceptNormal_Artifact_Summon(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Rare_Artifact_Summon:
                            Global.PlayerInfo.AcceptRare_Artifact_Summon(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Rune_Red:
                            Global.PlayerInfo.AcceptRune_Red(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Rune_Green:
                            Global.PlayerInfo.AcceptRune_Green(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Rune_Blue:
                            Global.PlayerInfo.AcceptRune_Blue(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Rune_Grey:
                            Global.PlayerInfo.AcceptRune_Grey(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Rune_Purple:
                            Global.PlayerInfo.AcceptRune_Purple(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Rune_Gold:
                            Global.PlayerInfo.AcceptRune_Gold(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Ticket_4Area:
                            Global.PlayerInfo.AcceptTicket_4Area(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Ticket_5Area:
                            Global.PlayerInfo.AcceptTicket_5Area(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.ScoreJewel:
                            Global.PlayerInfo.AcceptScoreJewel(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.DropBomb:
                            Global.PlayerInfo.AcceptDropBomb(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.SpecailBall:
                            Global.PlayerInfo.AcceptSpecailBall(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Weapon:
                            Global.PlayerInfo.AcceptWeapon(Newtonsoft.Json.JsonConvert.DeserializeObject<Protocol.WeaponDetail>(data.Value));
                            break;
                        case Type_Item.Normal_Weapon_Summon:
                            Global.PlayerInfo.AcceptNormal_Weapon_Summon(Convert.ToInt32(data.Value));
                            break;
                        case Type_Item.Rare_Weapon_Summon:
                            Global.PlayerInfo.AcceptRare_Weapon_Summon(Convert.ToInt32(data.Value));
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passes the check-in result to the common lobby, found by object name. It then requests the
    /// mail count, whose reply is handled by RecvMessageCount.
    /// </summary>
    public void RecvCheckIn(Protocol.RES_CheckIn res_checkin)
    {
        GameObject common_lobby = GameObject.Find("SceneLobbyCommon");
        if (null != common_lobby)
        {
            SceneLobbyCommon scene_common = common_lobby.GetComponent<SceneLobbyCommon>();
            if (null != scene_common)
            {
                scene_common.ServerResultCheckIn(res_checkin);
            }
        }

        GameNetSendWrapperManager.Get.SendMessageCount();
    }

    /// <summary>
    /// Stores the call-friend counts and starts two cooldowns from now. The heart cooldown uses the
    /// server's NextHeart, and the invite cooldown uses Global.InviteDelay. The invite panel,
    /// common lobby and store selection are refreshed, then a mail count request goes out.
    /// </summary>
    public void RecvInvite(Protocol.RES_Invite res_invite)
    {
        Global.PlayerInfo.UserInfoData.ItemCount_CallFriend = res_invite.ItemCount_CallFriend;
        Global.PlayerInfo.UserInfoData.FriendCallStack = res_invite.FriendCallStack;
        Global.PlayerInfo.SetHeartSentTime(res_invite.FriendID, res_invite.NextHeart, System.DateTime.Now);
        Global.PlayerInfo.SetInvitedTime(res_invite.FriendID, Global.InviteDelay, System.DateTime.Now);

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            if (null != scene_lobby.FriendInviteListPanelScript)
            {
                scene_lobby.ServerSentList();
                scene_lobby.FriendInviteListPanelScript.SetInfo(res_invite.InviteCount);
            }
        }

        SceneLobbyCommon scene_common = Global.GetLobbyCommonScene();
        if (null != scene_common)
        {
            scene_common.ServerResultInvite(res_invite);
        }
        if (null != scene_lobby)
        {
            if (null != scene_lobby.ReadyStoreScript)
            {
                scene_lobby.ReadyStoreScript.UpdateSelectItem();
            }
        }
        GameNetSendWrapperManager.Get.SendMessageCount();
    }

    /// <summary>
    /// Stores the call-friend counts and starts this friend's heart cooldown from now, using
    /// Global.HeartSendDelay. The sent list and store selection refresh only when the store script
    /// exists.
    /// </summary>
    public void RecvHeart(Protocol.RES_Heart res_heart)
    {
        Global.PlayerInfo.UserInfoData.ItemCount_CallFriend = res_heart.ItemCount_CallFriend;
        Global.PlayerInfo.UserInfoData.FriendCallStack = res_heart.FriendCallStack;

        ClientFriendData data = Global.PlayerInfo.GetClientFriendData(res_heart.FriendID);
        Global.PlayerInfo.SetHeartSentTime(res_heart.FriendID, Global.HeartSendDelay, System.DateTime.Now);

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            if (null != scene_lobby.ReadyStoreScript)
            {
                scene_lobby.ServerSentList();
                scene_lobby.ReadyStoreScript.UpdateSelectItem();
            }
        }
    }

    /// <summary>
    /// Rune lottery. The rune totals are overwritten, and the Add*Rune fields take the drawn
    /// amounts straight from the Lottery fields rather than from a difference, unlike RecvFinish.
    /// </summary>
    public void RecvLotteryRune(Protocol.RES_LotteryRune res_lotteryrune)
    {
        Global.PlayerInfo.UserInfoData.Crystal = res_lotteryrune.Crystal;
        Global.PlayerInfo.UserInfoData.Gold = res_lotteryrune.Gold;
        Global.PlayerInfo.UserInfoData.RuneTicket = res_lotteryrune.RuneTicket;
        Global.PlayerInfo.UserInfoData.BlueRune = res_lotteryrune.BlueRune;
        Global.PlayerInfo.UserInfoData.RedRune = res_lotteryrune.RedRune;
        Global.PlayerInfo.UserInfoData.GreenRune = res_lotteryrune.GreenRune;
        Global.PlayerInfo.UserInfoData.PurpleRune = res_lotteryrune.PurpleRune;
        Global.PlayerInfo.UserInfoData.GreyRune = res_lotteryrune.GreyRune;
        Global.PlayerInfo.UserInfoData.GoldRune = res_lotteryrune.GoldRune;

        Global.PlayerInfo.AddBlueRune = res_lotteryrune.LotteryBlueRune;
        Global.PlayerInfo.AddRedRune = res_lotteryrune.LotteryRedRune;
        Global.PlayerInfo.AddGreenRune = res_lotteryrune.LotteryGreenRune;
        Global.PlayerInfo.AddPurpleRune = res_lotteryrune.LotteryPurpleRune;
        Global.PlayerInfo.AddGreyRune = res_lotteryrune.LotteryGreyRune;
        Global.PlayerInfo.AddGoldRune = res_lotteryrune.LotteryGoldRune;

        GameManager.Get.UpdateTopInfo();

        GameObject sceneLobbyObj = GameObject.Find("SceneLobby");
        if (null != sceneLobbyObj)
        {
            SceneLobby sceneLobby = sceneLobbyObj.GetComponent<SceneLobby>();
            if (null != sceneLobby)
            {
                sceneLobby.ServerUpdateRune();

                sceneLobby.ServerLotteryRune(res_lotteryrune.LotteryBlueRune,
                                             res_lotteryrune.LotteryRedRune,
                                             res_lotteryrune.LotteryGreenRune,
                                             res_lotteryrune.LotteryPurpleRune,
                                             res_lotteryrune.LotteryGreyRune,
                                             res_lotteryrune.LotteryGoldRune);
            }

        }
    }

    /// <summary>
    /// A null list leaves the stored stage or unlock list unchanged. The lobby then re-evaluates
    /// its system locks.
    /// </summary>
    public void RecvStage(Protocol.RES_StageInfo res_stage)
    {
        if (null != res_stage.StageList)
            Global.PlayerInfo.StageList = res_stage.StageList;

        if (null != res_stage.UnlockList)
            Global.PlayerInfo.UnlockStageList = res_stage.UnlockList;

        SceneLobby sceneLobby = Global.GetLobbyScene();

        if (null != sceneLobby)
        {
            sceneLobby.updateGameSystemLock();
        }
    }

    /// <summary>
    /// The store list is set here to a fixed set of store IDs before being stored. SetStoreList
    /// then rebuilds the client store data, and the lobby and common lobby refresh their store and
    /// event views.
    /// </summary>
    public void RecvStoreList(Protocol.RES_StoreList res_storelist)
    {
        res_storelist.StoreList = new List<int>();
        res_storelist.StoreList.Add(1);
        res_storelist.StoreList.Add(2);
        res_storelist.StoreList.Add(3);
        res_storelist.StoreList.Add(55);
        res_storelist.StoreList.Add(56);
        res_storelist.StoreList.Add(57);

        //电钻大酬宾
        res_storelist.StoreList.Add(73);
        res_storelist.StoreList.Add(74);
        res_storelist.StoreList.Add(75);

        if (null != res_storelist.StoreList)
        {
            Global.PlayerInfo.StoreList = res_storelist.StoreList;
        }


        Global.PlayerInfo.SetStoreList();

        SceneLobby sceneLobby = Global.GetLobbyScene();
        if (null != sceneLobby)
        {
            sceneLobby.StoreListPanelScript.DefaultChangePostion();

        }

        SceneLobbyCommon sceneLobbyCommon = Global.GetLobbyCommonScene();
        if (null != sceneLobbyCommon)
        {
            sceneLobbyCommon.UpdateTopEventCheck();
            sceneLobbyCommon.UpdateEventStore();
            sceneLobbyCommon.UpdateBeginerSetStore();
        }
    }

    /// <summary>
    /// Loads the sent-heart and invite history. Each entry starts its cooldown from its recorded
    /// send time with the global delays, so an entry sent long ago may already be past its
    /// cooldown. Both lists are read without null checks.
    /// </summary>
    public void RecvSentList(Protocol.RES_SentList res_sentlist)
    {
        for (int i = 0; i < res_sentlist.HeartSentList.Count; ++i)
        {
            Global.PlayerInfo.SetHeartSentTime(res_sentlist.HeartSentList[i].UserID, Global.HeartSendDelay, res_sentlist.HeartSentList[i].SentTime);
        }

        for (int i = 0; i < res_sentlist.InvitedList.Count; ++i)
        {
            Global.PlayerInfo.SetInvitedTime(res_sentlist.InvitedList[i].UserID, Global.InviteDelay, res_sentlist.InvitedList[i].InvitedDate);
        }

        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.FriendInviteListPanelScript.SetInfo(res_sentlist.TotalInviteCount);
            scene_lobby.ServerSentList();
        }
    }

    /// <summary>
    /// Leaving the game only triggers Global.Logout. No response field is read.
    /// </summary>
    public void RecvLeave(Protocol.RES_Leave res_leave)
    {
        Global.Logout();
    }

    /// <summary>
    /// Stores gold, then switches to the lobby frame through a load scene.
    /// </summary>
    public void RecvProud(Protocol.RES_Proud res_proud)
    {
        Global.PlayerInfo.UserInfoData.Gold = res_proud.Gold;

        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
    }

    public void RecvGiveCrystal(Protocol.RES_GiveCrystal res_giveCrystal)
    {

    }

    public void RecvOption(Protocol.RES_Option res_option)
    {

    }

    public void RecvStageRank(Protocol.RES_StageRank res_stagerank)
    {
        res_stagerank.Scores = new List<Protocol.ScoreData>();
        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerStageRank(res_stagerank);
        }
    }

    /// <summary>
    /// Hands the world info to the lobby unchanged, if a lobby is loaded.
    /// </summary>
    public void RecvWorldInfo(Protocol.RES_WorldInfo res_worldinfo)
    {
        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            scene_lobby.ServerWorldInfo(res_worldinfo);
        }
    }

    /// <summary>
    /// Shows the fixed coupon success text. No response field is read.
    /// </summary>
    public void RecvCoupon(Protocol.RES_Coupon res_coupon)
    {
        string str = string.Format(Global.GetUITableString(Type_UIText.RECV_COUPON_MESSAGE_01));
        UCommonMessageBoxTypeA.Get.SendMsg(str, UCommonMessageBoxTypeA.eMessageType.Message_OK);
    }

    /// <summary>
    /// Stores crystals, tells the clear manager the relay went through, then redraws the top bar.
    /// </summary>
    public void RecvRelay(Protocol.RES_Relay res_relay)
    {
        Global.PlayerInfo.UserInfoData.Crystal = res_relay.Crystal;

        GameClearManager.Get.Recv_Relay();

        GameManager.Get.UpdateTopInfo();
    }

    /// <summary>
    /// Stores the nickname and tells the login scene. When the guide task is on type 1, it persists
    /// the rename flag, advances the guide and logs a guide event.
    /// </summary>
    public void RecvNick(Protocol.RES_Nick res_nick)
    {
        Global.PlayerInfo.UserInfoData.NickName = res_nick.NickName;

        SceneLogin scene_login = Global.GetLoginScene();
        if (null != scene_login)
            scene_login.SuccessNickName(res_nick.NickName);

        NewTask new_task = Global.GetNewTask();
        if (null != new_task)
        {
            if (new_task.currentType == 1)
            {
                GameDataSerializeManager.SetBool(NewTask.NT_ID_RENAME_SV, true);
                new_task.ClickOper(NewTask.NT_TYPE_NOLIMIT);

                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("新手引导取名", "取名");
                TalkingDataGA.OnEvent("引导", data);
            }
        }
    }

    /// <summary>
    /// Ignored unless a GameObject named SceneGame exists with its component. In that case the
    /// summon items are stored, one key is used and the items are shown.
    /// </summary>
    public void RecvSummon(Protocol.RES_StageSummon res_summon)
    {
        GameObject obj = GameObject.Find("SceneGame");
        if (null == obj)
        {
            return;
        }

        SceneGame scene_game = obj.GetComponent<SceneGame>();
        if (null == scene_game)
        {
            return;
        }
        Global.SummonItems = res_summon.SummonItems;
        Global.Result.UseKeyCount();

        scene_game.OnSummonItem(res_summon.SummonItems);
    }

    /// <summary>
    /// A weapon is added and weapon info rebuilt only when the response carries one. The gold and
    /// crystal totals are always overwritten.
    /// </summary>
    public void RecvSummonItem(Protocol.RES_StageSummonItem res_summonitem)
    {
        if (null != res_summonitem.WeaponDetail)
        {
            Global.PlayerInfo.AddWeaponData(res_summonitem.WeaponDetail);
            Global.PlayerInfo.SetWeaponInfo();
        }

        Global.PlayerInfo.UserInfoData.Gold = res_summonitem.TotalGold;
        Global.PlayerInfo.UserInfoData.Crystal = res_summonitem.TotalCrystal;
    }

    public void RecvStageUnLockInfo(Protocol.RES_UnlockInfo res_unlockinfo)
    {
    }

    public void RecvStageUnLock(Protocol.RES_UnlockStage res_unlock)
    {
    }

    /// <summary>
    /// Stores crystals. A loaded game scene shows the friend selection UI; without one, the stage
    /// manager starts its wave.
    /// </summary>
    public void RecvCallFriend(Protocol.RES_CallFriend res_callfriend)
    {
        Global.PlayerInfo.UserInfoData.Crystal = res_callfriend.Crystal;
        SceneGame sceneGame = Global.GetSceneGame();
        if (null != sceneGame)
        {
            sceneGame.OnFriendSelectUI(res_callfriend.FriendId, res_callfriend.FriendCharId);
        }
        else
        {
            GameStageManager.Get.InitWave();
        }
    }

    /// <summary>
    /// Rebuilds the rank dungeon lists from scratch. Each rank entry becomes a friend entry keyed
    /// by nickname plus a score entry. Entries with an empty name are skipped, and Dictionary.Add
    /// throws on a repeated name, so names must be unique. When a friend list is present, all
    /// stored stage high scores reset to 0 first. The player's own entry then goes to
    /// HightStageScore and every other entry through SetHighScore.
    /// </summary>
    public void RecvRank(Protocol.RES_Rank res_rank)
    {
        Global.PlayerInfo.FriendInfo.RankDungenFriendDataList.Clear();
        Global.PlayerInfo.RankDungeonScoreDataList.Clear();

        Global.PlayerInfo.MyRanking = res_rank.ranking;
        Global.rewardInfoList = res_rank.rewardInfoList;
        if (res_rank.RankList != null)
        {
            for (int i = 0; i < res_rank.RankList.Count; ++i)
            {
                Protocol.RankInfo info = res_rank.RankList[i];
                ClientFriendData data = new ClientFriendData();
                data.ProfileImageUrl = string.Empty;
                data.CurrentChar = info.CharImg;
                data.FriendID = info.NickName;
                data.szName = info.NickName;
                data.Rank = info.ranking;

                if (data.szName.Equals(string.Empty))
                {
                    continue;
                }
                Global.PlayerInfo.FriendInfo.RankDungenFriendDataList.Add(data.szName, data);

                ClientScoreData scoreData = new ClientScoreData();
                scoreData.KakaoID = info.NickName;
                scoreData.HighScore = info.Score;

                Global.PlayerInfo.RankDungeonScoreDataList.Add(scoreData);
            }
        }

        if (res_rank.FriendList != null)
        {
            Global.PlayerInfo.HightStageScore = 0;
            for (int i = 0; i < Global.PlayerInfo.StageScoreDataList.Count; ++i)
            {
                Global.PlayerInfo.StageScoreDataList[i].HighScore = 0;
            }
            if (res_rank.FriendList != null)
            {
                for (int i = 0; i < res_rank.FriendList.Count; ++i)
                {
                    if (Global.PlayerInfo.UserID == res_rank.FriendList[i].HelloGhostID)
                    {
                        Global.PlayerInfo.HightStageScore = res_rank.FriendList[i].Score;
                    }
                    else
                    {
                        Global.PlayerInfo.SetHighScore(res_rank.FriendList[i].HelloGhostID, res_rank.FriendList[i].Score);
                    }
                }
            }
        }



        // Both rank managers rebuild only after the lists above are filled.
        GamePlayerListManager.Get.RefreshRankData();
        GameRankDungeonPlayerListManager.Get.RefreshRankData();

        SceneLobby sceneLobby = Global.GetLobbyScene();
        if (null != sceneLobby)
        {
            // RankDungeonScript is used without a null check once a lobby is found.
            sceneLobby.RankDungeonScript.SetInfo(res_rank.Reward, res_rank.Grade, res_rank.IsOpen, res_rank.EndSecond);
        }

        if (GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_GAME)
        {
            SceneGame sceneGmae = Global.GetSceneGame();
        }
    }

    /// <summary>
    /// Hands the activity page to the lobby's task view, if a lobby is loaded.
    /// </summary>
    public void RecvTask(Protocol.RES_ActivityPage res_task)
    {

        SceneLobby sceneLobby = Global.GetLobbyScene();
        if (null != sceneLobby)
        {
            sceneLobby.taskViewManagerscript.onTaskRes(res_task);
        }
    }

    public void RecvBuyGift(Protocol.RES_BuyGift res_gift)
    {

    }

    /// <summary>
    /// Same item handling as RecvSelectBox, applied to activity rewards and without analytics. The
    /// task view is then told the claim succeeded.
    /// </summary>
    public void RecvTaskGet(Protocol.RES_ActivityAwardGet res_task)
    {

        Dictionary<int, string> items = res_task.Items;

        foreach (KeyValuePair<int, string> par in items)
        {
            DBC_Item item = DBC_Item.GetById(par.Key);
            switch ((Type_Item)item.Item_Type)
            {
                case Type_Item.Artifact:
                    Global.PlayerInfo.AcceptArtifact(Newtonsoft.Json.JsonConvert.DeserializeObject<Protocol.ArtifactData>(par.Value), item);
                    break;
                case Type_Item.Gold:
                    Global.PlayerInfo.AcceptGold(Convert.ToInt32(par.Value));
                    break;
                case Type_Item.Crystal:
                    Global.PlayerInfo.AcceptCrystal(Convert.ToInt32(par.Value));
                    break;
                case Type_Item.Weapon:
                    Global.PlayerInfo.AcceptWeapon(Newtonsoft.Json.JsonConvert.DeserializeObject<Protocol.WeaponDetail>(par.Value));
                    break;
                default:
                    break;
            }

        }
        SceneLobby sceneLobby = Global.GetLobbyScene();
        if (null != sceneLobby)
        {
            sceneLobby.taskViewManagerscript.onlingquOK();
        }
    }

    /// <summary>
    /// Opens the rank reward view with the position, group grade and reward, if a lobby is loaded.
    /// </summary>
    public void RecvRankReward(Protocol.RES_RankReward res_rankreward)
    {

        SceneLobby sceneLobby = Global.GetLobbyScene();
        if (null != sceneLobby)
        {
            sceneLobby.OpenRankDungeonReward(res_rankreward.RankPos, res_rankreward.GroupGrade, res_rankreward.reward);

        }
    }

    /// <summary>
    /// Cash purchase. It stores the totals, then either shows a plain success message from the
    /// store row or hands the bundled character or pet response to RecvBuyCharacter or RecvBuyPet.
    /// A character takes precedence when both are present. Because Crystal is already set here, the
    /// price those handlers log is measured against this new total.
    /// </summary>
    public void RecvCashBuy(Protocol.RES_CashBuy data)
    {
        Global.PlayerInfo.UserInfoData.Crystal = data.Crystal;
        Global.PlayerInfo.UserInfoData.Heart = data.Heart;
        Global.PlayerInfo.UserInfoData.Gold = data.Gold;

        GameManager.Get.UpdateTopInfo();

        if (data.res_char == null && data.res_pet == null)
        {
            DBC_Store_List storeItem = DBC_Store_List.GetById(data.goods);
            if (storeItem != null)
            {
                UCommonMessageBoxTypeA.Get.SendMsg("购买" + storeItem.Name + "成功", UCommonMessageBoxTypeA.eMessageType.Message_OK);
            }
        }
        else
        {
            if (data.res_char != null)
            {
                // Each path also records a one-time first-experience event under its own key.
                Get.RecvBuyCharacter(data.res_char);
                ADBrixManager.GetInstance().FirstExperience("OneTimeBuyCharacter", string.Empty);
            }
            else if (data.res_pet != null)
            {
                Get.RecvBuyPet(data.res_pet);
                ADBrixManager.GetInstance().FirstExperience("OneTimeBuyPet", string.Empty);
            }
        }
    }

    /// <summary>
    /// The review reward is new minus old crystals; for example, 100 to 150 shows 50. It is shown
    /// and stored only when the total changed. IsRewardReview is set true either way.
    /// </summary>
    public void RecvReview(Protocol.RES_Review res_review)
    {
        if (Global.PlayerInfo.UserInfoData.Crystal != res_review.Crystal)
        {
            int price_rune_cystal = res_review.Crystal - Global.PlayerInfo.UserInfoData.Crystal;
            string str = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_170), price_rune_cystal);
            UCommonMessageBoxTypeA.Get.SendMsg(str, UCommonMessageBoxTypeA.eMessageType.Message_OK);
            Global.PlayerInfo.UserInfoData.Crystal = res_review.Crystal;
        }
        GameManager.Get.UpdateTopInfo();
        Global.PlayerInfo.UserInfoData.IsRewardReview = true;
    }

    /// <summary>
    /// When a lobby is loaded, returned rewards are appended to a non-empty EventRewards list or
    /// replace a null or empty one. With no lobby they are not stored. The popup and top bar update
    /// in every case.
    /// </summary>
    public void RecvCheck(Protocol.RES_Check res_check)
    {
        SceneLobby scene_lobby = Global.GetLobbyScene();
        if (null != scene_lobby)
        {
            if (null != res_check.RewardList)
            {
                if (null != Global.EventRewards && Global.EventRewards.Count > 0)
                {
                    foreach (Protocol.RewardData data in res_check.RewardList)
                    {
                        Global.EventRewards.Add(data);
                    }
                }
                else
                {
                    Global.EventRewards = res_check.RewardList;
                }
            }
        }

        if (null != scene_lobby)
        {
            if (null != scene_lobby.CharacterListPanelScript && null != scene_lobby.CharacterListPanelScript.WeaponScript && null != scene_lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript)
            {
                scene_lobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript.SetInfo();
            }
            if (null != scene_lobby.CharacterListPanelScript && null != scene_lobby.CharacterListPanelScript.SymbolScript && null != scene_lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript)
            {
                scene_lobby.CharacterListPanelScript.SymbolScript.SymbolInvenScript.SetInfo();
            }
        }
        PopupManager.Get.ShowPopup();
        GameManager.Get.UpdateTopInfo();
    }

    public void RecvRequest(Protocol.RES_Request res_request)
    {

    }

    public void RecvRecommend(Protocol.RES_Recommend res_recommend)
    {
        SceneLogin scene_login = Global.GetLoginScene();
        if (null != scene_login)
            scene_login.SuccessRecommendationName();
    }

    /// <summary>
    /// Stores the new crystal total and shows the added amount through the UI text template.
    /// </summary>
    public void RecvShockReward(Protocol.RES_ShockReward res_reward)
    {
        Global.PlayerInfo.UserInfoData.Crystal = res_reward.Crystal;
        string str = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT239), res_reward.AddCrystal);
        UCommonMessageBoxTypeA.Get.SendMsg(str, UCommonMessageBoxTypeA.eMessageType.Message_OK);
        GameManager.Get.UpdateTopInfo();
    }

    /// <summary>
    /// Shows the server message, followed by the maintenance time formatted from its day, hour and
    /// minute.
    /// </summary>
    public void RecvMaintenance(Protocol.RES_Maintenance res_msg)
    {
        string Time = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_322), res_msg.MaintenanceTime.Day, res_msg.MaintenanceTime.Hour, res_msg.MaintenanceTime.Minute);
        string str = string.Format("{0}\n{1}", res_msg.Message, Time);
        UCommonMessageBoxTypeA.Get.SendMsg(str, UCommonMessageBoxTypeA.eMessageType.Message_OK);
    }
    /// <summary>
    /// Stores crystals, redraws the top bar and refreshes the lobby's rune view when a lobby object
    /// is found by name.
    /// </summary>
    public void RecvCrystal(Protocol.RES_ChargePower res_crytal)
    {
        Global.PlayerInfo.UserInfoData.Crystal = res_crytal.Crystal;

        GameManager.Get.UpdateTopInfo();

        GameObject sceneLobbyObj = GameObject.Find("SceneLobby");
        if (null != sceneLobbyObj)
        {
            SceneLobby sceneLobby = sceneLobbyObj.GetComponent<SceneLobby>();
            if (null != sceneLobby)
            {
                sceneLobby.ServerUpdateRune();
            }
        }
    }

    /// <summary>
    /// Stores the sign-in counters and day, then applies items the same way as RecvSelectBox.
    /// Afterwards the lobby, found by object name, updates its daily sign view.
    /// </summary>
    public void RecvDaily(Protocol.RES_DailySign res_daily)
    {
        Global.dayRewards = res_daily.dayRewards;
        Global.conRewards = res_daily.conRewards;
        Global.signCount = res_daily.signCount;
        Global.day = res_daily.day;
        Dictionary<int, string> items = res_daily.Items;
        foreach (KeyValuePair<int, string> par in items)
        {
            Debug.Log("par.Key" + par.Key);
            // Every key must exist in the item table, since item is read without a null check.
            DBC_Item item = DBC_Item.GetById(par.Key);
            Debug.Log("item.Item_Type" + item.Item_Type);
            switch ((Type_Item)item.Item_Type)
            {
                case Type_Item.Artifact:
                    Global.PlayerInfo.AcceptArtifact(Newtonsoft.Json.JsonConvert.DeserializeObject<Protocol.ArtifactData>(par.Value), item);
                    break;
                case Type_Item.Gold:
                    Global.PlayerInfo.AcceptGold(Convert.ToInt32(par.Value));
                    break;
                case Type_Item.Crystal:
                    Global.PlayerInfo.AcceptCrystal(Convert.ToInt32(par.Value));
                    break;
                case Type_Item.Weapon:
                    Global.PlayerInfo.AcceptWeapon(Newtonsoft.Json.JsonConvert.DeserializeObject<Protocol.WeaponDetail>(par.Value));
                    break;
                default:
                    break;
            }

        }
        GameObject sceneLobbyObj = GameObject.Find("SceneLobby");
        if (null != sceneLobbyObj)
        {
            SceneLobby sceneLobby = sceneLobbyObj.GetComponent<SceneLobby>();
            if (null != sceneLobby)
            {
                sceneLobby.OnUpdateDailySign();
            }

        }

    }
}
