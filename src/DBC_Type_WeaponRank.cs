/*
 * Maps the Type_WeaponRank table, whose ID is a byte, to objects with static lookups. GetById
 * memoizes rows in a static int-keyed dictionary, loading each one from DesignTableLoader.Instance
 * on first request. First, Select and RawCount forward straight to the loader every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("Type_WeaponRank")]
public class DBC_Type_WeaponRank
{
    private static Dictionary<int, DBC_Type_WeaponRank> DBCTable = new Dictionary<int, DBC_Type_WeaponRank>();

    [SQLite.PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }
    public static DBC_Type_WeaponRank GetById(object id)
    {
        DBC_Type_WeaponRank dbc = null;
        // An id of 300 converts to int without error but cannot equal any byte ID, so what gets
        // cached under 300 is whatever the loader returns for it.
        int iid = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_Type_WeaponRank>(id);
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_Type_WeaponRank First(Expression<Func<DBC_Type_WeaponRank, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Type_WeaponRank>(predicate);
    }
    public static List<DBC_Type_WeaponRank> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_WeaponRank>();
    }
    public static List<DBC_Type_WeaponRank> Select(Expression<Func<DBC_Type_WeaponRank, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Type_WeaponRank>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_WeaponRank>();
    }
    public static long RawCount(Expression<Func<DBC_Type_WeaponRank, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_Type_WeaponRank>(predicate);
    }
}
