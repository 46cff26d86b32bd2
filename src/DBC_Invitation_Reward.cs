/*
 * Exposes the Invitation_Reward table as static lookups. Each row becomes an instance holding
 * Invitation_Count and three ItemID/Item_Count pairs. GetById caches loaded rows by int key in a
 * static dictionary. The First, Select and RawCount overloads hand their work to
 * DesignTableLoader.Instance on every call.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DesignTable;
using DesignTable.Loader;

[Table("Invitation_Reward")]
public class DBC_Invitation_Reward
{
    /// <summary>
    /// This cache is filled only by GetById and is never cleared here. Rows returned by Select or
    /// First are not added to it.
    /// </summary>
    static Dictionary<int, DBC_Invitation_Reward> DBCTable = new Dictionary<int, DBC_Invitation_Reward>();

    [PrimaryKey]
    public int ID { get; set; }
    public int Invitation_Count { get; set; }
    public int ItemID01 { get; set; }
    public int Item_Count01 { get; set; }
    public int ItemID02 { get; set; }
    public int Item_Count02 { get; set; }
    public int ItemID03 { get; set; }
    public int Item_Count03 { get; set; }    
    /// <summary>
    /// With a cold cache, GetById(3) calls the loader once and stores the result under key 3. Every
    /// later GetById(3) returns that same stored value. The key comes from Convert.ToInt32, so an
    /// id that cannot be converted to int fails before the cache is checked.
    /// </summary>
    public static DBC_Invitation_Reward GetById(object id)
    {
        DBC_Invitation_Reward result = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out result))
            return result;

        result = DesignTableLoader.Instance.GetById<DBC_Invitation_Reward>(id);
        
        DBCTable.Add(key, result);
        return result;
    }

    /// <summary>
    /// This bypasses the cache. Repeated calls query the loader each time.
    /// </summary>
    public static DBC_Invitation_Reward First(Expression<Func<DBC_Invitation_Reward, bool>> predicate)
    {
        return DesignTableLoader.Instance.First(predicate);
    }

    public static List<DBC_Invitation_Reward> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Invitation_Reward>();
    }
    public static List<DBC_Invitation_Reward> Select(Expression<Func<DBC_Invitation_Reward, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select(predicate);
    }

    /// <summary>
    /// The count always comes from the loader, not from the number of cached rows.
    /// </summary>
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Invitation_Reward>();
    }

    public static long RawCount(Expression<Func<DBC_Invitation_Reward, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count(predicate);
    }
    
}
