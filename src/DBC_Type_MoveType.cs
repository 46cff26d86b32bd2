/*
 * Maps Type_MoveType rows (ID, Name, Name_Ref) to objects with static lookups. GetById remembers
 * loaded rows by int key, while First, Select and RawCount query DesignTableLoader.Instance
 * directly.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Type_MoveType
/// </summary>
[SQLite.Table("Type_MoveType")]
public class DBC_Type_MoveType
{
	/// <summary>
	/// Entries persist for the life of the type.
	/// </summary>
	private static Dictionary<int, DBC_Type_MoveType> DBCTable = new Dictionary<int, DBC_Type_MoveType>();

	/// <summary>
	/// A byte key, so IDs lie between 0 and 255.
	/// </summary>
	[SQLite.PrimaryKey]
	public byte ID{ get; set;} 
	public string Name { get; set; } 
	public string Name_Ref { get; set; } 
    /// <summary>
    /// Static function for Table : Type_MoveType
    /// </summary>
	public static DBC_Type_MoveType GetById(object id) 
	{ 
		// A byte 1 and an int 1 both give key 1.
		int key = Convert.ToInt32(id); 
		DBC_Type_MoveType val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// A miss loads by the original id and caches the outcome.
		val = DesignTableLoader.Instance.GetById<DBC_Type_MoveType>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	/// <summary>
	/// The expression is passed to the loader, not checked against the cache.
	/// </summary>
	public static DBC_Type_MoveType First(Expression<Func<DBC_Type_MoveType, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Type_MoveType>(predicate); 
	} 
	public static List<DBC_Type_MoveType> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_MoveType>(); 
	} 
	public static List<DBC_Type_MoveType> Select(Expression<Func<DBC_Type_MoveType, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_MoveType>(predicate); 
	} 
	/// <summary>
	/// Returns the full count as a long.
	/// </summary>
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_MoveType>();
	} 
	public static long RawCount(Expression<Func<DBC_Type_MoveType, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_MoveType>(predicate); } 
} 
