/*
 * Gives static lookups over the Type_Class table. Each row holds a byte ID, names, an OrderNum, a
 * WeaponType string and red, green and blue bar colour components. GetById caches rows by int key
 * after loading them through DesignTableLoader.Instance. The other methods forward to the loader
 * on each call without using that cache.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable;
using DesignTable.Loader;

[Table("Type_Class")]
public class DBC_Type_Class
{
    /// <summary>
    /// This is keyed by the int form of the byte ID. It is only added to, by GetById.
    /// </summary>
    static Dictionary<int, DBC_Type_Class> DBCTable = new Dictionary<int, DBC_Type_Class>();

    [PrimaryKey]
    public byte ID { get; set; }
    public string Name { get; set; }
    public string Name_Ref { get; set; }
    /// <summary>
    /// OrderNum is an ordinary int column. Select does not sort by it; any ordering must be applied
    /// by the caller.
    /// </summary>
    public int OrderNum { get; set; }
    public string WeaponType { get; set; }
    /// <summary>
    /// The colour components are plain ints, and nothing here limits their range.
    /// </summary>
    public int BarColor_Red { get; set; }
    public int BarColor_Green { get; set; }
    public int BarColor_Blue { get; set; }
    /// <summary>
    /// A miss calls the loader once and stores whatever it returns. Later calls with the same key
    /// return that stored value.
    /// </summary>
    public static DBC_Type_Class GetById(object id)
    {
        DBC_Type_Class result = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out result))
            return result;

        result = DesignTableLoader.Instance.GetById<DBC_Type_Class>(id);
        
        DBCTable.Add(key, result);
        return result;
    }

    public static DBC_Type_Class First(Expression<Func<DBC_Type_Class, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Type_Class> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_Class>();
    }
    /// <summary>
    /// Each call filters through the loader, and the results are not cached.
    /// </summary>
    public static List<DBC_Type_Class> Select(Expression<Func<DBC_Type_Class, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_Class>();
    }

    public static long RawCount(Expression<Func<DBC_Type_Class, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
}
