/*
 * Maps Type_EventApp rows, a byte ID plus Name and Name_Ref, to objects, with static helpers
 * forwarding to DesignTableLoader.Instance. GetById looks in a static dictionary before loading
 * and stores what it loads. The filtered and counting helpers query the loader on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using DesignTable.Loader;
using System.Linq.Expressions;
// TABLENAME: Type_EventApp
[Table ("Type_EventApp")]  
public class DBC_Type_EventApp
{
	public DBC_Type_EventApp(){}

	[PrimaryKey]
	public byte ID{get; set;}
	public string Name{get; set;}
	public string Name_Ref{get; set;}
	
	private static Dictionary<int,DBC_Type_EventApp> DBCTable = new Dictionary<int,DBC_Type_EventApp>();
	
	public static DBC_Type_EventApp GetById(object id)
	{
		DBC_Type_EventApp record = null;
		int key = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(key,out record))
		{
			return record;
		}
		record = DesignTableLoader.Instance.GetById<DBC_Type_EventApp>(id);
		// Whatever the loader returns is kept, so later GetById calls for this key return that
		// same object without querying again.
		DBCTable.Add(key,record);
		return record;
	}

	public static DBC_Type_EventApp First(Expression<Func<DBC_Type_EventApp, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_EventApp>(predicate);
	}

	public static List<DBC_Type_EventApp> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_EventApp>();
	}
	
	public static List<DBC_Type_EventApp> Select(Expression<Func<DBC_Type_EventApp, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_EventApp>(predicate);
	}
	
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_EventApp>();
	}
	
	public static long RawCount(Expression<Func<DBC_Type_EventApp, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_EventApp>(predicate);
	}
}
