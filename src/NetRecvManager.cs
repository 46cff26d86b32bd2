/*
 * Receives decoded server responses, one Protocol.RES_* object per method, and hands each to the
 * matching handler on the GameNetRecvWrapperManager singleton. Callers reach every method through
 * the single shared instance returned by Get. Most methods forward the response unchanged. A few
 * first hide the WaitNetworkManager indicator, patch fields of the response or fill in a missing
 * list. Recv_BuyGift does the most local work: after forwarding, it adds reward counts to
 * Global.PlayerInfo, refreshes the top bar and updates the lobby scene, choosing its path by which
 * sub-response is present.
 */
using System.Collections.Generic;
using UnityEngine;

public class NetRecvManager
{		
	/// <summary>
	/// Holds the one instance handed out by Get; it stays null until the first access.
	/// </summary>
	static NetRecvManager		_instance = null;
	
	/// <summary>
	/// Creates the instance on first use and returns that same object afterwards. The class has no
	/// other fields, so the instance only serves as a shared entry point for the forwarding
	/// methods.
	/// </summary>
	public static NetRecvManager Get
	{
		get
		{
			if( _instance == null )
			{
				_instance = new NetRecvManager();
			}
			return _instance;
		}
	}
	/// <summary>
	/// 서버 버전 정보를 받아서
	/// </summary>
	public void Recv_Ver(Protocol.RES_Ver res_ver)
	{
		GameNetRecvWrapperManager.Get.RecvVer(res_ver);
	}
	public void Recv_Join(Protocol.RES_Join res_join)
	{
		GameNetRecvWrapperManager.Get.RecvJoin( res_join );
	}
	public void Recv_Auth(Protocol.RES_Auth res_auth)
	{
        // Hides the network waiting indicator before the response is handled. Recv_Init and
        // Recv_DailySign do the same; every other method leaves the indicator as it is.
        WaitNetworkManager.Get.Hide();

		UnityEngine.Debug.Log("Recv_Auth");
		GameNetRecvWrapperManager.Get.RecvAuth( res_auth );
	}
	public void Recv_Init(Protocol.RES_Init res_init)
	{
		WaitNetworkManager.Get.Hide();
		GameNetRecvWrapperManager.Get.RecvInit( res_init );
	}
	public void Recv_Friend(Protocol.RES_Friend res_friend)
	{
		GameNetRecvWrapperManager.Get.RecvFriend( res_friend );
	}
    /// <summary>
    /// Takes the same RES_Friend payload as Recv_Friend but routes it to a separate refresh
    /// handler.
    /// </summary>
    public void Recv_FriendRefresh(Protocol.RES_Friend res_friend)
    {
        GameNetRecvWrapperManager.Get.RecvFriendRefresh(res_friend);
    }
	public void Recv_Score(Protocol.RES_Score res_score)
	{
		GameNetRecvWrapperManager.Get.RecvScore( res_score );
	}
	public void Recv_Start(Protocol.RES_Start res_start)
	{
		// Replaces the character, pet, crystal, gold and heart values in the response with those
		// already held in Global.PlayerInfo, so RecvStart sees the client's current equipment and
		// balances. For example, if local Gold is 1200, res_start.Gold is 1200 when RecvStart
		// runs, whatever value it arrived with.
		res_start.CharacterID = Global.PlayerInfo.CharInfoData.EquipCharacterID;
		res_start.PetID = Global.PlayerInfo.PetInfoData.EquipPetID;
		res_start.Crystal = Global.PlayerInfo.UserInfoData.Crystal;
		res_start.Gold = Global.PlayerInfo.UserInfoData.Gold;
		res_start.Heart = Global.PlayerInfo.UserInfoData.Heart;		
		GameNetRecvWrapperManager.Get.RecvStart( res_start );
	}
	
