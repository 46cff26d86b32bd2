/*
 * Looks for a pet at level 0 whose level-1 data row carries a price-change condition that the
 * player now meets. CheckBuy walks the player's pet list and hands each row to BuyGoldCondition,
 * which picks one private check by condition type. Each check compares a player count against the
 * row's condition values. The Get accessor caches the component from a scene object of the same
 * name.
 */
using UnityEngine;
using System.Linq;
public class GamePetConditionBuyManager : MonoBehaviour {
	public GamePetConditionBuyManager()
	{
	}
	
	private static GamePetConditionBuyManager _instance = null;
	/// <summary>
	/// Returns null while no object named GamePetConditionBuyManager exists, and retries the search
	/// on each later call.
	/// </summary>
	public static GamePetConditionBuyManager Get
	{
		get
		{
			if (null == _instance)
			{
				GameObject Go = GameObject.Find("GamePetConditionBuyManager");
				if (null != Go)
				{
					_instance = Go.GetComponent<GamePetConditionBuyManager>();
				}
			}
			return _instance;
		}
	}
	
	void Start () 
	{
	}

	void Update () {
	
	}

	public ClientPetData CheckBuy()
	{
		for(int i = 0; i < Global.PlayerInfo.ClientPetList.Count; i++)
		{
			if(Global.PlayerInfo.ClientPetList[i].AttributePet.Level == 0)
			{

				int level =1;
				int classChar =(int)Global.PlayerInfo.ClientPetList[i].AttributePet.Class;
				// The condition is read from the level-1 row for the pet's class, not from the
				// pet's current level.
				DBC_Attribute_Pet datPet = DBC_Attribute_Pet.First(d=> d.Level==level && d.Class==classChar);
				
				if(BuyGoldCondition(datPet))
				{
					
					string key = string.Empty;
					key = string.Format("CheckBuy={0}",datPet.Name);
					
					// A stored true under this name-based key skips the pet, so each pet is
					// offered only until that flag is set.
					if(GameDataSerializeManager.GetBoolUserID(key,false) ==false)
					{
						return Global.PlayerInfo.ClientPetList[i];
					}
				}
				
			}
		}
		
		// Also reached when the pet list is empty.
		return null;
	}




	public bool BuyGoldCondition(DBC_Attribute_Pet petData)
	{
		if(petData != null)
		{
			// Unlisted condition values fall through to false, like None.
			switch(petData.PriceChange_ConditionType)
			{
			case (int)Type_PetCondition.None:
				return false;
			case (int)Type_PetCondition.StageClear:
				return Get.StageClear(petData);
			case (int)Type_PetCondition.AcquireCharacter:
				return Get.AcquireCharacter(petData);
			case (int)Type_PetCondition.AcquireStar:
				return Get.AcquireStar(petData);
			case (int)Type_PetCondition.AcquireArtifact:
				return Get.AcquireArtifact(petData);
			case (int)Type_PetCondition.AcquirePet:
				return Get.AcquirePet(petData);
			case (int)Type_PetCondition.AcquireWeapon:
				return Get.AcquireWeapon(petData);
			}
		}
		return false;
	}

	/// <summary>
	/// ConditionValue01 names the world and ConditionValue02 the required stage count; with 3
	/// stages cleared and ConditionValue02 of 3, the check returns true.
	/// </summary>
	private bool StageClear(DBC_Attribute_Pet petData)
	{
		DBC_Attribute_World world = DBC_Attribute_World.GetById(petData.ConditionValue01);
		if(world != null)
		{
			int count = Global.PlayerInfo.GetClearStage(world.ID);
			if(count >= petData.ConditionValue02)
			{
				return true;
			}
		}
		return false;
	}

	private bool AcquireCharacter(DBC_Attribute_Pet petData)
	{
		int count = Global.PlayerInfo.GetCharacterLevelCount(petData.ConditionValue01);
		if(count >= petData.ConditionValue02)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only ConditionValue01 is used here, as the minimum total star count.
	/// </summary>
	private bool AcquireStar(DBC_Attribute_Pet petData)
	{
		int count = Global.PlayerInfo.GetStageAllClearStarCount();
		if(count >= petData.ConditionValue01)
		{
			return true;
		}
		return false;
	}

	private bool AcquireArtifact(DBC_Attribute_Pet petData)
	{
		int count = Global.PlayerInfo.GetArtifactGradeCount(petData.ConditionValue01);
		if(count >= petData.ConditionValue02)
		{
			return true;
		}
		return false;
	}

	private bool AcquirePet(DBC_Attribute_Pet petData)
	{
		int count = Global.PlayerInfo.GetPetOwnedCount();
		if(count >= petData.ConditionValue01)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// ConditionValue01 selects the weapon grade and ConditionValue02 is the minimum count.
	/// </summary>
	private bool AcquireWeapon(DBC_Attribute_Pet petData)
	{
		int count = Global.PlayerInfo.GetWeaponGradeCount(petData.ConditionValue01);
		if(count >= petData.ConditionValue02)
		{
			return true;
		}
		return false;
	}
}
