/*
 * Decides, in the lobby, whether to suggest upgrading a character or pet the player can afford.
 * CheckUpgrade acts only once a stored per-user counter reaches 10; it then rebuilds the candidate
 * lists from owned characters and pets. If any candidate exists, it resets the counter, picks the
 * character or pet kind at random, and opens the lobby's upgrade panel with a random candidate of
 * that kind. Get finds the instance by GameObject name.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameConditionUpgradeManager : MonoBehaviour
{
    private static GameConditionUpgradeManager _instance = null;
    /// <summary>
    /// Returns null when no object has that name, and searches again on later calls until one is
    /// found.
    /// </summary>
    public static GameConditionUpgradeManager Get
    {
        get
        {
            if (null == _instance)
            {
                GameObject obj = GameObject.Find("GameConditionUpgradeManager");

                if (null != obj )
                {
                    _instance = obj.GetComponent<GameConditionUpgradeManager>();
                }
            }
            return _instance;
        }
    }
    void Awake()
    {
        Init();
    }

    private void Init()
    { }

    public enum ConditionUpgrade
    {
		None,
        Character,
        Pet = 3,
    }
    /// <summary>
    /// Both lists are refilled on every CheckUpgrade call and read afterwards to choose the random
    /// candidate.
    /// </summary>
    private List<ClientCharacterData> CharacterList = new List<ClientCharacterData>();
    private List<ClientPetData> PetList = new List<ClientPetData>();

    public bool CheckUpgrade()
    {
		CharacterList.Clear();
		PetList.Clear();
        SceneLobby lobby = Global.GetLobbyScene();
        if (lobby == null)
            return false;

		List<ConditionUpgrade> list = new List<ConditionUpgrade>();
        int nInt = GameDataSerializeManager.GetIntUserID("GameConditionUpgradeCount", 0);
        // Below 10, nothing is checked and the method returns false.
        if (nInt >= 10)
        {
            for(int i = 0; i <Global.PlayerInfo.ClientCharacterList.Count; i++)
            {
                ClientCharacterData charData= Global.PlayerInfo.ClientCharacterList[i];
                if (charData == null)
                    continue;
                if (charData.ServerCharData == null)
                    continue;
                // Characters at level 60 or higher, like pets at level 10 or higher, are not
                // candidates.
                if (charData.AttributeChar.Level >= 60)
                    continue;

                // The item lookup only checks that the upgrade item exists; a missing item skips
                // the character.
                DBC_Item item = DBC_Item.GetById(charData.AttributeChar.Upgrade_Gold);
                if (item == null)
                    continue;
    				
                // Affordability adds GoldRune to the gold store count. For example, 300 plus 50
                // against an Upgrade_Point of 400 skips the character.
                int gold = Global.PlayerInfo.GetGoldStoreCount();
                gold += Global.PlayerInfo.UserInfoData.GoldRune;
                if (gold < charData.AttributeChar.Upgrade_Point)
                    continue;
					
                CharacterList.Add(charData);
            }
			for(int i = 0; i <Global.PlayerInfo.ClientPetList.Count; i++)
	        {
				ClientPetData petData= Global.PlayerInfo.ClientPetList[i];
	            if (petData == null)
	                continue;
	            if (petData.ServerPetData == null)
	                continue;
	            if (petData.AttributePet.Level >= 10)
	                continue;
	
	            DBC_Item item = DBC_Item.GetById(petData.AttributePet.Upgrade_Diamond);
	            if (item == null)
	                continue;
	    				
	            int ruby = Global.PlayerInfo.GetRubyStoreCount();
                ruby += Global.PlayerInfo.UserInfoData.GoldRune;
                if (ruby < petData.AttributePet.Upgrade_Point)
	                continue;

				PetList.Add(petData);
	        }

			if (PetList.Count > 0)
				list.Add(ConditionUpgrade.Pet);
			if (CharacterList.Count > 0)
	            list.Add(ConditionUpgrade.Character);

            ConditionUpgrade upgradaType = ConditionUpgrade.None;
            if (list.Count > 0)
            {
                // The counter resets only when a candidate exists; otherwise it stays at or above
                // 10 and the check repeats on the next call.
                GameDataSerializeManager.SetIntUserID("GameConditionUpgradeCount", 0);
                // Random.Range with int arguments excludes the upper bound, so the index is always
                // within the list.
                upgradaType = list[UnityEngine.Random.Range(0, list.Count)];
            }

            switch (upgradaType)
            {
                case ConditionUpgrade.Character:
                    {
                        lobby.OnConditionUpgradeOpen();
                        // If the panel script is missing, the switch breaks and the method returns
                        // false even though the counter was already reset.
                        if (lobby.ConditionUpgradeScript != null)
                        {
                            lobby.ConditionUpgradeScript.SetInfoChar(CharacterList[UnityEngine.Random.Range(0, CharacterList.Count)]);
                            return true;
                        }
                    }
                    break;
				case ConditionUpgrade.Pet:
                    {
                        lobby.OnConditionUpgradeOpen();
                        if (lobby.ConditionUpgradeScript != null)
                        {
                            lobby.ConditionUpgradeScript.SetInfoPet(PetList[UnityEngine.Random.Range(0, PetList.Count)]);
                            return true;
                        }
                    }
                    break;
            }
        }

        return false;
    }
}