	public void Recv_ArtifactSlotOpen(Protocol.RES_ArtifactSlotOpen res_artifactslotopen)
	{
		GameNetRecvWrapperManager.Get.RecvArtifactSlotOpen( res_artifactslotopen );
		
		// Both LocalStaticData calls run after the wrapper has handled the slot opening, in this
		// order.
		LocalStaticData.Baocuen();
		LocalStaticData.Baocuen3();
	}
	
	public void Recv_ArtifactEquip(Protocol.RES_ArtifactEquip res_artifactequip)
	{
		GameNetRecvWrapperManager.Get.RecvArtifactEquip( res_artifactequip );
	}
	
	public void Recv_NewWeaponEquip(Protocol.RES_EquipNewWeapon res_weaponequip)
	{
		GameNetRecvWrapperManager.Get.RecvNewWeaponEquip( res_weaponequip );
	}
	
	public void Recv_BuyCharacter(Protocol.RES_BuyCharacter res_buycharacter)
	{
		GameNetRecvWrapperManager.Get.RecvBuyCharacter( res_buycharacter );
	}
	
	public void Recv_BuyPet(Protocol.RES_BuyPet res_buypet)
	{
		GameNetRecvWrapperManager.Get.RecvBuyPet( res_buypet );
	}
	
	public void Recv_BuyArtifact(Protocol.RES_BuyArtifact res_symbol)
	{
		GameNetRecvWrapperManager.Get.RecvBuyArtifact( res_symbol );
	}
	
	public void Recv_BuyNewWeapon(Protocol.RES_BuyNewWeapon res_weapon)
	{
		GameNetRecvWrapperManager.Get.RecvBuyNewWeapon( res_weapon );
	}
	
	public void Recv_SymbolInchant(Protocol.RES_ArtifactEnchant res_artifactinchant)
	{
		GameNetRecvWrapperManager.Get.RecvArtifactEnchant( res_artifactinchant );
	}
	
	public void Recv_NewWeaponInchant(Protocol.RES_NewWeaponEnchant res_weaponinchant)
	{
		GameNetRecvWrapperManager.Get.RecvNewWeaponEnchant( res_weaponinchant );
	}
	
	/// <summary>
	/// Handles RES_NewSymbulEnchant, which has its own wrapper method separate from the
	/// RES_NewWeaponEnchant path above.
	/// </summary>
	public void Recv_NewWeaponInchant1(Protocol.RES_NewSymbulEnchant res_weaponinchant)
	{
		GameNetRecvWrapperManager.Get.RecvNewWeaponEnchant1( res_weaponinchant );
	}
	
	public void Recv_UpgradeCharacter(Protocol.RES_UpgradeCharacter res_upgradecharacter)
	{
		GameNetRecvWrapperManager.Get.RecvUpgradeCharacter( res_upgradecharacter );
	}
	
	public void Recv_UpgradePet(Protocol.RES_UpgradePet res_upgradepet)
	{
		GameNetRecvWrapperManager.Get.RecvUpgradePet( res_upgradepet );
	}
	
	public void Recv_SelectCharacter(Protocol.RES_SelectCharacter res_selectcharacter)
	{
		GameNetRecvWrapperManager.Get.RecvSelectCharacter( res_selectcharacter );
	}
	
	public void Recv_SelectPet(Protocol.RES_SelectPet res_selectpet)
	{
		GameNetRecvWrapperManager.Get.RecvSelectPet( res_selectpet );
	}
	
	public void Recv_BuyStoreItem(Protocol.RES_BuyStoreItem res_buystoreitem)
	{
		GameNetRecvWrapperManager.Get.RecvBuyStoreItem( res_buystoreitem );
	}
	
	public void Recv_UpgradeAccountAbillity(Protocol.RES_UpgradeAccountAbillity res_abillity)
	{
		GameNetRecvWrapperManager.Get.RecvUpgradeAccountAbillity( res_abillity );
	}
	
