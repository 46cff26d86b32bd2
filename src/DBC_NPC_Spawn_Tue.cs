/*
 * Provides static access to NPC_Spawn_Tue rows. Each row places an NPC by WorldID and StageID with
 * timing, AI and ability ids, stat add-values, drop ids and HP and Attack values. GetById keeps
 * rows in a static int-keyed cache after the first load from DesignTableLoader.Instance. The other
 * methods query the loader directly on each call and leave the cache alone.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable;
using DesignTable.Loader;

[Table("NPC_Spawn_Tue")]
public class DBC_NPC_Spawn_Tue
{
    /// <summary>
    /// This is keyed by Convert.ToInt32(id) and never cleared here. It lives as long as the
    /// program.
    /// </summary>
    static Dictionary<int, DBC_NPC_Spawn_Tue> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Tue>();

    [PrimaryKey]
    public int ID { get; set; }
    public int WorldID { get; set; }
    public int StageID { get; set; }
    public int Spawn_Time { get; set; }
    public int ApproachID { get; set; }
    /// <summary>
    /// This is a bool column, unlike the numeric timing fields around it.
    /// </summary>
    public bool SpawnPause { get; set; }
    public string NameKOR { get; set; }
    public int NPCAbility_ID { get; set; }
    public int NPCAI_ID { get; set; }
    public int BossID { get; set; }
    public int Attack_Add_Value { get; set; }
    /// <summary>
    /// Speed_Add_Value is a double, while the Attack and HP add-values are ints.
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
    /// <summary>
    /// On a miss, the loader is called once and its result, whatever it is, is stored under the
    /// key. Later calls with the same key return that stored value without reloading.
    /// </summary>
    public static DBC_NPC_Spawn_Tue GetById(object id)
    {
        DBC_NPC_Spawn_Tue result = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out result))
            return result;

        result = DesignTableLoader.Instance.GetById<DBC_NPC_Spawn_Tue>(id);
        
        DBCTable.Add(key, result);
        return result;
    }

    /// <summary>
    /// Every call goes to the loader. Rows found this way are not placed in the GetById cache.
    /// </summary>
    public static DBC_NPC_Spawn_Tue First(Expression<Func<DBC_NPC_Spawn_Tue, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_NPC_Spawn_Tue> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_NPC_Spawn_Tue>();
    }
    /// <summary>
    /// The predicate is an expression tree handed to the loader unchanged.
    /// </summary>
    public static List<DBC_NPC_Spawn_Tue> Select(Expression<Func<DBC_NPC_Spawn_Tue, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_NPC_Spawn_Tue>();
    }

    /// <summary>
    /// This counts through the loader, so the result does not depend on what GetById has cached.
    /// </summary>
    public static long RawCount(Expression<Func<DBC_NPC_Spawn_Tue, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
}
