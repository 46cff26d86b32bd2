/*
 * Maps the Type_SkillFactor table to objects holding a byte ID and two name strings, with static
 * lookups. GetById stores each fetched row in a static int-keyed dictionary, so later calls with
 * the same key skip DesignTableLoader.Instance. First, Select and RawCount pass straight through
 * to the loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("Type_SkillFactor")]
public class DBC_Type_SkillFactor
{
	public DBC_Type_SkillFactor()
	{

	}

	private static Dictionary<int, DBC_Type_SkillFactor> DBCTable = new Dictionary<int, DBC_Type_SkillFactor>();
	[PrimaryKey]  
	public byte ID { get; set; }

	/// <summary>
	/// 스킬명
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// 스킬명
	/// </summary>
	public string Name_Ref { get; set; }


	public static DBC_Type_SkillFactor GetById(object id)
	{
		DBC_Type_SkillFactor data = null;
		int intKey = Convert.ToInt32(id);
		if (DBCTable.TryGetValue(intKey, out data))
		{
			return data;
		}

		// Reached only on a cache miss. The raw id object goes to the loader while intKey is what
		// gets stored, so "4" and 4 end up under one key.
		data = DesignTableLoader.Instance.GetById<DBC_Type_SkillFactor>(id);
		DBCTable.Add(intKey, data);
		return data;
	}

	public static DBC_Type_SkillFactor First(Expression<Func<DBC_Type_SkillFactor, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Type_SkillFactor>(predicate);
	}

	public static List<DBC_Type_SkillFactor> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Type_SkillFactor>();
	}

	public static List<DBC_Type_SkillFactor> Select(Expression<Func<DBC_Type_SkillFactor, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Type_SkillFactor>(predicate);
	}

	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Type_SkillFactor>();
	}

	public static long RawCount(Expression<Func<DBC_Type_SkillFactor, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Type_SkillFactor>(predicate);
	}

}
