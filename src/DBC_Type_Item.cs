/*
 * Maps the Type_Item table, whose rows have a byte ID and two name strings, to objects with static
 * read access. GetById memoizes its results in a dictionary keyed by int. First, Select and
 * RawCount hand their work straight to DesignTableLoader.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("Type_Item")]
public class DBC_Type_Item
{
	public DBC_Type_Item()
	{

	}

	/// <summary>
	/// Keyed by int even though ID is a byte. GetById widens every incoming id with
	/// Convert.ToInt32, so a byte 3 and an int 3 share one entry.
	/// </summary>
	private static Dictionary<int, DBC_Type_Item> DBCTable = new Dictionary<int, DBC_Type_Item>();
	[PrimaryKey]  
	public byte ID { get; set; }

	/// <summary>
	/// 아이템타입명
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// 아이템타입명
	/// </summary>
	public string Name_Ref { get; set; }


	public static DBC_Type_Item GetById(object id)
	{
		DBC_Type_Item data = null;
		int intKey = Convert.ToInt32(id);
		// On a hit the stored object is returned as is, so callers share one instance per key, and
		// any change made to it is seen by later callers.
		if (DBCTable.TryGetValue(intKey, out data))
		{
			return data;
		}

		data = DesignTableLoader.Instance.GetById<DBC_Type_Item>(id);
		DBCTable.Add(intKey, data);
		return data;
	}

	public static DBC_Type_Item First(Expression<Func<DBC_Type_Item, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_Item>(predicate);
	}

	public static List<DBC_Type_Item> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_Item>();
	}

	public static List<DBC_Type_Item> Select(Expression<Func<DBC_Type_Item, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_Item>(predicate);
	}

	/// <summary>
	/// Counts rows through the loader on each call, whatever GetById has already cached.
	/// </summary>
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_Item>();
	}

	public static long RawCount(Expression<Func<DBC_Type_Item, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_Item>(predicate);
	}

}
