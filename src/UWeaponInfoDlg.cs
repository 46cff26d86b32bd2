/*
 * Shows a weapon's stats in a detail dialog and, for weapons above grade 1, the stats of the same
 * WeaponSort one grade lower beside them. Awake caches the child labels and sprites by name and
 * localizes the fixed captions. Setinfo then fills the current and previous panels from attribute
 * rows and records whether closing should offer to equip the weapon. OnClose hides the dialog and,
 * in that mode, may ask the player and send an equip request through OnResultEquipMessage.
 * OnEnchantButton hands the same weapon to the lobby's enchant dialog. Setinfo must run before
 * either button handler, since both read the weapon it stores.
 */
using System.Linq;
using UnityEngine;

public class UWeaponInfoDlg : MonoBehaviour
{
    /// <summary>
    /// Shown by Setinfo only when a grade-one-lower row is found, and hidden for grade 1 weapons;
    /// its child labels are still cached by Init because the lookup includes inactive children.
    /// </summary>
    public GameObject PrevAbilityObject; //이전무기 Detail UI
    
    /// <summary>
    /// The value labels below stay null until Init finds a child with exactly the same name, and
    /// Global.UISetLabelText receives them as they are.
    /// </summary>
    private UILabel CurrentAbilityLabel; //공격력
    private UILabel CurrentGradeLevelLabel; //등급
    private UILabel CurrentSkillAttackLabel; //스킬공격력
    private UILabel CurrentLoadRateLabel; //LoadRate
    private UILabel CurrentCriticalLabel; //Critical
    private UILabel CurrentSpecialLabel; //특수창
    private UILabel CurrentAbilityDescLabel; //Desc
    
    private UILabel PrevAbilityLabel; //공격력
    private UILabel PrevGradeLevelLabel; //등급
    private UILabel PrevSkillAttackLabel; //스킬공격력
    private UILabel PrevLoadRateLabel; //LoadRate
    private UILabel PrevCriticalLabel; //Critical
    private UILabel PrevSpecialLabel; //특수창
    private UILabel PrevAbilityDescLabel; //Desc
    
    private UILabel WeaponEnchantTitleLabel; //무기강화명
    
    /// <summary>
    /// Found by name in Init and set from the attribute row's Icon_Name and IconBG_Name.
    /// </summary>
    private UISprite CurrentWeaponItemSprite;
    private UISprite PrevWeaponItemSprite; //변경전 무기
    private UISprite CurrentBGSprite;
    private UISprite PrevBGSprite;
    
