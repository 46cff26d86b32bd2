/*
 * Binds the Daily_Present table and reads it through DesignTableLoader.Instance. GetById answers
 * repeat keys from a static dictionary and asks the loader only the first time. First, Select and
 * RawCount forward to the loader on each call without involving that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable.Loader;
using SQLite;
using UnityEngine;

[Table("Daily_Present")]
public class DBC_Daily_Present
{
    #region Static Members

    /// <summary>
    /// Shared, process-wide and never cleared here. A row object handed out by GetById is the same
    /// one later callers receive.
    /// </summary>
    private static Dictionary<int, DBC_Daily_Present> DBCTable = new Dictionary<int, DBC_Daily_Present>();
    
    public static DBC_Daily_Present GetById (object id)
    {
        DBC_Daily_Present result = null;
        // Strings such as "12" convert to 12. Text that is not a number throws FormatException,
        // and values beyond int range throw OverflowException, before any lookup.
        int iKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iKey, out result))
        {
            return result;
        }
        result = DesignTableLoader.Instance.GetById<DBC_Daily_Present>(id);
        // A null returned by the loader is stored too, so that key keeps returning null without
        // another loader call.
        DBCTable.Add(iKey, result);
        return result;
    }
    
    public static DBC_Daily_Present First(Expression<Func<DBC_Daily_Present, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    
    public static List<DBC_Daily_Present> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Daily_Present>();
    }
    
    public static List<DBC_Daily_Present> Select(Expression<Func<DBC_Daily_Present, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Daily_Present>();
    }
    
    public static long RawCount(Expression<Func<DBC_Daily_Present, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
    #endregion
    
    
    
    #region Properties

    [PrimaryKey] 
    public int ID { get; set; }

    public int CardType { get; set; }

    public int Daily_Count { get; set; }

    public int ItemID01 { get; set; }

    public int Count01 { get; set; }

    public int ItemID02 { get; set; }

    public int Count02 { get; set; }

    public int ItemID03 { get; set; }

    public int Count03 { get; set; }

    public string Script { get; set; }

    #endregion
}
