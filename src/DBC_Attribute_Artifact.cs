/*
 * Describes one Attribute_Artifact row as a set of int, double and string properties, plus static
 * helpers that read rows through DesignTableLoader.Instance. GetById remembers each row it loads
 * in a static dictionary keyed by the id converted to int. First, both Select overloads and both
 * RawCount overloads pass straight to the loader and leave that dictionary untouched.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using SQLite;
using DesignTable.Loader;

/// <summary>
/// Schemas for Table : Attribute_Artifact
/// </summary>
[SQLite.Table("Attribute_Artifact")]
public class DBC_Attribute_Artifact
{
	/// <summary>
	/// This per-class cache lives as long as the type; entries are only ever added here, never
	/// replaced or removed.
	/// </summary>
	private static Dictionary<int, DBC_Attribute_Artifact> DBCTable = new Dictionary<int, DBC_Attribute_Artifact>();

	/// <summary>
	/// sqlite-net treats ID as the primary key of the mapped table.
	/// </summary>
	[SQLite.PrimaryKey]
	public int ID{ get; set;} 
	public string Name { get; set; } 
	public string Name_Eng { get; set; } 
	public int Grade { get; set; } 
	/// <summary>
	/// The two numbered slots repeat the same three columns: a SkillFactor, an Oper and a
	/// Skill_Value.
	/// </summary>
	public int Artifact_SkillFactor01 { get; set; } 
	public int Oper01 { get; set; } 
	public int Skill_Value01 { get; set; } 
	public int Artifact_SkillFactor02 { get; set; } 
	public int Oper02 { get; set; } 
	public int Skill_Value02 { get; set; } 
	public int SkillID { get; set; } 
	public int ApplyChar { get; set; } 
	public int ApplyMonster { get; set; } 
	public string Icon { get; set; } 
	public string Summons_script { get; set; } 
	public string Icon_Base { get; set; } 
	public string Balloon_script { get; set; } 
	/// <summary>
	/// This column is typed double, as are Powerup_Result_ID, ArtifactSort, RankType and
	/// Powerup_Sale, so a stored 3 reads back as 3.0.
	/// </summary>
	public double Powerup_PriceType02_Price { get; set; } 
	public double Powerup_Result_ID { get; set; } 
	public string Specialty_Script { get; set; } 
	public string Icon_Name { get; set; } 
	public string IsSummon { get; set; } 
	public string Summons_Script1 { get; set; } 
	public string Ballon_Script { get; set; } 
	public int Powerup_Exp { get; set; } 
	public int Attribute_Type { get; set; } 
	public int Powerup_Power { get; set; } 
	public int Powerup_Gold { get; set; } 
	public double ArtifactSort { get; set; } 
	public double RankType { get; set; } 
	public double Powerup_Sale { get; set; } 
    /// <summary>
    /// Static function for Table : Attribute_Artifact
    /// </summary>
	public static DBC_Attribute_Artifact GetById(object id) 
	{ 
		// A long 1001 and the string "1001" both convert to key 1001, so they return the same
		// cached object.
		int key = Convert.ToInt32(id); 
		DBC_Attribute_Artifact val = null;		
		if (DBCTable.TryGetValue(key, out val))
		{
			return val;
		}
		// Whatever the loader returns for this id is stored, so the next call with this key skips
		// the loader.
		val = DesignTableLoader.Instance.GetById<DBC_Attribute_Artifact>(id);
		DBCTable.Add(key, val);
		return val; 
	} 
	/// <summary>
	/// Takes an expression tree rather than a delegate, so the condition reaches the loader as
	/// data, not as compiled code.
	/// </summary>
	public static DBC_Attribute_Artifact First(Expression<Func<DBC_Attribute_Artifact, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.First<DBC_Attribute_Artifact>(predicate); 
	} 
	public static List<DBC_Attribute_Artifact> Select() 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Attribute_Artifact>(); 
	} 
	public static List<DBC_Attribute_Artifact> Select(Expression<Func<DBC_Attribute_Artifact, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Select<DBC_Attribute_Artifact>(predicate); 
	} 
	public static long RawCount() 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Attribute_Artifact>();
	} 
	public static long RawCount(Expression<Func<DBC_Attribute_Artifact, bool>> predicate) 
	{ 
		return DesignTableLoader.Instance.Count<DBC_Attribute_Artifact>(predicate); } 
} 
