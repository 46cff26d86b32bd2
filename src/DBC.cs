/*
 * Maps design-data tables in a SQLite file to classes, one class per table, and gives each the
 * same static lookup surface over DesignTableLoader.Instance. GetById is the only path that
 * caches: it converts the id to an int key, returns a hit from that class's own static DBCTable,
 * and otherwise asks the loader and stores what comes back. First, Select and RawCount always go
 * to the loader and never read or fill the cache. No code here removes or refreshes cache entries,
 * so a row fetched once by id is the one returned by id for the rest of the process.
 */
using System;
using System.Collections.Generic;
using SQLite;
using System.Linq.Expressions;
using DesignTable.BaseType;
using DesignTable.Loader;
using System.Runtime.CompilerServices;

/// <summary>
/// The Table attribute binds this class to Type_MessageTipText; sqlite-net reads each public
/// property from the column of the same name, so renaming a property changes which column it maps
/// to.
/// </summary>
[Table("Type_MessageTipText")]
public class DBC_Type_MessageTipText
{
    /// <summary>
    /// Cache of rows fetched by GetById, keyed by the id converted to int. Being static, it is
    /// shared by every caller in the process, and it only grows.
    /// </summary>
    static Dictionary<int, DBC_Type_MessageTipText> DBCTable = new Dictionary<int, DBC_Type_MessageTipText>();
    /// <summary>
    /// ID is a short while cache keys are int; Convert.ToInt32 widens without loss, so row 300 sits
    /// under key 300.
    /// </summary>
    [PrimaryKey]
    public short ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }
    public string Title { get; set; }
    public string Text { get; set; }
    public string Description { get; set; }

    public static DBC_Type_MessageTipText GetById(object id)
    {
        DBC_Type_MessageTipText Value = null;
        // Because the key comes from Convert.ToInt32, the values (short)5, 5 and "5" all reach key
        // 5, a null id becomes 0, and a non-numeric string throws FormatException before any
        // lookup happens.
        int Key = Convert.ToInt32(id);
        // A hit returns the cached object without calling the loader, and that holds for a cached
        // null too.
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        // The loader receives the original id object rather than Key, so the form of the id passed
        // by the first caller is the one that reaches the query.
        Value = DesignTableLoader.Instance.GetById<DBC_Type_MessageTipText>(id);
        // Whatever the loader returned is stored, null included, so a missing row is not requested
        // again; if the loader throws, Add is never reached and the next call retries.
        DBCTable.Add(Key, Value);
        return Value;
    }

    /// <summary>
    /// The predicate is an expression tree rather than a compiled delegate, so the loader receives
    /// the lambda's structure; the row returned is not put into DBCTable.
    /// </summary>
    public static DBC_Type_MessageTipText First(System.Linq.Expressions.Expression<Func<DBC_Type_MessageTipText, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    /// <summary>
    /// Returns the loader's list of all rows; it neither reads nor fills the GetById cache.
    /// </summary>
    public static List<DBC_Type_MessageTipText> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_MessageTipText>();
    }
    public static List<DBC_Type_MessageTipText> Select(System.Linq.Expressions.Expression<Func<DBC_Type_MessageTipText, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    /// <summary>
    /// Counts through the loader on every call and returns a long, independent of how many entries
    /// DBCTable holds.
    /// </summary>
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_MessageTipText>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_MessageTipText, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}

/// <summary>
/// Same columns as DBC_Type_MessageTipText minus Title, mapped to Type_MessageCreatorText.
/// </summary>
[Table("Type_MessageCreatorText")]
public class DBC_Type_MessageCreatorText
{
    /// <summary>
    /// Separate from every other class's DBCTable, so the same id in two tables gives two
    /// independent entries.
    /// </summary>
    static Dictionary<int, DBC_Type_MessageCreatorText> DBCTable = new Dictionary<int, DBC_Type_MessageCreatorText>();
    [PrimaryKey]
    public short ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }
    public string Text { get; set; }
    public string Description { get; set; }

    public static DBC_Type_MessageCreatorText GetById(object id)
    {
        DBC_Type_MessageCreatorText Value = null;
        int Key = Convert.ToInt32(id);
        // A repeated id costs one dictionary lookup and no loader call.
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        Value = DesignTableLoader.Instance.GetById<DBC_Type_MessageCreatorText>(id);
        // Stored under the converted int, so later calls with any id form that converts to the
        // same number find this entry.
        DBCTable.Add(Key, Value);
        return Value;
    }

    /// <summary>
    /// Each call queries the loader again; when the match is on the primary key, GetById avoids
    /// that repeat.
    /// </summary>
    public static DBC_Type_MessageCreatorText First(System.Linq.Expressions.Expression<Func<DBC_Type_MessageCreatorText, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_Type_MessageCreatorText> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_MessageCreatorText>();
    }
    public static List<DBC_Type_MessageCreatorText> Select(System.Linq.Expressions.Expression<Func<DBC_Type_MessageCreatorText, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_MessageCreatorText>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_MessageCreatorText, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}

