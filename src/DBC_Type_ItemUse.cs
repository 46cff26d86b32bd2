/*
 * Exposes the Type_ItemUse table, whose rows are a byte ID and two name strings, through static
 * lookups. A single row fetched by key is remembered in a static dictionary for the rest of the
 * process. Predicate queries and counts are sent to DesignTableLoader.Instance on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("Type_ItemUse")]
public class DBC_Type_ItemUse
{
	public DBC_Type_ItemUse()
	{

	}

	private static Dictionary<int, DBC_Type_ItemUse> DBCTable = new Dictionary<int, DBC_Type_ItemUse>();
	[PrimaryKey]  
	public byte ID { get; set; }

	/// <summary>
	/// 아이템 사용처 명
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// 아이템 사용처 명
	/// </summary>
	public string Name_Ref { get; set; }


	public static DBC_Type_ItemUse GetById(object id)
	{
		DBC_Type_ItemUse data = null;
		int intKey = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(intKey, out data))
		{
			return data;
		}

		data = DesignTableLoader.Instance.GetById<DBC_Type_ItemUse>(id);
		DBCTable.Add(intKey, data);
		return data;
	}

	public static DBC_Type_ItemUse First(Expression<Func<DBC_Type_ItemUse, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_ItemUse>(predicate);
	}

	public static List<DBC_Type_ItemUse> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_ItemUse>();
	}

	public static List<DBC_Type_ItemUse> Select(Expression<Func<DBC_Type_ItemUse, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_ItemUse>(predicate);
	}

	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_ItemUse>();
	}

	public static long RawCount(Expression<Func<DBC_Type_ItemUse, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_ItemUse>(predicate);
	}

}
