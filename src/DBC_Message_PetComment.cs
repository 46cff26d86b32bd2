/*
 * Maps the Message_PetComment table, with ID, PetType and Ment columns, and loads it through
 * DesignTableLoader.Instance. GetById remembers each key's row in a static dictionary after the
 * first load. First, Select and RawCount query the loader directly and leave that dictionary
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable.Loader;
using SQLite;
using UnityEngine;

[Table("Message_PetComment")]
public class DBC_Message_PetComment
{
    #region Static Members

    /// <summary>
    /// Never emptied by this class, so rows fetched once stay in memory and are shared between
    /// callers.
    /// </summary>
    private static Dictionary<int, DBC_Message_PetComment> DBCTable = new Dictionary<int, DBC_Message_PetComment>();
    
    public static DBC_Message_PetComment GetById (object id)
    {
        DBC_Message_PetComment result = null;
        int iKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iKey, out result))
        {
            return result;
        }
        result = DesignTableLoader.Instance.GetById<DBC_Message_PetComment>(id);
        DBCTable.Add(iKey, result);
        return result;
    }
    
    /// <summary>
    /// Queries the loader each time, so repeated calls with the same expression do not benefit from
    /// the GetById cache.
    /// </summary>
    public static DBC_Message_PetComment First(Expression<Func<DBC_Message_PetComment, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    
    public static List<DBC_Message_PetComment> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Message_PetComment>();
    }
    
    public static List<DBC_Message_PetComment> Select(Expression<Func<DBC_Message_PetComment, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Message_PetComment>();
    }
    
    public static long RawCount(Expression<Func<DBC_Message_PetComment, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
    #endregion
    
    
    
    #region Properties

    /// <summary>
    /// The public setter means edits to a cached row are visible to every later GetById caller.
    /// </summary>
    [PrimaryKey] 
    public int ID { get; set; }

    public int PetType { get; set; }

    public string Ment { get; set; }

    #endregion
}
