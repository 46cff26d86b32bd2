/*
 * Maps the Attribute_Boss table to objects, one per row with one property per column, and offers
 * static lookups that forward to the DesignTableLoader singleton. GetById is the only method that
 * keeps state. It converts the id to int, checks a static dictionary and, on a miss, loads the row
 * and records it, so only the first lookup of an ID runs a query. The other helpers pass their
 * expression trees to the loader unchanged, so their results never read from or add to that
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;

//
// DBC_Attribute_Boss
//
[Table("Attribute_Boss")]
public class DBC_Attribute_Boss
{
    //
    // CacheTable
    private static Dictionary<int, DBC_Attribute_Boss> DBCTable = new Dictionary<int, DBC_Attribute_Boss>();

    //
    // Column
    //      - ID
    //      - BossTypeName
    //      - BossName
    //      - Name
    //      - Entity_Type
    //      - MaxHP
    //      - Dmg
    //      - prefab_Name
    //      - prefab_Scale
    //      - Icon_Name
    //      - Atk_Type
    //      - Score
    //      - Death_Effect
    //      - Hit_Sound
    //      - Death_Anitime
    //      - Step01_Pattern
    //      - Step02_Pattern
    //      - Step03_Pattern
    //      - BossTypeCheck
    //      - DropID
    //      - DropCountID
    //      - Death_Sound
    //      - AttackSound01
    //      - AttackSound02
    //      - AttackSound03
    //      - AttackSound04
    //      - AttackSound05
    //      - AttackSound06

    [PrimaryKey]
    public int ID { get; set; }
    public string BossTypeName { get; set; }
    public string BossName { get; set; }
    public string Name { get; set; }
    public int Entity_Type { get; set; }
    public int MaxHP { get; set; }
    public int Dmg { get; set; }
    public string prefab_Name { get; set; }
    /// <summary>
    /// This is the only float column; every other numeric column in the class is an int.
    /// </summary>
    public float prefab_Scale { get; set; }
    public string Icon_Name { get; set; }
    public int Atk_Type { get; set; }
    public int Score { get; set; }
    public string Death_Effect { get; set; }
    public string Hit_Sound { get; set; }
    public int Death_Anitime { get; set; }
    public int Step01_Pattern { get; set; }
    public int Step02_Pattern { get; set; }
    public int Step03_Pattern { get; set; }
    /// <summary>
    /// Stored as bool; it is the only column in the class that is neither numeric nor a string.
    /// </summary>
    public bool BossTypeCheck { get; set; }
    public int DropID { get; set; }
    public int DropCountID { get; set; }
    public string Death_Sound { get; set; }
    public string AttackSound01 { get; set; }
    public string AttackSound02 { get; set; }
    public string AttackSound03 { get; set; }
    public string AttackSound04 { get; set; }
    public string AttackSound05 { get; set; }
    public string AttackSound06 { get; set; }

    //
    // Function For Expression
    //

    // GetById
    public static DBC_Attribute_Boss GetById(object id)
    {
        // Convert.ToInt32 below throws before the cache is read if the id cannot be converted (for
        // example the string "abc") or is out of int range. A double rounds to the nearest
        // integer, with halves going to the even one: 2.5 becomes 2 and 3.5 becomes 4.
        DBC_Attribute_Boss data = null;

        // Parse Int
        int uniqeID = Convert.ToInt32(id);

        // Find On Cache Table
        if (DBCTable.TryGetValue(uniqeID, out data))
        {
            return data;
        }

        // GetById From DataBase
        data = DesignTableLoader.Instance.GetById<DBC_Attribute_Boss>(id);
        // The cached entry is the loader's result exactly as returned, so every later caller
        // asking for this ID gets the same instance.
        DBCTable.Add(uniqeID, data);

        return data;
    }

    // First
    public static DBC_Attribute_Boss First(Expression<Func<DBC_Attribute_Boss, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    // Select
    public static List<DBC_Attribute_Boss> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_Boss>();
    }

    // Select
    public static List<DBC_Attribute_Boss> Select(Expression<Func<DBC_Attribute_Boss, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    // Count
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_Boss>();
    }

    // Count
    public static long RawCount(Expression<Func<DBC_Attribute_Boss, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }

}
