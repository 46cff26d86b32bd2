/*
 * Maps rows of the Drop_AfterFight table onto objects of this class and offers static lookups
 * through DesignTableLoader.Instance. GetById answers repeat keys from the static DBCTable cache.
 * First, Select and RawCount query the loader every time.
 */
using UnityEngine;
using System.Collections.Generic;
using DesignTable.Loader;
using System.Linq.Expressions;
using System.Linq;
using SQLite;

[Table("Drop_AfterFight")]
public class DBC_Drop_AfterFight
{
	/// <summary>
	/// Keyed by the int form of the id given to GetById, not by the object the caller passed.
	/// </summary>
	static Dictionary<int, DBC_Drop_AfterFight> DBCTable = new Dictionary<int, DBC_Drop_AfterFight>();
	[PrimaryKey]
	public int ID { get; set; }
	public int Dorp_Id { get; set; }
	public int ItemType { get; set; }
	public int ItemId { get; set; }
	public int DropRate { get; set; }

	#region Public Static Method
	public static DBC_Drop_AfterFight GetById(object id)
	{
		DBC_Drop_AfterFight target = null;
		// For example, an id of 7L or "7" both become key 7 and share one cache entry; a
		// non-numeric string throws here.
		int key = System.Convert.ToInt32 (id);
		if (DBCTable.TryGetValue (key, out target)) {
			return target;
		}

		target = DesignTableLoader.Instance.GetById<DBC_Drop_AfterFight> (id);
		DBCTable.Add (key, target);
		return target;
	}

	public static DBC_Drop_AfterFight First(Expression<System.Func<DBC_Drop_AfterFight, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Drop_AfterFight>(predicate);
	}

	public static List<DBC_Drop_AfterFight> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Drop_AfterFight>();
	}

	/// <summary>
	/// The predicate is passed on unchanged as an expression tree, and the list comes from the
	/// loader, not from DBCTable.
	/// </summary>
	public static List<DBC_Drop_AfterFight> Select(Expression<System.Func<DBC_Drop_AfterFight, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Drop_AfterFight>(predicate);
	}
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Drop_AfterFight>();
	}

	public static long RawCount(Expression<System.Func<DBC_Drop_AfterFight, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Drop_AfterFight>(predicate);
	}
	#endregion

}
