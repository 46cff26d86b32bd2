/*
 * Maps rows of the ThanksGiving_EventReward table to objects and offers static lookups over them.
 * GetById caches each row it fetches in a per-class dictionary, so repeated lookups by the same
 * key skip the loader. First, Select and RawCount query DesignTableLoader.Instance on every call
 * and never read or fill that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("ThanksGiving_EventReward")]
public class DBC_ThanksGiving_EventReward
{
	public DBC_ThanksGiving_EventReward()
	{

	}

	private static Dictionary<int, DBC_ThanksGiving_EventReward> DBCTable = new Dictionary<int, DBC_ThanksGiving_EventReward>();
	[PrimaryKey]  
	public int ID { get; set; }

	/// <summary>
	/// 이벤트 케이크 개수
	/// </summary>
	public int EventCake_Count { get; set; }

	/// <summary>
	/// 상자아이템 ID
	/// </summary>
	public int Reward_Item { get; set; }

	/// <summary>
	/// 상자아이템 개수
	/// </summary>
	public int Reward_Count { get; set; }


	public static DBC_ThanksGiving_EventReward GetById(object id)
	{
		DBC_ThanksGiving_EventReward data = null;
		// Converting to int lets 7, (short)7 and "7" share one cache entry; a null id becomes 0,
		// and a non-numeric string throws FormatException.
		int intKey = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(intKey, out data))
		{
			return data;
		}

		// The loader gets the original id object, not intKey. Whatever it returns is stored, so
		// the next call with this key returns that same value without another query.
		data = DesignTableLoader.Instance.GetById<DBC_ThanksGiving_EventReward>(id);
		DBCTable.Add(intKey, data);
		return data;
	}

	public static DBC_ThanksGiving_EventReward First(Expression<Func<DBC_ThanksGiving_EventReward, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_ThanksGiving_EventReward>(predicate);
	}

	public static List<DBC_ThanksGiving_EventReward> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_ThanksGiving_EventReward>();
	}

	public static List<DBC_ThanksGiving_EventReward> Select(Expression<Func<DBC_ThanksGiving_EventReward, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_ThanksGiving_EventReward>(predicate);
	}

	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_ThanksGiving_EventReward>();
	}

	public static long RawCount(Expression<Func<DBC_ThanksGiving_EventReward, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_ThanksGiving_EventReward>(predicate);
	}

}
