/*
 * Maps the NPC_Looting table to objects and exposes static reads backed by
 * DesignTableLoader.Instance. Rows fetched by id are kept in a static dictionary so each id is
 * loaded at most once by GetById. Queries by predicate, full selects and counts bypass that
 * dictionary and reach the loader every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("NPC_Looting")]
public class DBC_NPC_Looting
{
    private static Dictionary<int, DBC_NPC_Looting> DBCTable = new Dictionary<int, DBC_NPC_Looting>();

    [SQLite.PrimaryKey]
    public int ID { get; set; }
    public int World { get; set; }
    public string PoolCocept { get; set; }
    public int DropID { get; set; }
    public bool Onlyone { get; set; }
    public bool BubbleItem { get; set; }
    public bool ClearItem { get; set; }
    public int ItemID { get; set; }
    public int Chance { get; set; }
    public static DBC_NPC_Looting GetById(object id)
    {
        DBC_NPC_Looting dbc = null;
        // Example: the first GetById(5) misses, loads row 5 and stores it under 5; a second
        // GetById(5), or GetById(5L), finds key 5 and returns the same object without a query.
        int iid = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_NPC_Looting>(id);
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_NPC_Looting First(Expression<Func<DBC_NPC_Looting, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_NPC_Looting>(predicate);
    }
    public static List<DBC_NPC_Looting> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_NPC_Looting>();
    }
    public static List<DBC_NPC_Looting> Select(Expression<Func<DBC_NPC_Looting, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_NPC_Looting>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_NPC_Looting>();
    }
    public static long RawCount(Expression<Func<DBC_NPC_Looting, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_NPC_Looting>(predicate);
    }
}
