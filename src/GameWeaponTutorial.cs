/*
 * Tracks a weapon enchant tutorial as a state value that OnTouch advances one step per touch. Each
 * step method sets the new state, hides the balloon panel and calls ButtonActive, so the lobby's
 * panels recheck which buttons the tutorial allows. NONE means no tutorial is running. Reset and
 * EndTutorial both return to NONE, and EndTutorial also clears PopupManager's busy flag so its
 * next pending popup can show.
 */
using UnityEngine;

public class GameWeaponTutorial : MonoBehaviour {

	public GameObject BalloonPanel;
	UILabel TutorialLabel;
	
	private static GameWeaponTutorial _instance = null;
	/// <summary>
	/// Lazily finds the scene object named GameWeaponTutorial; returns null while none exists.
	/// </summary>
	public static GameWeaponTutorial Get
	{
		get
		{
			if (null == _instance)
			{
				GameObject find_obj = GameObject.Find("GameWeaponTutorial");
				
				if (null != find_obj)
				{
					_instance = find_obj.GetComponent<GameWeaponTutorial>();
				}
			}
			return _instance;
		}
	}
	
	
	public eWeaponTutorialState TutorialState { get; set; }
	
	void Awake()
	{
	}
	
	void InitBalloon()
	{
		if(TutorialLabel == null)
			return;
	}
	/// <summary>
	/// Returns to NONE without the server tick and popup release that EndTutorial performs.
	/// </summary>
	public void Reset()
	{
		TutorialState = eWeaponTutorialState.NONE;
		NGUITools.SetActive(BalloonPanel, false);
		ButtonActive();
	}
	
	/// <summary>
	/// Any state other than NONE counts as a running tutorial.
	/// </summary>
	public bool IsTutorial()
	{
		if(TutorialState == eWeaponTutorialState.NONE)
		{
			return false;
		}
		return true;
	}
	
	public void StartTutorial()
	{
	}
	
	void BalloonWeaponButton()
	{
	}
	
	void WeaponButton()
	{
		TutorialState = eWeaponTutorialState.WEAPON_BUTTON;
		NGUITools.SetActive(BalloonPanel, false);
		ButtonActive();
	}
	
	void BalloonWeapon()
	{
	}
	
	void WeaponItemSelect()
	{
		TutorialState = eWeaponTutorialState.WEAPON_ITEM_SELECT;
		NGUITools.SetActive(BalloonPanel, false);
		ButtonActive();
		
		// Refreshes the weapon inventory grid so its items redraw under the new state. The refresh
		// is skipped when the lobby, its weapon panel or its inventory is missing.
		SceneLobby lobby_scene = Global.GetLobbyScene();

		if(lobby_scene != null
		   && lobby_scene.CharacterListPanelScript.WeaponScript != null
		   && lobby_scene.CharacterListPanelScript.WeaponScript.WeaponInvenScript != null)
		{
			lobby_scene.CharacterListPanelScript.WeaponScript.WeaponInvenScript.WeaponInvenListBox.GetGridHelper().RefreshAll();	
		}
	}
	
	/// <summary>
	/// Public, so this step can be entered directly as well as by a touch in WEAPON_ITEM_SELECT.
	/// </summary>
	public void WeaponEnchantButtonSelect()
	{
		TutorialState = eWeaponTutorialState.WEAPON_ENCHANT_BUTTON_SELECT;
		NGUITools.SetActive(BalloonPanel, false);
		ButtonActive();
		
		
		SceneLobby lobby_scene = Global.GetLobbyScene();
		
		if(lobby_scene != null
		   && lobby_scene.CharacterListPanelScript.WeaponScript != null
		   && lobby_scene.CharacterListPanelScript.WeaponScript.WeaponInvenScript != null)
		{
			lobby_scene.CharacterListPanelScript.WeaponScript.WeaponInvenScript.WeaponInvenListBox.GetGridHelper().RefreshAll();	
		}
	}
	
