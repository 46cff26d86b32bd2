/*
 * Maps the DailyCheck table, whose primary key is Day_time rather than an ID column, and provides
 * static access through DesignTableLoader. GetById caches each converted key's result in a static
 * dictionary. The other helpers query the loader directly every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable.Loader;
using SQLite;
using UnityEngine;

[Table("DailyCheck")]
public class DBC_DailyCheck
{
    #region Static Members

    /// <summary>
    /// Holds rows by the converted Day_time key for the process lifetime. Nothing in this class
    /// evicts them.
    /// </summary>
    private static Dictionary<int, DBC_DailyCheck> DBCTable = new Dictionary<int, DBC_DailyCheck>();
    
    public static DBC_DailyCheck GetById (object id)
    {
        DBC_DailyCheck result = null;
        int iKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iKey, out result))
        {
            return result;
        }
        result = DesignTableLoader.Instance.GetById<DBC_DailyCheck>(id);
        DBCTable.Add(iKey, result);
        return result;
    }
    
    public static DBC_DailyCheck First(Expression<Func<DBC_DailyCheck, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    
    public static List<DBC_DailyCheck> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_DailyCheck>();
    }
    
    public static List<DBC_DailyCheck> Select(Expression<Func<DBC_DailyCheck, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_DailyCheck>();
    }
    
    public static long RawCount(Expression<Func<DBC_DailyCheck, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
    #endregion
    
    
    
    #region Properties

    /// <summary>
    /// Marked as the primary key in place of an ID column. It is the only key column this class
    /// declares, so GetById ids refer to it.
    /// </summary>
    [PrimaryKey] 
    public int Day_time { get; set; }

    public int Item_ID { get; set; }

    public int Item_Type { get; set; }

    public int Item_Num { get; set; }

    #endregion
}
