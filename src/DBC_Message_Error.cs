/*
 * Represents rows of the Message_Error table and offers static reads over them via
 * DesignTableLoader.Instance. GetById checks a static dictionary before loading and records each
 * row it loads. The remaining methods query the loader directly on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("Message_Error")]
public class DBC_Message_Error
{
    private static Dictionary<int, DBC_Message_Error> DBCTable = new Dictionary<int, DBC_Message_Error>();

    [SQLite.PrimaryKey]
    public int ID { get; set; }
    public string Name { get; set; }
    public string Context { get; set; }
    public static DBC_Message_Error GetById(object id)
    {
        DBC_Message_Error dbc = null;
        int iid = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_Message_Error>(id);
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    /// <summary>
    /// Returns whatever the loader's First yields for the predicate. The result is not added to the
    /// dictionary, so a later GetById for the same ID still goes to the loader once.
    /// </summary>
    public static DBC_Message_Error First(Expression<Func<DBC_Message_Error, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Message_Error>(predicate);
    }
    public static List<DBC_Message_Error> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Message_Error>();
    }
    public static List<DBC_Message_Error> Select(Expression<Func<DBC_Message_Error, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Message_Error>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Message_Error>();
    }
    public static long RawCount(Expression<Func<DBC_Message_Error, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_Message_Error>(predicate);
    }
}
