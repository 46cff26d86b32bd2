/*
 * Represents the NewTask_Substep table as typed rows with static read helpers. GetById lazily
 * fills a static dictionary, one entry per distinct int id requested. The other helpers call
 * DesignTableLoader.Instance directly each time, with or without a predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("NewTask_Substep")]
public class DBC_NewTask_Substep
{
    private static Dictionary<int, DBC_NewTask_Substep> DBCTable = new Dictionary<int, DBC_NewTask_Substep>();

    [SQLite.PrimaryKey]
    public int ID { get; set; }
    public int Type { get; set; }
    public string Image { get; set; }
    public string Ment { get; set; }
    public static DBC_NewTask_Substep GetById(object id)
    {
        DBC_NewTask_Substep dbc = null;
        int iid = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        // Reached only on a cache miss; the loader is given the id exactly as passed in, not the
        // converted iid, and its answer is stored before returning.
        dbc = DesignTableLoader.Instance.GetById<DBC_NewTask_Substep>(id);
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_NewTask_Substep First(Expression<Func<DBC_NewTask_Substep, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_NewTask_Substep>(predicate);
    }
    public static List<DBC_NewTask_Substep> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_NewTask_Substep>();
    }
    public static List<DBC_NewTask_Substep> Select(Expression<Func<DBC_NewTask_Substep, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_NewTask_Substep>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_NewTask_Substep>();
    }
    public static long RawCount(Expression<Func<DBC_NewTask_Substep, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_NewTask_Substep>(predicate);
    }
}
