/*
 * Hosts a four-tab screen for characters, pets, symbols and weapons and shows one content panel at
 * a time. Awake caches the title labels, the tab and close buttons and the script on each panel.
 * Start then applies the stored SelectTab, whose value before any change is the enum's zero value.
 * Tab clicks route through OnChangeTab, which swaps each toggle's bg and check children and shows
 * the matching panel. SetTutorialButtonCheck locks navigation during a character or weapon
 * tutorial and passes the check on to the weapon screens. gameSystemOpenCheck hides tabs by stage
 * count.
 */
using UnityEngine;
using System.Collections.Generic;

public class UCharacterList : MonoBehaviour {

	public GameObject CharacterListSelectPanel = null;
	public GameObject PetListSelectPanel = null;
	public GameObject SymbolPanel = null;
	public GameObject WeaponPanel = null;

	public GameObject CharacterToggle = null;
	public GameObject PetToggle = null;
	public GameObject SymbolToggle = null;
	public GameObject WeaponToggle = null;

	public GameObject DrawPanel = null;

	/// <summary>
	/// OnChangeTab compares this value against loop indices, so the enum values are used as 0-based
	/// tab positions.
	/// </summary>
	private eCharacterListSelectTab SelectTab;

	private UIButton CloseButton = null;
	private UIButton CharacterToggleButton = null;
	private UIButton PetToggleButton = null;
	private UIButton SymbolToggleButton = null;
	private UIButton WeaponToggleButton = null;

	/// <summary>
	/// Other screens can read these panel scripts, but only Init assigns them; each one stays null
	/// when its panel field was not set.
	/// </summary>
	public UCharacterListSelect CharacterListSelectScript { get; private set; }
	public UPetListSelect PetListSelectScript { get; private set; }
	public USymbol SymbolScript { get; private set; }
	public UWeapon WeaponScript { get; private set; }

	// Use this for initialization
	void Awake () 
	{
		Init();
	}