	public void Recv_UserDetail(Protocol.RES_UserDetail res_userdetail)
	{
		GameNetRecvWrapperManager.Get.RecvUserDetail( res_userdetail );
	}
	
	public void Recv_Tick(Protocol.RES_Tick res_tick)
	{
		GameNetRecvWrapperManager.Get.RecvTick( res_tick );
	}
	
	/// <summary>
	/// The three treasure box steps each use a distinct response type and map onto RecvBox,
	/// RecvSelectBox and RecvOpenBox.
	/// </summary>
	public void Recv_TreasureBox(Protocol.RES_TreasureBox res_tick)
	{
		GameNetRecvWrapperManager.Get.RecvBox( res_tick );
	}
	
	public void Recv_SelectBox(Protocol.RES_TreasureGet res_tick)
	{
		GameNetRecvWrapperManager.Get.RecvSelectBox( res_tick );
	}
	public void Recv_TreasureOpenBox(Protocol.RES_TreasureBoxOpen res_tick)
	{
		GameNetRecvWrapperManager.Get.RecvOpenBox( res_tick );
	}
	
	public void Recv_Finish(Protocol.RES_Finish res_finish)
	{
		GameNetRecvWrapperManager.Get.RecvFinish( res_finish );
	}
	
	public void Recv_BuyCrystal(Protocol.RES_BuyCrystal res_buycrystal)
	{	
		GameNetRecvWrapperManager.Get.RecvBuyCrystal( res_buycrystal );
	}
	
	public void Recv_BuyGold(Protocol.RES_BuyGold res_buygold)
	{
		GameNetRecvWrapperManager.Get.RecvBuyGold( res_buygold );
	}
	
	public void Recv_BuyHeart(Protocol.RES_BuyHeart res_buyheart)
	{
		GameNetRecvWrapperManager.Get.RecvBuyHeart( res_buyheart );
	}
	
	public void Recv_BuyKey(Protocol.RES_BuyKey res_buykey)
	{
		GameNetRecvWrapperManager.Get.RecvBuyKey( res_buykey );
	}
	
	public void Recv_MessageList(Protocol.RES_Message res_message)
	{
		// A missing list is replaced by an empty one, so the message handler can always iterate
		// MessageList. An absent list and an empty inbox reach it the same way.
		if( res_message.MessageList == null )
			res_message.MessageList = new List<Protocol.MessageData>();
		
		GameNetRecvWrapperManager.Get.RecvMessageList( res_message );	
	}
	
	public void Recv_MessageCount(Protocol.RES_MCount res_messageCount)
	{
		GameNetRecvWrapperManager.Get.RecvMessageCount( res_messageCount );
	}
	
	
	// 메시지 수신함
	public void Recv_MessageAccept(Protocol.RES_Accept res_accept)
	{
		GameNetRecvWrapperManager.Get.RecvMessageAccept( res_accept );
	}
	
	
	/// <summary>
	/// Uses the same RES_Accept type as the single accept but a separate handler for accepting all
	/// messages.
	/// </summary>
	public void Recv_MessageAcceptAll(Protocol.RES_Accept res_accept)
	{
		GameNetRecvWrapperManager.Get.RecvMessageAcceptAll( res_accept );
	}
	
	
	public void Recv_CheckIn(Protocol.RES_CheckIn res_checkin)
	{
		GameNetRecvWrapperManager.Get.RecvCheckIn( res_checkin );
	}
	public void Recv_Invite(Protocol.RES_Invite res_invite)
	{
		GameNetRecvWrapperManager.Get.RecvInvite( res_invite );
	}
	
	/// <summary>
	/// Routes to the same RecvHeart handler as Recv_Heart, so both entry points behave identically
	/// here.
	/// </summary>
	public void Recv_HeartNotWait(Protocol.RES_Heart res_heart)
	{
		GameNetRecvWrapperManager.Get.RecvHeart( res_heart );
	}
	
