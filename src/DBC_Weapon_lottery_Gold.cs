/*
 * Maps rows of the Weapon_lottery_Gold table, with an ID, a Weapon_id and a Chance column, onto
 * objects of this class. Static queries forward to DesignTableLoader.Instance, and only GetById
 * caches, in DBCTable keyed by the converted id.
 */
using UnityEngine;
using System.Collections.Generic;
using DesignTable.Loader;
using System.Linq.Expressions;
using System.Linq;
using SQLite;

[Table("Weapon_lottery_Gold")]
public class DBC_Weapon_lottery_Gold
{
	/// <summary>
	/// Holds every row fetched through GetById so far, keyed by the int form of its id.
	/// </summary>
	static Dictionary<int, DBC_Weapon_lottery_Gold> DBCTable = new Dictionary<int, DBC_Weapon_lottery_Gold>();
	[PrimaryKey]
	public int ID { get; set; }
	public int Weapon_id { get; set; }
	public int Chance { get; set; }

	#region Public Static Method
	public static DBC_Weapon_lottery_Gold GetById(object id)
	{
		DBC_Weapon_lottery_Gold target = null;
		int key = System.Convert.ToInt32 (id);
		if (DBCTable.TryGetValue (key, out target)) {
			return target;
		}

		target = DesignTableLoader.Instance.GetById<DBC_Weapon_lottery_Gold> (id);
		// Safe from a duplicate key within one call because the TryGetValue check above returned
		// false for this key.
		DBCTable.Add (key, target);
		return target;
	}

	public static DBC_Weapon_lottery_Gold First(Expression<System.Func<DBC_Weapon_lottery_Gold, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Weapon_lottery_Gold>(predicate);
	}

	public static List<DBC_Weapon_lottery_Gold> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Weapon_lottery_Gold>();
	}

	public static List<DBC_Weapon_lottery_Gold> Select(Expression<System.Func<DBC_Weapon_lottery_Gold, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Weapon_lottery_Gold>(predicate);
	}
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Weapon_lottery_Gold>();
	}

	/// <summary>
	/// The predicate is passed on unchanged to the loader, so the count reflects the table rather
	/// than DBCTable.
	/// </summary>
	public static long RawCount(Expression<System.Func<DBC_Weapon_lottery_Gold, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Weapon_lottery_Gold>(predicate);
	}
	#endregion

}
