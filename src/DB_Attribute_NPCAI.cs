/*
 * Maps Attribute_NPCAI rows, including min/max pairs and several probability columns, onto objects
 * served by DesignTableLoader. GetById memoizes rows in a static dictionary keyed by the integer
 * id. Query and count helpers forward to the loader on every call without storing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using System.Linq.Expressions;

using DesignTable.Loader;

[Table("Attribute_NPCAI")]
public class DBC_Attribute_NPCAI
{
    /// <summary>
    /// Static store filled by GetById on each miss. No member of this class removes entries.
    /// </summary>
    private static Dictionary<int, DBC_Attribute_NPCAI> DBCTable = new Dictionary<int, DBC_Attribute_NPCAI>();

    public DBC_Attribute_NPCAI() { }

	[PrimaryKey]
    public int		 		ID					{ get; set; }
	public string 		Name					{ get; set; }
	public int 		Move_Type					{ get; set; }
	public int 		Move_Time_Min					{ get; set; }
	public int 		Move_Time_Max					{ get; set; }
	public int 		Attack_Prob					{ get; set; }
	public int 		Attack_Cooltime					{ get; set; }
	public float 		Move_Speed_Min					{ get; set; }
	public float 		Move_Speed_Max					{ get; set; }
	public int 		Front_Prob					{ get; set; }
	public int 		Back_Prob					{ get; set; }
	public int 		Left_Prob					{ get; set; }
	public int 		Right_Prob					{ get; set; }		
   
    /// <summary>
    /// A cache hit returns the very instance stored earlier, so a change a caller makes to its
    /// properties is seen by every later GetById caller for that id.
    /// </summary>
    public static DBC_Attribute_NPCAI GetById(System.Object id)
    {
        DBC_Attribute_NPCAI data = null;
        int key = Convert.ToInt32(id);

        if (DBCTable.TryGetValue(key, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_Attribute_NPCAI>(id);
        DBCTable.Add(key, data);

        return data;
    }

    public static DBC_Attribute_NPCAI First(Expression<Func<DBC_Attribute_NPCAI, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Attribute_NPCAI>(predicate);
    }

    public static List<DBC_Attribute_NPCAI> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_NPCAI>();
    }

    public static List<DBC_Attribute_NPCAI> Select(Expression<Func<DBC_Attribute_NPCAI, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Attribute_NPCAI>(predicate);
    }

    /// <summary>
    /// Returns the loader's count as a long; the overload below counts only the rows matching its
    /// predicate.
    /// </summary>
    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_NPCAI>();
    }

    public static long RawCount(Expression<Func<DBC_Attribute_NPCAI, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Attribute_NPCAI>(predicate);
    }
}
