/*
 * Holds one row of the Message_Event table, most of whose columns are strings alongside an int
 * EventType, and gives static ways to read rows. GetById serves repeat requests from a static
 * int-keyed dictionary and loads from DesignTableLoader.Instance only on a miss. First, Select and
 * RawCount always forward to the loader, with any predicate passed on as an expression tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("Message_Event")]
public class DBC_Message_Event
{
    private static Dictionary<int, DBC_Message_Event> DBCTable = new Dictionary<int, DBC_Message_Event>();

    [SQLite.PrimaryKey]
    public int ID { get; set; }
    public int EventType { get; set; }
    public string LobbyTitleScript { get; set; }
    public string LobbySubScript { get; set; }
    public string ResultScriptNormal { get; set; }
    public string ResultScriptComplete { get; set; }
    public string GameStartScript { get; set; }
    public string IconName { get; set; }
    public string RewardPopupScript { get; set; }
    public string PopIconName { get; set; }
    public string WeaponListScript { get; set; }
    public string ArtifactListScript { get; set; }
    public string SummonKeyPageScript { get; set; }
    public string CrystalShopScript { get; set; }
    public string ContinuePageScript { get; set; }
    /// <summary>
    /// Result depends only on Convert.ToInt32(id); two arguments that convert to the same int share
    /// one cache entry, even if they are of different types.
    /// </summary>
    public static DBC_Message_Event GetById(object id)
    {
        DBC_Message_Event dbc = null;
        int iid = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_Message_Event>(id);
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_Message_Event First(Expression<Func<DBC_Message_Event, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Message_Event>(predicate);
    }
    /// <summary>
    /// Asks the loader for the whole table each time it is called; the rows it returns do not pass
    /// through the dictionary.
    /// </summary>
    public static List<DBC_Message_Event> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Message_Event>();
    }
    public static List<DBC_Message_Event> Select(Expression<Func<DBC_Message_Event, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Message_Event>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Message_Event>();
    }
    public static long RawCount(Expression<Func<DBC_Message_Event, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_Message_Event>(predicate);
    }
}