/// <summary>
/// Only ID and two name columns, mapped to Type_Message.
/// </summary>
[Table("Type_Message")]
public class DBC_Type_Message
{
    static Dictionary<int, DBC_Type_Message> DBCTable = new Dictionary<int, DBC_Type_Message>();
    [PrimaryKey]
    public short ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }

    public static DBC_Type_Message GetById(object id)
    {
        // TryGetValue sets Value to null on a miss, and the loader call below then replaces it.
        DBC_Type_Message Value = null;
        int Key = Convert.ToInt32(id);
        // Cache check must come before the loader call; reversing the order would query the loader
        // every time and then fail on Add for an existing key.
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        Value = DesignTableLoader.Instance.GetById<DBC_Type_Message>(id);
        DBCTable.Add(Key, Value);
        return Value;
    }

    public static DBC_Type_Message First(System.Linq.Expressions.Expression<Func<DBC_Type_Message, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_Type_Message> Select()
    {
        // Unfiltered read of the whole table through the loader.
        return DesignTableLoader.Instance.Select<DBC_Type_Message>();
    }
    public static List<DBC_Type_Message> Select(System.Linq.Expressions.Expression<Func<DBC_Type_Message, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_Message>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_Message, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}

/// <summary>
/// ID is a byte here, so stored keys fall in 0 to 255; mapped to Type_Lottery.
/// </summary>
[Table("Type_Lottery")]
public class DBC_Type_Lottery
{
    static Dictionary<int, DBC_Type_Lottery> DBCTable = new Dictionary<int, DBC_Type_Lottery>();
    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }

    public static DBC_Type_Lottery GetById(object id)
    {
        DBC_Type_Lottery Value = null;
        // An id of 300 still converts to key 300 and is passed on to the loader; Convert.ToInt32
        // does not check the byte range of the column.
        int Key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        Value = DesignTableLoader.Instance.GetById<DBC_Type_Lottery>(id);
        DBCTable.Add(Key, Value);
        return Value;
    }

    public static DBC_Type_Lottery First(System.Linq.Expressions.Expression<Func<DBC_Type_Lottery, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_Type_Lottery> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_Lottery>();
    }
    public static List<DBC_Type_Lottery> Select(System.Linq.Expressions.Expression<Func<DBC_Type_Lottery, bool>> predicate)
    {
        // Filtered read; the matching rows are not cached, so a later GetById for one of them
        // still goes to the loader once.
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_Lottery>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_Lottery, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}

[Table("Type_DailyLimit")]
public class DBC_Type_DailyLimit
{
    /// <summary>
    /// Byte-keyed table mapped to Type_DailyLimit, with the same lookup contract as the classes
    /// above.
    /// </summary>
    static Dictionary<int, DBC_Type_DailyLimit> DBCTable = new Dictionary<int, DBC_Type_DailyLimit>();
    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }

    public static DBC_Type_DailyLimit GetById(object id)
    {
        DBC_Type_DailyLimit Value = null;
        // A double id is rounded to the nearest integer with ties to even: 2.5 gives key 2 and 3.5
        // gives key 4, while a value beyond the int range throws OverflowException.
        int Key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        Value = DesignTableLoader.Instance.GetById<DBC_Type_DailyLimit>(id);
        DBCTable.Add(Key, Value);
        return Value;
    }

    public static DBC_Type_DailyLimit First(System.Linq.Expressions.Expression<Func<DBC_Type_DailyLimit, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_Type_DailyLimit> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_DailyLimit>();
    }
    public static List<DBC_Type_DailyLimit> Select(System.Linq.Expressions.Expression<Func<DBC_Type_DailyLimit, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        // Row count of Type_DailyLimit as returned by the loader.
        return DesignTableLoader.Instance.Count<DBC_Type_DailyLimit>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_DailyLimit, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}

/// <summary>
/// Byte-keyed table mapped to Type_ClearItem.
/// </summary>
[Table("Type_ClearItem")]
public class DBC_Type_ClearItem
{
    static Dictionary<int, DBC_Type_ClearItem> DBCTable = new Dictionary<int, DBC_Type_ClearItem>();
    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }

    public static DBC_Type_ClearItem GetById(object id)
    {
        DBC_Type_ClearItem Value = null;
        int Key = Convert.ToInt32(id);
        // Only hits return early; a miss always costs one loader call followed by one insert.
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        Value = DesignTableLoader.Instance.GetById<DBC_Type_ClearItem>(id);
        DBCTable.Add(Key, Value);
        return Value;
    }

    public static DBC_Type_ClearItem First(System.Linq.Expressions.Expression<Func<DBC_Type_ClearItem, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_Type_ClearItem> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_ClearItem>();
    }
    public static List<DBC_Type_ClearItem> Select(System.Linq.Expressions.Expression<Func<DBC_Type_ClearItem, bool>> predicate)
    {
        // Filtered read through the loader, not the cache.
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_ClearItem>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_ClearItem, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}

/// <summary>
/// The class name and the Table string both read Type_Atksytle; sqlite-net takes the table name
/// from the attribute string, so that string is the one the database must contain.
/// </summary>
[Table("Type_Atksytle")]
public class DBC_Type_Atksytle
{
    static Dictionary<int, DBC_Type_Atksytle> DBCTable = new Dictionary<int, DBC_Type_Atksytle>();
    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }

    public static DBC_Type_Atksytle GetById(object id)
    {
        DBC_Type_Atksytle Value = null;
        int Key = Convert.ToInt32(id);
        // Cache lookup keyed by the int form of the id, not by the byte column type.
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        Value = DesignTableLoader.Instance.GetById<DBC_Type_Atksytle>(id);
        DBCTable.Add(Key, Value);
        return Value;
    }

    public static DBC_Type_Atksytle First(System.Linq.Expressions.Expression<Func<DBC_Type_Atksytle, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_Type_Atksytle> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_Atksytle>();
    }
    public static List<DBC_Type_Atksytle> Select(System.Linq.Expressions.Expression<Func<DBC_Type_Atksytle, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_Atksytle>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_Atksytle, bool>> predicate)
    {
        // Filtered count through the loader.
        return DesignTableLoader.Instance.Count(predicate);
    }
}

