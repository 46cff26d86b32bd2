/*
 * Maps the Type_StageGrade table to objects with a byte ID and two name strings, and offers static
 * lookups. GetById looks in a static dictionary first; on a miss it fetches through
 * DesignTableLoader.Instance and records the result. First, Select and RawCount bypass that
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("Type_StageGrade")]
public class DBC_Type_StageGrade
{
	public DBC_Type_StageGrade()
	{

	}

	private static Dictionary<int, DBC_Type_StageGrade> DBCTable = new Dictionary<int, DBC_Type_StageGrade>();
	[PrimaryKey]  
	public byte ID { get; set; }

	/// <summary>
	/// 등급명
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// 등급명
	/// </summary>
	public string Name_Ref { get; set; }


	public static DBC_Type_StageGrade GetById(object id)
	{
		DBC_Type_StageGrade data = null;
		// A null id converts to 0 and is cached under key 0 like any other key.
		int intKey = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(intKey, out data))
		{
			return data;
		}

		data = DesignTableLoader.Instance.GetById<DBC_Type_StageGrade>(id);
		DBCTable.Add(intKey, data);
		return data;
	}

	public static DBC_Type_StageGrade First(Expression<Func<DBC_Type_StageGrade, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_StageGrade>(predicate);
	}

	public static List<DBC_Type_StageGrade> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_StageGrade>();
	}

	/// <summary>
	/// Unlike GetById, every call here runs a fresh query, so filtering by ID this way gets no
	/// benefit from the cache.
	/// </summary>
	public static List<DBC_Type_StageGrade> Select(Expression<Func<DBC_Type_StageGrade, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_StageGrade>(predicate);
	}

	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_StageGrade>();
	}

	public static long RawCount(Expression<Func<DBC_Type_StageGrade, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_StageGrade>(predicate);
	}

}
