/*
 * Maps Message_UI rows, with a type, text fields and three selection strings, to objects with
 * static access through DesignTableLoader.Instance. GetById caches by int key; First, Select and
 * RawCount always ask the loader.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Message_UI
/// </summary>
[SQLite.Table("Message_UI")]
public class DBC_Message_UI
{
	/// <summary>
	/// Shared by all GetById calls and never cleared within this class.
	/// </summary>
	private static Dictionary<int, DBC_Message_UI> DBCTable = new Dictionary<int, DBC_Message_UI>();

	[SQLite.PrimaryKey]
	public int ID{ get; set;} 
	/// <summary>
	/// This is the only int column besides ID; the rest are strings.
	/// </summary>
	public int UIType { get; set; } 
	public string Context { get; set; } 
	public string Select01 { get; set; } 
	public string Select02 { get; set; } 
	public string Select03 { get; set; } 
	public string Description { get; set; } 
	public string Title { get; set; } 
    /// <summary>
    /// Static function for Table : Message_UI
    /// </summary>
	public static DBC_Message_UI GetById(object id) 
	{ 
		// The id becomes an int key, so "30" and 30 reach the same entry.
		int key = Convert.ToInt32(id); 
		DBC_Message_UI val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// Once a result is stored for a key, later calls with that key skip the loader.
		val = DesignTableLoader.Instance.GetById<DBC_Message_UI>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	public static DBC_Message_UI First(Expression<Func<DBC_Message_UI, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Message_UI>(predicate); 
	} 
	/// <summary>
	/// Returns the loader's list of rows, uncached.
	/// </summary>
	public static List<DBC_Message_UI> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Message_UI>(); 
	} 
	public static List<DBC_Message_UI> Select(Expression<Func<DBC_Message_UI, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Message_UI>(predicate); 
	} 
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Message_UI>();
	} 
	/// <summary>
	/// Counts the rows that match the predicate.
	/// </summary>
	public static long RawCount(Expression<Func<DBC_Message_UI, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Message_UI>(predicate); } 
} 
