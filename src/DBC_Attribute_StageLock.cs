/*
 * Maps Attribute_StageLock rows, with all-int columns, to objects with static access through
 * DesignTableLoader.Instance. GetById caches by the int form of the id; First, Select and RawCount
 * always go back to the loader.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Attribute_StageLock
/// </summary>
[SQLite.Table("Attribute_StageLock")]
public class DBC_Attribute_StageLock
{
	/// <summary>
	/// Holds every row fetched by GetById for as long as the type is loaded.
	/// </summary>
	private static Dictionary<int, DBC_Attribute_StageLock> DBCTable = new Dictionary<int, DBC_Attribute_StageLock>();

	/// <summary>
	/// sqlite-net uses ID as the primary key of the mapped table.
	/// </summary>
	[SQLite.PrimaryKey]
	public int ID{ get; set;} 
	public int World { get; set; } 
	public int StageID { get; set; } 
	public int InvitationCount { get; set; } 
	public int ResultStarCount { get; set; } 
	public int PriceType { get; set; } 
	public int Price { get; set; } 
    /// <summary>
    /// Static function for Table : Attribute_StageLock
    /// </summary>
	public static DBC_Attribute_StageLock GetById(object id) 
	{ 
		// Converting first lets callers pass a long, short or numeric string; 7L becomes key 7.
		int key = Convert.ToInt32(id); 
		DBC_Attribute_StageLock val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// The loader result is cached as returned, so repeat lookups of this key never reach the
		// loader.
		val = DesignTableLoader.Instance.GetById<DBC_Attribute_StageLock>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	/// <summary>
	/// The predicate runs in the loader, not against the cache.
	/// </summary>
	public static DBC_Attribute_StageLock First(Expression<Func<DBC_Attribute_StageLock, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Attribute_StageLock>(predicate); 
	} 
	public static List<DBC_Attribute_StageLock> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Attribute_StageLock>(); 
	} 
	public static List<DBC_Attribute_StageLock> Select(Expression<Func<DBC_Attribute_StageLock, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Attribute_StageLock>(predicate); 
	} 
	/// <summary>
	/// Gives the loader's count as a long.
	/// </summary>
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Attribute_StageLock>();
	} 
	public static long RawCount(Expression<Func<DBC_Attribute_StageLock, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Attribute_StageLock>(predicate); } 
} 