/// <summary>
/// Byte-keyed table mapped to Type_Artifact_SkillFactor.
/// </summary>
[Table("Type_Artifact_SkillFactor")]
public class DBC_Type_Artifact_SkillFactor
{
    /// <summary>
    /// Static per-class cache; entries stay until the process ends.
    /// </summary>
    static Dictionary<int, DBC_Type_Artifact_SkillFactor> DBCTable = new Dictionary<int, DBC_Type_Artifact_SkillFactor>();
    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }

    public static DBC_Type_Artifact_SkillFactor GetById(object id)
    {
        DBC_Type_Artifact_SkillFactor Value = null;
        int Key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        // Loader call made only on a cache miss; its result becomes the cached value for this key.
        Value = DesignTableLoader.Instance.GetById<DBC_Type_Artifact_SkillFactor>(id);
        DBCTable.Add(Key, Value);
        return Value;
    }

    public static DBC_Type_Artifact_SkillFactor First(System.Linq.Expressions.Expression<Func<DBC_Type_Artifact_SkillFactor, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_Type_Artifact_SkillFactor> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_Artifact_SkillFactor>();
    }
    public static List<DBC_Type_Artifact_SkillFactor> Select(System.Linq.Expressions.Expression<Func<DBC_Type_Artifact_SkillFactor, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_Artifact_SkillFactor>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Type_Artifact_SkillFactor, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}

