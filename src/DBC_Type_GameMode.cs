/*
 * Maps the Type_GameMode table, a byte ID with Name and Name_Ref, to objects, and exposes static
 * queries forwarded to DesignTableLoader.Instance. GetById stores each first-loaded record in a
 * static dictionary and serves repeats from it. First, Select and RawCount always query the
 * loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using DesignTable.Loader;
using System.Linq.Expressions;
// TABLENAME: Type_GameMode
[Table ("Type_GameMode")]  
public class DBC_Type_GameMode
{
	public DBC_Type_GameMode(){}

	[PrimaryKey]
	public byte ID{get; set;}
	public string Name{get; set;}
	public string Name_Ref{get; set;}
	
	private static Dictionary<int,DBC_Type_GameMode> DBCTable = new Dictionary<int,DBC_Type_GameMode>();
	
	public static DBC_Type_GameMode GetById(object id)
	{
		DBC_Type_GameMode record = null;
		int key = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(key,out record))
		{
			return record;
		}
		// Only a key missing from DBCTable reaches the loader. Its result is then stored so that
		// the same key is answered from memory afterwards.
		record = DesignTableLoader.Instance.GetById<DBC_Type_GameMode>(id);
		DBCTable.Add(key,record);
		return record;
	}

	public static DBC_Type_GameMode First(Expression<Func<DBC_Type_GameMode, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_GameMode>(predicate);
	}

	public static List<DBC_Type_GameMode> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_GameMode>();
	}
	
	public static List<DBC_Type_GameMode> Select(Expression<Func<DBC_Type_GameMode, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_GameMode>(predicate);
	}
	
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_GameMode>();
	}
	
	public static long RawCount(Expression<Func<DBC_Type_GameMode, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_GameMode>(predicate);
	}
}
