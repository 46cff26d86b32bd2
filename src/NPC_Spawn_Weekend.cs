/*
 * Represents rows of the NPC_Spawn_Weekend table and forwards static queries to
 * DesignTableLoader.Instance. Lookups by ID are cached in a static dictionary keyed by the int
 * form of the ID. First, both Select overloads and both RawCount overloads go to the loader
 * without caching, so a row fetched by Select is not added to that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;

//
// DBC_NPC_Spawn_Weekend
//
[Table("NPC_Spawn_Weekend")]
public class DBC_NPC_Spawn_Weekend
{
    //
    // CacheTable
    private static Dictionary<int, DBC_NPC_Spawn_Weekend> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Weekend>();

    //
    // Column
    //      - ID
    //      - WorldID
    //      - StageID
    //      - Spawn_Time
    //      - ApproachID
    //      - SpawnPause
    //      - NameKOR
    //      - NPCAbility_ID
    //      - NPCAI_ID
    //      - BossID
    //      - Attack_Add_Value
    //      - Speed_Add_Value
    //      - HP_Add_Value
    //      - DropCountID
    //      - DropMarkID
    //      - HalloweenChild
    //      - Door_Num
    //      - Stand_Ani
    //      - Approach_Time
    //      - Knock_Time
    //      - Tutorial_Type
    //      - HP
    //      - Attack

    [PrimaryKey]
    public int ID { get; set; }
    public int WorldID { get; set; }
    public int StageID { get; set; }
    public int Spawn_Time { get; set; }
    public int ApproachID { get; set; }
    public bool SpawnPause { get; set; }
    public string NameKOR { get; set; }
    public int NPCAbility_ID { get; set; }
    public int NPCAI_ID { get; set; }
    public int BossID { get; set; }
    public int Attack_Add_Value { get; set; }
    /// <summary>
    /// Speed_Add_Value is the only double column; the other *_Add_Value fields are ints.
    /// </summary>
    public double Speed_Add_Value { get; set; }
    public int HP_Add_Value { get; set; }
    public int DropCountID { get; set; }
    public int DropMarkID { get; set; }
    public int HalloweenChild { get; set; }
    public int Door_Num { get; set; }
    public int Stand_Ani { get; set; }
    public int Approach_Time { get; set; }
    public int Knock_Time { get; set; }
    public int Tutorial_Type { get; set; }
    /// <summary>
    /// HP and Attack are separate columns next to HP_Add_Value and Attack_Add_Value; this class
    /// does not combine them.
    /// </summary>
    public int HP { get; set; }
    public int Attack { get; set; }

    //
    // Function For Expression
    //

    // GetById
    public static DBC_NPC_Spawn_Weekend GetById(object id)
    {
        DBC_NPC_Spawn_Weekend data = null;

        // Parse Int
        int uniqeID = Convert.ToInt32(id);

        // Find On Cache Table
        if (DBCTable.TryGetValue(uniqeID, out data))
        {
            // A cache hit returns the stored reference, so every caller asking for this ID gets
            // the same object.
            return data;
        }

        // GetById From DataBase
        data = DesignTableLoader.Instance.GetById<DBC_NPC_Spawn_Weekend>(id);
        // The miss path stores the loader's result before returning it, so later calls with that
        // ID skip the query.
        DBCTable.Add(uniqeID, data);

        return data;
    }

    // First
    public static DBC_NPC_Spawn_Weekend First(Expression<Func<DBC_NPC_Spawn_Weekend, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    // Select
    public static List<DBC_NPC_Spawn_Weekend> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_NPC_Spawn_Weekend>();
    }

    // Select
    public static List<DBC_NPC_Spawn_Weekend> Select(Expression<Func<DBC_NPC_Spawn_Weekend, bool>> predicate)
    {
        // The predicate is an expression tree rather than a compiled delegate, so the loader can
        // inspect it; the returned list is not cached.
        return DesignTableLoader.Instance.Select(predicate);
    }

    // Count
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_NPC_Spawn_Weekend>();
    }

    // Count
    public static long RawCount(Expression<Func<DBC_NPC_Spawn_Weekend, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }

}
