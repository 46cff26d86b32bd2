/*
 * Shows one weapon's stats in a detail panel and handles that panel's equip, info, enchant and
 * close buttons. Awake runs Init, which finds child labels, buttons and the slider by GameObject
 * name, so SetInfo and the button handlers can use the cached references later. SetInfo stores the
 * chosen weapon in SelectWeaponInvenData and compares each stat against the weapon the selected
 * character has equipped. The button handlers read that stored weapon, hide this panel, and then
 * either send an equip request or open the lobby's info or enchant dialog. A weapon tutorial
 * decides whether the panel can close and which buttons respond.
 */
using System;
using UnityEngine;

public class UWeaponDetail : MonoBehaviour {
    /// <summary>
    /// Shown only while the tutorial is at its enchant-button step, as set by
    /// SetTutorialButtonCheck.
    /// </summary>
    public GameObject Tutorial;
    /// <summary>
    /// Hidden by Init and then shown or hidden by SetInfo, depending on whether the weapon's Grade
    /// has reached 10.
    /// </summary>
    public GameObject EnchantButtonObject;

    /// <summary>
    /// These references are found by name in Init, so any of them stays null if no child has the
    /// matching name.
    /// </summary>
    private UILabel AddDamageLabel;
    private UILabel StuffDescLabel;
    private UILabel GradeLabel;
    private UILabel NameLabel;
    private UILabel CriticalLabel;
    private UILabel LoadRateLabel;
    private UILabel NormalAttackLabel;
    private UILabel SkillAttackLabel;
    private UILabel OopsScoreProgressBarDescLabel;
    private UISlider GradeProgressBar;
    private UIButton EnchantButton;
    private UIButton EquipButton;

    /// <summary>
    /// Set by SetInfo and read by every button handler, so a handler acts on whatever weapon
    /// SetInfo was given last.
    /// </summary>
    public ClientWeaponData SelectWeaponInvenData { get; set; }

    private void Awake() {
        Init();
    }

