/*
 * Turns the single shared player record into MiniJSONN-encoded text files under Unity's persistent
 * data folder, and fills that record either from a binary file in StreamingAssets or from built-in
 * defaults for a new player. The GetJsonHash methods copy the record and several Global settings
 * into nested Hashtable and ArrayList trees that MiniJSONN.JsonEncode turns into one JSON string.
 * CreatePlayJson, Baocuen, Baocuen2 and Baocuen3 write those strings to disk, and the ReadJsonFile
 * methods read them back as text. For loading, LoadPlayerData downloads playerData.bin,
 * ParsePlayDataFile builds one object per record by reflection, and InitPlayerData copies each
 * object into the record. All methods share the static np field, and the first save through
 * Baocuen also sends the auth request once.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.IO;
using System.Collections.Generic;
using Protocol;
using System;
using System.Reflection;

/// <summary>
/// All members are static, so any state set here, such as the flay guard, lasts for the whole run
/// of the program.
/// </summary>
public class LocalStaticData {
    static string filePath = string.Empty;
    static string[] fileNames = { };
    /// <summary>
    /// Guard for the one-time auth request in Baocuen: 0 means SendAuth has not been called yet,
    /// and Baocuen sets it to 1 right after the call.
    /// </summary>
    static int flay = 0;
    /// <summary>
    /// Read once from Global.PlayerInfo when the class is first used. InitPlayerData,
    /// InitPlayerData1 and the Baocuen methods all read or write through this field. The
    /// GetJsonHash methods instead use their parameter of the same name, which hides this field.
    /// </summary>
    static PlayerInfo np = Global.PlayerInfo;
    /// <summary>
    /// Builds the full save tree returned by the method: a root table holding UserInfoData,
    /// CharInfoData, PetInfoData, ArtifactInfoData, WeaponInfoData, OptionInfoData, stage and
    /// activity lists, and many Global flags and timers. Nothing is written back to the player or
    /// to Global. Each collection is copied entry by entry into fresh tables.
    /// </summary>
    public static Hashtable GetJsonHash(PlayerInfo np)
    {
        ArrayList PeriodEventItemList = new ArrayList();
        Hashtable PeriodEventItem = new Hashtable();
        ArrayList Arrays = new ArrayList();
        ArrayList Arrays1 = new ArrayList();
        Hashtable Item = new Hashtable();

        Hashtable UserInfoData = new Hashtable();// 用户数据
        UserInfoData["ID"] = np.UserID;
        UserInfoData["NickName"] = np.UserInfoData.NickName;
        // Every date in this tree, here and in the Char, Pet, Artifact and Weapon entries, is a
        // fixed literal in the "/Date(...)/" text form. The player's real dates are never written.
        UserInfoData["JoinDate"] = "/Date(1446791570874+0800)/";
        UserInfoData["Lastlogin"] = "/Date(1446791570874+0800)/";
        UserInfoData["LeaveDate"] = "/Date(1446791570874+0800)/";
        UserInfoData["HeartUseTime"] = "/Date(1446791570874+0800)/";
        // TodayLimits, and the CompletedId list under the event item, are always written as empty
        // arrays.
        UserInfoData["TodayLimits"] = Arrays1;
        UserInfoData["HighScore"] = 0;
        // The tree always holds exactly one period event entry, of type ThanksGiving, with
        // TotalCount 0 and an empty CompletedId.
        PeriodEventItem["EventType"] = "ThanksGiving";
        Item["TotalCount"] = 0;
        Item["CompletedId"] = Arrays;
        PeriodEventItem["Data"] = Item;
        PeriodEventItemList.Add(PeriodEventItem);
        UserInfoData["PeriodEventItemList"] = PeriodEventItemList;
        UserInfoData["HighScoreDate"] = "/Date(1446791570874+0800)/";
        UserInfoData["RuneTicket"] = np.UserInfoData.RuneTicket;
        UserInfoData["FriendCallStack"] = 0;
        // The key is set again further down from UserInfoData.HighScoreCharacter, and that later
        // value is the one saved.
        UserInfoData["HighScoreCharacter"] = np.CharInfoData.EquipCharacterID;
        UserInfoData["IsLeave"] = np.UserInfoData.IsLeave;
        UserInfoData["Crystal"] = np.UserInfoData.Crystal; // 魔法石 充值货币
        UserInfoData["GiftCrystal"] = 0; // 赠送魔法石
        // GiftCrystal is always 0 here, so PureCrystal equals Crystal. For example, Crystal 120
        // gives GiftCrystal 0 and PureCrystal 120 - 0 = 120.
        UserInfoData["PureCrystal"] = np.UserInfoData.Crystal; // 纯魔法石 充值货币(Crystal)-赠送魔法石(GiftCrystal)
        UserInfoData["Gold"] = np.UserInfoData.Gold; // 魔法币
        UserInfoData["Heart"] = np.UserInfoData.Heart;
        UserInfoData["OopsPoint"] = np.UserInfoData.OopsPoint;
        UserInfoData["ItemCount_CallFriend"] = np.UserInfoData.ItemCount_CallFriend;
        UserInfoData["ItemCount_HP"] = np.UserInfoData.ItemCount_HP;
        UserInfoData["ItemCount_FenceUp"] = np.UserInfoData.ItemCount_FenceUp;
        UserInfoData["ItemCount_Special"] = np.UserInfoData.ItemCount_Special;
        UserInfoData["ItemCount_Magnetic"] = np.UserInfoData.ItemCount_Magnetic;
        UserInfoData["ItemCount_Flare"] = np.UserInfoData.ItemCount_Flare;
        UserInfoData["ItemCount_Atk"] = np.UserInfoData.ItemCount_Atk;
        UserInfoData["HighScoreCharacter"] = np.UserInfoData.HighScoreCharacter;
        UserInfoData["TotalPayment"] = np.UserInfoData.TotalPayment;
        UserInfoData["CheckInDone"] = np.UserInfoData.CheckInDone;
        UserInfoData["CheckInKeep"] = np.UserInfoData.CheckInKeep;
        UserInfoData["BlueRune"] = np.UserInfoData.BlueRune;
        UserInfoData["RedRune"] = np.UserInfoData.RedRune;
        UserInfoData["GreenRune"] = np.UserInfoData.GreenRune;
        UserInfoData["PurpleRune"] = np.UserInfoData.PurpleRune;
        UserInfoData["GreyRune"] = np.UserInfoData.GreyRune;
        UserInfoData["GoldRune"] = np.UserInfoData.GoldRune;
        UserInfoData["NormalArtifactTicket"] = np.UserInfoData.NormalArtifactTicket;
        UserInfoData["RareArtifactTicket"] = np.UserInfoData.RareArtifactTicket;
        UserInfoData["NormalWeaponTicket"] = np.UserInfoData.NormalWeaponTicket;
        UserInfoData["RareWeaponTicket"] = np.UserInfoData.RareWeaponTicket;
        // This overwrites the 0 stored under FriendCallStack earlier, so the saved value is the
        // player's own.
        UserInfoData["FriendCallStack"] = np.UserInfoData.FriendCallStack;
        UserInfoData["IsRewardReview"] = np.UserInfoData.IsRewardReview;

        Hashtable CharInfoData  = new Hashtable();// 角色管理
        Hashtable CharDataList = new Hashtable();/* 角色数据列表 <ID,CharData>       */
        CharInfoData["EquipCharacterID"] = np.CharInfoData.EquipCharacterID; /* 装备角色ID      */
        // Walks the character map and writes each entry under its key turned into text, because
        // JSON object keys must be strings. For example, key 1101 becomes "1101". RegDate is the
        // fixed literal, not the character's own RegDate.
        foreach (KeyValuePair<int,CharacterData> kvp in np.CharInfoData.CharDataList)
        {
            Hashtable temp = new Hashtable();
            temp["ID"] = np.CharInfoData.CharDataList[kvp.Key].ID;
            temp["Grade"] = np.CharInfoData.CharDataList[kvp.Key].Grade;
            temp["RunePoint"] = np.CharInfoData.CharDataList[kvp.Key].RunePoint;
            temp["EquipWeaponDetail"] = np.CharInfoData.CharDataList[kvp.Key].EquipWeaponDetail;
            temp["RegDate"] = "/Date(1445567690323+0800)/";
            // Hashtable.Add throws if the same string key is added twice, so each map key must map
            // to a distinct string.
            CharDataList.Add(kvp.Key.ToString(), temp);
        }
        CharInfoData["CharDataList"] = CharDataList;
        Hashtable PetInfoData = new Hashtable();// 宠物管理
        Hashtable PetDataList = new Hashtable();/* 宠物数据列表 <ID,PetData>       */
        PetInfoData["EquipPetID"] = np.PetInfoData.EquipPetID; /* 装备宠物ID      */
        // Pets are stored the same way as characters, keyed by ID text, but with no weapon field.
        foreach (KeyValuePair<int,PetData> kvp in np.PetInfoData.PetDataList)
        {
            Hashtable temp = new Hashtable();
            temp["ID"] = np.PetInfoData.PetDataList[kvp.Key].ID;
            temp["Grade"] = np.PetInfoData.PetDataList[kvp.Key].Grade;
            temp["RunePoint"] = np.PetInfoData.PetDataList[kvp.Key].RunePoint;
            temp["RegDate"] = "/Date(1445567690323+0800)/";
            PetDataList.Add(kvp.Key.ToString(),temp);
        }
        PetInfoData["PetDataList"] = PetDataList;
        Hashtable ArtifactInfoData = new Hashtable();/* 아티팩트 데이터 */
        ArrayList SlotList = new ArrayList();/* 장착 아티팩트 정보 */
        ArrayList ArtifactDataList = new ArrayList();/* 보유 아티팩트 리스트 */
        // Equipped artifact slots and owned artifacts are stored as arrays, in list order, not
        // keyed by ID.
        for (int i = 0; i < np.ArtifactInfoData.SlotList.Count; i++)
        {
            Hashtable temp = new Hashtable();
            temp["SlotNum"] = np.ArtifactInfoData.SlotList[i].SlotNum;
            temp["ArtifactID"] = np.ArtifactInfoData.SlotList[i].ArtifactID;
            temp["UID"] = np.ArtifactInfoData.SlotList[i].UID;
            temp["RegDate"] = "/Date(1445567690323+0800)/";
            SlotList.Add(temp);
        }
        for (int i = 0; i < np.ArtifactInfoData.ArtifactDataList.Count; i++)
        {
            Hashtable temp = new Hashtable();
            temp["ID"] = np.ArtifactInfoData.ArtifactDataList[i].ID;
            temp["Count"] = np.ArtifactInfoData.ArtifactDataList[i].Count;
            temp["UID"] = np.ArtifactInfoData.ArtifactDataList[i].UID;
            temp["Point"] = np.ArtifactInfoData.ArtifactDataList[i].Point;
            temp["RegDate"] = "/Date(1445567690323+0800)/";
            ArtifactDataList.Add(temp);
        }
        ArtifactInfoData["SlotList"] = SlotList;
        ArtifactInfoData["ArtifactDataList"] = ArtifactDataList;
        Hashtable WeaponInfoData = new Hashtable();/* 장비 데이터 */
        ArrayList WeaponDataList = new ArrayList();/* 보유 장비 리스트 */
        // WeaponDataList holds ID and count only. WeaponDetailList holds the separate UID entries
        // that a character's EquipWeaponDetail points to.
        for (int i = 0; i < np.WeaponInfoData.WeaponDataList.Count; i++)
        {
            Hashtable temp = new Hashtable();
            temp["ID"] = np.WeaponInfoData.WeaponDataList[i].ID;
            temp["Count"] = np.WeaponInfoData.WeaponDataList[i].Count;
            temp["RegDate"] = "/Date(1445567690323+0800)/";
            WeaponDataList.Add(temp);
        }
        WeaponInfoData["WeaponDataList"] = WeaponDataList;
        ArrayList WeaponDetailList = new ArrayList();/* 보유 장비 상세 리스트 */
        for (int i = 0; i < np.WeaponInfoData.WeaponDetailList.Count; i++)
        {
            Hashtable temp = new Hashtable();
            temp["ID"] = np.WeaponInfoData.WeaponDetailList[i].ID;
            temp["UID"] = np.WeaponInfoData.WeaponDetailList[i].UID;
            temp["Point"] = np.WeaponInfoData.WeaponDetailList[i].Point;
            temp["RegDate"] = "/Date(1445567690323+0800)/";
            WeaponDetailList.Add(temp);
        }

        WeaponInfoData["WeaponDetailList"] = WeaponDetailList;
        WeaponInfoData["Converted"] = np.WeaponInfoData.Converted;
        Hashtable OptionInfoData = new Hashtable();/*"옵션 상세 데이터 *"*/
        OptionInfoData["ReceiveHeart"] = np.OptionInfoData.ReceiveHeart; /* 하트 선물 메시지 수신 여부 */
        OptionInfoData["PushAlarm"] = np.OptionInfoData.PushAlarm; /* 푸시 메시지 수신 여부 */

        // Root of the returned tree. Every section built above is attached to it below.
        Hashtable leiji = new Hashtable();
        ArrayList TreasureData = new ArrayList();/* 累计寻宝占领 信息 */
        for (int i = 0; i < np.TreasureData.Count; i++)
        {
            Hashtable temp = new Hashtable();
            temp["TreasureID"] = np.TreasureData[i].TreasureID;
            temp["ReceiveId"] = np.TreasureData[i].ReceiveId;
            TreasureData.Add(temp);

        }
        leiji["TreasureData"] = TreasureData;
        ArrayList StageList = new ArrayList(); /* 스테이지 정보 리스트 */
        // Always written as an empty array, both here and in GetJsonHash2.
        ArrayList UnlockList = new ArrayList();

        for (int i = 0; i < np.StageList.Count; i++)
        {
            Hashtable temp = new Hashtable();
            temp["StageID"] = np.StageList[i].StageID;
            temp["Character"] = np.StageList[i].Character;
            temp["Score"] = np.StageList[i].Score;
            StageList.Add(temp);
        }
        leiji["StageList"] = StageList;
        leiji["UnlockList"] = UnlockList;
        ArrayList ActivitySumData = new ArrayList();
        for (int i = 0; i < np.ActivitySumData.Count; i++)
        {
            Hashtable ActivitySumData1 = new Hashtable();
            ActivitySumData1["ActivityId"] = np.ActivitySumData[i].ActivityId;
            ActivitySumData1["ActivityPoint"] = np.ActivitySumData[i].ActivityPoint;
            ActivitySumData1["HasGet"] = np.ActivitySumData[i].HasGet;
            ActivitySumData.Add(ActivitySumData1);
        }
        leiji["ActivitySumData"] = ActivitySumData;
        ArrayList ActivityData = new ArrayList();
        for (int i = 0; i < np.ActivityData.Count; i++)
        {
            Hashtable ActivityData1 = new Hashtable();
            ActivityData1["ActivityID"] = np.ActivityData[i].ActivityID;
            ActivityData1["FinishCount"] = np.ActivityData[i].FinishCount;
            ActivityData1["HasGet"] = np.ActivityData[i].HasGet;
            ActivityData.Add(ActivityData1);
        }
        leiji["ActivityData"] = ActivityData;
        leiji["OptionInfoData"] = OptionInfoData;
        leiji["UserInfoData"] = UserInfoData;
        leiji["WeaponInfoData"] = WeaponInfoData;
        leiji["PetInfoData"] = PetInfoData;
        leiji["CharInfoData"] = CharInfoData;
        leiji["ArtifactInfoData"] = ArtifactInfoData;
        leiji["HeartSendDelay"] = Global.HeartSendDelay;
        leiji["InviteDelay"] = Global.InviteDelay;
        leiji["CouponEnable"] = Global.CouponEnable;
        leiji["GiftEnable"] = Global.GiftEnable;
        leiji["HeartEnable"] = Global.HeartEnable;
        leiji["InviteEnable"] = Global.InviteEnable;
        leiji["NextHeartSec"] = Global.NextHeartSec;
        leiji["IsDoneDailyEvent"] = Global.IsDoneDailyEvent;
        // Date values at the root are stored as Unix timestamps from DateTimeToUnixTimestamp,
        // unlike the fixed "/Date(...)/" strings inside UserInfoData.
        leiji["ThankgivigEndTime"] = NetSendManager.Get.DateTimeToUnixTimestamp(Global.ThankgivigEndTime);
        leiji["ThanksGivingTotalCount"] = Global.ThankgivingEvent_Item_Count;
        // Read from UTaskViewManager rather than Global, so it is taken from whatever that class
        // holds at save time.
        leiji["huoyuedu"] = UTaskViewManager.huoyuedu;
        leiji["Feature"] = Global.Feature;
        leiji["Feature1"] = Global.Feature1;
        leiji["Feature2"] = Global.Feature2;
        leiji["Feature3"] = Global.Feature3;
        leiji["Feature4"] = Global.Feature4;
        leiji["Wuqi"] = Global.wuqi;
        leiji["Baowu"] = Global.baowu;
        leiji["Chongwu"] = Global.put;
        leiji["Wujin"] = Global.wujin;
        leiji["Meiri"] = Global.meiri;
        leiji["Citie"] = Global.Citie;
        leiji["Shengming"] = Global.Shengming;
        leiji["Zhangai"] = Global.Zhangai;
        leiji["Jinengqianghua"] = Global.Jinengqianghua;
        leiji["Gongjijiacheng"] = Global.Gongjijiacheng;
        leiji["NextZhuzhandaoju"] = Global.NextZhuzhandaoju;
        leiji["xinchuenlibao1"] = Global.xinchuenlibao1;
        leiji["xinchuenlibao2"] = Global.xinchuenlibao2;
        // One entry per element of Global.dayRewards with its day and isDraw flag. The rewards
        // array is always written empty, whatever the element's own rewards list holds.
        ArrayList dayRewards = new ArrayList();/* 签到礼包 */
        for (int i = 0; i < Global.dayRewards.Count; i++)
        {
            Hashtable hal = new Hashtable();
            hal["day"] = Global.dayRewards[i].day;
            hal["isDraw"] = Global.dayRewards[i].isDraw;
            ArrayList rewards = new ArrayList();/* 奖励道具列表 */
            hal["rewards"] = rewards;
            dayRewards.Add(hal);
        }
        leiji["dayRewards"] = dayRewards;
        // Same layout as dayRewards but keyed by dayCount. The rewards array is again always
        // written empty.
        ArrayList conRewards = new ArrayList();/* 签到礼包 */
        for (int i = 0; i < Global.conRewards.Count; i++)
        {
            Hashtable hal = new Hashtable();
            hal["dayCount"] = Global.conRewards[i].dayCount;
            hal["isDraw"] = Global.conRewards[i].isDraw;
            ArrayList rewards = new ArrayList();/* 奖励道具列表 */
            hal["rewards"] = rewards;
            conRewards.Add(hal);
        }
        leiji["conRewards"] = conRewards;
        Debug.Log("Global.lastDate" + Global.lastDate);
        leiji["lastDatebool"] = Global.lastDatebool;
        // lastDate is written only when lastDatebool is true. Otherwise the key is absent, so a
        // reader has to check lastDatebool first.
        if (Global.lastDatebool)
        {
            leiji["lastDate"] = NetSendManager.Get.DateTimeToUnixTimestamp(Global.lastDate);
        }
        leiji["ShouziyouxiTime"] = NetSendManager.Get.DateTimeToUnixTimestamp(Global.ShouziyouxiTime);
        leiji["signCount"] = Global.signCount;
        return leiji;

    }

    /// <summary>
    /// Returns only the stage part of the save: a StageList array in list order and an empty
    /// UnlockList. Baocuen2 writes this to ActivityJson.txt.
    /// </summary>
    public static Hashtable GetJsonHash2(PlayerInfo np)
    {
        Hashtable activity = new Hashtable();

        ArrayList StageList = new ArrayList(); /* 스테이지 정보 리스트 */
        ArrayList UnlockList = new ArrayList();
        for (int i = 0; i < np.StageList.Count; i++)
        {
            Hashtable temp = new Hashtable();
            temp["StageID"] = np.StageList[i].StageID;
            temp["Character"] = np.StageList[i].Character;
            temp["Score"] = np.StageList[i].Score;
            StageList.Add(temp);
        }
        activity["StageList"] = StageList;
        activity["UnlockList"] = UnlockList;

        return activity;

    }

    /// <summary>
    /// Returns only the activity part of the save. Baocuen3 writes this to ActivityJson.txt.
    /// </summary>
    public static Hashtable GetJsonHash3(PlayerInfo np)
    {
        Hashtable activity = new Hashtable();
        ArrayList ActivityData = new ArrayList();
        ArrayList ActivitySumData = new ArrayList();
        for (int i = 0; i < np.ActivityData.Count; i++)
        {
            Hashtable ActivityData1 = new Hashtable();
            ActivityData1["ActivityID"] = np.ActivityData[i].ActivityID;
            ActivityData1["FinishCount"] = np.ActivityData[i].FinishCount;
            ActivityData1["HasGet"] = np.ActivityData[i].HasGet;
            ActivityData.Add(ActivityData1);
        }
        for (int i = 0; i < np.ActivitySumData.Count; i++)
        {
            Hashtable ActivitySumData1 = new Hashtable();
            ActivitySumData1["ActivityId"] = np.ActivitySumData[i].ActivityId;
            ActivitySumData1["ActivityPoint"] = np.ActivitySumData[i].ActivityPoint;
            ActivitySumData1["HasGet"] = np.ActivitySumData[i].HasGet;
            ActivitySumData.Add(ActivitySumData1);
        }

        // The keys here are Activities and ActivitiesSum, while GetJsonHash stores the same lists
        // as ActivityData and ActivitySumData.
        activity["Activities"] = ActivityData;
        activity["ActivitiesSum"] = ActivitySumData;
        return activity;

    }

    /// <summary>
    /// Copies one object built by ParsePlayDataFile into np, choosing a branch by the object's
    /// exact runtime type. Types with no branch only get the shared defaults at the end.
    /// </summary>
    public static void InitPlayerData(object obj)
    {
        Hashtable table = new Hashtable();
        // GetType() == typeof(...) matches the exact type only, so an object of a derived type
        // falls through every branch.
        if (obj.GetType() == typeof(UserInfo))
        {
            UserInfo userInfo = (UserInfo)obj;
            np.UserInfoData.NickName = userInfo.NickName;
            // The file's values for IsLeave, CheckInDone and IsRewardReview are ignored: these
            // three are always reset to false.
            np.UserInfoData.IsLeave = false;
            np.UserInfoData.Crystal = userInfo.Crystal;
            np.UserInfoData.Gold = userInfo.Gold;
            np.UserInfoData.Heart = userInfo.Heart;
            np.UserInfoData.OopsPoint = userInfo.OopsPoint;
            np.UserInfoData.ItemCount_CallFriend = userInfo.ItemCount_CallFriend;
            np.UserInfoData.ItemCount_HP = userInfo.ItemCount_HP;
            np.UserInfoData.ItemCount_FenceUp = userInfo.ItemCount_FenceUp;
            np.UserInfoData.ItemCount_Special = userInfo.ItemCount_Special;
            np.UserInfoData.ItemCount_Magnetic = userInfo.ItemCount_Magnetic;
            np.UserInfoData.ItemCount_Flare = userInfo.ItemCount_Flare;
            np.UserInfoData.ItemCount_Atk = userInfo.ItemCount_Atk;
            np.UserInfoData.HighScoreCharacter = userInfo.HighScoreCharacter;
            np.UserInfoData.TotalPayment = userInfo.TotalPayment;
            np.UserInfoData.CheckInDone = false;
            np.UserInfoData.CheckInKeep = userInfo.CheckInKeep;
            // FromFileTime(0) is the file-time epoch, 1601-01-01 UTC, shown in local time. It
            // serves here as the "no high score date" value, and Global.ThankgivigEndTime gets the
            // same value below.
            np.UserInfoData.HighScoreDate = System.DateTime.FromFileTime(0);
            np.UserInfoData.BlueRune = userInfo.BlueRune;
            np.UserInfoData.RedRune = userInfo.RedRune;
            np.UserInfoData.GreenRune = userInfo.GreenRune;
            np.UserInfoData.GoldRune = userInfo.GoldRune;
            np.UserInfoData.PurpleRune = userInfo.PurpleRune;
            np.UserInfoData.GreyRune = userInfo.GreyRune;
            np.UserInfoData.NormalArtifactTicket = userInfo.NormalArtifactTicket;
            np.UserInfoData.RareArtifactTicket = userInfo.RareArtifactTicket;
            np.UserInfoData.NormalWeaponTicket = userInfo.NormalWeaponTicket;
            np.UserInfoData.RareWeaponTicket = userInfo.RareWeaponTicket;
            np.UserInfoData.RuneTicket = userInfo.RuneTicket;
            np.UserInfoData.FriendCallStack = userInfo.FriendCallStack;
            np.UserInfoData.IsRewardReview = false;
        }
        if (obj.GetType() == typeof(CharacterData))
        {
            CharacterData charData = (CharacterData)obj;
            // The ID read from the file is replaced with 1101 before the character is equipped and
            // added. A second CharacterData record therefore reuses key 1101, and any exception
            // from Add is caught in ParsePlayDataFile.
            charData.ID = 1101;
            np.CharInfoData.EquipCharacterID = charData.ID;
            np.CharInfoData.CharDataList.Add(charData.ID, charData);
        }
        if (obj.GetType() == typeof(PetData))
        {
            PetData petData = (PetData)obj;
            np.PetInfoData.EquipPetID = petData.ID;
            // The loaded pet becomes the equipped pet, so with several pet records the last one
            // read stays equipped.
            np.PetInfoData.PetDataList.Add(petData.ID, petData);
        }
        if (obj.GetType() == typeof(ArtifactData))
        {
            ArtifactData arfData = (ArtifactData)obj;
        }
        if (obj.GetType() == typeof(WeaponData))
        {
            WeaponData wepData = (WeaponData)obj;
        }
        if (obj.GetType() == typeof(WeaponDetail))
        {
            WeaponDetail wepDetail = (WeaponDetail)obj;
            // Weapon details are appended without a duplicate check, and Converted is set to true
            // once any detail is loaded.
            np.WeaponInfoData.WeaponDetailList.Add(wepDetail);
            np.WeaponInfoData.Converted = true;
        }


        // These options and Global defaults are set again on every call, whatever type of record
        // was passed in.
        np.OptionInfoData.ReceiveHeart = true;
        np.OptionInfoData.PushAlarm = true;
        Global.HeartSendDelay = 0;
        Global.InviteDelay = 0;
        Global.CouponEnable = false;
        Global.GiftEnable = true;
        Global.HeartEnable = true;
        Global.InviteEnable = true;
        Global.IsDoneDailyEvent = false;
        Global.ThankgivigEndTime = System.DateTime.FromFileTime(0);
        Global.ThankgivingEvent_Item_Count = 0;
    }

   /// <summary>
   /// Sets up a brand-new player: zeroed currencies and items except 10 Heart and 1 RuneTicket, one
   /// starter artifact, character 1101 equipped with weapon detail 66554433, and 30 daily plus 7
   /// streak sign-in entries. It then saves through Baocuen.
   /// </summary>
   public static void InitPlayerData1()
    {
        np.UserInfoData.NickName = "玩家1";
        np.UserInfoData.IsLeave = false;
        np.UserInfoData.Crystal = 0;
        np.UserInfoData.Gold = 0;
        np.UserInfoData.Heart = 10;
        np.UserInfoData.OopsPoint = 0;
        np.UserInfoData.ItemCount_CallFriend = 0;
        np.UserInfoData.ItemCount_HP = 0;
        np.UserInfoData.ItemCount_FenceUp = 0;
        np.UserInfoData.ItemCount_Special = 0;
        np.UserInfoData.ItemCount_Magnetic = 0;
        np.UserInfoData.ItemCount_Flare = 0;
        np.UserInfoData.ItemCount_Atk = 0;
        np.UserInfoData.HighScoreCharacter = 0;
        np.UserInfoData.TotalPayment = 0;
        np.UserInfoData.CheckInDone = false;
        np.UserInfoData.CheckInKeep = 0;
        np.UserInfoData.HighScoreDate = System.DateTime.FromFileTime(0);
        np.UserInfoData.BlueRune = 0;
        np.UserInfoData.RedRune = 0;
        np.UserInfoData.GreenRune = 0;
        np.UserInfoData.GoldRune = 0;
        np.UserInfoData.PurpleRune = 0;
        np.UserInfoData.GreyRune = 0;
        np.UserInfoData.NormalArtifactTicket = 0;
        np.UserInfoData.RareArtifactTicket = 0;
        np.UserInfoData.NormalWeaponTicket = 0;
        np.UserInfoData.RareWeaponTicket = 0;
        np.UserInfoData.RuneTicket = 1;
        np.UserInfoData.FriendCallStack = 0;
        np.UserInfoData.IsRewardReview = false;

       
        // Added without checking for an existing entry, so calling this method twice adds the
        // artifact twice. The weapon detail below is handled the same way.
        ArtifactData art = new ArtifactData();
        art.ID = 7101;
        art.Point = 0;
        art.RegDate = System.DateTime.Now;
        art.UID = 645789456743;
        np.ArtifactInfoData.ArtifactDataList.Add(art);


        np.CharInfoData.EquipCharacterID = 1101;
        CharacterData charData = new CharacterData();
        charData.ID = 1101;
        charData.Grade = 0;
        charData.RunePoint = 0;
        charData.RegDate = System.DateTime.Now;
        // Must match the weapon detail UID set below, because that detail is the one this
        // character counts as equipped.
        charData.EquipWeaponDetail = 66554433;
        // Only the character is guarded against a second call. The EquipCharacterID assignment
        // above still runs either way.
        if (!np.CharInfoData.CharDataList.ContainsKey(1101))
        {
            np.CharInfoData.CharDataList.Add(1101, charData);
        }
    

        WeaponDetail wepDetail = new WeaponDetail(System.DateTime.Now);
        wepDetail.ID = 4001;
        wepDetail.UID = 66554433;
        wepDetail.Point = 0;
        wepDetail.RegDate = System.DateTime.Now;
        np.WeaponInfoData.WeaponDetailList.Add(wepDetail);
        np.WeaponInfoData.Converted = true;


        np.OptionInfoData.ReceiveHeart = true;
        np.OptionInfoData.PushAlarm = true;
        Global.HeartSendDelay = 0;
        Global.InviteDelay = 0;
        Global.CouponEnable = false;
        Global.GiftEnable = true;
        Global.HeartEnable = true;
        Global.InviteEnable = true;
        Global.IsDoneDailyEvent = false;
        // Unlike InitPlayerData, which sets the file-time epoch, this sets the event end time to
        // the current time.
        Global.ThankgivigEndTime = System.DateTime.Now;
        Global.ThankgivingEvent_Item_Count = 0;

        Global.NextHeartSec = 600;
        Global.NextZhuzhandaoju = 259200;//72小时
        Global.ShouziyouxiTime = System.DateTime.Now;

        //连续签到
        for (int i = 1; i <= 30; i++)
        {
            // Builds days 1 to 30, none drawn, each with an empty reward list. They are appended
            // to Global.dayRewards without clearing it first.
            Protocol.DayRewards temp = new Protocol.DayRewards();
            temp.day = i;
            temp.isDraw = false;
            temp.rewards = new List<Protocol.SignRewardItem>();
            Global.dayRewards.Add(temp);
        }
        for (int i = 1; i <= 7; i++)
        {
            // Builds streak counts 1 to 7, none drawn. They are appended to Global.conRewards
            // without clearing it first.
            Protocol.ConRewards temp = new Protocol.ConRewards();
            temp.dayCount = i;
            temp.isDraw = false;
            temp.rewards = new List<Protocol.SignRewardItem>();
            Global.conRewards.Add(temp);
        }
        // Saves the new player right away. If this is the first Baocuen call of the run, it also
        // sends the auth request.
        Baocuen();
    }
   

    /// <summary>
    /// True only when running inside the Unity editor on macOS or Windows.
    /// </summary>
    public static bool IsEditor()
    {
        return (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor);
    }

    public static string GetStreamingAssetsPath()
    {
        string path = string.Empty;
        if (IsEditor())
            path = "file://" + Application.streamingAssetsPath + "/";
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
            path = "file://" + Application.streamingAssetsPath + "/";
        else if (Application.platform == RuntimePlatform.Android)
            path = Application.streamingAssetsPath + "/";
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
            path = "file://" + Application.streamingAssetsPath + "/";
        else if (Application.platform == RuntimePlatform.WindowsEditor)
            path = "file://" + Application.streamingAssetsPath + "/";
        return path;
    }

    /// <summary>
    /// Coroutine, so it must be started with StartCoroutine. Parsing runs only after the download
    /// completes.
    /// </summary>
    public static IEnumerator LoadPlayerData()
    {
        string playerDataPath = GetStreamingAssetsPath() + "playerData/";
        WWW www = new WWW(playerDataPath + "playerData.bin");
        // Suspends the coroutine until WWW finishes. Execution resumes on a later frame.
        yield return www;
        ParsePlayDataFile(www.bytes, www.url);
        // Logs the raw downloaded bytes decoded as UTF-8 text.
        Debug.Log(Encoding.UTF8.GetString(www.bytes));
    }

    /// <summary>
    /// Reads a binary table file in this layout: an int class count, then per class a UTF type
    /// name, an int instance count and an int field count, then the field values for each instance.
    /// Each instance becomes an object created by reflection and is handed to InitPlayerData.
    /// </summary>
    public static void ParsePlayDataFile(byte[] bytes, string filePath)
    {

        // Type names are resolved only against the assembly running this code.
        Assembly ass = Assembly.GetExecutingAssembly();

        ByteArray buffer = new ByteArray(bytes);
        // A count of 0 skips the loop, so nothing is loaded. The != test relies on the count being
        // non-negative.
        int classCount = buffer.readInt();
        Debug.Log(classCount);
        for (int i = 0; i != classCount; i++)
        {
            // Assembly.CreateInstance needs the full type name, including any namespace, and a
            // public parameterless constructor.
            string structName = buffer.readUTF();
            int instanceCount = buffer.readInt();
            int fieldCount = buffer.readInt();
            for (int j = 0; j != instanceCount; j++)
            {
                // CreateInstance returns null when no type has that name, and the break then
                // leaves this class's instance loop.
                object sObj = ass.CreateInstance(structName);
                if (sObj == null)
                    break;
                // Values are matched to fields by position: the k-th value in the file goes to the
                // k-th public instance field returned by GetFields.
                FieldInfo[] fieldInfos = sObj.GetType().GetFields();
                object obj1 = 0;
                // Each field type decides how many bytes are read: int uses readInt, string uses
                // readUTF, long uses readLong, and float or double use a UTF string that is then
                // parsed.
                for (int k = 0; k != fieldCount; k++)
                {
                    if (k < fieldInfos.Length)
                    {
                        if (fieldInfos[k].FieldType == typeof(Int32))
                        {
                            int data = buffer.readInt();
                            
                            fieldInfos[k].SetValue(sObj, data);
                        }
                        else if (fieldInfos[k].FieldType == typeof(string))
                        {
                            fieldInfos[k].SetValue(sObj, buffer.readUTF());
                        }
                        else if (fieldInfos[k].FieldType == typeof(float))
                        {
                            // Floats are stored as text, for example "1.5". float.Parse and
                            // double.Parse use the current culture's number format.
                            string str = buffer.readUTF();
                            
                            fieldInfos[k].SetValue(sObj,float.Parse(str));
                        }
                        else if (fieldInfos[k].FieldType == typeof(double))
                        {
                            string str = buffer.readUTF();
                            fieldInfos[k].SetValue(sObj,double.Parse(str));
                        }
                        else if (fieldInfos[k].FieldType == typeof(long))
                        {
                            fieldInfos[k].SetValue(sObj,buffer.readLong());
                        }
                    }

                }
                // An exception from InitPlayerData is logged and the loop moves on to the next
                // instance, so one bad record does not stop the load.
                try
                {
                    InitPlayerData(sObj);
                }
                catch (Exception)
                {
                    Debug.LogError("出错了");
                }
            }

        }


    }
    /// <summary>
    /// 保存字符串
    /// </summary>
    /// <param name="filePath">保存路径</param>
    /// <param name="str">要保存的字符串</param>
    private static void SaveJsonFile(string filePath, byte[] str)
    {

        // FileMode.Create makes a new file or truncates an existing one, so the seek to the end
        // lands at offset 0 and the bytes replace the old contents.
        FileStream FSO = new FileStream(filePath, FileMode.Create);
        FSO.Seek(0, SeekOrigin.End);
        FSO.Write(str, 0, str.Length);
        FSO.Close();
    }

    /// <summary>
    /// 保存字符串
    /// </summary>
    /// <param name="filePath">保存路径</param>
    /// <param name="str">要保存的字符串</param>
    private static void SaveJsonFile(string filePath, string str)
    {
        // The file name is joined to filePath with no separator, so filePath must already end in
        // one. The default StreamWriter constructor overwrites an existing file.
        StreamWriter sw = new StreamWriter(filePath + "PlayerJson.txt");
        sw.Write(str);
        sw.Close();
    }

    private static void SaveJsonFile2(string filePath, string str)
    {
        // Same as SaveJsonFile(string, string) but writes to zhanJson.txt.
        StreamWriter sw = new StreamWriter(filePath + "zhanJson.txt");
        sw.Write(str);
        sw.Close();
    }
    private static void SaveJsonFile3(string filePath, string str)
    {
        // Same again but writes to ActivityJson.txt.
        StreamWriter sw = new StreamWriter(filePath + "ActivityJson.txt");
        sw.Write(str);
        sw.Close();
    }

    /// <summary>
    /// CreatePlayJson 创建/覆盖文件
    /// </summary>
    /// <param name="np">转换</param>
    /// <param name="path">路径</param>
    /// <param name="name">名称</param>
    public static void CreatePlayJson(PlayerInfo np,string path, string name)
    {
        // Unlike the SaveJsonFile overloads, this joins path and name with "/".
        FileInfo fi = new FileInfo(path + "/" + name);

        StreamWriter sw;

        // Both branches produce a writer that starts at an empty file: CreateText makes a new
        // file, and append false overwrites an existing one.
        if (!fi.Exists)
        {
            sw = fi.CreateText();
        }
        else
        {
            sw = new StreamWriter(path + "/" + name, false);
        }

        // The whole save tree is encoded and written as one WriteLine, which is the layout
        // ReadJsonFile expects when it reads a single line.
        Hashtable table=GetJsonHash(np);
        string str=MiniJSONN.JsonEncode(table);
        sw.WriteLine(str);
        sw.Close();
        sw.Dispose();

    }
    /// <summary>
    /// 读取数据
    /// </summary>
    /// <param name="filePath">文件路径</param>
    /// <returns></returns>
    public static string ReadJsonFile(string filePath)
    {
        // Returns only the first line of the file. On an empty file ReadLine returns null and the
        // ToString call throws. The false argument turns off byte-order-mark detection.
        string sa;
        StreamReader sr = new StreamReader(filePath, false);
        sa = sr.ReadLine().ToString();
        sr.Close();
        return sa;
    }

 


    /// <summary>
    /// Writes PlayerJson.txt in persistentDataPath, but only once a character is equipped
    /// (EquipCharacterID not 0). On the first call of the run it also sends the auth request, even
    /// when nothing was saved.
    /// </summary>
    public static void Baocuen()
    { 

         if (Global.PlayerInfo.CharInfoData.EquipCharacterID != 0)
         {
             CreatePlayJson(np,Application.persistentDataPath, "PlayerJson.txt");
         }

        // flay stays 1 for the rest of the run, so later calls only save.
        if (flay == 0)
        {
            GameNetSendWrapperManager.Get.SendAuth();
            flay = 1;
        }
    }
    public static void Baocuen2()
    {
        // Shares ActivityJson.txt with Baocuen3, but appends a stage JSON line instead of
        // overwriting.
        FileInfo fi = new FileInfo(Application.persistentDataPath + "/ActivityJson.txt");
        StreamWriter sw;
        if (!fi.Exists)
        {
            sw = fi.CreateText();
        }
        else
        {
            // AppendText adds the new line after the existing ones, so the file gains one line per
            // call. Use ReadJsonFile1 to read all lines back.
            sw = fi.AppendText();
        }
        Hashtable table = GetJsonHash2(np);
        string str = MiniJSONN.JsonEncode(table);
        sw.WriteLine(str);
        sw.Close();
        sw.Dispose();
    }


    public static void Baocuen3()
    {
        // Writes the activity JSON into the same ActivityJson.txt, replacing anything Baocuen2
        // appended before.
        FileInfo fi = new FileInfo(Application.persistentDataPath + "/ActivityJson.txt");
        StreamWriter sw;
        if (!fi.Exists)
        {
            sw = fi.CreateText();
        }
        else
        {
            // append false truncates the existing file first.
            sw = new StreamWriter(Application.persistentDataPath + "/ActivityJson.txt", false);
        }
        Hashtable table = GetJsonHash3(np);
        string str = MiniJSONN.JsonEncode(table);
        sw.WriteLine(str);
        sw.Close();
        sw.Dispose();

    }
    /// <summary>
    /// Returns the whole file as one string, including every line Baocuen2 appended.
    /// Byte-order-mark detection is off here too.
    /// </summary>
    public static string ReadJsonFile1(string filePath)
    {
        string sa;
        StreamReader sr = new StreamReader(filePath, false);
        sa = sr.ReadToEnd().ToString();
        sr.Close();
        return sa;
    }
   
   
}
