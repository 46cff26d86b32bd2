/*
 * Maps rows of the Weapon_lottery_Diamond table, each pairing a weapon item id with a Chance
 * value, to objects with static lookups. GetById caches rows by int key in a static dictionary.
 * First, Select and RawCount query DesignTableLoader.Instance directly every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("Weapon_lottery_Diamond")]
public class DBC_Weapon_lottery_Diamond
{
	public DBC_Weapon_lottery_Diamond()
	{

	}

	private static Dictionary<int, DBC_Weapon_lottery_Diamond> DBCTable = new Dictionary<int, DBC_Weapon_lottery_Diamond>();
	[PrimaryKey]  
	public int ID { get; set; }

	/// <summary>
	/// 아이템(병기) 아이디
	/// </summary>
	public int Weapon_id { get; set; }

	/// <summary>
	/// 중복확률
	/// </summary>
	public int Chance { get; set; }


	public static DBC_Weapon_lottery_Diamond GetById(object id)
	{
		DBC_Weapon_lottery_Diamond data = null;
		// Because the key is an int, a long or a numeric string finds the same entry as an int of
		// the same value.
		int intKey = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(intKey, out data))
		{
			return data;
		}

		data = DesignTableLoader.Instance.GetById<DBC_Weapon_lottery_Diamond>(id);
		DBCTable.Add(intKey, data);
		return data;
	}

	public static DBC_Weapon_lottery_Diamond First(Expression<Func<DBC_Weapon_lottery_Diamond, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Weapon_lottery_Diamond>(predicate);
	}

	/// <summary>
	/// Fetches all rows from the loader on each call. None of them go into the GetById cache, so a
	/// later GetById still queries the loader for its key.
	/// </summary>
	public static List<DBC_Weapon_lottery_Diamond> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Weapon_lottery_Diamond>();
	}

	public static List<DBC_Weapon_lottery_Diamond> Select(Expression<Func<DBC_Weapon_lottery_Diamond, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Weapon_lottery_Diamond>(predicate);
	}

	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Weapon_lottery_Diamond>();
	}

	public static long RawCount(Expression<Func<DBC_Weapon_lottery_Diamond, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Weapon_lottery_Diamond>(predicate);
	}

}
