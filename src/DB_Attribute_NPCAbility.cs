/*
 * Maps Attribute_NPCAbility rows, with stat, skill, drop, prefab, effect and sound columns, onto
 * objects read via DesignTableLoader. GetById keeps fetched rows in a static per-type dictionary
 * so each id reaches the loader once, unless the loader throws. First, Select and RawCount forward
 * to the loader on every call and share no state with that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

[Table("Attribute_NPCAbility")]
public class DBC_Attribute_NPCAbility
{
    /// <summary>
    /// Rows already returned by GetById, keyed by Convert.ToInt32 of the requested id.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_NPCAbility> DBCTable = new Dictionary<int, DBC_Attribute_NPCAbility>();

    /// <summary>
    /// A public parameterless constructor, so instances can be created generically and then filled
    /// column by column through the property setters.
    /// </summary>
    public DBC_Attribute_NPCAbility() { }

	[PrimaryKey]
    public int		 		ID					{ get; set; }
	public string 		Name					{ get; set; }
	public string 		DisplayName					{ get; set; }
	public int 		Entity_Type					{ get; set; }
	public double 		Level					{ get; set; }
	public int 		MaxHP					{ get; set; }
	public int 		Melee_Damage					{ get; set; }
	public int 		Shot_Damage					{ get; set; }
	public int 		Skill01					{ get; set; }
	public int 		Skill_Prob					{ get; set; }
	public int 		SkillCount_Max					{ get; set; }
	public int 		SkillAni_Time					{ get; set; }
	public int 		Atk_Type					{ get; set; }
	public int 		Score					{ get; set; }
	public int 		DropCountID					{ get; set; }
	public int 		DropID					{ get; set; }
	/// <summary>
	/// No Column attributes are present, so each column name is taken from the property name as
	/// written, including the lower-case prefab_Name and prefab_Scale. Renaming a property changes
	/// which column it maps to.
	/// </summary>
	public string 		prefab_Name					{ get; set; }
	public float 		prefab_Scale					{ get; set; }
	public string 		Attack_Effect					{ get; set; }
	public string 		Death_Effect					{ get; set; }
	public string 		Attack_Sound					{ get; set; }
	public string 		Hit_Sound					{ get; set; }
	public string 		Death_Sound					{ get; set; }
	public int 		Charging_Time					{ get; set; }
	public string 		Charging_Effect					{ get; set; }
	public int 		Attack_Contime					{ get; set; }		
   
    /// <summary>
    /// Conversion happens before the cache check, so an id that Convert.ToInt32 rejects throws
    /// without reaching the dictionary or the loader.
    /// </summary>
    public static DBC_Attribute_NPCAbility GetById(System.Object id)
    {
        DBC_Attribute_NPCAbility data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_Attribute_NPCAbility>(id);
        DBCTable.Add(key, data);

        return data;
    }

    public static DBC_Attribute_NPCAbility First(Expression<Func<DBC_Attribute_NPCAbility, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Attribute_NPCAbility>(predicate);
    }

    public static List<DBC_Attribute_NPCAbility> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_NPCAbility>();
    }

    public static List<DBC_Attribute_NPCAbility> Select(Expression<Func<DBC_Attribute_NPCAbility, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_NPCAbility>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_NPCAbility>();
    }

    public static long RawCount(Expression<Func<DBC_Attribute_NPCAbility, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_NPCAbility>(predicate);
    }
}
