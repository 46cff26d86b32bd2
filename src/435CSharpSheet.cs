/*
 * Declares plain design-table row types. Each class is a set of public fields with no methods,
 * constructors or checks, so an instance holds whatever a caller assigns, and unassigned fields
 * keep the C# defaults: 0, 0.0, and null for strings. Rows refer to one another only through int
 * fields that hold another row's key, and nothing here resolves or verifies those links. Every
 * class except DailyCheck carries an int ID. The only members beyond fields are the ActivityDaily
 * integer constants and the Item.ItemType enum, whose values come from Type_Item.
 */
using UnityEngine;

/// <summary>
/// The two draw counts are independent ints, and no member here keeps DrawMinCount at or below
/// DrawMaxCount.
/// </summary>
public class Acount_AfterFight
{
	public int ID;
	/// <summary>
	/// Spelled Dorp_Id both here and in Drop_AfterFight, so code joining the two tables reads the
	/// same field name on each side.
	/// </summary>
	public int Dorp_Id;
	public int DrawMaxCount;
	public int DrawMinCount;
}
public class ActivityDaily
{
	/// <summary>
	/// Ten consecutive const codes, 0 through 9. Because they are const, each use is replaced by
	/// the literal at compile time. Nothing in the class ties them to ID or to any other field. Two
	/// names, summon_CharCount and upgrade_SymbolCount, use different casing from the rest, and
	/// references must match that casing exactly.
	/// </summary>
	public const int Story_PVE = 0, Infinity_DungeonCount = 1, Challenge_DungeonCount = 2, Upgrade_CharCount = 3, Upgrade_WeaponCount = 4,
		Upgrade_PetCount = 5, Gold_Buy_Count = 6, Summon_WeaponCount = 7, summon_CharCount = 8, upgrade_SymbolCount = 9;
	public int ID;
	public int ActivityPoint;
	public int FinishCount;
	public string name;
	public string descript;
	/// <summary>
	/// The award text is stored raw here and in ActivitySum, and no parsing of it happens in these
	/// classes.
	/// </summary>
	public string award;
}
public class ActivitySum
{
	public int ID;
	public int Need_Activity;
	public string award;
}
public class ArtifactSlot_Price
{
	public int ID;
	public string ArtifactSlot_Name;
	public int Slot_Num;
	public int PriceType;
	public int Price;
	/// <summary>
	/// The script is stored as a string. World uses a differently spelled Conditon_Script for its
	/// own text.
	/// </summary>
	public string Condition_Script;
}
public class Artifact_Enchant
{
	public int ID;
	public int Enchant_Grade;
	/// <summary>
	/// Chance is a plain int, and nothing here relates it to other rows or caps its range.
	/// </summary>
	public int Chance;
	public int Reward_Grade;
	public int PriceType;
	public int Price;
	public string Prefab_Name;
	public int OopsPoint;
	public int Enchant_Exp;
}
public class Artifact_Lottery
{
	public int ID;
	public int Artifact_Lottery_Type;
	public int Artifact_Grade;
	/// <summary>
	/// Each row pairs a lottery type and a grade with an int Chance. Any weighting across rows of
	/// the same Artifact_Lottery_Type is left to callers, since this class only holds the numbers.
	/// </summary>
	public int Chance;
}
public class Attribute_Artifact
{
	public int ID;
	public string Name;
	public string Name_Eng;
	public int Grade;
	/// <summary>
	/// Effects come as two factor/operator/value triples, told apart only by the 01 and 02 suffix.
	/// A row that fills one effect still carries the other triple at 0 unless it is set.
	/// </summary>
	public int Artifact_SkillFactor01;
	public int Oper01;
	public int Skill_Value01;
	public int Artifact_SkillFactor02;
	public int Oper02;
	public int Skill_Value02;
	public int SkillID;
	public int ApplyChar;
	public int ApplyMonster;
	public string Icon;
	/// <summary>
	/// Summons_script and Balloon_script here are distinct from Summons_Script1 and Ballon_Script
	/// below. C# is case-sensitive, so each spelling is its own field.
	/// </summary>
	public string Summons_script;	
	public string Icon_Base;
	public string Balloon_script;
	/// <summary>
	/// These two are double here. The same-named fields on Attribute_Weapon are int, so copying
	/// between the two classes needs an explicit cast.
	/// </summary>
	public double Powerup_PriceType02_Price;
	public double Powerup_Result_ID;
	public string Specialty_Script;
	public string Icon_Name;
	/// <summary>
	/// IsSummon is a string, not a bool, so any true/false test on it means comparing text.
	/// </summary>
	public string IsSummon;
	public string Summons_Script1;
	public string Ballon_Script;
	public int Powerup_Exp;
	public int Attribute_Type;
	public int Powerup_Power;
	public int Powerup_Gold;

}
public class Attribute_Barricade
{
	public int ID;
	public string Name;
	public int Barricade_Factor;
	public int Operator;
	/// <summary>
	/// The operator is an int code, while the value it applies is a double.
	/// </summary>
	public double Factor_Value;
	public string Prefab;
	public string Hit_Sound;
}
public class Attribute_Boss
{
	public int ID;
	public string BossTypeName;
	public string BossName;
	public string Name;
	public int Entity_Type;
	public int MaxHP;
	public int Dmg;
	public string prefab_Name;
	/// <summary>
	/// Held as double. Unity's Vector3 uses float, so using the scale on a transform needs an
	/// explicit cast.
	/// </summary>
	public double prefab_Scale;
	public string Icon_Name;
	public int Atk_Type;
	public int Score;
	public string Death_Effect;
	public string Hit_Sound;
	public int Death_Anitime;
	/// <summary>
	/// Three pattern keys, one per step, kept in separate fields rather than an array.
	/// </summary>
	public int Step01_Pattern;
	public int Step02_Pattern;
	public int Step03_Pattern;
	public int BossTypeCheck;
	public int DropID;
	public int DropCountID;
	public string Death_Sound;
	/// <summary>
	/// There are six sound fields, 01 through 06. Code choosing one by number has to branch to the
	/// matching field.
	/// </summary>
	public string AttackSound01;
	public string AttackSound02;
	public string AttackSound03;
	public string AttackSound04;
	public string AttackSound05;
	public string AttackSound06;
}
public class Attribute_BossPattern
{
	public int ID;
	public string BossName;
	public int PatternID;
	public int PhaseId;
	/// <summary>
	/// Position is a single double, not a vector.
	/// </summary>
	public double Position;
	public double Move_Speed;
	public int Skill;
	public int Move_Time;
}
public class Attribute_BossSkill
{
	public int ID;
	public string Name;
	public int Skill_Type;
	public int Skill_ContinueTime;
	public int Skill_Factor;
	public int Ready_Time;
	/// <summary>
	/// Dmg is double here but int on Attribute_Boss.
	/// </summary>
	public double Dmg;
	public double Dmg_Radius;
	public int Debuff_Skill;
	public double Melee_Distance;
	public int Position_Count;
	public int Ani_Index;
	public int SummonAbility_ID;
	public int SummonAI_ID;
	public int Summon_Boss;
	public string SummonEffect;
	public string Skill_Aura_Effect;
	public string Skill_Ready_Effect;
	public string Skill_Fire_Effect;
	public string Shot_Sound;
	public string End_Sound;
}
public class Attribute_Char
{
	public int ID;
	public int Class;
	public string Name;
	public int WeaponType;
	public string Gethit_Effect;
	public string Fire_Sound;
	public string Gethit_Sound;
	public string Reload_Sound;
	public int Level;
	public int Damage;
	public int Skill_Damage;
	/// <summary>
	/// Spelled HeadShot_Bouns here but HeadShot_Bonus on Attribute_Weapon. Both are double, and
	/// code moving the value between the classes must name each spelling.
	/// </summary>
	public double HeadShot_Bouns;
	/// <summary>
	/// Client_BasicWeapon and BasicWeapon are two separate ints, and nothing keeps them equal.
	/// </summary>
	public int Client_BasicWeapon;
	public int BasicWeapon;
	public int FullLevel_Artifact;
	public int MaxHP;
	public int Matching_PetID;
	public int Matching_SkillID;
	public int PriceType;
	public int Price;
	public int Buy_Char;
	public int Upgrade_Gold;
	public int Upgrade_Diamond;
	public int Upgrade_Point;
	public string Acq_Condition;
	public string Buy_Benefit;
	public string Char_Script;
	public string Weapon_Name;
	public string Weapon_Script;
	public string Prefab_Name;
	public string Icon;
	public int Upgrade_ID;
	public int Special_Skill;
	public int MainTarget_StunChance;
	public int MainTarget_StunTime;
	public int MainTarget_AutoHit_Time;
	public double MainTarget_Synch_Bonus;
	public int SubTarget_MaxCount;
	public double SubTarget_Damage;
	public int SubTarget_StunChance;
	public int SubTarget_StunTime;
	public double SubAttack_Length;
	public string PowerBullet_Start_Effect;
	public string PowerBullet_Effect;
	public string PowerBullet_PrepareSound;
	public string PowerBullet_ShotSound;
	public int Charm_ContinueTime;
	public int MainTarget_Slowtime;
	public int BulletCount;
	public int Geote_StunCount;
	public string Message_Script;
	public string Icon_Name2;
	public string Icon_Name;
	/// <summary>
	/// Four related ints sharing the Victoria_ prefix, each set independently.
	/// </summary>
	public int Victoria_ForceMax;
	public int Victoria_ForceHitUse;
	public int Victoria_ForceTimeUse;
	public int Victoria_Recharge;
	public string Skill_Sound;
	public string Start_Comment;
	/// <summary>
	/// PrerequisiteId, Quality and Fighting also appear on Attribute_Pet with the same types.
	/// Fighting appears on Attribute_Stage and Attribute_Weapon as well.
	/// </summary>
	public int PrerequisiteId;
	public int Quality;
	public int Fighting;
}
public class Attribute_ClearItem
{
	public int ID;
	public string ClearItem_Name;
	public int ClearItem_Type;
	public int Piece_Count;
	public string Icon_Name;
}
public class Attribute_IngameItem
{
	public int ID;
	public string Name;
	public int Item_Type;
	public int SkillID;
	public string Prefab;
	public int Get_Value;
	public string Get_Sound;
	public string Get_Effect;
}
public class Attribute_NPCAI
{
	public int ID;
	public string Name;
	public int Move_Type;
	/// <summary>
	/// Min/max pairs are stored as given. Nothing here orders each minimum below its maximum, and
	/// the speed pair is double while the time pair is int.
	/// </summary>
	public int Move_Time_Min;
	public int Move_Time_Max;
	public int Attack_Prob;
	public int Attack_Cooltime;
	public double Move_Speed_Min;
	public double Move_Speed_Max;
	/// <summary>
	/// The four direction probabilities are independent ints. Nothing here sums or normalises them.
	/// </summary>
	public int Front_Prob;
	public int Back_Prob;
	public int Left_Prob;
	public int Right_Prob;
}
public class Attribute_NPCAbility
{
	public int ID;
	public string Name;
	public string DisplayName;
	public int Entity_Type;
	/// <summary>
	/// Level is double here but int on Attribute_Char and Attribute_Pet.
	/// </summary>
	public double Level;
	public int MaxHP;
	public int Melee_Damage;
	public int Shot_Damage;
	public int Skill01;
	public int Skill_Prob;
	public int SkillCount_Max;
	public int SkillAni_Time;
	public int Atk_Type;
	public int Score;
	public int DropCountID;
	public int DropID;
	public string prefab_Name;
	public double prefab_Scale;
	public string Attack_Effect;
	public string Death_Effect;
	public string Attack_Sound;
	public string Hit_Sound;
	public string Death_Sound;
	public int Charging_Time;
	public string Charging_Effect;
	public int Attack_Contime;
}
public class Attribute_Pet
{
	public int ID;
	public int Class;
	public string Name;
	public int Level;
	public int RunSpeed;
	public int Stamina;
	public int Recovery_Time;
	public int Dmg;
	public double Attack_Range;
	public int Skill_Time;
	/// <summary>
	/// Three skill keys in numbered fields. An unused slot keeps 0 unless it is assigned.
	/// </summary>
	public int SkillID01;
	public int SkillID02;
	public int SkillID03;
	public int GiveType;
	public int PriceType;
	public int Price;
	public int Upgrade_Gold;
	public int Upgrade_Diamond;
	public int Upgrade_Point;
	public string Acq_Condition;
	public string Script_Shot;
	public string Script;
	public string Prefab_Name;
	public string Icon;
	public int Upgrade_ID;
	public string Attack_Effect;
	public string Hit_Effect;
	public string Message_Script1;
	public string Attack_Sound;
	public int Attack_Contime;
	public int AttackType;
	public int Attack_Cooltime;
	public string Message_Script2;
	/// <summary>
	/// A price-change condition group: one condition type, two values, and a replacement price type
	/// and price, all ints.
	/// </summary>
	public int PriceChange_ConditionType;
	public int ConditionValue01;
	public int ConditionValue02;
	public int ChangePriceType;
	public int ChangePrice;
	public int PrerequisiteId;
	public int Quality;
	public int Fighting;
}
public class Attribute_PetSkill
{
	public int ID;
	public string Name;
	public int Level;
	public int Skill_ContinueTime;
	public int Skill_Factor;
	public int Skill_Value;
	public int Dmg;
	public double Dmg_Radius;
	public string Summons_Prefab;
	public string Skill_Aura_Effect;
	public string Skill_Fire_Effect;
	public string Skill_Hit_Effect;
	public string Shot_Sound;
	public string End_Sound;
}
public class Attribute_Rune
{
	public int ID;
	public string Name;
	public string Prefab;
	public int Get_Value;
	public string Get_Sound;
	public string Get_Effect;
	public int Rune_Point;
}
public class Attribute_Skill
{
	public int ID;
	public string Name;
	public string Name_Eng;
	public int Skill_Type;
	/// <summary>
	/// Skill_ContinueTime is double here but int on Attribute_BossSkill and Attribute_PetSkill.
	/// </summary>
	public double Skill_ContinueTime;
	public int Skill_Factor;
	public int SkillEffect_Oper;
	public double SkillEffect_Value;
	public double Cool_Time;
	public string EffectName;
	public int MainTarget_Oper;
	public double MainTarget_Dmg;
	public int SubTarget_Oper;
	public double SubTarget_Dmg;
	public string Summons_Prefab;
	public string Skill_Aura_Effect;
	public string Skill_Start_Effect;
	public string Skill_Main_Effect;
	public string Skill_Hit_Effect;
	public string Shot_Sound;
	public int SummonAbility_ID;
	public int SummonAI_ID;
	public string Skill_Effect_Description;
}
public class Attribute_Stage
{
	public int ID;
	public int WorldID;
	public string StageTitle;
	/// <summary>
	/// Declared int despite the name.
	/// </summary>
	public int StageTableName;
	public int StageGrade;
	public int Map_Level;
	public int Door_Count;
	public int Disable_Fence;
	public int Firewall;
	public int Firewall_Count;
	public int Firewall_Time;
	public int Firewall_Damage;
	public double Firewall_Radius;
	public string Firewall_ReadyEffect;
	public string Firewall_Effect;
	public string Map_Resource;
	public int WorldTicketID;
	public double Limited_Time;
	public int Fury_Time;
	public double ItemSpeed;
	public int Clear_Score;
	public int Damage;
	/// <summary>
	/// Two clear-condition groups of four fields, paired only by the 01 and 02 suffix.
	/// </summary>
	public int ClearCondition01;
	public int ConditionValue01;
	public int ConditionItem01;
	public int ConditionMonster01;
	public int ClearCondition02;
	public int ConditionValue02;
	public int ConditionItem02;
	public int ConditionMonster02;
	public int BossID;
	public int WithBossID;
	public int BossID02;
	public int WithBossID02;
	public int GoldLimit;
	public int OneTime_RewardItemID;
	public int OneTime_RewardGold;
	public int OneTime_RewardCrystal;
	public int RewardClassID;
	public int AlternativeReward;
	public int RuneLimitCount;
	public int GoldRuneLimitCount;
	public int OneTime_RewardWeapon;
	public int MinLootingCount;
	public int MaxLootingCount;
	/// <summary>
	/// Four chance ints, each separate. Nothing here totals them.
	/// </summary>
	public int Legend_Chance;
	public int Unique_Chance;
	public int Extra_Chance;
	public int Normal_Chance;
	public int SummonGold;
	public string MissonScript;
	public string SyonpScript;
	public string FailedScript;
	public int PerfectScore;
	public int Bonus_Count;
	public int Bonus_DropCountID;
	public int Bonus_DropID;
	public double Bonus_ItemSpeed;
	public int GoldCastle_Chance;
	public int GoldCastle_DropCount;
	public int UI_Tutorial;
	public int Check_Stage;
	public int Gold;
	public int Fighting;
	/// <summary>
	/// The relay fields are numbered with an underscore and one digit, unlike the two-digit
	/// suffixes used elsewhere.
	/// </summary>
	public int Relay_1;
	public int Relay_2;
	public int Relay_3;
	public int Relay_4;
}
public class Attribute_StageLock
{
	public int ID;
	public int World;
	public int StageID;
	public int InvitationCount;
	public int ResultStarCount;
	public int PriceType;
	public int Price;
}
public class Attribute_StoreItem
{
	public int ID;
	public string Name;
	public string Name_Eng;
	public int UseType;
	public int SkillID;
	public int Cooltime;
	public int Contime;
	public string Icon;
	public string Script;
	/// <summary>
	/// IOS_Script is a separate string from Script, so each has to be filled on its own.
	/// </summary>
	public string IOS_Script;
	public int ItemID;
	public int Count;
	/// <summary>
	/// Written Price_Type here, while most other classes use PriceType.
	/// </summary>
	public int Price_Type;
	public int Price;
	public string UseSound;
}
public class Attribute_TreasureBox
{
	public int ID;
	public int ItemType;
	public int ItemId;
	public int DropId;
}
public class Attribute_Weapon
{
	public int ID;
	public string NameKOR;
	public int WeaponSort;
	public int WeaponType;
	public int UsageClass;
	public int RankType;
	public string WeaponStart_Effect;
	public string Weapon_Effect;
	public int Grade;
	public int Basic_Damage;
	public int Skill_Damage;
	public int Reload_Time;
	public double HeadShot_Bonus;
	public int BonusAttackType;
	public int BonusAttackValue;
	public int Power_Material_ID;
	public int Powerup_Material_Count;
	public int EnchantPoint;
	public int EnchantSuccessPoint;
	public int Powerup_Probability;
	public int Powerup_PriceType01;
	public int Powerup_PriceType01_Price;
	public int Powerup_PriceType02;
	public int Powerup_PriceType02_Price;
	public int Powerup_Result_ID;
	public string Specialty_Script;
	public string Icon_Name;
	public string IconBG_Name;
	public string Summons_Script1;
	public string Ballon_Script;
	public int Powerup_Exp;
	public int Powerup_Power;
	public int Fighting;
}
public class Attribute_World
{
	public int ID;
	public string NameKOR;
	public string NameENG;
	public int SpawnTableType;
	public int BaseClass;
	public int CashClass;
	public int Weekday;
	/// <summary>
	/// Spelled Conditon_Script, which differs from ArtifactSlot_Price.Condition_Script.
	/// </summary>
	public string Conditon_Script;
}
/// <summary>
/// Attribute_lottery_Diamond and Attribute_lottery_Gold have identical fields but are unrelated
/// types, so one cannot be passed where the other is expected.
/// </summary>
public class Attribute_lottery_Diamond
{
	public int ID;
	public int Attribute_id;
	public int Chance;
}
public class Attribute_lottery_Gold
{
	public int ID;
	public int Attribute_id;
	public int Chance;
}
public class Continuous_Check
{
	/// <summary>
	/// Shares Item_ID, Item_Type and Item_Num with DailyCheck, whose leading key is Day_time
	/// instead.
	/// </summary>
	public int ID;
	public int consecutive_days;
	public int Item_ID;
	public int Item_Type;
	public int Item_Num;
}
public class DailyCheck
{
	/// <summary>
	/// This is the only class in the file without an ID field.
	/// </summary>
	public int Day_time;
	public int Item_ID;
	public int Item_Type;
	public int Item_Num;
}
public class Daily_Present
{
	public int ID;
	public int CardType;
	public int Daily_Count;
	/// <summary>
	/// Three item/count pairs, matched only by their 01–03 suffix.
	/// </summary>
	public int ItemID01;
	public int Count01;
	public int ItemID02;
	public int Count02;
	public int ItemID03;
	public int Count03;
	public string Script;
}
public class Drop_AfterFight
{
	public int ID;
	public int Dorp_Id;
	public int ItemType;
	public int ItemId;
	/// <summary>
	/// DropRate is an int, and nothing here bounds it.
	/// </summary>
	public int DropRate;
}
public class Forbidden_List
{
	public int ID;
	public string FoName;
	public string Sort;
}
public class Friend_List
{
	public int ID;
	public int AccountID;
	public string Profile;
}
public class Gift_Reward
{
	public int ID;
	public string reward;
	/// <summary>
	/// character and type are lowercase ints, unlike most fields in the file.
	/// </summary>
	public int character;
	public int type;
}
public class GuestLogin_Setup
{
	public int ID;
	/// <summary>
	/// Three character/weapon pairs, matched by their suffix.
	/// </summary>
	public int Open_Char01;
	public int Open_Weapon01;
	public int Open_Char02;
	public int Open_Weapon02;
	public int Open_Char03;
	public int Open_Weapon03;
	public int Stage_Max;
	public int GoldCount;
	public int CrystalCount;
	public int Heart;
}
public class Invitation_Reward
{
	public int ID;
	public int Invitation_Count;
	public int ItemID01;
	public int Item_Count01;
	public int ItemID02;
	public int Item_Count02;
	public int ItemID03;
	public int Item_Count03;
}
public class Item
{
	/// <summary>
	/// Each member takes its value from the matching Type_Item member, so casting an ItemType to
	/// int gives that Type_Item value.
	/// </summary>
	public enum ItemType { ARTIFACT = Type_Item.Artifact, GOLD = Type_Item.Gold, RUNE_RED = Type_Item.Rune_Red, RUNE_GREEN = Type_Item.Rune_Green, RUNE_BLUE = Type_Item.Rune_Blue,
		RUNE_GREY = Type_Item.Rune_Grey, RUNE_PURPLE = Type_Item.Rune_Purple, RUNE_GOLD = Type_Item.Rune_Gold, WEAPON = Type_Item.Weapon }
	public int ID;
	/// <summary>
	/// Item_Type is a plain int, not ItemType, so comparing the two requires a cast.
	/// </summary>
	public int Item_Type;
	public string Item_Name;
	public string Item_Type_Eng;
	public int RefID;
	public string Icon2;
	public string Icon;
	public string Prefab_Name;
}
public class Lottery_Price
{
	public int ID;
	public int Lottery_Type;
	public int PriceType;
	public int Price;
}
public class Message_Error
{
	public int ID;
	public string Name;
	public string Context;
}
public class Message_Event
{
	public int ID;
	public int EventType;
	public string LobbyTitleScript;
	public string LobbySubScript;
	public string ResultScriptNormal;
	public string ResultScriptComplete;
	public string GameStartScript;
	public string IconName;
	public string RewardPopupScript;
	public string PopIconName;
	public string WeaponListScript;
	public string ArtifactListScript;
	public string SummonKeyPageScript;
	public string CrystalShopScript;
	public string ContinuePageScript;
}
public class Message_Loading
{
	public int ID;
	public string Script;
}
public class Message_PetComment
{
	public int ID;
	public int PetType;
	public string Ment;
}
public class Message_Tutorial
{
	public int ID;
	public int TutorialType;
	public int MentOder;
	public string Image;
	public string Ment;
}
public class Message_UI
{
	public int ID;
	public int UIType;
	public string Context;
	public string Select01;
	public string Select02;
	public string Select03;
	public string Description;
	public string Title;
}
public class NPC_Looting
{
	public int ID;
	public int World;
	public string PoolCocept;
	public int DropID;
	/// <summary>
	/// Onlyone, BubbleItem and ClearItem are ints, not bools.
	/// </summary>
	public int Onlyone;
	public int BubbleItem;
	public int ClearItem;
	public int ItemID;
	public int Chance;
}
public class NPC_LootingCount
{
	public int ID;
	public int CountID;
	public int Count;
	public int Chance;
}
public class NPC_LootingMark
{
	public int ID;
	public int World;
	public string Concept;
	public string MarkStar_Effect;
	public int MarkStar_DropID;
	public string MarkGold_Effect;
	public int MarkGold_DropID;
	public string MarkRune_Effect;
	public int MarkRune_DropID;
	/// <summary>
	/// ChangeSpeed is an int, unlike the double speeds in the NPC classes.
	/// </summary>
	public int ChangeSpeed;
}
/// <summary>
/// NPC_Spawn_Eri, NPC_Spawn_Fri and NPC_Spawn_Kael share the same leading fields in the same order
/// but have no common base. Code handling all three must treat each type separately.
/// </summary>
public class NPC_Spawn_Eri
{
	public int ID;
	public int WorldID;
	public int StageID;
	public int Spawn_Time;
	public int ApproachID;
	public int SpawnPause;
	public string NameKOR;
	public int NPCAbility_ID;
	public int NPCAI_ID;
	public int BossID;
	public int Attack_Add_Value;
	/// <summary>
	/// Speed_Add_Value is double while the attack and HP add values are int.
	/// </summary>
	public double Speed_Add_Value;
	public int HP_Add_Value;
	public int DropCountID;
	public int DropMarkID;
	public int HalloweenChild;
	public int Door_Num;
	public int Stand_Ani;
	public int Approach_Time;
	public int Knock_Time;
	public int Tutorial_Type;
}
public class NPC_Spawn_Fri
{
	public int ID;
	public int WorldID;
	public int StageID;
	public int Spawn_Time;
	public int ApproachID;
	public int SpawnPause;
	public string NameKOR;
	public int NPCAbility_ID;
	public int NPCAI_ID;
	public int BossID;
	public int Attack_Add_Value;
	public double Speed_Add_Value;
	public int HP_Add_Value;
	public int DropCountID;
	public int DropMarkID;
	public int HalloweenChild;
	public int Door_Num;
	public int Stand_Ani;
	public int Approach_Time;
	public int Knock_Time;
	public int Tutorial_Type;
	/// <summary>
	/// This class adds HP and Attack after the fields it shares with the Eri and Kael spawn rows.
	/// </summary>
	public int HP;
	public int Attack;
}
public class NPC_Spawn_Kael
{
	public int ID;
	public int WorldID;
	public int StageID;
	public int Spawn_Time;
	public int ApproachID;
	public int SpawnPause;
	public string NameKOR;
	public int NPCAbility_ID;
	public int NPCAI_ID;
	public int BossID;
	public int Attack_Add_Value;
	public double Speed_Add_Value;
	public int HP_Add_Value;
	public int DropCountID;
	public int DropMarkID;
	public int HalloweenChild;
	public int Door_Num;
	public int Stand_Ani;
	public int Approach_Time;
	public int Knock_Time;
	public int Tutorial_Type;
}
