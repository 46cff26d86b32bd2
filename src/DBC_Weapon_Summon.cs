/*
 * Maps rows of the Weapon_Summon table onto objects of this class and offers static lookups
 * through DesignTableLoader.Instance. GetById caches by the int form of the id in the static
 * DBCTable. First, Select and RawCount query the loader on every call.
 */
using UnityEngine;
using System.Collections.Generic;
using DesignTable.Loader;
using System.Linq.Expressions;
using System.Linq;
using SQLite;

[Table("Weapon_Summon")]
public class DBC_Weapon_Summon
{
	/// <summary>
	/// Filled lazily by GetById and never cleared here, so a fetched row stays in memory for the
	/// rest of the process.
	/// </summary>
	static Dictionary<int, DBC_Weapon_Summon> DBCTable = new Dictionary<int, DBC_Weapon_Summon>();
	[PrimaryKey]
	public int ID { get; set; }
	public int Type { get; set; }
	/// <summary>
	/// Count1_Chance to Count4_Chance form one numbered set of four columns; this class applies no
	/// rule to how they relate.
	/// </summary>
	public int Count1_Chance { get; set; }
	public int Count2_Chance { get; set; }
	public int Count3_Chance { get; set; }
	public int Count4_Chance { get; set; }
	/// <summary>
	/// These four chance columns use the same names as the chance columns in the Attribute_Stage
	/// table.
	/// </summary>
	public int Legend_Chance { get; set; }
	public int Unique_Chance { get; set; }
	public int Extra_Chance { get; set; }
	public int Normal_Chance { get; set; }

	#region Public Static Method
	public static DBC_Weapon_Summon GetById(object id)
	{
		DBC_Weapon_Summon target = null;
		int key = System.Convert.ToInt32 (id);
		if (DBCTable.TryGetValue (key, out target)) {
			return target;
		}

		target = DesignTableLoader.Instance.GetById<DBC_Weapon_Summon> (id);
		DBCTable.Add (key, target);
		return target;
	}

	/// <summary>
	/// Neither reads nor fills DBCTable; the first matching row comes straight from the loader.
	/// </summary>
	public static DBC_Weapon_Summon First(Expression<System.Func<DBC_Weapon_Summon, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Weapon_Summon>(predicate);
	}

	public static List<DBC_Weapon_Summon> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Weapon_Summon>();
	}

	public static List<DBC_Weapon_Summon> Select(Expression<System.Func<DBC_Weapon_Summon, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Weapon_Summon>(predicate);
	}
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Weapon_Summon>();
	}

	public static long RawCount(Expression<System.Func<DBC_Weapon_Summon, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Weapon_Summon>(predicate);
	}
	#endregion

}
