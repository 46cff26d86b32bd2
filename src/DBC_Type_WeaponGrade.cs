/*
 * Gives typed access to rows of the Type_WeaponGrade table, keyed by a byte ID, through static
 * methods. GetById converts its argument to int, checks a static dictionary and loads from
 * DesignTableLoader.Instance only on a miss, caching the result. The predicate-based and
 * unfiltered queries skip the dictionary entirely.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("Type_WeaponGrade")]
public class DBC_Type_WeaponGrade
{
    private static Dictionary<int, DBC_Type_WeaponGrade> DBCTable = new Dictionary<int, DBC_Type_WeaponGrade>();

    [SQLite.PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }
    public static DBC_Type_WeaponGrade GetById(object id)
    {
        DBC_Type_WeaponGrade dbc = null;
        int iid = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_Type_WeaponGrade>(id);
        // Storing the result here is what lets later lookups for this id return without calling
        // the loader.
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_Type_WeaponGrade First(Expression<Func<DBC_Type_WeaponGrade, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Type_WeaponGrade>(predicate);
    }
    public static List<DBC_Type_WeaponGrade> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_WeaponGrade>();
    }
    public static List<DBC_Type_WeaponGrade> Select(Expression<Func<DBC_Type_WeaponGrade, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Type_WeaponGrade>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_WeaponGrade>();
    }
    public static long RawCount(Expression<Func<DBC_Type_WeaponGrade, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_Type_WeaponGrade>(predicate);
    }
}