	void BalloonWeaponEnchantDlg()
	{
	}
	
	void StuffSlotSelect()
	{
		TutorialState = eWeaponTutorialState.WEAPON_STUFF_SLOT_SELECT;
		NGUITools.SetActive(BalloonPanel, false);
		ButtonActive();
	}
	
	void WeaponEnchantSelect()
	{
		TutorialState = eWeaponTutorialState.WEAPON_ENCHANT_SELECT;
		NGUITools.SetActive(BalloonPanel, false);
		ButtonActive();
	}
	
	void StuffSelect()
	{
		TutorialState = eWeaponTutorialState.WEAPON_STUFF_SELECT;
		NGUITools.SetActive(BalloonPanel, false);
		ButtonActive();
	}
	
	public void EndEnchantTutorial()
	{
	}
	
	public void EndTutorial()
	{
		TutorialState = eWeaponTutorialState.NONE;
		NGUITools.SetActive(BalloonPanel, false);
		ButtonActive();
		
		// Sends a tick to the server, then clears PopupManager's busy flag so the popup chain can
		// continue.
		GameNetSendWrapperManager.Get.SendTick();
		
		PopupManager.Get.PopupEventEnd();
	}
	
	public void OnTouch()
	{
		// While the character tutorial is running, a touch drops this tutorial to NONE instead of
		// advancing it.
		if ( GameCharacterTutorial.Get.IsTutorial() == true) 
		{
			TutorialState = eWeaponTutorialState.NONE;
			return;
		}
		
		if(TutorialState == eWeaponTutorialState.NONE)
		{
			return ;
		}
		
		// Each case maps the current state to its next step. A touch in WEAPON_ENCHANT_SELECT
		// leaves the state unchanged.
		switch(TutorialState)
		{
		case eWeaponTutorialState.BALLOON_START                : BalloonWeaponButton();          break;
		case eWeaponTutorialState.BALLOON_WEAPON_BUTTON        : WeaponButton();                 break;
		case eWeaponTutorialState.WEAPON_BUTTON                : BalloonWeapon();                break;
		case eWeaponTutorialState.BALLOON_WEAPON               : WeaponItemSelect();             break;
		case eWeaponTutorialState.WEAPON_ITEM_SELECT           : WeaponEnchantButtonSelect();    break;
		case eWeaponTutorialState.WEAPON_ENCHANT_BUTTON_SELECT : BalloonWeaponEnchantDlg();      break;
		case eWeaponTutorialState.BALLOON_WEAPON_ENCHANT_DLG   : StuffSlotSelect();              break;
		case eWeaponTutorialState.WEAPON_STUFF_SLOT_SELECT     : StuffSelect();                  break;
		case eWeaponTutorialState.WEAPON_STUFF_SELECT          : WeaponEnchantSelect();          break;
		case eWeaponTutorialState.WEAPON_ENCHANT_SELECT        : break;
		case eWeaponTutorialState.END_TUTORIAL                 : EndTutorial();                  break;
		}
	}

	/// <summary>
	/// Asks the lobby's character, list, enchant dialog and enchant list panels, plus the top info
	/// bar, to recheck their tutorial button states.
	/// </summary>
	public void ButtonActive()
	{
        SceneLobby l_Scene = Global.GetLobbyScene();

        if (l_Scene != null)
        {
            l_Scene.CharacterStatePanelScript.SetTutorialButtonCheck();
            l_Scene.CharacterListPanelScript.SetTutorialButtonCheck();
            l_Scene.WeaponEnchantDlgScript.SetTutorialButtonCheck();
            l_Scene.WeaponEnchantSelectListScript.SetTutorialButtonCheck();
        }

        SceneLobbyCommon lobby_common_scene = Global.GetLobbyCommonScene();

        if (lobby_common_scene != null && lobby_common_scene.TopInfoScript != null)
        {
            lobby_common_scene.TopInfoScript.SetTutorialButtonCheck();
        }
	}
}
