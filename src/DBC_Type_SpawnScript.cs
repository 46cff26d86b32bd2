/*
 * Exposes the Type_SpawnScript table, whose rows are a byte ID and two name strings, through
 * static accessors. A per-class dictionary remembers GetById results for the life of the process.
 * The predicate-based queries and counts go to DesignTableLoader.Instance on each call without
 * caching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("Type_SpawnScript")]
public class DBC_Type_SpawnScript
{
	public DBC_Type_SpawnScript()
	{

	}

	/// <summary>
	/// Entries are only added here, never removed or refreshed, so if a row changes in the loader's
	/// data after its first fetch, GetById will not show the change.
	/// </summary>
	private static Dictionary<int, DBC_Type_SpawnScript> DBCTable = new Dictionary<int, DBC_Type_SpawnScript>();
	[PrimaryKey]  
	public byte ID { get; set; }

	/// <summary>
	/// 속도명
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// 속도명
	/// </summary>
	public string Name_Ref { get; set; }


	public static DBC_Type_SpawnScript GetById(object id)
	{
		DBC_Type_SpawnScript data = null;
		int intKey = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(intKey, out data))
		{
			return data;
		}

		data = DesignTableLoader.Instance.GetById<DBC_Type_SpawnScript>(id);
		DBCTable.Add(intKey, data);
		return data;
	}

	public static DBC_Type_SpawnScript First(Expression<Func<DBC_Type_SpawnScript, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_SpawnScript>(predicate);
	}

	public static List<DBC_Type_SpawnScript> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_SpawnScript>();
	}

	public static List<DBC_Type_SpawnScript> Select(Expression<Func<DBC_Type_SpawnScript, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_SpawnScript>(predicate);
	}

	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_SpawnScript>();
	}

	public static long RawCount(Expression<Func<DBC_Type_SpawnScript, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_SpawnScript>(predicate);
	}

}
