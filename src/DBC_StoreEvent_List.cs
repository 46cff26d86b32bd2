/*
 * Maps rows of the StoreEvent_List table onto objects of this class and offers static lookups
 * through DesignTableLoader.Instance. GetById caches by the int form of the id in DBCTable. First,
 * Select and RawCount skip the cache and query the loader on each call.
 */
using UnityEngine;
using System.Collections.Generic;
using DesignTable.Loader;
using System.Linq.Expressions;
using System.Linq;
using SQLite;

[Table("StoreEvent_List")]
public class DBC_StoreEvent_List
{
	/// <summary>
	/// Grows by one entry per distinct key requested through GetById and is never cleared here.
	/// </summary>
	static Dictionary<int, DBC_StoreEvent_List> DBCTable = new Dictionary<int, DBC_StoreEvent_List>();
	[PrimaryKey]
	public int ID { get; set; }
	public int StoreID { get; set; }
	/// <summary>
	/// Item columns come in four ItemID/Count pairs, numbered 01 to 04, each ID followed by its own
	/// count.
	/// </summary>
	public int ItemID01 { get; set; }
	public int Count01 { get; set; }
	public int ItemID02 { get; set; }
	public int Count02 { get; set; }
	public int ItemID03 { get; set; }
	public int Count03 { get; set; }
	public int ItemID04 { get; set; }
	public int Count04 { get; set; }
	public int Price_ItemID { get; set; }
	public int Price { get; set; }
	public bool Event { get; set; }
	/// <summary>
	/// StartDate and EndDate are plain ints here; this class does no date conversion or range check
	/// on them.
	/// </summary>
	public int StartDate { get; set; }
	public int EndDate { get; set; }
	public bool Always { get; set; }
	public int WeekDay { get; set; }

	#region Public Static Method
	/// <summary>
	/// A cache miss costs one loader query; after that the stored object is returned for the same
	/// key, even if it is null.
	/// </summary>
	public static DBC_StoreEvent_List GetById(object id)
	{
		DBC_StoreEvent_List target = null;
		int key = System.Convert.ToInt32 (id);
		if (DBCTable.TryGetValue (key, out target)) {
			return target;
		}

		target = DesignTableLoader.Instance.GetById<DBC_StoreEvent_List> (id);
		DBCTable.Add (key, target);
		return target;
	}

	public static DBC_StoreEvent_List First(Expression<System.Func<DBC_StoreEvent_List, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_StoreEvent_List>(predicate);
	}

	public static List<DBC_StoreEvent_List> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_StoreEvent_List>();
	}

	public static List<DBC_StoreEvent_List> Select(Expression<System.Func<DBC_StoreEvent_List, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_StoreEvent_List>(predicate);
	}
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_StoreEvent_List>();
	}

	public static long RawCount(Expression<System.Func<DBC_StoreEvent_List, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_StoreEvent_List>(predicate);
	}
	#endregion

}
