/*
 * Maps rows of the Acount_AfterFight table to objects and gives static lookups over them. GetById
 * keeps each row it loads in a class-wide dictionary keyed by the integer form of the id, so a
 * repeat lookup skips the loader. First, Select and RawCount go to DesignTableLoader.Instance on
 * every call and neither read nor fill that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("Acount_AfterFight")]
public class DBC_Acount_AfterFight
{
    /// <summary>
    /// Private cache filled only by GetById; entries are added and never removed or replaced, so a
    /// row stays as it was when first loaded.
    /// </summary>
    private static Dictionary<int, DBC_Acount_AfterFight> DBCTable = new Dictionary<int, DBC_Acount_AfterFight>();

    [SQLite.PrimaryKey]
    public int ID { get; set; }
    public int Dorp_Id { get; set; }
    public int DrawMaxCount { get; set; }
    public int DrawMinCount { get; set; }
    public static DBC_Acount_AfterFight GetById(object id)
    {
        DBC_Acount_AfterFight dbc = null;
        int iid = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_Acount_AfterFight>(id);
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_Acount_AfterFight First(Expression<Func<DBC_Acount_AfterFight, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Acount_AfterFight>(predicate);
    }
    public static List<DBC_Acount_AfterFight> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Acount_AfterFight>();
    }
    public static List<DBC_Acount_AfterFight> Select(Expression<Func<DBC_Acount_AfterFight, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Acount_AfterFight>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Acount_AfterFight>();
    }
    public static long RawCount(Expression<Func<DBC_Acount_AfterFight, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_Acount_AfterFight>(predicate);
    }
}
