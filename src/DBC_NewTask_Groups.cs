/*
 * Binds the NewTask_Groups table to a class of an int ID, an int Type and two text columns, with
 * static queries forwarded to DesignTableLoader.Instance. GetById checks the static DBCTable
 * first, asks the loader only on a miss and then stores the answer. The predicate and count
 * helpers skip the cache and go to the loader on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using DesignTable.Loader;
using System.Linq.Expressions;
// TABLENAME: NewTask_Groups
[Table ("NewTask_Groups")]  
public class DBC_NewTask_Groups
{
	public DBC_NewTask_Groups(){}

	[PrimaryKey]
	public int ID{get; set;}
	public int Type{get; set;}
	public string Context{get; set;}
	public string Description{get; set;}
	
	private static Dictionary<int,DBC_NewTask_Groups> DBCTable = new Dictionary<int,DBC_NewTask_Groups>();
	
	public static DBC_NewTask_Groups GetById(object id)
	{
		DBC_NewTask_Groups record = null;
		int key = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(key,out record))
		{
			return record;
		}
		// On a miss, the loader is queried and its result is stored under the converted key before
		// returning, so a second call with the same key does not reach the loader.
		record = DesignTableLoader.Instance.GetById<DBC_NewTask_Groups>(id);
		DBCTable.Add(key,record);
		return record;
	}

	public static DBC_NewTask_Groups First(Expression<Func<DBC_NewTask_Groups, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_NewTask_Groups>(predicate);
	}

	public static List<DBC_NewTask_Groups> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_NewTask_Groups>();
	}
	
	public static List<DBC_NewTask_Groups> Select(Expression<Func<DBC_NewTask_Groups, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_NewTask_Groups>(predicate);
	}
	
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_NewTask_Groups>();
	}
	
	public static long RawCount(Expression<Func<DBC_NewTask_Groups, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_NewTask_Groups>(predicate);
	}
}
