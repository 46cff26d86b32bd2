/*
 * Maps the Type_BarricadeFactor table, whose rows carry an ID, a Name and a Name_Ref, and forwards
 * static queries to DesignTableLoader.Instance. GetById stores rows in a static dictionary; the
 * predicate, list and count helpers query the loader on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;

//
// DBC_Type_BarricadeFactor
//
[Table("Type_BarricadeFactor")]
public class DBC_Type_BarricadeFactor
{
    //
    // CacheTable
    private static Dictionary<int, DBC_Type_BarricadeFactor> DBCTable = new Dictionary<int, DBC_Type_BarricadeFactor>();

    //
    // Column
    //      - ID
    //      - Name
    //      - Name_Ref

    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }

    //
    // Function For Expression
    //

    // GetById
    public static DBC_Type_BarricadeFactor GetById(object id)
    {
        // The primary key is a byte, so stored IDs fit in 0 to 255, but the cache is keyed by int;
        // a byte id of 7 becomes key 7, and the loader is given the original byte.
        DBC_Type_BarricadeFactor data = null;

        // Parse Int
        int uniqeID = Convert.ToInt32(id);

        // Find On Cache Table
        if (DBCTable.TryGetValue(uniqeID, out data))
        {
            return data;
        }

        // GetById From DataBase
        data = DesignTableLoader.Instance.GetById<DBC_Type_BarricadeFactor>(id);
        // Stored before returning, so repeat lookups skip the loader.
        DBCTable.Add(uniqeID, data);

        return data;
    }

    // First
    public static DBC_Type_BarricadeFactor First(Expression<Func<DBC_Type_BarricadeFactor, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    // Select
    public static List<DBC_Type_BarricadeFactor> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_BarricadeFactor>();
    }

    // Select
    public static List<DBC_Type_BarricadeFactor> Select(Expression<Func<DBC_Type_BarricadeFactor, bool>> predicate)
    {
        // Returns the loader's list for the predicate; none of it is cached.
        return DesignTableLoader.Instance.Select(predicate);
    }

    // Count
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_BarricadeFactor>();
    }

    // Count
    public static long RawCount(Expression<Func<DBC_Type_BarricadeFactor, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }

}