	void Start () 
	{
		// Runs after Awake, so the buttons and panel scripts are cached before the first tab is
		// applied.
		OnChangeTab( SelectTab );
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Each toggle handler ignores a click on the tab already shown, so such a click does nothing.
	/// </summary>
	public void OnCharacterToggle()
	{
		if( SelectTab != eCharacterListSelectTab.SELECT_CHARACTER )
		{
			OnChangeTab( eCharacterListSelectTab.SELECT_CHARACTER );
		}
	}

	public void OnPetToggle()
	{
		if( SelectTab != eCharacterListSelectTab.SELECT_PET )
		{
			OnChangeTab( eCharacterListSelectTab.SELECT_PET );
		}
	}

	public void OnSymbolToggle()
	{
		if( SelectTab != eCharacterListSelectTab.SELECT_SYMBOL )
		{
			OnChangeTab( eCharacterListSelectTab.SELECT_SYMBOL );
		}
	}

	public void OnWeaponToggle()
	{
		if( SelectTab != eCharacterListSelectTab.SELECT_WEAPON )
		{
			OnChangeTab( eCharacterListSelectTab.SELECT_WEAPON );
		}
	}

	/// <summary>
	/// Activates this screen and shows the symbol panel together with DrawPanel, without changing
	/// SelectTab or the toggle visuals; OnDrawPanel2 does the same for the weapon panel.
	/// </summary>
	public void OnDrawPanel()
	{
		// 심볼 : 드로우 패널.

		NGUITools.SetActive(this.gameObject, true);
		NGUITools.SetActive(CharacterListSelectPanel, false);
		NGUITools.SetActive(PetListSelectPanel, false);
		NGUITools.SetActive(SymbolPanel, true);
		NGUITools.SetActive(WeaponPanel, false);
		NGUITools.SetActive(DrawPanel, true);
	}

	public void OnDrawPanel2()
	{
		// 무기 : 드로우 패널.

		NGUITools.SetActive(this.gameObject, true);
		NGUITools.SetActive(CharacterListSelectPanel, false);
		NGUITools.SetActive(PetListSelectPanel, false);
		NGUITools.SetActive(SymbolPanel, false);
		NGUITools.SetActive(WeaponPanel, true);
		NGUITools.SetActive(DrawPanel, true);
	}

	/// <summary>
	/// Sets SelectTab first, then walks indices 0 to 4 as tabs. The selected tab hides bg and shows
	/// check, and every other tab does the reverse. An index with no matching case leaves both
	/// objects null and is skipped, as is a toggle missing either child.
	/// </summary>
	public void OnChangeTab( eCharacterListSelectTab tab )
	{
		SelectTab = tab;

		for( int i = 0 ; i < 5 ; ++i )
		{
			GameObject bgObj = null;
			GameObject checkObj = null;

			switch( (eCharacterListSelectTab)i )
			{
			case eCharacterListSelectTab.SELECT_CHARACTER:
				bgObj = Global.FindChild( CharacterToggle , "bg");
				checkObj = Global.FindChild( CharacterToggle , "check");

				break;

			case eCharacterListSelectTab.SELECT_PET:
				bgObj = Global.FindChild( PetToggle , "bg");
				checkObj = Global.FindChild( PetToggle , "check");
				break;

			case eCharacterListSelectTab.SELECT_SYMBOL:
				bgObj = Global.FindChild( SymbolToggle , "bg");
				checkObj = Global.FindChild( SymbolToggle , "check");
				break;

			case eCharacterListSelectTab.SELECT_WEAPON:
				bgObj = Global.FindChild( WeaponToggle , "bg");
				checkObj = Global.FindChild( WeaponToggle , "check");
				break;
			}

			if( bgObj != null && checkObj != null )
			{
				// Example: with SelectTab at SELECT_PET, only the index equal to that value's
				// integer gets its check shown.
				if( (int)(SelectTab) == i )
				{
					NGUITools.SetActive( bgObj , false );
					NGUITools.SetActive( checkObj , true );
				}
				else
				{
					NGUITools.SetActive( bgObj , true );
					NGUITools.SetActive( checkObj , false );
				}
			}
		}

		// A value outside these four cases leaves the panels as they were.
		switch( SelectTab )
		{
		case eCharacterListSelectTab.SELECT_CHARACTER:
			NGUITools.SetActive(CharacterListSelectPanel, true);
			NGUITools.SetActive(PetListSelectPanel, false);
			NGUITools.SetActive(SymbolPanel, false);
			NGUITools.SetActive(WeaponPanel, false);
			break;
		case eCharacterListSelectTab.SELECT_PET:
			NGUITools.SetActive(CharacterListSelectPanel, false);
			NGUITools.SetActive(PetListSelectPanel, true);
			NGUITools.SetActive(SymbolPanel, false);
			NGUITools.SetActive(WeaponPanel, false);
			break;
		case eCharacterListSelectTab.SELECT_SYMBOL:
			NGUITools.SetActive(CharacterListSelectPanel, false);
			NGUITools.SetActive(PetListSelectPanel, false);
			NGUITools.SetActive(SymbolPanel, true);
			NGUITools.SetActive(WeaponPanel, false);
			break;
		case eCharacterListSelectTab.SELECT_WEAPON:
			NGUITools.SetActive(CharacterListSelectPanel, false);
			NGUITools.SetActive(PetListSelectPanel, false);
			NGUITools.SetActive(SymbolPanel, false);
			NGUITools.SetActive(WeaponPanel, true);
			break;
		}
	}

	private void Init()
	{
		// The checked and unchecked title labels of a tab get the same table string, so the title
		// reads the same in either toggle state.
		UILabel[] uilabels = this.GetComponentsInChildren<UILabel>( true );

		for(int i = 0; i < uilabels.Length; i++)
		{
			if(uilabels[i].name.Equals("CharacterUncheckTitleLabel") == true)
			{
				uilabels[i].text = Global.GetUITableString(Type_UIText.CHAR_TITLE_01);
			}
			else if(uilabels[i].name.Equals("CharacterCheckTitelLabel") == true)
			{
				uilabels[i].text = Global.GetUITableString(Type_UIText.CHAR_TITLE_01);
			}
			else if(uilabels[i].name.Equals("PetUncheckTitleLabel") == true)
			{
				uilabels[i].text = Global.GetUITableString(Type_UIText.PET_TITLE_01);
			}
			else if(uilabels[i].name.Equals("PetCheckTitleLabel") == true)
			{
				uilabels[i].text = Global.GetUITableString(Type_UIText.PET_TITLE_01);
			}
			else if(uilabels[i].name.Equals("SymbolUncheckTitleLabel") == true)
			{
				uilabels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TITLE_01);
			}
			else if(uilabels[i].name.Equals("SymbolCheckTitleLabel") == true)
			{
				uilabels[i].text = Global.GetUITableString(Type_UIText.ARTIFACT_TITLE_01);
			}
			else if(uilabels[i].name.Equals("WeaponUncheckTitleLabel") == true)
			{
				uilabels[i].text = Global.GetUITableString(Type_UIText.WEAPON_TITLE_01);
			}
			else if(uilabels[i].name.Equals("WeaponCheckTitleLabel") == true)
			{
				uilabels[i].text = Global.GetUITableString(Type_UIText.WEAPON_TITLE_01);
			}
			else if(uilabels[i].name.Equals("EquipButtonLabel") == true)
			{
				uilabels[i].text = Global.GetUITableString(Type_UIText.WEAPON_BUTTON_02);
			}
		}

		// Buttons are matched by object name and kept for SetTutorialButtonCheck; a name not found
		// leaves its field null.
		UIButton[] uibuttons = this.GetComponentsInChildren<UIButton>(true);

		for(int i = 0; i < uibuttons.Length; i++)
		{
			if(uibuttons[i].name.Equals("CloseButton") == true)
			{
				CloseButton = uibuttons[i];
			}
			else if(uibuttons[i].name.Equals("CharacterToggle") == true)
			{
				CharacterToggleButton = uibuttons[i];
			}
			else if(uibuttons[i].name.Equals("PetToggle") == true)
			{
				PetToggleButton = uibuttons[i];
			}
			else if(uibuttons[i].name.Equals("SymbolToggle") == true)
			{
				SymbolToggleButton = uibuttons[i];
			}
			else if(uibuttons[i].name.Equals("WeaponToggle") == true)
			{
				WeaponToggleButton = uibuttons[i];
			}
		}

		if( CharacterListSelectPanel != null )
		{
			CharacterListSelectScript = CharacterListSelectPanel.GetComponent<UCharacterListSelect>();
		}
		
		if( PetListSelectPanel != null )
		{
			PetListSelectScript = PetListSelectPanel.GetComponent<UPetListSelect>();
		}
		
		if( SymbolPanel != null )
		{
			SymbolScript = SymbolPanel.GetComponent<USymbol>();
		}

		if( WeaponPanel != null )
		{
			WeaponScript = WeaponPanel.GetComponent<UWeapon>();
		}
		
		// Runs last because it needs the buttons and WeaponScript cached above.
		SetTutorialButtonCheck();
	}
	

