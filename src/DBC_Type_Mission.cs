/*
 * Maps Type_Mission rows (ID, Name, Name_Ref) to objects with static lookups. GetById converts the
 * id to int and caches loaded rows, while the remaining helpers pass through to
 * DesignTableLoader.Instance.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Type_Mission
/// </summary>
[SQLite.Table("Type_Mission")]
public class DBC_Type_Mission
{
	/// <summary>
	/// Keyed by int although the ID column is a byte.
	/// </summary>
	private static Dictionary<int, DBC_Type_Mission> DBCTable = new Dictionary<int, DBC_Type_Mission>();

	/// <summary>
	/// The key is a byte, so stored IDs run from 0 to 255.
	/// </summary>
	[SQLite.PrimaryKey]
	public byte ID{ get; set;} 
	public string Name { get; set; } 
	public string Name_Ref { get; set; } 
    /// <summary>
    /// Static function for Table : Type_Mission
    /// </summary>
	public static DBC_Type_Mission GetById(object id) 
	{ 
		// A byte 3 widens to key 3 with no loss.
		int key = Convert.ToInt32(id); 
		DBC_Type_Mission val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// Fetched by the original id object, then cached under the int key.
		val = DesignTableLoader.Instance.GetById<DBC_Type_Mission>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	public static DBC_Type_Mission First(Expression<Func<DBC_Type_Mission, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Type_Mission>(predicate); 
	} 
	/// <summary>
	/// Lists rows straight from the loader.
	/// </summary>
	public static List<DBC_Type_Mission> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_Mission>(); 
	} 
	public static List<DBC_Type_Mission> Select(Expression<Func<DBC_Type_Mission, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_Mission>(predicate); 
	} 
	/// <summary>
	/// Gives the loader's row total.
	/// </summary>
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_Mission>();
	} 
	public static long RawCount(Expression<Func<DBC_Type_Mission, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_Mission>(predicate); } 
} 
