/*
 * Maps the Item table to static lookups. Each row carries a numeric Item_Type, a RefID, and name,
 * icon and prefab strings. GetById fills a static per-key cache from DesignTableLoader.Instance.
 * The query and count methods go to the loader directly on each call.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable;
using DesignTable.Loader;

[Table("Item")]
public class DBC_Item
{
    /// <summary>
    /// The enum values are taken from Type_Item.Character and Type_Item.Pet. Casting Item_Type to
    /// ItemTypes therefore matches those two values, and any other Item_Type lands outside both
    /// named members.
    /// </summary>
    public enum ItemTypes { Char = Type_Item.Character, Pet = Type_Item.Pet }

    /// <summary>
    /// This is keyed by the int form of the id. Entries stay for the life of the program.
    /// </summary>
    static Dictionary<int, DBC_Item> DBCTable = new Dictionary<int, DBC_Item>();

    [PrimaryKey]
    public int ID { get; set; }
    public int Item_Type { get; set; }
    public string Item_Name { get; set; }
    public string Item_Type_Eng { get; set; }
    public int RefID { get; set; }
    public string Icon2 { get; set; }
    public string Icon { get; set; }
    public string Prefab_Name { get; set; }    
    /// <summary>
    /// On the first call for a key, the loader's result is stored whatever it is. Later calls with
    /// the same key return it without another load.
    /// </summary>
    public static DBC_Item GetById(object id)
    {
        DBC_Item result = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out result))
            return result;

        result = DesignTableLoader.Instance.GetById<DBC_Item>(id);
        
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Item First(Expression<Func<DBC_Item, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Item> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Item>();
    }
    /// <summary>
    /// Each call sends the predicate to the loader, so filters such as Item_Type checks run there
    /// rather than over cached rows.
    /// </summary>
    public static List<DBC_Item> Select(Expression<Func<DBC_Item, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Item>();
    }

    public static long RawCount(Expression<Func<DBC_Item, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
}
