/*
 * Drives a Unity NGUI panel that shows the weapon equipped by the currently selected character and
 * lets the player switch characters. Init runs from Awake and binds child widgets by GameObject
 * name; Start and OnEnable then call SetInfo, which resolves the selected character and its weapon
 * through Global.PlayerInfo, fills the stat labels and upgrade bar, and finishes with
 * SetCharacterInfo for the name, portrait and background. The left, right and per-character
 * buttons write a new EquipSelectCharacterDataID into Global.PlayerInfo and redraw through the
 * same two methods. The selection is read from and written to Global.PlayerInfo, not kept here, so
 * other code reading it sees each change.
 */
using GameStructType;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Widget fields are private and filled by name lookup in Init, so renaming a child GameObject in
/// the prefab silently leaves the matching field null.
/// </summary>
public class UWeaponEquip : MonoBehaviour
{
	/// <summary>
	/// Set in the inspector; Init takes its UWeapon component, and if it is unset OnSelectSlot
	/// stops after closing the task marker.
	/// </summary>
	public GameObject WeaponPanel;
	/// <summary>
	/// Shown when a weapon is displayed and hidden for the empty slot, by both SetInfo and
	/// Property.
	/// </summary>
	public GameObject GradeObject;
	/// <summary>
	/// Overlay that SetTutorialButtonCheck shows only during the WEAPON_ITEM_SELECT tutorial step.
	/// </summary>
	public GameObject Tutorial;

	/// <summary>
	/// Stays null when WeaponPanel is unset or has no UWeapon component.
	/// </summary>
	private UWeapon WeaponScript = null;

	/// <summary>
	/// All sprite fields stay null if no child has the matching name; RankSprite and the six
	/// Victoriabg sprites are used without null checks, so the hierarchy must contain them.
	/// </summary>
	private UISprite EquipSlot = null;
	private UISprite EquipItemSprite = null;
	private UISprite CharSprite = null;
	/// <summary>
	/// Six background sprites; SetCharacterInfo and the per-character buttons leave at most one of
	/// them active.
	/// </summary>
	private UISprite Victoriabg1 = null;
	private UISprite Victoriabg2 = null;
	private UISprite Victoriabg3 = null;
	private UISprite Victoriabg4 = null;
	private UISprite Victoriabg5 = null;
	private UISprite Victoriabg6 = null;
	private UISprite RankSprite = null;

	private UILabel EnchantStepLabel = null;
	private UILabel EquipGradeLabel = null;
	private UILabel EquipNameLabel = null;
	private UILabel CriticalLabel = null;
	private UILabel LoadRateLabel = null;
	private UILabel NormalAttackLabel = null;
	private UILabel SkillAttackLabel = null;
	private UILabel GradeLabel = null;

	private UILabel WeaponOptionLabel = null;
	private UILabel OopsScoreProgressBarDescLabel = null;
	private UISlider GradeProgressBar = null;

	private UILabel CharNameLabel = null;

	private UIButton LeftButton = null;
	private UIButton RightButton = null;

	/// <summary>
	/// Set by every SetCharacterInfo call, including to null for an unknown ID;
	/// OnAdvancedWeaponRecall reads its AttributeChar without a check.
	/// </summary>
	private ClientCharacterData currentChacterData;

	List<GameObject> GradeSprite = new List<GameObject>();
	/// <summary>
	/// Written only by SetInfo: the equipped weapon of the selected character, or null when there
	/// is no character or server data.
	/// </summary>
	public ClientWeaponData EquipWeaponData
	{
		get;
		set;
	}

	// Use this for initialization
	void Awake()
	{
		// Awake runs before OnEnable and Start on the same object, so the widget fields are bound
		// before the first SetInfo.
		Init();
	}

	// Update is called once per frame
	void Update()
	{

	}

