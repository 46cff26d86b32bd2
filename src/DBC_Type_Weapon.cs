/*
 * Wraps the Type_Weapon table, whose primary key ID is a byte, with static read methods over
 * DesignTableLoader.Instance. GetById widens any id to int and caches loaded rows in a static
 * dictionary under that int. First, Select and RawCount go to the loader on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("Type_Weapon")]
public class DBC_Type_Weapon
{
    private static Dictionary<int, DBC_Type_Weapon> DBCTable = new Dictionary<int, DBC_Type_Weapon>();

    [SQLite.PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }
    public static DBC_Type_Weapon GetById(object id)
    {
        DBC_Type_Weapon dbc = null;
        int iid = Convert.ToInt32(id);
        // An id of byte 3 and one of int 3 both become key 3 here and share one entry.
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_Type_Weapon>(id);
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_Type_Weapon First(Expression<Func<DBC_Type_Weapon, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Type_Weapon>(predicate);
    }
    public static List<DBC_Type_Weapon> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_Weapon>();
    }
    public static List<DBC_Type_Weapon> Select(Expression<Func<DBC_Type_Weapon, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Type_Weapon>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_Weapon>();
    }
    public static long RawCount(Expression<Func<DBC_Type_Weapon, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_Type_Weapon>(predicate);
    }
}
