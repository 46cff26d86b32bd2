// Design-table type enums: the values are the ids of the matching Type_* table rows.

public enum Type_Entity
{
    None = 0,
}

public enum Type_Class
{
    None = 0, Dual = 2, Victoria = 3, Gongkign = 4, Eri = 5, Zyden = 6,
}

public enum Type_Artifact_SkillFactor
{
    /// <summary>
    /// Values after NONE are implicit and count up by one, so inserting a member shifts all later
    /// ones; for example Gold is 12 and Weapon_Grade is 24.
    /// </summary>
    NONE = 0, HP, HP_Restore, Shield, MoveSpeed, ReloadTime, AttackPlus, Role_Cri, Role_CriRate, Pet_Cri, Pet_CriRate, Pet_Cooltime,
    Gold, AddScore, AddHeadshotScore, Child_ScorePlus, Bonus_Count, FriendTime, FlareItem, FlareItem_Cooltime, Magnet, Blood,
    SpecialPoint, Char_Level, Weapon_Grade,
}

public enum Type_Artifact_Operator
{
    /// <summary>
    /// The value 3 is unused; PLUS_PER and MINUS_PER are 4 and 5.
    /// </summary>
    PLUS = 1, MINUS = 2, PLUS_PER = 4, MINUS_PER = 5,
}

public enum Type_BossSkill
{
    /// <summary>
    /// Implicit from Melee = 1, so DevilEye is 12 and Weapon_Stab is 14.
    /// </summary>
    Melee = 1, Ranged, Ranged_3WayTarget, Position, Con_Position, Move_Attack, Summon, Clone, Breath, Laser, PoisonDrop, DevilEye, Storm4, Weapon_Stab,
}

public enum Type_ClearCondition
{
    /// <summary>
    /// Counts up from AllKill = 1, so TimeLimit_Failed is 6, Recovery is 10 and RuneCollect02 is
    /// 12.
    /// </summary>
    AllKill = 1, TimeLimit_Complete, KillCount, ScoreLimit, BossKill, TimeLimit_Failed, ClearItem, ClearTarget, Kidnap, Recovery, RuneCollect01, RuneCollect02,
}

public enum Type_ClearItem
{
    GoldenKey = 1, Map, Devil_Sword, CursedNecklace, HolyBone, PowerSeal, SealedLock, SoulBottle,
}

public enum Type_WeaponGrade
{
    /// <summary>
    /// Each Star_n has the value n.
    /// </summary>
    Star_1 = 1, Star_2, Star_3, Star_4, Star_5, Star_6, Star_7, Star_8, Star_9, Star_10,
}

public enum Type_WeaponRank
{
    None = 0, Unique = 3, Legendary = 4,
}

public enum Type_WeaponType
{
    None = 0,
}

public enum Type_ItemType
{
    /// <summary>
    /// Score and ScoreNumber share 23, so they compare equal and cannot both be case labels in one
    /// switch.
    /// </summary>
    Gold = 7, Rune = 15, Score = 23, ScoreNumber = 23, DashAttackUp = 27,   // as Type_Item (UGoldGetEffect reads Item_Type so; 27 = SummonKey, the bubble it turns into a key)
}

public enum Type_EquipItem
{
    FRIEND = 1, FLARE = 6,
}

public enum Type_StoreItemType
{
    FLARE = 3,
}

public enum Type_StageSection
{
    Rift = 16,
}

public enum Type_Stage_Name
{
    kVanHelsing = 4,
}

public enum Type_UnLockType
{
    LockHelp = 1,
}

public enum ItemType
{
    /// <summary>
    /// Counting up from 101 makes RUNE 105.
    /// </summary>
    PERIODCHANGEABILITY = 101, PERMANENTCHANGEABILITY, COSTUME_UNSET, COSTUME_SET, RUNE,
}
