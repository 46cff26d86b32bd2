/*
 * Gives static read access to the Type_Linenotice table, whose rows are a byte ID and two name
 * strings. GetById answers repeat requests from a static dictionary and falls back to
 * DesignTableLoader.Instance only for keys it has not seen. First, Select and both RawCount
 * overloads always go to the loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("Type_Linenotice")]
public class DBC_Type_Linenotice
{
	public DBC_Type_Linenotice()
	{

	}

	private static Dictionary<int, DBC_Type_Linenotice> DBCTable = new Dictionary<int, DBC_Type_Linenotice>();
	[PrimaryKey]  
	public byte ID { get; set; }

	public string Name { get; set; }

	public string Name_Ref { get; set; }


	public static DBC_Type_Linenotice GetById(object id)
	{
		DBC_Type_Linenotice data = null;
		int intKey = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(intKey, out data))
		{
			return data;
		}

		data = DesignTableLoader.Instance.GetById<DBC_Type_Linenotice>(id);
		DBCTable.Add(intKey, data);
		return data;
	}

	/// <summary>
	/// The predicate is passed on as an expression tree, so the loader, not this class, decides how
	/// it is evaluated.
	/// </summary>
	public static DBC_Type_Linenotice First(Expression<Func<DBC_Type_Linenotice, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_Linenotice>(predicate);
	}

	public static List<DBC_Type_Linenotice> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_Linenotice>();
	}

	public static List<DBC_Type_Linenotice> Select(Expression<Func<DBC_Type_Linenotice, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_Linenotice>(predicate);
	}

	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_Linenotice>();
	}

	public static long RawCount(Expression<Func<DBC_Type_Linenotice, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_Linenotice>(predicate);
	}

}