/// <summary>
/// Table with an int primary key, mapped to Ranking_Reward, so the cache key type equals the column
/// type.
/// </summary>
[Table("Ranking_Reward")]
public class DBC_Ranking_Reward
{
    static Dictionary<int, DBC_Ranking_Reward> DBCTable = new Dictionary<int, DBC_Ranking_Reward>();
    [PrimaryKey]
    public int ID { get; set; }
    /// <summary>
    /// Rank_Min and Rank_Max are plain int columns; nothing here checks that Rank_Min is not above
    /// Rank_Max, so a lookup by rank needs a caller-supplied predicate passed to Select or First.
    /// </summary>
    public int Rank_Min { get; set; }
    public int Rank_Max { get; set; }
    /// <summary>
    /// Lower-case reward is a string column, kept as text with no parsing here.
    /// </summary>
    public string reward { get; set; }
    public int RankingGroup { get; set; }
    public int RewardCount { get; set; }
    public int Rank_Reward { get; set; }

    public static DBC_Ranking_Reward GetById(object id)
    {
        DBC_Ranking_Reward Value = null;
        int Key = Convert.ToInt32(id);
        // For an int argument Convert.ToInt32 returns the same value, so the key equals the id.
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        Value = DesignTableLoader.Instance.GetById<DBC_Ranking_Reward>(id);
        DBCTable.Add(Key, Value);
        return Value;
    }

    public static DBC_Ranking_Reward First(System.Linq.Expressions.Expression<Func<DBC_Ranking_Reward, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_Ranking_Reward> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Ranking_Reward>();
    }
    public static List<DBC_Ranking_Reward> Select(System.Linq.Expressions.Expression<Func<DBC_Ranking_Reward, bool>> predicate)
    {
        // A range query over ranks goes here, for example r => r.Rank_Min <= 5 && r.Rank_Max >= 5.
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Ranking_Reward>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Ranking_Reward, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}

/// <summary>
/// Int-keyed table mapped to Present_List.
/// </summary>
[Table("Present_List")]
public class DBC_Present_List
{
    static Dictionary<int, DBC_Present_List> DBCTable = new Dictionary<int, DBC_Present_List>();
    [PrimaryKey]
    public int ID { get; set; }
    public string Name { get; set; }
    public int BonusCount { get; set; }
    public int Inapp_PaymentID { get; set; }
    public int Inapp_PaymentID_Apple { get; set; }
    /// <summary>
    /// Event is a bool column; sqlite-net stores booleans as integers in SQLite.
    /// </summary>
    public bool Event { get; set; }
    public string Icon { get; set; }

    public static DBC_Present_List GetById(object id)
    {
        DBC_Present_List Value = null;
        int Key = Convert.ToInt32(id);
        // Same cache-then-loader path as the classes above.
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        Value = DesignTableLoader.Instance.GetById<DBC_Present_List>(id);
        DBCTable.Add(Key, Value);
        return Value;
    }

    public static DBC_Present_List First(System.Linq.Expressions.Expression<Func<DBC_Present_List, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_Present_List> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Present_List>();
    }
    public static List<DBC_Present_List> Select(System.Linq.Expressions.Expression<Func<DBC_Present_List, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        // Counts every row of Present_List through the loader.
        return DesignTableLoader.Instance.Count<DBC_Present_List>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Present_List, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}

/// <summary>
/// Int-keyed table mapped to NPC_Spawn_Kael, the widest row in this file.
/// </summary>
[Table("NPC_Spawn_Kael")]
public class DBC_NPC_Spawn_Kael
{
    static Dictionary<int, DBC_NPC_Spawn_Kael> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Kael>();
    [PrimaryKey]
    public int ID { get; set; }
    public int WorldID { get; set; }
    public int StageID { get; set; }
    public int Spawn_Time { get; set; }
    public int ApproachID { get; set; }
    /// <summary>
    /// SpawnPause is stored as an integer by sqlite-net and read back as a bool.
    /// </summary>
    public bool SpawnPause { get; set; }
    public string NameKOR { get; set; }
    public int NPCAbility_ID { get; set; }
    public int NPCAI_ID { get; set; }
    public int BossID { get; set; }
    public int Attack_Add_Value { get; set; }
    /// <summary>
    /// Speed_Add_Value is the only floating-point column in this class; the other add values are
    /// ints.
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

