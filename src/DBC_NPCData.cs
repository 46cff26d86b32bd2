/*
 * Presents one NPC's ability row and AI row as a single set of read-only stats, with optional
 * per-spawn values overriding HP and damage.
 */
using UnityEngine;
	
public class NPCData
{
    /// <summary>
    /// Optional per-spawn data; when null every stat comes from the Ability row.
    /// </summary>
    private NPCSpawnData spawnData;

	public NPCData(DBC_Attribute_NPCAbility ability, DBC_Attribute_NPCAI ai, NPCSpawnData data)
	{
		Ability = ability;
		AI = ai;

	    spawnData = data;
	}

	public DBC_Attribute_NPCAbility Ability { get; set; }
	public DBC_Attribute_NPCAI AI { get; set; }

	//AbilityData
	public int ID { get { return Ability.ID; } }
	public string Name { get { return Ability.Name; } }
	public Type_Entity Entity_Type { get { return (Type_Entity)Ability.Entity_Type; } }
	
	/// <summary>
	/// Level is only stored here; no other stat reads it.
	/// </summary>
	public float Level { get; set; }
	
	/// <summary>
	/// HP and both damages switch to spawn data only when its Attack is not -1: with Attack 50 and
	/// HP 200 this gives MaxHP 200 and both damages 50, while Attack -1 keeps all three from
	/// Ability even if spawn HP is set.
	/// </summary>
	public int MaxHP { get { return spawnData != null && spawnData.Attack != -1 ? spawnData.HP : Ability.MaxHP; } }
	public int Melee_Damage { get { return spawnData != null && spawnData.Attack != -1 ? spawnData.Attack : Ability.Melee_Damage; } }
	public int Shot_Damage { get { return spawnData != null && spawnData.Attack != -1 ? spawnData.Attack : Ability.Shot_Damage; } }
	
	public int Skill01 { get { return Ability.Skill01; } }
	public int Skill_Prob { get { return Ability.Skill_Prob; } }
	public int SkillCount_Max { get { return Ability.SkillCount_Max; } }
	public int SkillAni_Time { get { return Ability.SkillAni_Time; } }
	
	public int Atk_Type { get { return Ability.Atk_Type; } }
	public int Score { get { return Ability.Score; } }	
	/// <summary>
	/// Only this getter guards a null Ability, returning an empty name instead.
	/// </summary>
	public string prefab_Name { get { if( Ability == null ) return string.Empty; return Ability.prefab_Name; } }
	public float prefab_Scale { get { return Ability.prefab_Scale; } }
	
	
	public string Attack_Effect { get { return Ability.Attack_Effect; } }
	public string Death_Effect { get { return Ability.Death_Effect; } }
	
	public string Hit_Sound { get { return Ability.Hit_Sound; } }
	public string Death_Sound { get { return Ability.Death_Sound; } }
	public string Attack_Sound { get { return Ability.Attack_Sound; } }
	
	public int Charging_Time { get { return Ability.Charging_Time; } }
	public string Charging_Effect { get { return Ability.Charging_Effect; } }
	
	public int Attack_Contime { get { return Ability.Attack_Contime; } }
	
	//AI Table
	public int Move_Type { get { return AI.Move_Type; } }
	public int Move_Time_Min { get { return AI.Move_Time_Min; } }
	public int Move_Time_Max { get { return AI.Move_Time_Max; } }
	
	public int Attack_Prob { get { return AI.Attack_Prob; } }
	public int Attack_Cooltime { get { return AI.Attack_Cooltime; } }
	
	public float Move_Speed_Min { get { return AI.Move_Speed_Min; } }
	public float Move_Speed_Max { get { return AI.Move_Speed_Max; } }
	
	public int Front_Prob { get { return AI.Front_Prob; } }
	public int Back_Prob { get { return AI.Back_Prob; } }
	public int Left_Prob { get { return AI.Left_Prob; } }
	public int Right_Prob { get { return AI.Right_Prob; } }

}
