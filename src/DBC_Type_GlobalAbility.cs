/*
 * Binds Type_GlobalAbility rows, each a byte ID with Name and Name_Ref, to objects, and provides
 * static lookups that delegate to DesignTableLoader.Instance. GetById memoizes by the
 * int-converted id in a static dictionary. The predicate, list and count helpers bypass it and go
 * to the loader on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using DesignTable.Loader;
using System.Linq.Expressions;
// TABLENAME: Type_GlobalAbility
[Table ("Type_GlobalAbility")]  
public class DBC_Type_GlobalAbility
{
	public DBC_Type_GlobalAbility(){}

	[PrimaryKey]
	public byte ID{get; set;}
	public string Name{get; set;}
	public string Name_Ref{get; set;}
	
	private static Dictionary<int,DBC_Type_GlobalAbility> DBCTable = new Dictionary<int,DBC_Type_GlobalAbility>();
	
	public static DBC_Type_GlobalAbility GetById(object id)
	{
		DBC_Type_GlobalAbility record = null;
		// Convert.ToInt32 accepts the id as any numeric type or numeric string, so 5, (byte)5 and
		// "5" all resolve to key 5 and share one cached record.
		int key = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(key,out record))
		{
			return record;
		}
		record = DesignTableLoader.Instance.GetById<DBC_Type_GlobalAbility>(id);
		// Cached as returned, so every later caller for this key shares this object and sees any
		// changes made to its properties.
		DBCTable.Add(key,record);
		return record;
	}

	public static DBC_Type_GlobalAbility First(Expression<Func<DBC_Type_GlobalAbility, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_GlobalAbility>(predicate);
	}

	public static List<DBC_Type_GlobalAbility> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_GlobalAbility>();
	}
	
	public static List<DBC_Type_GlobalAbility> Select(Expression<Func<DBC_Type_GlobalAbility, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_GlobalAbility>(predicate);
	}
	
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_GlobalAbility>();
	}
	
	public static long RawCount(Expression<Func<DBC_Type_GlobalAbility, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_GlobalAbility>(predicate);
	}
}
