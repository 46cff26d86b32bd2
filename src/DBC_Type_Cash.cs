/*
 * Gives static lookups over the Type_Cash table, whose rows hold a byte ID with Name and Name_Ref
 * strings. GetById caches rows by int key after loading them through DesignTableLoader.Instance.
 * The query and count methods forward to the loader on every call.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable;
using DesignTable.Loader;

[Table("Type_Cash")]
public class DBC_Type_Cash
{
    /// <summary>
    /// Keys are ints although ID is a byte. Convert.ToInt32 widens the id, so byte 3 and int 3
    /// share key 3.
    /// </summary>
    static Dictionary<int, DBC_Type_Cash> DBCTable = new Dictionary<int, DBC_Type_Cash>();

    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }
    /// <summary>
    /// A miss loads once and stores the loader's result. A hit returns the stored value without
    /// calling the loader.
    /// </summary>
    public static DBC_Type_Cash GetById(object id)
    {
        DBC_Type_Cash result = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out result))
            return result;

        result = DesignTableLoader.Instance.GetById<DBC_Type_Cash>(id);
        
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Type_Cash First(Expression<Func<DBC_Type_Cash, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    /// <summary>
    /// This is not cached. Each call returns the loader's list.
    /// </summary>
    public static List<DBC_Type_Cash> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_Cash>();
    }
    public static List<DBC_Type_Cash> Select(Expression<Func<DBC_Type_Cash, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    /// <summary>
    /// The count comes from the loader on each call.
    /// </summary>
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_Cash>();
    }

    public static long RawCount(Expression<Func<DBC_Type_Cash, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
}
