/*
 * Maps Type_WeaponType rows (ID, Name, Name_Ref) to objects with static lookups. GetById converts
 * the id to an int and keeps each loaded row in a static dictionary; First, Select and RawCount
 * always go to DesignTableLoader.Instance.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Type_WeaponType
/// </summary>
[SQLite.Table("Type_WeaponType")]
public class DBC_Type_WeaponType
{
	/// <summary>
	/// Int keys, even though the ID column is a byte.
	/// </summary>
	private static Dictionary<int, DBC_Type_WeaponType> DBCTable = new Dictionary<int, DBC_Type_WeaponType>();

	/// <summary>
	/// The byte type caps stored IDs at 255.
	/// </summary>
	[SQLite.PrimaryKey]
	public byte ID{ get; set;} 
	public string Name { get; set; } 
	public string Name_Ref { get; set; } 
    /// <summary>
    /// Static function for Table : Type_WeaponType
    /// </summary>
	public static DBC_Type_WeaponType GetById(object id) 
	{ 
		// A byte 6 widens to key 6.
		int key = Convert.ToInt32(id); 
		DBC_Type_WeaponType val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// Loads by the caller's id as passed, then stores the result.
		val = DesignTableLoader.Instance.GetById<DBC_Type_WeaponType>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	/// <summary>
	/// Goes to the loader rather than the cache.
	/// </summary>
	public static DBC_Type_WeaponType First(Expression<Func<DBC_Type_WeaponType, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Type_WeaponType>(predicate); 
	} 
	public static List<DBC_Type_WeaponType> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_WeaponType>(); 
	} 
	/// <summary>
	/// The filter runs in the loader, and the list it returns is not cached.
	/// </summary>
	public static List<DBC_Type_WeaponType> Select(Expression<Func<DBC_Type_WeaponType, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_WeaponType>(predicate); 
	} 
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_WeaponType>();
	} 
	public static long RawCount(Expression<Func<DBC_Type_WeaponType, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_WeaponType>(predicate); } 
} 