	/// <summary>
	/// Hides the screen, then closes step 5 of the role level-up task. The analytics event is sent
	/// only when the weapon-refine task is exactly at its base step plus 8. That check reads
	/// currentID and currentStep before the refine task is closed at the same step.
	/// </summary>
	public void OnClose()
	{
		NGUITools.SetActive(this.gameObject, false);

		NewTask newtask = Global.GetNewTask();

		newtask.closeNewTask(NewTask.NT_ID_ROLE_UPLEVEL , 5 );

		// 분석 이벤트 :강화 취소
		if( newtask.currentID == NewTask.NT_ID_WEAPON_REFINE && newtask.currentStep == NewTask.NT_IDINDEX_WEAPON_REFINE + 8 )
		{
			Dictionary<string , object> dic = new Dictionary<string , object>();
			dic.Add("引导强化关闭按钮" , "强化关闭按钮");
			TalkingDataGA.OnEvent("引导" , dic);
		}

		newtask.closeNewTask(NewTask.NT_ID_WEAPON_REFINE , NewTask.NT_IDINDEX_WEAPON_REFINE + 8 );
	}

	public void SetTutorialButtonCheck()
	{
		// Either tutorial turns off all five cached UIButton components; otherwise all of them are
		// turned back on.
		if( GameWeaponTutorial.Get.IsTutorial() == true || GameCharacterTutorial.Get.IsTutorial() == true )
		{
			if( CloseButton != null )
			{
				CloseButton.enabled = false;
			}

			if( CharacterToggleButton != null )
			{
				CharacterToggleButton.enabled = false;
			}

			if( PetToggleButton != null )
			{
				PetToggleButton.enabled = false;
			}

			if( SymbolToggleButton != null )
			{
				SymbolToggleButton.enabled = false;
			}

			if( WeaponToggleButton != null )
			{
				WeaponToggleButton.enabled = false;
			}
		}
		else
		{
			if( CloseButton != null )
			{
				CloseButton.enabled = true;
			}

			if( CharacterToggleButton != null )
			{
				CharacterToggleButton.enabled = true;
			}

			if( PetToggleButton != null )
			{
				PetToggleButton.enabled = true;
			}

			if( SymbolToggleButton != null )
			{
				SymbolToggleButton.enabled = true;
			}

			if( WeaponToggleButton != null )
			{
				WeaponToggleButton.enabled = true;
			}
		}

		// The weapon screen and its equip, inventory and detail scripts then run their own checks,
		// each skipped when null.
		if( WeaponScript != null )
		{
			WeaponScript.SetTutorialButtonCheck();
		}

		if( WeaponScript != null && WeaponScript.WeaponEquipScript != null )
		{
			WeaponScript.WeaponEquipScript.SetTutorialButtonCheck();
		}

		if( WeaponScript != null && WeaponScript.WeaponInvenScript != null )
		{
			WeaponScript.WeaponInvenScript.SetTutorialButtonCheck();
		}

		if( WeaponScript != null && WeaponScript.WeaponDetailScript != null )
		{
			WeaponScript.WeaponDetailScript.SetTutorialButtonCheck();
		}
	}



	/// <summary>
	/// Uses the number of entries in the player's stage list as progress, hiding each tab while the
	/// count is below its open threshold. Example: with a threshold of 10, nine stages hide the tab
	/// and ten show it. The character tab is not touched here.
	/// </summary>
	public void gameSystemOpenCheck()
	{
		int stageCnt  = Global.PlayerInfo.StageList.Count;
		if (stageCnt < SceneLobby.weaponopenCount){
			NGUITools.SetActive(WeaponToggle, false);
		}else{
			NGUITools.SetActive(WeaponToggle, true);	
		}
		if (stageCnt < SceneLobby.petopenCount){
			NGUITools.SetActive(PetToggle, false);
		}else{
			NGUITools.SetActive(PetToggle, true);
		}
		if (stageCnt < SceneLobby.symbolopenCount){
			NGUITools.SetActive(SymbolToggle, false);
		}else{
			NGUITools.SetActive(SymbolToggle, true);
		}
	}


}
