/*
 * Builds network request messages from method arguments, player state and device info, and passes
 * each one to the matching NetSendManager.Get send method, with one public method per request
 * type. The class is a lazily created singleton whose GameObject is kept across scene loads. Most
 * methods only fill fields and forward the message. A few read shared state first: SendAuth clears
 * saved friend data, the two friend methods compute a friend diff through GameManager before
 * deciding whether to send, SendOption masks the heart setting, and SendFinish hands off to
 * Global.Result. Every method returns void, so no reply is returned to the caller here.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class GameNetSendWrapperManager : MonoBehaviour
{
	/// <summary>
	/// Instances are created by Get through AddComponent, not with new.
	/// </summary>
	private GameNetSendWrapperManager()
	{
	}

	/// <summary>
	/// Holds the one instance; it stays null until the first access to Get.
	/// </summary>
	private static GameNetSendWrapperManager _instance = null;
	public static GameNetSendWrapperManager Get
	{
		get
		{
			// Only this field is checked; the scene is not searched. On first access a new
			// GameObject gets the component, and DontDestroyOnLoad keeps it alive across scene
			// changes so later calls reuse it.
			if (null == _instance)
			{
				GameObject obj = new GameObject("GameNetSendWrapperManager");
				_instance = obj.AddComponent<GameNetSendWrapperManager>();
				DontDestroyOnLoad(obj);
			}

			return _instance;
		}
	}

	/// <summary>
	/// Client version comes from GameManager and the OS string from Unity's SystemInfo; the data
	/// version and country are fixed strings here.
	/// </summary>
	public void SendVersion()
	{
		Protocol.REQ_Ver Msg = new Protocol.REQ_Ver();
		Msg.ClientVersion = GameManager.Get.GetClientVersion();
		Msg.DataVersion = "1.0";
		Msg.OSInfo = SystemInfo.operatingSystem;
		Msg.Country = "kor";
		NetSendManager.Get.Sned_Ver(Msg);
	}

	/// <summary>
	/// The ID argument is placed in the KakaoID field unchanged.
	/// </summary>
	public void SendJoin(string ID)
	{
		Protocol.REQ_Join Msg = new Protocol.REQ_Join();
		Msg.KakaoID = ID;

		NetSendManager.Get.Send_Join(Msg);
	}

	/// <summary>
	/// Friend save data is cleared before the message is built, so it is cleared even if the send
	/// does not go through. Global.PlayerInfo UserID and UserToken must already be set, because
	/// they are read into the message as they are; the push token goes into AppID.
	/// </summary>
	public void SendAuth()
	{
		Global.PlayerInfo.ClearFriendSaveData();
		Protocol.REQ_Auth Msg = new Protocol.REQ_Auth();
		Debug.Log("SendAuth");

		Msg.KakaoID = Global.PlayerInfo.UserID ;
		Msg.KakaoToken = Global.PlayerInfo.UserToken;
		Msg.DeviceName = SystemInfo.deviceModel;
		Msg.AppID = GameManager.Get.GetPushToken();
		Msg.OsInfo = SystemInfo.operatingSystem;
		Msg.ClientVersion = GameManager.Get.GetClientVersion();
		NetSendManager.Get.Send_Auth(Msg);
	}

	/// <summary>
	/// WeaponConvert is always sent as true; only the profile string varies.
	/// </summary>
	public void SendInit(string profile)
	{
		Debug.Log("SendInit");
		Protocol.REQ_Init Msg = new Protocol.REQ_Init();
		Msg.Profile = profile;
		Msg.WeaponConvert = true;
		NetSendManager.Get.Send_Init(Msg);
	}

	/// <summary>
	/// ReflashFriendClient(false) runs before the AddFriends and DelFreidns counts are read. ToList
	/// builds new lists for the message. When both collections are empty, nothing is sent and
	/// nothing else happens.
	/// </summary>
	public void SendFriendRefresh()
	{
		GameManager.Get.ReflashFriendClient(false);

		if(GameManager.Get.AddFriends.Count > 0 || GameManager.Get.DelFreidns.Count > 0)
		{

			Protocol.REQ_Friend Msg = new Protocol.REQ_Friend();
			Msg.AddFriends =  GameManager.Get.AddFriends.ToList();
			Msg.DelFreidns = GameManager.Get.DelFreidns.ToList();
		
			NetSendManager.Get.Send_FriendRefresh(Msg);
		}
	}

	/// <summary>
	/// Uses the same friend diff as SendFriendRefresh but sends through Send_Friend. When there is
	/// no change to send, it advances the login flow locally instead: with the "tutorialOver" flag
	/// unset it switches to the CG frame with the load scene, otherwise it calls ReadyLobby on the
	/// login scene if one exists.
	/// </summary>
	public void SendFriend()
	{
		GameManager.Get.ReflashFriendClient(false);

		if(GameManager.Get.AddFriends.Count > 0 || GameManager.Get.DelFreidns.Count > 0)
		{

			Protocol.REQ_Friend Msg = new Protocol.REQ_Friend();
			Msg.AddFriends =  GameManager.Get.AddFriends.ToList();
			Msg.DelFreidns = GameManager.Get.DelFreidns.ToList();
		
			NetSendManager.Get.Send_Friend(Msg);
		}
		else
		{
			// GetBool defaults to false, so a player with no saved flag takes the CG frame path.
			if(GameDataSerializeManager.GetBool("tutorialOver", false) == false)
			{	
				GameFrameManager.Get.ChangeFrame(eFrame.FRAME_CG, eScene.SCENE_LOAD);
			}
			else
			{
				SceneLogin scenelogin =Global.GetLoginScene();

				if(scenelogin != null)
				{
					scenelogin.ReadyLobby();
				}
			}
		}
	}

	/// <summary>
	/// The all flag is forwarded as given.
	/// </summary>
	public void SendScore(bool all)
	{
		Protocol.REQ_Score Msg = new Protocol.REQ_Score();
		Msg.All = all;
		NetSendManager.Get.Send_Score(Msg);
	}

	/// <summary>
	/// Equipped character, equipped pet, current stage and artifact slot list are all read from
	/// Global.PlayerInfo at the moment of the call.
	/// </summary>
	public void SendStart()
	{
		Protocol.REQ_Start Msg = new Protocol.REQ_Start();
		Msg.CharacterID = Global.PlayerInfo.CharInfoData.EquipCharacterID;
		Msg.PetID = Global.PlayerInfo.PetInfoData.EquipPetID;
		Msg.StageID = Global.PlayerInfo.CurrentStageID;

		Msg.EquipArtifactList = Global.PlayerInfo.ArtifactInfoData.SlotList;
		NetSendManager.Get.Send_Start(Msg);
	}

	/// <summary>
	/// An analytics event is recorded before the send. Its parameter key is a fixed string with the
	/// slot index appended; for example, slot 2 yields that string followed by "2".
	/// </summary>
	public void SendArtifactSlotOpen(int slotIndex)
	{
		Protocol.REQ_ArtifactSlotOpen Msg = new Protocol.REQ_ArtifactSlotOpen();
		Msg.SlotNum = slotIndex;
		Dictionary<string, object> talkingDataParams = new Dictionary<string, object>();
		talkingDataParams.Add("宝物栏"+slotIndex, "点击购买");
		TalkingDataGA.OnEvent("钻石消耗",talkingDataParams);
		Debug.Log("----------1111");
		NetSendManager.Get.Send_ArtifactSlotOpen(Msg);
	}


	public void SendArtifactEquip(int slotIndex, int id)
	{
		Protocol.REQ_ArtifactEquip Msg = new Protocol.REQ_ArtifactEquip();
		Msg.SlotNum = slotIndex;
		Msg.ArtifactID = id;
		// The send method name differs in spelling from the message name; the Eqip form is the
		// name NetSendManager is called by.
		NetSendManager.Get.Send_ArtifactEqip(Msg);
	}

    public void SendNewWeaponEquip(int charID, ulong id)
    {
        Protocol.REQ_EquipNewWeapon Msg = new Protocol.REQ_EquipNewWeapon();
        Msg.CharacterID = charID;
        Msg.WeaponUID = id;
        NetSendManager.Get.Send_NewWeaponEqip(Msg);
    }

	public void SendBuyCharacter(int id)
	{
		Protocol.REQ_BuyCharacter Msg = new Protocol.REQ_BuyCharacter();
		Msg.ItemID = id;

		NetSendManager.Get.Send_BuyCharacter(Msg);
	}

	/// <summary>
	/// changeBuy is passed through as IsChangeType.
	/// </summary>
	public void SendBuyPet(int id,bool changeBuy)
	{
		Protocol.REQ_BuyPet Msg = new Protocol.REQ_BuyPet();
		Msg.ItemID = id;
		Msg.IsChangeType = changeBuy;
		NetSendManager.Get.Send_BuyPet(Msg);
	}

	public void SendBuyArtifact( int priceID)
	{
		Protocol.REQ_BuyArtifact Msg = new Protocol.REQ_BuyArtifact();
		Msg.LotteryPriceID = priceID;
		NetSendManager.Get.Send_BuyArtifact(Msg);
	}


	/// <summary>
	/// The int type is cast to Type_WeaponType without a range check. A value with no declared enum
	/// member still casts and is sent as that number.
	/// </summary>
	public void SendBuyNewWeapon( int type, int priceID)
	{
		Protocol.REQ_BuyNewWeapon Msg = new Protocol.REQ_BuyNewWeapon();
		Msg.WeaponType = (Type_WeaponType)type;
		Msg.LotteryPriceID = priceID;

		NetSendManager.Get.Send_BuyNewWeapon(Msg);

	}

	/// <summary>
	/// The baseSymboID argument goes into the BaseArfifactID field.
	/// </summary>
	public void SendArtifactEnchant(int baseSymboID,  int elementArtifactID)
	{
		Protocol.REQ_ArtifactEnchant Msg = new Protocol.REQ_ArtifactEnchant();
		Msg.BaseArfifactID = baseSymboID;
		Msg.ElementArtifactID = elementArtifactID;

		NetSendManager.Get.Send_ArtifactEnchant(Msg);
	}

    /// <summary>
    /// Sends the base weapon UID together with the list of material weapon UIDs; the list is
    /// assigned to the message as passed.
    /// </summary>
    public void SendNewWeaponEnchant(ulong baseWeaponD, List<ulong> elementWeaponUID, int priceType)
    {
        Protocol.REQ_NewWeaponEnchant Msg = new Protocol.REQ_NewWeaponEnchant();
        Msg.BaseWeaponUID = baseWeaponD;
        Msg.ElementWeaponUID = elementWeaponUID;

        NetSendManager.Get.Send_NewWeaponEnchant(Msg);
    }

	/// <summary>
	/// The message has the same shape as SendNewWeaponEnchant but uses REQ_NewSymbulEnchant and is
	/// sent through Send_NewWeaponEnchant1.
	/// </summary>
	public void SendNewSymbulEnchant(ulong baseWeaponD, List<ulong> elementWeaponUID, int priceType)
	{
		Protocol.REQ_NewSymbulEnchant Msg = new Protocol.REQ_NewSymbulEnchant();
		Msg.BaseWeaponUID = baseWeaponD;
		Msg.ElementWeaponUID = elementWeaponUID;
		
		NetSendManager.Get.Send_NewWeaponEnchant1(Msg);
	}


    public void SendUpgradeCharacter(int charID, int upgradeType)
    {
        Protocol.REQ_UpgradeCharacter Msg = new Protocol.REQ_UpgradeCharacter();
        Msg.CharID = charID;
        Msg.UpgradeType = upgradeType;

        NetSendManager.Get.Send_UpgradeCharacter(Msg);
    }

	public void SendSelectCharacter(int ID)
	{
		Protocol.REQ_SelectCharacter Msg = new Protocol.REQ_SelectCharacter();
		Msg.CharID = ID;
		
		NetSendManager.Get.Send_SelectCharacter(Msg);
	}

	public void SendUpgradePet(int petID, int type)
	{
		Protocol.REQ_UpgradePet Msg = new Protocol.REQ_UpgradePet();
		Msg.PetID = petID;
		Msg.UpgradeType = type;

		NetSendManager.Get.Send_UpgradePet(Msg);
	}

	public void SendSelectPet(int ID)
	{
		Protocol.REQ_SelectPet Msg = new Protocol.REQ_SelectPet();
		Msg.PetID = ID;
		NetSendManager.Get.Send_SelectPet(Msg);
	}

	public void SendBuyStoreItem(int ID)
	{
		Protocol.REQ_BuyStoreItem Msg = new Protocol.REQ_BuyStoreItem();
		Msg.ItemID = ID;
			NetSendManager.Get.Send_BuyStoreItem(Msg);
	}

	/// <summary>
	/// The ability is sent as its Type_GlobalAbility enum value.
	/// </summary>
	public void SendUpgradeAccountAbillity(Type_GlobalAbility type)
	{
		Protocol.REQ_UpgradeAccountAbillity Msg = new Protocol.REQ_UpgradeAccountAbillity();
		Msg.AbilityType = type;
		NetSendManager.Get.Send_UpgradeAccountAbillity(Msg);
	}

	public void SendUserDetail(string ID)
	{
		Protocol.REQ_UserDetail Msg = new Protocol.REQ_UserDetail();
		Msg.HelloGhostID = ID;
		NetSendManager.Get.Send_UserDetail(Msg);
	}

	/// <summary>
	/// The tick message carries no fields.
	/// </summary>
	public void SendTick()
	{
		Protocol.REQ_Tick Msg = new Protocol.REQ_Tick();
		
		NetSendManager.Get.Send_Tick(Msg);
	}

    /// <summary>
    /// Builds no message here; the whole finish request is handed to Global.Result.SendFinish with
    /// the wave-complete flag.
    /// </summary>
    public void SendFinish(bool waveComplete)
    {
		Global.Result.SendFinish(waveComplete);
    }

    /// <summary>
    /// The OS is always set to Type_OS.AOS, whatever device is running. Every other argument,
    /// including the receipt data and the two extra JSON strings, is copied into the message
    /// without checks.
    /// </summary>
    public void SendBuyCrystal(int index, double price, string signature, string orgoinjson, bool isSandBox, string receiptData, string friend_id, string naverjson, string naverextravalue)
    {
        Protocol.REQ_BuyCrystal Msg = new Protocol.REQ_BuyCrystal();
        Msg.OS = Type_OS.AOS;
        Msg.StoreID = index;
        Msg.Price = price;
        Msg.Signature = signature;
        Msg.OriginalJson = orgoinjson;
        Msg.IsSandBox = isSandBox;
        Msg.ReceiptData = receiptData;
        Msg.FriendID = friend_id;
        Msg.NIAPResultJson = naverjson;
        Msg.NIAPExtraValueJson = naverextravalue;
        NetSendManager.Get.Send_BuyCrystal(Msg);
    }

    /// <summary>
    /// SendBuyGold, SendBuyHeart and SendBuyKey each send only the store index, each through its
    /// own send method.
    /// </summary>
    public void SendBuyGold(int index)
    {
        Protocol.REQ_BuyGold Msg = new Protocol.REQ_BuyGold();
        Msg.StoreID = index;
        NetSendManager.Get.Send_BuyGold(Msg);
    }

    public void SendBuyHeart(int index)
    {
        Protocol.REQ_BuyHeart Msg = new Protocol.REQ_BuyHeart();
        Msg.StoreID = index;
        NetSendManager.Get.Send_BuyHeart(Msg);
    }

    public void SendBuyKey(int index)
    {
        Protocol.REQ_BuyKey Msg = new Protocol.REQ_BuyKey();
        Msg.StoreID = index;        
        NetSendManager.Get.Send_BuyKey(Msg);
    }

	public void SendMessageList()
	{
		Protocol.REQ_Message Msg = new Protocol.REQ_Message();
		NetSendManager.Get.Send_MessageList(Msg);
	}

	public void SendMessageCount()
	{
		Protocol.REQ_MCount Msg = new Protocol.REQ_MCount();
		NetSendManager.Get.Send_MessageCount(Msg);
	}

	/// <summary>
	/// SendMessageAccept and SendMessageAcceptAll build the same REQ_Accept payload and differ only
	/// in which send method receives it.
	/// </summary>
	public void SendMessageAccept(string messageID,bool read)
	{
		Protocol.REQ_Accept Msg = new Protocol.REQ_Accept();
		Msg.MessageID = messageID;     
		Msg.Read = read;
		NetSendManager.Get.Send_MessageAccept(Msg);
	}

	public void SendMessageAcceptAll(string messageID,bool read)
	{
		Protocol.REQ_Accept Msg = new Protocol.REQ_Accept();
		Msg.MessageID = messageID;     
		Msg.Read = read;
		NetSendManager.Get.Send_MessageAcceptAll(Msg);
	}

	public void SendCheckIn(int choice)
	{
		Protocol.REQ_CheckIn Msg = new Protocol.REQ_CheckIn();
		Msg.Choice = choice;
		NetSendManager.Get.Send_CheckIn(Msg);
	}

    public void SendInvite(string kakaoID)
    {
        Protocol.REQ_Invite Msg = new Protocol.REQ_Invite();

        Msg.FriendID = kakaoID;      
        NetSendManager.Get.Send_Invite(Msg);
		Debug.Log("SendInvite");
    }

    /// <summary>
    /// Same payload as SendHeart; only the NetSendManager method called is different.
    /// </summary>
    public void SendHeartNotWait(string kakaoID)
    {
        Protocol.REQ_Heart Msg = new Protocol.REQ_Heart();
        Msg.HelloGhostID = kakaoID;
        NetSendManager.Get.Send_HeartNotWait(Msg);
    }

    public void SendHeart(string kakaoID)
    {
        Protocol.REQ_Heart Msg = new Protocol.REQ_Heart();
        Msg.HelloGhostID = kakaoID;

        NetSendManager.Get.Send_Heart(Msg);
    }

    public void SendLotteryRune(int typeID)
    {
        Protocol.REQ_LotteryRune Msg = new Protocol.REQ_LotteryRune();
        Msg.LotteryPriceID = typeID;

        NetSendManager.Get.Send_LotteryRune(Msg);
    }

    /// <summary>
    /// SendStage and SendStage2 send an identical empty REQ_StageInfo through two different send
    /// methods.
    /// </summary>
    public void SendStage()
    {
        Protocol.REQ_StageInfo Msg = new Protocol.REQ_StageInfo();
        NetSendManager.Get.Send_Stage(Msg);
    }

    public void SendStage2()
    {
        Protocol.REQ_StageInfo Msg = new Protocol.REQ_StageInfo();
        NetSendManager.Get.Send_Stage2(Msg);
    }

    public void SendStoreList()
    {
        Protocol.REQ_StoreList Msg = new Protocol.REQ_StoreList();
        NetSendManager.Get.Send_StoreList(Msg);
    }

    public void SendSentList()
    {
        Protocol.REQ_SentList Msg = new Protocol.REQ_SentList();
        NetSendManager.Get.Send_SentList(Msg);
    }

	public void SendLeave()
	{
		Protocol.REQ_Leave Msg = new Protocol.REQ_Leave();
		NetSendManager.Get.Send_Leave(Msg);
	}

	public void SendProud(string userID)
	{
		Protocol.REQ_Proud Msg = new Protocol.REQ_Proud();
		Msg.HelloGhostID = userID;
		NetSendManager.Get.Send_Proud(Msg);
	}

	public void SendGiveCrystal(string userID)
	{
		Protocol.REQ_GiveCrystal Msg = new Protocol.REQ_GiveCrystal();
		Msg.FriendID = userID;
		NetSendManager.Get.Send_GiveCrystal(Msg);
	}

	/// <summary>
	/// The push flag is read from Global.PUSH_ALLOW.
	/// </summary>
	public void SendOption()
	{
		Protocol.REQ_Option Msg = new Protocol.REQ_Option();
		Msg.PushAlarm = Global.PUSH_ALLOW;


		bool tmpbool = false;

		// A message block overrides the player's heart option: with MessageBlocked true and
		// ReceiveHeart true, false is sent.
		if(Global.PlayerInfo.MessageBlocked == true)
			tmpbool = false;
		else
			tmpbool = Global.PlayerInfo.OptionInfoData.ReceiveHeart;

		Msg.ReceiveHeart = tmpbool;

		
		NetSendManager.Get.Send_Option(Msg);
	}

	public void SendStageRank(int stageID)
	{
		Protocol.REQ_StageRank Msg = new Protocol.REQ_StageRank();
		Msg.StageID = stageID;

		NetSendManager.Get.Send_StageRank(Msg);
	}

	/// <summary>
	/// actID is sent as WorldID.
	/// </summary>
	public void SendWorldInfo(int actID)
	{
		Protocol.REQ_WorldInfo Msg = new Protocol.REQ_WorldInfo();
		Msg.WorldID = actID;

		NetSendManager.Get.Send_WorldInfo(Msg);
	}

	/// <summary>
	/// The slot number, artifact ID and UID all go into the message together.
	/// </summary>
	public void SendArtifactUnEquip(int slotNum, int id , ulong UID)
	{
		Protocol.REQ_ArtifactUnEquip Msg = new Protocol.REQ_ArtifactUnEquip();
		Msg.SlotNum = slotNum;
		Msg.ArtifactID = id;
		Msg.UID = UID;
		NetSendManager.Get.Send_ArtifactUnEquip(Msg);
	}

	public void SendCoupon(string number)
	{
		Protocol.REQ_Coupon Msg = new Protocol.REQ_Coupon();
		Msg.CouponNum = number;
		NetSendManager.Get.Send_Coupon(Msg);
	}

	public void SendRelay()
	{
		Protocol.REQ_Relay Msg = new Protocol.REQ_Relay();
		NetSendManager.Get.Send_Relay(Msg);
	}

	/// <summary>
	/// The player's own UserID is sent with the requested nickname.
	/// </summary>
	public void SendNick(string nickName)
	{
		Protocol.REQ_Nick Msg = new Protocol.REQ_Nick();
		Msg.NickName = nickName;
		Msg.HelloGhostID = Global.PlayerInfo.UserID;
		NetSendManager.Get.Send_Nick(Msg);
	}

	public void SendStageSummon(int stageID)
	{
		Protocol.REQ_StageSummon Msg = new Protocol.REQ_StageSummon();
		Msg.StageID = stageID;

		NetSendManager.Get.Send_StageSummon(Msg);
	}

	public void SendStageSummonItem(int stageID)
	{
		Protocol.REQ_StageSummonItem Msg = new Protocol.REQ_StageSummonItem();
		Msg.StageID = stageID;
		
		NetSendManager.Get.Send_StageSummonItem(Msg);
	}

	public void SendStageUnLockInfo(int stageID)
	{
		Protocol.REQ_UnlockInfo Msg = new Protocol.REQ_UnlockInfo();
		Msg.StageID = stageID;

		
		NetSendManager.Get.Send_StageUnLockInfo(Msg);
	}

    /// <summary>
    /// unLockType is sent as a raw int, along with the stage and a friend ID that may apply to the
    /// chosen unlock type.
    /// </summary>
    public void SendStageUnLock(int unLockType, int stageID, string friendID)
    {
        Protocol.REQ_UnlockStage Msg = new Protocol.REQ_UnlockStage();
        Msg.UnlockType = unLockType;
        Msg.StageID = stageID;
        Msg.FriendID = friendID;
        NetSendManager.Get.Send_StageUnLock(Msg);
    }

    public void SendCallFriend(int stage, string friendid, int friendchar, int friendweapon)
    {
        Protocol.REQ_CallFriend Msg = new Protocol.REQ_CallFriend();
        Msg.StageId = stage;
        Msg.FriendId = friendid;
        Msg.FriendCharId = friendchar;
        Msg.FriendWeaponId = friendweapon;

        NetSendManager.Get.Send_CallFriend(Msg);
    }

	public void SendRank()
	{
		Protocol.REQ_Rank Msg = new Protocol.REQ_Rank();
		NetSendManager.Get.Send_Rank(Msg);
	}


	/// <summary>
	/// SendTask and SendTask2 both send an empty REQ_ActivityPage through different send methods.
	/// </summary>
	public void SendTask()
	{
		Protocol.REQ_ActivityPage Msg = new Protocol.REQ_ActivityPage();
		NetSendManager.Get.Send_Task(Msg);
	}
	
	public void SendTask2()
	{
		Protocol.REQ_ActivityPage Msg = new Protocol.REQ_ActivityPage();
		NetSendManager.Get.Send_Task2(Msg);
	}

	public void SendBuyGift(int type, string ssid, string pbid )
	{
		Protocol.REQ_BuyGift Msg = new Protocol.REQ_BuyGift();
		Msg.GiftId = type;
		Msg.ssid = ssid;
		Msg.pbid = pbid;
		NetSendManager.Get.Send_BuyGift(Msg);
	}

	/// <summary>
	/// The message is built by the caller and forwarded unchanged.
	/// </summary>
	public void SendCashBuy(Protocol.REQ_CashBuy data)
	{
				NetSendManager.Get.Send_CashBuy(data);
	}

	/// <summary>
	/// type and id are sent as Type and ActivityId.
	/// </summary>
	public void SendTaskGet(int type, int id)
	{
		Protocol.REQ_ActivityAwardGet Msg = new Protocol.REQ_ActivityAwardGet();
		Msg.Type = type;
		Msg.ActivityId =id; 
		
		NetSendManager.Get.Send_TaskGet(Msg);
	}


	public void SendRankReward()
	{
		Protocol.REQ_RankReward Msg = new Protocol.REQ_RankReward();
		NetSendManager.Get.Send_RankReward(Msg);
	}

	public void SendReview()
	{
		Protocol.REQ_Review Msg = new Protocol.REQ_Review();
		NetSendManager.Get.Send_Review(Msg);
	}

	public void SendCheck()
	{
		var Msg = new Protocol.REQ_Check();
		NetSendManager.Get.Send_Check(Msg);
	}

	public void SendRequest(string kakaoID)
	{
		var Msg = new Protocol.REQ_Request();
		Msg.FriendID = kakaoID;

		NetSendManager.Get.Send_Request(Msg);
	}

	public void SendRecommend(string nickName)
	{
		var Msg = new Protocol.REQ_Recommend();
		Msg.NickName = nickName;
		Msg.HelloGhostID = Global.PlayerInfo.UserID;
		NetSendManager.Get.Send_Recommend(Msg);
	}


	/// <summary>
	/// UserKey and AppKey come from Global as they currently stand.
	/// </summary>
	public void SendShockReward()
	{
		Protocol.REQ_ShockReward Msg = new Protocol.REQ_ShockReward();

		Msg.UserKey = Global.UserKey;
		Msg.AppKey = Global.AppKey;


		NetSendManager.Get.Send_ShockReward(Msg);
	}
	
	public void SendMaintenance()
	{
		Protocol.REQ_Maintenance Msg = new Protocol.REQ_Maintenance();
		
		NetSendManager.Get.Send_Maintenance(Msg);
	}

	/// <summary>
	/// Sends a REQ_ChargePower message despite the method name.
	/// </summary>
	public void SendCrystal()
	{
		Protocol.REQ_ChargePower Msg = new Protocol.REQ_ChargePower();
		NetSendManager.Get.Send_Crystal(Msg);
	}

	/// <summary>
	/// tp goes into the type field and dayCount into dayCount.
	/// </summary>
	public void SendDailySign(int tp, int dayCount)
	{
		Protocol.REQ_DailySign Msg = new Protocol.REQ_DailySign();
		Msg.type = tp;
		Msg.dayCount = dayCount;
		NetSendManager.Get.Send_DailySign(Msg);
	}
}
