/*
 * Maps Type_Notice rows (ID, Name, Name_Ref) to objects with static lookups through
 * DesignTableLoader.Instance. GetById caches each loaded row under an int key; the other helpers
 * ask the loader again each time.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Type_Notice
/// </summary>
[SQLite.Table("Type_Notice")]
public class DBC_Type_Notice
{
	/// <summary>
	/// Filled lazily by GetById, one entry per distinct key.
	/// </summary>
	private static Dictionary<int, DBC_Type_Notice> DBCTable = new Dictionary<int, DBC_Type_Notice>();

	/// <summary>
	/// The byte key keeps IDs within 0 to 255.
	/// </summary>
	[SQLite.PrimaryKey]
	public byte ID{ get; set;} 
	public string Name { get; set; } 
	public string Name_Ref { get; set; } 
    /// <summary>
    /// Static function for Table : Type_Notice
    /// </summary>
	public static DBC_Type_Notice GetById(object id) 
	{ 
		// Convert turns the id into an int, so "4" and byte 4 share key 4.
		int key = Convert.ToInt32(id); 
		DBC_Type_Notice val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// Loaded once, then kept for all later calls with this key.
		val = DesignTableLoader.Instance.GetById<DBC_Type_Notice>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	public static DBC_Type_Notice First(Expression<Func<DBC_Type_Notice, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Type_Notice>(predicate); 
	} 
	/// <summary>
	/// Returns all rows from the loader, uncached.
	/// </summary>
	public static List<DBC_Type_Notice> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_Notice>(); 
	} 
	public static List<DBC_Type_Notice> Select(Expression<Func<DBC_Type_Notice, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_Notice>(predicate); 
	} 
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_Notice>();
	} 
	/// <summary>
	/// Counts the matching rows as a long.
	/// </summary>
	public static long RawCount(Expression<Func<DBC_Type_Notice, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_Notice>(predicate); } 
} 
