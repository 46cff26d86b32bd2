/*
 * Maps Type_Tutorial rows, with a byte id plus name, reference and script string columns, onto
 * objects loaded via DesignTableLoader. GetById memoizes them in a static per-type dictionary.
 * First, Select and RawCount query the loader directly every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

[Table("Type_Tutorial")]
public class DBC_Type_Tutorial
{
    /// <summary>
    /// Int-keyed store for rows fetched by GetById. It is shared by all callers and never cleared
    /// by this class.
    /// </summary>
    private static Dictionary<int, DBC_Type_Tutorial> DBCTable = new Dictionary<int, DBC_Type_Tutorial>();

    public DBC_Type_Tutorial() { }

	[PrimaryKey]
    public byte		 		ID					{ get; set; }
	public string 		Name					{ get; set; }
	public string 		Name_Ref					{ get; set; }
	public string 		Tutorial_Script					{ get; set; }	
    
    /// <summary>
    /// Only a miss calls the loader. If that call throws, nothing is cached and the next request
    /// with that id retries.
    /// </summary>
    public static DBC_Type_Tutorial GetById(System.Object id)
    {
        DBC_Type_Tutorial data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_Type_Tutorial>(id);
        DBCTable.Add(key, data);

        return data;
    }

    public static DBC_Type_Tutorial First(Expression<Func<DBC_Type_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Type_Tutorial>(predicate);
    }

    public static List<DBC_Type_Tutorial> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Type_Tutorial>();
    }

    public static List<DBC_Type_Tutorial> Select(Expression<Func<DBC_Type_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Type_Tutorial>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Type_Tutorial>();
    }

    public static long RawCount(Expression<Func<DBC_Type_Tutorial, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Type_Tutorial>(predicate);
    }
}
