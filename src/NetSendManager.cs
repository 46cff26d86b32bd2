/*
 * Singleton that turns each typed request into a call on NetPlayManager, pairing the request and
 * response types with a NetRecvManager success handler and, for some calls, a NetRevcFailManager
 * failure handler. Most calls use RequestCommand; Send_Stage2, Send_Task2 and Send_Init go through
 * the RequestCommand2, 3 and 4 variants instead. Send_Auth, Send_Init and Send_DailySign show the
 * WaitNetworkManager indicator before sending, and this class never hides it. Alongside the sends
 * sit Unix-time conversions, a day-gap helper and a builder for artifacts granted on the client.
 */
using System;
using Protocol;

public class NetSendManager
{
	/// <summary>
	/// Created on first Get as a plain object, not a component, so it lives outside any scene.
	/// </summary>
	static NetSendManager _instance = null;

	public static NetSendManager Get
	{
		get
		{
			if (_instance == null)
			{
				_instance = new NetSendManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Unix epoch as a UTC value, the base for both conversions below.
	/// </summary>
	static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	/// <summary>
	/// Incremented before each use in AddArtifact, so it is at least 1 and grows by one per
	/// artifact.
	/// </summary>
	ulong uidSeed = 0;

	public ulong DateTimeToUnixTimestamp(DateTime dateTime)
	{
		// ToUniversalTime treats Local and Unspecified kinds as local time; the cast drops
		// fractions, e.g. 90.7 s becomes 90, and times before the epoch become 0.
		double seconds = (dateTime.ToUniversalTime() - UnixEpoch).TotalSeconds;
		return seconds > 0 ? (ulong)seconds : 0;
	}

	public DateTime GetTime(ulong timeStamp)
	{
		// Inverse of DateTimeToUnixTimestamp up to the dropped fraction, returned in local time.
		return UnixEpoch.AddSeconds(timeStamp).ToLocalTime();
	}

	// 오늘과 date 사이의 날짜 수
	public static int CalcGapDay(DateTime date)
	{
		// Only calendar dates count, so 23:59 yesterday against 00:01 today gives 1, and a future
		// date gives a negative number.
		return (DateTime.Now.Date - date.Date).Days;
	}

	// 게임 중 획득한 아티팩트를 클라이언트에서 먼저 지급
	public ArtifactData AddArtifact(int id, int count)
	{
		ArtifactData data = new ArtifactData();
		data.ID = id;
		data.Count = count;
		data.Point = 0;
		// Adding the seed to the current ticks keeps two artifacts made in the same tick apart,
		// e.g. ticks T gives T+1 and then T+2.
		data.UID = (ulong)DateTime.Now.Ticks + (++uidSeed);
		data.RegDate = DateTime.Now;
		return data;
	}

	// init, Task2 (ActivityJson.txt) and Stage2 (zhanJson.txt) are answered from the local player files.
	public void Sned_Ver(REQ_Ver req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Ver, RES_Ver>(req, NetRecvManager.Get.Recv_Ver, NetRevcFailManager.Get.ResultVerFail);
	}

	public void Send_Join(REQ_Join req)
	{
		// No failure handler is passed, unlike Send_Auth.
		NetPlayManager.Get.RequestCommand<REQ_Join, RES_Join>(req, NetRecvManager.Get.Recv_Join);
	}

	public void Send_Auth(REQ_Auth req)
	{
		// The wait indicator is shown before the request so it is up before any response arrives.
		WaitNetworkManager.Get.Show();
		NetPlayManager.Get.RequestCommand<REQ_Auth, RES_Auth>(req, NetRecvManager.Get.Recv_Auth, NetRevcFailManager.Get.ResultAuthFail);
	}

	public void Send_Init(REQ_Init req)
	{
		WaitNetworkManager.Get.Show();
		// Only Init uses RequestCommand4, and it passes no failure handler.
		NetPlayManager.Get.RequestCommand4<REQ_Init, RES_Init>(req, NetRecvManager.Get.Recv_Init);
	}

	public void Send_Friend(REQ_Friend req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Friend, RES_Friend>(req, NetRecvManager.Get.Recv_Friend);
	}

	public void Send_FriendRefresh(REQ_Friend req)
	{
		// Same request and response types as Send_Friend; only the success handler differs, so
		// callers pick the method by how the reply should be handled.
		NetPlayManager.Get.RequestCommand<REQ_Friend, RES_Friend>(req, NetRecvManager.Get.Recv_FriendRefresh);
	}

	public void Send_Score(REQ_Score req)
	{
		// Score, user detail, tick, world info, coupon, rank, review, check, request, maintenance
		// and option calls pass only success handlers.
		NetPlayManager.Get.RequestCommand<REQ_Score, RES_Score>(req, NetRecvManager.Get.Recv_Score);
	}

	public void Send_Start(REQ_Start req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Start, RES_Start>(req, NetRecvManager.Get.Recv_Start, NetRevcFailManager.Get.ResultStartFail);
	}

	public void Send_ArtifactSlotOpen(REQ_ArtifactSlotOpen req)
	{
		// The three artifact slot calls pass only a success handler.
		NetPlayManager.Get.RequestCommand<REQ_ArtifactSlotOpen, RES_ArtifactSlotOpen>(req, NetRecvManager.Get.Recv_ArtifactSlotOpen);
	}

	public void Send_ArtifactEqip(REQ_ArtifactEquip req)
	{
		NetPlayManager.Get.RequestCommand<REQ_ArtifactEquip, RES_ArtifactEquip>(req, NetRecvManager.Get.Recv_ArtifactEquip);
	}

	public void Send_ArtifactUnEquip(REQ_ArtifactUnEquip req)
	{
		NetPlayManager.Get.RequestCommand<REQ_ArtifactUnEquip, RES_ArtifactUnEquip>(req, NetRecvManager.Get.Recv_ArtifactUnEquip);
	}

	public void Send_NewWeaponEqip(REQ_EquipNewWeapon req)
	{
		// No failure handler is passed, as with the artifact equip calls.
		NetPlayManager.Get.RequestCommand<REQ_EquipNewWeapon, RES_EquipNewWeapon>(req, NetRecvManager.Get.Recv_NewWeaponEquip);
	}

	public void Send_BuyCharacter(REQ_BuyCharacter req)
	{
		// Character, pet, store item, crystal, gold, heart, key, gift and cash purchases all share
		// ResultBuyStore as their failure handler.
		NetPlayManager.Get.RequestCommand<REQ_BuyCharacter, RES_BuyCharacter>(req, NetRecvManager.Get.Recv_BuyCharacter, NetRevcFailManager.Get.ResultBuyStore);
	}

	public void Send_BuyPet(REQ_BuyPet req)
	{
		NetPlayManager.Get.RequestCommand<REQ_BuyPet, RES_BuyPet>(req, NetRecvManager.Get.Recv_BuyPet, NetRevcFailManager.Get.ResultBuyStore);
	}

	public void Send_BuyArtifact(REQ_BuyArtifact req)
	{
		// Artifact and weapon purchases fail through handlers of their own rather than
		// ResultBuyStore.
		NetPlayManager.Get.RequestCommand<REQ_BuyArtifact, RES_BuyArtifact>(req, NetRecvManager.Get.Recv_BuyArtifact, NetRevcFailManager.Get.ResultBuyArtifact);
	}

	public void Send_BuyNewWeapon(REQ_BuyNewWeapon req)
	{
		NetPlayManager.Get.RequestCommand<REQ_BuyNewWeapon, RES_BuyNewWeapon>(req, NetRecvManager.Get.Recv_BuyNewWeapon, NetRevcFailManager.Get.ResultBuyWeapon);
	}

	public void Send_ArtifactEnchant(REQ_ArtifactEnchant req)
	{
		// The reply goes to Recv_SymbolInchant, and failures share ResultArtifactInchantFail with
		// Send_NewWeaponEnchant1.
		NetPlayManager.Get.RequestCommand<REQ_ArtifactEnchant, RES_ArtifactEnchant>(req, NetRecvManager.Get.Recv_SymbolInchant, NetRevcFailManager.Get.ResultArtifactInchantFail);
	}

	public void Send_NewWeaponEnchant(REQ_NewWeaponEnchant req)
	{
		NetPlayManager.Get.RequestCommand<REQ_NewWeaponEnchant, RES_NewWeaponEnchant>(req, NetRecvManager.Get.Recv_NewWeaponInchant, NetRevcFailManager.Get.ResultWeaponInchantFail);
	}

	public void Send_NewWeaponEnchant1(REQ_NewSymbulEnchant req)
	{
		// Sends REQ_NewSymbulEnchant, not REQ_NewWeaponEnchant, and fails through the same handler
		// as Send_ArtifactEnchant.
		NetPlayManager.Get.RequestCommand<REQ_NewSymbulEnchant, RES_NewSymbulEnchant>(req, NetRecvManager.Get.Recv_NewWeaponInchant1, NetRevcFailManager.Get.ResultArtifactInchantFail);
	}

	public void Send_UpgradeCharacter(REQ_UpgradeCharacter req)
	{
		// Upgrades and selections of characters and pets pass no failure handler.
		NetPlayManager.Get.RequestCommand<REQ_UpgradeCharacter, RES_UpgradeCharacter>(req, NetRecvManager.Get.Recv_UpgradeCharacter);
	}

	public void Send_UpgradePet(REQ_UpgradePet req)
	{
		NetPlayManager.Get.RequestCommand<REQ_UpgradePet, RES_UpgradePet>(req, NetRecvManager.Get.Recv_UpgradePet);
	}

	public void Send_SelectCharacter(REQ_SelectCharacter req)
	{
		NetPlayManager.Get.RequestCommand<REQ_SelectCharacter, RES_SelectCharacter>(req, NetRecvManager.Get.Recv_SelectCharacter);
	}

	public void Send_SelectPet(REQ_SelectPet req)
	{
		NetPlayManager.Get.RequestCommand<REQ_SelectPet, RES_SelectPet>(req, NetRecvManager.Get.Recv_SelectPet);
	}

	public void Send_BuyStoreItem(REQ_BuyStoreItem req)
	{
		NetPlayManager.Get.RequestCommand<REQ_BuyStoreItem, RES_BuyStoreItem>(req, NetRecvManager.Get.Recv_BuyStoreItem, NetRevcFailManager.Get.ResultBuyStore);
	}

	public void Send_UpgradeAccountAbillity(REQ_UpgradeAccountAbillity req)
	{
		// Account ability upgrades pass only a success handler.
		NetPlayManager.Get.RequestCommand<REQ_UpgradeAccountAbillity, RES_UpgradeAccountAbillity>(req, NetRecvManager.Get.Recv_UpgradeAccountAbillity);
	}

	public void Send_UserDetail(REQ_UserDetail req)
	{
		NetPlayManager.Get.RequestCommand<REQ_UserDetail, RES_UserDetail>(req, NetRecvManager.Get.Recv_UserDetail);
	}

	public void Send_Tick(REQ_Tick req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Tick, RES_Tick>(req, NetRecvManager.Get.Recv_Tick);
	}

	public void Send_Box(REQ_TreasureBox req)
	{
		// The box, select-box and open-box calls use the TreasureBox, TreasureGet and
		// TreasureBoxOpen types respectively.
		NetPlayManager.Get.RequestCommand<REQ_TreasureBox, RES_TreasureBox>(req, NetRecvManager.Get.Recv_TreasureBox);
	}

	public void Send_SelectBox(REQ_TreasureGet req)
	{
		NetPlayManager.Get.RequestCommand<REQ_TreasureGet, RES_TreasureGet>(req, NetRecvManager.Get.Recv_SelectBox);
	}

	public void Send_OpenBox(REQ_TreasureBoxOpen req)
	{
		NetPlayManager.Get.RequestCommand<REQ_TreasureBoxOpen, RES_TreasureBoxOpen>(req, NetRecvManager.Get.Recv_TreasureOpenBox);
	}

	public void Send_Finish(REQ_Finish req)
	{
		// Send_Start and Send_Finish are the stage calls here that carry failure handlers; the
		// stage info, summon, unlock and rank calls do not.
		NetPlayManager.Get.RequestCommand<REQ_Finish, RES_Finish>(req, NetRecvManager.Get.Recv_Finish, NetRevcFailManager.Get.ResultFailFinish);
	}

	public void Send_BuyCrystal(REQ_BuyCrystal req)
	{
		NetPlayManager.Get.RequestCommand<REQ_BuyCrystal, RES_BuyCrystal>(req, NetRecvManager.Get.Recv_BuyCrystal, NetRevcFailManager.Get.ResultBuyStore);
	}

	public void Send_BuyGold(REQ_BuyGold req)
	{
		NetPlayManager.Get.RequestCommand<REQ_BuyGold, RES_BuyGold>(req, NetRecvManager.Get.Recv_BuyGold, NetRevcFailManager.Get.ResultBuyStore);
	}

	public void Send_BuyHeart(REQ_BuyHeart req)
	{
		NetPlayManager.Get.RequestCommand<REQ_BuyHeart, RES_BuyHeart>(req, NetRecvManager.Get.Recv_BuyHeart, NetRevcFailManager.Get.ResultBuyStore);
	}

	public void Send_BuyKey(REQ_BuyKey req)
	{
		NetPlayManager.Get.RequestCommand<REQ_BuyKey, RES_BuyKey>(req, NetRecvManager.Get.Recv_BuyKey, NetRevcFailManager.Get.ResultBuyStore);
	}

	public void Send_MessageList(REQ_Message req)
	{
		// All four message calls pass only success handlers.
		NetPlayManager.Get.RequestCommand<REQ_Message, RES_Message>(req, NetRecvManager.Get.Recv_MessageList);
	}

	public void Send_MessageCount(REQ_MCount req)
	{
		NetPlayManager.Get.RequestCommand<REQ_MCount, RES_MCount>(req, NetRecvManager.Get.Recv_MessageCount);
	}

	public void Send_MessageAccept(REQ_Accept req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Accept, RES_Accept>(req, NetRecvManager.Get.Recv_MessageAccept);
	}

	public void Send_MessageAcceptAll(REQ_Accept req)
	{
		// Same types as Send_MessageAccept; only the success handler differs.
		NetPlayManager.Get.RequestCommand<REQ_Accept, RES_Accept>(req, NetRecvManager.Get.Recv_MessageAcceptAll);
	}

	public void Send_CheckIn(REQ_CheckIn req)
	{
		NetPlayManager.Get.RequestCommand<REQ_CheckIn, RES_CheckIn>(req, NetRecvManager.Get.Recv_CheckIn, NetRevcFailManager.Get.ResultCheckIn);
	}

	public void Send_Invite(REQ_Invite req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Invite, RES_Invite>(req, NetRecvManager.Get.Recv_Invite);
	}

	public void Send_HeartNotWait(REQ_Heart req)
	{
		// Same types as Send_Heart but routed to Recv_HeartNotWait.
		NetPlayManager.Get.RequestCommand<REQ_Heart, RES_Heart>(req, NetRecvManager.Get.Recv_HeartNotWait);
	}

	public void Send_Heart(REQ_Heart req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Heart, RES_Heart>(req, NetRecvManager.Get.Recv_Heart);
	}

	public void Send_LotteryRune(REQ_LotteryRune req)
	{
		NetPlayManager.Get.RequestCommand<REQ_LotteryRune, RES_LotteryRune>(req, NetRecvManager.Get.Recv_LotteryRune, NetRevcFailManager.Get.ResultFailLotteryRune);
	}

	public void Send_Stage(REQ_StageInfo req)
	{
		NetPlayManager.Get.RequestCommand<REQ_StageInfo, RES_StageInfo>(req, NetRecvManager.Get.Recv_Stage);
	}

	public void Send_Stage2(REQ_StageInfo req)
	{
		// Shares Recv_Stage with Send_Stage, so one handler processes stage info from both paths.
		NetPlayManager.Get.RequestCommand2<REQ_StageInfo, RES_StageInfo>(req, NetRecvManager.Get.Recv_Stage);
	}

	public void Send_StoreList(REQ_StoreList req)
	{
		// Store and sent lists pass only success handlers.
		NetPlayManager.Get.RequestCommand<REQ_StoreList, RES_StoreList>(req, NetRecvManager.Get.Recv_StoreList);
	}

	public void Send_SentList(REQ_SentList req)
	{
		NetPlayManager.Get.RequestCommand<REQ_SentList, RES_SentList>(req, NetRecvManager.Get.Recv_SentList);
	}

	public void Send_Leave(REQ_Leave req)
	{
		// Leaving passes only a success handler.
		NetPlayManager.Get.RequestCommand<REQ_Leave, RES_Leave>(req, NetRecvManager.Get.Recv_Leave);
	}

	public void Send_Proud(REQ_Proud req)
	{
		// Proud, GiveCrystal, Relay, Nick, CallFriend, Recommend and ShockReward each route
		// failure to a handler of their own.
		NetPlayManager.Get.RequestCommand<REQ_Proud, RES_Proud>(req, NetRecvManager.Get.Recv_Proud, NetRevcFailManager.Get.ResultFailPround);
	}

	public void Send_GiveCrystal(REQ_GiveCrystal req)
	{
		NetPlayManager.Get.RequestCommand<REQ_GiveCrystal, RES_GiveCrystal>(req, NetRecvManager.Get.Recv_GiveCrystal, NetRevcFailManager.Get.ResultFailGiveCrystal);
	}

	public void Send_Option(REQ_Option req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Option, RES_Option>(req, NetRecvManager.Get.Recv_Option);
	}

	public void Send_StageRank(REQ_StageRank req)
	{
		NetPlayManager.Get.RequestCommand<REQ_StageRank, RES_StageRank>(req, NetRecvManager.Get.Recv_StageRank);
	}

	public void Send_WorldInfo(REQ_WorldInfo req)
	{
		NetPlayManager.Get.RequestCommand<REQ_WorldInfo, RES_WorldInfo>(req, NetRecvManager.Get.Recv_WorldInfo);
	}

	public void Send_Coupon(REQ_Coupon req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Coupon, RES_Coupon>(req, NetRecvManager.Get.Recv_Coupon);
	}

	public void Send_Relay(REQ_Relay req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Relay, RES_Relay>(req, NetRecvManager.Get.Recv_Relay, NetRevcFailManager.Get.ResultFailRelay);
	}

	public void Send_Nick(REQ_Nick req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Nick, RES_Nick>(req, NetRecvManager.Get.Recv_Nick, NetRevcFailManager.Get.ResultFailNick);
	}

	public void Send_StageSummon(REQ_StageSummon req)
	{
		// The summon, summon-item, unlock-info and unlock calls pass only success handlers.
		NetPlayManager.Get.RequestCommand<REQ_StageSummon, RES_StageSummon>(req, NetRecvManager.Get.Recv_StageSummon);
	}

	public void Send_StageSummonItem(REQ_StageSummonItem req)
	{
		NetPlayManager.Get.RequestCommand<REQ_StageSummonItem, RES_StageSummonItem>(req, NetRecvManager.Get.Recv_StageSummonItem);
	}

	public void Send_StageUnLockInfo(REQ_UnlockInfo req)
	{
		NetPlayManager.Get.RequestCommand<REQ_UnlockInfo, RES_UnlockInfo>(req, NetRecvManager.Get.Recv_StageUnLockInfo);
	}

	public void Send_StageUnLock(REQ_UnlockStage req)
	{
		NetPlayManager.Get.RequestCommand<REQ_UnlockStage, RES_UnlockStage>(req, NetRecvManager.Get.Recv_StageUnLock);
	}

	public void Send_CallFriend(REQ_CallFriend req)
	{
		NetPlayManager.Get.RequestCommand<REQ_CallFriend, RES_CallFriend>(req, NetRecvManager.Get.Recv_CallFriend, NetRevcFailManager.Get.ResultFailCallFriend);
	}

	public void Send_Rank(REQ_Rank req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Rank, RES_Rank>(req, NetRecvManager.Get.Recv_Rank);
	}

	public void Send_Task(REQ_ActivityPage req)
	{
		NetPlayManager.Get.RequestCommand<REQ_ActivityPage, RES_ActivityPage>(req, NetRecvManager.Get.Recv_Task);
	}

	public void Send_Task2(REQ_ActivityPage req)
	{
		// Both task paths reply into Recv_Task.
		NetPlayManager.Get.RequestCommand3<REQ_ActivityPage, RES_ActivityPage>(req, NetRecvManager.Get.Recv_Task);
	}

	public void Send_BuyGift(REQ_BuyGift req)
	{
		NetPlayManager.Get.RequestCommand<REQ_BuyGift, RES_BuyGift>(req, NetRecvManager.Get.Recv_BuyGift, NetRevcFailManager.Get.ResultBuyStore);
	}

	public void Send_CashBuy(REQ_CashBuy req)
	{
		NetPlayManager.Get.RequestCommand<REQ_CashBuy, RES_CashBuy>(req, NetRecvManager.Get.Recv_CashBuy, NetRevcFailManager.Get.ResultBuyStore);
	}

	public void Send_TaskGet(REQ_ActivityAwardGet req)
	{
		// Award claims pass only a success handler.
		NetPlayManager.Get.RequestCommand<REQ_ActivityAwardGet, RES_ActivityAwardGet>(req, NetRecvManager.Get.Recv_TaskGet);
	}

	public void Send_RankReward(REQ_RankReward req)
	{
		// Rank rewards pass only a success handler.
		NetPlayManager.Get.RequestCommand<REQ_RankReward, RES_RankReward>(req, NetRecvManager.Get.Recv_RankReward);
	}

	public void Send_Review(REQ_Review req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Review, RES_Review>(req, NetRecvManager.Get.Recv_Review);
	}

	public void Send_Check(REQ_Check req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Check, RES_Check>(req, NetRecvManager.Get.Recv_Check);
	}

	public void Send_Request(REQ_Request req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Request, RES_Request>(req, NetRecvManager.Get.Recv_Request);
	}

	public void Send_Recommend(REQ_Recommend req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Recommend, RES_Recommend>(req, NetRecvManager.Get.Recv_Recommend, NetRevcFailManager.Get.ResultFailRecommend);
	}

	public void Send_ShockReward(REQ_ShockReward req)
	{
		// Shock rewards, unlike rank and task rewards, carry a failure handler.
		NetPlayManager.Get.RequestCommand<REQ_ShockReward, RES_ShockReward>(req, NetRecvManager.Get.Recv_ShockReward, NetRevcFailManager.Get.ResultFailShockReward);
	}

	public void Send_Maintenance(REQ_Maintenance req)
	{
		NetPlayManager.Get.RequestCommand<REQ_Maintenance, RES_Maintenance>(req, NetRecvManager.Get.Recv_Maintenance);
	}

	public void Send_Crystal(REQ_ChargePower req)
	{
		NetPlayManager.Get.RequestCommand<REQ_ChargePower, RES_ChargePower>(req, NetRecvManager.Get.Recv_Crystal);
	}

	public void Send_DailySign(REQ_DailySign req)
	{
		// Like Send_Auth and Send_Init, shows the wait indicator before sending.
		WaitNetworkManager.Get.Show();
		NetPlayManager.Get.RequestCommand<REQ_DailySign, RES_DailySign>(req, NetRecvManager.Get.Recv_DailySign);
	}
}