	void Init()
	{
		// Passing true includes inactive children, so widgets hidden at this moment are still
		// found; when two children share a name, the later one in the array wins.
		UISprite[] temps = GetComponentsInChildren<UISprite>(true);
		for (int i = 0; i < temps.Length; ++i)
		{
			switch (temps[i].name)
			{
			case "EquipSlot":
				EquipSlot = temps[i];
				break;
			case "EquipItemSprite":
				EquipItemSprite = temps[i];
				break;
			case "CharSprite":
				CharSprite = temps[i];
				break;

			case "Victoriabg1":
				Victoriabg1 = temps[i];
				break;
			case "Victoriabg2":
				Victoriabg2 = temps[i];
				break;
			case "Victoriabg3":
				Victoriabg3 = temps[i];
				break;
			case "Victoriabg4":
				Victoriabg4 = temps[i];
				break;
			case "Victoriabg5":
				Victoriabg5 = temps[i];
				break;
			case "Victoriabg6":
				Victoriabg6 = temps[i];
				break;
                case "RankSprite":
                RankSprite = temps[i];
                break;
			}
		}

		// The Desc labels only receive localized captions here and are not kept; the others are
		// stored for later updates.
		UILabel[] temps2 = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < temps2.Length; ++i)
		{
			switch (temps2[i].name)
			{
			case "EquipInfoDescLabel":
				temps2[i].text = Global.GetUITableString(Type_UIText.WEAPON_TEXT_04);
				break;
			case "CriticalDescLabel":
				temps2[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_09);
				break;
			case "LoadRateDescLabel":
				temps2[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_08);
				break;
			case "NormalAttackDescLabel":
				temps2[i].text = Global.GetUITableString(Type_UIText.WEAPON_TEXT_07);
				break;
			case "SkillAttackDescLabel":
				temps2[i].text = Global.GetUITableString(Type_UIText.WEAPON_TEXT_06);
				break;

			case "EnchantStepLabel":
				EnchantStepLabel = temps2[i];
				break;
			case "EquipGradeLabel":
				EquipGradeLabel = temps2[i];
				break;
			case "EquipNameLabel":
				EquipNameLabel = temps2[i];
				break;
			case "CriticalLabel":
				CriticalLabel = temps2[i];
				break;
			case "LoadRateLabel":
				LoadRateLabel = temps2[i];
				break;
			case "NormalAttackLabel":
				NormalAttackLabel = temps2[i];
				break;
			case "SkillAttackLabel":
				SkillAttackLabel = temps2[i];
				break;
			case "CharNameLabel":
				CharNameLabel = temps2[i];
				break;
			case "GradeLabel":
				GradeLabel = temps2[i];
				break;
			case "WeaponOptionLabel":
				WeaponOptionLabel = temps2[i];
				break;
			case "OopsScoreProgressBarDescLabel":
				OopsScoreProgressBarDescLabel = temps2[i];
				break;
			}
		}

		UISlider[] temps4 = GetComponentsInChildren<UISlider>(true);
		for (int i = 0; i < temps4.Length; ++i)
		{
			switch (temps4[i].name)
			{
			case "GradeProgressBar":
				GradeProgressBar = temps4[i];
				break;
			default:
				break;
			}
		}


		UIButton[] temps3 = GetComponentsInChildren<UIButton>(true);
		for (int i = 0; i < temps3.Length; ++i)
		{
			switch (temps3[i].name)
			{
			case "LeftButton":
				LeftButton = temps3[i];
				break;
			case "RightButton":
				RightButton = temps3[i];
				break;
			}
		}

		// Unity's overloaded bool test also treats a destroyed object as missing.
		if (WeaponPanel)
		{
			WeaponScript = WeaponPanel.GetComponent<UWeapon>();
		}

