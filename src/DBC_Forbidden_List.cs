/*
 * Maps rows of the Forbidden_List table, with an ID, FoName and Sort column, onto objects of this
 * class. Static lookups forward to DesignTableLoader.Instance, and only GetById keeps results, in
 * DBCTable.
 */
using UnityEngine;
using System.Collections.Generic;
using DesignTable.Loader;
using System.Linq.Expressions;
using System.Linq;
using SQLite;

[Table("Forbidden_List")]
public class DBC_Forbidden_List
{
	/// <summary>
	/// Lives for the whole process; rows already fetched through GetById are returned from here
	/// afterwards.
	/// </summary>
	static Dictionary<int, DBC_Forbidden_List> DBCTable = new Dictionary<int, DBC_Forbidden_List>();
	[PrimaryKey]
	public int ID { get; set; }
	public string FoName { get; set; }
	public string Sort { get; set; }

	#region Public Static Method
	public static DBC_Forbidden_List GetById(object id)
	{
		DBC_Forbidden_List target = null;
		int key = System.Convert.ToInt32 (id);
		if (DBCTable.TryGetValue (key, out target)) {
			return target;
		}

		target = DesignTableLoader.Instance.GetById<DBC_Forbidden_List> (id);
		// A null result from the loader is stored as well, so a missing ID is not queried a second
		// time.
		DBCTable.Add (key, target);
		return target;
	}

	public static DBC_Forbidden_List First(Expression<System.Func<DBC_Forbidden_List, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Forbidden_List>(predicate);
	}

	public static List<DBC_Forbidden_List> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Forbidden_List>();
	}

	public static List<DBC_Forbidden_List> Select(Expression<System.Func<DBC_Forbidden_List, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Forbidden_List>(predicate);
	}
	/// <summary>
	/// Counts through the loader every time, independent of what DBCTable holds.
	/// </summary>
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Forbidden_List>();
	}

	public static long RawCount(Expression<System.Func<DBC_Forbidden_List, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Forbidden_List>(predicate);
	}
	#endregion

}
