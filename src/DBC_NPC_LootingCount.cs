/*
 * Binds the NPC_LootingCount table and exposes static lookups backed by DesignTableLoader. GetById
 * converts the id to int and keeps results in a static dictionary so that each key hits the loader
 * once. The Select, First and RawCount helpers query the loader on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable.Loader;
using SQLite;
using UnityEngine;

[Table("NPC_LootingCount")]
public class DBC_NPC_LootingCount
{
    #region Static Members

    /// <summary>
    /// Process-wide and never cleared here. It stores whatever the loader returned, including null.
    /// </summary>
    private static Dictionary<int, DBC_NPC_LootingCount> DBCTable = new Dictionary<int, DBC_NPC_LootingCount>();
    
    public static DBC_NPC_LootingCount GetById (object id)
    {
        DBC_NPC_LootingCount result = null;
        int iKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iKey, out result))
        {
            return result;
        }
        result = DesignTableLoader.Instance.GetById<DBC_NPC_LootingCount>(id);
        DBCTable.Add(iKey, result);
        return result;
    }
    
    public static DBC_NPC_LootingCount First(Expression<Func<DBC_NPC_LootingCount, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    
    public static List<DBC_NPC_LootingCount> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_NPC_LootingCount>();
    }
    
    public static List<DBC_NPC_LootingCount> Select(Expression<Func<DBC_NPC_LootingCount, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_NPC_LootingCount>();
    }
    
    /// <summary>
    /// The expression is passed to the loader on every call, so the count reflects the table as the
    /// loader sees it and not the cache.
    /// </summary>
    public static long RawCount(Expression<Func<DBC_NPC_LootingCount, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
    #endregion
    
    
    
    #region Properties

    /// <summary>
    /// GetById caches by this int key and returns the same instance for every request with that
    /// key.
    /// </summary>
    [PrimaryKey] 
    public int ID { get; set; }

    public int CountID { get; set; }

    public int Count { get; set; }

    public int Chance { get; set; }

    #endregion
}
