/*
 * Maps Attribute_IngameItem rows onto objects and fetches them through DesignTableLoader. GetById
 * checks a static dictionary first and asks the loader only on a miss, then stores the result. The
 * Select, First and RawCount overloads are plain pass-throughs that re-query every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

[Table("Attribute_IngameItem")]
public class DBC_Attribute_IngameItem
{
    /// <summary>
    /// Holds each row GetById has loaded. The dictionary is static, so all callers share it for as
    /// long as the process runs.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_IngameItem> DBCTable = new Dictionary<int, DBC_Attribute_IngameItem>();

    public DBC_Attribute_IngameItem() { }

	[PrimaryKey]
    public int		 		ID					{ get; set; }
	public string 		Name					{ get; set; }
	public int 		Item_Type					{ get; set; }
	public int 		SkillID					{ get; set; }
	public string 		Prefab					{ get; set; }
	public int 		Get_Value					{ get; set; }
	public string 		Get_Sound					{ get; set; }
	public string 		Get_Effect					{ get; set; }	
        
    /// <summary>
    /// A null id converts to key 0, so null and 0 share one cache slot. Only the first of the two
    /// calls reaches the loader, and it passes that call's own id object.
    /// </summary>
    public static DBC_Attribute_IngameItem GetById(System.Object id)
    {
        DBC_Attribute_IngameItem data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_Attribute_IngameItem>(id);
        DBCTable.Add(key, data);

        return data;
    }

    public static DBC_Attribute_IngameItem First(Expression<Func<DBC_Attribute_IngameItem, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Attribute_IngameItem>(predicate);
    }

    /// <summary>
    /// Returns the loader's list for the whole table on every call. Rows obtained this way are not
    /// placed in the GetById cache.
    /// </summary>
    public static List<DBC_Attribute_IngameItem> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_IngameItem>();
    }

    public static List<DBC_Attribute_IngameItem> Select(Expression<Func<DBC_Attribute_IngameItem, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_IngameItem>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_IngameItem>();
    }

    public static long RawCount(Expression<Func<DBC_Attribute_IngameItem, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_IngameItem>(predicate);
    }
}