	public void Recv_Heart(Protocol.RES_Heart res_heart)
	{
		GameNetRecvWrapperManager.Get.RecvHeart( res_heart );
	}
	
	public void Recv_LotteryRune(Protocol.RES_LotteryRune res_lotteryrune)
	{
		GameNetRecvWrapperManager.Get.RecvLotteryRune( res_lotteryrune );
	}
	
	public void Recv_Stage(Protocol.RES_StageInfo res_stage)
	{
		GameNetRecvWrapperManager.Get.RecvStage( res_stage );
	}
	
	public void Recv_StoreList(Protocol.RES_StoreList res_storelist)
	{
		GameNetRecvWrapperManager.Get.RecvStoreList( res_storelist );
	}
	
	public void Recv_SentList(Protocol.RES_SentList res_sentlist)
	{
		GameNetRecvWrapperManager.Get.RecvSentList( res_sentlist );
	}
	
	public void Recv_Leave(Protocol.RES_Leave res_leave)
	{
		GameNetRecvWrapperManager.Get.RecvLeave( res_leave );
	}
	
	public void Recv_Proud(Protocol.RES_Proud res_proud)
	{
		GameNetRecvWrapperManager.Get.RecvProud( res_proud );
	}
	
	public void Recv_GiveCrystal(Protocol.RES_GiveCrystal res_giveCrystal)
	{	
		GameNetRecvWrapperManager.Get.RecvGiveCrystal( res_giveCrystal );
	}
	
	public void Recv_Option(Protocol.RES_Option res_option)
	{
		GameNetRecvWrapperManager.Get.RecvOption( res_option );
	}
	
	public void Recv_StageRank(Protocol.RES_StageRank res_stagerank)
	{
		GameNetRecvWrapperManager.Get.RecvStageRank( res_stagerank );
	}
	
	public void Recv_WorldInfo(Protocol.RES_WorldInfo res_worldinfo)
	{
		GameNetRecvWrapperManager.Get.RecvWorldInfo( res_worldinfo );
	}
	
	public void Recv_ArtifactUnEquip(Protocol.RES_ArtifactUnEquip res_ArtifactUnEquip)
	{
		GameNetRecvWrapperManager.Get.RecvArtifactUnEquip( res_ArtifactUnEquip );
	}
	
	public void Recv_Coupon(Protocol.RES_Coupon res_coupon)
	{
		GameNetRecvWrapperManager.Get.RecvCoupon( res_coupon );
	}
	
	public void Recv_Relay(Protocol.RES_Relay res_relay)
	{
		GameNetRecvWrapperManager.Get.RecvRelay( res_relay );
	}
	
	public void Recv_Nick(Protocol.RES_Nick res_nick)
	{
		GameNetRecvWrapperManager.Get.RecvNick( res_nick );
	}
	
	public void Recv_StageSummon(Protocol.RES_StageSummon res_summon)
	{
		GameNetRecvWrapperManager.Get.RecvSummon( res_summon );
	}
	
	public void Recv_StageSummonItem(Protocol.RES_StageSummonItem res_summonitem)
	{
		GameNetRecvWrapperManager.Get.RecvSummonItem( res_summonitem );
	}
	
	public void Recv_StageUnLockInfo(Protocol.RES_UnlockInfo res_unlockinfo)
	{
		GameNetRecvWrapperManager.Get.RecvStageUnLockInfo( res_unlockinfo );
	}
	
	public void Recv_StageUnLock(Protocol.RES_UnlockStage res_unlockstage)
	{
		GameNetRecvWrapperManager.Get.RecvStageUnLock( res_unlockstage );
	}
	
	public void Recv_CallFriend(Protocol.RES_CallFriend res_callfriend)
	{
		GameNetRecvWrapperManager.Get.RecvCallFriend( res_callfriend );
	}
	
	public void Recv_Rank(Protocol.RES_Rank res_rank)
	{
		GameNetRecvWrapperManager.Get.RecvRank( res_rank );
	}
	
