/*
 * Exposes the Continuous_Check table as typed rows with static read methods. GetById memoizes the
 * rows it loads in a static dictionary keyed by int id. First, Select and RawCount are thin
 * pass-throughs to DesignTableLoader.Instance and run a fresh query on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("Continuous_Check")]
public class DBC_Continuous_Check
{
    private static Dictionary<int, DBC_Continuous_Check> DBCTable = new Dictionary<int, DBC_Continuous_Check>();

    [SQLite.PrimaryKey]
    public int ID { get; set; }
    public int consecutive_days { get; set; }
    public int Item_ID { get; set; }
    public int Item_Type { get; set; }
    public int Item_Num { get; set; }
    public static DBC_Continuous_Check GetById(object id)
    {
        DBC_Continuous_Check dbc = null;
        int iid = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_Continuous_Check>(id);
        // Add runs only after TryGetValue has missed, so within a single call the key is new and
        // Add does not hit a duplicate.
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_Continuous_Check First(Expression<Func<DBC_Continuous_Check, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Continuous_Check>(predicate);
    }
    public static List<DBC_Continuous_Check> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Continuous_Check>();
    }
    public static List<DBC_Continuous_Check> Select(Expression<Func<DBC_Continuous_Check, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Continuous_Check>(predicate);
    }
    /// <summary>
    /// Counts rows through the loader each time; how many rows the dictionary holds plays no part.
    /// </summary>
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Continuous_Check>();
    }
    public static long RawCount(Expression<Func<DBC_Continuous_Check, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_Continuous_Check>(predicate);
    }
}
