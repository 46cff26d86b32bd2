/*
 * Binds the NPC_Spawn_Special table to a class with the same column set as the other NPC spawn
 * tables here, keyed by an int ID. Lookups go through static methods that delegate to
 * DesignTableLoader.Instance. GetById first checks a static per-class dictionary and consults the
 * loader only on a miss. The predicate-based First and Select and both RawCount overloads always
 * query the loader directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using DesignTable.Loader;
using System.Linq.Expressions;
// TABLENAME: NPC_Spawn_Special
[Table ("NPC_Spawn_Special")]  
public class DBC_NPC_Spawn_Special
{
	public DBC_NPC_Spawn_Special(){}

	[PrimaryKey]
	public int ID{get; set;}
	public int WorldID{get; set;}
	public int StageID{get; set;}
	public int Spawn_Time{get; set;}
	public int ApproachID{get; set;}
	public bool SpawnPause{get; set;}
	public string NameKOR{get; set;}
	public int NPCAbility_ID{get; set;}
	public int NPCAI_ID{get; set;}
	public int BossID{get; set;}
	public int Attack_Add_Value{get; set;}
	public double Speed_Add_Value{get; set;}
	public int HP_Add_Value{get; set;}
	public int DropCountID{get; set;}
	public int DropMarkID{get; set;}
	public int HalloweenChild{get; set;}
	public int Door_Num{get; set;}
	public int Stand_Ani{get; set;}
	public int Approach_Time{get; set;}
	public int Knock_Time{get; set;}
	public int Tutorial_Type{get; set;}
	public int HP{get; set;}
	public int Attack{get; set;}
	
	private static Dictionary<int,DBC_NPC_Spawn_Special> DBCTable = new Dictionary<int,DBC_NPC_Spawn_Special>();
	
	public static DBC_NPC_Spawn_Special GetById(object id)
	{
		DBC_NPC_Spawn_Special record = null;
		// The cache key comes from Convert.ToInt32, so an id passed as the string "7" or the long
		// 7 resolves to the same entry as the int 7. A non-numeric string throws here, before the
		// loader is reached.
		int key = Convert.ToInt32(id);
		if(DBCTable.TryGetValue(key,out record))
		{
			return record;
		}
		record = DesignTableLoader.Instance.GetById<DBC_NPC_Spawn_Special>(id);
		// Stored after the loader answers, so repeated lookups of one key hit the loader at most
		// once and return the same object.
		DBCTable.Add(key,record);
		return record;
	}

	public static DBC_NPC_Spawn_Special First(Expression<Func<DBC_NPC_Spawn_Special, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_NPC_Spawn_Special>(predicate);
	}

	public static List<DBC_NPC_Spawn_Special> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_NPC_Spawn_Special>();
	}
	
	public static List<DBC_NPC_Spawn_Special> Select(Expression<Func<DBC_NPC_Spawn_Special, bool>> predicate)
	{
		// Rows returned here are not added to DBCTable, so a later GetById for one of them still
		// calls the loader once.
		return DesignTableLoader.Instance.Select<DBC_NPC_Spawn_Special>(predicate);
	}
	
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_NPC_Spawn_Special>();
	}
	
	public static long RawCount(Expression<Func<DBC_NPC_Spawn_Special, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_NPC_Spawn_Special>(predicate);
	}
}
