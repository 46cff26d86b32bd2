/*
 * Maps Friend_List rows, holding an ID, AccountID and Profile, to objects with static lookups.
 * GetById caches each loaded row by int key, while First, Select and RawCount call
 * DesignTableLoader.Instance directly.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Friend_List
/// </summary>
[SQLite.Table("Friend_List")]
public class DBC_Friend_List
{
	/// <summary>
	/// Static, so every caller in the process shares these entries.
	/// </summary>
	private static Dictionary<int, DBC_Friend_List> DBCTable = new Dictionary<int, DBC_Friend_List>();

	[SQLite.PrimaryKey]
	public int ID{ get; set;} 
	public string AccountID { get; set; } 
	public string Profile { get; set; } 
    /// <summary>
    /// Static function for Table : Friend_List
    /// </summary>
	public static DBC_Friend_List GetById(object id) 
	{ 
		// The id is normalised to int, so "9" and 9 share key 9.
		int key = Convert.ToInt32(id); 
		DBC_Friend_List val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// Loaded once per key; later calls return the stored result.
		val = DesignTableLoader.Instance.GetById<DBC_Friend_List>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	public static DBC_Friend_List First(Expression<Func<DBC_Friend_List, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Friend_List>(predicate); 
	} 
	/// <summary>
	/// Bypasses the GetById cache.
	/// </summary>
	public static List<DBC_Friend_List> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Friend_List>(); 
	} 
	public static List<DBC_Friend_List> Select(Expression<Func<DBC_Friend_List, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Friend_List>(predicate); 
	} 
	/// <summary>
	/// Total row count from the loader, as a long.
	/// </summary>
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Friend_List>();
	} 
	public static long RawCount(Expression<Func<DBC_Friend_List, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Friend_List>(predicate); } 
} 