    public static DBC_NPC_Spawn_Kael GetById(object id)
    {
        DBC_NPC_Spawn_Kael Value = null;
        int Key = Convert.ToInt32(id);
        // Cached rows are shared objects, so a property change made by one caller is seen by every
        // later GetById for the same key.
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        Value = DesignTableLoader.Instance.GetById<DBC_NPC_Spawn_Kael>(id);
        DBCTable.Add(Key, Value);
        return Value;
    }

    public static DBC_NPC_Spawn_Kael First(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Kael, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_NPC_Spawn_Kael> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_NPC_Spawn_Kael>();
    }
    public static List<DBC_NPC_Spawn_Kael> Select(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Kael, bool>> predicate)
    {
        // Filtered read; a predicate on StageID or WorldID selects rows without touching the
        // cache.
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_NPC_Spawn_Kael>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_NPC_Spawn_Kael, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}

/// <summary>
/// Int-keyed table mapped to Message_Tutorial.
/// </summary>
[Table("Message_Tutorial")]
public class DBC_Message_Tutorial
{
    static Dictionary<int, DBC_Message_Tutorial> DBCTable = new Dictionary<int, DBC_Message_Tutorial>();
    [PrimaryKey]
    public int ID { get; set; }
    public int TutorialType { get; set; }
    public int MentOder { get; set; }
    public string Image { get; set; }
    public string Ment { get; set; }

    public static DBC_Message_Tutorial GetById(object id)
    {
        DBC_Message_Tutorial Value = null;
        int Key = Convert.ToInt32(id);
        // A hit skips the loader; a miss loads and caches, as in the classes above.
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        Value = DesignTableLoader.Instance.GetById<DBC_Message_Tutorial>(id);
        DBCTable.Add(Key, Value);
        return Value;
    }

    public static DBC_Message_Tutorial First(System.Linq.Expressions.Expression<Func<DBC_Message_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_Message_Tutorial> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Message_Tutorial>();
    }
    /// <summary>
    /// This method adds no ordering of its own, so rows come back in whatever order the loader
    /// returns, not sorted by MentOder.
    /// </summary>
    public static List<DBC_Message_Tutorial> Select(System.Linq.Expressions.Expression<Func<DBC_Message_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Message_Tutorial>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Message_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}

/// <summary>
/// Int-keyed table mapped to Message_KaKao.
/// </summary>
[Table("Message_KaKao")]
public class DBC_Message_KaKao
{
    static Dictionary<int, DBC_Message_KaKao> DBCTable = new Dictionary<int, DBC_Message_KaKao>();
    [PrimaryKey]
    public int ID { get; set; }
    public int TemplateID { get; set; }
    public string Name { get; set; }
    public int KakaoMessageType { get; set; }
    public string Context { get; set; }
    /// <summary>
    /// Value01 to Value03 are string columns, so numeric content in them is parsed by callers, not
    /// here.
    /// </summary>
    public string Value01 { get; set; }
    public string Value02 { get; set; }
    public string Value03 { get; set; }

    public static DBC_Message_KaKao GetById(object id)
    {
        DBC_Message_KaKao Value = null;
        int Key = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(Key, out Value)) return Value;
        Value = DesignTableLoader.Instance.GetById<DBC_Message_KaKao>(id);
        // Stores the loaded row, null included, under the converted key.
        DBCTable.Add(Key, Value);
        return Value;
    }

    public static DBC_Message_KaKao First(System.Linq.Expressions.Expression<Func<DBC_Message_KaKao, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }
    public static List<DBC_Message_KaKao> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Message_KaKao>();
    }
    public static List<DBC_Message_KaKao> Select(System.Linq.Expressions.Expression<Func<DBC_Message_KaKao, bool>> predicate)
    {
        // Filtered read through the loader, for example by KakaoMessageType.
        return DesignTableLoader.Instance.Select(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Message_KaKao>();
    }
    public static long RawCount(System.Linq.Expressions.Expression<Func<DBC_Message_KaKao, bool>> predicate)
    {
        // Filtered count through the loader; entries in DBCTable do not affect it.
        return DesignTableLoader.Instance.Count(predicate);
    }
}
