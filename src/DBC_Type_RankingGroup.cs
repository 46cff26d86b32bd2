/*
 * Row type for the Type_RankingGroup design table, mapped with sqlite-net attributes. Its static
 * helpers forward to DesignTableLoader.Instance, and GetById alone caches results in DBCTable.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;

[Table("Type_RankingGroup")]
public class DBC_Type_RankingGroup
{
    static Dictionary<int, DBC_Type_RankingGroup> DBCTable = new Dictionary<int, DBC_Type_RankingGroup>();

    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }

    public static DBC_Type_RankingGroup GetById(object id)
    {
        DBC_Type_RankingGroup result = null;
        // Convert.ToInt32 accepts any convertible id, so a byte, short or int id all map to one
        // cache key; a non-convertible value throws.
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out result))
            return result;

        result = DesignTableLoader.Instance.GetById<DBC_Type_RankingGroup>(id);

        // Reached only on a cache miss, so Add never meets an existing key; a null row is cached
        // too.
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Type_RankingGroup First(Expression<Func<DBC_Type_RankingGroup, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Type_RankingGroup> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_RankingGroup>();
    }

    public static List<DBC_Type_RankingGroup> Select(Expression<Func<DBC_Type_RankingGroup, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    /// <summary>
    /// Counts every row in the database, ignoring the cache.
    /// </summary>
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_RankingGroup>();
    }

    public static long RawCount(Expression<Func<DBC_Type_RankingGroup, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}
