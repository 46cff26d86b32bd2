/*
 * Plays the level-up result popup for a character or a pet. Awake caches child labels, sprites and
 * scale tweens by object name. A caller fills them through SetInfoChar or SetInfoPet, and each of
 * those schedules the reveal steps with Invoke by method name so every part appears on a timer.
 * Update keeps spinning the loop sprite. OnCloseFrame closes the task step and removes the spawned
 * effect; when SetInfoChar was given an artifact, it also hands that artifact to the reward popup
 * and then clears it.
 */
using UnityEngine;
using System;
using Protocol;
using PacketStructures;
using PROTOCOL.GAME;

public class UCharacterLevelUpResult : MonoBehaviour
{
#region - instance var -
	/// <summary>
	/// Degrees per second for the loop sprite; at 72 one full turn takes 5 seconds (72 × 5 = 360).
	/// </summary>
	private float RotateSpeed = 72.0f;

	public GameObject LevelSprite;
	public GameObject LevelLabelObject;
	public GameObject AttributeChar;
	public GameObject AttributePet;
	public GameObject OKButton;
	public GameObject LoopSpriteObject;
	public GameObject Tutorial;
	public GameObject Effect;

	private UILabel LevelLabel = null;
	private UILabel CharHPLabel = null;
	private UILabel CharAttackLabel01 = null;
	private UILabel CharAttackLabel02 = null;
	private UILabel PetAttack = null;
	private UILabel PetOption = null;

	private UISprite CharSprite = null;
	private TweenScale LevelSpriteTween = null;
	private TweenScale LevelLabelTween = null;
	private TweenScale AttributeCharTween = null;
	private TweenScale AttributePetTween = null;

	private UISprite WeaponSprite02 = null;
	private UISprite WeaponSprite03 = null;

	private GameObject ShowEffectObject = null;

	/// <summary>
	/// Set only by SetInfoChar and consumed, then reset to null, by OnCloseFrame; while it is null
	/// no reward popup is shown on close.
	/// </summary>
	private Protocol.ArtifactData RewardArtifact;

#endregion

////////////////////////////////////////////////////////////////////////////////////////

	void Awake()
	{
		Init();
	}

	// Use this for initialization
	void Start () {
	
	}
	 
	/// <summary>
	/// Hides the animated parts on every activation, so each reuse of the popup starts blank before
	/// the Invoke timers reveal them again.
	/// </summary>
	void OnEnable()
	{
		NGUITools.SetActive(LevelSprite, false);
		NGUITools.SetActive(LevelLabelObject, false);
		NGUITools.SetActive(AttributeChar, false);
		NGUITools.SetActive(AttributePet, false);
		NGUITools.SetActive(OKButton, false);
	}

	void EffectUpdate()
	{
		if (null == LoopSpriteObject)
			return;

		// The angle is scaled by frame time, so the spin speed stays the same at any frame rate.
		LoopSpriteObject.transform.Rotate(0.0f, 0.0f, (-RotateSpeed * Time.deltaTime));
	}

	// Update is called once per frame
	void Update () {
		this.EffectUpdate();
	}

	void Init()
	{
		// Passing true includes inactive labels, so labels under hidden objects are still found.
		UILabel[] uilabels = this.GetComponentsInChildren<UILabel>(true);
		
		for(int i = 0; i < uilabels.Length; i++)
		{
			if(uilabels[i].name.Equals("OkLabel") == true)
			{
				uilabels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_142);	// 확인.
			}
			else if(uilabels[i].name.Equals("LevelLabel") == true)
			{
				LevelLabel = uilabels[i];
			}
			else if(uilabels[i].name.Equals("CharHPLabel") == true)
			{
				CharHPLabel = uilabels[i];
			}
			else if(uilabels[i].name.Equals("CharAttackLabel01") == true)
			{
				CharAttackLabel01 = uilabels[i];
			}
			else if(uilabels[i].name.Equals("CharAttackLabel02") == true)
			{
				CharAttackLabel02 = uilabels[i];
			}
			else if(uilabels[i].name.Equals("PetAttack") == true)
			{
				PetAttack = uilabels[i];
			}
			else if(uilabels[i].name.Equals("PetOption") == true)
			{
				PetOption = uilabels[i];
			}
		}
		
