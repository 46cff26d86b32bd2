/*
 * Maps rows of the Attribute_Skill table onto objects of this class and offers static lookups that
 * forward to DesignTableLoader.Instance. Only GetById keeps its results, in the static DBCTable
 * cache keyed by the id converted to int. First, both Select overloads and both RawCount overloads
 * query the loader on every call, and none of them reads or fills that cache.
 */
using UnityEngine;
using System.Collections.Generic;
using DesignTable.Loader;
using System.Linq.Expressions;
using System.Linq;
using SQLite;

[Table("Attribute_Skill")]
public class DBC_Attribute_Skill
{
	/// <summary>
	/// Shared by every caller in the process for this type; GetById fills it lazily, and nothing
	/// here clears or refreshes it, so a row fetched once is served from memory afterwards.
	/// </summary>
	static Dictionary<int, DBC_Attribute_Skill> DBCTable = new Dictionary<int, DBC_Attribute_Skill>();
	[PrimaryKey]
	public int ID { get; set; }
	public string Name { get; set; }
	public string Name_Eng { get; set; }
	public int Skill_Type { get; set; }
	public double Skill_ContinueTime { get; set; }
	public int Skill_Factor { get; set; }
	public int SkillEffect_Oper { get; set; }
	public double SkillEffect_Value { get; set; }
	public double Cool_Time { get; set; }
	public string EffectName { get; set; }
	public int MainTarget_Oper { get; set; }
	public double MainTarget_Dmg { get; set; }
	public int SubTarget_Oper { get; set; }
	public double SubTarget_Dmg { get; set; }
	public string Summons_Prefab { get; set; }
	public string Skill_Aura_Effect { get; set; }
	public string Skill_Start_Effect { get; set; }
	public string Skill_Main_Effect { get; set; }
	public string Skill_Hit_Effect { get; set; }
	public string Shot_Sound { get; set; }
	public int SummonAbility_ID { get; set; }
	public int SummonAI_ID { get; set; }
	public string Skill_Effect_Description { get; set; }

	#region Public Static Method
	public static DBC_Attribute_Skill GetById(object id)
	{
		DBC_Attribute_Skill target = null;
		// Convert.ToInt32 accepts ints, other numeric types and numeric strings, so GetById(5) and
		// GetById("5") both land on key 5; a value it cannot convert throws before the loader is
		// reached.
		int key = System.Convert.ToInt32 (id);
		if (DBCTable.TryGetValue (key, out target)) {
			return target;
		}

		target = DesignTableLoader.Instance.GetById<DBC_Attribute_Skill> (id);
		// The TryGetValue check just above keeps this Add from meeting an existing key within a
		// single call sequence.
		DBCTable.Add (key, target);
		return target;
	}

	public static DBC_Attribute_Skill First(Expression<System.Func<DBC_Attribute_Skill, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Attribute_Skill>(predicate);
	}

	public static List<DBC_Attribute_Skill> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Attribute_Skill>();
	}

	public static List<DBC_Attribute_Skill> Select(Expression<System.Func<DBC_Attribute_Skill, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Attribute_Skill>(predicate);
	}
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Attribute_Skill>();
	}

	public static long RawCount(Expression<System.Func<DBC_Attribute_Skill, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Attribute_Skill>(predicate);
	}
	#endregion

}
