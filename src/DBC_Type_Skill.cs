/*
 * Maps the Type_Skill table to objects with a byte ID and two name strings, exposed through static
 * methods. Only GetById caches, in a dictionary shared across the process. The predicate and count
 * methods go to DesignTableLoader.Instance each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("Type_Skill")]
public class DBC_Type_Skill
{
	public DBC_Type_Skill()
	{

	}

	private static Dictionary<int, DBC_Type_Skill> DBCTable = new Dictionary<int, DBC_Type_Skill>();
	[PrimaryKey]  
	public byte ID { get; set; }

	public string Name { get; set; }

	public string Name_Ref { get; set; }


	public static DBC_Type_Skill GetById(object id)
	{
		DBC_Type_Skill data = null;
		// An id too large for an int, such as 3000000000L, makes Convert.ToInt32 throw
		// OverflowException before any lookup.
		int intKey = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(intKey, out data))
		{
			return data;
		}

		data = DesignTableLoader.Instance.GetById<DBC_Type_Skill>(id);
		DBCTable.Add(intKey, data);
		return data;
	}

	public static DBC_Type_Skill First(Expression<Func<DBC_Type_Skill, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_Skill>(predicate);
	}

	/// <summary>
	/// Returns all rows as the loader gives them; none of them are placed in the GetById cache.
	/// </summary>
	public static List<DBC_Type_Skill> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_Skill>();
	}

	public static List<DBC_Type_Skill> Select(Expression<Func<DBC_Type_Skill, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_Skill>(predicate);
	}

	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_Skill>();
	}

	public static long RawCount(Expression<Func<DBC_Type_Skill, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_Skill>(predicate);
	}

}
