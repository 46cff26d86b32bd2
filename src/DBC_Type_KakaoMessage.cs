/*
 * Maps the Type_KakaoMessage table to objects with a short ID and two name strings, and offers
 * static lookups over it. GetById checks a per-class dictionary before asking
 * DesignTableLoader.Instance, then stores the answer. The other static methods query the loader
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("Type_KakaoMessage")]
public class DBC_Type_KakaoMessage
{
	public DBC_Type_KakaoMessage()
	{

	}

	private static Dictionary<int, DBC_Type_KakaoMessage> DBCTable = new Dictionary<int, DBC_Type_KakaoMessage>();
	/// <summary>
	/// ID is a short, but the cache key is an int, so any short id fits without loss.
	/// </summary>
	[PrimaryKey]  
	public short ID { get; set; }

	public string Name { get; set; }

	public string Name_Ref { get; set; }


	public static DBC_Type_KakaoMessage GetById(object id)
	{
		DBC_Type_KakaoMessage data = null;
		int intKey = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(intKey, out data))
		{
			return data;
		}

		data = DesignTableLoader.Instance.GetById<DBC_Type_KakaoMessage>(id);
		// Because the result is stored right after the fetch, in single-threaded use the loader is
		// asked at most once per key.
		DBCTable.Add(intKey, data);
		return data;
	}

	public static DBC_Type_KakaoMessage First(Expression<Func<DBC_Type_KakaoMessage, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_KakaoMessage>(predicate);
	}

	public static List<DBC_Type_KakaoMessage> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_KakaoMessage>();
	}

	public static List<DBC_Type_KakaoMessage> Select(Expression<Func<DBC_Type_KakaoMessage, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_KakaoMessage>(predicate);
	}

	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_KakaoMessage>();
	}

	public static long RawCount(Expression<Func<DBC_Type_KakaoMessage, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_KakaoMessage>(predicate);
	}

}
