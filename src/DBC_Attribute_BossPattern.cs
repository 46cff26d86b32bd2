/*
 * Reads rows of the Attribute_BossPattern table through DesignTableLoader.Instance. GetById
 * converts its argument to int and answers from a static dictionary when that key is present.
 * Otherwise it asks the loader and stores whatever comes back under that key before returning it.
 * The predicate overloads of First, Select and RawCount hand the expression tree to the loader
 * unchanged and query it afresh each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("Attribute_BossPattern")]
public class DBC_Attribute_BossPattern
{
    private static Dictionary<int, DBC_Attribute_BossPattern> DBCTable = new Dictionary<int, DBC_Attribute_BossPattern>();

    [SQLite.PrimaryKey]
    public int ID { get; set; }
    public string BossName { get; set; }
    public int PatternID { get; set; }
    public int PhaseId { get; set; }
    public float Position { get; set; }
    public float Move_Speed { get; set; }
    public int Skill { get; set; }
    public int Move_Time { get; set; }
    public static DBC_Attribute_BossPattern GetById(object id)
    {
        DBC_Attribute_BossPattern dbc = null;
        int iid = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_Attribute_BossPattern>(id);
        // The stored value is the loader's result as it is, so if that result is null, a later
        // call with the same key gets the null back from the dictionary without asking the loader
        // again.
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_Attribute_BossPattern First(Expression<Func<DBC_Attribute_BossPattern, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Attribute_BossPattern>(predicate);
    }
    public static List<DBC_Attribute_BossPattern> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_BossPattern>();
    }
    public static List<DBC_Attribute_BossPattern> Select(Expression<Func<DBC_Attribute_BossPattern, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_BossPattern>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_BossPattern>();
    }
    public static long RawCount(Expression<Func<DBC_Attribute_BossPattern, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_Attribute_BossPattern>(predicate);
    }
}
