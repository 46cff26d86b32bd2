/*
 * Maps Attribute_Weapon rows onto objects loaded via DesignTableLoader. This is the widest table
 * here, with grade, damage, power-up price and material, enchant, icon and script columns. GetById
 * memoizes each row per integer id in a static dictionary, while First, Select and RawCount go to
 * the loader every time and keep nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

/// <summary>
/// The Table attribute binds this class to the Attribute_Weapon table; the class name itself plays
/// no part in the mapping.
/// </summary>
[Table("Attribute_Weapon")]
public class DBC_Attribute_Weapon
{
    /// <summary>
    /// Shared per-type store that GetById fills. Entries are never removed here.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_Weapon> DBCTable = new Dictionary<int, DBC_Attribute_Weapon>();

    public DBC_Attribute_Weapon() { }

	/// <summary>
	/// Primary-key column that GetById looks up. The loader receives the raw id argument, while the
	/// cache uses its int form.
	/// </summary>
	[PrimaryKey]
    public int		 		ID					{ get; set; }
	/// <summary>
	/// With no Column attributes, each property name is the column name, so renaming NameKOR or any
	/// other property changes the column it reads.
	/// </summary>
	public string 		NameKOR					{ get; set; }
	public int 		WeaponSort					{ get; set; }
	public int 		WeaponType					{ get; set; }
	public int 		UsageClass					{ get; set; }
	public int 		RankType					{ get; set; }
	public string 		WeaponStart_Effect					{ get; set; }
	public string 		Weapon_Effect					{ get; set; }
	public int 		Grade					{ get; set; }
	public int 		Basic_Damage					{ get; set; }
	public int 		Skill_Damage					{ get; set; }
	public short 		Reload_Time					{ get; set; }
	public float 		HeadShot_Bonus					{ get; set; }
	public int 		BonusAttackType					{ get; set; }
	public int 		BonusAttackValue					{ get; set; }
	public int 		Power_Material_ID					{ get; set; }
	public int 		Powerup_Material_Count					{ get; set; }
	public int 		EnchantPoint					{ get; set; }
	public int 		EnchantSuccessPoint					{ get; set; }
	public int 		Powerup_Probability					{ get; set; }
	public int 		Powerup_PriceType01					{ get; set; }
	public int 		Powerup_PriceType01_Price					{ get; set; }
	public int 		Powerup_PriceType02					{ get; set; }
	public int 		Powerup_PriceType02_Price					{ get; set; }
	public int 		Powerup_Result_ID					{ get; set; }
	public string 		Specialty_Script					{ get; set; }
	public string 		Icon_Name					{ get; set; }
	public string 		IconBG_Name					{ get; set; }
	public string 		Summons_Script1					{ get; set; }
	public string 		Ballon_Script					{ get; set; }
	public int 		Powerup_Exp					{ get; set; }
	public int 		Powerup_Power					{ get; set; }
	public int 		Fighting					{ get; set; }
	public double 		Powerup_Sale					{ get; set; }		
   
    /// <summary>
    /// A hit returns the stored instance without touching the loader. On a miss the result, even a
    /// null, is cached, so later calls for that id return it directly.
    /// </summary>
    public static DBC_Attribute_Weapon GetById(System.Object id)
    {
        DBC_Attribute_Weapon data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_Attribute_Weapon>(id);
        DBCTable.Add(key, data);

        return data;
    }

    public static DBC_Attribute_Weapon First(Expression<Func<DBC_Attribute_Weapon, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Attribute_Weapon>(predicate);
    }

    public static List<DBC_Attribute_Weapon> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_Weapon>();
    }

    /// <summary>
    /// Filtered read that bypasses the cache; the predicate reaches the loader as an expression
    /// tree.
    /// </summary>
    public static List<DBC_Attribute_Weapon> Select(Expression<Func<DBC_Attribute_Weapon, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_Weapon>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_Weapon>();
    }

    public static long RawCount(Expression<Func<DBC_Attribute_Weapon, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_Weapon>(predicate);
    }
}