	public void Recv_Task(Protocol.RES_ActivityPage res_task)
	{
		GameNetRecvWrapperManager.Get.RecvTask( res_task );
	}
	
	/// <summary>
	/// Forwards the gift purchase first, then takes one of three follow-ups. res_char is checked
	/// before res_pet, so a response carrying both takes only the character path. Every path ends
	/// with checkEventStore on the lobby when one exists.
	/// </summary>
	public void Recv_BuyGift(Protocol.RES_BuyGift res_gift)
	{
		GameNetRecvWrapperManager.Get.RecvBuyGift( res_gift );
		
		// Character path: the embedded character purchase is handled like a normal one, then
		// reward entries are added straight to local totals. The loop reads reward.Count, so this
		// path expects a reward list to be present.
		if(res_gift.res_char != null)
		{
			GameNetRecvWrapperManager.Get.RecvBuyCharacter( res_gift.res_char );
			
			for(int i=0; i<res_gift.reward.Count; i++)
			{
				// Each entry is matched by id: 8804, 3001 and 3002 add their counts to
				// ItemCount_Magnetic, Gold and Crystal, and any other id is ignored here. For
				// example, rewards {3001, 500} and {3002, 20} turn Gold 1000 and Crystal 5 into
				// 1500 and 25.
				if(res_gift.reward[i].RewardItemId == 8804)
				{
					Global.PlayerInfo.UserInfoData.ItemCount_Magnetic += res_gift.reward[i].RewardItemCount;
				}
				else if(res_gift.reward[i].RewardItemId == 3001)
				{
					Global.PlayerInfo.UserInfoData.Gold += res_gift.reward[i].RewardItemCount;
				}
				else if(res_gift.reward[i].RewardItemId == 3002)
				{
					Global.PlayerInfo.UserInfoData.Crystal += res_gift.reward[i].RewardItemCount;
				}
			}
			
			// Runs after the totals change, so UpdateTopInfo shows the new gold and crystal
			// amounts.
			Global.PlayerInfo.SetArtifactInfo();
			GameManager.Get.UpdateTopInfo();
			
			SceneLobby scenescript = Global.GetLobbyScene();
			if(scenescript != null)
			{
				// ServerArtifactInvenUpdate is called once for each reward entry with id 7108, so
				// two such entries refresh the inventory twice.
				for(int i=0; i<res_gift.reward.Count; i++)
				{
					if(res_gift.reward[i].RewardItemId == 7108)
					{
						scenescript.ServerArtifactInvenUpdate();
					}
				}
			}
			
			// Looks the lobby up a second time by object name. GameObject.Find returns null when
			// no active object has that name, so this step is skipped outside the lobby.
			GameObject serverscene = GameObject.Find("SceneLobby");
			if(serverscene != null)
			{
				SceneLobby scenescript1 = serverscene.GetComponent<SceneLobby> ();
				if(scenescript1 != null)
				{				
					scenescript1.ServerBuyStoreItem();
				}
			}
		}
		else if(res_gift.res_pet != null)
		{
			// Pet path: follows the same pattern, but only ids 3001 and 3002 are applied and
			// artifact info is not refreshed.
			GameNetRecvWrapperManager.Get.RecvBuyPet( res_gift.res_pet );
			
			for(int i=0; i<res_gift.reward.Count; i++)
			{
				if(res_gift.reward[i].RewardItemId == 3001)
				{
					Global.PlayerInfo.UserInfoData.Gold += res_gift.reward[i].RewardItemCount;
				}
				else if(res_gift.reward[i].RewardItemId == 3002)
				{
					Global.PlayerInfo.UserInfoData.Crystal += res_gift.reward[i].RewardItemCount;
				}
			}
			
			GameManager.Get.UpdateTopInfo();
			
			GameObject serverscene = GameObject.Find("SceneLobby");
			if(serverscene != null)
			{
				SceneLobby scenescript = serverscene.GetComponent<SceneLobby> ();
				if(scenescript != null)
				{					
					scenescript.ServerBuyStoreItem();
				}
			}
		}
		else
		{
			// Neither sub-response is present: no reward counts are added locally. Instead,
			// weapon, artifact and character info are refreshed, with the top bar updated between
			// the weapon and artifact steps.
			Global.PlayerInfo.SetWeaponInfo();
			GameManager.Get.UpdateTopInfo();
			Global.PlayerInfo.SetArtifactInfo();
			Global.PlayerInfo.UpdateChar();
			
			GameObject serverscene = GameObject.Find("SceneLobby");
			if(serverscene != null)
			{
				SceneLobby scenescript = serverscene.GetComponent<SceneLobby> ();
				if(scenescript != null)
				{				
					scenescript.ServerBuyStoreItem();
				}
			}
			
			SceneLobby scenescript1 = Global.GetLobbyScene();
			if(scenescript1 != null)
			{
				for(int i=0; i<res_gift.reward.Count; i++)
				{
					// This path checks id 7103 rather than the 7108 used on the character path.
					if(res_gift.reward[i].RewardItemId == 7103)
					{
						scenescript1.ServerArtifactInvenUpdate();
					}
				}
			}
		}
		
		// Runs after whichever branch was taken, even when the earlier lobby lookups found
		// nothing.
		SceneLobby lobbyScript = Global.GetLobbyScene();
		if(lobbyScript != null)
		{
			lobbyScript.CharacterStatePanelScript.checkEventStore();
		}
	}
	
