/// <summary>
/// Declares the shared named constants for items, messages, pets, skills, tutorials, notices and
/// other categories, with no logic or state of its own. Nearly every enum ends with Max, which
/// equals the member count only where values run unbroken from zero, as here where Max is 5. Enums
/// with explicit values leave gaps, so in those Max is just one past the last value. Because most
/// members take implicit values, inserting a member mid-list shifts the number of every member
/// after it.
/// </summary>
public enum Type_EventTarget
{
	All, NotNewbie, Newbie, IOS, AOS, Max
}

public enum Type_GameMode
{
	None, Single, Multi, Fever, Max
}

public enum Type_GlobalAbility
{
	None, Attack, Defense, FeverTime, Max
}

public enum Type_Item
{
    /// <summary>
    /// Values run from None at 0 to OopsPoint at 11, so Rune_Lottery is 12 and the rune colours
    /// take 15 to 20; a member inserted earlier renumbers all of these.
    /// </summary>
    None, Character, Pet, Artifact, IngameItem, StoreItem, Account_Ability, Gold, Crystal, Heart, Cash, OopsPoint,		// 서버 재화 아이템.
    Rune_Lottery, Normal_Artifact_Summon, Rare_Artifact_Summon,													// 재화 아이템과 겹치지 않게.
    Rune_Red, Rune_Green, Rune_Blue, Rune_Grey, Rune_Purple, Rune_Gold,											// 룬은 색갈맞춰서 추가.
	Ticket_4Area, Ticket_5Area, ScoreJewel, DropBomb, SpecailBall, Weapon, SummonKey,
	Normal_Weapon_Summon, Rare_Weapon_Summon, Event_Bubble, Max
}

public enum Type_ItemUse
{
	Class_None, FriendHelp, Buff, Flare, Max
}

public enum Type_KakaoMessage
{
    Class_None, SendHeart, ReturnHeart, GiveCrystal, Invite, Boast, Help, AskCrystal, Max
}

public enum Type_Linenotice
{
	None, Score, Character, Pet, Symbol, Wave, PlayTime, Max
}

public enum Type_Lottery
{
	Class_None, RuneBox, Normal_Summon, Rare_Summon, Weapon_Normal_Summon, Weapon_Rare_Summon, Max
}

public enum Type_Message
{
	Class_None,
	GM, System, Invite, 
	/// <summary>
	/// Invite is 3, so 4 has no member before SendHeart at 5.
	/// </summary>
	SendHeart = 5, ReturnHeart, CheckIn, CheckInKeep, GiveCrystal,
    /// <summary>
    /// Review jumps to 22, leaving 10 through 21 without members.
    /// </summary>
    Review = 22, UnlockHelp, CallFriend, Coupon, Recommend,
    /// <summary>
    /// The event block counts up from 100 to EventCharUpgrade at 118.
    /// </summary>
    EventFirstLogin = 100, EventGamePlay, EventInvite, EventBuyHeart, EventBuyCrystal, EventGiveCrystal, EventJoin,
    EventRecallFriend, EventBuyPet, EventArtifactEnchant, EventRelayGame, EventArtifactLottery, EventWeaponEnchant, 
    EventBuyChar, EventWeaponLottery, EventRuneLottery, EventBuyStore, EventPetUpgrade, EventCharUpgrade,
	/// <summary>
	/// Notify is pinned at 300, which makes Max 301 rather than a count.
	/// </summary>
	Notify = 300,
	Max
}

/// <summary>
/// Numbering starts at 1, so the nine texts take 1 to 9, Max is 10 and 0 is not a member.
/// </summary>
public enum Type_MessageCreatorText
{
	CREATOR_TEXT_01 = 1,
	CREATOR_TEXT_02,
	CREATOR_TEXT_03,
	CREATOR_TEXT_04,
	CREATOR_TEXT_05,
	CREATOR_TEXT_06,
	CREATOR_TEXT_07,
	CREATOR_TEXT_08,
	CREATOR_TEXT_09,
	Max,
}

/// <summary>
/// Numbering starts at 1, so the twenty tips take 1 to 20 and Max is 21.
/// </summary>
public enum Type_MessageTipText
{
	TIP_01 = 1,
	TIP_02,
	TIP_03,
	TIP_04,
	TIP_05,
	TIP_06,
	TIP_07,
	TIP_08,
	TIP_09,
	TIP_10,
	TIP_11,
	TIP_12,
	TIP_13,
	TIP_14,
	TIP_15,
	TIP_16,
	TIP_17,
	TIP_18,
	TIP_19,
	TIP_20,
	Max,
}

public enum Type_Mission
{
	None, Kill, Score, Playtime, Fevertime, Wave, Max
}

public enum Type_MonsterGrade
{
	None, Normal, Rare, Legend, Boss, Max
}

public enum Type_MoveType
{
	Class_None, RL_Move, FB_Move, Random_Move, F_Move, Max
}

public enum Type_Notice
{
	Normal, Line, Event, WebUrl, Maintenance, Max
}

