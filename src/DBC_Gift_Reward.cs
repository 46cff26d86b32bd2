/*
 * Maps Gift_Reward rows (reward, character, type) to objects with static lookups through
 * DesignTableLoader.Instance. GetById keeps each loaded row in a static dictionary; the other
 * helpers query the loader on every call.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Gift_Reward
/// </summary>
[SQLite.Table("Gift_Reward")]
public class DBC_Gift_Reward
{
	/// <summary>
	/// GetById adds to this dictionary only after a miss.
	/// </summary>
	private static Dictionary<int, DBC_Gift_Reward> DBCTable = new Dictionary<int, DBC_Gift_Reward>();

	[SQLite.PrimaryKey]
	public int ID{ get; set;} 
	public string reward { get; set; } 
	public int character { get; set; } 
	public int type { get; set; } 
    /// <summary>
    /// Static function for Table : Gift_Reward
    /// </summary>
	public static DBC_Gift_Reward GetById(object id) 
	{ 
		// A long 20 and the string "20" both map to key 20.
		int key = Convert.ToInt32(id); 
		DBC_Gift_Reward val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// The loader gets the caller's id as passed, not the converted key.
		val = DesignTableLoader.Instance.GetById<DBC_Gift_Reward>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	/// <summary>
	/// Returns whatever the loader gives for the predicate, outside the cache.
	/// </summary>
	public static DBC_Gift_Reward First(Expression<Func<DBC_Gift_Reward, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Gift_Reward>(predicate); 
	} 
	public static List<DBC_Gift_Reward> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Gift_Reward>(); 
	} 
	public static List<DBC_Gift_Reward> Select(Expression<Func<DBC_Gift_Reward, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Gift_Reward>(predicate); 
	} 
	/// <summary>
	/// Reports the loader's total as a long.
	/// </summary>
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Gift_Reward>();
	} 
	public static long RawCount(Expression<Func<DBC_Gift_Reward, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Gift_Reward>(predicate); } 
} 
