/*
 * Maps Attribute_ClearItem rows, with name, type, piece count and icon name columns, onto objects
 * read from DesignTableLoader. Single-row access by id goes through a static per-type cache.
 * First, Select and RawCount forward expression predicates to the loader on each call without
 * caching.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

[Table("Attribute_ClearItem")]
public class DBC_Attribute_ClearItem
{
    /// <summary>
    /// Per-type memo of rows already returned by GetById, keyed by the converted integer id.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_ClearItem> DBCTable = new Dictionary<int, DBC_Attribute_ClearItem>();

    public DBC_Attribute_ClearItem() { }

	[PrimaryKey]
    public int		 		ID					{ get; set; }
	public string 		ClearItem_Name					{ get; set; }
	public int 		ClearItem_Type					{ get; set; }
	public int 		Piece_Count					{ get; set; }
	public string 		Icon_Name					{ get; set; }
   
    /// <summary>
    /// A long or decimal id outside the int range makes Convert.ToInt32 throw OverflowException
    /// before the cache or the loader is touched.
    /// </summary>
    public static DBC_Attribute_ClearItem GetById(System.Object id)
    {
        DBC_Attribute_ClearItem data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_Attribute_ClearItem>(id);
        DBCTable.Add(key, data);

        return data;
    }

    /// <summary>
    /// What First does when no row matches is decided by the loader; this method only forwards the
    /// predicate.
    /// </summary>
    public static DBC_Attribute_ClearItem First(Expression<Func<DBC_Attribute_ClearItem, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Attribute_ClearItem>(predicate);
    }

    public static List<DBC_Attribute_ClearItem> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_ClearItem>();
    }

    public static List<DBC_Attribute_ClearItem> Select(Expression<Func<DBC_Attribute_ClearItem, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_ClearItem>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_ClearItem>();
    }

    public static long RawCount(Expression<Func<DBC_Attribute_ClearItem, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_ClearItem>(predicate);
    }
}
