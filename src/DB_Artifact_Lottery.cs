/*
 * Reads Artifact_Lottery rows, four int columns each, through the shared loader. Primary-key
 * lookups are memoized per id in a static dictionary, while filtered reads, full reads and counts
 * go straight to the loader each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

[Table("Artifact_Lottery")]
public class DBC_Artifact_Lottery
{
    /// <summary>
    /// Keyed by the int form of the id, so GetById(7) and GetById("7") resolve to the same entry.
    /// </summary>
    private static Dictionary<int, DBC_Artifact_Lottery> DBCTable = new Dictionary<int, DBC_Artifact_Lottery>();

    public DBC_Artifact_Lottery() { }

	[PrimaryKey]
    public int		 		ID					{ get; set; }
	public int 		Artifact_Lottery_Type					{ get; set; }
	public int 		Artifact_Grade					{ get; set; }
	public int 		Chance					{ get; set; }
   
    public static DBC_Artifact_Lottery GetById(System.Object id)
    {
        DBC_Artifact_Lottery data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        // Reached only on a miss. If the loader throws, nothing is stored and the next call with
        // that id queries again.
        data = DesignTableLoader.Instance.GetById<DBC_Artifact_Lottery>(id);
        DBCTable.Add(key, data);

        return data;
    }

    /// <summary>
    /// The predicate stays an expression tree and is passed to the loader unchanged; this wrapper
    /// adds no handling of its own.
    /// </summary>
    public static DBC_Artifact_Lottery First(Expression<Func<DBC_Artifact_Lottery, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Artifact_Lottery>(predicate);
    }

    public static List<DBC_Artifact_Lottery> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Artifact_Lottery>();
    }

    public static List<DBC_Artifact_Lottery> Select(Expression<Func<DBC_Artifact_Lottery, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Artifact_Lottery>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Artifact_Lottery>();
    }

    public static long RawCount(Expression<Func<DBC_Artifact_Lottery, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Artifact_Lottery>(predicate);
    }
}
