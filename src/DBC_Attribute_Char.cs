/*
 * Binds the Attribute_Char table, using its property names and types as the columns it is read
 * with, and offers static lookups through DesignTableLoader.Instance. Rows fetched with GetById
 * are kept in a static dictionary keyed by the integer ID. First, both Select overloads and both
 * RawCount overloads query the loader afresh each time, so the objects they return are not the
 * cached ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable.Loader;
using SQLite;
using UnityEngine;

[Table("Attribute_Char")]
public class DBC_Attribute_Char
{
    #region Static Members

    /// <summary>
    /// Stores whatever the loader returned for a key, even null, so a later call for that key gets
    /// it back without asking the loader again. If the loader throws, nothing is stored.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_Char> DBCTable = new Dictionary<int, DBC_Attribute_Char>();

    public static DBC_Attribute_Char GetById(object id)
    {
        DBC_Attribute_Char result = null;
        // The cache key is the converted int, while the loader below is still passed the original
        // id object. For example, GetById("7") and GetById(7) share entry 7.
        int iKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iKey, out result))
        {
            return result;
        }
        // Reached only on a cache miss. The key was just found absent, so Add does not meet a
        // duplicate within this call.
        result = DesignTableLoader.Instance.GetById<DBC_Attribute_Char>(id);
        DBCTable.Add(iKey, result);
        return result;
    }

    /// <summary>
    /// Returns the loader's answer for the expression directly, without looking in or adding to the
    /// cache.
    /// </summary>
    public static DBC_Attribute_Char First(Expression<Func<DBC_Attribute_Char, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Attribute_Char> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_Char>();
    }

    public static List<DBC_Attribute_Char> Select(Expression<Func<DBC_Attribute_Char, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    /// <summary>
    /// Counts the table's rows through the loader, so the number of cached entries has no effect on
    /// the result.
    /// </summary>
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_Char>();
    }

    public static long RawCount(Expression<Func<DBC_Attribute_Char, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }

    #endregion

    #region Properties

    /// <summary>
    /// The setters are public, so a caller that changes a field on a row from GetById changes what
    /// every later caller for that ID receives.
    /// </summary>
    [PrimaryKey]
    public int ID { get; set; }

    /// <summary>
    /// Declared short while the neighbouring numeric columns are int, so the values stored here
    /// have to fit the 16-bit range.
    /// </summary>
    public short Class { get; set; }

    public string Name { get; set; }

    public int WeaponType { get; set; }

    public string Gethit_Effect { get; set; }

    public string Fire_Sound { get; set; }

    public string Gethit_Sound { get; set; }

    public string Reload_Sound { get; set; }

    public int Level { get; set; }

    public int Damage { get; set; }

    public int Skill_Damage { get; set; }

    public float HeadShot_Bouns { get; set; }

    public int Client_BasicWeapon { get; set; }

    public int BasicWeapon { get; set; }

    public int FullLevel_Artifact { get; set; }

    public int MaxHP { get; set; }

    public int Matching_PetID { get; set; }

    public int Matching_SkillID { get; set; }

    public int PriceType { get; set; }

    public int Price { get; set; }

    public int Buy_Char { get; set; }

    public int Upgrade_Gold { get; set; }

    public int Upgrade_Diamond { get; set; }

    public int Upgrade_Point { get; set; }

    public string Acq_Condition { get; set; }

    public string Buy_Benefit { get; set; }

    public string Char_Script { get; set; }

    public string Weapon_Name { get; set; }

    public string Weapon_Script { get; set; }

    public string Prefab_Name { get; set; }

    public string Icon { get; set; }

    public int Upgrade_ID { get; set; }

    public int Special_Skill { get; set; }

    public int MainTarget_StunChance { get; set; }

    public int MainTarget_StunTime { get; set; }

    public int MainTarget_AutoHit_Time { get; set; }

    public double MainTarget_Synch_Bonus { get; set; }

    public short SubTarget_MaxCount { get; set; }

    public double SubTarget_Damage { get; set; }

    public int SubTarget_StunChance { get; set; }

    public int SubTarget_StunTime { get; set; }

    public double SubAttack_Length { get; set; }

    public string PowerBullet_Start_Effect { get; set; }

    public string PowerBullet_Effect { get; set; }

    public string PowerBullet_PrepareSound { get; set; }

    public string PowerBullet_ShotSound { get; set; }

    public int Charm_ContinueTime { get; set; }

    public int MainTarget_Slowtime { get; set; }

    public int BulletCount { get; set; }

    public int Geote_StunCount { get; set; }

    public string Message_Script { get; set; }

    public string Icon_Name2 { get; set; }

    public string Icon_Name { get; set; }

    public int Victoria_ForceMax { get; set; }

    public int Victoria_ForceHitUse { get; set; }

    public int Victoria_ForceTimeUse { get; set; }

    public int Victoria_Recharge { get; set; }

    public string Skill_Sound { get; set; }

    public string Start_Comment { get; set; }

    public int PrerequisiteId { get; set; }

    public int Quality { get; set; }

    public int Fighting { get; set; }

    #endregion
}