		// Runs once at initialization; nothing in this component re-applies it when the tutorial
		// state changes later.
		SetTutorialButtonCheck();
	}

	/// <summary>
	/// Converts a weapon grade into the numeral shown on GradeLabel; any value outside Star_1 to
	/// Star_10, including the 0 passed for an empty slot, clears the label.
	/// </summary>
	void GradeOption(Int32 Grade)
	{
		switch ((Type_WeaponGrade)Grade)
		{
		case Type_WeaponGrade.Star_1:
			Global.UISetLabelText(this.GradeLabel, "1");
			break;
		case Type_WeaponGrade.Star_2:
			Global.UISetLabelText(this.GradeLabel, "2");
			break;
		case Type_WeaponGrade.Star_3:
			Global.UISetLabelText(this.GradeLabel, "3");
			break;
		case Type_WeaponGrade.Star_4:
			Global.UISetLabelText(this.GradeLabel, "4");
			break;
		case Type_WeaponGrade.Star_5:
			Global.UISetLabelText(this.GradeLabel, "5");
			break;
		case Type_WeaponGrade.Star_6:
			Global.UISetLabelText(this.GradeLabel, "6");
			break;
		case Type_WeaponGrade.Star_7:
			Global.UISetLabelText(this.GradeLabel, "7");
			break;
		case Type_WeaponGrade.Star_8:
			Global.UISetLabelText(this.GradeLabel, "8");
			break;
		case Type_WeaponGrade.Star_9:
			Global.UISetLabelText(this.GradeLabel, "9");
			break;
		case Type_WeaponGrade.Star_10:
			Global.UISetLabelText(this.GradeLabel, "10");
			break;
		default:
			Global.UISetLabelText(this.GradeLabel, string.Empty);
			break;
		}
	}

	/// <summary>
	/// Start and OnEnable both call SetInfo, so on first activation it runs twice; each run
	/// overwrites the same widgets, so the result is the same.
	/// </summary>
	void Start()
	{
		SetInfo();
	}

	void OnEnable()
	{
		SetInfo();
	}

	/// <summary>
	/// Rebuilds the whole panel from Global.PlayerInfo: picks the weapon, tints the portrait, fills
	/// either real stats or zero placeholders, then refreshes the character part.
	/// </summary>
	public void SetInfo()
	{
		// A missing character or missing ServerCharData is treated the same as having no weapon.
		ClientCharacterData card = Global.PlayerInfo.GetClientCharacterDataID(Global.PlayerInfo.EquipSelectCharacterDataID);
		if (card != null && card.ServerCharData != null)
		{
			EquipWeaponData = Global.PlayerInfo.GetClientWeaponData(card.ServerCharData.EquipWeaponDetail);
		}
		else
		{
			EquipWeaponData = null;
		}

		// Full white shows the portrait normally; black with full alpha turns it into a silhouette
		// when there is no character data.
		if (card != null && card.ServerCharData != null)
		{
			if (CharSprite != null)
			{
				CharSprite.color = new Color(1f, 1f, 1f, 1f);
			}
		}
		else
		{
			if (CharSprite != null)
			{
				CharSprite.color = new Color(0f, 0f, 0f, 1f);
			}
		}

		if (EquipWeaponData != null)
		{
			// RankSprite is dereferenced directly here, so a missing RankSprite child throws.
			NGUITools.SetActive(RankSprite.gameObject, true);

			string iconImage = EquipWeaponData.AttributeWeapon.IconBG_Name;
			// Each background name maps to the rank sprite one letter higher (D to C, C to B, B to
			// A, A to S), and F stays F; any other name leaves the sprite from the previous
			// display.
			switch (iconImage)
			{
			case "Artifact_BG_D":
				Global.UISetSprite(RankSprite, "Artifact_C");
				break;
			case "Artifact_BG_C":
				Global.UISetSprite(RankSprite, "Artifact_B");
				break;
			case "Artifact_BG_B":
				Global.UISetSprite(RankSprite, "Artifact_A");
				break;
			case "Artifact_BG_A":
                                Global.UISetSprite(RankSprite, "Artifact_S");
				break;
			case "Artifact_BG_F":
				Global.UISetSprite(RankSprite, "Artifact_F");
				break;
			}

			Global.UISetSprite(EquipSlot, EquipWeaponData.AttributeWeapon.IconBG_Name);
			Global.UISetSprite(EquipItemSprite, EquipWeaponData.AttributeWeapon.Icon_Name);

			// The localized format string receives the grade as its {0} argument.
			Global.UISetLabelText(EnchantStepLabel, String.Format(Global.GetUITableString(Type_UIText.WEAPON_TEXT_05), EquipWeaponData.AttributeWeapon.Grade));

			// If the rank or weapon row is not found, the label keeps whatever text it showed
			// before.
			DBC_Type_WeaponRank average = DBC_Type_WeaponRank.GetById(EquipWeaponData.AttributeWeapon.RankType);
			if (average != null)
			{
				Global.UISetLabelText(EquipGradeLabel, String.Format(Global.GetUITableString(Type_UIText.WEAPON_TEXT_03), average.Name));
			}

			DBC_Type_Weapon weapon = DBC_Type_Weapon.GetById(EquipWeaponData.AttributeWeapon.WeaponSort);
			if (weapon != null)
				Global.UISetLabelText(EquipNameLabel, weapon.Name);

			// The stored value is divided by 1000 for display, so 1500 shows as 1.5.
			float LoadRateValue = EquipWeaponData.AttributeWeapon.Reload_Time / 1000.0f;

			Global.UISetLabelText(NormalAttackLabel, EquipWeaponData.AttributeWeapon.Basic_Damage.ToString());
            UnityEngine.Debug.Log("%" + EquipWeaponData.AttributeWeapon.HeadShot_Bonus);
			// Divided by 100 before the percent sign, so 2550 displays as "25.5%".
			Global.UISetLabelText(CriticalLabel, (EquipWeaponData.AttributeWeapon.HeadShot_Bonus / 100.0f).ToString() + "%");
			Global.UISetLabelText(LoadRateLabel, LoadRateValue.ToString());
			Global.UISetLabelText(SkillAttackLabel, EquipWeaponData.AttributeWeapon.Skill_Damage.ToString());
			Global.UISetLabelText(WeaponOptionLabel, EquipWeaponData.AttributeWeapon.Specialty_Script);

			NGUITools.SetActive(GradeObject, true);
			GradeOption(EquipWeaponData.AttributeWeapon.Grade);

			// Only ServerWeaponDetail can still be null at this point; without it the bar and its
			// label keep their previous values.
			if (EquipWeaponData != null && EquipWeaponData.ServerWeaponDetail != null && EquipWeaponData.AttributeWeapon != null)
			{
                // Grade 10 is treated as the cap: the bar is full and the label reads "MAX" rather
                // than points.
                if (EquipWeaponData.AttributeWeapon.Grade == 10)
                {
                    string oopsExpText = "MAX";
                    Global.UISetProgress(GradeProgressBar, 1.0f, 0);
                    Global.UISetLabelText(OopsScoreProgressBarDescLabel, oopsExpText);

                }
                else
                {
                    // The float cast makes this a fractional division: 30 points against 120
                    // needed gives 0.25 and the label "30/120".
                    float oopsProgressValue = (float)EquipWeaponData.ServerWeaponDetail.Point / EquipWeaponData.AttributeWeapon.Powerup_Exp;
                    // The bar is capped at full, but the label still shows the raw numbers, so 150
                    // against 120 shows a full bar with "150/120"; a requirement of 0 with
                    // positive points gives infinity, which this also caps to 1.
                    if (oopsProgressValue > 1.0f)
                        oopsProgressValue = 1.0f;

                    string oopsExpText = string.Format("{0}/{1}", EquipWeaponData.ServerWeaponDetail.Point, EquipWeaponData.AttributeWeapon.Powerup_Exp);

                    Global.UISetProgress(GradeProgressBar, oopsProgressValue, 0);
                    Global.UISetLabelText(OopsScoreProgressBarDescLabel, oopsExpText);
                }
			}
		}
		else
		{
			// Empty-slot placeholders: no rank sprite, the empty slot sprite, "0" for every stat,
			// a zero bar with "0/0", the grade object hidden and the option text cleared.
			NGUITools.SetActive(RankSprite.gameObject, false);
			Global.UISetSprite(EquipSlot, "Artifact_Empty");
			Global.UISetSprite(EquipItemSprite, string.Empty);

			Global.UISetLabelText(EnchantStepLabel, String.Format(Global.GetUITableString(Type_UIText.WEAPON_TEXT_05), 0));
			Global.UISetLabelText(EquipGradeLabel, String.Format(Global.GetUITableString(Type_UIText.WEAPON_TEXT_03), 0));
			Global.UISetLabelText(EquipNameLabel, "0");
			Global.UISetLabelText(NormalAttackLabel, "0");
			Global.UISetLabelText(CriticalLabel, "0%");
			Global.UISetLabelText(LoadRateLabel, "0");
			Global.UISetLabelText(SkillAttackLabel, "0");

			Global.UISetProgress(GradeProgressBar, 0, 0);

			string oopsExpText = string.Format("{0}/{1}", 0, 0);

			Global.UISetLabelText(OopsScoreProgressBarDescLabel, oopsExpText);

			NGUITools.SetActive(GradeObject, false);
			GradeOption(0);
			Global.UISetLabelText(WeaponOptionLabel, string.Empty);
		}

		// Runs even when no character was found; SetCharacterInfo then only records the null and
		// changes nothing on screen.
		SetCharacterInfo(Global.PlayerInfo.EquipSelectCharacterDataID, Global.PlayerInfo.EquipSelectClass);
	}

	/// <summary>
	/// Fills the same weapon widgets as SetInfo, but for a caller-supplied weapon; the parameter
	/// hides the EquipWeaponData property, so the property, the portrait and the character widgets
	/// are left unchanged.
	/// </summary>
	public void Property(ClientWeaponData EquipWeaponData)
	{
		if (EquipWeaponData != null)
		{
			NGUITools.SetActive(RankSprite.gameObject, true);
			string iconImage = EquipWeaponData.AttributeWeapon.IconBG_Name;
			switch (iconImage)
			{
			case "Artifact_BG_D":
				Global.UISetSprite(RankSprite, "Artifact_C");
				break;
			case "Artifact_BG_C":
				Global.UISetSprite(RankSprite, "Artifact_B");
				break; 
			case "Artifact_BG_B":
				Global.UISetSprite(RankSprite, "Artifact_A");
				break;
			case "Artifact_BG_A":
				Global.UISetSprite(RankSprite, "Artifact_S");
				break;
			case "Artifact_BG_F":
				Global.UISetSprite(RankSprite, "Artifact_F");
				break;
			}


			Global.UISetSprite(EquipSlot, EquipWeaponData.AttributeWeapon.IconBG_Name);
			Global.UISetSprite(EquipItemSprite, EquipWeaponData.AttributeWeapon.Icon_Name);

			Global.UISetLabelText(EnchantStepLabel, String.Format(Global.GetUITableString(Type_UIText.WEAPON_TEXT_05), EquipWeaponData.AttributeWeapon.Grade));

			DBC_Type_WeaponRank average = DBC_Type_WeaponRank.GetById(EquipWeaponData.AttributeWeapon.RankType);
			if (average != null)
			{
				Global.UISetLabelText(EquipGradeLabel, String.Format(Global.GetUITableString(Type_UIText.WEAPON_TEXT_03), average.Name));
			}

			DBC_Type_Weapon weapon = DBC_Type_Weapon.GetById(EquipWeaponData.AttributeWeapon.WeaponSort);
			if (weapon != null)
				Global.UISetLabelText(EquipNameLabel, weapon.Name);

			float LoadRateValue = EquipWeaponData.AttributeWeapon.Reload_Time / 1000.0f;

			Global.UISetLabelText(NormalAttackLabel, EquipWeaponData.AttributeWeapon.Basic_Damage.ToString());
			Global.UISetLabelText(CriticalLabel, (EquipWeaponData.AttributeWeapon.HeadShot_Bonus / 100.0f).ToString()+"%");
			Global.UISetLabelText(LoadRateLabel, LoadRateValue.ToString());
			Global.UISetLabelText(SkillAttackLabel, EquipWeaponData.AttributeWeapon.Skill_Damage.ToString());
			Global.UISetLabelText(WeaponOptionLabel, EquipWeaponData.AttributeWeapon.Specialty_Script);
			NGUITools.SetActive(GradeObject, true);
			GradeOption(EquipWeaponData.AttributeWeapon.Grade);

			// As in SetInfo, a weapon without ServerWeaponDetail leaves the bar and its label as
			// they were.
			if (EquipWeaponData != null && EquipWeaponData.ServerWeaponDetail != null && EquipWeaponData.AttributeWeapon != null)
			{
                if (EquipWeaponData.AttributeWeapon.Grade == 10)
                {
                    string oopsExpText = "MAX";
                    Global.UISetProgress(GradeProgressBar, 1.0f, 0);
                    Global.UISetLabelText(OopsScoreProgressBarDescLabel, oopsExpText);
                }
                else
                {
                    float oopsProgressValue = (float)EquipWeaponData.ServerWeaponDetail.Point / EquipWeaponData.AttributeWeapon.Powerup_Exp;
                    if (oopsProgressValue > 1.0f)
                        oopsProgressValue = 1.0f;

                    string oopsExpText = string.Format("{0}/{1}", EquipWeaponData.ServerWeaponDetail.Point, EquipWeaponData.AttributeWeapon.Powerup_Exp);

                    Global.UISetProgress(GradeProgressBar, oopsProgressValue, 0);
                    Global.UISetLabelText(OopsScoreProgressBarDescLabel, oopsExpText);
                }
			}
		}
		else
		{
			// Unlike the empty branch in SetInfo, this one leaves WeaponOptionLabel with its
			// previous text.
			NGUITools.SetActive(RankSprite.gameObject, false);
			Global.UISetSprite(EquipSlot, "Artifact_Empty");
			Global.UISetSprite(EquipItemSprite, string.Empty);

			Global.UISetLabelText(EnchantStepLabel, String.Format(Global.GetUITableString(Type_UIText.WEAPON_TEXT_05), 0));
			Global.UISetLabelText(EquipGradeLabel, String.Format(Global.GetUITableString(Type_UIText.WEAPON_TEXT_03), 0));
			Global.UISetLabelText(EquipNameLabel, "0");
			Global.UISetLabelText(NormalAttackLabel, "0");
			Global.UISetLabelText(CriticalLabel, "0%");
			Global.UISetLabelText(LoadRateLabel, "0");
			Global.UISetLabelText(SkillAttackLabel, "0");

			Global.UISetProgress(GradeProgressBar, 0, 0);

			string oopsExpText = string.Format("{0}/{1}", 0, 0);

			Global.UISetLabelText(OopsScoreProgressBarDescLabel, oopsExpText);

			NGUITools.SetActive(GradeObject, false);
			GradeOption(0);
		}
	}

	/// <summary>
	/// Handles a tap on the equipped slot: closes the refine new-task marker, clears any earlier
	/// inventory selection, then opens the info popup for the equipped weapon next to the slot.
	/// </summary>
	public void OnSelectSlot()
	{
		// The task marker is closed before the WeaponScript check, so it is cleared even when no
		// weapon panel is wired.
		NewTask nt = Global.GetNewTask();
		nt.closeNewTask(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 1);

		if (WeaponScript == null) return;
		if (WeaponScript.WeaponInvenScript != null)
		{
			// 재선택의 경우에, 이전 정보를 초기화 한다.
			// 리셋을 해야 이전에 선택된 정보가 초기화 된다.
			WeaponScript.WeaponInvenScript.Reset();
		}


		ClientCharacterData card = Global.PlayerInfo.GetClientCharacterDataID(Global.PlayerInfo.EquipSelectCharacterDataID);
		if (card != null && card.ServerCharData != null)
		{
			// May be null when nothing is equipped; it is passed on as-is.
			ClientWeaponData weapon = Global.PlayerInfo.GetClientWeaponData(card.ServerCharData.EquipWeaponDetail);		// 캐릭터 착용중인 무기

			// The popup anchor is the slot's world position shifted 0.85 units to the right.
			Vector3 vTargetPos = (EquipSlot.gameObject.transform.position + new Vector3(0.85f, 0.0f, 0.0f));

			WeaponScript.SelectWeaponInfo(weapon, vTargetPos);
		}

		// During the item-select tutorial step, a tap on the slot also moves the tutorial on to
		// the enchant button.
		if(GameWeaponTutorial.Get.TutorialState == eWeaponTutorialState.WEAPON_ITEM_SELECT)
		{
			GameWeaponTutorial.Get.WeaponEnchantButtonSelect();
		}


		
	}

	void MsgResultChangeWeapon(bool result)
	{
		if (result == true)
		{
		}
	}

	/// <summary>
	/// Unity also calls a method with this name in the editor when the component is added or reset;
	/// the body does nothing in either case.
	/// </summary>
	public void Reset()
	{
	}

	// 캐릭터
	public void SetCharacterInfo(int id, int classChar)
	{
		// Stored even when null; OnAdvancedWeaponRecall relies on this field to know the current
		// character's weapon type.
		currentChacterData = Global.PlayerInfo.GetClientCharacterDataID(id);
	
		ClientCharacterData clientCard = Global.PlayerInfo.GetClientCharacterDataID(id);
		if (clientCard != null)
		{
			string szName = string.Empty;
			// Label text has the form "character name:weapon name".
			szName = string.Format("{0}:{1}", clientCard.AttributeChar.Name, clientCard.AttributeChar.Weapon_Name);

			Global.UISetLabelText(CharNameLabel, szName);


			// All six backgrounds are hidden first, so a character whose icon matches none of the
			// cases ends with no background shown.
			NGUITools.SetActive(Victoriabg1.gameObject, false);
			NGUITools.SetActive(Victoriabg2.gameObject, false);
			NGUITools.SetActive(Victoriabg3.gameObject, false);
			NGUITools.SetActive(Victoriabg4.gameObject, false);
			NGUITools.SetActive(Victoriabg5.gameObject, false);
			NGUITools.SetActive(Victoriabg6.gameObject, false);
			switch (clientCard.AttributeChar.Icon_Name)
			{
			case "Shop_Ch_01":
				NGUITools.SetActive(Victoriabg4.gameObject, true);
				break;
			case "Shop_Ch_09":
				NGUITools.SetActive(Victoriabg6.gameObject, true);
				break;
			case "Shop_Ch_02":
				NGUITools.SetActive(Victoriabg1.gameObject, true);
				break;
			case "Shop_Ch_03":
				NGUITools.SetActive(Victoriabg2.gameObject, true);
				break;

			case "Shop_Ch_07":
				NGUITools.SetActive(Victoriabg3.gameObject, true);
				break;
			case "Shop_Ch_08":
				NGUITools.SetActive(Victoriabg5.gameObject, true);
				break;
			}

			// The portrait uses the character icon name directly as its sprite name.
			Global.UISetSprite(CharSprite, clientCard.AttributeChar.Icon_Name);


			SceneLobby sceneLobby = Global.GetLobbyScene();
			// CharacterListPanelScript.WeaponScript itself is read without a null check; only its
			// WeaponInvenScript is tested.
			if (sceneLobby != null && sceneLobby.CharacterListPanelScript != null)
			{
				UnityEngine.Debug.Log("sceneLobby.CharacterListPanelScript.WeaponScript=" + sceneLobby.CharacterListPanelScript.WeaponScript);

				if (sceneLobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript != null)
				{
					// 옮겨지는 아이템을 0 번 페이지로 고정
					sceneLobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript.WeaponInvenListBox.ChangeItemPosition(0, Global.PlayerInfo.GetWeaponInvenPageCount());
					// After the item is repositioned, the grid is refreshed so the list shows the
					// new order.
					sceneLobby.CharacterListPanelScript.WeaponScript.WeaponInvenScript.WeaponInvenListBox.GetGridHelper().RefreshAll();
				}
			}
		}
	}

	/// <summary>
	/// Scans the character list from the end for the selected ID and selects the previous entry,
	/// wrapping around: with three characters and the selection at index 0, index 2 becomes
	/// selected. If the selected ID is not in the list, nothing changes.
	/// </summary>
	public void OnLeftButton()
	{
		for (int i = Global.PlayerInfo.ClientCharacterList.Count - 1; i >= 0; --i)
		{
			if (Global.PlayerInfo.EquipSelectCharacterDataID == Global.PlayerInfo.ClientCharacterList[i].AttributeChar.ID)
			{
				if (0 <= i - 1)
				{
					ClientCharacterData card = Global.PlayerInfo.ClientCharacterList[i - 1];
					if (card != null)
					{
						Global.PlayerInfo.EquipSelectCharacterDataID = card.AttributeChar.ID;
						Global.PlayerInfo.SetEquipSelectClass(card.AttributeChar.Class);

						SetCharacterInfo(Global.PlayerInfo.EquipSelectCharacterDataID, Global.PlayerInfo.EquipSelectClass);
						// SetInfo calls SetCharacterInfo again at its end, so the character part
						// is drawn twice per press.
						SetInfo();
					}
					break;
				}
				else
				{
					ClientCharacterData card = Global.PlayerInfo.ClientCharacterList[Global.PlayerInfo.ClientCharacterList.Count - 1];
					if (card != null)
					{
						Global.PlayerInfo.EquipSelectCharacterDataID = card.AttributeChar.ID;
						Global.PlayerInfo.SetEquipSelectClass(card.AttributeChar.Class);

						SetCharacterInfo(Global.PlayerInfo.EquipSelectCharacterDataID, Global.PlayerInfo.EquipSelectClass);
						SetInfo();
					}
					break;
				}
			}
		}
	}
	/// <summary>
	/// Same as OnLeftButton in the forward direction with wrap-around: with three characters, index
	/// 2 moves to index 0. This path has no null check on the chosen entry.
	/// </summary>
	public void OnRightButton()
	{
		for (int i = 0; i < Global.PlayerInfo.ClientCharacterList.Count; ++i)
		{
			if (Global.PlayerInfo.EquipSelectCharacterDataID == Global.PlayerInfo.ClientCharacterList[i].AttributeChar.ID)
			{
				if (Global.PlayerInfo.ClientCharacterList.Count > i + 1)
				{
					ClientCharacterData card = Global.PlayerInfo.ClientCharacterList[i + 1];
					Global.PlayerInfo.EquipSelectCharacterDataID = card.AttributeChar.ID;
					Global.PlayerInfo.SetEquipSelectClass(card.AttributeChar.Class);

					SetCharacterInfo(Global.PlayerInfo.EquipSelectCharacterDataID, Global.PlayerInfo.EquipSelectClass);
					SetInfo();
					break;
				}
				else
				{
					ClientCharacterData card = Global.PlayerInfo.ClientCharacterList[0];
					Global.PlayerInfo.EquipSelectCharacterDataID = card.AttributeChar.ID;
					Global.PlayerInfo.SetEquipSelectClass(card.AttributeChar.Class);

					SetCharacterInfo(Global.PlayerInfo.EquipSelectCharacterDataID, Global.PlayerInfo.EquipSelectClass);
					SetInfo();
					break;
				}
			}
		}
	}


	/// <summary>
	/// Each of these six handlers shows one background directly and then selects a character by a
	/// fixed name string; if that name is found, SetCharacterInfo replaces the background with the
	/// one chosen by the character's icon, and if not, the background set here remains.
	/// </summary>
	public void OnVictoriaButton()
	{
		NGUITools.SetActive(Victoriabg1.gameObject, true);
		NGUITools.SetActive(Victoriabg2.gameObject, false);
		NGUITools.SetActive(Victoriabg3.gameObject, false);
		NGUITools.SetActive(Victoriabg4.gameObject, false);
		NGUITools.SetActive(Victoriabg5.gameObject, false);
		NGUITools.SetActive(Victoriabg6.gameObject, false);
		Arsenal("维多利亚");
	}
	public void OnFanButton()
	{
		NGUITools.SetActive(Victoriabg1.gameObject, false);
		NGUITools.SetActive(Victoriabg2.gameObject, true);
		NGUITools.SetActive(Victoriabg3.gameObject, false);
		NGUITools.SetActive(Victoriabg4.gameObject, false);
		NGUITools.SetActive(Victoriabg5.gameObject, false);
		NGUITools.SetActive(Victoriabg6.gameObject, false);
		Arsenal("范海辛");
	}
	public void OnBaiLongButton()
	{
		NGUITools.SetActive(Victoriabg1.gameObject, false);
		NGUITools.SetActive(Victoriabg2.gameObject, false);
		NGUITools.SetActive(Victoriabg3.gameObject, true);
		NGUITools.SetActive(Victoriabg4.gameObject, false);
		NGUITools.SetActive(Victoriabg5.gameObject, false);
		NGUITools.SetActive(Victoriabg6.gameObject, false);
		Arsenal("白龙");
	}
	public void OnAriButton()
	{
		NGUITools.SetActive(Victoriabg1.gameObject, false);
		NGUITools.SetActive(Victoriabg2.gameObject, false);
		NGUITools.SetActive(Victoriabg3.gameObject, false);
		NGUITools.SetActive(Victoriabg4.gameObject, true);
		NGUITools.SetActive(Victoriabg5.gameObject, false);
		NGUITools.SetActive(Victoriabg6.gameObject, false);
		Arsenal("但丁");
	}
	public void OnDanteButton()
	{
		NGUITools.SetActive(Victoriabg1.gameObject, false);
		NGUITools.SetActive(Victoriabg2.gameObject, false);
		NGUITools.SetActive(Victoriabg3.gameObject, false);
		NGUITools.SetActive(Victoriabg4.gameObject, false);
		NGUITools.SetActive(Victoriabg5.gameObject, true);
		NGUITools.SetActive(Victoriabg6.gameObject, false);
		Arsenal("爱丽");
	}
	public void OnTriButton()
	{
		NGUITools.SetActive(Victoriabg1.gameObject, false);
		NGUITools.SetActive(Victoriabg2.gameObject, false);
		NGUITools.SetActive(Victoriabg3.gameObject, false);
		NGUITools.SetActive(Victoriabg4.gameObject, false);
		NGUITools.SetActive(Victoriabg5.gameObject, false);
		NGUITools.SetActive(Victoriabg6.gameObject, true);
		Arsenal("三藏");
	}


	/// <summary>
	/// Selects the first character whose AttributeChar.Name exactly equals the given string and
	/// redraws the panel; with no match, the selection and the display stay as they were.
	/// </summary>
	public void Arsenal(string name)
	{
		for (int i = 0; i < Global.PlayerInfo.ClientCharacterList.Count; ++i)
		{
			if (name == Global.PlayerInfo.ClientCharacterList[i].AttributeChar.Name)
			{
				ClientCharacterData card = Global.PlayerInfo.ClientCharacterList[i];
				Global.PlayerInfo.EquipSelectCharacterDataID = card.AttributeChar.ID;
				Global.PlayerInfo.SetEquipSelectClass(card.AttributeChar.Class);

				SetCharacterInfo(Global.PlayerInfo.EquipSelectCharacterDataID, Global.PlayerInfo.EquipSelectClass);
				SetInfo();
				break;
			}


		}
	}

	/// <summary>
	/// Button and overlay state depends only on the tutorial: the arrows are disabled and the
	/// overlay shown only during the WEAPON_ITEM_SELECT step; otherwise the arrows are enabled and
	/// the overlay is hidden.
	/// </summary>
	public void SetTutorialButtonCheck()
	{
		if (GameWeaponTutorial.Get.IsTutorial() == false)
		{
			if (LeftButton != null)
			{
				// This turns the UIButton component on or off, not the GameObject, so the button
				// stays visible while it is disabled.
				LeftButton.enabled = true;
			}
			if (RightButton != null)
			{
				RightButton.enabled = true;
			}

			NGUITools.SetActive(Tutorial, false);
		}
		else
		{
			if (GameWeaponTutorial.Get.TutorialState == eWeaponTutorialState.WEAPON_ITEM_SELECT)
			{
				if (LeftButton != null)
				{
					LeftButton.enabled = false;
				}
				if (RightButton != null)
				{
					RightButton.enabled = false;
				}

				NGUITools.SetActive(Tutorial, true);
			}
			else
			{
				if (LeftButton != null)
				{
					LeftButton.enabled = true;
				}
				if (RightButton != null)
				{
					RightButton.enabled = true;
				}
				NGUITools.SetActive(Tutorial, false);
			}
		}
	}

	/// <summary>
	/// Runs the advanced weapon draw: it uses price row 10 when the player holds at least one
	/// RareWeaponTicket and row 9 otherwise, checks that the player can pay, opens the result
	/// dialog, sends the buy request for the current character's weapon type, and records an
	/// analytics event.
	/// </summary>
	public void OnAdvancedWeaponRecall()
	{
		DBC_Lottery_Price ticket = null;
		if (Global.PlayerInfo.UserInfoData.RareWeaponTicket > 0)
		{
			ticket = DBC_Lottery_Price.GetById(10);
		}
		else
		{
			ticket = DBC_Lottery_Price.GetById(9);
		}

		if (ticket != null)
		{
			// The price row's PriceType names the item being spent; IsBuyItem compares the
			// player's holdings of it with the row's Price.
			DBC_Item item = DBC_Item.GetById(ticket.PriceType);
			if (item != null)
			{
				if (Global.IsBuyItem(item, ticket.Price))
				{
					SceneLobby sceneLobby = Global.GetLobbyScene();
					if (sceneLobby != null)
					{
						NGUITools.SetActive(sceneLobby.WeaponRecallResultDlg, true);
						if (sceneLobby.WeaponRecallResultDlgScript != null)
						{

							sceneLobby.WeaponRecallResultDlgScript.SetInfo(eWeaponRecallType.TYPE_ADVANCEDSYMBOLRECALL);
							// currentChacterData must have been set by SetCharacterInfo to a found
							// character, or this line throws.
							DBC_Type_WeaponType weaponType = DBC_Type_WeaponType.GetById(currentChacterData.AttributeChar.WeaponType);


							// The ticket count is read again here, so the row ID sent matches the
							// row priced above unless the count changes in between.
							if (Global.PlayerInfo.UserInfoData.RareWeaponTicket > 0)
							{
								GameNetSendWrapperManager.Get.SendBuyNewWeapon(weaponType.ID, 10);
							}
							else
							{
								GameNetSendWrapperManager.Get.SendBuyNewWeapon(weaponType.ID, 9);
							}
						}
					}

                    // The event is recorded whenever the purchase check passes, with the price
                    // item ID and the current weapon count as its two parameters.
                    Dictionary<string, object> eventParam = new Dictionary<string, object>();
                    eventParam.Add("钻石抽武器", item.ID);
                    eventParam.Add("当前的武器数量", Global.PlayerInfo.WeaponInfoData.WeaponDataList.Count);
                    TalkingDataGA.OnEvent("抽武器", eventParam);
				}
				else
				{
					// When the player cannot pay, the shortage message for the price item is shown
					// instead, and no dialog or request is sent.
					Global.ItemLackMessageBox(item);
				}
			}
		}

	}
}
