/*
 * Reads the Message_Loading table, an ID and a Script column, through DesignTableLoader. GetById
 * caches each converted key's row in a static dictionary. The query and count helpers go straight
 * to the loader every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable.Loader;
using SQLite;
using UnityEngine;

[Table("Message_Loading")]
public class DBC_Message_Loading
{
    #region Static Members

    /// <summary>
    /// One entry per integer key, kept for the process lifetime and shared by all callers of
    /// GetById.
    /// </summary>
    private static Dictionary<int, DBC_Message_Loading> DBCTable = new Dictionary<int, DBC_Message_Loading>();
    
    public static DBC_Message_Loading GetById (object id)
    {
        DBC_Message_Loading result = null;
        int iKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iKey, out result))
        {
            return result;
        }
        // Only a miss reaches the loader. Its result, null or not, is added so that GetById(id)
        // with an equal key is answered from memory afterwards.
        result = DesignTableLoader.Instance.GetById<DBC_Message_Loading>(id);
        DBCTable.Add(iKey, result);
        return result;
    }
    
    public static DBC_Message_Loading First(Expression<Func<DBC_Message_Loading, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    
    public static List<DBC_Message_Loading> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Message_Loading>();
    }
    
    public static List<DBC_Message_Loading> Select(Expression<Func<DBC_Message_Loading, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Message_Loading>();
    }
    
    public static long RawCount(Expression<Func<DBC_Message_Loading, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
    #endregion
    
    
    
    #region Properties

    [PrimaryKey] 
    public int ID { get; set; }

    public string Script { get; set; }

    #endregion
}
