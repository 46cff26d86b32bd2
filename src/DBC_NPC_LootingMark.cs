/*
 * Maps the NPC_LootingMark table onto objects and offers static access through
 * DesignTableLoader.Instance. GetById memoises rows in a static dictionary keyed by the converted
 * int id. The remaining helpers forward to the loader every time and bypass that memo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable.Loader;
using SQLite;
using UnityEngine;

[Table("NPC_LootingMark")]
public class DBC_NPC_LootingMark
{
    #region Static Members

    /// <summary>
    /// Entries persist for the life of the process and are shared by every caller, since nothing
    /// here removes them.
    /// </summary>
    private static Dictionary<int, DBC_NPC_LootingMark> DBCTable = new Dictionary<int, DBC_NPC_LootingMark>();
    
    public static DBC_NPC_LootingMark GetById (object id)
    {
        DBC_NPC_LootingMark result = null;
        // GetById(8L) and GetById("8") both convert to key 8 and share one cache entry. Only the
        // first of them reaches the loader, with its own original id object.
        int iKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iKey, out result))
        {
            return result;
        }
        result = DesignTableLoader.Instance.GetById<DBC_NPC_LootingMark>(id);
        DBCTable.Add(iKey, result);
        return result;
    }
    
    public static DBC_NPC_LootingMark First(Expression<Func<DBC_NPC_LootingMark, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    
    public static List<DBC_NPC_LootingMark> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_NPC_LootingMark>();
    }
    
    public static List<DBC_NPC_LootingMark> Select(Expression<Func<DBC_NPC_LootingMark, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_NPC_LootingMark>();
    }
    
    public static long RawCount(Expression<Func<DBC_NPC_LootingMark, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
    #endregion
    
    
    
    #region Properties

    /// <summary>
    /// The primary key column. Its int type sets the range GetById can convert ids into.
    /// </summary>
    [PrimaryKey] 
    public int ID { get; set; }

    public int World { get; set; }

    public string Concept { get; set; }

    public string MarkStar_Effect { get; set; }

    public int MarkStar_DropID { get; set; }

    public string MarkGold_Effect { get; set; }

    public int MarkGold_DropID { get; set; }

    public string MarkRune_Effect { get; set; }

    public int MarkRune_DropID { get; set; }

    public int ChangeSpeed { get; set; }

    #endregion
}
