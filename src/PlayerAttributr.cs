/*
 * Holds the selected character, pet and weapon records and the player's current and maximum HP,
 * and builds the in-game player from them. InstanceCharacter destroys any previous player,
 * refreshes the static artifact list, upgrades the character and weapon records by artifact
 * bonuses, loads the prefab and equips the weapon. It then fires store item skills, fills the
 * special gauge and ends with InitAttribute. Every HP change is pushed to the SceneGame object
 * found by name, and shots pass through IsShot, which collects pickup items instead of firing.
 */
using System;
using System.Collections.Generic;
using Protocol;
using UnityEngine;

/// <summary>
/// Pairs a store item record with how many the player holds; InstanceCharacter fills Count from the
/// user's flare count.
/// </summary>
public class EquipItemAttribute
{
    public DBC_Attribute_StoreItem Attribute { get; set; }

    public int Count { get; set; }
}

public class PlayerAttributeInfo
{
    public DBC_Attribute_Char Selected_Character_Attribute { get; set; }

    public DBC_Attribute_Pet Selected_Pet_Attribute { get; set; }

    public DBC_Attribute_Weapon Player_Weapon { get; set; }

    public int HP_Max { get; set; }

    public int HP { get; set; }

    /// <summary>
    /// Adds a signed delta, clamps HP to the range 0..HP_Max and refreshes the HP display; does
    /// nothing once the game has ended. Example: HP 80, HP_Max 100, a = 30 gives 110, clamped to
    /// 100; a = -120 gives -40, clamped to 0.
    /// </summary>
    public void SetHPPlus(int a)
    {
        if (GameClearManager.Get.bGameEnd)
        {
            return;
        }
        this.HP += a;
        this.HP = Mathf.Min(this.HP, this.HP_Max);
        this.HP = Mathf.Max(0, this.HP);
        this.UpdateHP();
    }

    public List<EquipItemAttribute> EquipStoreItems = new List<EquipItemAttribute>();

    public PlayerActor player { get; set; }

