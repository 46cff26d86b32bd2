/*
 * Shows a reward popup for one granted reward and lets the player equip a newly granted weapon
 * from it. ShowItem is the entry point: it fetches the panel from the lobby scene on first use and
 * sets the panel title. It then checks the RewardItem fields in a fixed priority order and hands
 * the first populated one to a Show method. Each Show method activates the panel, switches
 * sprites, the character preview texture and the button layout under the "Msg" child, and fills
 * labels found by GameObject name. ShowWeaponUI stores the owning character and the weapon UID in
 * fields that OnEquipClick reads later, so an equip request can only follow a weapon reward that
 * was shown.
 */
using System;
using UnityEngine;
using Protocol;

/// <summary>
/// Keeps state between showing a reward and the later equip click, so one instance has to serve
/// both calls for the equip path to work.
/// </summary>
public class RewardInfo
{
    /// <summary>
    /// Filled by ShowItem from the lobby scene when null, then reused. Every Show method
    /// dereferences it, so it must be set before ShowRewardItem (which is public) is called
    /// directly.
    /// </summary>
    public GameObject Reward_Panel { get; set; }

    /// <summary>
    /// Set only by ShowWeaponUI, to the first owned character whose class matches the weapon's
    /// UsageClass, or null when none matches. Other reward types do not reset it, so it keeps the
    /// value from the last weapon reward that was shown.
    /// </summary>
    private ClientCharacterData Weapon_Character;

    /// <summary>
    /// UID of the owned weapon instance from the last weapon reward shown, as opposed to its table
    /// ID. OnEquipClick both compares it with the equipped weapon and sends it.
    /// </summary>
    ulong Reward_Equip_Weapon_ID;

    /// <summary>
    /// Sends an equip request pairing the stored character's ID with the stored weapon UID. It does
    /// nothing when no character was matched or when that weapon is already equipped.
    /// </summary>
    public void OnEquipClick()
    {
        // Null before any weapon reward was shown, or when the player owns no character of the
        // weapon's class; there is then nobody to equip it on.
        if (this.Weapon_Character == null)
        {
            return;
        }

        // The character's equipped weapon detail is compared with the reward UID; when they are
        // equal a request would change nothing, so none is sent.
        if(this.Weapon_Character.ServerCharData.EquipWeaponDetail == this.Reward_Equip_Weapon_ID )
        {
            //현재 장착 되있는 무기. return
            return;
        }

        //장착하려함. 원격호출 ㄱㄱ
        GameNetSendWrapperManager.Get.SendNewWeaponEquip(this.Weapon_Character.AttributeChar.ID, this.Reward_Equip_Weapon_ID);
    }