    // Use this for initialization
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
    }

    void Init() {
        // Passing true also finds labels on inactive children, so the lookup works while parts of
        // the panel are hidden.
        UILabel[] Labels = GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < Labels.Length; ++i) {
            // Labels that never change get localized text once here, and labels that SetInfo fills
            // in are stored in fields. If two children share a name, the last one found wins.
            switch (Labels[i].name) {
                case "EnchantLabel":
                    Labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_49);
                    break;
                case "EquipLabel":
                    Labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_50);
                    break;
                case "CriticalDescLabel":
                    Labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_51);
                    break;
                case "LoadRateDescLabel":
                    Labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_52);
                    break;
                case "NormalAttackDescLabel":
                    Labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_53);
                    break;
                case "SkillAttackDescLabel":
                    Labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_54);
                    break;
                case "AddDamageLabel":
                    AddDamageLabel = Labels[i];
                    break;
                case "StuffDescLabel":
                    StuffDescLabel = Labels[i];
                    break;
                case "GradeLabel":
                    GradeLabel = Labels[i];
                    break;
                case "NameLabel":
                    NameLabel = Labels[i];
                    break;
                case "CriticalLabel":
                    CriticalLabel = Labels[i];
                    break;
                case "LoadRateLabel":
                    LoadRateLabel = Labels[i];
                    break;
                case "NormalAttackLabel":
                    NormalAttackLabel = Labels[i];
                    break;
                case "SkillAttackLabel":
                    SkillAttackLabel = Labels[i];
                    break;
                case "OopsScoreProgressBarDescLabel":
                    OopsScoreProgressBarDescLabel = Labels[i];
                    break;
            }
        }
        UIButton[] uibuttons = GetComponentsInChildren<UIButton>(true);
        for (int i = 0; i < uibuttons.Length; ++i) {
            switch (uibuttons[i].name) {
                case "EnchantButton":
                    EnchantButton = uibuttons[i];
                    break;
                case "EquipButton":
                    EquipButton = uibuttons[i];
                    break;
                default:
                    break;
            }
        }
        UISlider[] uisliders = GetComponentsInChildren<UISlider>(true);
        for (int i = 0; i < uisliders.Length; ++i) {
            switch (uisliders[i].name) {
                case "GradeProgressBar":
                    GradeProgressBar = uisliders[i];
                    break;
                default:
                    break;
            }
        }
        // The enchant button starts hidden until SetInfo decides, from the weapon's grade, whether
        // to show it.
        NGUITools.SetActive(EnchantButtonObject, false);
    }
    /// <summary>
    /// Fills every stat label for the given weapon. If the selected character has a weapon
    /// equipped, each stat also shows a colored difference. A null weapon clears
    /// SelectWeaponInvenData and returns without touching the labels, so they keep showing the
    /// previous weapon.
    /// </summary>
    public void SetInfo(ClientWeaponData weapon, Vector3 postion) {
        SelectWeaponInvenData = weapon;
        if (SelectWeaponInvenData == null) {
            return;
        }
        if (postion.x > 1.2f) {
            postion.x -= 1.7f;
        }

        Vector3 TouchWorldPos = new Vector3(postion.x, gameObject.transform.position.y, gameObject.transform.position.z);
        ClientWeaponData ClientWeaponData = null;
        // The weapon to compare against is the one the currently selected character has equipped.
        // It stays null when the character, its server data, or the equipped weapon cannot be
        // found.
        ClientCharacterData baseCharacterData = Global.PlayerInfo.GetClientCharacterDataID(Global.PlayerInfo.EquipSelectCharacterDataID);
        if (baseCharacterData != null && baseCharacterData.ServerCharData != null) {
            ClientWeaponData = Global.PlayerInfo.GetClientWeaponData(baseCharacterData.ServerCharData.EquipWeaponDetail);
        }
        var weaponLv1Data = DBC_Type_Weapon.GetById(SelectWeaponInvenData.AttributeWeapon.WeaponSort);
        if (weaponLv1Data != null) {
            Global.UISetLabelText(NameLabel, weaponLv1Data.Name);
        }
        DBC_Type_WeaponRank DBC_TypeWeaponRank = DBC_Type_WeaponRank.GetById(SelectWeaponInvenData.AttributeWeapon.RankType);
        DBC_Type_WeaponGrade DBC_TypeWeaponGrade = DBC_Type_WeaponGrade.GetById(SelectWeaponInvenData.AttributeWeapon.Grade);       
        // The grade line is written only when both the rank and the grade rows exist. Otherwise
        // the label keeps its old text.
        if (DBC_TypeWeaponRank != null && DBC_TypeWeaponGrade != null) {
            Global.UISetLabelText(GradeLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_55), DBC_TypeWeaponRank.Name, DBC_TypeWeaponGrade.Name));
        }

        DBC_Type_Entity type_entity = DBC_Type_Entity.GetById(SelectWeaponInvenData.AttributeWeapon.BonusAttackType);
        if (type_entity != null) {
            // An entity ID of 0 means there is no bonus attack, so the label is cleared in the
            // same way as when the row is missing.
            if (type_entity.ID == 0) {
                Global.UISetLabelText(AddDamageLabel, string.Empty);
            } else {
                Global.UISetLabelText(AddDamageLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_56), type_entity.Name, SelectWeaponInvenData.AttributeWeapon.BonusAttackValue));
            }
        } else {
            Global.UISetLabelText(AddDamageLabel, string.Empty);
        }

        // The material line is cleared when the material ID has no item row, so a stale value from
        // an earlier weapon is not left on screen.
        DBC_Item dbcItem = DBC_Item.GetById(SelectWeaponInvenData.AttributeWeapon.Power_Material_ID);
        if (dbcItem != null) {
            Global.UISetLabelText(StuffDescLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_57), dbcItem.Item_Name, SelectWeaponInvenData.AttributeWeapon.Powerup_Material_Count));
        } else {
            Global.UISetLabelText(StuffDescLabel, string.Empty);
        }
        float Point = 0;
        if (ClientWeaponData != null) {
            // The difference is selected minus equipped. Positive values are drawn green with a
            // plus sign, and negative ones red, where the minus sign comes from the value itself.
            // For example, 120 against 100 shows "120(+20)", and 90 against 100 shows "90(-10)".
            // NGUI reads [rrggbb] as a color and [-] as the end of it.
            int diff = SelectWeaponInvenData.AttributeWeapon.Basic_Damage - ClientWeaponData.AttributeWeapon.Basic_Damage;
            if (diff > 0) {
                Global.UISetLabelText(NormalAttackLabel, string.Format("{0}[00ff00](+{1})[-]", SelectWeaponInvenData.AttributeWeapon.Basic_Damage, diff));
            } else if (diff == 0) {
                Global.UISetLabelText(NormalAttackLabel, string.Format("{0}", SelectWeaponInvenData.AttributeWeapon.Basic_Damage));
            } else {
                Global.UISetLabelText(NormalAttackLabel, string.Format("{0}[ff0000]({1})[-]", SelectWeaponInvenData.AttributeWeapon.Basic_Damage, diff));
            }
            // HeadShot_Bonus is divided by 100 to get a percentage. If the selected weapon has
            // 1500 and the equipped one has 1250, the label shows "15%(+2.50)", with the
            // difference kept to two decimals.
            Point = SelectWeaponInvenData.AttributeWeapon.HeadShot_Bonus - ClientWeaponData.AttributeWeapon.HeadShot_Bonus;
            if (Point > 0) {
                Global.UISetLabelText(CriticalLabel, string.Format("{0}%[00ff00](+{1:0.00})[-]", SelectWeaponInvenData.AttributeWeapon.HeadShot_Bonus / 100.0f, Point / 100f));
            } else if (Point == 0) {
                Global.UISetLabelText(CriticalLabel, string.Format("{0}%", SelectWeaponInvenData.AttributeWeapon.HeadShot_Bonus / 100.0f));
            } else {
                Global.UISetLabelText(CriticalLabel, string.Format("{0}%[ff0000]({1:0.00})[-]", SelectWeaponInvenData.AttributeWeapon.HeadShot_Bonus / 100.0f, Point / 100f));
            }

            // The colors are reversed here compared with the other stats. A larger Reload_Time is
            // drawn red and a smaller one green. Both values are divided by 1000, so 2500 against
            // 2000 shows "2.5(+0.5)" in red.
            diff = SelectWeaponInvenData.AttributeWeapon.Reload_Time - ClientWeaponData.AttributeWeapon.Reload_Time;
            if (diff > 0) {
                Global.UISetLabelText(LoadRateLabel, string.Format("{0}[ff0000](+{1})[-]", SelectWeaponInvenData.AttributeWeapon.Reload_Time / 1000.0f, diff / 1000.0f));
            } else if (diff == 0) {
                Global.UISetLabelText(LoadRateLabel, string.Format("{0}", SelectWeaponInvenData.AttributeWeapon.Reload_Time / 1000.0f));
            } else {
                Global.UISetLabelText(LoadRateLabel, string.Format("{0}[00ff00]({1})[-]", SelectWeaponInvenData.AttributeWeapon.Reload_Time / 1000.0f, diff / 1000.0f));
            }

            diff = SelectWeaponInvenData.AttributeWeapon.Skill_Damage - ClientWeaponData.AttributeWeapon.Skill_Damage;
            if (diff > 0) {
                Global.UISetLabelText(SkillAttackLabel, string.Format("{0}[00ff00](+{1})[-]", SelectWeaponInvenData.AttributeWeapon.Skill_Damage, diff));
            } else if (diff == 0) {
                Global.UISetLabelText(SkillAttackLabel, string.Format("{0}", SelectWeaponInvenData.AttributeWeapon.Skill_Damage));
            } else {
                Global.UISetLabelText(SkillAttackLabel, string.Format("{0}[ff0000]({1})[-]", SelectWeaponInvenData.AttributeWeapon.Skill_Damage, diff));
            }
            // The grade progress needs the server-side detail for Point. If that detail is
            // missing, the slider and its label keep their previous values.
            if (SelectWeaponInvenData != null && SelectWeaponInvenData.ServerWeaponDetail != null && SelectWeaponInvenData.AttributeWeapon != null) {
                String progressbarmessage = String.Format("{0}/{1}", SelectWeaponInvenData.ServerWeaponDetail.Point, SelectWeaponInvenData.AttributeWeapon.Powerup_Exp);
                // Grade 10 is treated as the top grade, so the bar is shown full with the text
                // "MAX" and the point count is not shown.
                if (SelectWeaponInvenData.AttributeWeapon.Grade == 10) {
                    progressbarmessage = ("MAX");
                    Global.UISetProgress(GradeProgressBar, 1.0f);
                } else {
                    // The values are cast to float so the division is not integer division. For
                    // example, 150/300 gives 0.5. Point can exceed Powerup_Exp, for example
                    // 450/300 gives 1.5, so the fill is capped at 1.0 while the text still shows
                    // "450/300".
                    float pro = ((float)SelectWeaponInvenData.ServerWeaponDetail.Point / (float)SelectWeaponInvenData.AttributeWeapon.Powerup_Exp);
                    if (pro > 1.0f) {
                        pro = 1.0f;
                    }
                    progressbarmessage = String.Format("{0}/{1}", SelectWeaponInvenData.ServerWeaponDetail.Point, SelectWeaponInvenData.AttributeWeapon.Powerup_Exp);
                    Global.UISetProgress(GradeProgressBar, pro);
                }
                Global.UISetLabelText(OopsScoreProgressBarDescLabel, progressbarmessage);
            }

        } else {
            // With no equipped weapon to compare against, the stats are shown without differences.
            // The same scaling is used: the bonus divided by 100 with a %, and reload divided by
            // 1000.
            Global.UISetLabelText(NormalAttackLabel, string.Format("{0}", SelectWeaponInvenData.AttributeWeapon.Basic_Damage));
            Global.UISetLabelText(CriticalLabel, string.Format("{0}%", SelectWeaponInvenData.AttributeWeapon.HeadShot_Bonus/100.0f));
            Global.UISetLabelText(LoadRateLabel, string.Format("{0}", SelectWeaponInvenData.AttributeWeapon.Reload_Time / 1000.0f));
            Global.UISetLabelText(SkillAttackLabel, string.Format("{0}", SelectWeaponInvenData.AttributeWeapon.Skill_Damage));
            if (SelectWeaponInvenData != null && SelectWeaponInvenData.ServerWeaponDetail != null && SelectWeaponInvenData.AttributeWeapon != null) {
                String progressbarmessage = String.Format("{0}/{1}", SelectWeaponInvenData.ServerWeaponDetail.Point, SelectWeaponInvenData.AttributeWeapon.Powerup_Exp);
                if (SelectWeaponInvenData.AttributeWeapon.Grade == 10) {
                    progressbarmessage = "MAX";
                    Global.UISetProgress(GradeProgressBar, 1.0f);
                } else {
                    float pro = ((float)SelectWeaponInvenData.ServerWeaponDetail.Point / (float)SelectWeaponInvenData.AttributeWeapon.Powerup_Exp);
                    if (pro > 1.0f) {
                        pro = 1.0f;
                    }
                    progressbarmessage = String.Format("{0}/{1}", SelectWeaponInvenData.ServerWeaponDetail.Point, SelectWeaponInvenData.AttributeWeapon.Powerup_Exp);
                    Global.UISetProgress(GradeProgressBar, pro);
                }
                Global.UISetLabelText(OopsScoreProgressBarDescLabel, progressbarmessage);
            }
        }
        // Enchanting is offered only below grade 10. OnWeaponEnchantButton repeats this check in
        // case the handler is reached another way.
        if (SelectWeaponInvenData.AttributeWeapon.Grade == 10) {
            NGUITools.SetActive(EnchantButtonObject, false);
        } else {
            NGUITools.SetActive(EnchantButtonObject, true);
        }
    }

    /// <summary>
    /// The checks run in order: the character, the selected weapon, the character's server data,
    /// then whether this weapon is already equipped. Each failure shows its own message, but a
    /// missing character returns silently. If every check passes, the panel hides and an equip
    /// request is sent with the character ID and the weapon UID. The request is skipped when the
    /// selected character ID is 0 or below.
    /// </summary>
    public void OnEquipWeaponButton() {
        ClientCharacterData ClientCharacterData = Global.PlayerInfo.GetClientCharacterDataID(Global.PlayerInfo.EquipSelectCharacterDataID);
        if (ClientCharacterData != null) {
            if (SelectWeaponInvenData != null) {
                if (ClientCharacterData.ServerCharData != null) {
                    // The weapon is matched by its server UID. Choosing the weapon the character
                    // already has on only shows a message and sends no request.
                    if (SelectWeaponInvenData.ServerWeaponDetail != null && ClientCharacterData.ServerCharData.EquipWeaponDetail == SelectWeaponInvenData.ServerWeaponDetail.UID) {
                        Debug.Log(Type_UIText.WEAPONMESSAGE_TEXT_50);
                        UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_50),
                                                                  UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                    } else if (SelectWeaponInvenData != null && SelectWeaponInvenData.AttributeWeapon != null && SelectWeaponInvenData.ServerWeaponDetail != null) {
                        if (Global.PlayerInfo.EquipSelectCharacterDataID > 0) {
                            NGUITools.SetActive(gameObject, false);
                            // Sending the request does not change local equip data here. What is
                            // shown as equipped changes only when other code updates
                            // EquipWeaponDetail.
                            GameNetSendWrapperManager.Get.SendNewWeaponEquip((int)(Global.PlayerInfo.EquipSelectCharacterDataID), SelectWeaponInvenData.ServerWeaponDetail.UID);
                        }
                    } else {
                        Debug.Log(Type_UIText.WEAPONMESSAGE_TEXT_01);
                        UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_01),
                                                                  UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                    }

                } else {
                    Debug.Log(Type_UIText.WEAPONMESSAGE_TEXT_20);
                    UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_20),
                                                              UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                }
            } else {
                Debug.Log(Type_UIText.WEAPONMESSAGE_TEXT_01);
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_01),
                                                          UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            }
        }
    }
    /// <summary>
    /// Needs the server detail just as enchanting does. The panel hides itself before the lobby's
    /// info dialog opens, and if no lobby scene is found, the panel still hides and nothing opens.
    /// </summary>
    public void OnWeaponInfoButton() {
        if (SelectWeaponInvenData != null && SelectWeaponInvenData.ServerWeaponDetail != null) {
            NGUITools.SetActive(gameObject, false);
            SceneLobby SceneLobby = Global.GetLobbyScene();
            if (SceneLobby != null) {
                NGUITools.SetActive(SceneLobby.WeaponInfoDlg, true);
                SceneLobby.WeaponInfoDlgScript.Setinfo(SelectWeaponInvenData, true);
            }
        } else {
            UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_13),
                                                       UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
        }
    }
    /// <summary>
    /// Closes the tutorial step at index +2 before any checks, so that step ends even when the
    /// weapon is missing or already at the top grade.
    /// </summary>
    public void OnWeaponEnchantButton() {
        NewTask baseNewTask = Global.GetNewTask();
        baseNewTask.closeNewTask(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 2);

        if (SelectWeaponInvenData != null && SelectWeaponInvenData.ServerWeaponDetail != null) {
            // A weapon at grade 10 cannot be enchanted further, so a message is shown and the
            // enchant dialog is not opened.
            if (SelectWeaponInvenData.AttributeWeapon.Grade == 10) {
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_167), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                return;
            }
        } else {
            // This message is a literal string, not looked up from the UI text table like the
            // others.
            UCommonMessageBoxTypeA.Get.SendMsg("未选中任何武器", UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            return;
        }


        NGUITools.SetActive(gameObject, false);
        SceneLobby SceneLobby = Global.GetLobbyScene();
        if (SceneLobby != null) {
            // The enchant dialog is shown before SetEnchantWeapon is called, so its script
            // receives the weapon while its GameObject is already active.
            NGUITools.SetActive(SceneLobby.WeaponEnchantDlg, true);
            if (SceneLobby.WeaponEnchantDlgScript != null) {
                SceneLobby.WeaponEnchantDlgScript.SetEnchantWeapon(SelectWeaponInvenData);
            }

            // Finds the material slot inside the enchant dialog so the tutorial hand can point at
            // it.
            GameObject SpriteParent = Global.FindChild(SceneLobby.WeaponEnchantDlg, "Sprite_NoticeDeco01");
            GameObject SpriteObj = Global.FindChild(SpriteParent, "StuffSymbol_01");
            Vector3 SpritePosition = SpriteObj.transform.position;
            // The 60 and -40 offsets are divided by the tutorial object's local scale. For
            // example, a scale of 0.5 moves the hand 120 units right and 80 units down from the
            // slot in world space.
            Vector3 EndPosition = new Vector3(SpritePosition.x + 60.0f / baseNewTask.gameObject.transform.localScale.x, SpritePosition.y - 40.0f / baseNewTask.gameObject.transform.localScale.y, SpritePosition.z);
            // Sets the hand for the next tutorial step, index +3, which follows the step closed at
            // the start of this handler.
            baseNewTask.SetNewHandSprite(NewTask.NT_ID_WEAPON_REFINE, NewTask.NT_IDINDEX_WEAPON_REFINE + 3, SpriteObj, EndPosition);
        }
    }
    public void OnClose() {
        // While the weapon tutorial runs, closing does nothing, so the player cannot leave the
        // panel in the middle of a step.
        if (!GameWeaponTutorial.Get.IsTutorial()) {
            NGUITools.SetActive(gameObject, false);
        }
    }
    /// <summary>
    /// Sets which buttons respond based on the tutorial state. Enchant is enabled in every case.
    /// Equip is disabled, and the Tutorial object shown, only at the enchant-button step. Outside
    /// the tutorial, and at any other step, both buttons are enabled and the Tutorial object is
    /// hidden.
    /// </summary>
    public void SetTutorialButtonCheck()
    {
        if(!GameWeaponTutorial.Get.IsTutorial())
        {
            if(EnchantButton != null)
            {
                // Setting enabled on UIButton turns off its click handling without hiding it. The
                // null checks cover buttons that Init could not find by name.
                EnchantButton.enabled = true;
            }
            if(EquipButton != null)
            {
                EquipButton.enabled = true;
            }
            NGUITools.SetActive(Tutorial, false);
        }
        else
        {
            if(GameWeaponTutorial.Get.TutorialState == eWeaponTutorialState.WEAPON_ENCHANT_BUTTON_SELECT)
            {
                if(EnchantButton != null)
                {
                    EnchantButton.enabled = true;
                }
                if(EquipButton != null)
                {
                    EquipButton.enabled = false;
                }
                NGUITools.SetActive(Tutorial, true);
            }
            else
            {
                if(EnchantButton != null)
                {
                    EnchantButton.enabled = true;
                }
                if(EquipButton != null)
                {
                    EquipButton.enabled = true;
                }
                NGUITools.SetActive(Tutorial, false);
            }
        }
    }
}