public enum Type_NoticeShow
{
	EveryTime, OnceADay, OnlyOne, Max
}

/// <summary>
/// IOS is 1 and AOS is 2 here, while Type_OS has AOS at 1 and IOS at 2 and Type_EventTarget has IOS
/// at 3 and AOS at 4, so an integer cast between these enums lands on a different member.
/// </summary>
public enum Type_NoticeTarget
{
	All, IOS, AOS, Max
}

public enum Type_OS
{
	None, AOS, IOS, Naver, Max
}

public enum Type_Operator
{
	None, Plus, Minus, Multiple, PerPlus, PerMinus, Percent, Max
}

public enum Type_Pet
{
	Class_None, Monkey, Cat, Puppy, Ghost, Witch, Rabbit, Beret, Figure, Koala, WhiteBear, Fox,
	Devil, Angel, Panda, Penguin, Raccoon, Max
}

public enum Type_PetAttackType
{
	None, Melee, Shot, Max
}

public enum Type_PetCondition
{
	None, StageClear, AcquireCharacter, AcquireStar, AcquireArtifact, AcquirePet, AcquireWeapon, Max
}

/// <summary>
/// Each LevelN has the value N, from Level1 at 1 to Level10 at 10, with Max at 11.
/// </summary>
public enum Type_PetLevel
{
	None, Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10, Max
}

public enum Type_PetSkillFactor
{
	None, Make_Item, TargetAttack, Multi_TargetAttack, Turn_TargetAttack, Buff_Demage,
    Circle_AreaAttack, ChildRescue, AllStop, PeneAttack, Slow, Stun, Turn_MoveAttack, Buff_Survive, Twist, Max
}


public enum Type_PetUse
{
	Class_None, Sell, Invite, Event, Max
}

public enum Type_RankingGroup
{
	None, GoldGroup, MasterGroup, LegendGroup, Max
}

public enum Type_SGaugeFilling
{
	None, HeadShot, MonsterKill, HitCount, CharmExpCount, Time_Second, Max
}

public enum Type_Skill
{
	Class_None, StartActive, ConditionAuto, Buff, Debuff, Max
}

public enum Type_SkillFactor
{
	None, Gold, Defense, Score, Hp, Attack, EveryAttack, Stun, Slow,
    AcrossBomb, Pet_GreatTrans, DoorBomb, AlloutAttack, PowerControl,
    Priest_Resurrection, Magnet, SpecialPoint, LineAttack, SpecialPointFull,
    BreathAttack, Clone, Relay, DeathSummon, RapidAttack, DropChance, AllStop,
    /// <summary>
    /// EventCakeCount is set apart at 100 after CharDamage at 29, so 30 to 99 are unused and Max is
    /// 101.
    /// </summary>
    Dazzle, RangeAttack, FenceUP, CharDamage, EventCakeCount = 100, Max
}

public enum Type_SpawnScript
{
	None, NPC_Spawn_Kael, NPC_Spawn_Zaha, NPC_Spawn_ST23, NPC_Spawn_Vanhelsing, NPC_Spawn_Special,
	NPC_Spawn_Mon, NPC_Spawn_Tue, NPC_Spawn_Wed, NPC_Spawn_Thu, NPC_Spawn_Fri, NPC_Spawn_Weekend,
	NPC_Spawn_Victoria, NPC_Spawn_Eri, NPC_Spawn_Zyden, NPC_Spawn_Tutorial, NPC_Spawn_Story, Max
}

public enum Type_StageGrade
{
	None, Low, Middle, High, Max
}

public enum Type_StoreItem
{
    None, Friend_Help, HP_UP, Chance_UP, Special_UP, Magnet, Flare, Max
}

public enum Type_StoreTab
{
    None, Crystal, Gold, Heart, Key, PresentCrystal, Max
}

public enum Type_Tutorial
{
	None, 
    Tuto_Vanhelsing,
	/// <summary>
	/// Tuto_GetItem is fixed at 3, leaving 2 without a member; later entries count on from there,
	/// putting Tuto_Start at 36 and Max at 37.
	/// </summary>
	Tuto_GetItem = 3, Tuto_BubbleItem, Tuto_RuneMark, Tuto_StarMark, Tuto_JewelMark, Tuto_DropHeart, Tuto_Child,
	Tuto_Kael, Tuto_Victoria, Tuto_Zaha, Tuto_Eri, Tuto_Zyden, Tuto_CharInForce, Tuto_Weapon, Tuto_Artifact,
	Intro_EggGhost, Intro_EggGhost02, Intro_Goblin, Intro_DeathAngel, Intro_Franken, Intro_Werwolf,
	Intro_Firewall, Intro_SmallWitch, Intro_Mirra, Intro_Zombie, Intro_FrozenCorpse, Intro_VirginGhost,
	Intro_ChinaGhost, Intro_LittleGoblin, Intro_Shield, Intro_Reaper, Intro_Yeti, Intro_Dracula, 
    Tuto_Start,
	Max
}
