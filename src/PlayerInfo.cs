/*
 * Keeps the signed-in player's state in memory: raw server data (UserInfoData, CharInfoData,
 * PetInfoData, WeaponInfoData, ArtifactInfoData), client wrapper lists that pair each server entry
 * with its table attribute row, and paged ID lists for the inventory, friend and mail screens. The
 * Set*Info methods rebuild a wrapper list from the server data and then its pages, so they must
 * run after that server data is filled. The Accept* handlers write new server values and call
 * those rebuilds. Several members go through Global.PlayerInfo instead of this, so they assume
 * this instance is that global one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Protocol;
using JsonFx.Json;

public class PlayerInfo
{
	/// <summary>
	/// Fixed-size array of three slots, all null until assigned.
	/// </summary>
	public ClientFriendData[] StageUnLockFriends = new ClientFriendData[3];

	public enum eImageDownloadState
	{
        Start = 0,
        Download,
        End
    }

	/// <summary>
	/// Starts at Start because that member is 0. IsImageDownloadComplete and
	/// isimagedownloadcomplete both report true only once it reaches End.
	/// </summary>
	public eImageDownloadState eImgDownState;

	/// <summary>
	/// Its FriendDataList, InviteFriendDataList and RankDungenFriendDataList are keyed by the
	/// friend's ID string. The friend lookups and time setters below index them directly.
	/// </summary>
	public ClientFriendInfo FriendInfo { get; set; }
	/// <summary>
	/// Each page stores only IDs (friend IDs, artifact or weapon UIDs, message Ids). A screen
	/// fetches the full record again through the matching Get* lookup.
	/// </summary>
	public List<FriendPageInfo> FriendPageInfoList { get; set; }
	public List<InviteFriendPageInfo> InviteFriendPageInfoList { get; set; }
	public List<ArtifactInvenPageInfo> SymbolInvenPageInfoList { get; set; }
	public List<WeaponInvenPageInfo> WeaponInvenPageInfoList { get; set; }
	public List<MessageData> MessageList {get;set;}
	public List<MessagePageInfo> MessagePageInfoList {get;set;}
	public List<ClientScoreData> StageScoreDataList { get; set; }
	public List<ClientScoreData> RankDungeonScoreDataList { get; set; }

	/// <summary>
	/// One entry per character class, built by SetCharInfo. ServerCharData stays null for classes
	/// the player doesn't own, and Index is the entry's position in build order.
	/// </summary>
	public List<ClientCharacterData> ClientCharacterList {get;set;}
	public List<ClientPetData> ClientPetList {get;set;}
	public List<int> OwnedCharacterList {get;set;}
	public List<int> OwnedPetList {get;set;}
	public List<int> EquipSymbolList {get;set;}
	public List<StageData> StageList {get;set;}
	/// <summary>
	/// Read by CheckUnlockStage. A stage counts as unlocked only if its ID is in this list.
	/// </summary>
	public List<int> UnlockStageList {get;set;}
	/// <summary>
	/// Holds store table IDs that SetStoreList sorts into the four tab lists. The constructor
	/// leaves it null, so it must be assigned before SetStoreList runs.
	/// </summary>
	public List<int> StoreList {get;set;}

	public List<ClientStoreItemData> GoldStoreDataList {get;set;}
	public List<ClientStoreItemData> HeartStoreDataList {get;set;}
	public List<ClientStoreItemData> RubyStoreDataList {get;set;}
	public List<ClientStoreItemData> RubyGiftStoreDataList {get;set;}

	public List<DBC_Attribute_Stage> StoryStageList {get;set;}

	public List<DBC_Store_List> EventStoreDataList {get;set;}
	public List<DBC_Store_List> BeginerSetStoreDataList {get;set;}

	public List<NoticeInfo> Notices {get;set;}

	public string UserID {get;set;}
	public string UserToken {get;set;}
	/// <summary>
	/// The getter is private, so code outside the class reads the name only through
	/// GetKakaoNickName or GetFriendName.
	/// </summary>
	public string UserName {private get;set;}
	public string ProfileImageUrl { get; set;}
	public bool MessageBlocked {get;set;}
	public Texture2D KakaoImage {get;set;}

	public UserInfo UserInfoData {get;set;}
	public CharInfo CharInfoData {get;set;}
	public PetInfo PetInfoData {get;set;}
	public WeaponInfo WeaponInfoData {get;set;}
	public ArtifactInfo ArtifactInfoData {get;set;}
	public OptionInfo OptionInfoData {get;set;}

	/// <summary>
	/// ClientWeaponDataList wraps every weapon in WeaponInfoData. ClientWeaponClassList is the
	/// subset shown in the weapon inventory, rebuilt by UpdateWeaponClass or UpdateWeaponClassNo,
	/// and the weapon pages are cut from it.
	/// </summary>
	public List<ClientArtifactData> ClientArtifactDataList {get;set;}
	public List<ClientWeaponData> ClientWeaponDataList {get;set;}
	public List<ClientWeaponData> ClientWeaponClassList {get;set;}

	public List<BroadcastMessageInfo> BroadcastMessageList { get; set;}

	public List<LimitStoreItem> LimitStoreItemList { get; set; }

	public List<ActivityData> ActivityData { get; set; }            //이벤트 
	public List<ActivitySumData> ActivitySumData { get; set; }      //이벤트 현황 
	public List<TreasureData> TreasureData { get; set; }            //이벤트

	/// <summary>
	/// EquipSelectClass is the class filter for the weapon inventory. SetWeaponInfo reuses it on
	/// every rebuild, so changing it through SetEquipSelectClass keeps the filtered list in step.
	/// </summary>
	public int EquipSelectCharacterDataID {get;set;}
	public int EquipSelectClass {get;set;}

	/// <summary>
	/// Stores the class and then filters ClientWeaponDataList down to weapons whose UsageClass
	/// matches it. The weapon pages are rebuilt at 9 per page.
	/// </summary>
	public void SetEquipSelectClass(int equipClass)
	{
		EquipSelectClass = equipClass;
		UpdateWeaponClass(equipClass);
	}

	public int CurrentStageID {get;set;}
	public int CurrentStageScore {get;set;}
	public int PrevAct {get;set;}		//이전 액트 번호
	public int CurrentAct {get;set;}
	public int CurrentClass {get;set;}
	public int HightStageScore {get;set;}
	public int HighStage {get;set;}
	public bool StageComplete {get;set;}
	public bool IsGoldCastle {get;set;}
	public ClientStoreItemData FriendGiftStoreItem {get;set;}

	public List<string> WaitAllMessageList {get;set;}

	/// <summary>
	/// Filled by SetCharactersChooseFriend with a character ID and the attribute ID of that
	/// character's equipped weapon. Each stays 0 when no character or weapon is found.
	/// </summary>
	public int FriendRandomCharacter {get;set;}
	public int FriendBestCharacter {get;set;}
	public int FriendRandomCharacterWeapon {get;set;}
	public int FriendBestCharacterWeapon {get;set;}

	public bool bShowEventStore { get; set;}
	public bool bShowBeginerSetStore { get; set;}

	/// <summary>
	/// Each field holds the last change in a rune count. The AcceptRune_* handlers set it to the
	/// new total minus the old total, so 5 held and a new count of 8 gives 3.
	/// </summary>
	public int AddBlueRune {get;set;}
	public int AddRedRune {get;set;}
	public int AddGreenRune {get;set;}
	public int AddPurpleRune {get;set;}
	public int AddGreyRune {get;set;}
	public int AddGoldRune {get;set;}

	public List<string> ReqFriends { get; set;}
	public int MessageCount { get; set; }
	public int MyRanking { get; set; }

	/// <summary>
	/// UserName is null until it is set, and that case also returns the "No Name" fallback.
	/// </summary>
	public string GetKakaoNickName()
	{
		if(string.IsNullOrEmpty(UserName))
		{
			return "No Name";
		}
		else
		{
			return UserName;
		}
	}

    /// <summary>
    /// Creates nearly every list and info object, so most lookups work on an empty account.
    /// StoreList, Notices, WaitAllMessageList and ReqFriends are left null and must be assigned
    /// before use.
    /// </summary>
    public PlayerInfo()
    {
        FriendInfo = new ClientFriendInfo();
        FriendPageInfoList = new List<FriendPageInfo>();
        InviteFriendPageInfoList = new List<InviteFriendPageInfo>();
        SymbolInvenPageInfoList = new List<ArtifactInvenPageInfo>();
        WeaponInvenPageInfoList = new List<WeaponInvenPageInfo>();

        ClientWeaponClassList = new List<ClientWeaponData>();

        StageScoreDataList = new List<ClientScoreData>();
        MessageList = new List<MessageData>();
        MessagePageInfoList = new List<MessagePageInfo>();

        ClientCharacterList = new List<ClientCharacterData>();
        ClientPetList = new List<ClientPetData>();

        OwnedCharacterList = new List<int>();
        OwnedPetList = new List<int>();
        EquipSymbolList = new List<int>();

        StageList = new List<StageData>();
        UnlockStageList = new List<int>();

        EventStoreDataList = new List<DBC_Store_List>();
        BeginerSetStoreDataList = new List<DBC_Store_List>();

        LimitStoreItemList = new List<LimitStoreItem>();

        GoldStoreDataList = new List<ClientStoreItemData>();
        HeartStoreDataList = new List<ClientStoreItemData>();
        RubyStoreDataList = new List<ClientStoreItemData>();
        RubyGiftStoreDataList = new List<ClientStoreItemData>();

        UserInfoData = new UserInfo();
        ArtifactInfoData = new ArtifactInfo();
        OptionInfoData = new OptionInfo();
        WeaponInfoData = new WeaponInfo();
        CharInfoData = new CharInfo();
        PetInfoData = new PetInfo();

        ClientArtifactDataList = new List<ClientArtifactData>();
        ClientWeaponDataList = new List<ClientWeaponData>();

        BroadcastMessageList = new List<BroadcastMessageInfo>();
        RankDungeonScoreDataList = new List<ClientScoreData>();

        StoryStageList = new List<DBC_Attribute_Stage>();

        ActivityData = new List<ActivityData>();
        ActivitySumData = new List<ActivitySumData>();
        TreasureData = new List<TreasureData>();

        AddBlueRune = 0;
        AddRedRune = 0;
        AddGreenRune = 0;
        AddPurpleRune = 0;
        AddGreyRune = 0;
        AddGoldRune = 0;
    }

	/// <summary>
	/// Asks both rank list managers to refresh their rank data. It touches no state in this object.
	/// </summary>
	public void Init()
	{
		GameRankDungeonPlayerListManager.Get.RefreshRankData();  // 탑랭킹던전 서버요청
		GamePlayerListManager.Get.RefreshRankData();             // 친구 던전 기록 서버요청 
	}
	/// <summary>
	/// Empties the lists while keeping the list objects, so references held by screens stay valid.
	/// The store lists, UnlockStageList, RankDungeonScoreDataList, the rank dungeon friend
	/// dictionary, the Activity and Treasure lists and every scalar field keep their values.
	/// </summary>
	public void DataClear()
	{
		if(FriendInfo != null)
		{
			FriendInfo.FriendDataList.Clear();
			FriendInfo.InviteFriendDataList.Clear();
		}
		if(FriendPageInfoList != null)
		{
			FriendPageInfoList.Clear();
		}
		if(InviteFriendPageInfoList != null)
		{
			InviteFriendPageInfoList.Clear();
		}
		if(SymbolInvenPageInfoList != null)
		{
			SymbolInvenPageInfoList.Clear();
		}
		if(WeaponInvenPageInfoList != null)
		{
			WeaponInvenPageInfoList.Clear();
		}
		if(ClientWeaponClassList != null)
		{
			ClientWeaponClassList.Clear();
		}
		if(StageScoreDataList != null)
		{
			StageScoreDataList.Clear();
		}
		if(MessageList != null)
		{
			MessageList.Clear();
		}
		if(MessagePageInfoList != null)
		{
			MessagePageInfoList.Clear();
		}

		if(ClientCharacterList != null)
		{
			ClientCharacterList.Clear();
		}
		if(ClientPetList != null)
		{
			ClientPetList.Clear();
		}

		if(OwnedCharacterList != null)
		{
			OwnedCharacterList.Clear();
		}
	
		if(OwnedPetList != null)
		{
			OwnedPetList.Clear();
		}

		if(EquipSymbolList != null)
		{
			EquipSymbolList.Clear();
		}

		if(StageList != null)
		{
			StageList.Clear();
		}

		if(ClientArtifactDataList != null)
		{
			ClientArtifactDataList.Clear();
		}
		if(ClientWeaponDataList != null)
		{
			ClientWeaponDataList.Clear();
		}
		if(CharInfoData != null && CharInfoData.CharDataList != null)
		{
			CharInfoData.CharDataList.Clear();
		}
		if(PetInfoData != null && PetInfoData.PetDataList != null)
		{
			PetInfoData.PetDataList.Clear();
		}



		if(WeaponInfoData != null && WeaponInfoData.WeaponDetailList != null)
		{
			WeaponInfoData.WeaponDetailList.Clear();
		}
		if(ArtifactInfoData != null && ArtifactInfoData.ArtifactDataList != null)
		{
			ArtifactInfoData.ArtifactDataList.Clear();
		}

		if(BroadcastMessageList != null)
		{
			BroadcastMessageList.Clear();
		}
		if(StoryStageList != null)
		{
			StoryStageList.Clear();
		}
	}
	
	public bool IsImageDownloadComplete()
	{
		if ( eImgDownState == eImageDownloadState.End )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the first score entry whose KakaoID matches, or null if there is none.
	/// </summary>
	public ClientScoreData GetScoreData(string kakaoID)
	{
		return StageScoreDataList.Find(delegate(ClientScoreData d) { return d.KakaoID == kakaoID; });
	}

	/// <summary>
	/// Updates every matching entry, duplicates included. An unknown ID changes nothing.
	/// </summary>
	public void SetHighScore(string kakaoID, int score)
	{
		for (int i=0; i<StageScoreDataList.Count; ++i)
		{
			if ( StageScoreDataList[i].KakaoID == kakaoID )
			{
				StageScoreDataList[i].HighScore = score;
			}
		}
	}

	public BroadcastMessageInfo GetBroadcastMessageData(int index)
	{
		return BroadcastMessageList.Find(delegate(BroadcastMessageInfo d) { return d.Index == index; });
	}

	public int GetBroadcastMessageCount()
	{
		return BroadcastMessageList.Count;
	}

	/// <summary>
	/// Does not reorder the list; it numbers the entries in reverse. With 3 messages, entries 0, 1
	/// and 2 get Index 2, 1 and 0, which GetBroadcastMessageData then searches by.
	/// </summary>
	public void SortingBroadcastMessage( List<BroadcastMessageInfo> BroadcastMessages )
	{
		int index = BroadcastMessages.Count-1;
		for(int i=0; i<BroadcastMessages.Count; ++i)
		{
			BroadcastMessages[i].Index = index;
			index--;
		}
	}
	/// <summary>
	/// Sorts the given list in place by Type ascending. List.Sort is not stable, so notices with
	/// equal Type may change order.
	/// </summary>
	public void SortingCharacterStore( List<NoticeInfo> Notices )
	{
		Notices.Sort((NoticeInfo com1, NoticeInfo com2) => 
		             			                {return com1.Type.CompareTo(com2.Type);}); 
	}

	/// <summary>
	/// Only friends already in FriendDataList are updated; an unknown ID is ignored. SetInvitedTime
	/// below follows the same rule for the invite list.
	/// </summary>
	public void SetHeartSentTime(string kakaoID, int nextHeartTime, DateTime sendTime)
	{
	
		if(FriendInfo.FriendDataList.ContainsKey(kakaoID))
		{
			FriendInfo.FriendDataList[kakaoID].HeartNextTime = nextHeartTime;
			FriendInfo.FriendDataList[kakaoID].HeartSentTime = sendTime;
        }
    }

    public void SetInvitedTime(string kakaoID, int nextIviteTime, DateTime invitedTime)
    {
        if (FriendInfo.InviteFriendDataList.ContainsKey(kakaoID))
        {
            FriendInfo.InviteFriendDataList[kakaoID].InviteNextTime = nextIviteTime;
            FriendInfo.InviteFriendDataList[kakaoID].InvitedTime = invitedTime;
        }
    }

    /// <summary>
    /// Checks the player's own ID first, then the friend list only. Invite-list entries and unknown
    /// IDs give an empty string.
    /// </summary>
    public string GetFriendName(string kakaoFriendID)
    {
        if (UserID == kakaoFriendID)
        {
            return UserName;
        }

        ClientFriendData targetFriendData = GetClientFriendData(kakaoFriendID);

        if (targetFriendData != null)
        {
            return targetFriendData.szName;
        }
        else
        {
            return string.Empty;
        }
    }

	public void UpdateFriendData( List<ClientScoreData> listScore )
    {
		for (int i = 0; i < listScore.Count; ++i)
        {
			ClientFriendData targetFriendData = GetClientFriendData(listScore[i].KakaoID);

			if( targetFriendData == null )
			{
				continue;
			}
        }

		GamePlayerListManager.Get.RefreshRankData();
    }

	/// <summary>
	/// Falls back to the invite list when the ID is not a regular friend, and returns null if both
	/// miss.
	/// </summary>
	public ClientFriendData GetClientFriendAllData(string kakaoFriendID)
	{
		ClientFriendData targetFriendData = GetClientFriendData(kakaoFriendID);
		
		if (targetFriendData == null)
		{
			targetFriendData = GetInviteFriendData(kakaoFriendID);
		}

		return targetFriendData;
	}

    public ClientFriendData GetClientFriendData(string kakaoFriendID)
    {
        ClientFriendData targetFriendData = null;

        if (FriendInfo.FriendDataList.TryGetValue(kakaoFriendID, out targetFriendData) == false)
        {
            return null;
        }

        return targetFriendData;
    }

    public ClientFriendData GetRankDungeonClientFriendData(string kakaoFriendID)
    {
        ClientFriendData targetFriendData = null;

        if (FriendInfo.RankDungenFriendDataList.TryGetValue(kakaoFriendID, out targetFriendData) == false)
        {
            return null;
        }

        return targetFriendData;
    }

    public ClientFriendData GetInviteFriendData(string kakaoFriendID)
    {
        ClientFriendData targetFriendData = null;

        if (FriendInfo.InviteFriendDataList.TryGetValue(kakaoFriendID, out targetFriendData) == false)
        {
            return null;
        }

        return targetFriendData;
    }

    public CharacterData GetCharacterData(int id)
    {
        CharacterData data = null;

        if (CharInfoData.CharDataList.TryGetValue(id, out data) == false)
        {
            return null;
        }

        return data;
    }

    /// <summary>
    /// Looks up each owned character's attribute row by its ID key. It returns true on the first
    /// one whose Class equals typeClass and skips IDs with no row.
    /// </summary>
    public bool IsCharacterClass(int typeClass)
	{
		foreach (KeyValuePair<int, CharacterData> charData in CharInfoData.CharDataList)
        {
			DBC_Attribute_Char attrChar = DBC_Attribute_Char.GetById(charData.Key);
			if(attrChar != null)
			{
				if(attrChar.Class == typeClass)
				{
					return true;
				}
			}
        }

		return false;
	}

	/// <summary>
	/// Walks owned character IDs but returns the client wrapper. The wrapper's AttributeChar ID
	/// must equal the owned ID, which UpdateChar arranges.
	/// </summary>
	public ClientCharacterData GetCharacterClass(int typeClass)
    {
		foreach (KeyValuePair<int, CharacterData> charData in CharInfoData.CharDataList)
        {
			ClientCharacterData clientCharData = GetClientCharacterDataID(charData.Key);
			if(clientCharData != null)
			{
				if(clientCharData.AttributeChar.Class == typeClass)
				{
					return clientCharData;
				}
			}
        }

		return null;
    }

	/// <summary>
	/// Being in StageList is what counts as complete here; the stored score is not checked.
	/// </summary>
	public bool IsStageComplete(int stageID)
	{
		StageData data = StageList.Find(delegate (StageData d) { return d.StageID == stageID; }) ;

		if(data != null)
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Finds the wrapper whose attribute ID equals EquipCharacterID. It returns null if that
	/// character is not in ClientCharacterList or SetCharInfo has not run.
	/// </summary>
	public ClientCharacterData GetCurrentCharacter()
	{
		ClientCharacterData currentChar = GetClientCharacterDataID( CharInfoData.EquipCharacterID );
		return currentChar;	
	}

	/// <summary>
	/// Returns the pet wrapper whose attribute ID equals EquipPetID, or null. It gives the same
	/// result as a single call to GetPetStoreDataID.
	/// </summary>
	public ClientPetData GetCurrentPet()
	{
		return (GetPetStoreDataID(PetInfoData.EquipPetID) != null) ? GetPetStoreDataID(PetInfoData.EquipPetID) : (null);
    }

	public ClientCharacterData GetClientCharacterDataIndex(int index)
	{
		return ClientCharacterList.Find(delegate (ClientCharacterData d) { return d.Index == index; }) ;
	}


	public ClientPetData GetClientPetDataIndex(int index)
	{
		return ClientPetList.Find(delegate(ClientPetData d){return d.Index == index;});
    }

	/// <summary>
	/// Matches on AttributeChar.ID. For owned classes UpdateChar has set that to the owned
	/// character's ID, while unowned entries still carry their level-0 row's ID.
	/// </summary>
	public ClientCharacterData GetClientCharacterDataID(int id)
	{
		return ClientCharacterList.Find(delegate (ClientCharacterData d) { return d.AttributeChar.ID == id; }) ;
	}

    public ClientPetData GetPetStoreDataID(int id)
    {
        return (ClientPetList.Find(delegate(ClientPetData d) { return d.AttributePet.ID == id; }) != null)
			? ClientPetList.Find(delegate(ClientPetData d){return d.AttributePet.ID == id;}) : null;
    }

	/// <summary>
	/// Takes the owned copy count and subtracts one for each artifact slot holding this UID. It
	/// returns true while copies remain outside the slots: Count 3 in two slots gives 1, so true;
	/// Count 2 in two slots gives false.
	/// </summary>
	public bool IsEquipArtifact( ClientArtifactData symbol)
	{
		if( symbol.ServerArtifactData == null ) return false;

		int symbolCount = symbol.ServerArtifactData.Count;

		for (int i = 0; i < ArtifactInfoData.SlotList.Count; ++i)
		{
			if( ArtifactInfoData.SlotList[i].UID == symbol.ServerArtifactData.UID )
			{
				symbolCount -= 1;
			}
		}

		if( symbolCount >0 )
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Replaces the entry with the same UID, or appends when none exists. The client list is not
	/// updated; AcceptArtifact follows with SetArtifactInfo for that.
	/// </summary>
	public void AddArtifactData( ArtifactData data )
	{
		for (int i = 0; i < ArtifactInfoData.ArtifactDataList.Count; ++i)
		{
			if( ArtifactInfoData.ArtifactDataList[i].UID == data.UID )
			{
				ArtifactInfoData.ArtifactDataList[i] = data;
				return;
			}
		}

		ArtifactInfoData.ArtifactDataList.Add(data);
	}
	
	public ClientArtifactData GetClientArtifactData( ulong id )
	{
		return ClientArtifactDataList.Find(delegate (ClientArtifactData d) { return d.ServerArtifactData.UID == id;}); 
	}
	
	public ArtifactData GetArtifactData( int id )
	{
		return ArtifactInfoData.ArtifactDataList.Find(delegate(ArtifactData d){return d.ID == id;}); 
	}

	public ArtifactSlotData GetArtifactSlotData( int slot )
	{
		return ArtifactInfoData.SlotList.Find(delegate(ArtifactSlotData d){return d.SlotNum == slot;}); 
	}

	/// <summary>
	/// Needs both a current character and its server data. It then finds the owned weapon whose UID
	/// equals the character's EquipWeaponDetail.
	/// </summary>
	public ClientWeaponData GetCurrentClientWeaponData()
	{
		ClientCharacterData cad = GetCurrentCharacter();
		if (cad != null && cad.ServerCharData != null)
						return GetClientWeaponData (cad.ServerCharData.EquipWeaponDetail);
		else
			return null;
	}

	/// <summary>
	/// Returns 0 when no current character is found.
	/// </summary>
	public ulong GetCurrentWeaponID()
	{
		ClientCharacterData cad = GetCurrentCharacter();
		if(cad != null)
		{
			return cad.ServerCharData.EquipWeaponDetail;
		}
		else
		{
			return 0;
		}
	}
	
	public ClientWeaponData GetClientWeaponData( ulong id )
	{
		return ClientWeaponDataList.Find(delegate(ClientWeaponData d)
	         {return d.ServerWeaponDetail.UID == id;}); 
	}

	public ClientWeaponData GetClientWeaponDataClass( int index )
	{
		return ClientWeaponClassList.Find(delegate(ClientWeaponData d){return d.Index == index;}); 
	}
	
	/// <summary>
	/// Returns true when the weapon's table row exists and no owned weapon of the same WeaponSort
	/// has a higher Grade. Owning grade 5 of that sort makes a grade 3 ID return false. An unknown
	/// ID returns false.
	/// </summary>
	public bool IsWeaponEquip(int id)
	{
		DBC_Attribute_Weapon attrWeapon = DBC_Attribute_Weapon.GetById(id);
		if ( attrWeapon != null)
		{
			ClientWeaponData data = ClientWeaponDataList.Find(delegate(ClientWeaponData d)
								{return d.AttributeWeapon.WeaponSort == attrWeapon.WeaponSort && d.AttributeWeapon.Grade > attrWeapon.Grade;});
			if(data != null)
				return false;
			else
				return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Always stores the raw detail. It adds a client wrapper marked as new only when the weapon ID
	/// has a table row.
	/// </summary>
	public void AddWeaponData( WeaponDetail data )
	{
		WeaponInfoData.WeaponDetailList.Add(data);
		
		DBC_Attribute_Weapon attrWeapon = DBC_Attribute_Weapon.GetById(data.ID);
		if (attrWeapon != null)
		{
			ClientWeaponData cwd = new ClientWeaponData();
			cwd.bNewWeapon = true;
			cwd.AttributeWeapon = attrWeapon;
			cwd.ServerWeaponDetail = data;
			ClientWeaponDataList.Add(cwd);
		}
	}
	
	public MessageData GetMessageData( string index )
	{
		return MessageList.Find(delegate(MessageData d){return d.Id == index;}); 
	}
	
	public MessagePageInfo GetMessagePageData( int index )
	{
		return MessagePageInfoList.Find(delegate(MessagePageInfo d){return d.PageIndex == index;}); 
	}
	
	public FriendPageInfo GetFriendPageData( int index )
	{
		return FriendPageInfoList.Find(delegate(FriendPageInfo d){return d.PageIndex == index;}); 
	}
	
	public InviteFriendPageInfo GetInviteFriendPageData( int index )
	{
		return InviteFriendPageInfoList.Find(delegate(InviteFriendPageInfo d){return d.PageIndex == index;}); 
	}
	
	public ArtifactInvenPageInfo GetSymbolInvenPageData( int index )
	{
		return SymbolInvenPageInfoList.Find(delegate(ArtifactInvenPageInfo d){return d.PageIndex == index;}); 
	}

	public WeaponInvenPageInfo GetWeaponInvenPageData( int index )
	{
		return WeaponInvenPageInfoList.Find(delegate(WeaponInvenPageInfo d){return d.PageIndex == index;}); 
	}

	public int GetGoldStoreCount()
	{
		return GoldStoreDataList.Count;
	}

	public int GetHeartStoreCount()
	{
		return HeartStoreDataList.Count;
	}

	public int GetRubyStoreCount()
	{
		return RubyStoreDataList.Count;
	}

	public int GetRubyGiftStoreCount()
	{
		return RubyGiftStoreDataList.Count;
	}

	/// <summary>
	/// The Index values searched here and in the three lookups below are the list positions
	/// assigned at the end of SetStoreList.
	/// </summary>
	public ClientStoreItemData GetGoldStoreData( int index )
	{
		return GoldStoreDataList.Find(delegate(ClientStoreItemData d){return d.Index == index;}); 
	}

	public ClientStoreItemData GetHeartStoreData( int index )
	{
		return HeartStoreDataList.Find(delegate(ClientStoreItemData d){return d.Index == index;}); 
	}

	public ClientStoreItemData GetRubyStoreData( int index )
	{
		return RubyStoreDataList.Find(delegate(ClientStoreItemData d){return d.Index == index;}); 
	}

	public ClientStoreItemData GetRubyGiftStoreData( int index )
	{
		return RubyGiftStoreDataList.Find(delegate(ClientStoreItemData d){return d.Index == index;}); 
	}

	public int GetStoreCharacterCount()
	{
		return ClientCharacterList.Count;
	}
	public int GetStorePetCount()
	{
		return ClientPetList.Count;
	}

	public int GetMailPageCount()
	{
		return MessagePageInfoList.Count;
	}

	public int GetFriendPageCount()
	{
		return FriendPageInfoList.Count;
	}

	public int GetInviteFriendPageCount()
	{
		return InviteFriendPageInfoList.Count;
	}

	public int GetSymbolInvenPageCount()
	{
		return SymbolInvenPageInfoList.Count;
	}

	public int GetWeaponInvenPageCount()
	{
		return WeaponInvenPageInfoList.Count;
	}

	/// <summary>
	/// Returns true as soon as any entry in the filtered class list carries a server weapon detail.
	/// An empty filtered list gives false.
	/// </summary>
	public bool IsWeaponTutorial()
	{
		for (int i = 0; i < ClientWeaponClassList.Count; ++i)
		{
			if ( ClientWeaponClassList[i].ServerWeaponDetail != null )
			{
				return true;
			}
		}
		return false;
	}

	public bool IsOwnedCharacter(int id)
    {
		return CharInfoData.CharDataList.ContainsKey(id);
	}

	public bool IsOwnedPet(int id)
	{
		return PetInfoData.PetDataList.ContainsKey(id);
	}

	/// <summary>
	/// Returns the highest Map_Level among listed stages whose WorldID equals actIndex, or 0 when
	/// none match.
	/// </summary>
	public int GetClearStage(int actIndex)
	{
		int maxLevel = 0;

		for (int i = 0; i < StageList.Count; ++i)
		{
			int stageID = StageList[i].StageID;
			DBC_Attribute_Stage tempStage = DBC_Attribute_Stage.GetById(stageID);
			if (tempStage != null)
			{
				if (tempStage.WorldID == actIndex)
				{
					if (maxLevel < tempStage.Map_Level)
					{
						maxLevel = tempStage.Map_Level;
					}
				}
			}
		}

		return maxLevel;
	}

	/// <summary>
	/// Counts owned characters whose table Level is at least the given level. IDs with no table row
	/// are skipped.
	/// </summary>
	public int GetCharacterLevelCount(int level)
	{
		int count = 0;
		foreach (KeyValuePair<int, CharacterData> charData in CharInfoData.CharDataList)
		{
			DBC_Attribute_Char CharAttr = DBC_Attribute_Char.GetById(charData.Key);
			if (CharAttr != null)
			{
				if (CharAttr.Level >= level)
				{
					++ count;
				}
			}
		}

		return count;
	}

	/// <summary>
	/// Sums GetStarCount over listed stages in the Rift section, so each stage adds 0 to 3 stars
	/// against its PerfectScore.
	/// </summary>
	public int GetStageAllClearStarCount()
	{
		int count = 0;

		for (int i = 0; i < StageList.Count; ++i)
		{
			int stageID = StageList[i].StageID;
			DBC_Attribute_Stage tempStage = DBC_Attribute_Stage.GetById(stageID);
			if (tempStage != null)
			{
				if (tempStage.StageTableName == (int)Type_StageSection.Rift)
				{
					count += GetStarCount(StageList[i].Score, tempStage.PerfectScore);
				}
			}
		}

		return count;
	}

	/// <summary>
	/// Rates the fraction of health left. For hpMax 100, hpCurrent 60 gives 1, 80 gives 2 and 96
	/// gives 3. A NaN ratio, as from 0/0, fails every test and returns 0.
	/// </summary>
	public int GetHPStar(float hpMax, float hpCurrent)
	{
		if ( (hpCurrent / hpMax) < 0.7f )
		{
			return 1;
		}
		else if ( (hpCurrent / hpMax) >= 0.7f && (hpCurrent / hpMax) < 0.95f )
		{
			return 2;
		}
		else if ( (hpCurrent / hpMax) >= 0.95f )
		{
			return 3;
		}
		
		return 0;
	}

	/// <summary>
	/// The ratio is capped at 1 before banding. With perfectScore 1000, a score of 100 gives 0
	/// stars, 500 gives 1, 700 gives 2, and 1200 is capped to 1 and gives 3.
	/// </summary>
	public int GetStarCount(float score, float perfectScore)
	{
		float starProgress = Mathf.Min(1f, score / perfectScore);

		if( starProgress < 0.15f)
		{
			return 0;
		}
		else if ( starProgress < 0.66f && starProgress > 0.15f)
		{
			return 1;
		}
		else if( starProgress >= 0.66f && starProgress < 1f)
		{
			return 2;
		}
		else if( starProgress >= 1f)
		{
			return 3;
		}

		return 0;
	}

	/// <summary>
	/// Returns the same capped ratio GetStarCount bands. For example, 500 of 1000 gives 0.5.
	/// </summary>
	public float GetStarProgress(float score, float perfectScore)
	{
		float starProgress = Mathf.Min(1f, score / perfectScore);
		return starProgress;
	}

	/// <summary>
	/// Same sum as GetStageAllClearStarCount, but the stages are picked by WorldID instead of
	/// section.
	/// </summary>
	public int GetActStarCount(int worldID)
	{
		int count = 0;

		for (int i = 0; i < StageList.Count; ++i)
		{
			int stageID = StageList[i].StageID;
			DBC_Attribute_Stage tempStage = DBC_Attribute_Stage.GetById(stageID);
			if (tempStage != null)
			{
				if (tempStage.WorldID == worldID)
				{
					count += GetStarCount(StageList[i].Score, tempStage.PerfectScore);
				}
			}
		}

		return count;
	}

	/// <summary>
	/// Counts list entries whose artifact grade is exactly the given grade. Each entry counts once,
	/// whatever its Count.
	/// </summary>
	public int GetArtifactGradeCount(int grade)
	{
		int count = 0;

		for (int i = 0; i < ArtifactInfoData.ArtifactDataList.Count; ++i)
		{
			DBC_Attribute_Artifact Artifact = DBC_Attribute_Artifact.GetById(ArtifactInfoData.ArtifactDataList[i].ID);
			if (Artifact != null)
			{
				if (Artifact.Grade == grade)
				{
					++count;;
				}
			}
		}

		return count;
	}

	/// <summary>
	/// Counts owned pets whose table row has Level above 0. Pets at level 0 or without a row are
	/// not counted.
	/// </summary>
	public int GetPetOwnedCount()
	{
		int count = 0;
		foreach (KeyValuePair<int, PetData> petData in PetInfoData.PetDataList)
		{
			DBC_Attribute_Pet PetAttr = DBC_Attribute_Pet.GetById(petData.Key);
			if (PetAttr != null)
			{
				if (PetAttr.Level > 0)
				{
					++ count;
				}
			}
		}

		return count;
	}

	/// <summary>
	/// Counts wrapped weapons whose grade is at least the given grade. Unlike
	/// GetArtifactGradeCount, this is not an exact match.
	/// </summary>
	public int GetWeaponGradeCount(int grade)
	{
		int count = 0;

		for (int i = 0; i < ClientWeaponDataList.Count; ++i)
		{
			if( ClientWeaponDataList[i].AttributeWeapon.Grade >= grade)
			{
				++count;
			}
		}

		return count;
	}

	/// <summary>
	/// Same maximum search as GetClearStage, but stages are matched by StageTableName against
	/// typeWeek.
	/// </summary>
	public int GetDayofweekClearStage(int typeWeek)
    {
        int maxLevel = 0;

		for (int i = 0; i < StageList.Count; ++i)
        {
			int stageID = StageList[i].StageID;
            DBC_Attribute_Stage tempStage = DBC_Attribute_Stage.GetById(stageID);
            if (tempStage != null)
            {
				if (tempStage.StageTableName == typeWeek)
                {
                    if (maxLevel < tempStage.Map_Level)
                    {
                        maxLevel = tempStage.Map_Level;
                    }
                }
            }
        }

        return maxLevel;
    }

	public bool CheckUnlockStage(int stageID)
	{
		if (UnlockStageList != null)
		{
			int index = UnlockStageList.FindIndex(delegate(int d) { return d == stageID; });
			if(index == -1)
				return false;
			else
				return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Only guest logins copy the server nickname into UserName, and it writes through
	/// Global.PlayerInfo.
	/// </summary>
	public void SetUserInfo()
	{
		if(Global.GuestLogin)
		{
			Global.PlayerInfo.UserName = Global.PlayerInfo.UserInfoData.NickName;
		}
	}
	
	/// <summary>
	/// Marks every character wrapper for refresh without changing its data.
	/// </summary>
	public void RefreshChar()
	{
		for (int i = 0; i < ClientCharacterList.Count; ++i)
        {
			ClientCharacterList[i].bRefresh = true;
        }
	}
	
	/// <summary>
	/// Binds each owned character to the wrapper of the same class. It swaps in the owned level's
	/// attribute row and the server data. Owned IDs without a table row, or whose class has no
	/// wrapper, are skipped. It then picks new friend display characters.
	/// </summary>
	public void UpdateChar()
	{
        foreach (KeyValuePair<int, CharacterData> charData in CharInfoData.CharDataList)
        {
			DBC_Attribute_Char attrChar = DBC_Attribute_Char.GetById(charData.Key);
			
			if(attrChar != null)
			{
				int  index = ClientCharacterList.FindIndex(delegate (ClientCharacterData d) { return d.AttributeChar.Class == attrChar.Class; }) ;
				if ( index != -1)
				{
					ClientCharacterList[index].AttributeChar = attrChar;
					ClientCharacterList[index].ServerCharData = charData.Value;
					ClientCharacterList[index].bRefresh = true;
				}
			}
        }

		SetCharactersChooseFriend();
	}

	/// <summary>
	/// Resets the four picks to 0 and then chooses twice. The random pick comes from all owned
	/// character IDs. The best pick comes from the owned wrappers at the highest Level. Each pick
	/// also looks up the attribute ID of the equipped weapon.
	/// </summary>
	public void SetCharactersChooseFriend()
	{
		FriendRandomCharacter = 0;
		FriendRandomCharacterWeapon = 0;
		FriendBestCharacter = 0;
		FriendBestCharacterWeapon = 0;

        List<int> indexList = new List<int>();
        foreach (KeyValuePair<int, CharacterData> charData in CharInfoData.CharDataList)
        {
            indexList.Add(charData.Key);
        }

		if (indexList.Count > 0)
		{
			// UnityEngine.Random.Range with ints excludes the upper bound, so every index in the
			// list can be chosen.
			FriendRandomCharacter = indexList[UnityEngine.Random.Range(0, indexList.Count)];
			ClientCharacterData cc = GetClientCharacterDataID(FriendRandomCharacter);
			if (cc != null)
			{
				if(cc.ServerCharData != null)
				{
					ClientWeaponData cwd = Global.PlayerInfo.GetClientWeaponData(cc.ServerCharData.EquipWeaponDetail);
					if(cwd != null)
					{
						FriendRandomCharacterWeapon = cwd.AttributeWeapon.ID;
					}
				}
			}
		}
		
		indexList.Clear();

		int level = 0;
		// Only wrappers with server data count toward the highest level. With owned levels 3, 5
		// and 5, level becomes 5 and the next loop collects both level 5 IDs.
		for (int i = 0; i < ClientCharacterList.Count; ++i)
		{
			if(ClientCharacterList[i].ServerCharData != null && level < ClientCharacterList[i].AttributeChar.Level)
			{
				level = ClientCharacterList[i].AttributeChar.Level;
			}
		}

		for (int i = 0; i < ClientCharacterList.Count; ++i)
		{
			if(ClientCharacterList[i].ServerCharData != null)
			{
				if(level == ClientCharacterList[i].AttributeChar.Level)
				{
					indexList.Add(ClientCharacterList[i].AttributeChar.ID);
				}
			}
		}

		if (indexList.Count > 0)
		{
			FriendBestCharacter = indexList[UnityEngine.Random.Range(0, indexList.Count)];
			ClientCharacterData cc = GetClientCharacterDataID(FriendBestCharacter);
			if (cc != null)
			{
				if(cc.ServerCharData != null)
				{
					ClientWeaponData cwd = Global.PlayerInfo.GetClientWeaponData(cc.ServerCharData.EquipWeaponDetail);
					if(cwd != null)
					{
						FriendBestCharacterWeapon = cwd.AttributeWeapon.ID;
					}
				}
			}
		}
	}

	/// <summary>
	/// A null data argument does nothing. The character is stored only when no owned character
	/// already has its class; otherwise an error is logged and nothing changes.
	/// </summary>
	public void AddCharecter( int charId, CharacterData data )
	{
		if( data != null )
		{
			DBC_Attribute_Char attrChar = DBC_Attribute_Char.GetById(charId);
			bool bHave = IsCharacterClass (attrChar.Class);

			if (!bHave)
			{
				if (CharInfoData.CharDataList.ContainsKey(charId) == false)
				{
				   CharInfoData.CharDataList.Add(charId, data);
				}
				else
				{
				   CharInfoData.CharDataList[charId] = data;
				}
			}
			else
			{
				Debug.LogError("Class Type AddCharecter : " + charId);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the wrapper list in class display order, for OrderNum 1 to 10, using each class's
	/// level-0 row with no server data. It then calls UpdateChar to fill in owned classes.
	/// </summary>
	public void SetCharInfo()
	{
		ClientCharacterList.Clear();
		int id = 0;

        for (int i = 1; i <= 10; ++i)
        {
            DBC_Type_Class classOrder = DBC_Type_Class.First(d => d.OrderNum == i);

            if (classOrder != null)
            {
                DBC_Attribute_Char charAttr = DBC_Attribute_Char.First(d => d.Class == classOrder.ID && d.Level == 0);
                if (charAttr != null)
                {
                    ClientCharacterData addCharcter = new ClientCharacterData();	
                    addCharcter.AttributeChar = charAttr;
                    addCharcter.ServerCharData = null;
                    // Index counts only classes actually added. If OrderNum 3 has no class, the
                    // classes at orders 1, 2 and 4 get Index 0, 1 and 2.
                    addCharcter.Index = id; ++id;

                    ClientCharacterList.Add(addCharcter);
                }
            }
        }

		UpdateChar();
	}

	public void RefreshPet()
    {
        for ( int i = 0; i < ClientPetList.Count; ++i)
        {
			ClientPetList[i].bRefresh = true;
        }
    }

	/// <summary>
	/// Works like UpdateChar for pets: each owned pet replaces the wrapper of its class with its
	/// own row and server data. It does not repick friend characters.
	/// </summary>
	public void UpdatePet()
    {
        foreach (KeyValuePair<int, PetData> data in PetInfoData.PetDataList)
        {
			DBC_Attribute_Pet attrPet = DBC_Attribute_Pet.GetById(data.Key);
			
			if(attrPet != null)
			{
				int  index = ClientPetList.FindIndex(delegate (ClientPetData d) { return d.AttributePet.Class == attrPet.Class; }) ;
				if ( index != -1)
				{
					ClientPetList[index].AttributePet = attrPet;
					ClientPetList[index].ServerPetData = data.Value;
					ClientPetList[index].bRefresh = true;
				}
			}
        }
    }
	
	/// <summary>
	/// A null data argument does nothing. Otherwise the pet is added, or replaces the entry with
	/// the same ID.
	/// </summary>
	public void AddPet( int petId, PetData data )
	{
		if( data != null )
		{

			if (PetInfoData.PetDataList.ContainsKey(petId) == false)
			{
                PetInfoData.PetDataList.Add(petId, data);
			}
			else
			{
                PetInfoData.PetDataList[petId] = data;
			}
		}
	}

	/// <summary>
	/// Sets the selected pet attribute from EquipPetID, then builds one level-0 wrapper per pet
	/// class for OrderNum 1 to 17. Index counts only the pets added, and UpdatePet then binds owned
	/// pets.
	/// </summary>
	public void SetPetInfo()
	{
		ClientPetList.Clear();
		Global.AttributeInfo.Selected_Pet_Attribute = DBC_Attribute_Pet.GetById(PetInfoData.EquipPetID);
		
		int id = 0;
        for (int i = 1; i <= 17; ++i)
        {
            DBC_Type_Pet petOrder = DBC_Type_Pet.First(d => d.OrderNum == i);

            if (petOrder != null)
            {
                DBC_Attribute_Pet petAttr = DBC_Attribute_Pet.First(d => d.Class == petOrder.ID && d.Level == 0);
                if (petAttr != null)
                {
                    ClientPetData addPet = new ClientPetData();
                    addPet.AttributePet = petAttr;
                    addPet.ServerPetData = null;
                    addPet.Index = id; ++id;

                    ClientPetList.Add(addPet);
                }
            }
        }
		
		UpdatePet();
	}
	
	/// <summary>
	/// Sorts in place by artifact grade, highest first. Equal grades may change order because
	/// List.Sort is not stable.
	/// </summary>
	public void SortingArtifactList( List<ClientArtifactData> ClientArtifactDataList )
	{
		ClientArtifactDataList.Sort((ClientArtifactData com1, ClientArtifactData com2) => 
		             			                {return com2.AttributeArtifact.Grade.CompareTo(com1.AttributeArtifact.Grade);}); 
	}
	
	/// <summary>
	/// Rebuilds the wrappers from ArtifactDataList and skips IDs with no table row. It then sorts
	/// them by grade and recuts the 9-per-page inventory, so the pages follow the sorted order.
	/// </summary>
	public void SetArtifactInfo()
	{		
		ClientArtifactDataList.Clear();
		
		if(ArtifactInfoData.ArtifactDataList != null)
		{
			for (int i = 0; i < ArtifactInfoData.ArtifactDataList.Count; ++i)
			{
				DBC_Attribute_Artifact attrArtif = DBC_Attribute_Artifact.GetById(ArtifactInfoData.ArtifactDataList[i].ID);
				if ( attrArtif != null)
				{	
					ClientArtifactData cad = new ClientArtifactData();
					cad.AttributeArtifact = attrArtif;
					cad.ServerArtifactData = ArtifactInfoData.ArtifactDataList[i];
		
					ClientArtifactDataList.Add(cad);
				}
			}
		}
		
		if(ClientArtifactDataList.Count > 1)
			SortingArtifactList(ClientArtifactDataList);
		
		InitArtifactInvenPageList();
	}
	
	/// <summary>
	/// Returns true when any owned artifact entry has at least one copy and a table grade above 0.
	/// </summary>
	public bool IsArtifactBaseInfo ()
	{
		for (int i = 0; i < ArtifactInfoData.ArtifactDataList.Count; ++i)
        {
			DBC_Attribute_Artifact attrArtif = DBC_Attribute_Artifact.GetById(ArtifactInfoData.ArtifactDataList[i].ID);
			if ( attrArtif != null)
			{	
				if(ArtifactInfoData.ArtifactDataList[i].Count > 0 && attrArtif.Grade > 0)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns true when any owned artifact with at least one copy has a grade above 0 equal to the
	/// given artifact's grade. A null argument returns false.
	/// </summary>
	public bool IsSetArtifactStuffInfo (DBC_Attribute_Artifact baseArtifat)
	{
		if(baseArtifat == null)
			return false;
			
		for (int i = 0; i < ArtifactInfoData.ArtifactDataList.Count; ++i)
        {
			if (ArtifactInfoData.ArtifactDataList[i].Count > 0)
            {
				DBC_Attribute_Artifact attrArtif = DBC_Attribute_Artifact.GetById(ArtifactInfoData.ArtifactDataList[i].ID);
				if (attrArtif != null)
                {
					if (baseArtifat.Grade == attrArtif.Grade && attrArtif.Grade > 0)
                    {
                       	return true;
                    }
                }
            }
		}
		
		return false;
	}

	/// <summary>
	/// Returns the highest grade among owned weapons of the given WeaponSort, or 0 when there are
	/// none.
	/// </summary>
	private int CurrentWeaponGrade(int WeaponSort)
	{
		int highGrade = 0;

        for (int i = 0; i < WeaponInfoData.WeaponDetailList.Count; ++i)
        {
            int id = WeaponInfoData.WeaponDetailList[i].ID;
            DBC_Attribute_Weapon attrWeapon = DBC_Attribute_Weapon.GetById(id);
            if (attrWeapon != null)
            {
                if (attrWeapon.WeaponSort == WeaponSort)
                {
                    if (attrWeapon.Grade > highGrade)
                    {
                        highGrade = attrWeapon.Grade;
                    }
                }
            }
        }
		
		return highGrade;
	}

    /// <summary>
    /// Shows every weapon with no class filter, paged 15 at a time by InitWeaponInvenPageList1.
    /// </summary>
    public void UpdateWeaponClassNo() {
        ClientWeaponClassList.Clear();
        // After this line both properties refer to the same list object, so the sort below also
        // reorders ClientWeaponDataList.
        ClientWeaponClassList = ClientWeaponDataList;

        if (ClientWeaponClassList.Count > 1)
            SortingWeapon(ClientWeaponClassList);

        InitWeaponInvenPageList1();
    }

    /// <summary>
    /// Shows only weapons usable by the given class, paged 9 at a time.
    /// </summary>
    public void UpdateWeaponClass(int classChar) {
        ClientWeaponClassList.Clear();
        // FindAll returns a new list, so after this line the class list is separate from
        // ClientWeaponDataList.
        ClientWeaponClassList = ClientWeaponDataList.FindAll(d => d.AttributeWeapon.UsageClass == classChar);

        if (ClientWeaponClassList.Count > 1)
            SortingWeapon(ClientWeaponClassList);

        InitWeaponInvenPageList();
    }
	
	/// <summary>
	/// Sorts in place by RankType ascending. Weapons with equal RankType may change order.
	/// </summary>
	public void SortingWeapon( List<ClientWeaponData> weaponList )
	{
		weaponList.Sort((ClientWeaponData com1, ClientWeaponData com2) => 
		             			                {return com1.AttributeWeapon.RankType.CompareTo(com2.AttributeWeapon.RankType);}); 
	}
	
	/// <summary>
	/// Rebuilds every weapon wrapper from WeaponDetailList and skips IDs with no table row. It then
	/// reapplies the EquipSelectClass filter and its 9-per-page pages.
	/// </summary>
	public void SetWeaponInfo()
	{		
		ClientWeaponDataList.Clear();
		
		for (int i = 0; i < WeaponInfoData.WeaponDetailList.Count; ++i)
        {
			int id = WeaponInfoData.WeaponDetailList[i].ID;
			DBC_Attribute_Weapon attrWeapon = DBC_Attribute_Weapon.GetById(id);
			if ( attrWeapon != null)
			{	
				ClientWeaponData cwd = new ClientWeaponData();
				cwd.AttributeWeapon = attrWeapon;
				cwd.ServerWeaponDetail = WeaponInfoData.WeaponDetailList[i];
				
				ClientWeaponDataList.Add(cwd);
			}
        }
		
		UpdateWeaponClass(EquipSelectClass);
	}

    /// <summary>
    /// Same rebuild as SetWeaponInfo, but it ends in the unfiltered 15-per-page view.
    /// </summary>
    public void SetWeaponInfoNo() {
        ClientWeaponDataList.Clear();

        for (int i = 0; i < WeaponInfoData.WeaponDetailList.Count; ++i) {
            int id = WeaponInfoData.WeaponDetailList[i].ID;
            DBC_Attribute_Weapon attrWeapon = DBC_Attribute_Weapon.GetById(id);
            if (attrWeapon != null) {
                ClientWeaponData cwd = new ClientWeaponData();
                cwd.AttributeWeapon = attrWeapon;
                cwd.ServerWeaponDetail = WeaponInfoData.WeaponDetailList[i];

                ClientWeaponDataList.Add(cwd);
            }
        }

        UpdateWeaponClassNo();
    }
	
	/// <summary>
	/// Removes the first message with this Id and then updates the global MessageCount. The mail
	/// pages are not recut here; SetMailList does that.
	/// </summary>
	public void DeleteMail( string id )
	{
		int index = MessageList.FindIndex(delegate(MessageData d){return d.Id == id;});
		if (index != -1)
		{
			MessageList.RemoveAt(index);
		}

		Global.PlayerInfo.MessageCount = MessageList.Count;
	}
	
	/// <summary>
	/// Recuts MessageList into pages of 10 message Ids.
	/// </summary>
	public void SetMailList()
	{
		InitMailPageList();
	}
	
	/// <summary>
	/// True only on a fresh account: the first Rift stage exists, no stage is in StageList, the
	/// saved tutorial flag is unset, and the current stage is that first stage.
	/// </summary>
	public bool IsGameTutorial()
	{
		int type = (int)Type_StageSection.Rift;
		DBC_Attribute_Stage stagedata = DBC_Attribute_Stage.First(d => d.StageTableName == type && d.Map_Level == 1);
		if( stagedata != null && StageList.Count == 0 && !GameDataSerializeManager.GetBoolUserID(Type_Tutorial.Tuto_Vanhelsing.ToString(), false) && Global.PlayerInfo.CurrentStageID == stagedata.ID )
			return true;
		return false;
	}

    public bool isimagedownloadcomplete()
    {
        if (eImgDownState == eImageDownloadState.End)
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Pages are cut every maxRow items: a new page starts whenever count % maxRow is 0. With 20
	/// artifacts that happens at 0, 9 and 18, giving pages 0, 1 and 2 with 9, 9 and 2 UIDs. An
	/// empty list gives no pages.
	/// </summary>
	public void	InitArtifactInvenPageList()
	{
		SymbolInvenPageInfoList.Clear();
		
		int maxRow = 9;
        int pageIndex = 0;
		int count = 0;
		
		ArtifactInvenPageInfo info = null;
		for (int i = 0; i < ClientArtifactDataList.Count; ++i)
		{
			int newRow = (count % maxRow);
			if (newRow == 0)
			{
				
				info = new ArtifactInvenPageInfo();
				
				if(info != null)
				{
					info.PageIndex = pageIndex;
					SymbolInvenPageInfoList.Add(info);
					pageIndex++;
				}
			}
			
			if(info != null)
				info.ArtifactInvenDataList.Add(ClientArtifactDataList[i].ServerArtifactData.UID);
			
			count++;
		}
	}
	
	/// <summary>
	/// Cuts the filtered weapon list into pages of 9 UIDs: 20 weapons give pages of 9, 9 and 2.
	/// </summary>
	public void	InitWeaponInvenPageList()
	{
		WeaponInvenPageInfoList.Clear();
		
		int maxRow = 9;
		int pageIndex = 0;
		int count = 0;
		
		WeaponInvenPageInfo info = null;
		for (int i = 0; i < ClientWeaponClassList.Count; ++i)
		{
			int newRow = (count % maxRow);
			if (newRow == 0)
			{
				
				info = new WeaponInvenPageInfo();
				
				if(info != null)
				{
					info.PageIndex = pageIndex;
					WeaponInvenPageInfoList.Add(info);
					pageIndex++;
				}
			}
			
			if(info != null)
			{
					info.WeaponInvenDataList.Add(ClientWeaponClassList[i].ServerWeaponDetail.UID);
			}
			
			count++;
		}
		
	}

    /// <summary>
    /// Same cut with 15 UIDs per page: 20 weapons give pages of 15 and 5.
    /// </summary>
    public void InitWeaponInvenPageList1() {
        WeaponInvenPageInfoList.Clear();

        int maxRow = 15;
        int pageIndex = 0;
        int count = 0;

        WeaponInvenPageInfo info = null;
        for (int i = 0; i < ClientWeaponClassList.Count; ++i) {
            int newRow = (count % maxRow);
            if (newRow == 0) {

                info = new WeaponInvenPageInfo();

                if (info != null) {
                    info.PageIndex = pageIndex;
                    WeaponInvenPageInfoList.Add(info);
                    pageIndex++;
                }
            }

            if (info != null) {
                info.WeaponInvenDataList.Add(ClientWeaponClassList[i].ServerWeaponDetail.UID);
            }

            count++;
        }

    }
	
	/// <summary>
	/// Pages of 10 friend IDs: 25 friends give 10, 10 and 5. Dictionary enumeration order is not
	/// specified, so friends follow the dictionary's order, not any sort.
	/// </summary>
	public void	InitHeartGiftFriendPageList()
	{
		FriendPageInfoList.Clear();
		
		int maxRow = 10;
        int pageIndex = 0;
		int count = 0;
		
		FriendPageInfo info = null;

		foreach (KeyValuePair<string, ClientFriendData> friendData in FriendInfo.FriendDataList)
        {
			int newRow = (count % maxRow);
			if (newRow == 0)
			{
				
				info = new FriendPageInfo();
				
				if(info != null)
				{
					info.PageIndex = pageIndex;
					FriendPageInfoList.Add(info);
					pageIndex++;
				}
			}
			
			if(info != null)
				info.FriendDataList.Add(friendData.Value.FriendID);
			
			count++;
		}
	}
	
	/// <summary>
	/// Same 10-per-page cut over the invite dictionary, in its enumeration order.
	/// </summary>
	public void	InitInviteFriendPageList()
	{
		InviteFriendPageInfoList.Clear();
		
		int maxRow = 10;
        int pageIndex = 0;
		int count = 0;
		
		InviteFriendPageInfo info = null;
		
		foreach (KeyValuePair<string, ClientFriendData> friendData in FriendInfo.InviteFriendDataList)
        {
			int newRow = (count % maxRow);
			if (newRow == 0)
			{
				
				info = new InviteFriendPageInfo();
				
				if(info != null)
				{
					info.PageIndex = pageIndex;
					InviteFriendPageInfoList.Add(info);
					pageIndex++;
				}
			}
			
			if(info != null)
				info.InviteFriendDataList.Add(friendData.Value.FriendID);
			
			count++;
		}
	}
	
	/// <summary>
	/// Pages of 10 message Ids in MessageList order. A null MessageList leaves the page list empty.
	/// </summary>
	public void	InitMailPageList()
	{	
		MessagePageInfoList.Clear();
		
		int maxRow = 10;
		int pageIndex = 0;
		int count = 0;
		
		MessagePageInfo info = null;
		
		if(MessageList != null)
		{
			for (int i = 0; i < MessageList.Count; ++i)
			{
				int newRow = (count % maxRow);
				if (newRow == 0)
				{
					
					info = new MessagePageInfo();
					
					if(info != null)
					{
						info.PageIndex = pageIndex;
						MessagePageInfoList.Add(info);
						pageIndex++;
					}
				}
			
				if(info != null)
					info.MessageDataList.Add(MessageList[i].Id);
				
				count++;
			}
		}
	}

	/// <summary>
	/// Empties the four tab lists and refills them from the global StoreList. Each store table ID
	/// is routed to a list by its Tab. Each item then gets Index equal to its position, which is
	/// what the Get*StoreData lookups search.
	/// </summary>
	public void SetStoreList()
	{
		GoldStoreDataList.Clear();
		HeartStoreDataList.Clear();
		RubyStoreDataList.Clear();
		RubyGiftStoreDataList.Clear();
		for (int i = 0; i < Global.PlayerInfo.StoreList.Count; i++)
		{
			int storeindex = Global.PlayerInfo.StoreList[i];
			DBC_Store_List storeitem = DBC_Store_List.GetById(storeindex);
			if (storeitem != null)
			{
				// Only rows with SurpriseFlag false and OS equal to 1 are offered; other rows and
				// unknown IDs are dropped.
				if ( storeitem.SurpriseFlag == false && storeitem.OS == 1)
				{
					ClientStoreItemData storeItemData = new ClientStoreItemData();
					storeItemData.AttributeStore = storeitem;

					// Tabs other than these four match no case, so their items are not added
					// anywhere.
					switch((Type_StoreTab)storeitem.Tab)
                	{
					case Type_StoreTab.Crystal:
						RubyStoreDataList.Add( storeItemData );
						break;
					case Type_StoreTab.Gold:
						GoldStoreDataList.Add( storeItemData );
						break;
					case Type_StoreTab.Heart:
						HeartStoreDataList.Add( storeItemData );
						break;
					case Type_StoreTab.PresentCrystal:
						RubyGiftStoreDataList.Add( storeItemData );
						break;
					}
				}
			}
		}

		// Numbering happens after all items are routed, so each tab's indexes run from 0 without
		// gaps.
		for (int i = 0; i < GoldStoreDataList.Count; ++i)
		{
			GoldStoreDataList[i].Index = i;
		}
		for (int i = 0; i < HeartStoreDataList.Count; ++i)
		{
			HeartStoreDataList[i].Index = i;
		}
		for (int i = 0; i < RubyStoreDataList.Count; ++i)
		{
			RubyStoreDataList[i].Index = i;
		}
		for (int i = 0; i < RubyGiftStoreDataList.Count; ++i)
		{
			RubyGiftStoreDataList[i].Index = i;
		}
	}
	
	/// <summary>
	/// Stores the pet and rebinds the pet wrappers. The lobby pet grid is refreshed only when the
	/// lobby scene and its pet list script both exist.
	/// </summary>
	public void AcceptPet(PetData data, DBC_Item item)
	{
		AddPet(data.ID, data);
		UpdatePet();
		
		SceneLobby lobbyScene = Global.GetLobbyScene();
		if ( null != lobbyScene && null != lobbyScene.CharacterListPanelScript.PetListSelectScript)
			lobbyScene.CharacterListPanelScript.PetListSelectScript.PetListSelectListBoxInfo.GetGridHelper().RefreshAll();
	}
	/// <summary>
	/// Merges the artifact by UID, then rebuilds the wrappers, the grade sort and the pages.
	/// </summary>
	public void AcceptArtifact(ArtifactData data, DBC_Item item)
	{
		AddArtifactData(data);
		SetArtifactInfo();
	}
	
	public void AcceptIngameItem(int count, DBC_Item item)
	{
	}
	
	/// <summary>
	/// Sets the count of the item named by RefID to the given absolute value, not an increment.
	/// Other RefID values change nothing.
	/// </summary>
	public void AcceptStoreItem(int count, DBC_Item item)
	{
		switch ((Type_StoreItem)item.RefID)
		{
			case Type_StoreItem.Friend_Help:
				Global.PlayerInfo.UserInfoData.ItemCount_CallFriend = count;
				break;
			case Type_StoreItem.HP_UP:
				Global.PlayerInfo.UserInfoData.ItemCount_HP = count;
				break;
			case Type_StoreItem.Chance_UP:
				Global.PlayerInfo.UserInfoData.ItemCount_FenceUp = count;
				break;
			case Type_StoreItem.Special_UP:
				Global.PlayerInfo.UserInfoData.ItemCount_Special = count;
				break;
			case Type_StoreItem.Magnet:
				Global.PlayerInfo.UserInfoData.ItemCount_Magnetic = count;
				break;
			case Type_StoreItem.Flare:
				Global.PlayerInfo.UserInfoData.ItemCount_Atk = count;
				break;
		}
	}
	
	/// <summary>
	/// Adds the weapon, then rebuilds every weapon wrapper and the class-filtered pages for
	/// EquipSelectClass.
	/// </summary>
	public void AcceptWeapon(WeaponDetail weapon)
	{
		AddWeaponData(weapon);

		SetWeaponInfo();
	}
	
	/// <summary>
	/// The count is the new total, not an amount to add. The top info display is refreshed after
	/// it, and AcceptCrystal and AcceptHeart follow the same pattern.
	/// </summary>
	public void AcceptGold(int count)
	{
		Global.PlayerInfo.UserInfoData.Gold = count;
		GameManager.Get.UpdateTopInfo();
	}

	public void AcceptCrystal(int count)
	{
		Global.PlayerInfo.UserInfoData.Crystal = count;
		GameManager.Get.UpdateTopInfo();
	}

	public void AcceptHeart(int count)
	{
		Global.PlayerInfo.UserInfoData.Heart = count;
		GameManager.Get.UpdateTopInfo();
	}

	public void AcceptCash(int count)
	{
	}

	public void AcceptOopsPoint(int count)
	{
		Global.PlayerInfo.UserInfoData.OopsPoint = count;
	}

    /// <summary>
    /// Stores the new ticket total.
    /// </summary>
    public void AcceptRune_Lottery(int count)
    {
        Global.PlayerInfo.UserInfoData.RuneTicket = count;
		SceneLobby lobbyScene = Global.GetLobbyScene();
		if ( null != lobbyScene && null != lobbyScene.RuneHoldScript)
		{
		}
    }

	public void AcceptNormal_Artifact_Summon(int count)
	{
		Global.PlayerInfo.UserInfoData.NormalArtifactTicket = count;
	}

	public void AcceptRare_Artifact_Summon(int count)
	{
		Global.PlayerInfo.UserInfoData.RareArtifactTicket = count;
	}
	
	/// <summary>
	/// Records the change before overwriting the total. With 5 red runes held and count 8,
	/// AddRedRune becomes 3 and RedRune becomes 8. The other rune handlers below work the same way.
	/// </summary>
	public void AcceptRune_Red(int count)
	{
		Global.PlayerInfo.AddRedRune = count- Global.PlayerInfo.UserInfoData.RedRune;
		Global.PlayerInfo.UserInfoData.RedRune = count;

		SceneLobby lobbyScene = Global.GetLobbyScene();
		if ( null != lobbyScene )
		{
		}
	}

	public void AcceptRune_Green(int count)
	{
		Global.PlayerInfo.AddGreenRune = count- Global.PlayerInfo.UserInfoData.GreenRune;
		Global.PlayerInfo.UserInfoData.GreenRune = count;

		SceneLobby lobbyScene = Global.GetLobbyScene();
		if ( null != lobbyScene )
		{
		}
	}

	public void AcceptRune_Blue(int count)
	{
		Global.PlayerInfo.AddBlueRune = count- Global.PlayerInfo.UserInfoData.BlueRune;
		Global.PlayerInfo.UserInfoData.BlueRune = count;

		SceneLobby lobbyScene = Global.GetLobbyScene();
		if ( null != lobbyScene )
		{
		}
	}

	public void AcceptRune_Grey(int count)
	{
		Global.PlayerInfo.AddGreyRune = count- Global.PlayerInfo.UserInfoData.GreyRune;
		Global.PlayerInfo.UserInfoData.GreyRune = count;

		SceneLobby lobbyScene = Global.GetLobbyScene();
		if ( null != lobbyScene )
		{
		}
	}

	public void AcceptRune_Purple(int count)
	{
		Global.PlayerInfo.AddPurpleRune = count- Global.PlayerInfo.UserInfoData.PurpleRune;
		Global.PlayerInfo.UserInfoData.PurpleRune = count;

		SceneLobby lobbyScene = Global.GetLobbyScene();
		if ( null != lobbyScene )
		{
		}
	}

	public void AcceptRune_Gold(int count)
	{
		Global.PlayerInfo.AddGoldRune = count- Global.PlayerInfo.UserInfoData.GoldRune;
		Global.PlayerInfo.UserInfoData.GoldRune = count;

		SceneLobby lobbyScene = Global.GetLobbyScene();
		if ( null != lobbyScene )
		{
		}
	}

	public void AcceptTicket_4Area(int count)
	{
	}

	public void AcceptTicket_5Area(int count)
	{
	}

	public void AcceptScoreJewel(int count)
	{
	}

	public void AcceptDropBomb(int count)
	{
	}

	public void AcceptSpecailBall(int count)
	{
	}

	public void AcceptWeaponBall(int count)
	{
	}

	/// <summary>
	/// Returns the held total for a rune item type. Any other item type returns 0.
	/// </summary>
	public int GetRuneCount(DBC_Item item)
	{

		switch ((Type_Item)item.Item_Type)
		{
		case Type_Item.Rune_Red:
			return Global.PlayerInfo.UserInfoData.RedRune;
		case Type_Item.Rune_Green:
			return Global.PlayerInfo.UserInfoData.GreenRune;
		case Type_Item.Rune_Blue:
			return Global.PlayerInfo.UserInfoData.BlueRune;
		case Type_Item.Rune_Grey:
			return Global.PlayerInfo.UserInfoData.GreyRune;
		case Type_Item.Rune_Purple:
			return Global.PlayerInfo.UserInfoData.PurpleRune;
		case Type_Item.Rune_Gold:
			return Global.PlayerInfo.UserInfoData.GoldRune;
		}

		return 0;
	}

	public void WeaponBroadcastMessage( int id )
	{
		int charID = 0;
		ClientCharacterData charData = Global.PlayerInfo.GetCurrentCharacter();
		if (charData != null)
		{
			charID = charData.AttributeChar.ID;
		}
		
		DBC_Attribute_Weapon attrWeapon = DBC_Attribute_Weapon.GetById(id);
		if (attrWeapon != null)
		{
            if (attrWeapon.RankType == 1)
            {
                string message = string.Format("{0},{1},{2},{3}", Global.PlayerInfo.UserInfoData.NickName, id, 1, charID);
            }
		}
	}
	
	public void WeaponBroadcastMessageEnchant( int id )
	{
		int charID = 0;
		ClientCharacterData charData = Global.PlayerInfo.GetCurrentCharacter();
		if (charData != null)
		{
			charID = charData.AttributeChar.ID;
		}
		
		DBC_Attribute_Weapon attrWeapon = DBC_Attribute_Weapon.GetById(id);
		if (attrWeapon != null)
		{
			if( attrWeapon.Grade >= 8 )
			{	
                string message = string.Format("{0},{1},{2},{3}", Global.PlayerInfo.UserInfoData.NickName, id, 2, charID);
			}
		}
	}
	
	public void ArtifactBroadcastMessageEnchant( int id )
	{
		int charID = 0;
		ClientCharacterData charData = Global.PlayerInfo.GetCurrentCharacter();
		if (charData != null)
		{
			charID = charData.AttributeChar.ID;
		}
		
		
		DBC_Attribute_Artifact attrArtifact = DBC_Attribute_Artifact.GetById(id);
		if (attrArtifact != null)
		{	
			if( attrArtifact.Grade == 8 )
		    {	
                string message = string.Format("{0},{1},{2},{3}", Global.PlayerInfo.UserInfoData.NickName, id, 4, charID);
			}
		}
	}

	public void AcceptNormal_Weapon_Summon(int count)
	{
		Global.PlayerInfo.UserInfoData.NormalWeaponTicket = count;
	}
	
	public void AcceptRare_Weapon_Summon(int count)
	{
		Global.PlayerInfo.UserInfoData.RareWeaponTicket = count;
	}

	public void AcceptCallFriend(int count)
	{
		Global.PlayerInfo.UserInfoData.ItemCount_CallFriend = count;
	}

	/// <summary>
	/// Deletes the per-user saved keys for indexes 1 to 10 under both key patterns, then the saved
	/// friend IDs.
	/// </summary>
	public void ClearSaveData()
	{
		for(int i=1; i<11; ++i)
		{
			string scrollPositionKey = string.Format("ActSelectPosiont_{0}",i);
			GameDataSerializeManager.DeleteKeyUserID(scrollPositionKey);
		
			string jsonClearDataKey = string.Format("SuccessStage_{0}",i);
			GameDataSerializeManager.DeleteKeyUserID(jsonClearDataKey);
		}
		
		ClearFriendSaveData();
	}
	
	/// <summary>
	/// Uses the saved count to know how many indexed friend keys exist. With no saved count it
	/// reads 0 and deletes nothing, and the count key itself is left in place.
	/// </summary>
	public void ClearFriendSaveData()
	{
		int friendCount = GameDataSerializeManager.GetIntUserID("FriendkakaoIDCount", 0);

		for (int i = 0; i < friendCount; ++i)
		{
			string key = string.Format("saveFrendkakaoID_{0}", i) ;
			GameDataSerializeManager.DeleteKeyUserID(key);
		}
	}
	
	/// <summary>
	/// Takes the first world whose SpawnTableType is the Rift section and replaces StoryStageList
	/// with that world's stages. If no world matches, the list is left as it was.
	/// </summary>
	public void InitStoryStage()
	{ 
		int act = (int)Type_StageSection.Rift;
		DBC_Attribute_World worldInfo = DBC_Attribute_World.First(d => d.SpawnTableType == act);
		if( worldInfo != null)
		{
			StoryStageList = DBC_Attribute_Stage.Select(d => d.WorldID == worldInfo.ID);
		}
	}
}
