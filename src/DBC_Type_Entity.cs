/*
 * Maps the Type_Entity table, a byte ID with two name strings, to objects, and offers static
 * queries that delegate to DesignTableLoader.Instance. GetById remembers each record in a static
 * int-keyed dictionary after its first load. First, Select and RawCount always ask the loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using DesignTable.Loader;
using System.Linq.Expressions;
// TABLENAME: Type_Entity
[Table ("Type_Entity")]  
public class DBC_Type_Entity
{
	public DBC_Type_Entity(){}

	[PrimaryKey]
	public byte ID{get; set;}
	public string Name{get; set;}
	public string Name_Ref{get; set;}
	
	private static Dictionary<int,DBC_Type_Entity> DBCTable = new Dictionary<int,DBC_Type_Entity>();
	
	public static DBC_Type_Entity GetById(object id)
	{
		DBC_Type_Entity record = null;
		// Convert.ToInt32 maps a null id to 0 and throws for a string that is not a number, before
		// either the cache or the loader is touched.
		int key = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(key,out record))
		{
			return record;
		}
		record = DesignTableLoader.Instance.GetById<DBC_Type_Entity>(id);
		DBCTable.Add(key,record);
		return record;
	}

	public static DBC_Type_Entity First(Expression<Func<DBC_Type_Entity, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_Entity>(predicate);
	}

	public static List<DBC_Type_Entity> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_Entity>();
	}
	
	public static List<DBC_Type_Entity> Select(Expression<Func<DBC_Type_Entity, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_Entity>(predicate);
	}
	
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_Entity>();
	}
	
	public static long RawCount(Expression<Func<DBC_Type_Entity, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_Entity>(predicate);
	}
}
