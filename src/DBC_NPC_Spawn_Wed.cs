/*
 * Describes the NPC_Spawn_Wed table, whose rows mix int, bool, string and one double column, and
 * provides static reads over it. GetById first looks in a static dictionary keyed by the id
 * converted to int. On a miss it loads the row from DesignTableLoader.Instance and stores it.
 * First, Select and RawCount send their optional expression-tree predicate straight to the loader
 * and do not use the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("NPC_Spawn_Wed")]
public class DBC_NPC_Spawn_Wed
{
    private static Dictionary<int, DBC_NPC_Spawn_Wed> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Wed>();

    [SQLite.PrimaryKey]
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
    /// The only double column in this table; the rest are int, bool or string.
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
    public int HP { get; set; }
    public int Attack { get; set; }
    public static DBC_NPC_Spawn_Wed GetById(object id)
    {
        DBC_NPC_Spawn_Wed dbc = null;
        int iid = Convert.ToInt32(id);
        // A hit returns the cached instance itself, so any change a caller makes to its properties
        // is seen by every later GetById for that id.
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_NPC_Spawn_Wed>(id);
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_NPC_Spawn_Wed First(Expression<Func<DBC_NPC_Spawn_Wed, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_NPC_Spawn_Wed>(predicate);
    }
    public static List<DBC_NPC_Spawn_Wed> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_NPC_Spawn_Wed>();
    }
    public static List<DBC_NPC_Spawn_Wed> Select(Expression<Func<DBC_NPC_Spawn_Wed, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_NPC_Spawn_Wed>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_NPC_Spawn_Wed>();
    }
    public static long RawCount(Expression<Func<DBC_NPC_Spawn_Wed, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_NPC_Spawn_Wed>(predicate);
    }
}
