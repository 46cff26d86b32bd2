/*
 * Copies one spawn-table row of any table type into a common shape by reflection, matching public
 * properties by exact name and converting each value to the target property's type.
 */
using System;
using System.Reflection;

// 몬스터 생성 테이블 (DBC_NPC_Spawn_*) 한 줄
public class NPCSpawnData
{
	public int ID { get; set; }
	public int StageID { get; set; }
	public int Spawn_Time { get; set; }
	public bool SpawnPause { get; set; }
	public int NPCAbility_ID { get; set; }
	public int NPCAI_ID { get; set; }
	public int BossID { get; set; }
	public int Attack_Add_Value { get; set; }
	public float Speed_Add_Value { get; set; }
	public int HP_Add_Value { get; set; }
	public int DropCountID { get; set; }
	public int DropMarkID { get; set; }
	public int HalloweenChild { get; set; }
	public int Door_Num { get; set; }
	public int Open_Door_Num { get; set; }
	public int Stand_Ani { get; set; }
	public int Approach_Time { get; set; }
	public int Knock_Time { get; set; }
	public int Tutorial_Type { get; set; }
	// -1 이면 NPCAbility 의 HP/공격력을 쓴다 (HP, Attack 칸이 없는 테이블)
	public int HP { get; set; }
	public int Attack { get; set; }
	public bool Weithertips { get; set; }
	public string Tips { get; set; }

	// 요일/캐릭터/스토리 테이블 모두 같은 이름의 칸을 가진다
	public NPCSpawnData(object dbc)
	{
		// Defaults are set before copying, so rows without HP, Attack or tips columns keep them.
		HP = -1;
		Attack = -1;
		Tips = string.Empty;

		foreach (PropertyInfo src in dbc.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
		{
			// Only a lowercase tips property is renamed; GetProperty is case-sensitive, so every
			// other name must match exactly.
			string name = src.Name == "tips" ? "Tips" : src.Name;
			PropertyInfo dst = typeof(NPCSpawnData).GetProperty(name);
			if (null == dst || !dst.CanWrite || !src.CanRead)
				continue;

			object value = src.GetValue(dbc, null);
			if (null == value)
				continue;

			// Convert.ChangeType throws when a value cannot become the target type, e.g.
			// non-numeric text for an int property.
			dst.SetValue(this, Convert.ChangeType(value, dst.PropertyType), null);
		}

		// Overwrites any copied Open_Door_Num, so it always starts equal to Door_Num.
		Open_Door_Num = Door_Num;
	}
}
