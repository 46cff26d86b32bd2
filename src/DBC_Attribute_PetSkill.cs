/*
 * Exposes the Attribute_PetSkill table as objects loaded through DesignTableLoader.Instance.
 * GetById memoises rows in a static dictionary by integer key. First, Select and RawCount pass
 * their expressions to the loader on every call and never touch that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable.Loader;
using SQLite;
using UnityEngine;

[Table("Attribute_PetSkill")]
public class DBC_Attribute_PetSkill
{
    #region Static Members

    /// <summary>
    /// Keeps one entry per converted key for the life of the process, including any null the loader
    /// handed back.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_PetSkill> DBCTable = new Dictionary<int, DBC_Attribute_PetSkill>();

    public static DBC_Attribute_PetSkill GetById(object id)
    {
        DBC_Attribute_PetSkill result = null;
        // Non-integral numbers are rounded to the nearest even integer. GetById(2.5) therefore
        // caches under key 2, while the loader receives 2.5 itself.
        int iKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iKey, out result))
        {
            return result;
        }
        result = DesignTableLoader.Instance.GetById<DBC_Attribute_PetSkill>(id);
        DBCTable.Add(iKey, result);
        return result;
    }

    public static DBC_Attribute_PetSkill First(Expression<Func<DBC_Attribute_PetSkill, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Attribute_PetSkill> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_PetSkill>();
    }

    public static List<DBC_Attribute_PetSkill> Select(Expression<Func<DBC_Attribute_PetSkill, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_PetSkill>();
    }

    public static long RawCount(Expression<Func<DBC_Attribute_PetSkill, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }

    #endregion

    #region Properties

    /// <summary>
    /// GetById keys its cache on this column's int type. Any value the loader returns is stored
    /// under the converted request key, not under this property.
    /// </summary>
    [PrimaryKey]
    public int ID { get; set; }

    public string Name { get; set; }

    public int Level { get; set; }

    public short Skill_ContinueTime { get; set; }

    public int Skill_Factor { get; set; }

    public int Skill_Value { get; set; }

    public int Dmg { get; set; }

    public float Dmg_Radius { get; set; }

    public string Summons_Prefab { get; set; }

    public string Skill_Aura_Effect { get; set; }

    public string Skill_Fire_Effect { get; set; }

    public string Skill_Hit_Effect { get; set; }

    public string Shot_Sound { get; set; }

    public string End_Sound { get; set; }

    #endregion
}
