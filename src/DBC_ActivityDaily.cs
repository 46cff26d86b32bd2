/*
 * Maps ActivityDaily rows to objects and offers static lookups that all go through
 * DesignTableLoader.Instance. GetById alone keeps what it loads, in a static dictionary; First,
 * Select and RawCount ask the loader again on every call.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : ActivityDaily
/// </summary>
[SQLite.Table("ActivityDaily")]
public class DBC_ActivityDaily
{
	/// <summary>
	/// The cache is shared by all GetById calls for this table, and no member of this class removes
	/// or replaces an entry.
	/// </summary>
	private static Dictionary<int, DBC_ActivityDaily> DBCTable = new Dictionary<int, DBC_ActivityDaily>();

	[SQLite.PrimaryKey]
	public int ID{ get; set;} 
	public int ActivityPoint { get; set; } 
	public int FinishCount { get; set; } 
	public string name { get; set; } 
	public string descript { get; set; } 
	public string award { get; set; } 
    /// <summary>
    /// Static function for Table : ActivityDaily
    /// </summary>
	public static DBC_ActivityDaily GetById(object id) 
	{ 
		// The id may be any convertible value, so the int 5 and the string "5" both give key 5 and
		// share one entry.
		int key = Convert.ToInt32(id); 
		DBC_ActivityDaily val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// On a miss the original id object goes to the loader, and its result is stored as
		// returned.
		val = DesignTableLoader.Instance.GetById<DBC_ActivityDaily>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	/// <summary>
	/// Neither reads nor fills the GetById cache.
	/// </summary>
	public static DBC_ActivityDaily First(Expression<Func<DBC_ActivityDaily, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_ActivityDaily>(predicate); 
	} 
	public static List<DBC_ActivityDaily> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_ActivityDaily>(); 
	} 
	public static List<DBC_ActivityDaily> Select(Expression<Func<DBC_ActivityDaily, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_ActivityDaily>(predicate); 
	} 
	/// <summary>
	/// Returns the loader's row total as a long, with no cache involved.
	/// </summary>
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_ActivityDaily>();
	} 
	public static long RawCount(Expression<Func<DBC_ActivityDaily, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_ActivityDaily>(predicate); } 
} 
