/*
 * Maps Attribute_BossSkill rows, a mix of int, short, float, double and string columns, onto
 * objects loaded via DesignTableLoader. GetById caches by integer key in a static dictionary, so
 * each row is fetched from the loader once per id. The predicate-based lookups and the count
 * helpers query the loader directly and cache nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

[Table("Attribute_BossSkill")]
public class DBC_Attribute_BossSkill
{
    /// <summary>
    /// One dictionary shared by every caller of this type. It is filled lazily by GetById and is
    /// never cleared by this class.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_BossSkill> DBCTable = new Dictionary<int, DBC_Attribute_BossSkill>();

    public DBC_Attribute_BossSkill() { }

	[PrimaryKey]
    public int		 		ID					{ get; set; }
	public string 		Name					{ get; set; }
	public int 		Skill_Type					{ get; set; }
	public short 		Skill_ContinueTime					{ get; set; }
	public int 		Skill_Factor					{ get; set; }
	public int 		Ready_Time					{ get; set; }
	public float 		Dmg					{ get; set; }
	public float 		Dmg_Radius					{ get; set; }
	public short 		Debuff_Skill					{ get; set; }
	public double 		Melee_Distance					{ get; set; }
	public int 		Position_Count					{ get; set; }
	public int 		Ani_Index					{ get; set; }
	public int 		SummonAbility_ID					{ get; set; }
	public int 		SummonAI_ID					{ get; set; }
	public int 		Summon_Boss					{ get; set; }
	public string 		SummonEffect					{ get; set; }
	public string 		Skill_Aura_Effect					{ get; set; }
	public string 		Skill_Ready_Effect					{ get; set; }
	public string 		Skill_Fire_Effect					{ get; set; }
	public string 		Shot_Sound					{ get; set; }
	public string 		End_Sound					{ get; set; }		
   
    /// <summary>
    /// Convert.ToInt32 rounds a fractional id to the nearest integer, with ties going to the even
    /// value, so 2.5 gives key 2 and 3.5 gives key 4. The loader, however, receives the unconverted
    /// double.
    /// </summary>
    public static DBC_Attribute_BossSkill GetById(System.Object id)
    {
        DBC_Attribute_BossSkill data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        // Add cannot meet an existing key here because TryGetValue has just missed. Whatever the
        // loader returns, including null, is stored and then returned.
        data = DesignTableLoader.Instance.GetById<DBC_Attribute_BossSkill>(id);
        DBCTable.Add(key, data);

        return data;
    }

    public static DBC_Attribute_BossSkill First(Expression<Func<DBC_Attribute_BossSkill, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Attribute_BossSkill>(predicate);
    }

    public static List<DBC_Attribute_BossSkill> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_BossSkill>();
    }

    public static List<DBC_Attribute_BossSkill> Select(Expression<Func<DBC_Attribute_BossSkill, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_BossSkill>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_BossSkill>();
    }

    public static long RawCount(Expression<Func<DBC_Attribute_BossSkill, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_BossSkill>(predicate);
    }
}