    void Awake()
    {
        // Init runs in Awake so the cached references exist by the time Setinfo is called after
        // the object has been activated.
        Init();
    }
    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
    }
    
    private void Init()
    {
        // Passing true includes inactive children, so labels under a hidden PrevAbilityObject are
        // found as well. Each label is matched by its exact GameObject name: caption labels get
        // localized text once here, value labels are kept for Setinfo, and any other name is
        // ignored. If two children share a name, the later one in the array wins.
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < labels.Length; ++i)
        {
            switch (labels[i].name)
            {
                case "CurrentGradeDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_229);
                    break;
                case "CurrentSkillAttackDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_07);    
                    break;
                case "CurrentLoadRateDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_08);    
                    break;
                case "CurrentCriticalDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_09);    
                    break;
                case "CurrentSpecialDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_10);    
                    break;
                    
                case "PrevGradeDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_229);
                    break;
                case "PrevSkillAttackDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_07);    
                    break;
                case "PrevLoadRateDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_08);    
                    break;
                case "PrevCriticalDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_09);    
                    break;
                case "PrevSpecialDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_10);    
                    break;
                case "PrevLevelNotDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_43);    
                    break;
                case "OKButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.WEAPONMESSAGE_BUTTON_01);
                    break;
                case "EnchantWeaponDlgDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_79);    
                    break;

                case "CurrentAbilityLabel":
                    CurrentAbilityLabel = labels[i];
                    break;
                case "CurrentGradeLevelLabel":
                    CurrentGradeLevelLabel = labels[i];
                    break;
                case "CurrentSkillAttackLabel":
                    CurrentSkillAttackLabel = labels[i];
                    break;
                case "CurrentLoadRateLabel":
                    CurrentLoadRateLabel = labels[i];
                    break;
                case "CurrentCriticalLabel":
                    CurrentCriticalLabel = labels[i];
                    break;
                case "CurrentSpecialLabel":
                    CurrentSpecialLabel = labels[i];
                    break;
                case "CurrentAbilityDescLabel":
                    CurrentAbilityDescLabel = labels[i];
                    break;
                    
                case "PrevAbilityLabel":
                    PrevAbilityLabel = labels[i];
                    break;
                case "PrevGradeLevelLabel":
                    PrevGradeLevelLabel = labels[i];
                    break;
                case "PrevSkillAttackLabel":
                    PrevSkillAttackLabel = labels[i];
                    break;
                case "PrevLoadRateLabel":
                    PrevLoadRateLabel = labels[i];
                    break;
                case "PrevCriticalLabel":
                    PrevCriticalLabel = labels[i];
                    break;
                case "PrevSpecialLabel":
                    PrevSpecialLabel = labels[i];
                    break;
                case "PrevAbilityDescLabel":
                    PrevAbilityDescLabel = labels[i];
                    break;
                    
                case "WeaponEnchantTitleLabel":
                    WeaponEnchantTitleLabel = labels[i];
                    break;
            }
        }
        
        // Sprites use the same name matching, and only these four names are kept.
        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
        for (int i = 0; i < sprites.Length; ++i)
        {
            switch (sprites[i].name)
            {
                case "CurrentWeaponItemSprite":
                    CurrentWeaponItemSprite = sprites[i];
                    break;
                case "PrevWeaponItemSprite":
                    PrevWeaponItemSprite = sprites[i];
                    break;
                case "CurrentBGSprite":
                    CurrentBGSprite = sprites[i];
                    break;
                case "PrevBGSprite":
                    PrevBGSprite = sprites[i];
                    break;
            }
        }
    }
    
    /// <summary>
    /// Holds the weapon last passed to Setinfo; OnClose, OnResultEquipMessage and OnEnchantButton
    /// all read it.
    /// </summary>
    private ClientWeaponData CurrentWeaponData;
    
    /// <summary>
    /// True after Setinfo is called with EnabelEnchantButton false; only then does OnClose consider
    /// asking to equip the weapon.
    /// </summary>
    private bool ShowEquipMessageBox = false;
    
    //선택된 무기의 상세정보 표시 , EnabelEnchantButton -> TRUE 무기인벤에선
    public void Setinfo(ClientWeaponData weaponData, bool EnabelEnchantButton)
    {
        // The weapon is stored even when it is null; the null check below then skips every label
        // update, so the earlier text stays on screen.
        CurrentWeaponData = weaponData;
        
        if (CurrentWeaponData != null)
        {
            // The title template receives the weapon's NameKOR as its {0} argument.
            Global.UISetLabelText(WeaponEnchantTitleLabel, string.Format(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TITLE_02), CurrentWeaponData.AttributeWeapon.NameKOR));
    
            Global.UISetLabelText(CurrentAbilityLabel, CurrentWeaponData.AttributeWeapon.Basic_Damage.ToString());
            Global.UISetLabelText(CurrentGradeLevelLabel, string.Format(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_06), CurrentWeaponData.AttributeWeapon.Grade));
            Global.UISetLabelText(CurrentSkillAttackLabel, CurrentWeaponData.AttributeWeapon.Skill_Damage.ToString());
            Global.UISetLabelText(CurrentLoadRateLabel, CurrentWeaponData.AttributeWeapon.Reload_Time.ToString());
            
            // HeadShot_Bonus is divided by 100 for display, so 1500 becomes "15%" and 250 becomes
            // "2.5%".
            float result2 = (CurrentWeaponData.AttributeWeapon.HeadShot_Bonus / 100f);
            Global.UISetLabelText(CurrentCriticalLabel, result2.ToString() + "%");
            
            Global.UISetLabelText(CurrentSpecialLabel, CurrentWeaponData.AttributeWeapon.Specialty_Script);
            
            // The current and previous descriptions use different templates (TEXT_03 and TEXT_04),
            // each filled with its own grade.
            Global.UISetLabelText(CurrentAbilityDescLabel, string.Format(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_03), (CurrentWeaponData.AttributeWeapon.Grade)));
            Global.UISetSprite(CurrentWeaponItemSprite, CurrentWeaponData.AttributeWeapon.Icon_Name);
            Global.UISetSprite(CurrentBGSprite, CurrentWeaponData.AttributeWeapon.IconBG_Name);
            
            
            // Grade 1 has no lower grade, so the previous panel is hidden and its description
            // cleared. For higher grades, the row with the same WeaponSort and Grade minus one is
            // looked up; a grade 4 weapon looks up grade 3.
            if (CurrentWeaponData.AttributeWeapon.Grade > 1)
            {
                int prevGrade = CurrentWeaponData.AttributeWeapon.Grade - 1;
                DBC_Attribute_Weapon prevData =
                    DBC_Attribute_Weapon.First(d => d.WeaponSort == CurrentWeaponData.AttributeWeapon.WeaponSort && d.Grade == prevGrade);
                // When no row comes back, the previous panel keeps the state an earlier call left
                // it in.
                if (prevData != null)
                {
                    NGUITools.SetActive(PrevAbilityObject, true);
                    // Each previous-grade value uses the same formatting as its current-grade
                    // counterpart, so the two columns can be compared side by side.
                    Global.UISetLabelText(PrevAbilityLabel, prevData.Basic_Damage.ToString());
                    Global.UISetLabelText(PrevGradeLevelLabel, string.Format(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_06), prevData.Grade));
                    Global.UISetLabelText(PrevSkillAttackLabel, prevData.Skill_Damage.ToString());
                    Global.UISetLabelText(PrevLoadRateLabel, prevData.Reload_Time.ToString());
                    Global.UISetLabelText(PrevCriticalLabel, ((prevData.HeadShot_Bonus / 100f)).ToString() + "%");
                    Global.UISetLabelText(PrevSpecialLabel, prevData.Specialty_Script);
                    Global.UISetLabelText(PrevAbilityDescLabel, string.Format(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_04), prevData.Grade));
                    Global.UISetSprite(PrevWeaponItemSprite, prevData.Icon_Name);
                    Global.UISetSprite(PrevBGSprite, prevData.IconBG_Name);
                }
            }
            else
            {
                NGUITools.SetActive(PrevAbilityObject, false);
                Global.UISetLabelText(PrevAbilityDescLabel, string.Empty);
            }
        }

        // The flag is inverted here: true (enchanting allowed) turns the equip prompt off, and
        // false turns it on.
        if (EnabelEnchantButton == true)
        {
            ShowEquipMessageBox = false;   
        }
        else
        {
            ShowEquipMessageBox = true;   
        }
    }
    
    public void OnClose()
    {
        // The dialog is hidden first, so the message box below opens with this dialog already
        // closed.
        NGUITools.SetActive(gameObject, false);
       
        if (ShowEquipMessageBox && CurrentWeaponData != null)
        {
            // The owning character is found through the weapon's UsageClass. Its equipped weapon
            // is compared by ServerWeaponDetail.ID, and the prompt appears only when the shown
            // weapon is not the one already equipped.
            ClientCharacterData clientCharacterData =
                        Global.PlayerInfo.GetCharacterClass(CurrentWeaponData.AttributeWeapon.UsageClass);
            if (clientCharacterData != null
                && clientCharacterData.ServerCharData != null)
            {
                //계승되어 장착
                ClientWeaponData EquipWeapon =
                            Global.PlayerInfo.GetClientWeaponData(
                                clientCharacterData.ServerCharData.EquipWeaponDetail);


                if (CurrentWeaponData.ServerWeaponDetail.ID != EquipWeapon.ServerWeaponDetail.ID)
                {
                    //해당 캐릭터 OO으로 장비 사용중입니다 캐릭터 착용무기 해제
                    UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_44), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, OnResultEquipMessage);
                }
            }
        }
    }

    /// <summary>
    /// This is the callback for the OK/NO box. Only OK sends the equip request, using the player's
    /// EquipSelectCharacterDataID and the shown weapon's UID.
    /// </summary>
    private void OnResultEquipMessage(bool result)
    {
        if (result == true)
        {
            GameNetSendWrapperManager.Get.SendNewWeaponEquip(Global.PlayerInfo.EquipSelectCharacterDataID, CurrentWeaponData.ServerWeaponDetail.UID);        
        }
    }
    
    public void Reset()
    {
    }
	
	/// <summary>
	/// Grade 11 and above do nothing. Below that, the next-grade row with the same WeaponType must
	/// exist (grade 5 looks for grade 6). Only then is this dialog hidden and the lobby's enchant
	/// dialog activated and given the same weapon. CurrentWeaponData must already have been set by
	/// Setinfo.
	/// </summary>
	public void OnEnchantButton()
	{

        if (CurrentWeaponData.AttributeWeapon.Grade < 11)
        {
            int nextGrade = CurrentWeaponData.AttributeWeapon.Grade + 1;
            DBC_Attribute_Weapon nextData = DBC_Attribute_Weapon.First(d => d.WeaponType == CurrentWeaponData.AttributeWeapon.WeaponType && d.Grade == nextGrade);
            if (nextData != null)
            {
                NGUITools.SetActive(gameObject, false);
                SceneLobby sceneLobby = Global.GetLobbyScene();
                if (sceneLobby != null)
                {
                    NGUITools.SetActive(sceneLobby.WeaponEnchantDlg, true);
                    if (sceneLobby.WeaponEnchantDlgScript != null)
                    {
                        sceneLobby.WeaponEnchantDlgScript.SetEnchantWeapon(CurrentWeaponData);
                    }
                }
            }    
        }
	}
}
