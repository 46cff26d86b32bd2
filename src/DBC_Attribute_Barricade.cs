/*
 * Maps rows of the Attribute_Barricade table onto objects and offers static lookups that hand the
 * work to the shared DesignTableLoader. GetById keeps a per-class cache, so each key reaches the
 * loader once. The First, Select and RawCount methods go to the loader on every call and neither
 * read nor fill that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable.Loader;
using SQLite;
using UnityEngine;

[Table("Attribute_Barricade")]
public class DBC_Attribute_Barricade
{
    #region Static Members

    /// <summary>
    /// The cache lives for the whole process and nothing here clears it, so a row read once comes
    /// back as the same instance on every later GetById call.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_Barricade> DBCTable = new Dictionary<int, DBC_Attribute_Barricade>();

    public static DBC_Attribute_Barricade GetById(object id)
    {
        DBC_Attribute_Barricade result = null;
        // Convert.ToInt32 throws FormatException for "abc" and OverflowException for 3000000000,
        // so such ids fail before the cache is checked.
        int iKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iKey, out result))
        {
            return result;
        }
        result = DesignTableLoader.Instance.GetById<DBC_Attribute_Barricade>(id);
        DBCTable.Add(iKey, result);
        return result;
    }

    public static DBC_Attribute_Barricade First(Expression<Func<DBC_Attribute_Barricade, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Attribute_Barricade> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_Barricade>();
    }

    public static List<DBC_Attribute_Barricade> Select(Expression<Func<DBC_Attribute_Barricade, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_Barricade>();
    }

    public static long RawCount(Expression<Func<DBC_Attribute_Barricade, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }

    #endregion

    #region Properties

    [PrimaryKey]
    public int ID { get; set; }

    public string Name { get; set; }

    public int Barricade_Factor { get; set; }

    public int Operator { get; set; }

    public float Factor_Value { get; set; }

    public string Prefab { get; set; }

    public string Hit_Sound { get; set; }

    #endregion
}
