/*
 * Gives static read access to the Type_StoreItem table, whose rows are a byte ID and two name
 * strings. Lookups by key are memoized in a static dictionary. Everything else goes to
 * DesignTableLoader.Instance on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("Type_StoreItem")]
public class DBC_Type_StoreItem
{
	public DBC_Type_StoreItem()
	{

	}

	private static Dictionary<int, DBC_Type_StoreItem> DBCTable = new Dictionary<int, DBC_Type_StoreItem>();
	[PrimaryKey]  
	public byte ID { get; set; }

	public string Name { get; set; }

	public string Name_Ref { get; set; }


	/// <summary>
	/// Looks in the cache by the int form of id; on a miss it fetches once from the loader and
	/// keeps the result for later calls.
	/// </summary>
	public static DBC_Type_StoreItem GetById(object id)
	{
		DBC_Type_StoreItem data = null;
		int intKey = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(intKey, out data))
		{
			return data;
		}

		data = DesignTableLoader.Instance.GetById<DBC_Type_StoreItem>(id);
		DBCTable.Add(intKey, data);
		return data;
	}

	public static DBC_Type_StoreItem First(Expression<Func<DBC_Type_StoreItem, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_StoreItem>(predicate);
	}

	public static List<DBC_Type_StoreItem> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_StoreItem>();
	}

	public static List<DBC_Type_StoreItem> Select(Expression<Func<DBC_Type_StoreItem, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_StoreItem>(predicate);
	}

	/// <summary>
	/// Counts every row through the loader, however many rows GetById has cached.
	/// </summary>
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_StoreItem>();
	}

	public static long RawCount(Expression<Func<DBC_Type_StoreItem, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_StoreItem>(predicate);
	}

}
