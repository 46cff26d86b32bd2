/*
 * Exposes the Type_WeaponSpecialtyType table as rows keyed by a byte ID, with static read methods
 * over DesignTableLoader.Instance. GetById converts the id to int, returns a cached row when the
 * static dictionary has that key, and otherwise loads and caches it. The First, Select and
 * RawCount overloads are uncached pass-throughs, with predicates handed over as expression trees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("Type_WeaponSpecialtyType")]
public class DBC_Type_WeaponSpecialtyType
{
    private static Dictionary<int, DBC_Type_WeaponSpecialtyType> DBCTable = new Dictionary<int, DBC_Type_WeaponSpecialtyType>();

    [SQLite.PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }
    public static DBC_Type_WeaponSpecialtyType GetById(object id)
    {
        DBC_Type_WeaponSpecialtyType dbc = null;
        int iid = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_Type_WeaponSpecialtyType>(id);
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_Type_WeaponSpecialtyType First(Expression<Func<DBC_Type_WeaponSpecialtyType, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Type_WeaponSpecialtyType>(predicate);
    }
    public static List<DBC_Type_WeaponSpecialtyType> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_WeaponSpecialtyType>();
    }
    public static List<DBC_Type_WeaponSpecialtyType> Select(Expression<Func<DBC_Type_WeaponSpecialtyType, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Type_WeaponSpecialtyType>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_WeaponSpecialtyType>();
    }
    /// <summary>
    /// The predicate is an Expression, not a compiled delegate, so the loader receives the
    /// expression tree to evaluate.
    /// </summary>
    public static long RawCount(Expression<Func<DBC_Type_WeaponSpecialtyType, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_Type_WeaponSpecialtyType>(predicate);
    }
}
