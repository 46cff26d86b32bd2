/*
 * Maps Type_UIText rows, with a short id and name, reference, text and description strings, onto
 * objects read from DesignTableLoader. GetById caches each row by integer key in a static
 * dictionary. The query and count helpers forward to the loader on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

[Table("Type_UIText")]
public class DBC_Type_UIText
{
    /// <summary>
    /// Rows fetched by GetById stay here for the life of the process; only Add ever writes to this
    /// dictionary.
    /// </summary>
    private static Dictionary<int, DBC_Type_UIText> DBCTable = new Dictionary<int, DBC_Type_UIText>();

    public DBC_Type_UIText() { }

	[PrimaryKey]
    public short		 		ID					{ get; set; }
	public string 		Name					{ get; set; }
	public string 		Name_Ref					{ get; set; }
	public string 		Text					{ get; set; }
	public string 		Description					{ get; set; }	
    
    /// <summary>
    /// Conversion happens first, so an id that Convert.ToInt32 cannot handle throws before the
    /// cache or the loader is consulted.
    /// </summary>
    public static DBC_Type_UIText GetById(System.Object id)
    {
        DBC_Type_UIText data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_Type_UIText>(id);
        DBCTable.Add(key, data);

        return data;
    }

    public static DBC_Type_UIText First(Expression<Func<DBC_Type_UIText, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Type_UIText>(predicate);
    }

    public static List<DBC_Type_UIText> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_UIText>();
    }

    public static List<DBC_Type_UIText> Select(Expression<Func<DBC_Type_UIText, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Type_UIText>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_UIText>();
    }

    public static long RawCount(Expression<Func<DBC_Type_UIText, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Type_UIText>(predicate);
    }
}
