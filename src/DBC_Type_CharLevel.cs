/*
 * Gives static lookups over the Type_CharLevel table, whose rows hold a byte ID with Name and
 * Name_Ref strings. GetById keeps rows in a static int-keyed cache after the first load from
 * DesignTableLoader.Instance. First, Select and RawCount query the loader each time.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable;
using DesignTable.Loader;

[Table("Type_CharLevel")]
public class DBC_Type_CharLevel
{
    /// <summary>
    /// This is shared for the life of the program and never cleared here. The keys are the int form
    /// of the byte IDs.
    /// </summary>
    static Dictionary<int, DBC_Type_CharLevel> DBCTable = new Dictionary<int, DBC_Type_CharLevel>();

    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }
    /// <summary>
    /// Convert.ToInt32(id) gives the key, so byte 2, int 2 and "2" all map to key 2. The first call
    /// loads and stores the result, and later calls reuse it.
    /// </summary>
    public static DBC_Type_CharLevel GetById(object id)
    {
        DBC_Type_CharLevel result = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out result))
            return result;

        result = DesignTableLoader.Instance.GetById<DBC_Type_CharLevel>(id);
        
        DBCTable.Add(key, result);
        return result;
    }

    /// <summary>
    /// This bypasses the cache and asks the loader each time.
    /// </summary>
    public static DBC_Type_CharLevel First(Expression<Func<DBC_Type_CharLevel, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Type_CharLevel> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_CharLevel>();
    }
    public static List<DBC_Type_CharLevel> Select(Expression<Func<DBC_Type_CharLevel, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_CharLevel>();
    }

    /// <summary>
    /// The predicate is evaluated by the loader, and the count is returned as a long.
    /// </summary>
    public static long RawCount(Expression<Func<DBC_Type_CharLevel, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
}
