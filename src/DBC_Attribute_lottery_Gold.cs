/*
 * Maps Attribute_lottery_Gold rows, each an ID, Attribute_id and Chance, to objects with static
 * lookups through DesignTableLoader.Instance. GetById stores loaded rows in a static dictionary
 * keyed by int; the query and count helpers skip it.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Attribute_lottery_Gold
/// </summary>
[SQLite.Table("Attribute_lottery_Gold")]
public class DBC_Attribute_lottery_Gold
{
	/// <summary>
	/// Grows by one entry per distinct key passed to GetById.
	/// </summary>
	private static Dictionary<int, DBC_Attribute_lottery_Gold> DBCTable = new Dictionary<int, DBC_Attribute_lottery_Gold>();
	/// <summary>
	/// sqlite-net takes ID as the primary key.
	/// </summary>
	[SQLite.PrimaryKey]
	public int ID{ get; set;} 
	public int Attribute_id { get; set; } 
	public int Chance { get; set; } 
    /// <summary>
    /// Static function for Table : Attribute_lottery_Gold
    /// </summary>
	public static DBC_Attribute_lottery_Gold GetById(object id) 
	{ 
		// Both 4 and "4" become key 4 and hit the same entry.
		int key = Convert.ToInt32(id); 
		DBC_Attribute_lottery_Gold val = null;		
		// A hit returns the stored object without calling the loader.
		if (DBCTable.TryGetValue(key, out val)) 
		{
			return val;
		}
		// A miss loads by the original id and stores the result under the converted key.
		val = DesignTableLoader.Instance.GetById<DBC_Attribute_lottery_Gold>(id);
		DBCTable.Add(key, val);
		return val;
	} 
	public static DBC_Attribute_lottery_Gold First(Expression<Func<DBC_Attribute_lottery_Gold, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Attribute_lottery_Gold>(predicate);
	} 
	public static List<DBC_Attribute_lottery_Gold> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Attribute_lottery_Gold>();
	} 
	/// <summary>
	/// Filtering is left to the loader; the result is not cached.
	/// </summary>
	public static List<DBC_Attribute_lottery_Gold> Select(Expression<Func<DBC_Attribute_lottery_Gold, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Attribute_lottery_Gold>(predicate); 
	} 
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Attribute_lottery_Gold>();
	} 
	/// <summary>
	/// Counts only the rows that match the predicate.
	/// </summary>
	public static long RawCount(Expression<Func<DBC_Attribute_lottery_Gold, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Attribute_lottery_Gold>(predicate); } 
}
