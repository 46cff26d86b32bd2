/*
 * Row type for the Type_Pet design table, mapped with sqlite-net attributes. Its static helpers
 * forward to the shared DesignTableLoader, and only GetById goes through the static per-id cache.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DesignTable.Loader;

[Table("Type_Pet")]
public class DBC_Type_Pet
{
    static Dictionary<int, DBC_Type_Pet> DBCTable = new Dictionary<int, DBC_Type_Pet>();

    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }
    public int OrderNum { get; set; }

    public static DBC_Type_Pet GetById(object id)
    {
        DBC_Type_Pet result = null;
        // Converting normalizes the key, so a byte 3 and an int 3 hit the same cache entry.
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out result))
            return result;

        result = DesignTableLoader.Instance.GetById<DBC_Type_Pet>(id);

        // The loader's result is stored even when it is null, so a later call for that id returns
        // it without querying again.
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Type_Pet First(Expression<Func<DBC_Type_Pet, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Type_Pet> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_Pet>();
    }

    public static List<DBC_Type_Pet> Select(Expression<Func<DBC_Type_Pet, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_Pet>();
    }

    public static long RawCount(Expression<Func<DBC_Type_Pet, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
}
