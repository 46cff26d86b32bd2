/*
 * Binds the Type_EventReward table, a byte key and two name columns, to objects whose static
 * methods pass queries to DesignTableLoader.Instance. GetById caches each loaded record in a
 * static dictionary keyed by the id converted to int. First, Select and RawCount do not read or
 * fill that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using DesignTable.Loader;
using System.Linq.Expressions;
// TABLENAME: Type_EventReward
[Table ("Type_EventReward")]  
public class DBC_Type_EventReward
{
	public DBC_Type_EventReward(){}

	[PrimaryKey]
	public byte ID{get; set;}
	public string Name{get; set;}
	public string Name_Ref{get; set;}
	
	/// <summary>
	/// Keyed by int although ID is a byte, so callers may pass an int, byte or numeric string and
	/// still land on the same entry.
	/// </summary>
	private static Dictionary<int,DBC_Type_EventReward> DBCTable = new Dictionary<int,DBC_Type_EventReward>();
	
	public static DBC_Type_EventReward GetById(object id)
	{
		DBC_Type_EventReward record = null;
		int key = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(key,out record))
		{
			return record;
		}
		record = DesignTableLoader.Instance.GetById<DBC_Type_EventReward>(id);
		DBCTable.Add(key,record);
		return record;
	}

	public static DBC_Type_EventReward First(Expression<Func<DBC_Type_EventReward, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_EventReward>(predicate);
	}

	public static List<DBC_Type_EventReward> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_EventReward>();
	}
	
	public static List<DBC_Type_EventReward> Select(Expression<Func<DBC_Type_EventReward, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_EventReward>(predicate);
	}
	
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_EventReward>();
	}
	
	public static long RawCount(Expression<Func<DBC_Type_EventReward, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_EventReward>(predicate);
	}
}
