/*
 * Maps Type_StoreTab rows, with a byte id and two name columns, onto objects read through
 * DesignTableLoader. GetById caches rows by integer key in a static dictionary. The other helpers
 * forward to the loader on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

[Table("Type_StoreTab")]
public class DBC_Type_StoreTab
{
    private static Dictionary<int, DBC_Type_StoreTab> DBCTable = new Dictionary<int, DBC_Type_StoreTab>();

    public DBC_Type_StoreTab() { }

	[PrimaryKey]
    public byte		 		ID					{ get; set; }
	public string 		Name					{ get; set; }
	public string 		Name_Ref					{ get; set; }	
   
    /// <summary>
    /// An id outside 0 to 255 still converts to an int key. This method places no range check
    /// before handing that id to the loader.
    /// </summary>
    public static DBC_Type_StoreTab GetById(System.Object id)
    {
        DBC_Type_StoreTab data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_Type_StoreTab>(id);
        DBCTable.Add(key, data);

        return data;
    }

    public static DBC_Type_StoreTab First(Expression<Func<DBC_Type_StoreTab, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Type_StoreTab>(predicate);
    }

    public static List<DBC_Type_StoreTab> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_StoreTab>();
    }

    public static List<DBC_Type_StoreTab> Select(Expression<Func<DBC_Type_StoreTab, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Type_StoreTab>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_StoreTab>();
    }

    public static long RawCount(Expression<Func<DBC_Type_StoreTab, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Type_StoreTab>(predicate);
    }
}