    public void InstanceCharacter(bool relay = false)
    {
        if (null != this.player)
        {
            this.player.PlayerDestroy();
            this.player = null;
        }
        // Must run before every GetValue call below, because GetValue reads the static artifact
        // list that Init rebuilds from the current slot data.
        PlayerArtifact.Init();
        int num = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Char_Level, 0f);
        // Moves the character record forward by the artifact level bonus, e.g. ID 1005 with a
        // bonus of 2 becomes record 1007; skipped at level 60 or more, and the record is kept if
        // no record has the shifted ID.
        if (num > 0 && this.Selected_Character_Attribute.Level < 60)
        {
            DBC_Attribute_Char byId = DBC_Attribute_Char.GetById(this.Selected_Character_Attribute.ID + num);
            if (byId != null)
            {
                this.Selected_Character_Attribute = DBC_Attribute_Char.GetById(this.Selected_Character_Attribute.ID + num);
            }
        }
        string resourcePath = "Prefabs/Player/" + this.Selected_Character_Attribute.Prefab_Name;
        GameObject gameObject = Global.LoadResourceInstance(resourcePath);
        GameClassParticleManager.Get.Init();
        if (null != gameObject)
        {
            this.player = gameObject.GetComponent<PlayerActor>();
            this.player.Attribute = this.Selected_Character_Attribute;
            // With base_value 0, only Plus and Minus artifact operators contribute here; the
            // multiplying operators yield 0.
            float value = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Weapon_Grade, 0f);
            if (value > 0f && this.Player_Weapon != null)
            {
                int id = this.Player_Weapon.ID + (int)value;
                DBC_Attribute_Weapon byId2 = DBC_Attribute_Weapon.GetById(id);
                // The upgraded weapon is used only if it exists and has the same WeaponSort as the
                // selected one; otherwise the selected weapon stays.
                if (byId2 != null && this.Player_Weapon.WeaponSort == byId2.WeaponSort)
                {
                    this.player.EquipWeapon = byId2;
                }
                else
                {
                    this.player.EquipWeapon = this.Player_Weapon;
                }
            }
            else
            {
                // Falls back to the weapon record with ID 4001 when none was selected, and stores
                // it back into Player_Weapon.
                if (this.Player_Weapon == null)
                {
                    DBC_Attribute_Weapon byId3 = DBC_Attribute_Weapon.GetById("4001");
                    this.Player_Weapon = byId3;
                    Debug.Log("强制使用默认的4001武器!!");
                }
                this.player.EquipWeapon = this.Player_Weapon;
            }
            this.player.Init(relay);
            if (Global.PlayerInfo.UserInfoData != null && Global.PlayerInfo.UserInfoData.ItemCount_Flare > 0)
            {
                DBC_Attribute_StoreItem byId4 = DBC_Attribute_StoreItem.GetById(6);
                if (byId4 != null)
                {
                    EquipItemAttribute equipItemAttribute = new EquipItemAttribute();
                    equipItemAttribute.Attribute = byId4;
                    equipItemAttribute.Count = Global.PlayerInfo.UserInfoData.ItemCount_Flare;
                    this.EquipStoreItems.Add(equipItemAttribute);
                }
            }
            PlayerSkill skill = this.player.GetSkill();
            if (null != skill)
            {
                foreach (EquipItemAttribute equipItemAttribute2 in this.EquipStoreItems)
                {
                    // Only store items with UseType 2 fire their skill here, once per entry in the
                    // list.
                    if (equipItemAttribute2.Attribute.UseType == 2)
                    {
                        skill.OnSkill(equipItemAttribute2.Attribute.SkillID, Vector3.zero, null);
                    }
                }
            }
            // Each point of the artifact SpecialPoint value raises the special gauge by one step;
            // the gauge is looked up by name under UIGameRoot and skipped silently if any lookup
            // fails.
            int num2 = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.SpecialPoint, 0f);
            if (num2 != 0)
            {
                GameObject gameObject2 = GameObject.Find("UIGameRoot");
                GameObject child = null;
                if (null != gameObject2)
                {
                    child = Global.GetChild(gameObject2, "SpecialGauge");
                }
                USpecialGauge component = null;
                if (null != child)
                {
                    component = child.GetComponent<USpecialGauge>();
                }
                if (null != component)
                {
                    for (int i = 0; i < num2; i++)
                    {
                        component.IncreaseGauge();
                    }
                }
            }
        }
        GameStageManager.Get.RoomMng.InitCameraPosition();
        // Runs last so HP is computed from the character record chosen above and the new player's
        // skill buffs.
        this.InitAttribute();
    }

    public void InitAttribute()
    {
        this.CalculateHP();
    }

    /// <summary>
    /// Scales the character's MaxHP by the skill's Hp buff when that buff is nonzero, then adds the
    /// artifact HP bonus computed against the scaled value. Example: MaxHP 200, buff 1.5 gives 300;
    /// a Percent artifact of 10 adds 30, so HP and HP_Max become 330.
    /// </summary>
    private void CalculateHP()
    {
        int num = this.Selected_Character_Attribute.MaxHP;
        PlayerSkill skill = this.player.GetSkill();
        if (null != skill)
        {
            float buffValue = skill.buff_info.GetBuffValue(Type_SkillFactor.Hp);
            if (buffValue != 0f)
            {
                num = (int)((float)num * buffValue);
            }
        }
        num += (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.HP, (float)num);
        this.HP = num;
        this.HP_Max = this.HP;
        this.InitUI();
    }

    /// <summary>
    /// Returns false during game over and when the picked object is a bubble or recovery item,
    /// which is collected with a crash particle instead of being shot; a null or any other object
    /// returns true.
    /// </summary>
    public bool IsShot(GameObject pickObject)
    {
        if (GameStageManager.Get != null && GameStageManager.Get.gameOver)
        {
            return false;
        }
        if (pickObject)
        {
            BubbleItem component = pickObject.GetComponent<BubbleItem>();
            if (null != component)
            {
                Quaternion identity = Quaternion.identity;
                identity.eulerAngles = new Vector3(-90f, 0f, 0f);
                GameParticleManager.Get.Spawner("Item_bubble_Crash", component.transform.position, identity);
                component.OnTakeItem();
                return false;
            }
            RecoveryItem component2 = pickObject.GetComponent<RecoveryItem>();
            if (null != component2)
            {
                Quaternion identity2 = Quaternion.identity;
                identity2.eulerAngles = new Vector3(-90f, 0f, 0f);
                GameParticleManager.Get.Spawner("Item_bubble_Crash", component2.transform.position, identity2);
                component2.OnTakeItem();
                return false;
            }
        }
        return true;
    }

    public void OnShot(GameObject pickObj, Vector3 pickPos)
    {
        if (!this.IsShot(pickObj))
        {
            return;
        }
        this.player.OnShot(pickPos, pickObj);
    }

    /// <summary>
    /// Refreshes portrait, symbols and HP display, passing true to InitHP only when the skill's Hp
    /// buff is nonzero; does nothing when the SceneGame object or component is missing.
    /// </summary>
    public void InitUI()
    {
        GameObject gameObject = GameObject.Find("SceneGame");
        if (null == gameObject)
        {
            return;
        }
        SceneGame component = gameObject.GetComponent<SceneGame>();
        if (null == component)
        {
            return;
        }
        component.InitPortrait();
        component.InitSymbolUI();
        PlayerSkill skill = this.player.GetSkill();
        float num = 0f;
        if (null != skill)
        {
            num = skill.buff_info.GetBuffValue(Type_SkillFactor.Hp);
        }
        if (num != 0f)
        {
            component.InitHP(true);
        }
        else
        {
            component.InitHP(false);
        }
    }

    /// <summary>
    /// Does nothing without the SceneGame object or component, so HP values still change without a
    /// display.
    /// </summary>
    public void UpdateHP()
    {
        GameObject gameObject = GameObject.Find("SceneGame");
        if (null == gameObject)
        {
            return;
        }
        SceneGame component = gameObject.GetComponent<SceneGame>();
        if (null == component)
        {
            return;
        }
        component.UpdateHP();
    }
}
