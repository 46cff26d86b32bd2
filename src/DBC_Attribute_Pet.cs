/*
 * Reads rows of the Attribute_Pet table through DesignTableLoader and exposes them via static
 * helpers. GetById turns the id into an int and serves repeat requests from a static dictionary,
 * calling the loader only on a miss. The predicate and count helpers bypass that dictionary and
 * query the loader each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable.Loader;
using SQLite;
using UnityEngine;

[Table("Attribute_Pet")]
public class DBC_Attribute_Pet
{
    #region Static Members

    /// <summary>
    /// This cache is shared by every caller in the process. An entry, once added, is never replaced
    /// or removed by the code here.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_Pet> DBCTable = new Dictionary<int, DBC_Attribute_Pet>();

    public static DBC_Attribute_Pet GetById(object id)
    {
        DBC_Attribute_Pet result = null;
        // Convert.ToInt32 of a null object yields 0, so a null id is cached under key 0, while the
        // loader is still called with null.
        int iKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iKey, out result))
        {
            return result;
        }
        // On a miss the loader result is added under iKey before returning, so the next call with
        // an equal key skips the loader.
        result = DesignTableLoader.Instance.GetById<DBC_Attribute_Pet>(id);
        DBCTable.Add(iKey, result);
        return result;
    }

    public static DBC_Attribute_Pet First(Expression<Func<DBC_Attribute_Pet, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Attribute_Pet> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_Pet>();
    }

    /// <summary>
    /// The list comes from the loader on each call and is not drawn from the GetById cache, so its
    /// elements can differ from the instances GetById returns.
    /// </summary>
    public static List<DBC_Attribute_Pet> Select(Expression<Func<DBC_Attribute_Pet, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_Pet>();
    }

    public static long RawCount(Expression<Func<DBC_Attribute_Pet, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }

    #endregion

    #region Properties

    /// <summary>
    /// This is the key that GetById converts to and caches under. Its public setter also lets
    /// callers edit a cached row for everyone.
    /// </summary>
    [PrimaryKey]
    public int ID { get; set; }

    public int Class { get; set; }

    public string Name { get; set; }

    public int Level { get; set; }

    public int RunSpeed { get; set; }

    public int Stamina { get; set; }

    public int Recovery_Time { get; set; }

    public int Dmg { get; set; }

    public float Attack_Range { get; set; }

    public int Skill_Time { get; set; }

    public int SkillID01 { get; set; }

    public int SkillID02 { get; set; }

    public int SkillID03 { get; set; }

    public int GiveType { get; set; }

    public int PriceType { get; set; }

    public int Price { get; set; }

    public int Upgrade_Gold { get; set; }

    public int Upgrade_Diamond { get; set; }

    public int Upgrade_Point { get; set; }

    public string Acq_Condition { get; set; }

    public string Script_Shot { get; set; }

    public string Script { get; set; }

    public string Prefab_Name { get; set; }

    public string Icon { get; set; }

    public int Upgrade_ID { get; set; }

    public string Attack_Effect { get; set; }

    public string Hit_Effect { get; set; }

    public string Message_Script1 { get; set; }

    public string Attack_Sound { get; set; }

    public int Attack_Contime { get; set; }

    public int AttackType { get; set; }

    public int Attack_Cooltime { get; set; }

    public string Message_Script2 { get; set; }

    public int PriceChange_ConditionType { get; set; }

    public int ConditionValue01 { get; set; }

    public int ConditionValue02 { get; set; }

    public int ChangePriceType { get; set; }

    public int ChangePrice { get; set; }

    public int PrerequisiteId { get; set; }

    public int Quality { get; set; }

    public int Fighting { get; set; }

    #endregion
}
