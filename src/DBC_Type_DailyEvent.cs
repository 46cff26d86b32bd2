/*
 * Binds Type_DailyEvent rows, each a byte ID with Name, Name_Ref and Script text, to objects and
 * exposes static lookups through DesignTableLoader.Instance. Lookups by id are memoized in a
 * static dictionary keyed by int. The other queries run against the loader each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using DesignTable.Loader;
using System.Linq.Expressions;
// TABLENAME: Type_DailyEvent
[Table ("Type_DailyEvent")]  
public class DBC_Type_DailyEvent
{
	public DBC_Type_DailyEvent(){}

	/// <summary>
	/// The primary key is a byte, so stored keys lie in 0 to 255, while GetById accepts any object
	/// and converts it to int for the cache.
	/// </summary>
	[PrimaryKey]
	public byte ID{get; set;}
	public string Name{get; set;}
	public string Name_Ref{get; set;}
	public string Script{get; set;}
	
	private static Dictionary<int,DBC_Type_DailyEvent> DBCTable = new Dictionary<int,DBC_Type_DailyEvent>();
	
	public static DBC_Type_DailyEvent GetById(object id)
	{
		DBC_Type_DailyEvent record = null;
		int key = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(key,out record))
		{
			return record;
		}
		// Reached only when the int key is absent. The result is then cached under that key for
		// every later call.
		record = DesignTableLoader.Instance.GetById<DBC_Type_DailyEvent>(id);
		DBCTable.Add(key,record);
		return record;
	}

	public static DBC_Type_DailyEvent First(Expression<Func<DBC_Type_DailyEvent, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_DailyEvent>(predicate);
	}

	public static List<DBC_Type_DailyEvent> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_DailyEvent>();
	}
	
	public static List<DBC_Type_DailyEvent> Select(Expression<Func<DBC_Type_DailyEvent, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_DailyEvent>(predicate);
	}
	
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_DailyEvent>();
	}
	
	public static long RawCount(Expression<Func<DBC_Type_DailyEvent, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_DailyEvent>(predicate);
	}
}
