/*
 * Maps Attribute_TreasureBox rows, with item type, item id and drop id columns, onto objects read
 * through DesignTableLoader. GetById serves repeat requests from a static per-type dictionary.
 * Select, First and RawCount forward to the loader on each call with no caching.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

[Table("Attribute_TreasureBox")]
public class DBC_Attribute_TreasureBox
{
    /// <summary>
    /// Filled lazily by GetById and never emptied by this class, so entries stay for the lifetime
    /// of the process.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_TreasureBox> DBCTable = new Dictionary<int, DBC_Attribute_TreasureBox>();

    public DBC_Attribute_TreasureBox() { }

	[PrimaryKey]
    public int		 		ID					{ get; set; }
	public int 		ItemType					{ get; set; }
	public int 		ItemId					{ get; set; }
	public int 		DropId					{ get; set; }
   
    /// <summary>
    /// Only a miss reaches the loader, and its result is stored under the converted key before
    /// being returned.
    /// </summary>
    public static DBC_Attribute_TreasureBox GetById(System.Object id)
    {
        DBC_Attribute_TreasureBox data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_Attribute_TreasureBox>(id);
        DBCTable.Add(key, data);

        return data;
    }

    public static DBC_Attribute_TreasureBox First(Expression<Func<DBC_Attribute_TreasureBox, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Attribute_TreasureBox>(predicate);
    }

    public static List<DBC_Attribute_TreasureBox> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_TreasureBox>();
    }

    /// <summary>
    /// Hands the expression tree unchanged to the loader, which produces the matching list.
    /// </summary>
    public static List<DBC_Attribute_TreasureBox> Select(Expression<Func<DBC_Attribute_TreasureBox, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_TreasureBox>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_TreasureBox>();
    }

    public static long RawCount(Expression<Func<DBC_Attribute_TreasureBox, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_TreasureBox>(predicate);
    }
}
