/*
 * Maps rows of the Attribute_Stage table onto objects of this class, one property per column, and
 * exposes static queries that forward to DesignTableLoader.Instance. GetById remembers what it
 * fetches in the static DBCTable cache. The First, Select and RawCount overloads go to the loader
 * on every call and leave that cache untouched.
 */
using UnityEngine;
using System.Collections.Generic;
using DesignTable.Loader;
using System.Linq.Expressions;
using System.Linq;
using SQLite;

[Table("Attribute_Stage")]
public class DBC_Attribute_Stage
{
	/// <summary>
	/// Filled lazily by GetById and never cleared here, so edits made to a cached object are
	/// visible to every later GetById caller for that key.
	/// </summary>
	static Dictionary<int, DBC_Attribute_Stage> DBCTable = new Dictionary<int, DBC_Attribute_Stage>();
	/// <summary>
	/// PrimaryKey marks ID as the key column for the SQLite mapping; GetById uses the same value,
	/// converted to int, as its dictionary key.
	/// </summary>
	[PrimaryKey]
	public int ID { get; set; }
	public int WorldID { get; set; }
	public string StageTitle { get; set; }
	public int StageTableName { get; set; }
	public int StageGrade { get; set; }
	public int Map_Level { get; set; }
	public int Door_Count { get; set; }
	public bool Disable_Fence { get; set; }
	public bool Firewall { get; set; }
	public int Firewall_Count { get; set; }
	public int Firewall_Time { get; set; }
	public int Firewall_Damage { get; set; }
	public float Firewall_Radius { get; set; }
	public string Firewall_ReadyEffect { get; set; }
	public string Firewall_Effect { get; set; }
	public string Map_Resource { get; set; }
	public int WorldTicketID { get; set; }
	public float Limited_Time { get; set; }
	public int Fury_Time { get; set; }
	public float ItemSpeed { get; set; }
	public int Clear_Score { get; set; }
	public int Damage { get; set; }
	/// <summary>
	/// Clear conditions come as two parallel groups of four columns, suffixed 01 and 02, each with
	/// its own condition, value, item and monster column.
	/// </summary>
	public int ClearCondition01 { get; set; }
	public int ConditionValue01 { get; set; }
	public int ConditionItem01 { get; set; }
	public int ConditionMonster01 { get; set; }
	public int ClearCondition02 { get; set; }
	public int ConditionValue02 { get; set; }
	public int ConditionItem02 { get; set; }
	public int ConditionMonster02 { get; set; }
	public int BossID { get; set; }
	public int WithBossID { get; set; }
	public int BossID02 { get; set; }
	public int WithBossID02 { get; set; }
	public int GoldLimit { get; set; }
	public int OneTime_RewardItemID { get; set; }
	public int OneTime_RewardGold { get; set; }
	public int OneTime_RewardCrystal { get; set; }
	public int RewardClassID { get; set; }
	public int AlternativeReward { get; set; }
	public int RuneLimitCount { get; set; }
	public int GoldRuneLimitCount { get; set; }
	public int OneTime_RewardWeapon { get; set; }
	public int MinLootingCount { get; set; }
	public int MaxLootingCount { get; set; }
	public int Legend_Chance { get; set; }
	public int Unique_Chance { get; set; }
	public int Extra_Chance { get; set; }
	public int Normal_Chance { get; set; }
	public int SummonGold { get; set; }
	public string MissonScript { get; set; }
	public string SyonpScript { get; set; }
	public string FailedScript { get; set; }
	public int PerfectScore { get; set; }
	public int Bonus_Count { get; set; }
	public int Bonus_DropCountID { get; set; }
	public int Bonus_DropID { get; set; }
	public float Bonus_ItemSpeed { get; set; }
	public int GoldCastle_Chance { get; set; }
	/// <summary>
	/// The only short-typed column in this table; values stored for it must fit in a 16-bit signed
	/// range.
	/// </summary>
	public short GoldCastle_DropCount { get; set; }
	public int UI_Tutorial { get; set; }
	public int Check_Stage { get; set; }
	public int Gold { get; set; }
	public int Fighting { get; set; }
	public int Relay_1 { get; set; }
	public int Relay_2 { get; set; }
	public int Relay_3 { get; set; }
	public int Relay_4 { get; set; }

	#region Public Static Method
	/// <summary>
	/// Returns the cached row when the key is present; otherwise it asks the loader once and stores
	/// the answer, even a null one, so a later call with the same key returns that stored value
	/// without a new query.
	/// </summary>
	public static DBC_Attribute_Stage GetById(object id)
	{
		DBC_Attribute_Stage target = null;
		int key = System.Convert.ToInt32 (id);
		if (DBCTable.TryGetValue (key, out target)) {
			return target;
		}

		// The loader receives the original id object, not the converted key, so the form of id on
		// the first call is the one that is queried.
		target = DesignTableLoader.Instance.GetById<DBC_Attribute_Stage> (id);
		DBCTable.Add (key, target);
		return target;
	}

	/// <summary>
	/// Goes straight to the loader, and the row it returns is not added to DBCTable, so a later
	/// GetById for the same ID still queries once.
	/// </summary>
	public static DBC_Attribute_Stage First(Expression<System.Func<DBC_Attribute_Stage, bool>> predicate)
	{
		return DesignTableLoader.Instance.First<DBC_Attribute_Stage>(predicate);
	}

	public static List<DBC_Attribute_Stage> Select()
	{
		return DesignTableLoader.Instance.Select<DBC_Attribute_Stage>();
	}

	public static List<DBC_Attribute_Stage> Select(Expression<System.Func<DBC_Attribute_Stage, bool>> predicate)
	{
		return DesignTableLoader.Instance.Select<DBC_Attribute_Stage>(predicate);
	}
	/// <summary>
	/// Counts through the loader, not the cache, so the result does not depend on how many rows
	/// GetById has fetched so far.
	/// </summary>
	public static long RawCount()
	{
		return DesignTableLoader.Instance.Count<DBC_Attribute_Stage>();
	}

	public static long RawCount(Expression<System.Func<DBC_Attribute_Stage, bool>> predicate)
	{
		return DesignTableLoader.Instance.Count<DBC_Attribute_Stage>(predicate);
	}
	#endregion

}