	/// <summary>
	/// Cash purchases are forwarded without the local reward handling that Recv_BuyGift performs.
	/// </summary>
	public void Recv_CashBuy(Protocol.RES_CashBuy data)
	{
		GameNetRecvWrapperManager.Get.RecvCashBuy( data );
	}
	
	public void Recv_TaskGet(Protocol.RES_ActivityAwardGet res_task)
	{
		GameNetRecvWrapperManager.Get.RecvTaskGet( res_task );
	}
	
	public void Recv_RankReward(Protocol.RES_RankReward res_rankreward)
	{
		GameNetRecvWrapperManager.Get.RecvRankReward(res_rankreward);
	}
	
	public void Recv_Review(Protocol.RES_Review res_review)
	{
		GameNetRecvWrapperManager.Get.RecvReview(res_review);
	}
	
	public void Recv_Check(Protocol.RES_Check res_check)
	{
		GameNetRecvWrapperManager.Get.RecvCheck(res_check);
	}

	public void Recv_Request(Protocol.RES_Request res_request)
	{
		GameNetRecvWrapperManager.Get.RecvRequest(res_request);
	}
	
	public void Recv_Recommend(Protocol.RES_Recommend res_recommend)
	{
		GameNetRecvWrapperManager.Get.RecvRecommend(res_recommend);
	}
	
	public void Recv_ShockReward(Protocol.RES_ShockReward res_reward)
	{
		GameNetRecvWrapperManager.Get.RecvShockReward(res_reward);
	}
    /// <summary>
    /// Maintenance notices are forwarded like any other response, with no local handling here.
    /// </summary>
    public void Recv_Maintenance(Protocol.RES_Maintenance res_msg)
    {
        GameNetRecvWrapperManager.Get.RecvMaintenance(res_msg);
    }
	public void Recv_Crystal(Protocol.RES_ChargePower res_crystal)
	{
		GameNetRecvWrapperManager.Get.RecvCrystal(res_crystal);
	}

	/// <summary>
	/// Last of the three handlers that hide the waiting indicator before forwarding.
	/// </summary>
	public void Recv_DailySign(Protocol.RES_DailySign res_daily)
	{
	    WaitNetworkManager.Get.Hide();

		GameNetRecvWrapperManager.Get.RecvDaily( res_daily );
	}

}
