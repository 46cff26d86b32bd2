/*
 * Maps Type_Weekday rows (ID, Name, Name_Ref) to objects with static access. GetById caches by int
 * key after the first load, while the query and count helpers call DesignTableLoader.Instance
 * every time.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Type_Weekday
/// </summary>
[SQLite.Table("Type_Weekday")]
public class DBC_Type_Weekday
{
	/// <summary>
	/// Only GetById adds to this dictionary, and nothing here clears it.
	/// </summary>
	private static Dictionary<int, DBC_Type_Weekday> DBCTable = new Dictionary<int, DBC_Type_Weekday>();

	/// <summary>
	/// A byte key, so IDs fall within 0 to 255.
	/// </summary>
	[SQLite.PrimaryKey]
	public byte ID{ get; set;} 
	public string Name { get; set; } 
	public string Name_Ref { get; set; } 
    /// <summary>
    /// Static function for Table : Type_Weekday
    /// </summary>
	public static DBC_Type_Weekday GetById(object id) 
	{ 
		// The int 5 and the string "5" both become key 5.
		int key = Convert.ToInt32(id); 
		DBC_Type_Weekday val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// The first miss for a key reaches the loader, and later calls reuse its result.
		val = DesignTableLoader.Instance.GetById<DBC_Type_Weekday>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	public static DBC_Type_Weekday First(Expression<Func<DBC_Type_Weekday, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Type_Weekday>(predicate); 
	} 
	/// <summary>
	/// Returns the loader's rows directly.
	/// </summary>
	public static List<DBC_Type_Weekday> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_Weekday>(); 
	} 
	public static List<DBC_Type_Weekday> Select(Expression<Func<DBC_Type_Weekday, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_Weekday>(predicate); 
	} 
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_Weekday>();
	} 
	/// <summary>
	/// Counts the rows that satisfy the predicate.
	/// </summary>
	public static long RawCount(Expression<Func<DBC_Type_Weekday, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_Weekday>(predicate); } 
} 
