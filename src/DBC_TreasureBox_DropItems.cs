/*
 * Maps rows of the TreasureBox_DropItems table to objects that hold two text columns, and gives
 * static access to them. Lookups by ID check a process-wide dictionary first and reach
 * DesignTableLoader.Instance only on a miss. The query and count methods always go straight to the
 * loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("TreasureBox_DropItems")]
public class DBC_TreasureBox_DropItems
{
    public DBC_TreasureBox_DropItems()
    {

    }

    private static Dictionary<int, DBC_TreasureBox_DropItems> DBCTable = new Dictionary<int, DBC_TreasureBox_DropItems>();
    [PrimaryKey]
    public int ID { get; set; }

    /// <summary>
    /// Kept as raw text, as is Awards; nothing in this class parses either value.
    /// </summary>
    public string Award_Stars { get; set; }

    public string Awards { get; set; }


    public static DBC_TreasureBox_DropItems GetById(object id)
    {
        DBC_TreasureBox_DropItems data = null;
        // Convert.ToInt32 rounds a fractional id to the nearest even integer, so 2.5 looks up
        // cache key 2.
        int intKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(intKey, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_TreasureBox_DropItems>(id);
        DBCTable.Add(intKey, data);
        return data;
    }

    public static DBC_TreasureBox_DropItems First(Expression<Func<DBC_TreasureBox_DropItems, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_TreasureBox_DropItems>(predicate);
    }

    /// <summary>
    /// Rows returned here are not added to the GetById cache.
    /// </summary>
    public static List<DBC_TreasureBox_DropItems> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_TreasureBox_DropItems>();
    }

    public static List<DBC_TreasureBox_DropItems> Select(Expression<Func<DBC_TreasureBox_DropItems, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_TreasureBox_DropItems>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_TreasureBox_DropItems>();
    }

    public static long RawCount(Expression<Func<DBC_TreasureBox_DropItems, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_TreasureBox_DropItems>(predicate);
    }

}
