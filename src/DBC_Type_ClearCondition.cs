/*
 * Gives static lookups over the Type_ClearCondition table, whose rows hold a byte ID, Name,
 * Name_Ref and a Script string. GetById caches rows by int key after the first load from
 * DesignTableLoader.Instance. First, Select and RawCount query the loader on every call.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable;
using DesignTable.Loader;

[Table("Type_ClearCondition")]
public class DBC_Type_ClearCondition
{
    /// <summary>
    /// This is shared by all callers and never cleared here. Rows returned by Select are not added
    /// to it.
    /// </summary>
    static Dictionary<int, DBC_Type_ClearCondition> DBCTable = new Dictionary<int, DBC_Type_ClearCondition>();

    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }
    /// <summary>
    /// The text is stored as a string column and is not interpreted anywhere in this class.
    /// </summary>
    public string Script { get; set; }    
    /// <summary>
    /// The key is Convert.ToInt32(id), so byte 5 and int 5 share an entry. The loader is asked only
    /// when the key is not yet cached.
    /// </summary>
    public static DBC_Type_ClearCondition GetById(object id)
    {
        DBC_Type_ClearCondition result = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out result))
            return result;

        result = DesignTableLoader.Instance.GetById<DBC_Type_ClearCondition>(id);
        
        DBCTable.Add(key, result);
        return result;
    }

    /// <summary>
    /// This bypasses the cache and calls the loader each time.
    /// </summary>
    public static DBC_Type_ClearCondition First(Expression<Func<DBC_Type_ClearCondition, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Type_ClearCondition> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_ClearCondition>();
    }
    public static List<DBC_Type_ClearCondition> Select(Expression<Func<DBC_Type_ClearCondition, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_ClearCondition>();
    }

    /// <summary>
    /// The count comes from the loader, independent of cached rows.
    /// </summary>
    public static long RawCount(Expression<Func<DBC_Type_ClearCondition, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
}
