/*
 * Maps rows of the ArtifactSlot_Price table to objects through sqlite-net attributes, and wraps
 * the DesignTableLoader singleton in static query helpers. GetById keeps rows it has fetched in a
 * per-class static dictionary. First, Select and RawCount pass their expression trees straight to
 * the loader and never read or fill that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;

//
// DBC_ArtifactSlot_Price
//
[Table("ArtifactSlot_Price")]
public class DBC_ArtifactSlot_Price
{
    //
    // CacheTable
    private static Dictionary<int, DBC_ArtifactSlot_Price> DBCTable = new Dictionary<int, DBC_ArtifactSlot_Price>();

    //
    // Column
    //      - ID
    //      - ArtifactSlot_Name
    //      - Slot_Num
    //      - PriceType
    //      - Price
    //      - Condition_Script

    [PrimaryKey]
    public int ID { get; set; }
    public string ArtifactSlot_Name { get; set; }
    public int Slot_Num { get; set; }
    public int PriceType { get; set; }
    public int Price { get; set; }
    public string Condition_Script { get; set; }

    //
    // Function For Expression
    //

    // GetById
    public static DBC_ArtifactSlot_Price GetById(object id)
    {
        // The cache key is the int that Convert.ToInt32 produces, but the loader receives the id
        // object unchanged; for example, passing the string "12" caches the row under 12 and
        // queries the loader with "12".
        DBC_ArtifactSlot_Price data = null;

        // Parse Int
        int uniqeID = Convert.ToInt32(id);

        // Find On Cache Table
        if (DBCTable.TryGetValue(uniqeID, out data))
        {
            return data;
        }

        // GetById From DataBase
        data = DesignTableLoader.Instance.GetById<DBC_ArtifactSlot_Price>(id);
        // Whatever the loader returns is stored here, so a later call with the same ID returns it
        // without a second query.
        DBCTable.Add(uniqeID, data);

        return data;
    }

    // First
    public static DBC_ArtifactSlot_Price First(Expression<Func<DBC_ArtifactSlot_Price, bool>> predicate)
    {
        // Skips the cache; each call queries through the loader.
        return DesignTableLoader.Instance.First(predicate);
    }

    // Select
    public static List<DBC_ArtifactSlot_Price> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_ArtifactSlot_Price>();
    }

    // Select
    public static List<DBC_ArtifactSlot_Price> Select(Expression<Func<DBC_ArtifactSlot_Price, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    // Count
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_ArtifactSlot_Price>();
    }

    // Count
    public static long RawCount(Expression<Func<DBC_ArtifactSlot_Price, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }

}
