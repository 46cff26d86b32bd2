/*
 * Maps rows of the RuneBox_Lottery table onto objects of this class and exposes static queries
 * backed by DesignTableLoader.Instance. GetById caches what it fetches in DBCTable. The First,
 * Select and RawCount overloads always query the loader.
 */
using UnityEngine;
using System.Collections.Generic;
using DesignTable.Loader;
using System.Linq.Expressions;
using System.Linq;
using SQLite;

[Table("RuneBox_Lottery")]
public class DBC_RuneBox_Lottery
{
	/// <summary>
	/// Filled only by GetById and never cleared here; keys are the int form of the requested id.
	/// </summary>
	static Dictionary<int, DBC_RuneBox_Lottery> DBCTable = new Dictionary<int, DBC_RuneBox_Lottery>();
	[PrimaryKey]
	public int ID { get; set; }
	public int RuneType { get; set; }
	/// <summary>
	/// ItemCount_Min and ItemCount_Max form a pair, but nothing in this class checks that the
	/// minimum is at most the maximum.
	/// </summary>
	public int ItemCount_Min { get; set; }
	public int ItemCount_Max { get; set; }
	public int Item_Chance { get; set; }

	#region Public Static Method
	public static DBC_RuneBox_Lottery GetById(object id)
	{
		DBC_RuneBox_Lottery target = null;
		int key = System.Convert.ToInt32 (id);
		if (DBCTable.TryGetValue (key, out target)) {
			// A hit returns the very object stored earlier, so every caller of the same key shares
			// one instance.
			return target;
		}

		target = DesignTableLoader.Instance.GetById<DBC_RuneBox_Lottery> (id);
		DBCTable.Add (key, target);
		return target;
	}

	public static DBC_RuneBox_Lottery First(Expression<System.Func<DBC_RuneBox_Lottery, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_RuneBox_Lottery>(predicate);
	}

	public static List<DBC_RuneBox_Lottery> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_RuneBox_Lottery>();
	}

	public static List<DBC_RuneBox_Lottery> Select(Expression<System.Func<DBC_RuneBox_Lottery, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_RuneBox_Lottery>(predicate);
	}
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_RuneBox_Lottery>();
	}

	public static long RawCount(Expression<System.Func<DBC_RuneBox_Lottery, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_RuneBox_Lottery>(predicate);
	}
	#endregion

}