    /// <summary>
    /// Returns true when one of the branches was taken, and false when no reward field is set or
    /// slot data arrives with any other reward type. Priority order: crystal, character, weapon,
    /// artifact, item, gold, artifact slot. Example: an item with RewardCrystal 50 and RewardGold
    /// 100 shows only the crystal. True is returned even when the chosen Show method leaves early
    /// because its table row is missing, and the bool from ShowRewardItem is not passed on.
    /// </summary>
    public bool ShowItem(RewardItem item)
    {
        // Lazy fetch, so the panel is looked up only on the first call and then reused on later
        // calls.
        if (null == Reward_Panel)
        {
            Reward_Panel = Global.GetLobbyScene().RewardPanel;
        }

        // The title is set before any branch is chosen, so it is written even when the method
        // later returns false and the panel is never activated.
        GameObject title = Global.GetChild(Reward_Panel, "Title");
        if (null != title)
        {
            UILabel lb_title = title.GetComponentInChildren<UILabel>();
            if (null != lb_title)
            {
                lb_title.text = Global.GetUITableString(Type_UIText.UI_TEXT_278);
            }
        }

        // Checked first, so a non-zero crystal amount hides every other reward field on the same
        // item.
        if (item.RewardCrystal != 0)
        {
            ShowCrystalUI(item.RewardCrystal, item.RewardType);
            return true;
        }
        else if (item.RewardCharacterId != 0 && item.RewardCharacterData != null)
        {
            // Both the ID and the data object must be present, but only the ID is passed on;
            // ShowRewardCharacterUI looks up its own table row.
            ShowRewardCharacterUI(item.RewardCharacterId, item.RewardType);
            return true;
        }
        //무기
        else if (item.RewardWeaponDetail != null)
        {
            // The whole detail is passed because ShowWeaponUI needs both its table ID and its
            // instance UID.
            ShowWeaponUI(item.RewardWeaponDetail, item.RewardType);
            return true;
        }
        else if (item.RewardArtifactData != null) //에르마 가호
        {
            // Only the artifact's table ID is passed; the display text comes from the artifact
            // attribute table.
            ShowArtifactUI(item.RewardArtifactData.ID, item.RewardType);
            return true;
        }
        else if (item.RewardItemId != 0 && item.RewardItemCount != 0)
        {
            // Both id and count must be non-zero; an id with count 0 falls through to the gold
            // check.
            ShowRewardItem(item.RewardItemId, item.RewardItemCount, item.RewardType);
            return true;
        }
        else if (item.RewardGold != 0)
        {
            // Gold is checked last among the plain rewards, so it shows only when every field
            // above it is empty.
            ShowGoldUI(item.RewardGold, item.RewardType);
            return true;
        }
        else if (item.ArtifactSlotData != null && item.ArtifactSlotData.Count > 0)
        {
            // Slot rewards do not use the reward panel at all; they only raise a message box. Slot
            // data with any reward type other than these two falls through to return false.
            if (item.RewardType == Protocol.ItemRewardType.SecondArtifactSlot)
            {
                // An OK-only message box whose callback OnMsgBtn closes the popup once the player
                // confirms.
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT232),
                    UCommonMessageBoxTypeA.eMessageType.Message_OK,
                    OnMsgBtn);

                return true;
            }
            else if(item.RewardType == Protocol.ItemRewardType.ThirdArtifactSlot)
            {
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT233),
                    UCommonMessageBoxTypeA.eMessageType.Message_OK,
                    OnMsgBtn);

                return true;
            }
        }

        // Reached when nothing matched; the panel stays inactive, although the title label was
        // already written.
        return false;
    }

    /// <summary>
    /// The OK result is ignored; the button always closes the current popup through PopupManager.
    /// </summary>
    void OnMsgBtn(bool result)
    {
        PopupManager.Get.OnClose();
    }

    #region ERI WEAPON
    /// <summary>
    /// Fills the panel for a weapon reward and records the owning character and weapon UID for
    /// OnEquipClick. Labels compare the new weapon's base damage with the damage of the weapon that
    /// character has equipped. The button layout is chosen by whether the player already counts the
    /// weapon as equipped.
    /// </summary>
    void ShowWeaponUI(Protocol.WeaponDetail weaponDetail, ItemRewardType rewardtype)
    {
        // Looked up by table ID. An unknown ID returns before the panel is activated and before
        // the equip fields change, so OnEquipClick keeps the state from any earlier weapon reward.
        DBC_Attribute_Weapon weapon = DBC_Attribute_Weapon.GetById(weaponDetail.ID);
        if (weapon == null)
            return;

        // Activated before the content is filled. The fields further down are updated only when
        // the "Msg" child exists.
        NGUITools.SetActive(Reward_Panel, true);

        // Everything below, including the equip fields, sits inside this check. Without a "Msg"
        // child only NewTask.weapon_panel is updated.
        GameObject msg = Global.GetChild(Reward_Panel, "Msg");
        if (null != msg)
        {
            // Hides the 3D preview that character and pet rewards switch on, so the weapon icon is
            // not covered by it.
            GameObject Character_Texture = Global.GetChild(msg, "Character_Texture");
            if (null != Character_Texture)
            {
                Character_Texture.SetActive(false);
            }

            // Sprites are matched by exact GameObject name. Unity's GetComponentsInChildren also
            // returns a sprite on "Msg" itself, so the "Msg" case can match the parent.
            UISprite[] ArraySprites = msg.GetComponentsInChildren<UISprite>();
            foreach (UISprite sp in ArraySprites)
            {
                // Re-enabled explicitly because character rewards disable this sprite on the same
                // shared panel.
                if (sp.name.Equals("Item_Sprite"))
                {
                    sp.enabled = true;
                    sp.spriteName = weapon.Icon_Name;

                    // The sound and spin play only when the icon carries a TweenRotation.
                    // ResetToBeginning before Toggle restarts the tween from its start on every
                    // reward instead of continuing or reversing the last run.
                    TweenRotation tw_rotat = sp.GetComponent<TweenRotation>();
                    if (null != tw_rotat)
                    {
                        GameSoundManager.Get.Play("UI_GiveItem", false);
                        tw_rotat.ResetToBeginning();
                        tw_rotat.Toggle();
                    }
                }
                else if (sp.name.Equals("Item_Grade"))
                {
                    sp.enabled = true;
                }
                else if (sp.name.Equals("Msg"))
                {
                    sp.enabled = true;
                }
            }

            // List.Find returns the first character whose class equals the weapon's UsageClass, or
            // null. Only that one character is used for the damage comparison and the equip
            // request.
            this.Weapon_Character = Global.PlayerInfo.ClientCharacterList.Find(
                (ClientCharacterData d) =>
                {
                    return d.AttributeChar.Class == weapon.UsageClass;
                });

            // Stays null when no character matched or it has no server data; the damage label then
            // compares against nothing.
            ClientWeaponData serverw = null;
            if (this.Weapon_Character != null && this.Weapon_Character.ServerCharData != null)
            {
                serverw = Global.PlayerInfo.GetClientWeaponData(this.Weapon_Character.ServerCharData.EquipWeaponDetail);
            }
            // Stored together with Weapon_Character above; OnEquipClick needs both fields set by
            // the same call.
            this.Reward_Equip_Weapon_ID = weaponDetail.UID;

            // Each label is filled according to its GameObject name; any label with another name
            // is left untouched.
            UILabel[] ArrayLabels = msg.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < ArrayLabels.Length; i++)
            {
                switch (ArrayLabels[i].name)
                {
                    case "Name_Label":
                        {
                            // The name shown is that of the weapon sort from the type table, not a
                            // name on the weapon row. A missing sort row clears the label rather
                            // than keeping the text from a previous reward.
                            DBC_Type_Weapon attri_weapon = DBC_Type_Weapon.GetById(weapon.WeaponSort);
                            if (attri_weapon != null)
                            {
                                ArrayLabels[i].text = attri_weapon.Name;
                            }
                            else
                            {
                                ArrayLabels[i].text = string.Empty;
                            }
                        }
                        break;
                    case "Kind_Label":

                        // Starts as the full base damage and becomes the difference when an
                        // equipped weapon is found. Example: new 120 against equipped 100 gives
                        // "120(+20)". Against 150 it gives "120(-30)", and the minus comes from
                        // the number itself. With a matched character but no equipped weapon it
                        // reads "120(+120)".
                        int damage_label = weapon.Basic_Damage;
                        if (serverw != null)
                        {
                            damage_label = weapon.Basic_Damage - serverw.AttributeWeapon.Basic_Damage;
                        }

                        // With no character of the weapon's class there is nothing to compare
                        // against, so only the base damage is shown.
                        if (this.Weapon_Character == null)
                        {
                            ArrayLabels[i].text = string.Format("{0} {1}",
                                Global.GetUITableString(Type_UIText.UI_TEXT_107),
                                weapon.Basic_Damage);
                        }
                        else
                        {
                            // Zero counts as non-negative, so an equal weapon shows "(+0)".
                            if (damage_label >= 0)
                            {
                                ArrayLabels[i].text = string.Format("{0} {1}(+{2})",
                                    Global.GetUITableString(Type_UIText.UI_TEXT_107),
                                    weapon.Basic_Damage,
                                    damage_label);
                            }
                            else
                            {
                                // No sign is written in the format here because a negative int
                                // already formats with its own minus.
                                ArrayLabels[i].text = string.Format("{0} {1}({2})",
                                    Global.GetUITableString(Type_UIText.UI_TEXT_107),
                                    weapon.Basic_Damage,
                                    damage_label);
                            }
                        }
                        break;
                    case "Weapon_Detail_Label":
                        // Weapons carry their own specialty description, shown as is.
                        ArrayLabels[i].text = weapon.Specialty_Script;
                        break;
                    case "TitleLabel":
                        // A Stage reward formats UI_TEXT_81 with a category string. Each listed
                        // named type formats UI_TEXT_80 with its own string. Any other reward type
                        // leaves the title empty.
                        string resultString = string.Empty;
                        if (rewardtype == ItemRewardType.Stage)
                        {
                            resultString = string.Format(
                                Global.GetUITableString(Type_UIText.UI_TEXT_81),
                                Global.GetUITableString(Type_UIText.LOBBY_05));
                        }
                        else
                        {
                            // The named reward types map one to one onto UI_TEXT_209 to
                            // UI_TEXT_214. This mapping is repeated in every Show method, so a new
                            // reward type must be added to each copy.
                            switch (rewardtype)
                            {
                                case ItemRewardType.Eri:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_209));
                                    break;
                                case ItemRewardType.Kael:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_210));
                                    break;
                                case ItemRewardType.Victoria:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_211));
                                    break;
                                case ItemRewardType.Zaha:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_212));
                                    break;
                                case ItemRewardType.Zyden:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_213));
                                    break;
                                case ItemRewardType.MaxLevel:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_214));
                                    break;
                                default:
                                    //do nothing
                                    break;
                            }
                        }
                        ArrayLabels[i].text = resultString;
                        break;
                    default:
                        //do nothing
                        break;
                }
            }

            // Found by name a second time to set its background sprite; the loop above only
            // enabled it.
            GameObject gradeBg = Global.GetChild(msg, "Item_Grade");
            if (null != gradeBg)
            {
                UISprite tmp = gradeBg.GetComponent<UISprite>();
                if (null != tmp)
                {
                    tmp.spriteName = weapon.IconBG_Name;
                }
            }

            // This method reads URewardBtnMng without a null check, so the panel must carry one
            // here. When PlayerInfo.IsWeaponEquip is true for the weapon's table ID, both buttons
            // are shown; otherwise only confirm.
            URewardBtnMng rewardbtn = Reward_Panel.GetComponent<URewardBtnMng>();
            if (weapon != null)
            {
                if (Global.PlayerInfo.IsWeaponEquip(weapon.ID))
                {
                    rewardbtn.OnTwoBtnEnable ();
                }
                else
                {
                    rewardbtn.OnOnlyConfirmBtn();
                }
                
            }
        }

        // Hands the panel to NewTask, even when the "Msg" child was missing.
        NewTask.weapon_panel = this.Reward_Panel;
    }
    #endregion

    #region ERI ARTIFACT
    /// <summary>
    /// Fills the panel for an artifact reward: its icon, base sprite, name and a text summary of
    /// the class and skill factors it applies. Only the confirm button is offered.
    /// </summary>
    void ShowArtifactUI(int id, ItemRewardType rewardtype)
    {
        // An unknown ID returns before the panel is activated, so nothing is shown.
        DBC_Attribute_Artifact artifact = DBC_Attribute_Artifact.GetById(id);
        if (artifact == null)
            return;

        // Activated before the content is filled, so the panel is visible even when the "Msg"
        // child turns out to be missing.
        NGUITools.SetActive(Reward_Panel, true);

        // The button layout is set first. The null check lets a panel without URewardBtnMng still
        // show the content.
        URewardBtnMng rewardbtn = Reward_Panel.GetComponent<URewardBtnMng>();
        if (null != rewardbtn)
        {
            rewardbtn.OnOnlyConfirmBtn();
        }

        // Sprites and labels are all looked up under this child; without it only the panel and
        // buttons change.
        GameObject msg = Global.GetChild(Reward_Panel, "Msg");
        if (null != msg)
        {
            GameObject Character_Texture = Global.GetChild(msg, "Character_Texture");
            if (null != Character_Texture)
            {
                Character_Texture.SetActive(false);
            }

            // Same name-based sprite handling as the weapon reward; only the icon source differs.
            UISprite[] ArraySprites = msg.GetComponentsInChildren<UISprite>();
            foreach (UISprite sp in ArraySprites)
            {
                if (sp.name.Equals("Item_Sprite"))
                {
                    sp.spriteName = artifact.Icon;
                    sp.enabled = true;

                    TweenRotation tw_rotat = sp.GetComponent<TweenRotation>();
                    if (null != tw_rotat)
                    {
                        tw_rotat.ResetToBeginning();
                        tw_rotat.Toggle();
                        GameSoundManager.Get.Play("UI_GiveItem", false);
                    }
                }
                else if (sp.name.Equals("Item_Grade"))
                {
                    sp.enabled = true;
                }
                else if (sp.name.Equals("Msg"))
                {
                    sp.enabled = true;
                }
            }

            // Artifacts take their background from Icon_Base, where weapons use IconBG_Name.
            GameObject gradeBg = Global.GetChild(msg, "Item_Grade");
            if (null != gradeBg)
            {
                UISprite tmp = gradeBg.GetComponent<UISprite>();
                if (null != tmp)
                {
                    tmp.spriteName = artifact.Icon_Base;
                }
            }

            UILabel[] ArrayLabels = msg.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < ArrayLabels.Length; i++)
            {
                switch (ArrayLabels[i].name)
                {
                    case "Weapon_Detail_Label":
                        {
                            // Artifacts have no specialty text, so the label is cleared of the
                            // previous reward's text.
                            ArrayLabels[i].text = string.Empty;
                        }
                        break;
                    case "Kind_Label":
                        // Builds a summary from an optional "[ClassName]" line followed by skill
                        // factor text. Example: a class named X and a first factor "Atk" with
                        // Oper01 4 and value 10 gives "[X]\nAtk +10%".
                        string _slot = string.Empty;
                        if (artifact.ApplyChar != 0)
                        {
                            DBC_Type_Class tb_class = DBC_Type_Class.GetById(artifact.ApplyChar);
                            if (tb_class != null)
                            {
                                _slot += "[" + tb_class.Name + "]" + "\n";
                            }
                        }

                        // A factor ID of 0 means the slot is unused and adds no text.
                        if (artifact.Artifact_SkillFactor01 != 0)
                        {
                            DBC_Type_Artifact_SkillFactor tb_skillf1 = DBC_Type_Artifact_SkillFactor.GetById(artifact.Artifact_SkillFactor01);
                            if (tb_skillf1 != null)
                            {
                                // Oper01 only selects the format: 4 gives "+v%", 1 gives "+v", 5
                                // gives "-v%" and 2 gives "-v". Any other value adds no text for
                                // the factor, though its name was found.
                                if (artifact.Oper01 == 4)
                                {
                                    _slot = _slot + string.Format("{0} +{1}%", tb_skillf1.Name, artifact.Skill_Value01);
                                }
                                else if (artifact.Oper01 == 1)
                                {
                                    _slot = _slot + string.Format("{0} +{1}", tb_skillf1.Name, artifact.Skill_Value01);
                                }
                                else if(artifact.Oper01 == 5)
                                {
                                    _slot = _slot + string.Format("{0} -{1}%", tb_skillf1.Name, artifact.Skill_Value01);
                                }
                                else if(artifact.Oper01 == 2)
                                {
                                    _slot = _slot + string.Format("{0} -{1}", tb_skillf1.Name, artifact.Skill_Value01);
                                }
                            }
                        }

                        // The second factor's text is appended straight after the first factor's
                        // text.
                        if(artifact.Artifact_SkillFactor02 != 0)
                        {
                            DBC_Type_Artifact_SkillFactor tb_skillf2 = DBC_Type_Artifact_SkillFactor.GetById(artifact.Artifact_SkillFactor02);
                            if (tb_skillf2 != null)
                            {
                                if (artifact.Oper01 == 4)
                                {
                                    _slot = _slot + string.Format("{0} +{1}%", tb_skillf2.Name, artifact.Skill_Value02);
                                }
                                else if (artifact.Oper01 == 1)
                                {
                                    _slot = _slot + string.Format("{0} +{1}", tb_skillf2.Name, artifact.Skill_Value02);
                                }
                                else if (artifact.Oper01 == 5)
                                {
                                    _slot = _slot + string.Format("{0} -{1}%", tb_skillf2.Name, artifact.Skill_Value02);
                                }
                                else if (artifact.Oper01 == 2)
                                {
                                    _slot = _slot + string.Format("{0} -{1}", tb_skillf2.Name, artifact.Skill_Value02);
                                }
                            }
                        }

                        // Stays empty when there is no class and neither factor added text.
                        ArrayLabels[i].text = _slot;

                        break;
                    case "Name_Label":
                        // Unlike weapons, the name comes straight from the artifact row.
                        ArrayLabels[i].text = artifact.Name;
                        break;
                    case "TitleLabel":
                    // Same title rules as the other rewards, but a Stage reward uses LOBBY_07 as
                    // its category string.
                    string resultString = string.Empty;
                        if (rewardtype == ItemRewardType.Stage)
                        {
                            resultString = string.Format(
                                Global.GetUITableString(Type_UIText.UI_TEXT_81),
                                Global.GetUITableString(Type_UIText.LOBBY_07));
                        }
                        else
                        {
                            switch (rewardtype)
                            {
                                case ItemRewardType.Eri:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_209));
                                    break;
                                case ItemRewardType.Kael:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_210));
                                    break;
                                case ItemRewardType.Victoria:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_211));
                                    break;
                                case ItemRewardType.Zaha:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_212));
                                    break;
                                case ItemRewardType.Zyden:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_213));
                                    break;
                                case ItemRewardType.MaxLevel:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_214));
                                    break; 
                                default:
                                    //do nothing
                                    break;
                            }
                        }
                        ArrayLabels[i].text = resultString;
                        break;
                    default:
                        //do nothing
                        break;
                }
            }
        }
    }
    #endregion
    #region ERI CHARACTER
    /// <summary>
    /// Shows a character reward as a dancing 3D model in place of an icon, with fixed kind text and
    /// the character's name. The model is placed by a camera rig found in the scene by name.
    /// </summary>
    void ShowRewardCharacterUI(int id, ItemRewardType rewardtype)
    {
        // An unknown ID returns before the panel is activated.
        DBC_Attribute_Char character = DBC_Attribute_Char.GetById(id);
        if (character == null)
            return;

        NGUITools.SetActive(Reward_Panel, true);

        // Character rewards offer only the confirm button.
        URewardBtnMng rewardbtn = Reward_Panel.GetComponent<URewardBtnMng>();
        if (null != rewardbtn)
        {
            rewardbtn.OnOnlyConfirmBtn();
        }

        GameObject msg = Global.GetChild(Reward_Panel, "Msg");
        if (null != msg)
        {
            GameObject Character_Texture = Global.GetChild(msg, "Character_Texture");
            if (null != Character_Texture)
            {
                // Turns on the preview texture that every other reward type switches off.
                Character_Texture.SetActive(true);
            }

            // GameObject.Find only finds active objects by this exact name; when it is missing, no
            // model is loaded and the icons stay as they were.
            GameObject RewardChracterCamera = GameObject.Find("RewardChracterCamera");
            if (null != RewardChracterCamera)
            {
                GameObject Pos = Global.GetChild(RewardChracterCamera, "Pos");
                if (null != Pos)
                {
                    // The prefab is loaded by name from a Resources path under "Prefabs/Player/".
                    string ChracterPath = "Prefabs/Player/" + character.Prefab_Name;
                    GameObject clonechracter = Global.LoadResourceInstance(ChracterPath);
                    if (null != clonechracter)
                    {
                        clonechracter.transform.position = Pos.transform.position;
                        clonechracter.transform.rotation = Pos.transform.rotation;
                        // Placing it at the "Pos" child's position and rotation frames it for the
                        // preview camera. The dance plays only when the prefab has a PlayerActor.
                        PlayerActor clonePlayer = clonechracter.GetComponent<PlayerActor>();
                        if (null != clonePlayer)
                        {
                            clonePlayer.SetAni(PlayerActor.State.DANCE);
                        }
                    }
                }

                // Item and grade icons are hidden so the 3D preview shows instead. The "Msg"
                // sprite is left as the last reward set it.
                UISprite[] ArraySprites = msg.GetComponentsInChildren<UISprite>();
                foreach (UISprite sp in ArraySprites)
                {
                    if (sp.name.Equals("Item_Sprite"))
                    {
                        sp.enabled = false;
                    }
                    else if (sp.name.Equals("Item_Grade"))
                    {
                        sp.enabled = false;
                    }
                }
            }

            UILabel[] ArrayLabels = msg.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < ArrayLabels.Length; i++)
            {
                switch (ArrayLabels[i].name)
                {
                    // Both labels are cleared because a character has neither a grade text nor a
                    // specialty text.
                    case "Grade_Label":
                    case "Weapon_Detail_Label":
                        ArrayLabels[i].text = string.Empty;
                        break;
                    case "Kind_Label":
                        // The same kind text that ShowRewardItem uses for pet and character items.
                        ArrayLabels[i].text = Global.GetUITableString(Type_UIText.InGAME_TEXT_13);
                        break;
                    case "Name_Label":
                        ArrayLabels[i].text = character.Name;
                        break;
                    case "TitleLabel":
                        string resultString = string.Empty;
                        if (rewardtype == ItemRewardType.Stage)
                        {
                            // Uses UI_TEXT_215 as the category string for Stage rewards.
                            resultString = string.Format(
                                Global.GetUITableString(Type_UIText.UI_TEXT_81),
                                Global.GetUITableString(Type_UIText.UI_TEXT_215));
                        }
                        else
                        {
                            switch (rewardtype)
                            {
                                case ItemRewardType.Eri:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_209));
                                    break;
                                case ItemRewardType.Kael:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_210));
                                    break;
                                case ItemRewardType.Victoria:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_211));
                                    break;
                                case ItemRewardType.Zaha:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_212));
                                    break;
                                case ItemRewardType.Zyden:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_213));
                                    break;
                                case ItemRewardType.MaxLevel:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_214));
                                    break;
                                default:
                                    //do nothing
                                    break;
                            }
                        }
                        ArrayLabels[i].text = resultString;
                        break;
                    default:
                        //do nothing
                        break;
                }
            }
        }
    }
    #endregion

    #region NORMALREWARD -A-
    /// <summary>
    /// Shows a crystal amount with a fixed icon and a fixed background sprite; the amount is
    /// formatted into the name label.
    /// </summary>
    void ShowCrystalUI(int count, ItemRewardType rewardtype)
    {
        // There is no table lookup, so the panel is always activated.
        NGUITools.SetActive(Reward_Panel, true);

        URewardBtnMng rewardbtn = Reward_Panel.GetComponent<URewardBtnMng>();
        if (null != rewardbtn)
        {
            rewardbtn.OnOnlyConfirmBtn();
        }

        GameObject msg = Global.GetChild(Reward_Panel, "Msg");
        if (null != msg)
        {
            GameObject Character_Texture = Global.GetChild(msg, "Character_Texture");
            if (null != Character_Texture)
            {
                Character_Texture.SetActive(false);
            }

            UISprite[] ArraySprites = msg.GetComponentsInChildren<UISprite>();
            foreach (UISprite sp in ArraySprites)
            {
                if (sp.name.Equals("Item_Sprite"))
                {
                    // A fixed sprite name, since crystals have no table row to take an icon from.
                    sp.spriteName = "Icon_sendbox_crystal2";
                    sp.enabled = true;

                    TweenRotation tw_rotat = sp.GetComponent<TweenRotation>();
                    if (null != tw_rotat)
                    {
                        tw_rotat.ResetToBeginning();
                        tw_rotat.Toggle();
                        GameSoundManager.Get.Play("UI_GiveItem", false);
                    }
                }
                else if (sp.name.Equals("Item_Grade"))
                {
                    // Also sets the background sprite, because other rewards may have left an
                    // item-specific one on this shared sprite.
                    sp.enabled = true;
                    sp.spriteName = "Gamble_Open";
                }
                else if (sp.name.Equals("Msg"))
                {
                    sp.enabled = true;
                }
            }

            UILabel[] ArrayLabels = msg.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < ArrayLabels.Length; i++)
            {
                switch (ArrayLabels[i].name)
                {
                    // Both case labels share one body, so the two labels are cleared together.
                    case "Weapon_Detail_Label":
                    case "Kind_Label":
                        ArrayLabels[i].text = string.Empty;
                        break;
                    case "Name_Label":
                        // UI_TEXT_110 is used as a format string with the amount as {0}.
                        ArrayLabels[i].text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_110), count);
                        break;
                    case "TitleLabel":
                        string resultString = string.Empty;
                        if (rewardtype == ItemRewardType.Stage)
                        {
                            // Uses CRYSTAL_TITLE_01 as the category string for Stage rewards.
                            resultString = string.Format(
                                Global.GetUITableString(Type_UIText.UI_TEXT_81),
                                Global.GetUITableString(Type_UIText.CRYSTAL_TITLE_01));
                        }
                        else
                        {
                            switch (rewardtype)
                            {
                                case ItemRewardType.Eri:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_209));
									break;
                                case ItemRewardType.Kael:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_210));
									break;
                                case ItemRewardType.Victoria:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_211));
									break;
                                case ItemRewardType.Zaha:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_212));
									break;
                                case ItemRewardType.Zyden:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_213));
                                    break;
                                case ItemRewardType.MaxLevel:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_214));
									break;
                                default:
                                    //do nothing
                                    break;
                            }
                        }
                        ArrayLabels[i].text = resultString;
                        break;
                    default:
                        //do nothing
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Works like the crystal reward, but with the coin icon and the gold amount, grouped by
    /// Global.IntToComaString.
    /// </summary>
    void ShowGoldUI(int count, ItemRewardType rewardtype)
    {
        NGUITools.SetActive(Reward_Panel, true);

        URewardBtnMng rewardbtn = Reward_Panel.GetComponent<URewardBtnMng>();
        if (null != rewardbtn)
        {
            rewardbtn.OnOnlyConfirmBtn();
        }

        GameObject msg = Global.GetChild(Reward_Panel, "Msg");
        if (null != msg)
        {
            GameObject Character_Texture = Global.GetChild(msg, "Character_Texture");
            if (null != Character_Texture)
            {
                Character_Texture.SetActive(false);
            }

            UISprite[] ArraySprites = msg.GetComponentsInChildren<UISprite>();
            foreach (UISprite sp in ArraySprites)
            {
                if (sp.name.Equals("Item_Sprite"))
                {
                    // A fixed coin sprite replaces any table icon; the background below is the
                    // same as for crystals.
                    sp.spriteName = "Icon_sendbox_coin2";
                    sp.enabled = true;

                    TweenRotation tw_rotat = sp.GetComponent<TweenRotation>();
                    if (null != tw_rotat)
                    {
                        tw_rotat.ResetToBeginning();
                        tw_rotat.Toggle();
                        GameSoundManager.Get.Play("UI_GiveItem", false);
                    }
                }
                else if (sp.name.Equals("Item_Grade"))
                {
                    sp.enabled = true;
                    sp.spriteName = "Gamble_Open";
                }
                else if (sp.name.Equals("Msg"))
                {
                    sp.enabled = true;
                }
            }

            UILabel[] ArrayLabels = msg.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < ArrayLabels.Length; i++)
            {
                switch (ArrayLabels[i].name)
                {
                    case "Weapon_Detail_Label":
                    case "Kind_Label":
                        ArrayLabels[i].text = string.Empty;
                        break;
                    case "Name_Label":
                        // The name reads as the formatted count, a space, and GOLD_TITLE_01, built
                        // by concatenation rather than a format string.
                        ArrayLabels[i].text = Global.IntToComaString(count) + " " + Global.GetUITableString(Type_UIText.GOLD_TITLE_01);
                        break;
                    case "TitleLabel":
                        string resultString = string.Empty;
                        if (rewardtype == ItemRewardType.Stage)
                        {
                            // GOLD_TITLE_01 serves as both the name suffix above and the Stage
                            // category here.
                            resultString = string.Format(
                                Global.GetUITableString(Type_UIText.UI_TEXT_81),
                                Global.GetUITableString(Type_UIText.GOLD_TITLE_01));
                        }
                        else
                        {
                            switch (rewardtype)
                            {
                                case ItemRewardType.Eri:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_209));
                                    break;
                                case ItemRewardType.Kael:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_210));
                                    break;
                                case ItemRewardType.Victoria:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_211));
                                    break;
                                case ItemRewardType.Zaha:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_212));
                                    break;
                                case ItemRewardType.Zyden:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_213));
                                    break;
                                case ItemRewardType.MaxLevel:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_214));
                                    break;
                                default:
                                    //do nothing
                                    break;
                            }
                        }
                        ArrayLabels[i].text = resultString;
                        break;
                    default:
                        //do nothing
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Shows a table item with its count. Pet and character items get a 3D preview; all other items
    /// get an icon. Kind text depends on Item_Type. Returns false only for an unknown item id and
    /// true otherwise, even without a "Msg" child. The method is public, so Reward_Panel must
    /// already be set when it is called outside ShowItem.
    /// </summary>
    public bool ShowRewardItem(int item_id, int item_count, ItemRewardType rewardtype)
    {
        //아이템 데이타 테이블
        DBC_Item currentItem = DBC_Item.GetById(item_id);

        // Returns before touching the panel, so nothing is shown for an unknown id.
        if (currentItem == null)
            return false;

        // Activated before the content is filled, so the panel is visible even when the "Msg"
        // child turns out to be missing.
        NGUITools.SetActive(Reward_Panel, true);

        URewardBtnMng rewardbtn = Reward_Panel.GetComponent<URewardBtnMng>();
        if (null != rewardbtn)
        {
            rewardbtn.OnOnlyConfirmBtn();
        }

        GameObject msg = Global.GetChild(Reward_Panel, "Msg");
        if (null != msg)
        {
            // RefID is looked up in all four tables at once. Any of them may be null; Item_Type
            // decides which result is used, except for the grade sprite.
            DBC_Attribute_Pet attribute_pet = DBC_Attribute_Pet.GetById(currentItem.RefID);
            DBC_Attribute_Char attribute_char = DBC_Attribute_Char.GetById(currentItem.RefID);
            DBC_Attribute_Artifact attribute_artifact = DBC_Attribute_Artifact.GetById(currentItem.RefID);
            DBC_Attribute_Weapon weapon = DBC_Attribute_Weapon.GetById(currentItem.RefID);

            UISprite[] ArraySprites = msg.GetComponentsInChildren<UISprite>();
            // Pet and character items take the 3D preview path; every other type takes the icon
            // path.
            if (currentItem.Item_Type == (int)(DBC_Item.ItemTypes.Pet)
                    || currentItem.Item_Type == (int)(DBC_Item.ItemTypes.Char))
            {
                foreach (UISprite sp in ArraySprites)
                {
                    if (sp.name.Equals("Item_Sprite"))
                    {
                        sp.enabled = false;
                    }
                    else if (sp.name.Equals("Item_Grade"))
                    {
                        sp.enabled = false;
                    }
                }

                // Turns on the preview texture that the icon branch below switches off.
                GameObject Character_Texture = Global.GetChild(msg, "Character_Texture");
                if (null != Character_Texture)
                {
                    Character_Texture.SetActive(true);
                }
                GameObject RewardChracterCamera = GameObject.Find("RewardChracterCamera");
                if (null != RewardChracterCamera)
                {
                    GameObject Pos = Global.GetChild(RewardChracterCamera, "Pos");
                    if (null != Pos)
                    {
                        GameObject clonedata = null;
                        string path = string.Empty;
                        // The Resources folder depends on the item type. Path stays empty when the
                        // matching attribute row is missing.
                        if (currentItem.Item_Type == (int)(DBC_Item.ItemTypes.Pet))
                        {
                            if (attribute_pet != null)
                            {
                                path = "Prefabs/Pet/" + attribute_pet.Prefab_Name;
                            }
                        }
                        else
                        {
                            if (attribute_char != null)
                            {
                                path = "Prefabs/Player/" + attribute_char.Prefab_Name;
                            }
                        }
                        // The same load and placement as the character reward: the instance goes
                        // to the camera rig's "Pos" child.
                        clonedata = Global.LoadResourceInstance(path);
                        if (null != clonedata)
                        {
                            clonedata.transform.position = Pos.transform.position;
                            clonedata.transform.rotation = Pos.transform.rotation;
                            // Both actor kinds are checked because the prefab may be a player or a
                            // pet; each one that is present starts its own dance animation.
                            PlayerActor clonePlayer = clonedata.GetComponent<PlayerActor>();
                            if (null != clonePlayer)
                            {
                                clonePlayer.SetAni(PlayerActor.State.DANCE);
                            }
                            PetActor clonepet = clonedata.GetComponent<PetActor>();
                            if (null != clonepet)
                            {
                                clonepet.ChangeAnimation(PetActor.Pet_State.DANCE);
                            }
                        }
                    }
                }
            }
            else
            {
                GameObject Character_Texture = Global.GetChild(msg, "Character_Texture");
                if (null != Character_Texture)
                {
                    Character_Texture.SetActive(false);
                }

                foreach (UISprite sp in ArraySprites)
                {
                    if (sp.name.Equals("Item_Sprite"))
                    {
                        sp.enabled = true;
                        // Icon2 is preferred when it is set; otherwise the item's regular Icon is
                        // used.
                        if (!string.IsNullOrEmpty(currentItem.Icon2))
                        {
                            sp.spriteName = currentItem.Icon2;
                        }
                        else
                        {
                            sp.spriteName = currentItem.Icon;
                        }

                        TweenRotation tw_rotat = sp.GetComponent<TweenRotation>();
                        if (null != tw_rotat)
                        {
                            GameSoundManager.Get.Play("UI_GiveItem", false);
                            tw_rotat.ResetToBeginning();
                            tw_rotat.Toggle();
                        }
                    }
                    else if (sp.name.Equals("Item_Grade"))
                    {
                        // Disabled first, then re-enabled in every branch. The background comes
                        // from the weapon row if RefID matches one, else from the artifact row,
                        // else it falls back to "Gamble_Open". The match is made by RefID alone,
                        // whatever the item type.
                        sp.enabled = false;
                        if(null != weapon)
                        {
                            sp.enabled = true;
                            sp.spriteName = weapon.IconBG_Name;
                        }
                        else if (null != attribute_artifact)
                        {
                            sp.enabled = true;
                            sp.spriteName = attribute_artifact.Icon_Base;
                        }
                        else
                        {
                            sp.enabled = true;
                            sp.spriteName = "Gamble_Open";
                        }

                    }
                    else if (sp.name.Equals("Msg"))
                    {
                        sp.enabled = true;
                    }
                }
            }

            UILabel[] ArrayLabels = msg.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < ArrayLabels.Length; i++)
            {
                switch (ArrayLabels[i].name)
                {
                    case "Kind_Label":
                        // Kind text by item type: pet and character share one string, type 26 gets
                        // the weapon damage comparison, type 3 gets the artifact summary, and any
                        // other type gets empty text.
                        if (currentItem.Item_Type == (int)DBC_Item.ItemTypes.Pet)
                        {
                            ArrayLabels[i].text = Global.GetUITableString(Type_UIText.InGAME_TEXT_13);
                        }
                        else if (currentItem.Item_Type == (int)DBC_Item.ItemTypes.Char) //character
                        {
                            ArrayLabels[i].text = Global.GetUITableString(Type_UIText.InGAME_TEXT_13);
                        }
                        else if (currentItem.Item_Type == 26) //weapon
                        {
                            // A local match on the weapon's UsageClass. Unlike ShowWeaponUI, it
                            // leaves Weapon_Character and the UID untouched, so OnEquipClick is
                            // unaffected.
                            ClientCharacterData character = Global.PlayerInfo.ClientCharacterList.Find(
                                 (ClientCharacterData d) =>
                                 {
                                     return d.AttributeChar.Class == weapon.UsageClass;
                                 });

                            ClientWeaponData serverw = null;
                            if (character != null && character.ServerCharData != null)
                            {
                                serverw = Global.PlayerInfo.GetClientWeaponData(character.ServerCharData.EquipWeaponDetail);
                            }

                            // Same arithmetic as ShowWeaponUI. Example: new 80 against equipped 95
                            // shows "80(-15)".
                            int damage_label = weapon.Basic_Damage;
                            if (serverw != null)
                            {
                                damage_label = weapon.Basic_Damage - serverw.AttributeWeapon.Basic_Damage;
                            }

                            if (character == null)
                            {
                                ArrayLabels[i].text = string.Format("{0} {1}",
                                    Global.GetUITableString(Type_UIText.UI_TEXT_107),
                                    weapon.Basic_Damage);
                            }
                            else
                            {
                                if (damage_label >= 0)
                                {
                                    ArrayLabels[i].text = string.Format("{0} {1}(+{2})",
                                        Global.GetUITableString(Type_UIText.UI_TEXT_107),
                                        weapon.Basic_Damage,
                                        damage_label);
                                }
                                else
                                {
                                    ArrayLabels[i].text = string.Format("{0} {1}({2})",
                                        Global.GetUITableString(Type_UIText.UI_TEXT_107),
                                        weapon.Basic_Damage,
                                        damage_label);
                                }
                            }
                        }
                        else if (currentItem.Item_Type == 3) //artifact
                        {
                            // Same summary as ShowArtifactUI, built from the artifact row found by
                            // RefID.
                            string _slot = string.Empty;
                            if (attribute_artifact.ApplyChar != 0)
                            {
                                DBC_Type_Class tb_class = DBC_Type_Class.GetById(attribute_artifact.ApplyChar);
                                if (tb_class != null)
                                {
                                    _slot += "[" + tb_class.Name + "]" + "\n";
                                }
                            }

                            if (attribute_artifact.Artifact_SkillFactor01 != 0)
                            {
                                DBC_Type_Artifact_SkillFactor tb_skillf1 = DBC_Type_Artifact_SkillFactor.GetById(attribute_artifact.Artifact_SkillFactor01);
                                if (tb_skillf1 != null)
                                {
                                    if (attribute_artifact.Oper01 == 4)
                                    {
                                        _slot = _slot + string.Format("{0} +{1}%", tb_skillf1.Name, attribute_artifact.Skill_Value01);
                                    }
                                    else if (attribute_artifact.Oper01 == 1)
                                    {
                                        _slot = _slot + string.Format("{0} +{1}", tb_skillf1.Name, attribute_artifact.Skill_Value01);
                                    }
                                    else if (attribute_artifact.Oper01 == 5)
                                    {
                                        _slot = _slot + string.Format("{0} -{1}%", tb_skillf1.Name, attribute_artifact.Skill_Value01);
                                    }
                                    else if (attribute_artifact.Oper01 == 2)
                                    {
                                        _slot = _slot + string.Format("{0} -{1}", tb_skillf1.Name, attribute_artifact.Skill_Value01);
                                    }
                                }
                            }

                            if (attribute_artifact.Artifact_SkillFactor02 != 0)
                            {
                                DBC_Type_Artifact_SkillFactor tb_skillf2 = DBC_Type_Artifact_SkillFactor.GetById(attribute_artifact.Artifact_SkillFactor02);
                                if (tb_skillf2 != null)
                                {
                                    if (attribute_artifact.Oper01 == 4)
                                    {
                                        _slot = _slot + string.Format("{0} +{1}%", tb_skillf2.Name, attribute_artifact.Skill_Value02);
                                    }
                                    else if (attribute_artifact.Oper01 == 1)
                                    {
                                        _slot = _slot + string.Format("{0} +{1}", tb_skillf2.Name, attribute_artifact.Skill_Value02);
                                    }
                                    else if (attribute_artifact.Oper01 == 5)
                                    {
                                        _slot = _slot + string.Format("{0} -{1}%", tb_skillf2.Name, attribute_artifact.Skill_Value02);
                                    }
                                    else if (attribute_artifact.Oper01 == 2)
                                    {
                                        _slot = _slot + string.Format("{0} -{1}", tb_skillf2.Name, attribute_artifact.Skill_Value02);
                                    }
                                }
                            }
                            ArrayLabels[i].text = _slot;
                        }
                        else
                        {
                            ArrayLabels[i].text = string.Empty;
                        }
                        break;
                    case "Name_Label":
                        // The name is written first and a count is appended with +=, so the count
                        // always follows the item name.
                        ArrayLabels[i].text = currentItem.Item_Name;

                        // Item_Type is cast to Type_Item here to pick the count format. The listed
                        // types format UI_TEXT_145 with the count; any other type appends a space
                        // and the number, e.g. "X" with count 3 becomes "X 3".
                        switch((Type_Item)currentItem.Item_Type)
                        {
                            case Type_Item.IngameItem:
                            case Type_Item.StoreItem:
                            case Type_Item.Crystal:
                            case Type_Item.Heart:
                            case Type_Item.Cash:
                            case Type_Item.Rune_Lottery:
                            case Type_Item.Normal_Artifact_Summon:
                            case Type_Item.Rare_Artifact_Summon:
                            case Type_Item.Rune_Red:
                            case Type_Item.Rune_Green:
                            case Type_Item.Rune_Blue:
                            case Type_Item.Rune_Grey:
                            case Type_Item.Rune_Purple:
                            case Type_Item.Rune_Gold:
                            case Type_Item.DropBomb:
                            case Type_Item.Normal_Weapon_Summon:
                            case Type_Item.Rare_Weapon_Summon:
                                // UI_TEXT_145 is used as a format string with the count as {0},
                                // appended to the name.
                                ArrayLabels[i].text += string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_145), item_count);
                                break;
                            default:
                                // Plain fallback for types not in the list above.
                                ArrayLabels[i].text += " " + item_count.ToString();
                                break;
                        }
                        break;
                    case "Weapon_Detail_Label":
                        // A specialty text appears only for type 26 items with a weapon row;
                        // everything else clears the label.
                        if (currentItem.Item_Type == 26 && weapon != null)
                        {
                            ArrayLabels[i].text = weapon.Specialty_Script;
                        }
                        else
                        {
                            ArrayLabels[i].text = string.Empty;
                        }
                        break;
                    case "TitleLabel":
                        string resultString = string.Empty;
                        // Stage uses the same GOLD_TITLE_01 category as the gold reward.
                        if (rewardtype == ItemRewardType.Stage)
                        {
                            resultString = string.Format(
                                Global.GetUITableString(Type_UIText.UI_TEXT_81),
                                Global.GetUITableString(Type_UIText.GOLD_TITLE_01));
                        }
                        else
                        {
                            switch (rewardtype)
                            {
                                case ItemRewardType.Eri:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_209));
                                    break;
                                case ItemRewardType.Kael:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_210));
                                    break;
                                case ItemRewardType.Victoria:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_211));
                                    break;
                                case ItemRewardType.Zaha:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_212));
                                    break;
                                case ItemRewardType.Zyden:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_213));
                                    break;
                                case ItemRewardType.ThanksGiving:
                                    // ThanksGiving is handled only here. The event row is the one
                                    // whose reward item and count equal this item's id and count.
                                    DBC_ThanksGiving_EventReward tb_thanksE = DBC_ThanksGiving_EventReward.
                                        First(d => d.Reward_Item == item_id && d.Reward_Count == item_count);

                                    if (null != tb_thanksE)
                                    {
                                        // UI_TEXT_264 gets the row's EventCake_Count as {0}; with
                                        // no row the title stays empty.
                                        resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_264), tb_thanksE.EventCake_Count);
                                    }
                                    else
                                    {
                                        resultString = string.Empty;
                                    }
                                    
                                    break;
                                case ItemRewardType.MaxLevel:
                                    resultString = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_80), Global.GetUITableString(Type_UIText.UI_TEXT_214));
                                    break;
                                default:
                                    //do nothing
                                    break;
                            }
                        }
                        // Written even when empty, so a title left over from a previous reward
                        // does not remain.
                        ArrayLabels[i].text = resultString;
                        break;
                    default:
                        //do nothing
                        break;
                }
            }
        }

        // Reached after any valid item id, whether or not the "Msg" child existed.
        return true;
    }
    #endregion
}
