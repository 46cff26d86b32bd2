/*
 * Enumerations for lobby tabs, recall types, enchant slots, weapon rank, tutorial steps, broadcast
 * messages and daily events, with a global alias that lets code name Type_DailyEvent without the
 * DailyEvent prefix.
 */
global using Type_DailyEvent = DailyEvent.Type_DailyEvent;

public enum eCharacterListSelectTab
{
    SELECT_CHARACTER,
    SELECT_PET,
    SELECT_SYMBOL,
    SELECT_WEAPON,
}

public enum eStoreSelectTab
{
    SELECT_RUBY,
    SELECT_GOLD,
    SELECT_HEART,
    SELECT_RUBY_GIFT,
}

public enum eWeaponRecallType
{
    TYPE_SYMBOLRECALL,
    TYPE_ADVANCEDSYMBOLRECALL,
}

public enum eSymbolRecallType
{
    TYPE_SYMBOLRECALL,
    TYPE_ADVANCEDSYMBOLRECALL,
}

public enum eWeaponEnchantSlot
{
    WEAPONENCHANTSLOT_NONE,
    /// <summary>
    /// Alias of WEAPONENCHANTSLOT_NONE with the same value 0, so the slots after it still count 1
    /// to 6.
    /// </summary>
    Weaponenchantslot_none = WEAPONENCHANTSLOT_NONE,
    WEAPONENCHANTSLOT_01,
    WEAPONENCHANTSLOT_02,
    WEAPONENCHANTSLOT_03,
    WEAPONENCHANTSLOT_04,
    WEAPONENCHANTSLOT_05,
    WEAPONENCHANTSLOT_06,
}

// 무기 등급(별)
public enum eWeaponRank
{
    /// <summary>
    /// Explicit values let a star count cast straight to a rank, e.g. 2 gives WEAPONRANK_2STAR.
    /// </summary>
    WEAPONRANK_1STAR = 1,
    WEAPONRANK_2STAR = 2,
}

// 무기 뽑기 가격 (DBC_Lottery_Price ID)
public enum eWeaponRecallReason
{
    REASON_ADVANCE = 9,
    REASON_ADVANCE_USE_TICKET = 10,
}

public enum eStartTutorialState
{
    NONE,
    BALLOON_01,
    BALLOON_02,
    BALLOON_03,
}

public enum eWeaponTutorialState
{
    NONE,
    BALLOON_START,
    BALLOON_WEAPON_BUTTON,
    WEAPON_BUTTON,
    BALLOON_WEAPON,
    WEAPON_ITEM_SELECT,
    WEAPON_ENCHANT_BUTTON_SELECT,
    BALLOON_WEAPON_ENCHANT_DLG,
    WEAPON_STUFF_SLOT_SELECT,
    WEAPON_STUFF_SELECT,
    WEAPON_ENCHANT_SELECT,
    END_TUTORIAL,
}

public enum eCharTutorialState
{
    NONE,
    CHAR_UPGRADE_BUTTON,
    CHAR_UPGRADE,
    RUNE_DLG_OPEN,
    RUNE_RESULT_DLG_CLOSE,
    CLOSE_WND,
}

public enum BroadcastMessageType
{
    /// <summary>
    /// Each value is a separate bit, so types combined with a bitwise OR can still be told apart.
    /// </summary>
    BroadcastMessage_Weapon = 1,
    BroadcastMessage_Weapon_Enchant = 2,
    BroadcastMessage_Artifact_Enchant = 4,
}

public class DailyEvent
{
    // 요일 이벤트 (DBC_Type_DailyEvent ID)
    public enum Type_DailyEvent
    {
        /// <summary>
        /// Values are implicit and count up from NONE at 0, so GoldDay is 1 and RelayDay is 20;
        /// inserting a member shifts every later ID.
        /// </summary>
        NONE,
        GoldDay,
        RuneDay,
        LotteryDay,
        CompositionDay,
        KeyDay,
        PayBackDay,
        UnlimitMagneticDay,
        StageScoreDay,
        TotalScoreDay,
        KillDay,
        BossKillDay,
        PlayCountDay,
        OverHighScoreDay,
        HeartDay,
        FriendShipDay,
        FenceUpItemDay,
        HealthUpItemDay,
        SkillDay,
        EnchantDay,
        RelayDay,
    }
}
