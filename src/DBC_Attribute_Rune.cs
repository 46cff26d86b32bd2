/*
 * Gives static access to the Attribute_Rune table, with the class itself as the row type: the
 * SQLite attributes name the table and mark ID as its primary key. GetById caches the rows it
 * loads in a per-class dictionary. The other methods forward straight to
 * DesignTableLoader.Instance and are not cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesignTable.Loader;
using System.Linq.Expressions;

[SQLite.Table("Attribute_Rune")]
public class DBC_Attribute_Rune
{
    private static Dictionary<int, DBC_Attribute_Rune> DBCTable = new Dictionary<int, DBC_Attribute_Rune>();

    [SQLite.PrimaryKey]
    public int ID { get; set; }
    public string Name { get; set; }
    public string Prefab { get; set; }
    public string Get_Value { get; set; }
    public string Get_Sound { get; set; }
    public string Get_Effect { get; set; }
    public int Rune_Point { get; set; }
    public static DBC_Attribute_Rune GetById(object id)
    {
        DBC_Attribute_Rune dbc = null;
        int iid = Convert.ToInt32(id);
        // The key is the converted int, while the loader below still receives the original id
        // object; for example, an id passed as the string "12" is cached under 12 and the loader
        // gets "12".
        if (DBCTable.TryGetValue(iid, out dbc))
        {
            return dbc;
        }

        dbc = DesignTableLoader.Instance.GetById<DBC_Attribute_Rune>(id);
        DBCTable.Add(iid, dbc);
        return dbc;
    }

    public static DBC_Attribute_Rune First(Expression<Func<DBC_Attribute_Rune, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Attribute_Rune>(predicate);
    }
    public static List<DBC_Attribute_Rune> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_Rune>();
    }
    public static List<DBC_Attribute_Rune> Select(Expression<Func<DBC_Attribute_Rune, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_Rune>(predicate);
    }
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_Rune>();
    }
    public static long RawCount(Expression<Func<DBC_Attribute_Rune, bool>> predicate)
    {
       return DesignTableLoader.Instance.Count<DBC_Attribute_Rune>(predicate);
    }
}
