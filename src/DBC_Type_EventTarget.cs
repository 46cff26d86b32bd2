/*
 * Represents Type_EventTarget rows, each with a byte ID, Name and Name_Ref, and routes static
 * queries to DesignTableLoader.Instance. GetById returns a cached instance when its int-converted
 * key is already known, otherwise loads it and caches it. The other helpers query the loader each
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using DesignTable.Loader;
using System.Linq.Expressions;
// TABLENAME: Type_EventTarget
[Table ("Type_EventTarget")]  
public class DBC_Type_EventTarget
{
	public DBC_Type_EventTarget(){}

	[PrimaryKey]
	public byte ID{get; set;}
	public string Name{get; set;}
	public string Name_Ref{get; set;}
	
	private static Dictionary<int,DBC_Type_EventTarget> DBCTable = new Dictionary<int,DBC_Type_EventTarget>();
	
	public static DBC_Type_EventTarget GetById(object id)
	{
		DBC_Type_EventTarget record = null;
		// A fractional id is rounded to even first, so 1.5 and 2.5 both become key 2, and null
		// becomes key 0.
		int key = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(key,out record))
		{
			return record;
		}
		record = DesignTableLoader.Instance.GetById<DBC_Type_EventTarget>(id);
		DBCTable.Add(key,record);
		return record;
	}

	public static DBC_Type_EventTarget First(Expression<Func<DBC_Type_EventTarget, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_EventTarget>(predicate);
	}

	public static List<DBC_Type_EventTarget> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_EventTarget>();
	}
	
	public static List<DBC_Type_EventTarget> Select(Expression<Func<DBC_Type_EventTarget, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_EventTarget>(predicate);
	}
	
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_EventTarget>();
	}
	
	public static long RawCount(Expression<Func<DBC_Type_EventTarget, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_EventTarget>(predicate);
	}
}
