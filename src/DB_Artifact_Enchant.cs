/*
 * Maps rows of the Artifact_Enchant design table onto objects and reads them through
 * DesignTableLoader.Instance. GetById stores every row it fetches in a static per-type dictionary,
 * so repeat lookups of one id skip the loader. First, Select and RawCount keep no state and ask
 * the loader on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

[Table("Artifact_Enchant")]
public class DBC_Artifact_Enchant
{
    /// <summary>
    /// Only GetById writes here and nothing in this class removes entries, so a fetched row stays
    /// for the life of the process, as does a null the loader returned.
    /// </summary>
    private static Dictionary<int, DBC_Artifact_Enchant> DBCTable = new Dictionary<int, DBC_Artifact_Enchant>();

    public DBC_Artifact_Enchant() { }

	[PrimaryKey]
    public int		 		ID					{ get; set; }
	public int 		Enchant_Grade					{ get; set; }
	public int 		Chance					{ get; set; }
	public int 		Reward_Grade					{ get; set; }
	public int 		PriceType					{ get; set; }
	public int 		Price					{ get; set; }
	public string 		Prefab_Name					{ get; set; }
	public int 		OopsPoint					{ get; set; }
	public int 		Enchant_Exp					{ get; set; }		
   
    /// <summary>
    /// The cache key comes from Convert.ToInt32, so a null id becomes key 0 and a non-numeric
    /// string throws before any lookup. The loader still receives the original object, not the
    /// converted key.
    /// </summary>
    public static DBC_Artifact_Enchant GetById(System.Object id)
    {
        DBC_Artifact_Enchant data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_Artifact_Enchant>(id);
        DBCTable.Add(key, data);

        return data;
    }

    public static DBC_Artifact_Enchant First(Expression<Func<DBC_Artifact_Enchant, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Artifact_Enchant>(predicate);
    }

    public static List<DBC_Artifact_Enchant> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Artifact_Enchant>();
    }

    public static List<DBC_Artifact_Enchant> Select(Expression<Func<DBC_Artifact_Enchant, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Artifact_Enchant>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Artifact_Enchant>();
    }

    public static long RawCount(Expression<Func<DBC_Artifact_Enchant, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Artifact_Enchant>(predicate);
    }
}
