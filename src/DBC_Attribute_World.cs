/*
 * Wraps the Attribute_World table as a row class with static query helpers backed by
 * DesignTableLoader.Instance. GetById is the only cached path: it looks in a static int-keyed
 * dictionary first and fills it on a miss. First, Select and both RawCount overloads pass through
 * to the loader each time, optionally with a predicate kept as an expression tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("Attribute_World")]
public class DBC_Attribute_World
{
    private static Dictionary<int, DBC_Attribute_World> DBCTable = new Dictionary<int, DBC_Attribute_World>();

    [SQLite.PrimaryKey]
    public int ID { get; set; }
    public string NameKOR { get; set; }
    public string NameENG { get; set; }
    public int SpawnTableType { get; set; }
    public int BaseClass { get; set; }
    public int CashClass { get; set; }
    public int Weekday { get; set; }
    public string Conditon_Script { get; set; }
    public static DBC_Attribute_World GetById(object id)
    {
        DBC_Attribute_World dbc = null;
        // Convert.ToInt32 accepts types such as long, byte or a numeric string; a value outside
        // int range or a non-numeric string throws before the cache is touched.
        int iid = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_Attribute_World>(id);
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_Attribute_World First(Expression<Func<DBC_Attribute_World, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Attribute_World>(predicate);
    }
    public static List<DBC_Attribute_World> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_World>();
    }
    public static List<DBC_Attribute_World> Select(Expression<Func<DBC_Attribute_World, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_World>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_World>();
    }
    public static long RawCount(Expression<Func<DBC_Attribute_World, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_Attribute_World>(predicate);
    }
}
