/*
 * Gives typed, static access to the rows of the GuestLogin_Setup table, one instance per row.
 * GetById loads a row through DesignTableLoader.Instance on the first request for a key and keeps
 * it in a static dictionary for later calls. First, Select and RawCount pass straight to the
 * loader on every call and never touch that dictionary.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable;
using DesignTable.Loader;

[Table("GuestLogin_Setup")]
public class DBC_GuestLogin_Setup
{
    /// <summary>
    /// This cache is shared by all callers for the life of the program. No method here removes
    /// entries, so once a key is stored, GetById never asks the loader for it again.
    /// </summary>
    static Dictionary<int, DBC_GuestLogin_Setup> DBCTable = new Dictionary<int, DBC_GuestLogin_Setup>();

    [PrimaryKey]
    public int ID { get; set; }
    public int Open_Char01 { get; set; }
    public int Open_Weapon01 { get; set; }
    public int Open_Char02 { get; set; }
    public int Open_Weapon02 { get; set; }
    public int Open_Char03 { get; set; }
    public int Open_Weapon03 { get; set; }
    public int Stage_Max { get; set; }
    public int GoldCount { get; set; }
    public int CrystalCount { get; set; }
    public int Heart { get; set; }    
    /// <summary>
    /// The key is Convert.ToInt32(id), so GetById(4) and GetById("4") both use cache key 4. On a
    /// miss, whatever the loader returns is stored and returned.
    /// </summary>
    public static DBC_GuestLogin_Setup GetById(object id)
    {
        DBC_GuestLogin_Setup result = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out result))
            return result;

        result = DesignTableLoader.Instance.GetById<DBC_GuestLogin_Setup>(id);
        
        DBCTable.Add(key, result);
        return result;
    }

    /// <summary>
    /// The expression tree goes to the loader unchanged on each call. The result is neither looked
    /// up in nor added to the GetById cache.
    /// </summary>
    public static DBC_GuestLogin_Setup First(Expression<Func<DBC_GuestLogin_Setup, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_GuestLogin_Setup> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_GuestLogin_Setup>();
    }
    public static List<DBC_GuestLogin_Setup> Select(Expression<Func<DBC_GuestLogin_Setup, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    /// <summary>
    /// Each call asks the loader for the row count, returned as a long; nothing is cached.
    /// </summary>
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_GuestLogin_Setup>();
    }

    public static long RawCount(Expression<Func<DBC_GuestLogin_Setup, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
}