		// Without the true flag only children active at this moment are returned for sprites and
		// tweens.
		UISprite[] sprites = this.GetComponentsInChildren<UISprite>();
		
		for(int i = 0; i < sprites.Length; i++)
		{
			if(sprites[i].name.Equals("CharSprite") == true)
			{
				CharSprite = sprites[i];
			}
			else if(sprites[i].name.Equals("CharOptionSprite02") == true)
			{
				WeaponSprite02 = sprites[i];
			}
			else if(sprites[i].name.Equals("CharOptionSprite03") == true)
			{
				WeaponSprite03 = sprites[i];
			}
		}
		
		TweenScale[] tweens = this.GetComponentsInChildren<TweenScale>();
		
		for (int i = 0; i < tweens.Length; i++)
		{
			if(tweens[i].name.Equals("AttributeChar") == true)
			{
				AttributeCharTween = tweens[i];
			}
			else if(tweens[i].name.Equals("AttributePet") == true)
			{
				AttributePetTween = tweens[i];
			}
			else if(tweens[i].name.Equals("LevelLabel") == true)
			{
				LevelLabelTween = tweens[i];
			}
			else if(tweens[i].name.Equals("LevelSprite") == true)
			{
				LevelSpriteTween = tweens[i];
			}
		}
		
		// The parts are hidden only after the sprite and tween lookups above, since those searches
		// skip inactive children.
		NGUITools.SetActive(LevelSprite, false);
		NGUITools.SetActive(LevelLabelObject, false);
		NGUITools.SetActive(AttributeChar, false);
		NGUITools.SetActive(AttributePet, false);
		NGUITools.SetActive(OKButton, false);
		this.SetTutorialButtonCheck();
	}

	/// <summary>
	/// Fills the character stats, then schedules the reveal: sprite at 0.25 s, level label at 0.5
	/// s, stats at 1.0 s, effect at 1.5 s and OK button at 2.0 s. The timers and the sound still
	/// run when the character ID is not found, leaving the labels as they were.
	/// </summary>
	public void SetInfoChar(int charID, Protocol.ArtifactData rewardArtifact)
	{
		RewardArtifact = rewardArtifact;

		DBC_Attribute_Char charInfo = DBC_Attribute_Char.GetById(charID);
		
		if( charInfo != null )
		{
			Global.UISetLabelText(LevelLabel, charInfo.Level.ToString());
			Global.UISetSprite(CharSprite, charInfo.Icon_Name);

			// The weapon icon goes to the second option sprite and stays unchanged when the basic
			// weapon ID has no item entry.
			DBC_Item item = DBC_Item.GetById(charInfo.Client_BasicWeapon);
			
			if(item != null)
			{
				Global.UISetSprite(WeaponSprite02, item.Icon);
			}
			
			Global.UISetLabelText(CharHPLabel, string.Format( "HP {0}", charInfo.MaxHP ) ); 
			Global.UISetLabelText(CharAttackLabel01, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_03), charInfo.Damage));		// 공격력 :  
			Global.UISetLabelText(CharAttackLabel02, charInfo.Weapon_Script);
		}
		
		
		// Invoke finds these methods by their string names, so renaming any Show method silently
		// stops that step.
		Invoke("ShowLevelSprite", 0.25f);
		Invoke("ShowLevelLabel", 0.5f);
		Invoke("ShowAttributeChar", 1.0f);
		Invoke("ShowEffect", 1.5f);
		Invoke("ShowOKButton", 2.0f);

		GameSoundManager.Get.Play("UI_LevelUp" , false);
	}

	/// <summary>
	/// Pet counterpart of SetInfoChar with its own timings (0.5, 0.7, 0.9, 1.1 and 2.1 s); it
	/// reveals the pet attribute block instead of the character one and does not touch
	/// RewardArtifact.
	/// </summary>
	public void SetInfoPet(int petID)
	{
		DBC_Attribute_Pet petInfo = DBC_Attribute_Pet.GetById(petID);

		if( petInfo != null )
		{
			Global.UISetLabelText(LevelLabel, petInfo.Level.ToString());
			Global.UISetSprite(CharSprite, petInfo.Icon);
			Global.UISetLabelText(PetAttack, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_03), petInfo.Dmg));
			Global.UISetLabelText(PetOption, petInfo.Script_Shot);
		}
		
		
		Invoke("ShowLevelSprite", 0.5f);
		Invoke("ShowLevelLabel", 0.7f);
		Invoke("ShowAttributePet", 0.9f);
		Invoke("ShowEffect", 1.1f);
		Invoke("ShowOKButton", 2.1f);

		GameSoundManager.Get.Play("UI_LevelUp" , false);
	}

	public void Lobby_Role_UpLevel_Newtask_Step4()
	{
		SceneLobby lobby = Global.GetLobbyScene();
		if(lobby != null)
		{
			lobby.Role_UpLevel_Newtask_Step4();
		}
	}

	/// <summary>
	/// Closes step 3 of the role level-up task and queues lobby step 4 for 0.2 s later. It then
	/// hides the popup, advances the character tutorial when one is running and destroys the effect
	/// created by ShowEffect.
	/// </summary>
	public void OnCloseFrame()
	{
		NewTask newtask = Global.GetNewTask();
		newtask.closeNewTask(NewTask.NT_ID_ROLE_UPLEVEL , 3 );
		Invoke("Lobby_Role_UpLevel_Newtask_Step4" , .2f ); 

		NGUITools.SetActive(gameObject, false);
		if( GameCharacterTutorial.Get.IsTutorial() == true )
		{
			GameCharacterTutorial.Get.OnTouch();
		}

		if (ShowEffectObject != null)
			Destroy(ShowEffectObject);

		if (RewardArtifact != null)
		{
			RewardItem reward = new RewardItem();
			reward.RewardType = ItemRewardType.MaxLevel;
			reward.RewardArtifactData = RewardArtifact;

			if (Global.FinishRewards == null)
				Global.FinishRewards = new System.Collections.Generic.List<RewardItem>();

			if (Global.Reward == null)
			{
				SceneLobby lobby = Global.GetLobbyScene();
				if (null != lobby)
					Global.InitRewardUI(lobby.RewardPanel);
			}

			// The finish list is emptied first, so the popup receives only this one max-level
			// artifact reward.
			Global.FinishRewards.Clear();
			Global.FinishRewards.Add(reward);
			PopupManager.Get.ShowPopup();
		}

		// Cleared so that closing again does not queue the same reward twice.
		RewardArtifact = null;
	}

	public void SetTutorialButtonCheck()
	{
		if( GameCharacterTutorial.Get.IsTutorial() == true )
		{
			NGUITools.SetActive(Tutorial, true);
		}
		else
		{
			NGUITools.SetActive(Tutorial, false);
		}
	}

	/// <summary>
	/// Each Show method activates its object, rewinds the scale tween to its start and plays it; it
	/// needs the tween found in Init.
	/// </summary>
	private void ShowLevelSprite()
	{
		NGUITools.SetActive(LevelSprite, true);
		LevelSpriteTween.ResetToBeginning();
		LevelSpriteTween.Toggle();
	}

	private void ShowLevelLabel()
	{
		NGUITools.SetActive(LevelLabelObject, true);
		LevelLabelTween.ResetToBeginning();
		LevelLabelTween.Toggle();
	}

	private void ShowAttributeChar()
	{
		NGUITools.SetActive(AttributeChar, true);
		AttributeCharTween.ResetToBeginning();
		AttributeCharTween.Toggle();
	}

	private void ShowAttributePet()
	{
		NGUITools.SetActive(AttributePet, true);
		AttributePetTween.ResetToBeginning();
		AttributePetTween.Toggle();
	}

	private void ShowEffect()
	{
		// The instance is kept so OnCloseFrame can destroy it.
		ShowEffectObject = NGUITools.AddChild(this.gameObject, Effect);
	}

	private void ShowOKButton()
	{
		NGUITools.SetActive(OKButton, true);
	}
}
