/*
 * Reads Lottery_Price rows, each holding a Lottery_Type, PriceType and Price, through static
 * helpers. GetById keeps a static int-keyed cache filled from DesignTableLoader.Instance. First,
 * Select and RawCount forward to the loader every time.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable;
using DesignTable.Loader;

[Table("Lottery_Price")]
public class DBC_Lottery_Price
{
    /// <summary>
    /// This is shared process-wide and only ever grows. Nothing here removes or refreshes an entry.
    /// </summary>
    static Dictionary<int, DBC_Lottery_Price> DBCTable = new Dictionary<int, DBC_Lottery_Price>();

    [PrimaryKey]
    public int ID { get; set; }
    public int Lottery_Type { get; set; }
    public int PriceType { get; set; }
    public int Price { get; set; }    
    /// <summary>
    /// The id is turned into an int key. For example, 12 or "12" both map to key 12. A miss loads
    /// once and stores the result, and a hit returns the stored value.
    /// </summary>
    public static DBC_Lottery_Price GetById(object id)
    {
        DBC_Lottery_Price result = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out result))
            return result;

        result = DesignTableLoader.Instance.GetById<DBC_Lottery_Price>(id);
        
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Lottery_Price First(Expression<Func<DBC_Lottery_Price, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Lottery_Price> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Lottery_Price>();
    }
    /// <summary>
    /// Filtering happens in the loader on every call. The cache is neither consulted nor updated.
    /// </summary>
    public static List<DBC_Lottery_Price> Select(Expression<Func<DBC_Lottery_Price, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Lottery_Price>();
    }

    /// <summary>
    /// Returns the loader's count as a long.
    /// </summary>
    public static long RawCount(Expression<Func<DBC_Lottery_Price, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
}
