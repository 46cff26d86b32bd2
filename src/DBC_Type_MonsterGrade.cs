/*
 * Maps Type_MonsterGrade rows (ID, Name, Name_Ref) to objects with static access through
 * DesignTableLoader.Instance. GetById alone caches, storing each loaded row under the int form of
 * its id; the query and count helpers call the loader every time.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Type_MonsterGrade
/// </summary>
[SQLite.Table("Type_MonsterGrade")]
public class DBC_Type_MonsterGrade
{
	/// <summary>
	/// Int-keyed cache shared by all callers of GetById.
	/// </summary>
	private static Dictionary<int, DBC_Type_MonsterGrade> DBCTable = new Dictionary<int, DBC_Type_MonsterGrade>();

	/// <summary>
	/// A byte primary key, limiting IDs to 0 through 255.
	/// </summary>
	[SQLite.PrimaryKey]
	public byte ID{ get; set;} 
	public string Name { get; set; } 
	public string Name_Ref { get; set; } 
    /// <summary>
    /// Static function for Table : Type_MonsterGrade
    /// </summary>
	public static DBC_Type_MonsterGrade GetById(object id) 
	{ 
		// Any numeric or string id is turned into an int; byte 2 and "2" both become key 2.
		int key = Convert.ToInt32(id); 
		DBC_Type_MonsterGrade val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// After this one load, calls for this key are served from the dictionary.
		val = DesignTableLoader.Instance.GetById<DBC_Type_MonsterGrade>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	public static DBC_Type_MonsterGrade First(Expression<Func<DBC_Type_MonsterGrade, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Type_MonsterGrade>(predicate); 
	} 
	/// <summary>
	/// Not cached; each call reaches the loader.
	/// </summary>
	public static List<DBC_Type_MonsterGrade> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_MonsterGrade>(); 
	} 
	public static List<DBC_Type_MonsterGrade> Select(Expression<Func<DBC_Type_MonsterGrade, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Type_MonsterGrade>(predicate); 
	} 
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_MonsterGrade>();
	} 
	/// <summary>
	/// Counts only the rows matching the predicate.
	/// </summary>
	public static long RawCount(Expression<Func<DBC_Type_MonsterGrade, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Type_MonsterGrade>(predicate); } 
} 
