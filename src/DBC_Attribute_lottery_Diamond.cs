/*
 * Maps rows of the Attribute_lottery_Diamond table onto objects with an ID, an Attribute_id and a
 * Chance column, and offers static queries through DesignTableLoader.Instance. Only GetById
 * caches, in DBCTable keyed by the id converted to int.
 */
using UnityEngine;
using System.Collections.Generic;
using DesignTable.Loader;
using System.Linq.Expressions;
using System.Linq;
using SQLite;

[Table("Attribute_lottery_Diamond")]
public class DBC_Attribute_lottery_Diamond
{
	/// <summary>
	/// Grows by one entry per distinct key passed to GetById and never shrinks.
	/// </summary>
	static Dictionary<int, DBC_Attribute_lottery_Diamond> DBCTable = new Dictionary<int, DBC_Attribute_lottery_Diamond>();
	[PrimaryKey]
	public int ID { get; set; }
	public int Attribute_id { get; set; }
	public int Chance { get; set; }

	#region Public Static Method
	public static DBC_Attribute_lottery_Diamond GetById(object id)
	{
		DBC_Attribute_lottery_Diamond target = null;
		int key = System.Convert.ToInt32 (id);
		if (DBCTable.TryGetValue (key, out target)) {
			return target;
		}

		// Only reached on a cache miss; whatever comes back, including null, is stored under the
		// key at the next step.
		target = DesignTableLoader.Instance.GetById<DBC_Attribute_lottery_Diamond> (id);
		DBCTable.Add (key, target);
		return target;
	}

	public static DBC_Attribute_lottery_Diamond First(Expression<System.Func<DBC_Attribute_lottery_Diamond, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Attribute_lottery_Diamond>(predicate);
	}

	public static List<DBC_Attribute_lottery_Diamond> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Attribute_lottery_Diamond>();
	}

	/// <summary>
	/// Results are fresh from the loader on every call and are not put into DBCTable.
	/// </summary>
	public static List<DBC_Attribute_lottery_Diamond> Select(Expression<System.Func<DBC_Attribute_lottery_Diamond, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Attribute_lottery_Diamond>(predicate);
	}
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Attribute_lottery_Diamond>();
	}

	public static long RawCount(Expression<System.Func<DBC_Attribute_lottery_Diamond, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Attribute_lottery_Diamond>(predicate);
	}
	#endregion

}
