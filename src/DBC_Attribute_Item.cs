/*
 * Maps Attribute_StoreItem rows to objects and wraps DesignTableLoader.Instance in static lookups.
 * GetById converts the id to an int key and keeps each loaded row in a static dictionary. The
 * other helpers query the loader afresh on each call.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Attribute_StoreItem
/// </summary>
[SQLite.Table("Attribute_StoreItem")]
public class DBC_Attribute_StoreItem
{
	/// <summary>
	/// Filled only by GetById; rows returned by First or Select are not added.
	/// </summary>
	private static Dictionary<int, DBC_Attribute_StoreItem> DBCTable = new Dictionary<int, DBC_Attribute_StoreItem>();

	[SQLite.PrimaryKey]
	public int ID{ get; set;} 
	public string Name { get; set; } 
	public string Name_Eng { get; set; } 
	public int UseType { get; set; } 
	public int SkillID { get; set; } 
	public int Cooltime { get; set; } 
	public int Contime { get; set; } 
	public string Icon { get; set; } 
	public string Script { get; set; } 
	public string IOS_Script { get; set; } 
	public int ItemID { get; set; } 
	/// <summary>
	/// Count is a column of the row, while row totals come from RawCount.
	/// </summary>
	public int Count { get; set; } 
	public int Price_Type { get; set; } 
	public int Price { get; set; } 
	public string UseSound { get; set; } 
    /// <summary>
    /// Static function for Table : Attribute_StoreItem
    /// </summary>
	public static DBC_Attribute_StoreItem GetById(object id) 
	{ 
		// A string such as "12" converts to key 12, the same key as the int 12.
		int key = Convert.ToInt32(id); 
		DBC_Attribute_StoreItem val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// First lookup for this key: fetch it by the caller's original id and cache the result.
		val = DesignTableLoader.Instance.GetById<DBC_Attribute_StoreItem>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	public static DBC_Attribute_StoreItem First(Expression<Func<DBC_Attribute_StoreItem, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Attribute_StoreItem>(predicate); 
	} 
	/// <summary>
	/// Returns every row the loader yields, with no caching.
	/// </summary>
	public static List<DBC_Attribute_StoreItem> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Attribute_StoreItem>(); 
	} 
	public static List<DBC_Attribute_StoreItem> Select(Expression<Func<DBC_Attribute_StoreItem, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Attribute_StoreItem>(predicate); 
	} 
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Attribute_StoreItem>();
	} 
	public static long RawCount(Expression<Func<DBC_Attribute_StoreItem, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Attribute_StoreItem>(predicate); } 
} 
