/*
 * Drives the lobby panel that shows the current character and pet. Awake loads a preview actor
 * pool, binds NGUI child labels, buttons and sliders by their object names, and sets the new-item
 * marks, tutorial gating and artifact slots. Every enable then refreshes the character, pet and
 * daily-event display from Global.PlayerInfo. Preview models are spawned from the shared
 * SpawnPool, with the previous instance despawned first, and two repeating invokes randomly switch
 * their idle animations. The next buttons cycle to the following owned character or pet by sending
 * a selection request, and the other buttons hand off to SceneLobby windows.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class UCharacterState : MonoBehaviour
{
	// Tutorial Object
	public GameObject	Tutorial_Char;
	public GameObject	Tutorial_Weapon;

	/// <summary>
	/// SetArtifactInfo reads indices 0, 1 and 2 directly, so this inspector list needs at least
	/// three entries; a null entry is skipped.
	/// </summary>
	public List<UArtifactSlotItem>	ArtifactSlotList = new List<UArtifactSlotItem>(); 
	
	/// <summary>
	/// Toggled by StoreNewCheck from per-user saved flags.
	/// </summary>
	public GameObject	Sprite_NewCharacterMark;
	public GameObject	Sprite_NewWeaponMark;
	public GameObject	Sprite_NewSymbolMark;

	/// <summary>
	/// Shown or hidden by checkEventStore, checkEventStore2, StoreButtonON and StoreButtonFale;
	/// EventshopButton1 is driven by checkEventStore and checkEventStore1.
	/// </summary>
	public GameObject EventshopButton; 			 //이벤트상점
	public GameObject EventshopButton1; 			 //이벤트상점
	public GameObject EventshopButton2; 			 //이벤트상점

	public GameObject CharectImageSpriteObject;
	/// <summary>
	/// UpdateCharacterInfo activates this on every path, even for null data.
	/// </summary>
	public GameObject CharNextButtonObject;
	/// <summary>
	/// Hidden only when UpdatePetInfo receives no pet.
	/// </summary>
	public GameObject PetNextButtonObject;
	public GameObject PetBuyButtonObject;
	
	/// <summary>
	/// Both objects are hidden in Init and then set by UpdateDailyEvnet.
	/// </summary>
	public GameObject DayEvnetObject;
	public GameObject	ClearSpriteObejct;

	public GameObject	ThanksgivingDayClearSpriteObject;
	
	/// <summary>
	/// Hidden when the experience rate is zero, so an empty bar shows no fill.
	/// </summary>
	public GameObject	CharProgressForeground;
	public GameObject	PetProgressForeground;
	
	public GameObject	ThanksgivingDayEvent;

	public GameObject EventStoreButton;

	/// <summary>
	/// Bound in Init by child object name; if no child has that name, the field stays null.
	/// </summary>
	UILabel	CharacterNameLabel;							//캐릭터 이름 LABEL
	UILabel PetNameLabel;								//펫 이름
	
	/// <summary>
	/// The last non-null data passed to UpdateCharacterInfo or UpdatePetInfo, read later by the
	/// level-up handlers and UpdateGrade.
	/// </summary>
	ClientCharacterData CurrentCharacter;
	ClientPetData 		CurrentPet;
	
	/// <summary>
	/// The instance currently taken from poolSpawner; it is despawned before the next spawn, so
	/// each slot shows one preview model at a time.
	/// </summary>
	Transform CharacterSpawnObject = null;					//캐릭터 프리팹
	Transform PetSpawnObject = null;						//펫 프리팹
	
	/// <summary>
	/// Actor component on the spawned model and the target of the random animation invokes.
	/// </summary>
	PlayerActor PlayerSpawn = null;							//캐릭터
	PetActor 	PetSpawn = null;							//펫
	
	/// <summary>
	/// Loaded once in Init; when it is null, no models are spawned but labels and bars still
	/// update.
	/// </summary>
	SpawnPool poolSpawner = null;
	
	// BUTTON
	UIButton CharacterButton;
	/// <summary>
	/// Bound by name in Init and enabled or disabled by SetTutorialButtonCheck.
	/// </summary>
	UIButton CharacterNextButton;
	UIButton PetButton;
	UIButton PetNextButton;
	UIButton SymbolButton;
	UIButton WeaponButton;
	UIButton PetBuyButton;
	UIButton CharacterUpgradeButton;
	UIButton PetUpgradeButton;
	UIButton StoreButton;
	
	UISlider CharExpProgressBar;
	UISlider PetExpProgressBar;
	
	UILabel DayEventDescLabel;
	UILabel DayEventTitelLabel;
	
	TweenPosition TweenScript;
	/// <summary>
	/// Set true in Awake; nothing in this class sets it back.
	/// </summary>
	public static bool isMainPanel = false;
	/// <summary>
	/// Init runs here, before Unity's OnEnable, so the fields it binds exist when OnEnable
	/// refreshes the display. After a 10 second delay the pet animation rerolls every 10 seconds
	/// and the player animation every second.
	/// </summary>
	void Awake()
	{
		isMainPanel = true;
		Init();
		InvokeRepeating("PetAnimRandom", 10.0f, 10.0f);
		InvokeRepeating("PlayerAnimRandom", 10.0f, 1.0f);
		
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void PlayerAnimRandom()
	{
		if(PlayerSpawn != null)
		{
			// Random.Range with ints excludes the upper bound, giving 0 to 3: three values in four
			// give STAND and only 0 gives STAND_IDLE. Rerolled each second, the idle plays on
			// about one tick in four.
			int random = Random.Range(0, 4);
			if(random > 0)
			{
				PlayerSpawn.SetAni(PlayerActor.State.STAND);
			}
			else
			{
				PlayerSpawn.SetAni(PlayerActor.State.STAND_IDLE);
			}
		}
	}
	
	void PetAnimRandom()
	{
		if(PetSpawn != null)
		{
			// The result is 0 or 1, so STAND and DANCE are equally likely on each 10 second tick.
			int random = Random.Range(0, 2);
			if(random > 0)
			{
				PetSpawn.ChangeAnimation(PetActor.Pet_State.STAND);
			}
			else
			{
				PetSpawn.ChangeAnimation(PetActor.Pet_State.DANCE);
			}
		}
	}
	
	// 캐릭터 넘어가기
	public void OnCharacterNext()
	{
		// Only characters that have server data are collected, in list order, giving the IDs that
		// can be cycled through.
		List<int> chr_list = new List<int>();
		for(int i=0; i<Global.PlayerInfo.ClientCharacterList.Count; ++i)
		{
			if(Global.PlayerInfo.ClientCharacterList[i].ServerCharData != null)
			{
				chr_list.Add(Global.PlayerInfo.ClientCharacterList[i].AttributeChar.ID);
			}
		}
		
		// 하나도 없을때 캐릭터 구매창을 오픈 시켜 준다.
		if(chr_list.Count <= 1)
		{
			// Reached with zero or one owned character. After the list window opens, the cycling
			// step below still runs.
			SceneLobby lob = Global.GetLobbyScene();
			if(lob != null)
			{
				lob.OnCharacterListOpen();
			}
		}
		
		ClientCharacterData cur_chr_data = Global.PlayerInfo.GetCurrentCharacter();
		if(cur_chr_data != null)
		{
			// Finds the current ID and takes the next one, wrapping at the end. For a list [3, 7,
			// 9], current 3 gives 7 and current 9 gives 3. With a single entry [5], the wrap gives
			// 5 again.
			int cur_chr_id = Global.PlayerInfo.GetCurrentCharacter().AttributeChar.ID;
			int find_chr_id = 0;
			
			for(int i=0; i<chr_list.Count; ++i)
			{
				if(cur_chr_id == chr_list[i])
				{
					if(i < chr_list.Count-1)
					{
						find_chr_id = chr_list[i+1];	
					}
					else
					{
						find_chr_id = chr_list[0];
					}
				}
			}
			// find_chr_id stays 0 when the current character is not in the list, and then no
			// request is sent.
			if(find_chr_id != 0)
				GameNetSendWrapperManager.Get.SendSelectCharacter(find_chr_id);
		}
	}
	
	// 펫 넘어가기
	public void OnPetNext()
	{
		// Same collection as OnCharacterNext, but for pets that have server data.
		List<int> pet_list = new List<int>();
		for(int i=0; i<Global.PlayerInfo.ClientPetList.Count; ++i)
		{
			if(Global.PlayerInfo.ClientPetList[i].ServerPetData != null)
			{
				pet_list.Add(Global.PlayerInfo.ClientPetList[i].AttributePet.ID);
			}
		}
		
		// 펫이 하나도 없을때
		if(pet_list.Count <= 1)
		{
			SceneLobby lob = Global.GetLobbyScene();
			if(lob != null)
			{
				lob.OnPetListOpen();
			}
		}
		
		ClientPetData cur_pet_data = Global.PlayerInfo.GetCurrentPet();
		if(cur_pet_data != null)
		{
			int cur_pet_id = Global.PlayerInfo.GetCurrentPet().AttributePet.ID;
			int find_pet_id = 0;
			
			for(int i=0; i<pet_list.Count; ++i)
			{
				if(cur_pet_id == pet_list[i])
				{
					if(i < pet_list.Count -1)
					{
						find_pet_id = pet_list[i+1];	
					}
					else
					{
						find_pet_id = pet_list[0];
					}
					// Stops at the first match.
					break;
				}
			}
			if(find_pet_id != 0)
				GameNetSendWrapperManager.Get.SendSelectPet(find_pet_id);
		}
	}
	
	/// <summary>
	/// Refreshes every time the panel is shown: pet first, then character, then the daily event,
	/// each read from the current Global state.
	/// </summary>
	void OnEnable()
	{
		ClientPetData pet_data = Global.PlayerInfo.GetCurrentPet();
		ClientCharacterData cha_data = Global.PlayerInfo.GetCurrentCharacter();
		UpdatePetInfo(pet_data);
		UpdateCharacterInfo(cha_data);
		UpdateDailyEvnet();
	}

	void Init()
	{
		if(poolSpawner == null)
		{
			// If loading fails or the instance has no SpawnPool, poolSpawner stays null and Init
			// tries again on the next Awake.
			string resource_name = "Pool/PreviewActorPool";
			GameObject go = Global.LoadResourceInstance(resource_name);
			if(null != go)
			{
				poolSpawner = go.GetComponent<SpawnPool>();
			}
		}

		// Text Init	
		UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>(true);
		// Passing true includes inactive children, so labels under hidden objects are also found.
		for(int i=0; i<labels.Length; ++i)
		{
			switch(labels[i].name)
			{
				// Static texts are filled once here from the UI table. The name and event labels
				// are only cached, for later updates.
				case "PetNextLabel": labels[i].text = Global.GetUITableString(Type_UIText.LOBBY_12); break;	
				case "CharacterNextLabel": labels[i].text = Global.GetUITableString(Type_UIText.LOBBY_11); break;		
				case "PetBuyLabel": labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_74); break;	

				// 이벤트
				case "ThanksgivingDayEventDescLabel": labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_260); break;	
				case "ThanksgivingDayButtonLabel": labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_261); break;	
				case "CharacterNameLabel": CharacterNameLabel = labels[i]; break;
				case "PetNameLabel": PetNameLabel = labels[i]; break;
				case "DayEventDescLabel": DayEventDescLabel = labels[i]; break;
				case "DayEventTitelLabel": DayEventTitelLabel = labels[i]; break;
			}
		}
		
		// Button Init
		UIButton[] buttons = gameObject.GetComponentsInChildren<UIButton>(true);
		// Matching is by exact object name, so the child named eventStoreButton binds to
		// StoreButton.
		for(int i=0; i<buttons.Length; ++i)
		{
			switch(buttons[i].name)
			{
				case "CharacterButton": CharacterButton = buttons[i]; break;	
				case "CharacterNextButton": CharacterNextButton = buttons[i]; break;
				case "PetButton": PetButton = buttons[i]; break;	
				case "PetNextButton": PetNextButton = buttons[i]; break;	
				case "SymbolButton": SymbolButton = buttons[i]; break;	
				case "WeaponButton": WeaponButton = buttons[i]; break;	
				case "PetBuyButton": PetBuyButton = buttons[i]; break;
				case "CharacterUpgradeButton": CharacterUpgradeButton = buttons[i]; break;	
				case "PetUpgradeButton": PetUpgradeButton = buttons[i]; break;	
				case "eventStoreButton": StoreButton = buttons[i]; break;
			}
		}
		
		// Slider Init
		UISlider[] sliders = gameObject.GetComponentsInChildren<UISlider>(true);
		for(int i=0; i<sliders.Length; ++i)
		{
			switch(sliders[i].name)
			{
				case "CharacterExp": CharExpProgressBar = sliders[i]; break;
				case "PetExp": PetExpProgressBar = sliders[i]; break;
				// Skips sliders with other names; this has the same effect as break here.
				default : continue;
			}
		}
		
		// Null when no TweenPosition is on this object, which makes OnTween do nothing and
		// IsTweenPlay return false.
		TweenScript = gameObject.GetComponent<TweenPosition>();
		
		// Hidden until OnEnable's UpdateDailyEvnet decides what to show.
		NGUITools.SetActive(DayEvnetObject, false);
		NGUITools.SetActive(ThanksgivingDayEvent, false);
		NGUITools.SetActive(ThanksgivingDayClearSpriteObject, false);
		StoreNewCheck();
		// Must follow the button loop above, because it enables or disables the buttons bound
		// there.
		SetTutorialButtonCheck();
		SetArtifactInfo();
	}

    /// <summary>
    /// EventshopButton is hidden only when isHasbailong, isHasAili and isHasHaxihou are all true;
    /// any false result shows it. EventshopButton1 is shown when either Global flag is set.
    /// </summary>
    public void checkEventStore()
    {
		SceneLobby lob = Global.GetLobbyScene();
		if(lob.isHasbailong())
        {
			if(lob.isHasAili())
            {
				if(lob.isHasHaxihou())
                {
					NGUITools.SetActive(EventshopButton, false);
				}
                else
                {
					NGUITools.SetActive(EventshopButton, true);
				}
			}
            else
            {
				NGUITools.SetActive(EventshopButton, true);
			}
		}
        else
        {
			NGUITools.SetActive(EventshopButton, true);
		}


		if(Global.xinchuenlibao1)
        {
			NGUITools.SetActive(EventshopButton1, true);
		}
        else if(Global.xinchuenlibao2)
        {
			NGUITools.SetActive(EventshopButton1, true);
		}
        else
        {
			NGUITools.SetActive(EventshopButton1, false);
		}

	}


	/// <summary>
	/// Uses only isHasAili, hiding EventshopButton1 when it is true.
	/// </summary>
	public void checkEventStore1()
	{
		SceneLobby lob = Global.GetLobbyScene();

		if(lob.isHasAili())
		{
			NGUITools.SetActive(EventshopButton1, false);
		}
		else
		{
			NGUITools.SetActive(EventshopButton1, true);
		}
	}

	/// <summary>
	/// Uses only isHasHaxihou for EventshopButton, without the other two checks that
	/// checkEventStore adds.
	/// </summary>
	public void checkEventStore2()
	{
		SceneLobby lob = Global.GetLobbyScene();
		if(lob.isHasHaxihou())
		{
			NGUITools.SetActive(EventshopButton, false);
		}
		else
		{
			NGUITools.SetActive(EventshopButton, true);
		}
	}

	/// <summary>
	/// Unconditionally shows or hides EventshopButton, with no lobby checks.
	/// </summary>
	public void StoreButtonON()
	{
		NGUITools.SetActive(EventshopButton, true);
	}

	public void StoreButtonFale()
	{
		NGUITools.SetActive(EventshopButton, false);
	}

	/// <summary>
	/// Refreshes the first three slots only.
	/// </summary>
	public void SetArtifactInfo()
	{
		if(ArtifactSlotList[0] != null)
		{
			ArtifactSlotList[0].SetInfo();
		}
		
		if(ArtifactSlotList[1] != null)
		{
			ArtifactSlotList[1].SetInfo();
		}
		
		if(ArtifactSlotList[2] != null)
		{
			ArtifactSlotList[2].SetInfo();
		}
	}
	
	/// <summary>
	/// Three cases. A pending event with a table row shows the panel without the clear mark. A
	/// finished event with a row shows it with the mark. No event, or no row, hides both. The
	/// Thanksgiving objects are handled separately.
	/// </summary>
	public void UpdateDailyEvnet()
	{
		if(Global.DailyEvent != Player_Event_Enjoy.NONE && !Global.IsDoneDailyEvent)
		{
			NGUITools.SetActive(ClearSpriteObejct, false);
			// The enum value cast to int serves as the table row ID.
			DBC_Message_Event devent = DBC_Message_Event.GetById((int)Global.DailyEvent);
			if(devent != null)
			{
				NGUITools.SetActive(DayEvnetObject, true);
				Global.UISetLabelText(DayEventDescLabel, devent.LobbySubScript);
				Global.UISetLabelText(DayEventTitelLabel, devent.LobbyTitleScript);
			}
			else
			{
				NGUITools.SetActive(DayEvnetObject, false);
			}
		}
		else if(Global.DailyEvent != Player_Event_Enjoy.NONE && Global.IsDoneDailyEvent)
		{
			DBC_Message_Event devent = DBC_Message_Event.GetById((int)Global.DailyEvent);
			if(devent != null)
			{
				NGUITools.SetActive(ClearSpriteObejct, true);
				NGUITools.SetActive(DayEvnetObject, true);
				Global.UISetLabelText(DayEventDescLabel, devent.LobbySubScript);
				Global.UISetLabelText(DayEventTitelLabel, devent.LobbyTitleScript);
			}
			else
			{
				NGUITools.SetActive(ClearSpriteObejct, false);
				NGUITools.SetActive(DayEvnetObject, false);
			}
		}
		else
		{
			NGUITools.SetActive(DayEvnetObject, false);
			NGUITools.SetActive(ClearSpriteObejct, false);
		}
		
		if(Global.IsThankgivingEvent)
		{
			NGUITools.SetActive(ThanksgivingDayEvent, true);
			// The clear mark is set only while the event is active; when it is inactive, only the
			// parent object is hidden.
			if(Global.IsThankgivingFinish)
			{
				NGUITools.SetActive(ThanksgivingDayClearSpriteObject, true);
			}
			else
			{
				NGUITools.SetActive(ThanksgivingDayClearSpriteObject, false);
			}
		}
		else
		{
			NGUITools.SetActive(ThanksgivingDayEvent, false);
		}
	}
	
	/// <summary>
	/// Null data returns early, leaving the previous model and CurrentCharacter in place.
	/// </summary>
	public void UpdateCharacterInfo(ClientCharacterData data)
	{
		if(data == null)
		{
			NGUITools.SetActive(CharNextButtonObject, true);	
			return;
		}
		CurrentCharacter = data;
		
		if(poolSpawner != null)
		{
			if(CharacterSpawnObject != null)
			{
				poolSpawner.Despawn(CharacterSpawnObject);
			}
			
			// With an empty prefab name, the old model is despawned and no new one is spawned.
			if(CurrentCharacter.AttributeChar.Prefab_Name.Length > 0)
			{
				Transform prefab = poolSpawner.prefabs[CurrentCharacter.AttributeChar.Prefab_Name];
				if(prefab != null)
				{
					CharacterSpawnObject = poolSpawner.Spawn(prefab);
				}
				
				if(CharacterSpawnObject != null)
				{
					PlayerSpawn = CharacterSpawnObject.GetComponent<PlayerActor>();		
					if(PlayerSpawn != null)
					{
						PlayerSpawn.SetAni(PlayerActor.State.STAND );
					}
					
					// Fixed world placement: the model is turned 180 degrees around Y and scaled
					// up by 1.1.
					CharacterSpawnObject.transform.position = new Vector3(-5.85f, 0, 0);
					CharacterSpawnObject.transform.rotation = Quaternion.Euler(new Vector3(0, -180, 0));
					CharacterSpawnObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
				}
			}
		}

		if(CurrentCharacter.ServerCharData != null)
		{
			// CHARACTER NAME
			string character_name = string.Empty;
			// NGUI markup: [ffff00] switches to yellow and [-] restores the previous colour, so
			// only the level part, as in "Name LV3", is yellow.
			character_name = string.Format("{0} [ffff00]LV{1}[-]" ,CurrentCharacter.AttributeChar.Name,
			                                                      CurrentCharacter.AttributeChar.Level);	
			Global.UISetLabelText(CharacterNameLabel, character_name);

			// CHARACTER 경험치
			float rate = (float)CurrentCharacter.ServerCharData.RunePoint / (float)CurrentCharacter.AttributeChar.Upgrade_Point;
			Global.UISetProgress(CharExpProgressBar, rate, 0);
			
			if(rate > 0)
			{
				NGUITools.SetActive(CharProgressForeground, true);
			}
			else
			{
				NGUITools.SetActive(CharProgressForeground, false);
			}
			NGUITools.SetActive(CharNextButtonObject, true);
		}
		else
		{	
			NGUITools.SetActive(CharNextButtonObject, true);
		}
	}
	
	/// <summary>
	/// Unlike the character path, null data hides the pet next button before returning.
	/// </summary>
	public void UpdatePetInfo(ClientPetData data)
	{
		if(data == null)
		{
			NGUITools.SetActive(PetNextButtonObject, false);
			return;
		}
		NGUITools.SetActive(PetNextButtonObject, true);
		
		CurrentPet = data;
		
		if(poolSpawner != null)
		{
			if(PetSpawnObject != null)
			{
				poolSpawner.Despawn(PetSpawnObject);
			}
			
			if(CurrentPet.AttributePet.Prefab_Name.Length > 0)
			{
				Transform prefab = poolSpawner.prefabs[CurrentPet.AttributePet.Prefab_Name];
				if(prefab != null)
				{
					PetSpawnObject = poolSpawner.Spawn(prefab);
				}
				
				// Guards against a failed spawn before reading the component.
				PetSpawn = PetSpawnObject != null ? PetSpawnObject.GetComponent<PetActor>() : null;	
				if(PetSpawn != null)
				{
					PetSpawn.ChangeAnimation(PetActor.Pet_State.STAND);
				}
				
				if(PetSpawnObject != null)
				{
					// Placed 0.6 units right of the character, at x -5.25, and turned slightly
					// less than the character.
					PetSpawnObject.transform.position = new Vector3(-5.25f, 0, 0);
					PetSpawnObject.transform.rotation = Quaternion.Euler(new Vector3(0, -174, 0));
					PetSpawnObject.transform.localScale = new Vector3(1f, 1f, 1f);
				}
			}
		}

		// PET Info
		if(CurrentPet.ServerPetData != null)
		{
			string pet_name = string.Empty;
			
			pet_name = string.Format("{0} [ffff00]LV{1}[-]" ,CurrentPet.AttributePet.Name,
			                                                  CurrentPet.AttributePet.Level);
			// Text
			Global.UISetLabelText(PetNameLabel, pet_name);
			
			// Experience Bar
			float rate = (float)CurrentPet.ServerPetData.RunePoint/(float)CurrentPet.AttributePet.Upgrade_Point;
			Global.UISetProgress(PetExpProgressBar, rate, 0);
			
			NGUITools.SetActive(PetNextButtonObject, true);
			if(rate > 0)
			{
				NGUITools.SetActive(PetProgressForeground, true);
			}
			else
			{
				NGUITools.SetActive(PetProgressForeground, false);
			}
			// The buy button shows only when the pet has no server data, that is, when it is not
			// owned.
			NGUITools.SetActive(PetBuyButtonObject, false);
		}
		else
		{
			NGUITools.SetActive(PetNextButtonObject, true);
			NGUITools.SetActive(PetBuyButtonObject, true);
		}
	}
	
	/// <summary>
	/// Reads three per-user booleans, each defaulting to false. The key strings must be the same as
	/// wherever these flags are written.
	/// </summary>
	public void StoreNewCheck()
	{
		if(GameDataSerializeManager.GetBoolUserID("NewWeapon", false))
		{
			NGUITools.SetActive(Sprite_NewWeaponMark, true);
		}
		else
		{
			NGUITools.SetActive(Sprite_NewWeaponMark, false);
		}
		
		if(GameDataSerializeManager.GetBoolUserID("NewAritfact", false))
		{
			NGUITools.SetActive(Sprite_NewSymbolMark, true);
		}
		else
		{
			NGUITools.SetActive(Sprite_NewSymbolMark, false);
		}
		
		if(GameDataSerializeManager.GetBoolUserID("NewCharacter", false))
		{
			NGUITools.SetActive(Sprite_NewCharacterMark, true);
		}
		else
		{
			NGUITools.SetActive(Sprite_NewCharacterMark, false);
		}
	}
	
	// 캐릭터 업그레이드에 들어 간다.
	public void OnCharLevelUp()
	{
		// Requires CurrentCharacter to have been set by an earlier non-null UpdateCharacterInfo
		// call.
		if(CurrentCharacter.ServerCharData != null)
		{
			if(CurrentCharacter.ServerCharData != null)
			{
				SceneLobby sl = Global.GetLobbyScene();
				if(sl != null)
				{
					sl.OpenCharacterUpgrade(CurrentCharacter);
				}
			}
		}
	}
	
	// 펫 구매창으로 넘어간다.
	public void OnPetBuy()
	{
		SceneLobby sl = Global.GetLobbyScene();
		if(sl != null)
		{
			sl.OnPetListOpen();
			// Sets isMainPanel through the static SceneLobby.sl reference; this is neither the
			// local sl nor this class's static flag.
			SceneLobby.sl.isMainPanel = true;
		}
	}
    public void OnSymbolBuy()
	{
		SceneLobby sl = Global.GetLobbyScene();
		if(sl != null)
		{
			sl.OnSymbolListOpen();
			SceneLobby.sl.isMainPanel = true;
		}
	}
    public void OnWeaponBuy()
	{
		SceneLobby sl = Global.GetLobbyScene();
		if(sl != null)
		{
			sl.OnWeaponListOpen();
			SceneLobby.sl.isMainPanel = true;
		}
	}

	
	// 펫 업그레이드에 들어 간다.
	public void OnPetLevelUp()
	{
		// With no owned pet, this falls back to the buy flow instead of the upgrade window.
		if(CurrentPet != null && CurrentPet.ServerPetData != null)
		{
			SceneLobby sl = Global.GetLobbyScene();
			if(sl != null)
			{
				sl.OpenPetUpgrade(CurrentPet);
			}
		}
		else
		{
			OnPetBuy();
		}
	}
	
	/// <summary>
	/// Redraws names and experience bars from the cached data without respawning models, for
	/// example after a level change. The pet branch has no else, so a missing pet leaves its label
	/// as it was.
	/// </summary>
	public void UpdateGrade()
	{
		if(CurrentCharacter != null && 
			CurrentCharacter.AttributeChar != null && 
			CurrentCharacter.ServerCharData != null)
		{
			string character_name = string.Empty;
			character_name = string.Format("{0}[ffff00]LV{1}[-]" ,CurrentCharacter.AttributeChar.Name,
			                                                      CurrentCharacter.AttributeChar.Level);
			Global.UISetLabelText(CharacterNameLabel, character_name);
			
			float rate = (float)CurrentCharacter.ServerCharData.RunePoint / (float)CurrentCharacter.AttributeChar.Upgrade_Point;
			Global.UISetProgress(CharExpProgressBar, rate, 0);
		}
		else
		{
			Global.UISetLabelText(CharacterNameLabel, string.Empty);
			Global.UISetProgress(CharExpProgressBar, 0, 0);
		}
		
		if(CurrentPet != null && 
			CurrentPet.AttributePet != null && 
			CurrentPet.ServerPetData != null)
		{
			string pet_name = string.Empty;
			pet_name = string.Format("{0}[ffff00]LV{1}[-]" ,CurrentPet.AttributePet.Name,
			 												CurrentPet.AttributePet.Level);
			Global.UISetLabelText(PetNameLabel, pet_name);
			
			float rate = (float)CurrentPet.ServerPetData.RunePoint/(float)CurrentPet.AttributePet.Upgrade_Point;
			Global.UISetProgress(PetExpProgressBar, rate, 0);
		}
	}
	
	public void SetTutorialButtonCheck()
	{
		// With neither tutorial active, every listed button except StoreButton is enabled and both
		// hints are hidden.
		if(!GameCharacterTutorial.Get.IsTutorial() && !GameWeaponTutorial.Get.IsTutorial())
		{
			if(CharacterButton != null) CharacterButton.enabled = true;
			if(CharacterNextButton != null) CharacterNextButton.enabled = true;
			if(PetButton != null) PetButton.enabled = true;
			if(PetNextButton != null) PetNextButton.enabled = true;
			if(SymbolButton != null) SymbolButton.enabled = true;
			if(WeaponButton != null) WeaponButton.enabled = true;
			if(PetBuyButton != null) PetBuyButton.enabled = true;
			if(CharacterUpgradeButton != null) CharacterUpgradeButton.enabled = true;
			if(PetUpgradeButton != null) PetUpgradeButton.enabled = true;
			
			NGUITools.SetActive(Tutorial_Char, false);
			NGUITools.SetActive(Tutorial_Weapon, false);
		}
		else
		{
			// During a tutorial, only the button for the current step, plus CharacterNextButton,
			// stays enabled, and that step's hint object is shown.
			if(GameCharacterTutorial.Get.TutorialState == eCharTutorialState.CHAR_UPGRADE_BUTTON)
			{
				if(CharacterUpgradeButton != null) CharacterUpgradeButton.enabled = true;
				NGUITools.SetActive(Tutorial_Char, true);
			}
			else
			{
				if(CharacterUpgradeButton != null) CharacterUpgradeButton.enabled = false;
				NGUITools.SetActive(Tutorial_Char, false);
			}
			
			if(GameWeaponTutorial.Get.TutorialState == eWeaponTutorialState.WEAPON_BUTTON)
			{
				if(WeaponButton != null) WeaponButton.enabled = true;
				NGUITools.SetActive(Tutorial_Weapon, true);
			}
			else
			{
				if(WeaponButton != null) WeaponButton.enabled = false;
				NGUITools.SetActive(Tutorial_Weapon, false);
			}
			
			if(CharacterNextButton != null) CharacterNextButton.enabled = true;
			if(PetButton != null) PetButton.enabled = false;
			if(PetNextButton != null) PetNextButton.enabled = false;
			if(SymbolButton != null) SymbolButton.enabled = false;
			if(PetBuyButton != null) PetBuyButton.enabled = false;
			if(CharacterButton != null) CharacterButton.enabled = false;
			if(PetUpgradeButton != null) PetUpgradeButton.enabled = false;
		}
	}
	
	/// <summary>
	/// Deactivates the panel only when the tween's direction is not Forward, which keeps it visible
	/// after a forward play.
	/// </summary>
	public void OnTween()
	{
		if(TweenScript == null) return;
		if(TweenScript.direction == AnimationOrTween.Direction.Forward)	return;
		
		if(gameObject != null)
		{		
			NGUITools.SetActive(gameObject, false);	
		}
	}
	
	/// <summary>
	/// NGUI tweeners stay enabled while running and disable themselves when finished, so the
	/// enabled flag serves as the playing state.
	/// </summary>
	public bool IsTweenPlay()
	{
		if(TweenScript == null) return false;
		if(TweenScript.enabled) return true;
		return false;
	}
}
