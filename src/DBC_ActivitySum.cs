/*
 * Maps rows of the ActivitySum table to objects through the sqlite-net Table and PrimaryKey
 * attributes, and exposes static lookups that forward to the shared DesignTableLoader. GetById
 * memoizes results by integer key in a static dictionary, while First, Select and RawCount query
 * the loader on every call and neither read nor fill that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using DesignTable.Loader;
using System.Linq.Expressions;
// TABLENAME: ActivitySum
[Table ("ActivitySum")]  
public class DBC_ActivitySum
{
	public DBC_ActivitySum(){}

	[PrimaryKey]
	public int ID{get; set;}
	public int Need_Activity{get; set;}
	public string award{get; set;}
	
	/// <summary>
	/// Filled only by GetById, and nothing in this class removes entries, so each key keeps
	/// pointing at one shared instance once it has been loaded.
	/// </summary>
	private static Dictionary<int,DBC_ActivitySum> DBCTable = new Dictionary<int,DBC_ActivitySum>();
	
	public static DBC_ActivitySum GetById(object id)
	{
		DBC_ActivitySum record = null;
		int key = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(key,out record))
		{
			return record;
		}
		record = DesignTableLoader.Instance.GetById<DBC_ActivitySum>(id);
		DBCTable.Add(key,record);
		return record;
	}

	public static DBC_ActivitySum First(Expression<Func<DBC_ActivitySum, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_ActivitySum>(predicate);
	}

	public static List<DBC_ActivitySum> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_ActivitySum>();
	}
	
	public static List<DBC_ActivitySum> Select(Expression<Func<DBC_ActivitySum, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_ActivitySum>(predicate);
	}
	
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_ActivitySum>();
	}
	
	public static long RawCount(Expression<Func<DBC_ActivitySum, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_ActivitySum>(predicate);
	}
}
