-- Design database: one CREATE TABLE per [Table] class (columns as the class declares them), then the rows the game reads.
-- example/DesignDatabase.Build runs this script into the SQLite bytes of the "DesignData" asset.
CREATE TABLE "Type_RankingGroup" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Attribute_Char" ("ID" integer primary key not null, "Class" integer default 0, "Name" varchar default '', "WeaponType" integer default 0, "Gethit_Effect" varchar default '', "Fire_Sound" varchar default '', "Gethit_Sound" varchar default '', "Reload_Sound" varchar default '', "Level" integer default 0, "Damage" integer default 0, "Skill_Damage" integer default 0, "HeadShot_Bouns" float default 0, "Client_BasicWeapon" integer default 0, "BasicWeapon" integer default 0, "FullLevel_Artifact" integer default 0, "MaxHP" integer default 0, "Matching_PetID" integer default 0, "Matching_SkillID" integer default 0, "PriceType" integer default 0, "Price" integer default 0, "Buy_Char" integer default 0, "Upgrade_Gold" integer default 0, "Upgrade_Diamond" integer default 0, "Upgrade_Point" integer default 0, "Acq_Condition" varchar default '', "Buy_Benefit" varchar default '', "Char_Script" varchar default '', "Weapon_Name" varchar default '', "Weapon_Script" varchar default '', "Prefab_Name" varchar default '', "Icon" varchar default '', "Upgrade_ID" integer default 0, "Special_Skill" integer default 0, "MainTarget_StunChance" integer default 0, "MainTarget_StunTime" integer default 0, "MainTarget_AutoHit_Time" integer default 0, "MainTarget_Synch_Bonus" float default 0, "SubTarget_MaxCount" integer default 0, "SubTarget_Damage" float default 0, "SubTarget_StunChance" integer default 0, "SubTarget_StunTime" integer default 0, "SubAttack_Length" float default 0, "PowerBullet_Start_Effect" varchar default '', "PowerBullet_Effect" varchar default '', "PowerBullet_PrepareSound" varchar default '', "PowerBullet_ShotSound" varchar default '', "Charm_ContinueTime" integer default 0, "MainTarget_Slowtime" integer default 0, "BulletCount" integer default 0, "Geote_StunCount" integer default 0, "Message_Script" varchar default '', "Icon_Name2" varchar default '', "Icon_Name" varchar default '', "Victoria_ForceMax" integer default 0, "Victoria_ForceHitUse" integer default 0, "Victoria_ForceTimeUse" integer default 0, "Victoria_Recharge" integer default 0, "Skill_Sound" varchar default '', "Start_Comment" varchar default '', "PrerequisiteId" integer default 0, "Quality" integer default 0, "Fighting" integer default 0);
CREATE TABLE "Attribute_Pet" ("ID" integer primary key not null, "Class" integer default 0, "Name" varchar default '', "Level" integer default 0, "RunSpeed" integer default 0, "Stamina" integer default 0, "Recovery_Time" integer default 0, "Dmg" integer default 0, "Attack_Range" float default 0, "Skill_Time" integer default 0, "SkillID01" integer default 0, "SkillID02" integer default 0, "SkillID03" integer default 0, "GiveType" integer default 0, "PriceType" integer default 0, "Price" integer default 0, "Upgrade_Gold" integer default 0, "Upgrade_Diamond" integer default 0, "Upgrade_Point" integer default 0, "Acq_Condition" varchar default '', "Script_Shot" varchar default '', "Script" varchar default '', "Prefab_Name" varchar default '', "Icon" varchar default '', "Upgrade_ID" integer default 0, "Attack_Effect" varchar default '', "Hit_Effect" varchar default '', "Message_Script1" varchar default '', "Attack_Sound" varchar default '', "Attack_Contime" integer default 0, "AttackType" integer default 0, "Attack_Cooltime" integer default 0, "Message_Script2" varchar default '', "PriceChange_ConditionType" integer default 0, "ConditionValue01" integer default 0, "ConditionValue02" integer default 0, "ChangePriceType" integer default 0, "ChangePrice" integer default 0, "PrerequisiteId" integer default 0, "Quality" integer default 0, "Fighting" integer default 0);
CREATE TABLE "Daily_Present" ("ID" integer primary key not null, "CardType" integer default 0, "Daily_Count" integer default 0, "ItemID01" integer default 0, "Count01" integer default 0, "ItemID02" integer default 0, "Count02" integer default 0, "ItemID03" integer default 0, "Count03" integer default 0, "Script" varchar default '');
CREATE TABLE "Attribute_PetSkill" ("ID" integer primary key not null, "Name" varchar default '', "Level" integer default 0, "Skill_ContinueTime" integer default 0, "Skill_Factor" integer default 0, "Skill_Value" integer default 0, "Dmg" integer default 0, "Dmg_Radius" float default 0, "Summons_Prefab" varchar default '', "Skill_Aura_Effect" varchar default '', "Skill_Fire_Effect" varchar default '', "Skill_Hit_Effect" varchar default '', "Shot_Sound" varchar default '', "End_Sound" varchar default '');
CREATE TABLE "DailyCheck" ("Day_time" integer primary key not null, "Item_ID" integer default 0, "Item_Type" integer default 0, "Item_Num" integer default 0);
CREATE TABLE "Message_Loading" ("ID" integer primary key not null, "Script" varchar default '');
CREATE TABLE "NPC_LootingCount" ("ID" integer primary key not null, "CountID" integer default 0, "Count" integer default 0, "Chance" integer default 0);
CREATE TABLE "Type_Pet" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '', "OrderNum" integer default 0);
CREATE TABLE "NPC_Spawn_Eri" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0);
CREATE TABLE "Message_PetComment" ("ID" integer primary key not null, "PetType" integer default 0, "Ment" varchar default '');
CREATE TABLE "Attribute_Barricade" ("ID" integer primary key not null, "Name" varchar default '', "Barricade_Factor" integer default 0, "Operator" integer default 0, "Factor_Value" float default 0, "Prefab" varchar default '', "Hit_Sound" varchar default '');
CREATE TABLE "NPC_LootingMark" ("ID" integer primary key not null, "World" integer default 0, "Concept" varchar default '', "MarkStar_Effect" varchar default '', "MarkStar_DropID" integer default 0, "MarkGold_Effect" varchar default '', "MarkGold_DropID" integer default 0, "MarkRune_Effect" varchar default '', "MarkRune_DropID" integer default 0, "ChangeSpeed" integer default 0);
CREATE TABLE "Attribute_World" ("ID" integer primary key not null, "NameKOR" varchar default '', "NameENG" varchar default '', "SpawnTableType" integer default 0, "BaseClass" integer default 0, "CashClass" integer default 0, "Weekday" integer default 0, "Conditon_Script" varchar default '');
CREATE TABLE "Type_Weapon" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Acount_AfterFight" ("ID" integer primary key not null, "Dorp_Id" integer default 0, "DrawMaxCount" integer default 0, "DrawMinCount" integer default 0);
CREATE TABLE "Type_WeaponRank" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Attribute_Rune" ("ID" integer primary key not null, "Name" varchar default '', "Prefab" varchar default '', "Get_Value" varchar default '', "Get_Sound" varchar default '', "Get_Effect" varchar default '', "Rune_Point" integer default 0);
CREATE TABLE "NPC_Looting" ("ID" integer primary key not null, "World" integer default 0, "PoolCocept" varchar default '', "DropID" integer default 0, "Onlyone" integer default 0, "BubbleItem" integer default 0, "ClearItem" integer default 0, "ItemID" integer default 0, "Chance" integer default 0);
CREATE TABLE "NewTask_Substep" ("ID" integer primary key not null, "Type" integer default 0, "Image" varchar default '', "Ment" varchar default '');
CREATE TABLE "Type_WeaponSpecialtyType" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Attribute_BossPattern" ("ID" integer primary key not null, "BossName" varchar default '', "PatternID" integer default 0, "PhaseId" integer default 0, "Position" float default 0, "Move_Speed" float default 0, "Skill" integer default 0, "Move_Time" integer default 0);
CREATE TABLE "Message_Event" ("ID" integer primary key not null, "EventType" integer default 0, "LobbyTitleScript" varchar default '', "LobbySubScript" varchar default '', "ResultScriptNormal" varchar default '', "ResultScriptComplete" varchar default '', "GameStartScript" varchar default '', "IconName" varchar default '', "RewardPopupScript" varchar default '', "PopIconName" varchar default '', "WeaponListScript" varchar default '', "ArtifactListScript" varchar default '', "SummonKeyPageScript" varchar default '', "CrystalShopScript" varchar default '', "ContinuePageScript" varchar default '');
CREATE TABLE "NPC_Spawn_Wed" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0, "HP" integer default 0, "Attack" integer default 0);
CREATE TABLE "Type_WeaponGrade" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Message_Error" ("ID" integer primary key not null, "Name" varchar default '', "Context" varchar default '');
CREATE TABLE "Continuous_Check" ("ID" integer primary key not null, "consecutive_days" integer default 0, "Item_ID" integer default 0, "Item_Type" integer default 0, "Item_Num" integer default 0);
CREATE TABLE "Type_MessageTipText" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '', "Title" varchar default '', "Text" varchar default '', "Description" varchar default '');
CREATE TABLE "Type_MessageCreatorText" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '', "Text" varchar default '', "Description" varchar default '');
CREATE TABLE "Type_Message" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_Lottery" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_DailyLimit" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_ClearItem" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_Atksytle" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_Artifact_SkillFactor" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Ranking_Reward" ("ID" integer primary key not null, "Rank_Min" integer default 0, "Rank_Max" integer default 0, "reward" varchar default '', "RankingGroup" integer default 0, "RewardCount" integer default 0, "Rank_Reward" integer default 0);
CREATE TABLE "Present_List" ("ID" integer primary key not null, "Name" varchar default '', "BonusCount" integer default 0, "Inapp_PaymentID" integer default 0, "Inapp_PaymentID_Apple" integer default 0, "Event" integer default 0, "Icon" varchar default '');
CREATE TABLE "NPC_Spawn_Kael" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0);
CREATE TABLE "Message_Tutorial" ("ID" integer primary key not null, "TutorialType" integer default 0, "MentOder" integer default 0, "Image" varchar default '', "Ment" varchar default '');
CREATE TABLE "Message_KaKao" ("ID" integer primary key not null, "TemplateID" integer default 0, "Name" varchar default '', "KakaoMessageType" integer default 0, "Context" varchar default '', "Value01" varchar default '', "Value02" varchar default '', "Value03" varchar default '');
CREATE TABLE "Type_ClearCondition" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '', "Script" varchar default '');
CREATE TABLE "NPC_Spawn_Tue" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0, "HP" integer default 0, "Attack" integer default 0);
CREATE TABLE "Invitation_Reward" ("ID" integer primary key not null, "Invitation_Count" integer default 0, "ItemID01" integer default 0, "Item_Count01" integer default 0, "ItemID02" integer default 0, "Item_Count02" integer default 0, "ItemID03" integer default 0, "Item_Count03" integer default 0);
CREATE TABLE "Item" ("ID" integer primary key not null, "Item_Type" integer default 0, "Item_Name" varchar default '', "Item_Type_Eng" varchar default '', "RefID" integer default 0, "Icon2" varchar default '', "Icon" varchar default '', "Prefab_Name" varchar default '');
CREATE TABLE "Lottery_Price" ("ID" integer primary key not null, "Lottery_Type" integer default 0, "PriceType" integer default 0, "Price" integer default 0);
CREATE TABLE "NPC_Spawn_Victoria" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0);
CREATE TABLE "NPC_Spawn_Tutorial" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0);
CREATE TABLE "Type_CharLevel" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_Cash" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "NPC_Spawn_Vanhelsing" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0);
CREATE TABLE "Type_Class" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '', "OrderNum" integer default 0, "WeaponType" varchar default '', "BarColor_Red" integer default 0, "BarColor_Green" integer default 0, "BarColor_Blue" integer default 0);
CREATE TABLE "Type_Linenotice" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "NPC_Spawn_Fri" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0, "HP" integer default 0, "Attack" integer default 0);
CREATE TABLE "Type_Item" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_Skill" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_KakaoMessage" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_SpawnScript" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_SkillFactor" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_StageGrade" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_ItemUse" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "TreasureBox_DropItems" ("ID" integer primary key not null, "Award_Stars" varchar default '', "Awards" varchar default '');
CREATE TABLE "Weapon_lottery_Diamond" ("ID" integer primary key not null, "Weapon_id" integer default 0, "Chance" integer default 0);
CREATE TABLE "Store_List" ("ID" integer primary key not null, "Name" varchar default '', "OS" integer default 0, "Tab" integer default 0, "ProductID" varchar default '', "RateDiscount" varchar default '', "ItemID01" integer default 0, "Count01" integer default 0, "ItemID02" integer default 0, "Count02" integer default 0, "ItemID03" integer default 0, "Count03" integer default 0, "Price_Type" integer default 0, "Price" float default 0, "Icon" varchar default '', "SurpriseFlag" integer default 0, "OnlyoneFlag" integer default 0, "Enable" integer default 0);
CREATE TABLE "ThanksGiving_EventReward" ("ID" integer primary key not null, "EventCake_Count" integer default 0, "Reward_Item" integer default 0, "Reward_Count" integer default 0);
CREATE TABLE "NPC_Spawn_Zaha" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0);
CREATE TABLE "Type_Operator" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "ArtifactSlot_Price" ("ID" integer primary key not null, "ArtifactSlot_Name" varchar default '', "Slot_Num" integer default 0, "PriceType" integer default 0, "Price" integer default 0, "Condition_Script" varchar default '');
CREATE TABLE "Type_NoticeShow" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_BossSkillFactor" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_BarricadeFactor" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Attribute_Boss" ("ID" integer primary key not null, "BossTypeName" varchar default '', "BossName" varchar default '', "Name" varchar default '', "Entity_Type" integer default 0, "MaxHP" integer default 0, "Dmg" integer default 0, "prefab_Name" varchar default '', "prefab_Scale" float default 0, "Icon_Name" varchar default '', "Atk_Type" integer default 0, "Score" integer default 0, "Death_Effect" varchar default '', "Hit_Sound" varchar default '', "Death_Anitime" integer default 0, "Step01_Pattern" integer default 0, "Step02_Pattern" integer default 0, "Step03_Pattern" integer default 0, "BossTypeCheck" integer default 0, "DropID" integer default 0, "DropCountID" integer default 0, "Death_Sound" varchar default '', "AttackSound01" varchar default '', "AttackSound02" varchar default '', "AttackSound03" varchar default '', "AttackSound04" varchar default '', "AttackSound05" varchar default '', "AttackSound06" varchar default '');
CREATE TABLE "NPC_Spawn_Weekend" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0, "HP" integer default 0, "Attack" integer default 0);
CREATE TABLE "Type_Card" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "NPC_Spawn_Zyden" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0);
CREATE TABLE "Type_OS" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_NoticeTarget" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_BossSkill" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_DailyEvent" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '', "Script" varchar default '');
CREATE TABLE "NPC_Spawn_Special" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0, "HP" integer default 0, "Attack" integer default 0);
CREATE TABLE "Type_EventApp" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_EventTarget" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "NPC_Spawn_Mon" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0, "HP" integer default 0, "Attack" integer default 0);
CREATE TABLE "NPC_Spawn_Story" ("BossID1" float default 0, "ClearCondition02" float default 0, "ConditionItem02" float default 0, "ConditionMonster01" float default 0, "ConditionMonster02" float default 0, "ConditionValue02" float default 0, "ID" integer primary key not null, "WithBossID" float default 0, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0, "HP" integer default 0, "Attack" integer default 0, "Weithertips" integer default 0, "tips" varchar default '');
CREATE TABLE "Type_Entity" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_GameMode" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "NPC_Spawn_Thu" ("ID" integer primary key not null, "WorldID" integer default 0, "StageID" integer default 0, "Spawn_Time" integer default 0, "ApproachID" integer default 0, "SpawnPause" integer default 0, "NameKOR" varchar default '', "NPCAbility_ID" integer default 0, "NPCAI_ID" integer default 0, "BossID" integer default 0, "Attack_Add_Value" integer default 0, "Speed_Add_Value" float default 0, "HP_Add_Value" integer default 0, "DropCountID" integer default 0, "DropMarkID" integer default 0, "HalloweenChild" integer default 0, "Door_Num" integer default 0, "Stand_Ani" integer default 0, "Approach_Time" integer default 0, "Knock_Time" integer default 0, "Tutorial_Type" integer default 0, "HP" integer default 0, "Attack" integer default 0);
CREATE TABLE "Type_GlobalAbility" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_EventReward" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "NewTask_Groups" ("ID" integer primary key not null, "Type" integer default 0, "Context" varchar default '', "Description" varchar default '');
CREATE TABLE "ActivitySum" ("ID" integer primary key not null, "Need_Activity" integer default 0, "award" varchar default '');
CREATE TABLE "Type_StoreItem" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Attribute_StoreItem" ("ID" integer primary key not null, "Name" varchar default '', "Name_Eng" varchar default '', "UseType" integer default 0, "SkillID" integer default 0, "Cooltime" integer default 0, "Contime" integer default 0, "Icon" varchar default '', "Script" varchar default '', "IOS_Script" varchar default '', "ItemID" integer default 0, "Count" integer default 0, "Price_Type" integer default 0, "Price" integer default 0, "UseSound" varchar default '');
CREATE TABLE "Type_Weekday" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Gift_Reward" ("ID" integer primary key not null, "reward" varchar default '', "character" integer default 0, "type" integer default 0);
CREATE TABLE "Type_WeaponType" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "ActivityDaily" ("ID" integer primary key not null, "ActivityPoint" integer default 0, "FinishCount" integer default 0, "name" varchar default '', "descript" varchar default '', "award" varchar default '');
CREATE TABLE "Message_UI" ("ID" integer primary key not null, "UIType" integer default 0, "Context" varchar default '', "Select01" varchar default '', "Select02" varchar default '', "Select03" varchar default '', "Description" varchar default '', "Title" varchar default '');
CREATE TABLE "Type_Notice" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_Mission" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_MoveType" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Attribute_lottery_Gold" ("ID" integer primary key not null, "Attribute_id" integer default 0, "Chance" integer default 0);
CREATE TABLE "Attribute_Artifact" ("ID" integer primary key not null, "Name" varchar default '', "Name_Eng" varchar default '', "Grade" integer default 0, "Artifact_SkillFactor01" integer default 0, "Oper01" integer default 0, "Skill_Value01" integer default 0, "Artifact_SkillFactor02" integer default 0, "Oper02" integer default 0, "Skill_Value02" integer default 0, "SkillID" integer default 0, "ApplyChar" integer default 0, "ApplyMonster" integer default 0, "Icon" varchar default '', "Summons_script" varchar default '', "Icon_Base" varchar default '', "Balloon_script" varchar default '', "Powerup_PriceType02_Price" float default 0, "Powerup_Result_ID" float default 0, "Specialty_Script" varchar default '', "Icon_Name" varchar default '', "IsSummon" varchar default '', "Summons_Script1" varchar default '', "Ballon_Script" varchar default '', "Powerup_Exp" integer default 0, "Attribute_Type" integer default 0, "Powerup_Power" integer default 0, "Powerup_Gold" integer default 0, "ArtifactSort" float default 0, "RankType" float default 0, "Powerup_Sale" float default 0);
CREATE TABLE "Friend_List" ("ID" integer primary key not null, "AccountID" varchar default '', "Profile" varchar default '');
CREATE TABLE "Attribute_StageLock" ("ID" integer primary key not null, "World" integer default 0, "StageID" integer default 0, "InvitationCount" integer default 0, "ResultStarCount" integer default 0, "PriceType" integer default 0, "Price" integer default 0);
CREATE TABLE "Type_MonsterGrade" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Attribute_Skill" ("ID" integer primary key not null, "Name" varchar default '', "Name_Eng" varchar default '', "Skill_Type" integer default 0, "Skill_ContinueTime" float default 0, "Skill_Factor" integer default 0, "SkillEffect_Oper" integer default 0, "SkillEffect_Value" float default 0, "Cool_Time" float default 0, "EffectName" varchar default '', "MainTarget_Oper" integer default 0, "MainTarget_Dmg" float default 0, "SubTarget_Oper" integer default 0, "SubTarget_Dmg" float default 0, "Summons_Prefab" varchar default '', "Skill_Aura_Effect" varchar default '', "Skill_Start_Effect" varchar default '', "Skill_Main_Effect" varchar default '', "Skill_Hit_Effect" varchar default '', "Shot_Sound" varchar default '', "SummonAbility_ID" integer default 0, "SummonAI_ID" integer default 0, "Skill_Effect_Description" varchar default '');
CREATE TABLE "Forbidden_List" ("ID" integer primary key not null, "FoName" varchar default '', "Sort" varchar default '');
CREATE TABLE "Drop_AfterFight" ("ID" integer primary key not null, "Dorp_Id" integer default 0, "ItemType" integer default 0, "ItemId" integer default 0, "DropRate" integer default 0);
CREATE TABLE "Type_Artifact" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Attribute_lottery_Diamond" ("ID" integer primary key not null, "Attribute_id" integer default 0, "Chance" integer default 0);
CREATE TABLE "Weapon_lottery_Gold" ("ID" integer primary key not null, "Weapon_id" integer default 0, "Chance" integer default 0);
CREATE TABLE "Type_ArtifactGrade" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Attribute_Stage" ("ID" integer primary key not null, "WorldID" integer default 0, "StageTitle" varchar default '', "StageTableName" integer default 0, "StageGrade" integer default 0, "Map_Level" integer default 0, "Door_Count" integer default 0, "Disable_Fence" integer default 0, "Firewall" integer default 0, "Firewall_Count" integer default 0, "Firewall_Time" integer default 0, "Firewall_Damage" integer default 0, "Firewall_Radius" float default 0, "Firewall_ReadyEffect" varchar default '', "Firewall_Effect" varchar default '', "Map_Resource" varchar default '', "WorldTicketID" integer default 0, "Limited_Time" float default 0, "Fury_Time" integer default 0, "ItemSpeed" float default 0, "Clear_Score" integer default 0, "Damage" integer default 0, "ClearCondition01" integer default 0, "ConditionValue01" integer default 0, "ConditionItem01" integer default 0, "ConditionMonster01" integer default 0, "ClearCondition02" integer default 0, "ConditionValue02" integer default 0, "ConditionItem02" integer default 0, "ConditionMonster02" integer default 0, "BossID" integer default 0, "WithBossID" integer default 0, "BossID02" integer default 0, "WithBossID02" integer default 0, "GoldLimit" integer default 0, "OneTime_RewardItemID" integer default 0, "OneTime_RewardGold" integer default 0, "OneTime_RewardCrystal" integer default 0, "RewardClassID" integer default 0, "AlternativeReward" integer default 0, "RuneLimitCount" integer default 0, "GoldRuneLimitCount" integer default 0, "OneTime_RewardWeapon" integer default 0, "MinLootingCount" integer default 0, "MaxLootingCount" integer default 0, "Legend_Chance" integer default 0, "Unique_Chance" integer default 0, "Extra_Chance" integer default 0, "Normal_Chance" integer default 0, "SummonGold" integer default 0, "MissonScript" varchar default '', "SyonpScript" varchar default '', "FailedScript" varchar default '', "PerfectScore" integer default 0, "Bonus_Count" integer default 0, "Bonus_DropCountID" integer default 0, "Bonus_DropID" integer default 0, "Bonus_ItemSpeed" float default 0, "GoldCastle_Chance" integer default 0, "GoldCastle_DropCount" integer default 0, "UI_Tutorial" integer default 0, "Check_Stage" integer default 0, "Gold" integer default 0, "Fighting" integer default 0, "Relay_1" integer default 0, "Relay_2" integer default 0, "Relay_3" integer default 0, "Relay_4" integer default 0);
CREATE TABLE "StoreEvent_List" ("ID" integer primary key not null, "StoreID" integer default 0, "ItemID01" integer default 0, "Count01" integer default 0, "ItemID02" integer default 0, "Count02" integer default 0, "ItemID03" integer default 0, "Count03" integer default 0, "ItemID04" integer default 0, "Count04" integer default 0, "Price_ItemID" integer default 0, "Price" integer default 0, "Event" integer default 0, "StartDate" integer default 0, "EndDate" integer default 0, "Always" integer default 0, "WeekDay" integer default 0);
CREATE TABLE "Attribute_NPCAbility" ("ID" integer primary key not null, "Name" varchar default '', "DisplayName" varchar default '', "Entity_Type" integer default 0, "Level" float default 0, "MaxHP" integer default 0, "Melee_Damage" integer default 0, "Shot_Damage" integer default 0, "Skill01" integer default 0, "Skill_Prob" integer default 0, "SkillCount_Max" integer default 0, "SkillAni_Time" integer default 0, "Atk_Type" integer default 0, "Score" integer default 0, "DropCountID" integer default 0, "DropID" integer default 0, "prefab_Name" varchar default '', "prefab_Scale" float default 0, "Attack_Effect" varchar default '', "Death_Effect" varchar default '', "Attack_Sound" varchar default '', "Hit_Sound" varchar default '', "Death_Sound" varchar default '', "Charging_Time" integer default 0, "Charging_Effect" varchar default '', "Attack_Contime" integer default 0);
CREATE TABLE "Attribute_Weapon" ("ID" integer primary key not null, "NameKOR" varchar default '', "WeaponSort" integer default 0, "WeaponType" integer default 0, "UsageClass" integer default 0, "RankType" integer default 0, "WeaponStart_Effect" varchar default '', "Weapon_Effect" varchar default '', "Grade" integer default 0, "Basic_Damage" integer default 0, "Skill_Damage" integer default 0, "Reload_Time" integer default 0, "HeadShot_Bonus" float default 0, "BonusAttackType" integer default 0, "BonusAttackValue" integer default 0, "Power_Material_ID" integer default 0, "Powerup_Material_Count" integer default 0, "EnchantPoint" integer default 0, "EnchantSuccessPoint" integer default 0, "Powerup_Probability" integer default 0, "Powerup_PriceType01" integer default 0, "Powerup_PriceType01_Price" integer default 0, "Powerup_PriceType02" integer default 0, "Powerup_PriceType02_Price" integer default 0, "Powerup_Result_ID" integer default 0, "Specialty_Script" varchar default '', "Icon_Name" varchar default '', "IconBG_Name" varchar default '', "Summons_Script1" varchar default '', "Ballon_Script" varchar default '', "Powerup_Exp" integer default 0, "Powerup_Power" integer default 0, "Fighting" integer default 0, "Powerup_Sale" float default 0);
CREATE TABLE "Attribute_NPCAI" ("ID" integer primary key not null, "Name" varchar default '', "Move_Type" integer default 0, "Move_Time_Min" integer default 0, "Move_Time_Max" integer default 0, "Attack_Prob" integer default 0, "Attack_Cooltime" integer default 0, "Move_Speed_Min" float default 0, "Move_Speed_Max" float default 0, "Front_Prob" integer default 0, "Back_Prob" integer default 0, "Left_Prob" integer default 0, "Right_Prob" integer default 0);
CREATE TABLE "Attribute_IngameItem" ("ID" integer primary key not null, "Name" varchar default '', "Item_Type" integer default 0, "SkillID" integer default 0, "Prefab" varchar default '', "Get_Value" integer default 0, "Get_Sound" varchar default '', "Get_Effect" varchar default '');
CREATE TABLE "Type_Tutorial" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '', "Tutorial_Script" varchar default '');
CREATE TABLE "Attribute_BossSkill" ("ID" integer primary key not null, "Name" varchar default '', "Skill_Type" integer default 0, "Skill_ContinueTime" integer default 0, "Skill_Factor" integer default 0, "Ready_Time" integer default 0, "Dmg" float default 0, "Dmg_Radius" float default 0, "Debuff_Skill" integer default 0, "Melee_Distance" float default 0, "Position_Count" integer default 0, "Ani_Index" integer default 0, "SummonAbility_ID" integer default 0, "SummonAI_ID" integer default 0, "Summon_Boss" integer default 0, "SummonEffect" varchar default '', "Skill_Aura_Effect" varchar default '', "Skill_Ready_Effect" varchar default '', "Skill_Fire_Effect" varchar default '', "Shot_Sound" varchar default '', "End_Sound" varchar default '');
CREATE TABLE "Attribute_TreasureBox" ("ID" integer primary key not null, "ItemType" integer default 0, "ItemId" integer default 0, "DropId" integer default 0);
CREATE TABLE "Artifact_Lottery" ("ID" integer primary key not null, "Artifact_Lottery_Type" integer default 0, "Artifact_Grade" integer default 0, "Chance" integer default 0);
CREATE TABLE "Attribute_ClearItem" ("ID" integer primary key not null, "ClearItem_Name" varchar default '', "ClearItem_Type" integer default 0, "Piece_Count" integer default 0, "Icon_Name" varchar default '');
CREATE TABLE "Artifact_Enchant" ("ID" integer primary key not null, "Enchant_Grade" integer default 0, "Chance" integer default 0, "Reward_Grade" integer default 0, "PriceType" integer default 0, "Price" integer default 0, "Prefab_Name" varchar default '', "OopsPoint" integer default 0, "Enchant_Exp" integer default 0);
CREATE TABLE "Type_StoreTab" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '');
CREATE TABLE "Type_UIText" ("ID" integer primary key not null, "Name" varchar default '', "Name_Ref" varchar default '', "Text" varchar default '', "Description" varchar default '');

-- UI texts (Type_UIText values the screens name)
INSERT INTO "Type_UIText" ("ID", "Name", "Name_Ref", "Text") VALUES
(1001, 'CONTRACT_TITLE_01', 'CONTRACT_TITLE_01', 'Contract title 01'),
(1006, 'CONTRACT_05', 'CONTRACT_05', 'Contract 05'),
(1007, 'CONTRACT_06', 'CONTRACT_06', 'Contract 06'),
(1009, 'CONTRACT_POPUP_02', 'CONTRACT_POPUP_02', 'Contract popup 02'),
(1108, 'TITLE_08', 'TITLE_08', 'Title 08'),
(1401, 'ATTENDANCE_TITLE_01', 'ATTENDANCE_TITLE_01', 'Attendance title 01'),
(1403, 'ATTENDANCE_CARDTITLE_01', 'ATTENDANCE_CARDTITLE_01', 'Attendance cardtitle 01'),
(1404, 'ATTENDANCE_CARDTITLE_02', 'ATTENDANCE_CARDTITLE_02', 'Attendance cardtitle 02'),
(1407, 'ATTENDANCE_CARD_BUTTON', 'ATTENDANCE_CARD_BUTTON', 'Attendance card button'),
(1505, 'LOBBY_05', 'LOBBY_05', 'Lobby 05'),
(1507, 'LOBBY_07', 'LOBBY_07', 'Lobby 07'),
(1511, 'LOBBY_11', 'LOBBY_11', 'Lobby 11'),
(1512, 'LOBBY_12', 'LOBBY_12', 'Lobby 12'),
(1514, 'LOBBY_14', 'LOBBY_14', 'Lobby 14'),
(1516, 'LOBBY_16', 'LOBBY_16', 'Lobby 16'),
(1517, 'LOBBY_17', 'LOBBY_17', 'Lobby 17'),
(1601, 'GOLD_TITLE_01', 'GOLD_TITLE_01', 'Gold title 01'),
(1603, 'GOLD_BUTTON_01', 'GOLD_BUTTON_01', 'Gold button 01'),
(1608, 'GOLD_TEXT_04', 'GOLD_TEXT_04', 'Gold text 04 {0}'),
(1701, 'CRYSTAL_TITLE_01', 'CRYSTAL_TITLE_01', 'Crystal title 01'),
(1703, 'CRYSTAL_BUTTON_02', 'CRYSTAL_BUTTON_02', 'Crystal button 02'),
(1704, 'CRYSTAL_BUTTON_03', 'CRYSTAL_BUTTON_03', 'Crystal button 03'),
(1708, 'CRYSTAL_TEXT_02', 'CRYSTAL_TEXT_02', 'Crystal text 02 {0}'),
(1803, 'HEART_BUTTON_02', 'HEART_BUTTON_02', 'Heart button 02'),
(1808, 'HEART_TEXT_03', 'HEART_TEXT_03', 'Heart text 03 {0}'),
(1809, 'HEART_TITLE_01', 'HEART_TITLE_01', 'Heart title 01'),
(1901, 'HEARTSEND_TITLE_01', 'HEARTSEND_TITLE_01', 'Heartsend title 01'),
(1902, 'HEARTSEND_TEXT_01', 'HEARTSEND_TEXT_01', 'Heartsend text 01'),
(1904, 'HEARTSEND_BUTTON_02', 'HEARTSEND_BUTTON_02', 'Heartsend button 02'),
(1906, 'HEARTSEND_TEXT_02', 'HEARTSEND_TEXT_02', 'Heartsend text 02 {0}'),
(2001, 'POST_TITLE_01', 'POST_TITLE_01', 'Post title 01'),
(2002, 'POST_BUTTON_01', 'POST_BUTTON_01', 'Post button 01'),
(2003, 'POST_BUTTON_02', 'POST_BUTTON_02', 'Post button 02'),
(2004, 'POST_BUTTON_03', 'POST_BUTTON_03', 'Post button 03'),
(2005, 'POST_BUTTON_04', 'POST_BUTTON_04', 'Post button 04'),
(2006, 'POST_TEXT_01', 'POST_TEXT_01', 'Post text 01'),
(2008, 'POST_TEXT_02', 'POST_TEXT_02', 'Post text 02 {0} {1} {2}'),
(2009, 'POST_TEXT_03', 'POST_TEXT_03', 'Post text 03'),
(2101, 'INVITE_TITLE_01', 'INVITE_TITLE_01', 'Invite title 01'),
(2103, 'INVITE_BUTTON_02', 'INVITE_BUTTON_02', 'Invite button 02'),
(2104, 'INVITE_TEXT_01', 'INVITE_TEXT_01', 'Invite text 01'),
(2110, 'INVITE_TEXT_06', 'INVITE_TEXT_06', 'Invite text 06 {0}'),
(2201, 'OPTION_TITLE_01', 'OPTION_TITLE_01', 'Option title 01'),
(2203, 'OPTION_BUTTON_02', 'OPTION_BUTTON_02', 'Option button 02'),
(2204, 'OPTION_BUTTON_03', 'OPTION_BUTTON_03', 'Option button 03'),
(2205, 'OPTION_BUTTON_04', 'OPTION_BUTTON_04', 'Option button 04'),
(2206, 'OPTION_BUTTON_05', 'OPTION_BUTTON_05', 'Option button 05'),
(2208, 'OPTION_BUTTON_07', 'OPTION_BUTTON_07', 'Option button 07'),
(2217, 'OPTION_TEXT_09', 'OPTION_TEXT_09', 'Option text 09'),
(2218, 'OPTION_TEXT_10', 'OPTION_TEXT_10', 'Option text 10'),
(2220, 'OPTION_TEXT_12', 'OPTION_TEXT_12', 'Option text 12'),
(2221, 'OPTION_TEXT_13', 'OPTION_TEXT_13', 'Option text 13'),
(2224, 'OPTION_TEXT_16', 'OPTION_TEXT_16', 'Option text 16'),
(2301, 'CHAR_TITLE_01', 'CHAR_TITLE_01', 'Char title 01'),
(2303, 'CHAR_TEXT_02', 'CHAR_TEXT_02', 'Char text 02'),
(2304, 'CHAR_TEXT_03', 'CHAR_TEXT_03', 'Char text 03'),
(2308, 'CHART_BUTTON_02', 'CHART_BUTTON_02', 'Chart button 02'),
(2310, 'CHAR_BUTTON_04', 'CHAR_BUTTON_04', 'Char button 04'),
(2311, 'CHAR_TITLE_02', 'CHAR_TITLE_02', 'Char title 02'),
(2401, 'WEAPON_TITLE_01', 'WEAPON_TITLE_01', 'Weapon title 01'),
(2403, 'WEAPON_BUTTON_02', 'WEAPON_BUTTON_02', 'Weapon button 02'),
(2404, 'WEAPON_BUTTON_03', 'WEAPON_BUTTON_03', 'Weapon button 03'),
(2405, 'WEAPON_BUTTON_04', 'WEAPON_BUTTON_04', 'Weapon button 04'),
(2406, 'WEAPON_BUTTON_05', 'WEAPON_BUTTON_05', 'Weapon button 05'),
(2409, 'WEAPON_TEXT_03', 'WEAPON_TEXT_03', 'Weapon text 03 {0}'),
(2410, 'WEAPON_TEXT_04', 'WEAPON_TEXT_04', 'Weapon text 04'),
(2411, 'WEAPON_TEXT_05', 'WEAPON_TEXT_05', 'Weapon text 05 {0}'),
(2412, 'WEAPON_TEXT_06', 'WEAPON_TEXT_06', 'Weapon text 06'),
(2502, 'WEAPONMESSAGE_TEXT_01', 'WEAPONMESSAGE_TEXT_01', 'Weaponmessage text 01'),
(2503, 'WEAPONMESSAGE_BUTTON_01', 'WEAPONMESSAGE_BUTTON_01', 'Weaponmessage button 01'),
(2504, 'WEAPONMESSAGE_TITLE_02', 'WEAPONMESSAGE_TITLE_02', 'Weaponmessage title 02 {0}'),
(2508, 'WEAPONMESSAGE_TEXT_03', 'WEAPONMESSAGE_TEXT_03', 'Weaponmessage text 03 {0}'),
(2509, 'WEAPONMESSAGE_TEXT_04', 'WEAPONMESSAGE_TEXT_04', 'Weaponmessage text 04 {0}'),
(2511, 'WEAPONMESSAGE_TEXT_06', 'WEAPONMESSAGE_TEXT_06', 'Weaponmessage text 06 {0}'),
(2512, 'WEAPONMESSAGE_TEXT_07', 'WEAPONMESSAGE_TEXT_07', 'Weaponmessage text 07'),
(2513, 'WEAPONMESSAGE_TEXT_08', 'WEAPONMESSAGE_TEXT_08', 'Weaponmessage text 08'),
(2514, 'WEAPONMESSAGE_TEXT_09', 'WEAPONMESSAGE_TEXT_09', 'Weaponmessage text 09'),
(2515, 'WEAPONMESSAGE_TEXT_10', 'WEAPONMESSAGE_TEXT_10', 'Weaponmessage text 10'),
(2517, 'WEAPON_TEXT_07', 'WEAPON_TEXT_07', 'Weapon text 07'),
(2801, 'PET_TITLE_01', 'PET_TITLE_01', 'Pet title 01'),
(2803, 'PET_BUTTON_02', 'PET_BUTTON_02', 'Pet button 02'),
(2805, 'PET_BUTTON_04', 'PET_BUTTON_04', 'Pet button 04'),
(2807, 'PET_TEXT_02', 'PET_TEXT_02', 'Pet text 02'),
(2808, 'PET_TEXT_03', 'PET_TEXT_03', 'Pet text 03'),
(2901, 'ARTIFACT_TITLE_01', 'ARTIFACT_TITLE_01', 'Artifact title 01'),
(2903, 'ARTIFACT_TEXT_02', 'ARTIFACT_TEXT_02', 'Artifact text 02'),
(2904, 'ARTIFACT_TEXT_03', 'ARTIFACT_TEXT_03', 'Artifact text 03'),
(2907, 'ARTIFACT_BUTTON_01', 'ARTIFACT_BUTTON_01', 'Artifact button 01'),
(2908, 'ARTIFACT_BUTTON_02', 'ARTIFACT_BUTTON_02', 'Artifact button 02'),
(2909, 'ARTIFACT_BUTTON_03', 'ARTIFACT_BUTTON_03', 'Artifact button 03'),
(2911, 'ARTIFACT_BUTTON_05', 'ARTIFACT_BUTTON_05', 'Artifact button 05'),
(2912, 'ARTIFACT_BUTTON_06', 'ARTIFACT_BUTTON_06', 'Artifact button 06'),
(2913, 'ARTIFACT_BUTTON_07', 'ARTIFACT_BUTTON_07', 'Artifact button 07'),
(2914, 'ARTIFACT_TITLE_02', 'ARTIFACT_TITLE_02', 'Artifact title 02'),
(2915, 'ARTIFACT_TEXT_06', 'ARTIFACT_TEXT_06', 'Artifact text 06'),
(2917, 'ARTIFACT_BUTTON_09', 'ARTIFACT_BUTTON_09', 'Artifact button 09'),
(2918, 'ARTIFACT_BUTTON_10', 'ARTIFACT_BUTTON_10', 'Artifact button 10'),
(2919, 'ARTIFACT_BUTTON_11', 'ARTIFACT_BUTTON_11', 'Artifact button 11'),
(2920, 'ARTIFACT_TITLE_03', 'ARTIFACT_TITLE_03', 'Artifact title 03'),
(2921, 'ARTIFACT_TEXT_07', 'ARTIFACT_TEXT_07', 'Artifact text 07 {0}'),
(2922, 'ARTIFACT_BUTTON_12', 'ARTIFACT_BUTTON_12', 'Artifact button 12'),
(2923, 'ARTIFACT_BUTTON_13', 'ARTIFACT_BUTTON_13', 'Artifact button 13'),
(3001, 'ARTIFACT_NORMALSUMMON_TITLE', 'ARTIFACT_NORMALSUMMON_TITLE', 'Artifact normalsummon title'),
(3005, 'ARTIFACT_NORMALSUMMON_TEXT_02', 'ARTIFACT_NORMALSUMMON_TEXT_02', 'Artifact normalsummon text 02'),
(3105, 'ARTIFACT_EXPERTSUMMON_TEXT_02', 'ARTIFACT_EXPERTSUMMON_TEXT_02', 'Artifact expertsummon text 02'),
(3202, 'CHAR_INTENSIFY_TEXT_01', 'CHAR_INTENSIFY_TEXT_01', 'Char intensify text 01'),
(3203, 'CHAR_INTENSIFY_TEXT_02', 'CHAR_INTENSIFY_TEXT_02', 'Char intensify text 02 {0} {1}'),
(3204, 'CHAR_INTENSIFY_TEXT_03', 'CHAR_INTENSIFY_TEXT_03', 'Char intensify text 03 {0}'),
(3302, 'PET_INTENSIFY_TEXT_01', 'PET_INTENSIFY_TEXT_01', 'Pet intensify text 01'),
(3401, 'RUNE_TITLE_01', 'RUNE_TITLE_01', 'Rune title 01'),
(3404, 'RUNE_BUTTON_03', 'RUNE_BUTTON_03', 'Rune button 03'),
(3406, 'RUNE_TEXT_01', 'RUNE_TEXT_01', 'Rune text 01'),
(3409, 'RUNE_TEXT_02', 'RUNE_TEXT_02', 'Rune text 02'),
(3412, 'RUNE_TEXT_05', 'RUNE_TEXT_05', 'Rune text 05 {0}'),
(3416, 'RUNE_TEXT_09', 'RUNE_TEXT_09', 'Rune text 09'),
(3417, 'RUNE_BUTTON_06', 'RUNE_BUTTON_06', 'Rune button 06'),
(3608, 'WOLRD_TEXT_02', 'WOLRD_TEXT_02', 'Wolrd text 02'),
(3610, 'WOLRD_BUTTON_02', 'WOLRD_BUTTON_02', 'Wolrd button 02'),
(3708, 'STAGE_TEXT_07', 'STAGE_TEXT_07', 'Stage text 07'),
(3710, 'STAGE_TEXT_09', 'STAGE_TEXT_09', 'Stage text 09'),
(3724, 'STAGE_BUTTON_08', 'STAGE_BUTTON_08', 'Stage button 08'),
(3727, 'STAGE_BUTTON_11', 'STAGE_BUTTON_11', 'Stage button 11'),
(3803, 'INGAME_BUTTON_01', 'INGAME_BUTTON_01', 'Ingame button 01'),
(3806, 'INGAME_TEXT_03', 'INGAME_TEXT_03', 'Ingame text 03'),
(3810, 'INGAME_TEXT_07', 'INGAME_TEXT_07', 'Ingame text 07'),
(3813, 'INGAME_TITLE_03', 'INGAME_TITLE_03', 'Ingame title 03'),
(4107, 'FAIL_USE_TEXT_02', 'FAIL_USE_TEXT_02', 'Fail use text 02'),
(4205, 'INGAME_TITLE_11', 'INGAME_TITLE_11', 'Ingame title 11 {0} {1}'),
(4206, 'INGAME_TITLE_12', 'INGAME_TITLE_12', 'Ingame title 12 {0} {1}'),
(4207, 'INGAME_BOAST_TITLE_01', 'INGAME_BOAST_TITLE_01', 'Ingame boast title 01'),
(4208, 'INGAME_BOAST_TITLE_02', 'INGAME_BOAST_TITLE_02', 'Ingame boast title 02'),
(4209, 'INGAME_BOAST_TEXT_01', 'INGAME_BOAST_TEXT_01', 'Ingame boast text 01'),
(4210, 'INGAME_BOAST_TEXT_02', 'INGAME_BOAST_TEXT_02', 'Ingame boast text 02 {0} {1}'),
(4211, 'INGAME_BOAST_TEXT_03', 'INGAME_BOAST_TEXT_03', 'Ingame boast text 03 {0} {1}'),
(4212, 'INGAME_BOAST_TEXT_04', 'INGAME_BOAST_TEXT_04', 'Ingame boast text 04 {0} {1}'),
(4213, 'INGAME_BOAST_TEXT_05', 'INGAME_BOAST_TEXT_05', 'Ingame boast text 05 {0} {1}'),
(4301, 'CRYSTAL_GIFT_TITLE_01', 'CRYSTAL_GIFT_TITLE_01', 'Crystal gift title 01'),
(4302, 'STORE_PAYMENT_EVENT_TEXT', 'STORE_PAYMENT_EVENT_TEXT', 'Store payment event text'),
(4304, 'CRYSTAL_GIFT_TEXT_01', 'CRYSTAL_GIFT_TEXT_01', 'Crystal gift text 01 {0}'),
(4305, 'POST_MESSAGE_UNKNOWN', 'POST_MESSAGE_UNKNOWN', 'Post message unknown'),
(4308, 'POST_MESSAGE_HEART_RECV_02', 'POST_MESSAGE_HEART_RECV_02', 'Post message heart recv 02 {0}'),
(4310, 'POST_MESSAGE_HEART_RECV_04', 'POST_MESSAGE_HEART_RECV_04', 'Post message heart recv 04'),
(4311, 'POST_OPERATOR_TEXT', 'POST_OPERATOR_TEXT', 'Post operator text'),
(4312, 'INVITE_TEXT_07', 'INVITE_TEXT_07', 'Invite text 07 {0}'),
(4313, 'INVITE_TEXT_08', 'INVITE_TEXT_08', 'Invite text 08'),
(4314, 'INVITE_TEXT_09', 'INVITE_TEXT_09', 'Invite text 09'),
(4315, 'INVITE_TEXT_10', 'INVITE_TEXT_10', 'Invite text 10'),
(4316, 'INVITE_TEXT_11', 'INVITE_TEXT_11', 'Invite text 11'),
(4317, 'OPTION_TEXT_18', 'OPTION_TEXT_18', 'Option text 18'),
(4319, 'WEAPONMESSAGE_TEXT_13', 'WEAPONMESSAGE_TEXT_13', 'Weaponmessage text 13'),
(4323, 'WEAPON_BUTTON_06', 'WEAPON_BUTTON_06', 'Weapon button 06'),
(4326, 'WEAPONMESSAGE_TEXT_30', 'WEAPONMESSAGE_TEXT_30', 'Weaponmessage text 30'),
(4330, 'WEAPONMESSAGE_TEXT_34', 'WEAPONMESSAGE_TEXT_34', 'Weaponmessage text 34'),
(4331, 'WEAPONMESSAGE_TEXT_35', 'WEAPONMESSAGE_TEXT_35', 'Weaponmessage text 35'),
(4335, 'WEAPONMESSAGE_TEXT_39', 'WEAPONMESSAGE_TEXT_39', 'Weaponmessage text 39'),
(4336, 'WEAPONMESSAGE_TEXT_40', 'WEAPONMESSAGE_TEXT_40', 'Weaponmessage text 40 {0}'),
(4339, 'WEAPONMESSAGE_TEXT_43', 'WEAPONMESSAGE_TEXT_43', 'Weaponmessage text 43'),
(4340, 'WEAPONMESSAGE_TEXT_44', 'WEAPONMESSAGE_TEXT_44', 'Weaponmessage text 44'),
(4342, 'WEAPON_SUMMON_TEXT_02', 'WEAPON_SUMMON_TEXT_02', 'Weapon summon text 02 {0} {1} {2}'),
(4343, 'ARTIFACT_TEXT_20', 'ARTIFACT_TEXT_20', 'Artifact text 20'),
(4344, 'ARTIFACT_TEXT_21', 'ARTIFACT_TEXT_21', 'Artifact text 21'),
(4345, 'ARTIFACT_TEXT_22', 'ARTIFACT_TEXT_22', 'Artifact text 22'),
(4346, 'ARTIFACT_TEXT_23', 'ARTIFACT_TEXT_23', 'Artifact text 23'),
(4347, 'ARTIFACT_BUTTON_20', 'ARTIFACT_BUTTON_20', 'Artifact button 20'),
(4348, 'ARTIFACT_BUTTON_21', 'ARTIFACT_BUTTON_21', 'Artifact button 21'),
(4349, 'ARTIFACT_TEXT_24', 'ARTIFACT_TEXT_24', 'Artifact text 24'),
(4350, 'ARTIFACT_TEXT_25', 'ARTIFACT_TEXT_25', 'Artifact text 25'),
(4352, 'ARTIFACT_TEXT_27', 'ARTIFACT_TEXT_27', 'Artifact text 27'),
(4354, 'ARTIFACT_TEXT_29', 'ARTIFACT_TEXT_29', 'Artifact text 29'),
(4355, 'ARTIFACT_TEXT_30', 'ARTIFACT_TEXT_30', 'Artifact text 30'),
(4357, 'ARTIFACT_TEXT_32', 'ARTIFACT_TEXT_32', 'Artifact text 32'),
(4358, 'ARTIFACT_TEXT_33', 'ARTIFACT_TEXT_33', 'Artifact text 33'),
(4359, 'ARTIFACT_TEXT_34', 'ARTIFACT_TEXT_34', 'Artifact text 34'),
(4360, 'ARTIFACT_TEXT_35', 'ARTIFACT_TEXT_35', 'Artifact text 35'),
(4361, 'ARTIFACT_TEXT_36', 'ARTIFACT_TEXT_36', 'Artifact text 36'),
(4362, 'ARTIFACT_TEXT_37', 'ARTIFACT_TEXT_37', 'Artifact text 37'),
(4364, 'ARTIFACT_TEXT_39', 'ARTIFACT_TEXT_39', 'Artifact text 39 {0}'),
(4365, 'ARTIFACT_TEXT_40', 'ARTIFACT_TEXT_40', 'Artifact text 40 {0}'),
(4366, 'ARTIFACT_TEXT_41', 'ARTIFACT_TEXT_41', 'Artifact text 41'),
(4368, 'FRIENDINFO_TEXT_01', 'FRIENDINFO_TEXT_01', 'Friendinfo text 01 {0}'),
(4369, 'FRIENDINFO_TEXT_02', 'FRIENDINFO_TEXT_02', 'Friendinfo text 02 {0}'),
(4370, 'FRIENDINFO_BUTTON_TEXT_01', 'FRIENDINFO_BUTTON_TEXT_01', 'Friendinfo button text 01'),
(4371, 'FRIENDINFO_BUTTON_TEXT_02', 'FRIENDINFO_BUTTON_TEXT_02', 'Friendinfo button text 02'),
(4372, 'FRIENDINFO_TEXT_03', 'FRIENDINFO_TEXT_03', 'Friendinfo text 03 {0}'),
(4373, 'FRIENDINFO_TEXT_04', 'FRIENDINFO_TEXT_04', 'Friendinfo text 04'),
(4374, 'FRIENDINFO_TEXT_05', 'FRIENDINFO_TEXT_05', 'Friendinfo text 05'),
(4375, 'FRIENDINFO_TEXT_06', 'FRIENDINFO_TEXT_06', 'Friendinfo text 06 {0}'),
(4379, 'CHAR_CHANGE_TEXT_01', 'CHAR_CHANGE_TEXT_01', 'Char change text 01'),
(4380, 'CHAR_CHANGE_TEXT_02', 'CHAR_CHANGE_TEXT_02', 'Char change text 02'),
(4387, 'ARTIFACT_TEXT_43', 'ARTIFACT_TEXT_43', 'Artifact text 43'),
(4388, 'ARTIFACT_TEXT_44', 'ARTIFACT_TEXT_44', 'Artifact text 44'),
(4389, 'NOTICE_TEXT_01', 'NOTICE_TEXT_01', 'Notice text 01'),
(4390, 'NOTICE_BUTTON_01', 'NOTICE_BUTTON_01', 'Notice button 01'),
(4391, 'NOTICE_EVNET_TEXT_01', 'NOTICE_EVNET_TEXT_01', 'Notice evnet text 01'),
(4392, 'NOTICE_EVNET_BUTTON_01', 'NOTICE_EVNET_BUTTON_01', 'Notice evnet button 01'),
(4393, 'NOTICE_EVNET_BUTTON_02', 'NOTICE_EVNET_BUTTON_02', 'Notice evnet button 02'),
(4394, 'EVNET_INVITE_BUTTON_01', 'EVNET_INVITE_BUTTON_01', 'Evnet invite button 01'),
(4395, 'EVNET_INVITE_TEXT_01', 'EVNET_INVITE_TEXT_01', 'Evnet invite text 01 {0}'),
(4396, 'EVNET_INVITE_TEXT_02', 'EVNET_INVITE_TEXT_02', 'Evnet invite text 02 {0}'),
(4397, 'EVNET_COUPON_TEXT_01', 'EVNET_COUPON_TEXT_01', 'Evnet coupon text 01'),
(4398, 'EVNET_COUPON_TEXT_02', 'EVNET_COUPON_TEXT_02', 'Evnet coupon text 02'),
(4399, 'WEAPONMESSAGE_TEXT_50', 'WEAPONMESSAGE_TEXT_50', 'Weaponmessage text 50'),
(4402, 'STORE_RESULT_MESSAGE_01', 'STORE_RESULT_MESSAGE_01', 'Store result message 01 {0}'),
(4404, 'RECV_COUPON_MESSAGE_01', 'RECV_COUPON_MESSAGE_01', 'Recv coupon message 01'),
(4405, 'CHAR_SELECT_TEXT_01', 'CHAR_SELECT_TEXT_01', 'Char select text 01'),
(4406, 'CHAR_SELECT_TEXT_02', 'CHAR_SELECT_TEXT_02', 'Char select text 02 {0}'),
(4410, 'InGAME_TEXT_13', 'InGAME_TEXT_13', 'Ingame text 13'),
(4411, 'WEAPONMESSAGE_TEXT_20', 'WEAPONMESSAGE_TEXT_20', 'Weaponmessage text 20'),
(4412, 'WEAPON_TEXT_11', 'WEAPON_TEXT_11', 'Weapon text 11 {0}'),
(4414, 'EVENT_STORE_TEXT_01', 'EVENT_STORE_TEXT_01', 'Event store text 01 {0} {1}'),
(4415, 'EVENT_STORE_TEXT_02', 'EVENT_STORE_TEXT_02', 'Event store text 02 {0} {1}'),
(4417, 'EVENT_STORE_BUTTON_01', 'EVENT_STORE_BUTTON_01', 'Event store button 01'),
(4420, 'ATTENDANCE_TEXT_04', 'ATTENDANCE_TEXT_04', 'Attendance text 04'),
(4421, 'ATTENDANCE_TEXT_05', 'ATTENDANCE_TEXT_05', 'Attendance text 05'),
(4422, 'ATTENDANCE_TEXT_06', 'ATTENDANCE_TEXT_06', 'Attendance text 06'),
(4423, 'ATTENDANCE_TEXT_07', 'ATTENDANCE_TEXT_07', 'Attendance text 07'),
(4424, 'ATTENDANCE_TEXT_08', 'ATTENDANCE_TEXT_08', 'Attendance text 08 {0}'),
(4425, 'CRYSTAL_GIFT_TEXT_02', 'CRYSTAL_GIFT_TEXT_02', 'Crystal gift text 02'),
(4426, 'CRYSTAL_GIFT_TEXT_03', 'CRYSTAL_GIFT_TEXT_03', 'Crystal gift text 03'),
(4427, 'CHAR_BUY_BUTTON_01', 'CHAR_BUY_BUTTON_01', 'Char buy button 01'),
(4431, 'POST_MESSAGE_RECV_05', 'POST_MESSAGE_RECV_05', 'Post message recv 05 {0}'),
(4432, 'UI_TEXT_01', 'UI_TEXT_01', 'Ui text 01 {0}'),
(4433, 'UI_TEXT_02', 'UI_TEXT_02', 'Ui text 02'),
(4434, 'UI_TEXT_03', 'UI_TEXT_03', 'Ui text 03 {0}'),
(4436, 'UI_TEXT_05', 'UI_TEXT_05', 'Ui text 05 {0}'),
(4438, 'UI_TEXT_07', 'UI_TEXT_07', 'Ui text 07 {0} {1}'),
(4440, 'UI_TEXT_09', 'UI_TEXT_09', 'Ui text 09'),
(4441, 'UI_TEXT_10', 'UI_TEXT_10', 'Ui text 10 {0}'),
(4442, 'UI_TEXT_11', 'UI_TEXT_11', 'Ui text 11 {0}'),
(4443, 'UI_TEXT_12', 'UI_TEXT_12', 'Ui text 12'),
(4444, 'UI_TEXT_13', 'UI_TEXT_13', 'Ui text 13'),
(4445, 'UI_TEXT_14', 'UI_TEXT_14', 'Ui text 14'),
(4446, 'UI_TEXT_15', 'UI_TEXT_15', 'Ui text 15'),
(4447, 'UI_TEXT_16', 'UI_TEXT_16', 'Ui text 16'),
(4448, 'UI_TEXT_17', 'UI_TEXT_17', 'Ui text 17'),
(4449, 'UI_TEXT_18', 'UI_TEXT_18', 'Ui text 18'),
(4450, 'UI_TEXT_19', 'UI_TEXT_19', 'Ui text 19'),
(4451, 'UI_TEXT_20', 'UI_TEXT_20', 'Ui text 20'),
(4452, 'UI_TEXT_21', 'UI_TEXT_21', 'Ui text 21 {0}'),
(4453, 'UI_TEXT_22', 'UI_TEXT_22', 'Ui text 22'),
(4455, 'UI_TEXT_24', 'UI_TEXT_24', 'Ui text 24'),
(4456, 'UI_TEXT_25', 'UI_TEXT_25', 'Ui text 25'),
(4457, 'UI_TEXT_26', 'UI_TEXT_26', 'Ui text 26'),
(4458, 'UI_TEXT_27', 'UI_TEXT_27', 'Ui text 27'),
(4460, 'UI_TEXT_29', 'UI_TEXT_29', 'Ui text 29 {0}'),
(4461, 'UI_TEXT_30', 'UI_TEXT_30', 'Ui text 30'),
(4462, 'UI_TEXT_31', 'UI_TEXT_31', 'Ui text 31 {0}'),
(4463, 'UI_TEXT_32', 'UI_TEXT_32', 'Ui text 32'),
(4465, 'UI_TEXT_34', 'UI_TEXT_34', 'Ui text 34 {0} {1}'),
(4467, 'UI_TEXT_36', 'UI_TEXT_36', 'Ui text 36'),
(4478, 'UI_TEXT_47', 'UI_TEXT_47', 'Ui text 47'),
(4479, 'UI_TEXT_48', 'UI_TEXT_48', 'Ui text 48'),
(4480, 'UI_TEXT_49', 'UI_TEXT_49', 'Ui text 49'),
(4481, 'UI_TEXT_50', 'UI_TEXT_50', 'Ui text 50'),
(4482, 'UI_TEXT_51', 'UI_TEXT_51', 'Ui text 51'),
(4483, 'UI_TEXT_52', 'UI_TEXT_52', 'Ui text 52'),
(4484, 'UI_TEXT_53', 'UI_TEXT_53', 'Ui text 53'),
(4485, 'UI_TEXT_54', 'UI_TEXT_54', 'Ui text 54'),
(4486, 'UI_TEXT_55', 'UI_TEXT_55', 'Ui text 55 {0} {1}'),
(4487, 'UI_TEXT_56', 'UI_TEXT_56', 'Ui text 56 {0} {1}'),
(4488, 'UI_TEXT_57', 'UI_TEXT_57', 'Ui text 57 {0} {1}'),
(4489, 'UI_TEXT_58', 'UI_TEXT_58', 'Ui text 58'),
(4490, 'UI_TEXT_59', 'UI_TEXT_59', 'Ui text 59 {0} {1}'),
(4491, 'UI_TEXT_60', 'UI_TEXT_60', 'Ui text 60'),
(4492, 'UI_TEXT_61', 'UI_TEXT_61', 'Ui text 61'),
(4493, 'UI_TEXT_62', 'UI_TEXT_62', 'Ui text 62'),
(4494, 'UI_TEXT_63', 'UI_TEXT_63', 'Ui text 63 {0} {1}'),
(4495, 'UI_TEXT_64', 'UI_TEXT_64', 'Ui text 64'),
(4496, 'UI_TEXT_65', 'UI_TEXT_65', 'Ui text 65'),
(4497, 'UI_TEXT_66', 'UI_TEXT_66', 'Ui text 66'),
(4498, 'UI_TEXT_67', 'UI_TEXT_67', 'Ui text 67 {0} {1} {2}'),
(4499, 'UI_TEXT_68', 'UI_TEXT_68', 'Ui text 68 {0} {1} {2}'),
(4500, 'UI_TEXT_69', 'UI_TEXT_69', 'Ui text 69'),
(4501, 'UI_TEXT_70', 'UI_TEXT_70', 'Ui text 70'),
(4502, 'UI_TEXT_71', 'UI_TEXT_71', 'Ui text 71 {0} {1} {2}'),
(4503, 'UI_TEXT_72', 'UI_TEXT_72', 'Ui text 72'),
(4504, 'INGAME_TEXT_08', 'INGAME_TEXT_08', 'Ingame text 08'),
(4506, 'UI_TEXT_74', 'UI_TEXT_74', 'Ui text 74'),
(4511, 'UI_TEXT_79', 'UI_TEXT_79', 'Ui text 79'),
(4512, 'UI_TEXT_80', 'UI_TEXT_80', 'Ui text 80 {0}'),
(4513, 'UI_TEXT_81', 'UI_TEXT_81', 'Ui text 81 {0}'),
(4518, 'RUNE_TEXT_22', 'RUNE_TEXT_22', 'Rune text 22'),
(4519, 'RUNE_TEXT_23', 'RUNE_TEXT_23', 'Rune text 23 {0}'),
(4520, 'UI_TEXT_86', 'UI_TEXT_86', 'Ui text 86'),
(4521, 'UI_TEXT_87', 'UI_TEXT_87', 'Ui text 87'),
(4522, 'UI_TEXT_88', 'UI_TEXT_88', 'Ui text 88'),
(4524, 'UI_TEXT_90', 'UI_TEXT_90', 'Ui text 90'),
(4525, 'UI_TEXT_91', 'UI_TEXT_91', 'Ui text 91'),
(4526, 'UI_TEXT_92', 'UI_TEXT_92', 'Ui text 92 {0} {1}'),
(4527, 'ARTIFACT_TEXT_45', 'ARTIFACT_TEXT_45', 'Artifact text 45'),
(4528, 'UI_TEXT_93', 'UI_TEXT_93', 'Ui text 93'),
(4530, 'UI_TEXT_95', 'UI_TEXT_95', 'Ui text 95'),
(4531, 'UI_TEXT_96', 'UI_TEXT_96', 'Ui text 96 {0}'),
(4532, 'UI_TEXT_97', 'UI_TEXT_97', 'Ui text 97'),
(4535, 'UI_TEXT_100', 'UI_TEXT_100', 'Ui text 100'),
(4536, 'UI_TEXT_101', 'UI_TEXT_101', 'Ui text 101'),
(4537, 'UI_TEXT_102', 'UI_TEXT_102', 'Ui text 102'),
(4538, 'UI_TEXT_103', 'UI_TEXT_103', 'Ui text 103'),
(4539, 'UI_TEXT_104', 'UI_TEXT_104', 'Ui text 104'),
(4541, 'UI_TEXT_106', 'UI_TEXT_106', 'Ui text 106'),
(4542, 'UI_TEXT_107', 'UI_TEXT_107', 'Ui text 107'),
(4545, 'UI_TEXT_110', 'UI_TEXT_110', 'Ui text 110 {0}'),
(4546, 'UI_TEXT_111', 'UI_TEXT_111', 'Ui text 111'),
(4547, 'UI_TEXT_112', 'UI_TEXT_112', 'Ui text 112'),
(4548, 'UI_TEXT_113', 'UI_TEXT_113', 'Ui text 113'),
(4549, 'UI_TEXT_114', 'UI_TEXT_114', 'Ui text 114'),
(4552, 'UI_TEXT_117', 'UI_TEXT_117', 'Ui text 117 {0}'),
(4555, 'UI_TEXT_120', 'UI_TEXT_120', 'Ui text 120'),
(4556, 'UI_TEXT_121', 'UI_TEXT_121', 'Ui text 121'),
(4557, 'UI_TEXT_122', 'UI_TEXT_122', 'Ui text 122'),
(4558, 'UI_TEXT_123', 'UI_TEXT_123', 'Ui text 123'),
(4559, 'UI_TEXT_124', 'UI_TEXT_124', 'Ui text 124'),
(4560, 'UI_TEXT_125', 'UI_TEXT_125', 'Ui text 125'),
(4561, 'UI_TEXT_126', 'UI_TEXT_126', 'Ui text 126'),
(4562, 'UI_TEXT_127', 'UI_TEXT_127', 'Ui text 127'),
(4563, 'UI_TEXT_128', 'UI_TEXT_128', 'Ui text 128'),
(4564, 'UI_TEXT_129', 'UI_TEXT_129', 'Ui text 129'),
(4565, 'UI_TEXT_130', 'UI_TEXT_130', 'Ui text 130'),
(4566, 'UI_TEXT_131', 'UI_TEXT_131', 'Ui text 131'),
(4567, 'UI_TEXT_132', 'UI_TEXT_132', 'Ui text 132'),
(4568, 'UI_TEXT_133', 'UI_TEXT_133', 'Ui text 133'),
(4569, 'UI_TEXT_134', 'UI_TEXT_134', 'Ui text 134'),
(4570, 'UI_TEXT_135', 'UI_TEXT_135', 'Ui text 135'),
(4571, 'UI_TEXT_136', 'UI_TEXT_136', 'Ui text 136'),
(4572, 'UI_TEXT_137', 'UI_TEXT_137', 'Ui text 137'),
(4573, 'UI_TEXT_138', 'UI_TEXT_138', 'Ui text 138'),
(4574, 'UI_TEXT_139', 'UI_TEXT_139', 'Ui text 139'),
(4575, 'UI_TEXT_140', 'UI_TEXT_140', 'Ui text 140 {0} {1}'),
(4577, 'UI_TEXT_142', 'UI_TEXT_142', 'Ui text 142'),
(4578, 'UI_TEXT_143', 'UI_TEXT_143', 'Ui text 143'),
(4580, 'UI_TEXT_145', 'UI_TEXT_145', 'Ui text 145 {0}'),
(4582, 'UI_TEXT_147', 'UI_TEXT_147', 'Ui text 147'),
(4583, 'UI_TEXT_148', 'UI_TEXT_148', 'Ui text 148'),
(4584, 'UI_TEXT_149', 'UI_TEXT_149', 'Ui text 149'),
(4588, 'UI_TEXT_153', 'UI_TEXT_153', 'Ui text 153'),
(4589, 'UI_TEXT_154', 'UI_TEXT_154', 'Ui text 154'),
(4590, 'UI_TEXT_155', 'UI_TEXT_155', 'Ui text 155'),
(4591, 'UI_TEXT_156', 'UI_TEXT_156', 'Ui text 156'),
(4592, 'UI_TEXT_157', 'UI_TEXT_157', 'Ui text 157'),
(4593, 'UI_TEXT_158', 'UI_TEXT_158', 'Ui text 158'),
(4594, 'UI_TEXT_159', 'UI_TEXT_159', 'Ui text 159'),
(4595, 'UI_TEXT_160', 'UI_TEXT_160', 'Ui text 160'),
(4596, 'UI_TEXT_161', 'UI_TEXT_161', 'Ui text 161'),
(4597, 'UI_TEXT_162', 'UI_TEXT_162', 'Ui text 162 {0} {1}'),
(4598, 'UI_TEXT_900', 'UI_TEXT_900', 'Ui text 900'),
(4601, 'UI_TEXT_164', 'UI_TEXT_164', '游客登陆'),
(4604, 'UI_TEXT_167', 'UI_TEXT_167', 'Ui text 167'),
(4607, 'UI_TEXT_170', 'UI_TEXT_170', 'Ui text 170 {0}'),
(4609, 'UI_TEXT_172', 'UI_TEXT_172', 'Ui text 172'),
(4611, 'UI_TEXT_174', 'UI_TEXT_174', 'Ui text 174 {0}'),
(4612, 'UI_TEXT_175', 'UI_TEXT_175', 'Ui text 175'),
(4613, 'UI_TEXT_176', 'UI_TEXT_176', 'Ui text 176 {0}'),
(4615, 'UI_TEXT_178', 'UI_TEXT_178', 'Ui text 178'),
(4619, 'UI_TEXT_182', 'UI_TEXT_182', 'Ui text 182'),
(4620, 'UI_TEXT_183', 'UI_TEXT_183', 'Ui text 183'),
(4621, 'UI_TEXT_184', 'UI_TEXT_184', 'Ui text 184'),
(4622, 'UI_TEXT_185', 'UI_TEXT_185', 'Ui text 185'),
(4628, 'UI_TEXT_191', 'UI_TEXT_191', 'Ui text 191 {0}'),
(4631, 'UI_TEXT_194', 'UI_TEXT_194', 'Ui text 194'),
(4632, 'UI_TEXT_195', 'UI_TEXT_195', 'Ui text 195'),
(4633, 'UI_TEXT_196', 'UI_TEXT_196', 'Ui text 196'),
(4634, 'UI_TEXT_197', 'UI_TEXT_197', 'Ui text 197'),
(4635, 'UI_TEXT_198', 'UI_TEXT_198', 'Ui text 198'),
(4637, 'UI_TEXT_200', 'UI_TEXT_200', 'Ui text 200 {0} {1}'),
(4638, 'UI_TEXT_201', 'UI_TEXT_201', 'Ui text 201'),
(4640, 'UI_TEXT_203', 'UI_TEXT_203', 'Ui text 203 {0}'),
(4641, 'UI_TEXT_204', 'UI_TEXT_204', 'Ui text 204 {0}'),
(4642, 'UI_TEXT_205', 'UI_TEXT_205', 'Ui text 205 {0}'),
(4643, 'UI_TEXT_206', 'UI_TEXT_206', 'Ui text 206 {0}'),
(4644, 'UI_TEXT_207', 'UI_TEXT_207', 'Ui text 207 {0}'),
(4646, 'UI_TEXT_209', 'UI_TEXT_209', 'Ui text 209'),
(4647, 'UI_TEXT_210', 'UI_TEXT_210', 'Ui text 210'),
(4648, 'UI_TEXT_211', 'UI_TEXT_211', 'Ui text 211'),
(4649, 'UI_TEXT_212', 'UI_TEXT_212', 'Ui text 212'),
(4650, 'UI_TEXT_213', 'UI_TEXT_213', 'Ui text 213'),
(4651, 'UI_TEXT_214', 'UI_TEXT_214', 'Ui text 214'),
(4652, 'UI_TEXT_215', 'UI_TEXT_215', 'Ui text 215'),
(4656, 'UI_TEXT_219', 'UI_TEXT_219', 'Ui text 219 {0} {1}'),
(4657, 'UI_TEXT_220', 'UI_TEXT_220', 'Ui text 220 {0} {1}'),
(4658, 'UI_TEXT_221', 'UI_TEXT_221', 'Ui text 221 {0} {1}'),
(4659, 'UI_TEXT_222', 'UI_TEXT_222', 'Ui text 222 {0} {1} {2}'),
(4660, 'UI_TEXT_223', 'UI_TEXT_223', 'Ui text 223 {0} {1} {2}'),
(4661, 'UI_TEXT_224', 'UI_TEXT_224', 'Ui text 224'),
(4662, 'UI_TEXT_225', 'UI_TEXT_225', 'Ui text 225 {0}'),
(4663, 'UI_TEXT_226', 'UI_TEXT_226', 'Ui text 226 {0}'),
(4664, 'UI_TEXT_227', 'UI_TEXT_227', 'Ui text 227'),
(4669, 'UI_TEXT_228', 'UI_TEXT_228', 'Ui text 228'),
(4670, 'UI_TEXT_229', 'UI_TEXT_229', 'Ui text 229'),
(4671, 'UI_TEXT_230', 'UI_TEXT_230', 'Ui text 230'),
(4672, 'UI_TEXT_231', 'UI_TEXT_231', 'Ui text 231'),
(4673, 'UI_TEXT232', 'UI_TEXT232', 'Ui text232'),
(4674, 'UI_TEXT233', 'UI_TEXT233', 'Ui text233'),
(4675, 'UI_TEXT234', 'UI_TEXT234', 'Ui text234 {0} {1}'),
(4676, 'UI_TEXT235', 'UI_TEXT235', 'Ui text235'),
(4677, 'UI_TEXT236', 'UI_TEXT236', 'Ui text236'),
(4678, 'UI_TEXT237', 'UI_TEXT237', 'Ui text237'),
(4679, 'UI_TEXT238', 'UI_TEXT238', 'Ui text238'),
(4680, 'UI_TEXT239', 'UI_TEXT239', 'Ui text239 {0}'),
(4684, 'UI_TEXT243', 'UI_TEXT243', 'Ui text243'),
(4688, 'UI_TEXT_247', 'UI_TEXT_247', 'Ui text 247'),
(4689, 'UI_TEXT_248', 'UI_TEXT_248', 'Ui text 248'),
(4692, 'UI_TEXT_251', 'UI_TEXT_251', 'Ui text 251'),
(4693, 'UI_TEXT_252', 'UI_TEXT_252', 'Ui text 252'),
(4701, 'UI_TEXT_260', 'UI_TEXT_260', 'Ui text 260'),
(4702, 'UI_TEXT_261', 'UI_TEXT_261', 'Ui text 261'),
(4704, 'UI_TEXT_263', 'UI_TEXT_263', 'Ui text 263'),
(4705, 'UI_TEXT_264', 'UI_TEXT_264', 'Ui text 264 {0}'),
(4709, 'UI_TEXT_268', 'UI_TEXT_268', 'Ui text 268 {0}'),
(4710, 'UI_TEXT_269', 'UI_TEXT_269', 'Ui text 269 {0} {1} {2} {3} {4}'),
(4711, 'UI_TEXT_270', 'UI_TEXT_270', 'Ui text 270'),
(4712, 'UI_TEXT_271', 'UI_TEXT_271', 'Ui text 271'),
(4713, 'UI_TEXT_272', 'UI_TEXT_272', 'Ui text 272'),
(4715, 'UI_TEXT_274', 'UI_TEXT_274', 'Ui text 274'),
(4716, 'UI_TEXT_275', 'UI_TEXT_275', 'Ui text 275 {0}'),
(4718, 'UI_TEXT_277', 'UI_TEXT_277', 'Ui text 277'),
(4719, 'UI_TEXT_278', 'UI_TEXT_278', 'Ui text 278'),
(4720, 'UI_TEXT_279', 'UI_TEXT_279', 'Ui text 279'),
(4721, 'UI_TEXT_280', 'UI_TEXT_280', 'Ui text 280'),
(4722, 'UI_TEXT_281', 'UI_TEXT_281', 'Ui text 281'),
(4723, 'UI_TEXT_282', 'UI_TEXT_282', 'Ui text 282'),
(4724, 'UI_TEXT_283', 'UI_TEXT_283', 'Ui text 283'),
(4725, 'UI_TEXT_284', 'UI_TEXT_284', 'Ui text 284'),
(4726, 'UI_TEXT_285', 'UI_TEXT_285', 'Ui text 285'),
(4727, 'UI_TEXT_286', 'UI_TEXT_286', 'Ui text 286'),
(4729, 'UI_TEXT_288', 'UI_TEXT_288', 'Ui text 288'),
(4730, 'UI_TEXT_289', 'UI_TEXT_289', 'Ui text 289'),
(4731, 'UI_TEXT_290', 'UI_TEXT_290', 'Ui text 290'),
(4732, 'UI_TEXT_291', 'UI_TEXT_291', 'Ui text 291 {0} {1}'),
(4733, 'UI_TEXT_292', 'UI_TEXT_292', 'Ui text 292'),
(4734, 'UI_TEXT_293', 'UI_TEXT_293', 'Ui text 293'),
(4735, 'UI_TEXT_294', 'UI_TEXT_294', 'Ui text 294'),
(4736, 'UI_TEXT_295', 'UI_TEXT_295', 'Ui text 295'),
(4737, 'UI_TEXT_296', 'UI_TEXT_296', 'Ui text 296'),
(4738, 'UI_TEXT_297', 'UI_TEXT_297', 'Ui text 297'),
(4739, 'UI_TEXT_298', 'UI_TEXT_298', 'Ui text 298'),
(4740, 'UI_TEXT_299', 'UI_TEXT_299', 'Ui text 299'),
(4741, 'UI_TEXT_300', 'UI_TEXT_300', 'Ui text 300'),
(4742, 'UI_TEXT_301', 'UI_TEXT_301', 'Ui text 301'),
(4743, 'UI_TEXT_302', 'UI_TEXT_302', 'Ui text 302'),
(4744, 'UI_TEXT_303', 'UI_TEXT_303', 'Ui text 303'),
(4745, 'UI_TEXT_304', 'UI_TEXT_304', 'Ui text 304'),
(4746, 'UI_TEXT_305', 'UI_TEXT_305', 'Ui text 305'),
(4747, 'UI_TEXT_306', 'UI_TEXT_306', 'Ui text 306'),
(4748, 'UI_TEXT_307', 'UI_TEXT_307', 'Ui text 307'),
(4749, 'UI_TEXT_308', 'UI_TEXT_308', 'Ui text 308'),
(4753, 'UI_TEXT_312', 'UI_TEXT_312', 'Ui text 312'),
(4754, 'UI_TEXT_313', 'UI_TEXT_313', 'Ui text 313'),
(4756, 'UI_TEXT_315', 'UI_TEXT_315', 'Ui text 315'),
(4758, 'UI_TEXT_317', 'UI_TEXT_317', 'Ui text 317'),
(4760, 'UI_TEXT_319', 'UI_TEXT_319', 'market://details?id=com.game.client'),
(4762, 'UI_TEXT_321', 'UI_TEXT_321', 'Ui text 321'),
(4763, 'UI_TEXT_322', 'UI_TEXT_322', 'Ui text 322 {0} {1} {2}'),
(4764, 'UI_TEXT_323', 'UI_TEXT_323', '提示'),
(4765, 'UI_TEXT_324', 'UI_TEXT_324', '进入游戏'),
(4766, 'UI_TEXT_325', 'UI_TEXT_325', 'Ui text 325'),
(4768, 'UI_TEXT_327', 'UI_TEXT_327', 'Ui text 327'),
(4769, 'UI_TEXT_328', 'UI_TEXT_328', 'Ui text 328');
-- loading tips 1-20
INSERT INTO "Type_MessageTipText" ("ID", "Name", "Name_Ref", "Title", "Text") VALUES
('1', 'TIP_01', 'TIP_01', 'Tip', 'Tip 1: clear stages to collect runes.'),
('2', 'TIP_02', 'TIP_02', 'Tip', 'Tip 2: clear stages to collect runes.'),
('3', 'TIP_03', 'TIP_03', 'Tip', 'Tip 3: clear stages to collect runes.'),
('4', 'TIP_04', 'TIP_04', 'Tip', 'Tip 4: clear stages to collect runes.'),
('5', 'TIP_05', 'TIP_05', 'Tip', 'Tip 5: clear stages to collect runes.'),
('6', 'TIP_06', 'TIP_06', 'Tip', 'Tip 6: clear stages to collect runes.'),
('7', 'TIP_07', 'TIP_07', 'Tip', 'Tip 7: clear stages to collect runes.'),
('8', 'TIP_08', 'TIP_08', 'Tip', 'Tip 8: clear stages to collect runes.'),
('9', 'TIP_09', 'TIP_09', 'Tip', 'Tip 9: clear stages to collect runes.'),
('10', 'TIP_10', 'TIP_10', 'Tip', 'Tip 10: clear stages to collect runes.'),
('11', 'TIP_11', 'TIP_11', 'Tip', 'Tip 11: clear stages to collect runes.'),
('12', 'TIP_12', 'TIP_12', 'Tip', 'Tip 12: clear stages to collect runes.'),
('13', 'TIP_13', 'TIP_13', 'Tip', 'Tip 13: clear stages to collect runes.'),
('14', 'TIP_14', 'TIP_14', 'Tip', 'Tip 14: clear stages to collect runes.'),
('15', 'TIP_15', 'TIP_15', 'Tip', 'Tip 15: clear stages to collect runes.'),
('16', 'TIP_16', 'TIP_16', 'Tip', 'Tip 16: clear stages to collect runes.'),
('17', 'TIP_17', 'TIP_17', 'Tip', 'Tip 17: clear stages to collect runes.'),
('18', 'TIP_18', 'TIP_18', 'Tip', 'Tip 18: clear stages to collect runes.'),
('19', 'TIP_19', 'TIP_19', 'Tip', 'Tip 19: clear stages to collect runes.'),
('20', 'TIP_20', 'TIP_20', 'Tip', 'Tip 20: clear stages to collect runes.');
INSERT INTO "Type_MessageCreatorText" ("ID", "Name", "Name_Ref", "Text") VALUES
('1', 'CREATOR_TEXT_01', 'CREATOR_TEXT_01', 'Made by the game team (1)'),
('2', 'CREATOR_TEXT_02', 'CREATOR_TEXT_02', 'Made by the game team (2)'),
('3', 'CREATOR_TEXT_03', 'CREATOR_TEXT_03', 'Made by the game team (3)'),
('4', 'CREATOR_TEXT_04', 'CREATOR_TEXT_04', 'Made by the game team (4)'),
('5', 'CREATOR_TEXT_05', 'CREATOR_TEXT_05', 'Made by the game team (5)'),
('6', 'CREATOR_TEXT_06', 'CREATOR_TEXT_06', 'Made by the game team (6)'),
('7', 'CREATOR_TEXT_07', 'CREATOR_TEXT_07', 'Made by the game team (7)'),
('8', 'CREATOR_TEXT_08', 'CREATOR_TEXT_08', 'Made by the game team (8)'),
('9', 'CREATOR_TEXT_09', 'CREATOR_TEXT_09', 'Made by the game team (9)');
INSERT INTO "Type_Message" ("ID", "Name", "Name_Ref") VALUES
('0', 'Class_None', 'Class None'),
('1', 'GM', 'GM'),
('2', 'System', 'System'),
('3', 'Invite', 'Invite'),
('5', 'SendHeart', 'SendHeart'),
('6', 'ReturnHeart', 'ReturnHeart'),
('7', 'CheckIn', 'CheckIn'),
('8', 'CheckInKeep', 'CheckInKeep'),
('9', 'GiveCrystal', 'GiveCrystal'),
('22', 'Review', 'Review'),
('23', 'UnlockHelp', 'UnlockHelp'),
('24', 'CallFriend', 'CallFriend'),
('25', 'Coupon', 'Coupon'),
('26', 'Recommend', 'Recommend'),
('100', 'EventFirstLogin', 'EventFirstLogin'),
('101', 'EventGamePlay', 'EventGamePlay'),
('102', 'EventInvite', 'EventInvite'),
('103', 'EventBuyHeart', 'EventBuyHeart'),
('104', 'EventBuyCrystal', 'EventBuyCrystal'),
('105', 'EventGiveCrystal', 'EventGiveCrystal'),
('106', 'EventJoin', 'EventJoin'),
('107', 'EventRecallFriend', 'EventRecallFriend'),
('108', 'EventBuyPet', 'EventBuyPet'),
('109', 'EventArtifactEnchant', 'EventArtifactEnchant'),
('110', 'EventRelayGame', 'EventRelayGame'),
('111', 'EventArtifactLottery', 'EventArtifactLottery'),
('112', 'EventWeaponEnchant', 'EventWeaponEnchant'),
('113', 'EventBuyChar', 'EventBuyChar'),
('114', 'EventWeaponLottery', 'EventWeaponLottery'),
('115', 'EventRuneLottery', 'EventRuneLottery'),
('116', 'EventBuyStore', 'EventBuyStore'),
('117', 'EventPetUpgrade', 'EventPetUpgrade'),
('118', 'EventCharUpgrade', 'EventCharUpgrade'),
('300', 'Notify', 'Notify');
INSERT INTO "Message_Error" ("ID", "Name", "Context") VALUES
(1, 'Error', 'Unknown error'),
(601, 'NoAccount', 'Account not found'),
(602, 'NickName', 'Nickname already in use'),
(603, 'Money', 'Not enough currency'),
(604, 'Heart', 'Not enough hearts'),
(605, 'Version', 'Please update the game');
INSERT INTO "Message_Error" ("ID", "Name", "Context") VALUES
(606, 'NickNameUsed', 'This nickname is already taken');
INSERT INTO "Message_Loading" ("ID", "Script") VALUES
(1, 'Loading 1'),
(2, 'Loading 2'),
(3, 'Loading 3');
INSERT INTO "Message_UI" ("ID", "UIType", "Context", "Select01", "Select02", "Title") VALUES
(1, 1, 'Message 1', 'OK', 'Cancel', 'Notice'),
(2, 1, 'Message 2', 'OK', 'Cancel', 'Notice'),
(3, 1, 'Message 3', 'OK', 'Cancel', 'Notice'),
(5, 2, '放弃本关卡？', '取消', '确定', '放弃'),
(7, 2, '钻石不足，是否购买钻石？', '取消', '购买', '复活'),
(8, 2, '结束本关卡？', '取消', '确定', '复活'),
(13, 1, '网络连接失败，重新发送战斗结果。', '确定', '', '网络错误'),
(14, 2, '购买成功，是否复活继续？', '放弃', '复活', '复活'),
(16, 2, '是否花费钻石复活继续？', '放弃', '购买', '复活');
-- weekday events (DailyEvent.Type_DailyEvent)
INSERT INTO "Message_Event" ("ID", "EventType", "LobbyTitleScript", "LobbySubScript", "ResultScriptNormal", "ResultScriptComplete", "GameStartScript", "IconName", "RewardPopupScript", "PopIconName", "WeaponListScript", "ArtifactListScript", "SummonKeyPageScript", "CrystalShopScript", "ContinuePageScript") VALUES
(1, 1, 'GoldDay', 'Today only', 'Event bonus', 'Event complete', 'GoldDay event', 'Event_1', 'Reward', 'Pop_1', '', '', '', '', ''),
(2, 2, 'RuneDay', 'Today only', 'Event bonus', 'Event complete', 'RuneDay event', 'Event_2', 'Reward', 'Pop_2', '', '', '', '', ''),
(3, 3, 'LotteryDay', 'Today only', 'Event bonus', 'Event complete', 'LotteryDay event', 'Event_3', 'Reward', 'Pop_3', '', '', '', '', ''),
(4, 4, 'CompositionDay', 'Today only', 'Event bonus', 'Event complete', 'CompositionDay event', 'Event_4', 'Reward', 'Pop_4', '', '', '', '', ''),
(5, 5, 'KeyDay', 'Today only', 'Event bonus', 'Event complete', 'KeyDay event', 'Event_5', 'Reward', 'Pop_5', '', '', '', '', ''),
(6, 6, 'PayBackDay', 'Today only', 'Event bonus', 'Event complete', 'PayBackDay event', 'Event_6', 'Reward', 'Pop_6', '', '', '', '', ''),
(7, 7, 'UnlimitMagneticDay', 'Today only', 'Event bonus', 'Event complete', 'UnlimitMagneticDay event', 'Event_7', 'Reward', 'Pop_7', '', '', '', '', ''),
(8, 8, 'StageScoreDay', 'Today only', 'Event bonus', 'Event complete', 'StageScoreDay event', 'Event_8', 'Reward', 'Pop_8', '', '', '', '', ''),
(9, 9, 'TotalScoreDay', 'Today only', 'Event bonus', 'Event complete', 'TotalScoreDay event', 'Event_9', 'Reward', 'Pop_9', '', '', '', '', ''),
(10, 10, 'KillDay', 'Today only', 'Event bonus', 'Event complete', 'KillDay event', 'Event_10', 'Reward', 'Pop_10', '', '', '', '', ''),
(11, 11, 'BossKillDay', 'Today only', 'Event bonus', 'Event complete', 'BossKillDay event', 'Event_11', 'Reward', 'Pop_11', '', '', '', '', ''),
(12, 12, 'PlayCountDay', 'Today only', 'Event bonus', 'Event complete', 'PlayCountDay event', 'Event_12', 'Reward', 'Pop_12', '', '', '', '', ''),
(13, 13, 'OverHighScoreDay', 'Today only', 'Event bonus', 'Event complete', 'OverHighScoreDay event', 'Event_13', 'Reward', 'Pop_13', '', '', '', '', ''),
(14, 14, 'HeartDay', 'Today only', 'Event bonus', 'Event complete', 'HeartDay event', 'Event_14', 'Reward', 'Pop_14', '', '', '', '', ''),
(15, 15, 'FriendShipDay', 'Today only', 'Event bonus', 'Event complete', 'FriendShipDay event', 'Event_15', 'Reward', 'Pop_15', '', '', '', '', ''),
(16, 16, 'FenceUpItemDay', 'Today only', 'Event bonus', 'Event complete', 'FenceUpItemDay event', 'Event_16', 'Reward', 'Pop_16', '', '', '', '', ''),
(17, 17, 'HealthUpItemDay', 'Today only', 'Event bonus', 'Event complete', 'HealthUpItemDay event', 'Event_17', 'Reward', 'Pop_17', '', '', '', '', ''),
(18, 18, 'SkillDay', 'Today only', 'Event bonus', 'Event complete', 'SkillDay event', 'Event_18', 'Reward', 'Pop_18', '', '', '', '', ''),
(19, 19, 'EnchantDay', 'Today only', 'Event bonus', 'Event complete', 'EnchantDay event', 'Event_19', 'Reward', 'Pop_19', '', '', '', '', ''),
(20, 20, 'RelayDay', 'Today only', 'Event bonus', 'Event complete', 'RelayDay event', 'Event_20', 'Reward', 'Pop_20', '', '', '', '', '');
INSERT INTO "Type_DailyEvent" ("ID", "Name", "Name_Ref", "Script") VALUES
(0, 'NONE', 'NONE', 'NONE'),
(1, 'GoldDay', 'GoldDay', 'GoldDay'),
(2, 'RuneDay', 'RuneDay', 'RuneDay'),
(3, 'LotteryDay', 'LotteryDay', 'LotteryDay'),
(4, 'CompositionDay', 'CompositionDay', 'CompositionDay'),
(5, 'KeyDay', 'KeyDay', 'KeyDay'),
(6, 'PayBackDay', 'PayBackDay', 'PayBackDay'),
(7, 'UnlimitMagneticDay', 'UnlimitMagneticDay', 'UnlimitMagneticDay'),
(8, 'StageScoreDay', 'StageScoreDay', 'StageScoreDay'),
(9, 'TotalScoreDay', 'TotalScoreDay', 'TotalScoreDay'),
(10, 'KillDay', 'KillDay', 'KillDay'),
(11, 'BossKillDay', 'BossKillDay', 'BossKillDay'),
(12, 'PlayCountDay', 'PlayCountDay', 'PlayCountDay'),
(13, 'OverHighScoreDay', 'OverHighScoreDay', 'OverHighScoreDay'),
(14, 'HeartDay', 'HeartDay', 'HeartDay'),
(15, 'FriendShipDay', 'FriendShipDay', 'FriendShipDay'),
(16, 'FenceUpItemDay', 'FenceUpItemDay', 'FenceUpItemDay'),
(17, 'HealthUpItemDay', 'HealthUpItemDay', 'HealthUpItemDay'),
(18, 'SkillDay', 'SkillDay', 'SkillDay'),
(19, 'EnchantDay', 'EnchantDay', 'EnchantDay'),
(20, 'RelayDay', 'RelayDay', 'RelayDay');
INSERT INTO "Message_Tutorial" ("ID", "TutorialType", "MentOder", "Image", "Ment") VALUES
(1, 1, 1, 'Tuto_Face', 'Tutorial 1 step 1'),
(2, 1, 2, 'Tuto_Face', 'Tutorial 1 step 2'),
(3, 1, 3, 'Tuto_Face', 'Tutorial 1 step 3'),
(4, 36, 1, 'Tuto_Face', 'Tutorial 36 step 1'),
(5, 36, 2, 'Tuto_Face', 'Tutorial 36 step 2');
INSERT INTO "Message_PetComment" ("ID", "PetType", "Ment") VALUES
(1, 1, 'Let us go!'),
(2, 2, 'Meow!');
INSERT INTO "Message_KaKao" ("ID", "TemplateID", "Name", "KakaoMessageType", "Context") VALUES
(1, 1, 'SendHeart', 1, 'SendHeart message'),
(2, 2, 'ReturnHeart', 2, 'ReturnHeart message'),
(3, 3, 'GiveCrystal', 3, 'GiveCrystal message'),
(4, 4, 'Invite', 4, 'Invite message'),
(5, 5, 'Boast', 5, 'Boast message'),
(6, 6, 'Help', 6, 'Help message'),
(7, 7, 'AskCrystal', 7, 'AskCrystal message');
INSERT INTO "Forbidden_List" ("ID", "FoName", "Sort") VALUES
(1, 'admin', '1'),
(2, 'GM', '1'),
(3, 'fuck', '1'),
(4, '操', '1'),
(5, '管理员', '1');
INSERT INTO "Type_Class" ("ID", "Name", "Name_Ref", "OrderNum", "WeaponType", "BarColor_Red", "BarColor_Green", "BarColor_Blue") VALUES
(1, 'VanHelsing', 'VanHelsing', 1, 'Type_1', 255, 40, 0),
(2, 'Kael', 'Kael', 2, 'Type_2', 255, 80, 0),
(3, 'Victoria', 'Victoria', 3, 'Type_3', 255, 120, 0),
(4, 'Zaha', 'Zaha', 4, 'Type_4', 255, 160, 0),
(5, 'Eri', 'Eri', 5, 'Type_5', 255, 200, 0),
(6, 'Zyden', 'Zyden', 6, 'Type_6', 255, 240, 0);
INSERT INTO "Type_Class" ("ID", "Name", "Name_Ref", "OrderNum", "WeaponType", "BarColor_Red", "BarColor_Green", "BarColor_Blue") VALUES
(7, 'Dante', 'Dante', 7, 'Type_2', 255, 255, 40),
(8, 'Sanzang', 'Sanzang', 8, 'Type_2', 255, 255, 80);
INSERT INTO "Type_WeaponType" ("ID", "Name", "Name_Ref") VALUES
(0, 'None', 'None'),
(1, 'Rifle', 'Rifle'),
(2, 'DualPistol', 'DualPistol'),
(3, 'Whip', 'Whip'),
(4, 'Talisman', 'Talisman'),
(5, 'Crossbow', 'Crossbow'),
(6, 'Shotgun', 'Shotgun');
INSERT INTO "Type_Weapon" ("ID", "Name", "Name_Ref") VALUES
(1, 'Gun', 'Gun'),
(2, 'Melee', 'Melee'),
(3, 'Magic', 'Magic');
INSERT INTO "Type_WeaponGrade" ("ID", "Name", "Name_Ref") VALUES
(1, 'Star_1', 'Star 1'),
(2, 'Star_2', 'Star 2'),
(3, 'Star_3', 'Star 3'),
(4, 'Star_4', 'Star 4'),
(5, 'Star_5', 'Star 5'),
(6, 'Star_6', 'Star 6'),
(7, 'Star_7', 'Star 7'),
(8, 'Star_8', 'Star 8'),
(9, 'Star_9', 'Star 9'),
(10, 'Star_10', 'Star 10');
INSERT INTO "Type_WeaponRank" ("ID", "Name", "Name_Ref") VALUES
(1, 'Normal', 'Normal'),
(2, 'Rare', 'Rare'),
(3, 'Unique', 'Unique'),
(4, 'Legendary', 'Legendary');
INSERT INTO "Type_ArtifactGrade" ("ID", "Name", "Name_Ref") VALUES
(1, 'D', 'D'),
(2, 'C', 'C'),
(3, 'B', 'B'),
(4, 'A', 'A');
INSERT INTO "Type_Artifact" ("ID", "Name", "Name_Ref") VALUES
(1, 'Attack', 'Attack'),
(2, 'Defense', 'Defense'),
(3, 'Support', 'Support');
INSERT INTO "Type_Entity" ("ID", "Name", "Name_Ref") VALUES
(0, 'None', 'None'),
(1, 'Player', 'Player'),
(2, 'Pet', 'Pet'),
(3, 'Monster', 'Monster'),
(4, 'Boss', 'Boss');
INSERT INTO "Type_Artifact_SkillFactor" ("ID", "Name", "Name_Ref") VALUES
(0, 'NONE', 'NONE'),
(1, 'HP', 'HP'),
(2, 'HP_Restore', 'HP Restore'),
(3, 'Shield', 'Shield'),
(4, 'MoveSpeed', 'MoveSpeed'),
(5, 'ReloadTime', 'ReloadTime'),
(6, 'AttackPlus', 'AttackPlus'),
(7, 'Role_Cri', 'Role Cri'),
(8, 'Role_CriRate', 'Role CriRate'),
(9, 'Pet_Cri', 'Pet Cri'),
(10, 'Pet_CriRate', 'Pet CriRate'),
(11, 'Pet_Cooltime', 'Pet Cooltime'),
(12, 'Gold', 'Gold'),
(13, 'AddScore', 'AddScore'),
(14, 'AddHeadshotScore', 'AddHeadshotScore'),
(15, 'Child_ScorePlus', 'Child ScorePlus'),
(16, 'Bonus_Count', 'Bonus Count'),
(17, 'FriendTime', 'FriendTime'),
(18, 'FlareItem', 'FlareItem'),
(19, 'FlareItem_Cooltime', 'FlareItem Cooltime'),
(20, 'Magnet', 'Magnet'),
(21, 'Blood', 'Blood'),
(22, 'SpecialPoint', 'SpecialPoint'),
(23, 'Char_Level', 'Char Level'),
(24, 'Weapon_Grade', 'Weapon Grade');
INSERT INTO "Type_BossSkill" ("ID", "Name", "Name_Ref") VALUES
(1, 'Melee', 'Melee'),
(2, 'Ranged', 'Ranged'),
(3, 'Ranged_3WayTarget', 'Ranged 3WayTarget'),
(4, 'Position', 'Position'),
(5, 'Con_Position', 'Con Position'),
(6, 'Move_Attack', 'Move Attack'),
(7, 'Summon', 'Summon'),
(8, 'Clone', 'Clone'),
(9, 'Breath', 'Breath'),
(10, 'Laser', 'Laser'),
(11, 'PoisonDrop', 'PoisonDrop'),
(12, 'DevilEye', 'DevilEye'),
(13, 'Storm4', 'Storm4'),
(14, 'Weapon_Stab', 'Weapon Stab');
INSERT INTO "Type_ClearCondition" ("ID", "Name", "Name_Ref", "Script") VALUES
(1, 'AllKill', 'AllKill', 'AllKill'),
(2, 'TimeLimit_Complete', 'TimeLimit Complete', 'TimeLimit Complete'),
(3, 'KillCount', 'KillCount', 'KillCount'),
(4, 'ScoreLimit', 'ScoreLimit', 'ScoreLimit'),
(5, 'BossKill', 'BossKill', 'BossKill'),
(6, 'TimeLimit_Failed', 'TimeLimit Failed', 'TimeLimit Failed'),
(7, 'ClearItem', 'ClearItem', 'ClearItem'),
(8, 'ClearTarget', 'ClearTarget', 'ClearTarget'),
(9, 'Kidnap', 'Kidnap', 'Kidnap'),
(10, 'Recovery', 'Recovery', 'Recovery'),
(11, 'RuneCollect01', 'RuneCollect01', 'RuneCollect01'),
(12, 'RuneCollect02', 'RuneCollect02', 'RuneCollect02');
INSERT INTO "Type_ClearItem" ("ID", "Name", "Name_Ref") VALUES
(1, 'GoldenKey', 'GoldenKey'),
(2, 'Map', 'Map'),
(3, 'Devil_Sword', 'Devil Sword'),
(4, 'CursedNecklace', 'CursedNecklace'),
(5, 'HolyBone', 'HolyBone'),
(6, 'PowerSeal', 'PowerSeal'),
(7, 'SealedLock', 'SealedLock'),
(8, 'SoulBottle', 'SoulBottle');
INSERT INTO "Type_Item" ("ID", "Name", "Name_Ref") VALUES
(0, 'None', 'None'),
(1, 'Character', 'Character'),
(2, 'Pet', 'Pet'),
(3, 'Artifact', 'Artifact'),
(4, 'IngameItem', 'IngameItem'),
(5, 'StoreItem', 'StoreItem'),
(6, 'Account_Ability', 'Account Ability'),
(7, 'Gold', 'Gold'),
(8, 'Crystal', 'Crystal'),
(9, 'Heart', 'Heart'),
(10, 'Cash', 'Cash'),
(11, 'OopsPoint', 'OopsPoint'),
(12, 'Rune_Lottery', 'Rune Lottery'),
(13, 'Normal_Artifact_Summon', 'Normal Artifact Summon'),
(14, 'Rare_Artifact_Summon', 'Rare Artifact Summon'),
(15, 'Rune_Red', 'Rune Red'),
(16, 'Rune_Green', 'Rune Green'),
(17, 'Rune_Blue', 'Rune Blue'),
(18, 'Rune_Grey', 'Rune Grey'),
(19, 'Rune_Purple', 'Rune Purple'),
(20, 'Rune_Gold', 'Rune Gold'),
(21, 'Ticket_4Area', 'Ticket 4Area'),
(22, 'Ticket_5Area', 'Ticket 5Area'),
(23, 'ScoreJewel', 'ScoreJewel'),
(24, 'DropBomb', 'DropBomb'),
(25, 'SpecailBall', 'SpecailBall'),
(26, 'Weapon', 'Weapon'),
(27, 'SummonKey', 'SummonKey'),
(28, 'Normal_Weapon_Summon', 'Normal Weapon Summon'),
(29, 'Rare_Weapon_Summon', 'Rare Weapon Summon'),
(30, 'Event_Bubble', 'Event Bubble');
INSERT INTO "Type_ItemUse" ("ID", "Name", "Name_Ref") VALUES
(0, 'Class_None', 'Class None'),
(1, 'FriendHelp', 'FriendHelp'),
(2, 'Buff', 'Buff'),
(3, 'Flare', 'Flare');
INSERT INTO "Type_Lottery" ("ID", "Name", "Name_Ref") VALUES
(0, 'Class_None', 'Class None'),
(1, 'RuneBox', 'RuneBox'),
(2, 'Normal_Summon', 'Normal Summon'),
(3, 'Rare_Summon', 'Rare Summon'),
(4, 'Weapon_Normal_Summon', 'Weapon Normal Summon'),
(5, 'Weapon_Rare_Summon', 'Weapon Rare Summon');
INSERT INTO "Type_Operator" ("ID", "Name", "Name_Ref") VALUES
(0, 'None', 'None'),
(1, 'Plus', 'Plus'),
(2, 'Minus', 'Minus'),
(3, 'Multiple', 'Multiple'),
(4, 'PerPlus', 'PerPlus'),
(5, 'PerMinus', 'PerMinus'),
(6, 'Percent', 'Percent');
INSERT INTO "Type_SpawnScript" ("ID", "Name", "Name_Ref") VALUES
(0, 'None', 'None'),
(1, 'NPC_Spawn_Kael', 'NPC Spawn Kael'),
(2, 'NPC_Spawn_Zaha', 'NPC Spawn Zaha'),
(3, 'NPC_Spawn_ST23', 'NPC Spawn ST23'),
(4, 'NPC_Spawn_Vanhelsing', 'NPC Spawn Vanhelsing'),
(5, 'NPC_Spawn_Special', 'NPC Spawn Special'),
(6, 'NPC_Spawn_Mon', 'NPC Spawn Mon'),
(7, 'NPC_Spawn_Tue', 'NPC Spawn Tue'),
(8, 'NPC_Spawn_Wed', 'NPC Spawn Wed'),
(9, 'NPC_Spawn_Thu', 'NPC Spawn Thu'),
(10, 'NPC_Spawn_Fri', 'NPC Spawn Fri'),
(11, 'NPC_Spawn_Weekend', 'NPC Spawn Weekend'),
(12, 'NPC_Spawn_Victoria', 'NPC Spawn Victoria'),
(13, 'NPC_Spawn_Eri', 'NPC Spawn Eri'),
(14, 'NPC_Spawn_Zyden', 'NPC Spawn Zyden'),
(15, 'NPC_Spawn_Tutorial', 'NPC Spawn Tutorial'),
(16, 'NPC_Spawn_Story', 'NPC Spawn Story');
INSERT INTO "Type_StageGrade" ("ID", "Name", "Name_Ref") VALUES
(0, 'None', 'None'),
(1, 'Low', 'Low'),
(2, 'Middle', 'Middle'),
(3, 'High', 'High');
INSERT INTO "Type_StoreItem" ("ID", "Name", "Name_Ref") VALUES
(0, 'None', 'None'),
(1, 'Friend_Help', 'Friend Help'),
(2, 'HP_UP', 'HP UP'),
(3, 'Chance_UP', 'Chance UP'),
(4, 'Special_UP', 'Special UP'),
(5, 'Magnet', 'Magnet'),
(6, 'Flare', 'Flare');
INSERT INTO "Type_StoreTab" ("ID", "Name", "Name_Ref") VALUES
(0, 'None', 'None'),
(1, 'Crystal', 'Crystal'),
(2, 'Gold', 'Gold'),
(3, 'Heart', 'Heart'),
(4, 'Key', 'Key'),
(5, 'PresentCrystal', 'PresentCrystal');
INSERT INTO "Type_Skill" ("ID", "Name", "Name_Ref") VALUES
(0, 'Class_None', 'Class None'),
(1, 'StartActive', 'StartActive'),
(2, 'ConditionAuto', 'ConditionAuto'),
(3, 'Buff', 'Buff'),
(4, 'Debuff', 'Debuff');
INSERT INTO "Type_SkillFactor" ("ID", "Name", "Name_Ref") VALUES
(0, 'None', 'None'),
(1, 'Gold', 'Gold'),
(2, 'Defense', 'Defense'),
(3, 'Score', 'Score'),
(4, 'Hp', 'Hp'),
(5, 'Attack', 'Attack'),
(6, 'EveryAttack', 'EveryAttack'),
(7, 'Stun', 'Stun'),
(8, 'Slow', 'Slow'),
(9, 'AcrossBomb', 'AcrossBomb'),
(10, 'Pet_GreatTrans', 'Pet GreatTrans'),
(11, 'DoorBomb', 'DoorBomb'),
(12, 'AlloutAttack', 'AlloutAttack'),
(13, 'PowerControl', 'PowerControl'),
(14, 'Priest_Resurrection', 'Priest Resurrection'),
(15, 'Magnet', 'Magnet'),
(16, 'SpecialPoint', 'SpecialPoint'),
(17, 'LineAttack', 'LineAttack'),
(18, 'SpecialPointFull', 'SpecialPointFull'),
(19, 'BreathAttack', 'BreathAttack'),
(20, 'Clone', 'Clone'),
(21, 'Relay', 'Relay'),
(22, 'DeathSummon', 'DeathSummon'),
(23, 'RapidAttack', 'RapidAttack'),
(24, 'DropChance', 'DropChance'),
(25, 'AllStop', 'AllStop'),
(26, 'Dazzle', 'Dazzle'),
(27, 'RangeAttack', 'RangeAttack'),
(28, 'FenceUP', 'FenceUP'),
(29, 'CharDamage', 'CharDamage'),
(100, 'EventCakeCount', 'EventCakeCount');
INSERT INTO "Type_MonsterGrade" ("ID", "Name", "Name_Ref") VALUES
(0, 'None', 'None'),
(1, 'Normal', 'Normal'),
(2, 'Rare', 'Rare'),
(3, 'Legend', 'Legend'),
(4, 'Boss', 'Boss');
INSERT INTO "Type_MoveType" ("ID", "Name", "Name_Ref") VALUES
(0, 'Class_None', 'Class None'),
(1, 'RL_Move', 'RL Move'),
(2, 'FB_Move', 'FB Move'),
(3, 'Random_Move', 'Random Move'),
(4, 'F_Move', 'F Move');
INSERT INTO "Type_RankingGroup" ("ID", "Name", "Name_Ref") VALUES
(0, 'None', 'None'),
(1, 'GoldGroup', 'GoldGroup'),
(2, 'MasterGroup', 'MasterGroup'),
(3, 'LegendGroup', 'LegendGroup');
INSERT INTO "Type_Pet" ("ID", "Name", "Name_Ref", "OrderNum") VALUES
(1, 'Monkey', 'Monkey', 1),
(2, 'Cat', 'Cat', 2);
INSERT INTO "Type_Pet" ("ID", "Name", "Name_Ref", "OrderNum") VALUES
(3, 'Doraemon', 'Doraemon', 3),
(4, 'Maruko', 'Maruko', 4);
INSERT INTO "Type_Tutorial" ("ID", "Name", "Name_Ref", "Tutorial_Script") VALUES
(0, 'None', 'None', 'None'),
(1, 'Tuto_Vanhelsing', 'Tuto Vanhelsing', 'Tuto Vanhelsing'),
(3, 'Tuto_GetItem', 'Tuto GetItem', 'Tuto GetItem'),
(4, 'Tuto_BubbleItem', 'Tuto BubbleItem', 'Tuto BubbleItem'),
(5, 'Tuto_RuneMark', 'Tuto RuneMark', 'Tuto RuneMark'),
(6, 'Tuto_StarMark', 'Tuto StarMark', 'Tuto StarMark'),
(7, 'Tuto_JewelMark', 'Tuto JewelMark', 'Tuto JewelMark'),
(8, 'Tuto_DropHeart', 'Tuto DropHeart', 'Tuto DropHeart'),
(9, 'Tuto_Child', 'Tuto Child', 'Tuto Child'),
(10, 'Tuto_Kael', 'Tuto Kael', 'Tuto Kael'),
(11, 'Tuto_Victoria', 'Tuto Victoria', 'Tuto Victoria'),
(12, 'Tuto_Zaha', 'Tuto Zaha', 'Tuto Zaha'),
(13, 'Tuto_Eri', 'Tuto Eri', 'Tuto Eri'),
(14, 'Tuto_Zyden', 'Tuto Zyden', 'Tuto Zyden'),
(15, 'Tuto_CharInForce', 'Tuto CharInForce', 'Tuto CharInForce'),
(16, 'Tuto_Weapon', 'Tuto Weapon', 'Tuto Weapon'),
(17, 'Tuto_Artifact', 'Tuto Artifact', 'Tuto Artifact'),
(18, 'Intro_EggGhost', 'Intro EggGhost', 'Intro EggGhost'),
(19, 'Intro_EggGhost02', 'Intro EggGhost02', 'Intro EggGhost02'),
(20, 'Intro_Goblin', 'Intro Goblin', 'Intro Goblin'),
(21, 'Intro_DeathAngel', 'Intro DeathAngel', 'Intro DeathAngel'),
(22, 'Intro_Franken', 'Intro Franken', 'Intro Franken'),
(23, 'Intro_Werwolf', 'Intro Werwolf', 'Intro Werwolf'),
(24, 'Intro_Firewall', 'Intro Firewall', 'Intro Firewall'),
(25, 'Intro_SmallWitch', 'Intro SmallWitch', 'Intro SmallWitch'),
(26, 'Intro_Mirra', 'Intro Mirra', 'Intro Mirra'),
(27, 'Intro_Zombie', 'Intro Zombie', 'Intro Zombie'),
(28, 'Intro_FrozenCorpse', 'Intro FrozenCorpse', 'Intro FrozenCorpse'),
(29, 'Intro_VirginGhost', 'Intro VirginGhost', 'Intro VirginGhost'),
(30, 'Intro_ChinaGhost', 'Intro ChinaGhost', 'Intro ChinaGhost'),
(31, 'Intro_LittleGoblin', 'Intro LittleGoblin', 'Intro LittleGoblin'),
(32, 'Intro_Shield', 'Intro Shield', 'Intro Shield'),
(33, 'Intro_Reaper', 'Intro Reaper', 'Intro Reaper'),
(34, 'Intro_Yeti', 'Intro Yeti', 'Intro Yeti'),
(35, 'Intro_Dracula', 'Intro Dracula', 'Intro Dracula'),
(36, 'Tuto_Start', 'Tuto Start', 'Tuto Start');
-- items: currencies 3001-3020, then character/weapon/artifact/pet items (20000+ref id)
INSERT INTO "Item" ("ID", "Item_Type", "Item_Name", "Item_Type_Eng", "RefID", "Icon2", "Icon", "Prefab_Name") VALUES
(3001, 7, '金币', 'Gold', 0, 'Icon_Gold', 'Icon_3001', ''),
(3002, 8, '钻石', 'Crystal', 0, 'Icon_Crystal', 'Icon_3002', ''),
(3003, 9, '体力', 'Heart', 0, 'Icon_Heart', 'Icon_3003', ''),
(3004, 10, '人民币', 'Cash', 0, 'Icon_Cash', 'Icon_3004', ''),
(3005, 12, '符文券', 'Rune_Lottery', 0, 'Icon_Rune_Lottery', 'Icon_3005', ''),
(3006, 13, '普通宝物券', 'Normal_Artifact_Summon', 0, 'Icon_Normal_Artifact_Summon', 'Icon_3006', ''),
(3007, 14, '高级宝物券', 'Rare_Artifact_Summon', 0, 'Icon_Rare_Artifact_Summon', 'Icon_3007', ''),
(3008, 28, '普通武器券', 'Normal_Weapon_Summon', 0, 'Icon_Normal_Weapon_Summon', 'Icon_3008', ''),
(3009, 29, '高级武器券', 'Rare_Weapon_Summon', 0, 'Icon_Rare_Weapon_Summon', 'Icon_3009', ''),
(3015, 15, '红色符文', 'Rune_Red', 0, 'Icon_Rune_Red', 'Icon_3015', ''),
(3016, 16, '绿色符文', 'Rune_Green', 0, 'Icon_Rune_Green', 'Icon_3016', ''),
(3017, 17, '蓝色符文', 'Rune_Blue', 0, 'Icon_Rune_Blue', 'Icon_3017', ''),
(3018, 18, '灰色符文', 'Rune_Grey', 0, 'Icon_Rune_Grey', 'Icon_3018', ''),
(3019, 19, '紫色符文', 'Rune_Purple', 0, 'Icon_Rune_Purple', 'Icon_3019', ''),
(3020, 20, '金色符文', 'Rune_Gold', 0, 'Icon_Rune_Gold', 'Icon_3020', ''),
(21101, 1, '范海辛', 'Character', 1101, 'Icon_Character', 'Icon_21101', ''),
(21201, 1, '凯尔', 'Character', 2101, 'Icon_Character', 'Icon_21201', ''),
(21301, 1, '维多利亚', 'Character', 3101, 'Icon_Character', 'Icon_21301', ''),
(21401, 1, '扎哈', 'Character', 4101, 'Icon_Character', 'Icon_21401', ''),
(21501, 1, '艾莉', 'Character', 5101, 'Icon_Character', 'Icon_21501', ''),
(21601, 1, '泽登', 'Character', 6101, 'Icon_Character', 'Icon_21601', ''),
(24001, 26, '猎魔步枪', 'Weapon', 4001, 'Icon_Weapon', 'Icon_24001', ''),
(24171, 26, '新手步枪', 'Weapon', 4171, 'Icon_Weapon', 'Icon_24171', ''),
(24002, 26, '双枪', 'Weapon', 4002, 'Icon_Weapon', 'Icon_24002', ''),
(24003, 26, '长鞭', 'Weapon', 4003, 'Icon_Weapon', 'Icon_24003', ''),
(24004, 26, '符咒', 'Weapon', 4004, 'Icon_Weapon', 'Icon_24004', ''),
(24005, 26, '连弩', 'Weapon', 4005, 'Icon_Weapon', 'Icon_24005', ''),
(24006, 26, '散弹枪', 'Weapon', 4006, 'Icon_Weapon', 'Icon_24006', ''),
(24101, 26, '传说步枪', 'Weapon', 4101, 'Icon_Weapon', 'Icon_24101', ''),
(24102, 26, '唯一双枪', 'Weapon', 4102, 'Icon_Weapon', 'Icon_24102', ''),
(27101, 3, '力量符文', 'Artifact', 7101, 'Icon_Artifact', 'Icon_27101', ''),
(27102, 3, '守护符文', 'Artifact', 7102, 'Icon_Artifact', 'Icon_27102', ''),
(27103, 3, '财富符文', 'Artifact', 7103, 'Icon_Artifact', 'Icon_27103', ''),
(27104, 3, '传说符文', 'Artifact', 7104, 'Icon_Artifact', 'Icon_27104', ''),
(20501, 2, '小猴', 'Pet', 501, 'Icon_Pet', 'Icon_20501', ''),
(20502, 2, '小猴', 'Pet', 502, 'Icon_Pet', 'Icon_20502', ''),
(20503, 2, '小猴', 'Pet', 503, 'Icon_Pet', 'Icon_20503', ''),
(20601, 2, '小猫', 'Pet', 601, 'Icon_Pet', 'Icon_20601', ''),
(20602, 2, '小猫', 'Pet', 602, 'Icon_Pet', 'Icon_20602', ''),
(25001, 5, '好友助战', 'StoreItem', 1, 'Icon_StoreItem', 'StoreItem_1', ''),
(25002, 5, '磁铁', 'StoreItem', 5, 'Icon_StoreItem', 'StoreItem_2', ''),
(25003, 5, '必杀提升', 'StoreItem', 4, 'Icon_StoreItem', 'StoreItem_3', ''),
(25004, 5, '生命提升', 'StoreItem', 2, 'Icon_StoreItem', 'StoreItem_4', ''),
(25005, 5, '暴击提升', 'StoreItem', 3, 'Icon_StoreItem', 'StoreItem_5', ''),
(25006, 5, '闪光弹', 'StoreItem', 6, 'Icon_StoreItem', 'StoreItem_6', '');
-- real-money characters and pet
INSERT INTO "Item" ("ID", "Item_Type", "Item_Name", "Item_Type_Eng", "RefID", "Icon2", "Icon", "Prefab_Name") VALUES
(21701, 1, '但丁', 'Character', 7101, 'Icon_Character', 'Icon_21701', ''),
(21801, 1, '三藏', 'Character', 8101, 'Icon_Character', 'Icon_21801', ''),
(20702, 2, '叮当猫', 'Pet', 702, 'Icon_Pet', 'Icon_20702', '');
-- characters (1101 = default VanHelsing level 1)
INSERT INTO "Attribute_Char" ("ID", "Class", "Name", "WeaponType", "Level", "Damage", "Skill_Damage", "HeadShot_Bouns", "Client_BasicWeapon", "BasicWeapon", "FullLevel_Artifact", "MaxHP", "Matching_PetID", "Matching_SkillID", "PriceType", "Price", "Buy_Char", "Upgrade_Gold", "Upgrade_Diamond", "Upgrade_Point", "Acq_Condition", "Buy_Benefit", "Char_Script", "Weapon_Name", "Weapon_Script", "Prefab_Name", "Icon", "Upgrade_ID", "Special_Skill", "MainTarget_StunChance", "MainTarget_StunTime", "SubTarget_MaxCount", "SubTarget_Damage", "SubAttack_Length", "BulletCount", "Icon_Name", "Icon_Name2", "Victoria_ForceMax", "Victoria_ForceHitUse", "Victoria_ForceTimeUse", "Victoria_Recharge", "Start_Comment", "Message_Script", "Quality", "Fighting") VALUES
(1100, 1, '范海辛', 1, 0, 10, 30, 1.5, 24001, 4001, 7104, 100, 501, 101, 3001, 0, 1, 500, 5, 0, '', '', '范海辛的故事', '', '', 'Player_1', 'Char_1', 1101, 101, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_1', 'Char_Icon2_1', 0, 0, 0, 0, '出发！', '范海辛', 1, 100),
(1101, 1, '范海辛', 1, 1, 15, 40, 1.5, 24001, 4001, 7104, 120, 501, 101, 3001, 0, 21101, 1000, 10, 1, '', '', '范海辛的故事', '', '', 'Player_1', 'Char_1', 1102, 101, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_1', 'Char_Icon2_1', 0, 0, 0, 0, '出发！', '范海辛', 1, 110),
(1102, 1, '范海辛', 1, 2, 20, 50, 1.5, 24001, 4001, 7104, 140, 501, 101, 3001, 0, 1, 1500, 15, 2, '', '', '范海辛的故事', '', '', 'Player_1', 'Char_1', 1103, 101, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_1', 'Char_Icon2_1', 0, 0, 0, 0, '出发！', '范海辛', 1, 120),
(1103, 1, '范海辛', 1, 3, 25, 60, 1.5, 24001, 4001, 7104, 160, 501, 101, 3001, 0, 1, 2000, 20, 3, '', '', '范海辛的故事', '', '', 'Player_1', 'Char_1', 1104, 101, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_1', 'Char_Icon2_1', 0, 0, 0, 0, '出发！', '范海辛', 1, 130),
(1104, 1, '范海辛', 1, 4, 30, 70, 1.5, 24001, 4001, 7104, 180, 501, 101, 3001, 0, 1, 2500, 25, 4, '', '', '范海辛的故事', '', '', 'Player_1', 'Char_1', 1105, 101, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_1', 'Char_Icon2_1', 0, 0, 0, 0, '出发！', '范海辛', 1, 140),
(1105, 1, '范海辛', 1, 5, 35, 80, 1.5, 24001, 4001, 7104, 200, 501, 101, 3001, 0, 1, 3000, 30, 5, '', '', '范海辛的故事', '', '', 'Player_1', 'Char_1', 0, 101, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_1', 'Char_Icon2_1', 0, 0, 0, 0, '出发！', '范海辛', 1, 150),
(2100, 2, '凯尔', 2, 0, 10, 30, 1.5, 24002, 4002, 7104, 100, 501, 102, 3001, 5000, 1, 500, 5, 0, '', '', '凯尔的故事', '', '', 'Player_2', 'Char_2', 2101, 102, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_2', 'Char_Icon2_2', 0, 0, 0, 0, '出发！', '凯尔', 1, 100),
(2101, 2, '凯尔', 2, 1, 15, 40, 1.5, 24002, 4002, 7104, 120, 501, 102, 3001, 5000, 21201, 1000, 10, 1, '', '', '凯尔的故事', '', '', 'Player_2', 'Char_2', 2102, 102, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_2', 'Char_Icon2_2', 0, 0, 0, 0, '出发！', '凯尔', 1, 110),
(2102, 2, '凯尔', 2, 2, 20, 50, 1.5, 24002, 4002, 7104, 140, 501, 102, 3001, 5000, 1, 1500, 15, 2, '', '', '凯尔的故事', '', '', 'Player_2', 'Char_2', 0, 102, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_2', 'Char_Icon2_2', 0, 0, 0, 0, '出发！', '凯尔', 1, 120),
(3100, 3, '维多利亚', 3, 0, 10, 30, 1.5, 24003, 4003, 7104, 100, 501, 103, 3001, 5000, 1, 500, 5, 0, '', '', '维多利亚的故事', '', '', 'Player_3', 'Char_3', 3101, 103, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_3', 'Char_Icon2_3', 100, 10, 5, 2, '出发！', '维多利亚', 1, 100),
(3101, 3, '维多利亚', 3, 1, 15, 40, 1.5, 24003, 4003, 7104, 120, 501, 103, 3001, 5000, 21301, 1000, 10, 1, '', '', '维多利亚的故事', '', '', 'Player_3', 'Char_3', 3102, 103, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_3', 'Char_Icon2_3', 100, 10, 5, 2, '出发！', '维多利亚', 1, 110),
(3102, 3, '维多利亚', 3, 2, 20, 50, 1.5, 24003, 4003, 7104, 140, 501, 103, 3001, 5000, 1, 1500, 15, 2, '', '', '维多利亚的故事', '', '', 'Player_3', 'Char_3', 0, 103, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_3', 'Char_Icon2_3', 100, 10, 5, 2, '出发！', '维多利亚', 1, 120),
(4100, 4, '扎哈', 4, 0, 10, 30, 1.5, 24004, 4004, 7104, 100, 501, 104, 3002, 100, 1, 500, 5, 0, '', '', '扎哈的故事', '', '', 'Player_4', 'Char_4', 4101, 104, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_4', 'Char_Icon2_4', 0, 0, 0, 0, '出发！', '扎哈', 1, 100),
(4101, 4, '扎哈', 4, 1, 15, 40, 1.5, 24004, 4004, 7104, 120, 501, 104, 3002, 100, 21401, 1000, 10, 1, '', '', '扎哈的故事', '', '', 'Player_4', 'Char_4', 4102, 104, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_4', 'Char_Icon2_4', 0, 0, 0, 0, '出发！', '扎哈', 1, 110),
(4102, 4, '扎哈', 4, 2, 20, 50, 1.5, 24004, 4004, 7104, 140, 501, 104, 3002, 100, 1, 1500, 15, 2, '', '', '扎哈的故事', '', '', 'Player_4', 'Char_4', 0, 104, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_4', 'Char_Icon2_4', 0, 0, 0, 0, '出发！', '扎哈', 1, 120),
(5100, 5, '艾莉', 5, 0, 10, 30, 1.5, 24005, 4005, 7104, 100, 501, 105, 3002, 100, 1, 500, 5, 0, '', '', '艾莉的故事', '', '', 'Player_5', 'Char_5', 5101, 105, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_5', 'Char_Icon2_5', 0, 0, 0, 0, '出发！', '艾莉', 1, 100),
(5101, 5, '艾莉', 5, 1, 15, 40, 1.5, 24005, 4005, 7104, 120, 501, 105, 3002, 100, 21501, 1000, 10, 1, '', '', '艾莉的故事', '', '', 'Player_5', 'Char_5', 5102, 105, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_5', 'Char_Icon2_5', 0, 0, 0, 0, '出发！', '艾莉', 1, 110),
(5102, 5, '艾莉', 5, 2, 20, 50, 1.5, 24005, 4005, 7104, 140, 501, 105, 3002, 100, 1, 1500, 15, 2, '', '', '艾莉的故事', '', '', 'Player_5', 'Char_5', 0, 105, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_5', 'Char_Icon2_5', 0, 0, 0, 0, '出发！', '艾莉', 1, 120),
(6100, 6, '泽登', 6, 0, 10, 30, 1.5, 24006, 4006, 7104, 100, 501, 106, 3002, 100, 1, 500, 5, 0, '', '', '泽登的故事', '', '', 'Player_6', 'Char_6', 6101, 106, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_6', 'Char_Icon2_6', 100, 0, 10, 5, '出发！', '泽登', 1, 100),
(6101, 6, '泽登', 6, 1, 15, 40, 1.5, 24006, 4006, 7104, 120, 501, 106, 3002, 100, 21601, 1000, 10, 1, '', '', '泽登的故事', '', '', 'Player_6', 'Char_6', 6102, 106, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_6', 'Char_Icon2_6', 100, 0, 10, 5, '出发！', '泽登', 1, 110),
(6102, 6, '泽登', 6, 2, 20, 50, 1.5, 24006, 4006, 7104, 140, 501, 106, 3002, 100, 1, 1500, 15, 2, '', '', '泽登的故事', '', '', 'Player_6', 'Char_6', 0, 106, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_6', 'Char_Icon2_6', 100, 0, 10, 5, '出发！', '泽登', 1, 120);
-- real-money characters (SceneLobby.toPay)
INSERT INTO "Attribute_Char" ("ID", "Class", "Name", "WeaponType", "Level", "Damage", "Skill_Damage", "HeadShot_Bouns", "Client_BasicWeapon", "BasicWeapon", "FullLevel_Artifact", "MaxHP", "Matching_PetID", "Matching_SkillID", "PriceType", "Price", "Buy_Char", "Upgrade_Gold", "Upgrade_Diamond", "Upgrade_Point", "Acq_Condition", "Buy_Benefit", "Char_Script", "Weapon_Name", "Weapon_Script", "Prefab_Name", "Icon", "Upgrade_ID", "Special_Skill", "MainTarget_StunChance", "MainTarget_StunTime", "SubTarget_MaxCount", "SubTarget_Damage", "SubAttack_Length", "BulletCount", "Icon_Name", "Icon_Name2", "Victoria_ForceMax", "Victoria_ForceHitUse", "Victoria_ForceTimeUse", "Victoria_Recharge", "Start_Comment", "Message_Script", "Quality", "Fighting") VALUES
(7100, 7, '但丁', 2, 0, 10, 30, 1.5, 24002, 4002, 7104, 100, 501, 102, 3004, 30, 1, 500, 5, 0, '', '', '但丁的故事', '', '', 'Player_7', 'Char_7', 7101, 102, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_7', 'Char_Icon2_7', 0, 0, 0, 0, '出发！', '但丁', 1, 100),
(7101, 7, '但丁', 2, 1, 15, 40, 1.5, 24002, 4002, 7104, 120, 501, 102, 3004, 30, 21701, 1000, 10, 1, '', '', '但丁的故事', '', '', 'Player_7', 'Char_7', 0, 102, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_7', 'Char_Icon2_7', 0, 0, 0, 0, '出发！', '但丁', 1, 110),
(8100, 8, '三藏', 2, 0, 10, 30, 1.5, 24002, 4002, 7104, 100, 501, 102, 3004, 25, 1, 500, 5, 0, '', '', '三藏的故事', '', '', 'Player_8', 'Char_8', 8101, 102, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_8', 'Char_Icon2_8', 0, 0, 0, 0, '出发！', '三藏', 1, 100),
(8101, 8, '三藏', 2, 1, 15, 40, 1.5, 24002, 4002, 7104, 120, 501, 102, 3004, 25, 21801, 1000, 10, 1, '', '', '三藏的故事', '', '', 'Player_8', 'Char_8', 0, 102, 10, 1, 2, 0.5, 3.0, 12, 'Char_Icon_8', 'Char_Icon2_8', 0, 0, 0, 0, '出发！', '三藏', 1, 110);
-- character special skills 101-106, flare skill 201
INSERT INTO "Attribute_Skill" ("ID", "Name", "Name_Eng", "Skill_Type", "Skill_ContinueTime", "Skill_Factor", "SkillEffect_Oper", "SkillEffect_Value", "Cool_Time", "MainTarget_Oper", "MainTarget_Dmg", "SubTarget_Oper", "SubTarget_Dmg", "Skill_Effect_Description") VALUES
(101, '范海辛技能', 'Skill1', 1, 3000.0, 5, 1, 10.0, 10.0, 1, 50.0, 1, 20.0, '范海辛的特殊技能'),
(102, '凯尔技能', 'Skill2', 1, 3000.0, 5, 1, 10.0, 10.0, 1, 50.0, 1, 20.0, '凯尔的特殊技能'),
(103, '维多利亚技能', 'Skill3', 1, 3000.0, 5, 1, 10.0, 10.0, 1, 50.0, 1, 20.0, '维多利亚的特殊技能'),
(104, '扎哈技能', 'Skill4', 1, 3000.0, 5, 1, 10.0, 10.0, 1, 50.0, 1, 20.0, '扎哈的特殊技能'),
(105, '艾莉技能', 'Skill5', 1, 3000.0, 5, 1, 10.0, 10.0, 1, 50.0, 1, 20.0, '艾莉的特殊技能'),
(106, '泽登技能', 'Skill6', 1, 3000.0, 5, 1, 10.0, 10.0, 1, 50.0, 1, 20.0, '泽登的特殊技能');
INSERT INTO "Attribute_Skill" ("ID", "Name", "Name_Eng", "Skill_Type", "Skill_ContinueTime", "Skill_Factor", "SkillEffect_Oper", "SkillEffect_Value", "Cool_Time", "Skill_Effect_Description") VALUES
(201, '闪光弹', 'Flare', 1, 2000.0, 25, 1, 1.0, 15.0, 'Stops every monster');
-- weapons (4001 default, 4171 tutorial)
INSERT INTO "Attribute_Weapon" ("ID", "NameKOR", "WeaponSort", "WeaponType", "UsageClass", "RankType", "Grade", "Basic_Damage", "Skill_Damage", "Reload_Time", "HeadShot_Bonus", "BonusAttackType", "Powerup_PriceType01", "Powerup_PriceType01_Price", "Powerup_PriceType02", "Powerup_PriceType02_Price", "Icon_Name", "IconBG_Name", "Specialty_Script", "Summons_Script1", "Ballon_Script", "Powerup_Exp", "Powerup_Power", "Fighting", "Powerup_Sale") VALUES
(4001, '猎魔步枪', 1, 1, 1, 1, 1, 10, 20, '1.5', 1.5, 0, 3001, 500, 3002, 5, 'Weapon_4001', 'WeaponBG_1', '', '猎魔步枪', '猎魔步枪', 100, 1, 50, 100.0),
(4171, '新手步枪', 1, 1, 1, 1, 1, 10, 20, '1.5', 1.5, 0, 3001, 500, 3002, 5, 'Weapon_4171', 'WeaponBG_1', '', '新手步枪', '新手步枪', 100, 1, 50, 100.0),
(4002, '双枪', 1, 2, 2, 1, 1, 10, 20, '1.5', 1.5, 0, 3001, 500, 3002, 5, 'Weapon_4002', 'WeaponBG_1', '', '双枪', '双枪', 100, 1, 50, 100.0),
(4003, '长鞭', 2, 3, 3, 1, 1, 10, 20, '1.5', 1.5, 0, 3001, 500, 3002, 5, 'Weapon_4003', 'WeaponBG_1', '', '长鞭', '长鞭', 100, 1, 50, 100.0),
(4004, '符咒', 3, 4, 4, 1, 1, 10, 20, '1.5', 1.5, 0, 3001, 500, 3002, 5, 'Weapon_4004', 'WeaponBG_1', '', '符咒', '符咒', 100, 1, 50, 100.0),
(4005, '连弩', 1, 5, 5, 2, 1, 20, 40, '1.5', 1.5, 0, 3001, 500, 3002, 5, 'Weapon_4005', 'WeaponBG_2', '', '连弩', '连弩', 200, 2, 100, 100.0),
(4006, '散弹枪', 1, 6, 6, 2, 1, 20, 40, '1.5', 1.5, 0, 3001, 500, 3002, 5, 'Weapon_4006', 'WeaponBG_2', '', '散弹枪', '散弹枪', 200, 2, 100, 100.0),
(4101, '传说步枪', 1, 1, 1, 4, 1, 40, 80, '1.5', 1.5, 0, 3001, 500, 3002, 5, 'Weapon_4101', 'WeaponBG_4', '', '传说步枪', '传说步枪', 400, 4, 200, 100.0),
(4102, '唯一双枪', 1, 2, 2, 3, 1, 30, 60, '1.5', 1.5, 0, 3001, 500, 3002, 5, 'Weapon_4102', 'WeaponBG_3', '', '唯一双枪', '唯一双枪', 300, 3, 150, 100.0);
-- Reload_Time is in milliseconds (PlayerActor.Reload divides it by 1000)
UPDATE "Attribute_Weapon" SET "Reload_Time" = 1500 WHERE "Reload_Time" = 1.5;
-- Zyden's shotgun breathes fire: its effect in the class effect pool (PlayerZyden.OnShot)
UPDATE "Attribute_Weapon" SET "Weapon_Effect" = 'Zyden_DragonAttack' WHERE "ID" = 4006;
-- artifacts/symbols (7101 default)
INSERT INTO "Attribute_Artifact" ("ID", "Name", "Name_Eng", "Grade", "Artifact_SkillFactor01", "Oper01", "Skill_Value01", "Artifact_SkillFactor02", "Oper02", "Skill_Value02", "SkillID", "ApplyChar", "Icon", "Icon_Name", "Summons_script", "Balloon_script", "IsSummon", "Powerup_Exp", "Powerup_Gold", "Powerup_Power", "ArtifactSort", "RankType") VALUES
(7101, '力量符文', 'Symbol7101', 1, 6, 4, 5, 0, 0, 0, 0, 0, 'Symbol_7101', 'Symbol_7101', '（力量符文）效果+5%', '力量符文', '1', 100, 200, 1, 1.0, 1.0),
(7102, '守护符文', 'Symbol7102', 2, 1, 4, 10, 0, 0, 0, 0, 0, 'Symbol_7102', 'Symbol_7102', '（守护符文）效果+10%', '守护符文', '1', 200, 400, 2, 1.0, 2.0),
(7103, '财富符文', 'Symbol7103', 3, 12, 4, 15, 0, 0, 0, 0, 0, 'Symbol_7103', 'Symbol_7103', '（财富符文）效果+15%', '财富符文', '1', 300, 600, 3, 1.0, 3.0),
(7104, '传说符文', 'Symbol7104', 4, 14, 4, 20, 0, 0, 0, 0, 0, 'Symbol_7104', 'Symbol_7104', '（传说符文）效果+20%', '传说符文', '1', 400, 800, 4, 1.0, 4.0);
-- pets (level 0 = not owned)
INSERT INTO "Attribute_Pet" ("ID", "Class", "Name", "Level", "RunSpeed", "Stamina", "Recovery_Time", "Dmg", "Attack_Range", "Skill_Time", "SkillID01", "GiveType", "PriceType", "Price", "Upgrade_Gold", "Upgrade_Diamond", "Upgrade_Point", "Acq_Condition", "Script_Shot", "Script", "Prefab_Name", "Icon", "Upgrade_ID", "Attack_Effect", "Hit_Effect", "Message_Script1", "Attack_Sound", "Attack_Contime", "AttackType", "Attack_Cooltime", "Quality", "Fighting") VALUES
(501, 1, '小猴', 0, 5, 20000, 3000, 10, 3.0, 10000, 1, 1, 3001, 3000, 1000, 10, 0, '', '灵猴神击  Lv0', '小猴是你的好伙伴', 'Pet_1', 'Pet_1', 502, '', '', '确定购买小猴吗？', '', 1, 1, 2, 1, 20),
(502, 1, '小猴', 1, 5, 20000, 3000, 15, 3.0, 10000, 1, 1, 3001, 3000, 2000, 10, 1, '', '灵猴神击  Lv1', '小猴是你的好伙伴', 'Pet_1', 'Pet_1', 503, '', '', '确定购买小猴吗？', '', 1, 1, 2, 1, 40),
(503, 1, '小猴', 2, 5, 20000, 3000, 20, 3.0, 10000, 1, 1, 3001, 3000, 3000, 10, 2, '', '灵猴神击  Lv2', '小猴是你的好伙伴', 'Pet_1', 'Pet_1', 0, '', '', '确定购买小猴吗？', '', 1, 1, 2, 1, 60),
(601, 2, '小猫', 0, 5, 20000, 3000, 10, 3.0, 10000, 2, 1, 3001, 6000, 1000, 10, 0, '', '灵猫神爪  Lv0', '小猫是你的好伙伴', 'Pet_2', 'Pet_2', 602, '', '', '确定购买小猫吗？', '', 1, 1, 2, 1, 20),
(602, 2, '小猫', 1, 5, 20000, 3000, 15, 3.0, 10000, 2, 1, 3001, 6000, 2000, 10, 1, '', '灵猫神爪  Lv1', '小猫是你的好伙伴', 'Pet_2', 'Pet_2', 0, '', '', '确定购买小猫吗？', '', 1, 1, 2, 1, 40);
-- real-money pets (叮当猫 by SceneLobby.toPay, 小丸子 in the event pack)
INSERT INTO "Attribute_Pet" ("ID", "Class", "Name", "Level", "RunSpeed", "Stamina", "Recovery_Time", "Dmg", "Attack_Range", "Skill_Time", "SkillID01", "GiveType", "PriceType", "Price", "Upgrade_Gold", "Upgrade_Diamond", "Upgrade_Point", "Acq_Condition", "Script_Shot", "Script", "Prefab_Name", "Icon", "Upgrade_ID", "Attack_Effect", "Hit_Effect", "Message_Script1", "Attack_Sound", "Attack_Contime", "AttackType", "Attack_Cooltime", "Quality", "Fighting") VALUES
(701, 3, '叮当猫', 0, 5, 20000, 3000, 10, 3.0, 10000, 2, 1, 3004, 30, 1000, 10, 0, '', '灵猫神爪  Lv0', '叮当猫是你的好伙伴', 'Pet_3', 'Pet_3', 702, '', '', '确定购买叮当猫吗？', '', 1, 1, 2, 1, 20),
(702, 3, '叮当猫', 1, 5, 20000, 3000, 15, 3.0, 10000, 2, 1, 3004, 30, 2000, 10, 1, '', '灵猫神爪  Lv1', '叮当猫是你的好伙伴', 'Pet_3', 'Pet_3', 0, '', '', '确定购买叮当猫吗？', '', 1, 1, 2, 1, 40),
(801, 4, '小丸子', 0, 5, 20000, 3000, 10, 3.0, 10000, 2, 1, 3004, 29, 1000, 10, 0, '', '灵猫神爪  Lv0', '小丸子是你的好伙伴', 'Pet_4', 'Pet_4', 802, '', '', '确定购买小丸子吗？', '', 1, 1, 2, 1, 20),
(802, 4, '小丸子', 1, 5, 20000, 3000, 15, 3.0, 10000, 2, 1, 3004, 29, 2000, 10, 1, '', '灵猫神爪  Lv1', '小丸子是你的好伙伴', 'Pet_4', 'Pet_4', 0, '', '', '确定购买小丸子吗？', '', 1, 1, 2, 1, 40);
INSERT INTO "Attribute_PetSkill" ("ID", "Name", "Level", "Skill_ContinueTime", "Skill_Factor", "Skill_Value", "Dmg", "Dmg_Radius") VALUES
(1, '投掷香蕉', 1, '3', 2, 20, 20, 2.0),
(2, '猫爪', 1, '3', 3, 30, 30, 3.0);
-- ready-store items 1-6 (Type_StoreItem)
INSERT INTO "Attribute_StoreItem" ("ID", "Name", "Name_Eng", "UseType", "SkillID", "Cooltime", "Contime", "Icon", "Script", "IOS_Script", "ItemID", "Count", "Price_Type", "Price", "UseSound") VALUES
(1, '好友助战', 'Friend_Help', 1, 0, 0, 10000, 'StoreItem_1', '好友助战', '好友助战', 25001, 1, 3001, 300, ''),
(2, '磁铁', 'Magnet', 2, 0, 0, 10000, 'StoreItem_2', '磁铁', '磁铁', 25002, 1, 3001, 600, ''),
(3, '必杀提升', 'Special_UP', 2, 0, 0, 10000, 'StoreItem_3', '必杀提升', '必杀提升', 25003, 1, 3001, 900, ''),
(4, '生命提升', 'HP_UP', 2, 0, 0, 10000, 'StoreItem_4', '生命提升', '生命提升', 25004, 1, 3001, 1200, ''),
(5, '暴击提升', 'Chance_UP', 2, 0, 0, 10000, 'StoreItem_5', '暴击提升', '暴击提升', 25005, 1, 3001, 1500, ''),
(6, '闪光弹', 'Flare', 3, 201, 15000, 10000, 'StoreItem_6', '闪光弹', '闪光弹', 25006, 1, 3001, 1800, '');
-- stores: crystal 1-3, gold 55-57, heart 73-75, crystal gift 91
INSERT INTO "Store_List" ("ID", "Name", "OS", "Tab", "ProductID", "RateDiscount", "ItemID01", "Count01", "ItemID02", "Count02", "ItemID03", "Count03", "Price_Type", "Price", "Icon", "SurpriseFlag", "OnlyoneFlag", "Enable") VALUES
(1, '10钻石', 1, 1, 'aos_crystal_buy_10', '0', 3002, 10, 0, 0, 0, 0, 3004, 6.0, 'Store_1', 0, 0, 1),
(2, '30钻石', 1, 1, 'aos_crystal_buy_30', '0', 3002, 30, 0, 0, 0, 0, 3004, 18.0, 'Store_2', 0, 0, 1),
(3, '60钻石', 1, 1, 'aos_crystal_buy_60', '0', 3002, 60, 0, 0, 0, 0, 3004, 30.0, 'Store_3', 0, 0, 1),
(55, '1000金币', 1, 2, 'gold_1000', '0', 3001, 1000, 0, 0, 0, 0, 3002, 10.0, 'Store_55', 0, 0, 1),
(56, '5000金币', 1, 2, 'gold_5000', '0', 3001, 5000, 0, 0, 0, 0, 3002, 45.0, 'Store_56', 0, 0, 1),
(57, '10000金币', 1, 2, 'gold_10000', '0', 3001, 10000, 0, 0, 0, 0, 3002, 80.0, 'Store_57', 0, 0, 1),
(73, '5体力', 1, 3, 'heart_5', '0', 3003, 5, 0, 0, 0, 0, 3002, 5.0, 'Store_73', 0, 0, 1),
(74, '10体力', 1, 3, 'heart_10', '0', 3003, 10, 0, 0, 0, 0, 3002, 9.0, 'Store_74', 0, 0, 1),
(75, '20体力', 1, 3, 'heart_20', '0', 3003, 20, 0, 0, 0, 0, 3002, 16.0, 'Store_75', 0, 0, 1),
(91, '赠送10钻石', 1, 5, 'aos_crystal_gift_10', '0', 3002, 10, 0, 0, 0, 0, 3004, 6.0, 'Store_91', 0, 0, 1);
-- beginner pack (SceneLobbyCommon.UpdateBeginerSetStore)
INSERT INTO "Store_List" ("ID", "Name", "OS", "Tab", "ProductID", "RateDiscount", "ItemID01", "Count01", "ItemID02", "Count02", "ItemID03", "Count03", "Price_Type", "Price", "Icon", "SurpriseFlag", "OnlyoneFlag", "Enable") VALUES
(52, '新手礼包', 1, 0, 'aos_beginner_set', '', 3002, 30, 3001, 5000, 3003, 10, 3004, 6.0, 'Store_52', 0, 1, 1);
-- lottery prices: symbols 1-4, rune box 5-6, weapons 7-10
INSERT INTO "Lottery_Price" ("ID", "Lottery_Type", "PriceType", "Price") VALUES
(1, 2, 3001, 1000),
(2, 2, 3006, 1),
(3, 3, 3002, 30),
(4, 3, 3007, 1),
(5, 1, 3002, 10),
(6, 1, 3005, 1),
(7, 4, 3001, 1000),
(8, 4, 3008, 1),
(9, 5, 3002, 30),
(10, 5, 3009, 1);
INSERT INTO "ArtifactSlot_Price" ("ID", "ArtifactSlot_Name", "Slot_Num", "PriceType", "Price", "Condition_Script") VALUES
(1, '槽位1', 0, 3002, 0, ''),
(2, '槽位2', 1, 3002, 100, ''),
(3, '槽位3', 2, 3002, 150, '');
INSERT INTO "Artifact_Enchant" ("ID", "Enchant_Grade", "Chance", "Reward_Grade", "PriceType", "Price", "Prefab_Name", "OopsPoint", "Enchant_Exp") VALUES
(1, 1, 80, 2, 3001, 1000, '', 1, 100),
(2, 2, 60, 3, 3001, 2000, '', 1, 200),
(3, 3, 40, 4, 3001, 3000, '', 1, 300);
INSERT INTO "Artifact_Lottery" ("ID", "Artifact_Lottery_Type", "Artifact_Grade", "Chance") VALUES
(1, 2, 1, 70),
(2, 2, 2, 30),
(3, 3, 3, 70),
(4, 3, 4, 30);
-- 30-day sign-in
INSERT INTO "DailyCheck" ("Day_time", "Item_ID", "Item_Type", "Item_Num") VALUES
(1, 3001, 7, 500),
(2, 3001, 7, 500),
(3, 3002, 8, 10),
(4, 3001, 7, 500),
(5, 3001, 7, 500),
(6, 3002, 8, 10),
(7, 3001, 7, 500),
(8, 3001, 7, 500),
(9, 3002, 8, 10),
(10, 3001, 7, 500),
(11, 3001, 7, 500),
(12, 3002, 8, 10),
(13, 3001, 7, 500),
(14, 3001, 7, 500),
(15, 3002, 8, 10),
(16, 3001, 7, 500),
(17, 3001, 7, 500),
(18, 3002, 8, 10),
(19, 3001, 7, 500),
(20, 3001, 7, 500),
(21, 3002, 8, 10),
(22, 3001, 7, 500),
(23, 3001, 7, 500),
(24, 3002, 8, 10),
(25, 3001, 7, 500),
(26, 3001, 7, 500),
(27, 3002, 8, 10),
(28, 3001, 7, 500),
(29, 3001, 7, 500),
(30, 3002, 8, 10);
-- 7-day consecutive sign-in
INSERT INTO "Continuous_Check" ("ID", "consecutive_days", "Item_ID", "Item_Type", "Item_Num") VALUES
(1, 1, 3001, 7, 500),
(2, 2, 3002, 8, 10),
(3, 3, 3001, 7, 1000),
(4, 4, 3002, 8, 20),
(5, 5, 24002, 26, 1),
(6, 6, 3001, 7, 2000),
(7, 7, 27101, 3, 1);
-- attendance cards 1 and 2, days 1-7
INSERT INTO "Daily_Present" ("ID", "CardType", "Daily_Count", "ItemID01", "Count01", "ItemID02", "Count02", "ItemID03", "Count03", "Script") VALUES
(1, 1, 1, 3001, 300, 0, 0, 0, 0, '第1天'),
(2, 1, 2, 3001, 600, 0, 0, 0, 0, '第2天'),
(3, 1, 3, 3001, 900, 0, 0, 0, 0, '第3天'),
(4, 1, 4, 3001, 1200, 0, 0, 0, 0, '第4天'),
(5, 1, 5, 3001, 1500, 0, 0, 0, 0, '第5天'),
(6, 1, 6, 3001, 1800, 0, 0, 0, 0, '第6天'),
(7, 1, 7, 3001, 2100, 0, 0, 0, 0, '第7天'),
(8, 2, 1, 3001, 300, 3003, 5, 0, 0, '第1天'),
(9, 2, 2, 3001, 600, 3003, 5, 0, 0, '第2天'),
(10, 2, 3, 3001, 900, 3003, 5, 0, 0, '第3天'),
(11, 2, 4, 3001, 1200, 3003, 5, 0, 0, '第4天'),
(12, 2, 5, 3001, 1500, 3003, 5, 0, 0, '第5天'),
(13, 2, 6, 3001, 1800, 3003, 5, 0, 0, '第6天'),
(14, 2, 7, 3001, 2100, 3003, 5, 0, 0, '第7天');
INSERT INTO "ActivityDaily" ("ID", "ActivityPoint", "FinishCount", "name", "descript", "award") VALUES
(0, 10, 3, '完成关卡', '完成3次剧情关卡', '7,3001,200'),
(1, 10, 1, '每日副本', '完成1次每日副本', '7,3001,200'),
(2, 10, 1, '无限挑战', '完成1次无限挑战', '7,3001,200'),
(3, 10, 1, '战士升级', '升级1次战士', '7,3001,300'),
(4, 10, 1, '强化武器', '强化1次武器', '7,3001,300'),
(5, 10, 1, '宠物升级', '升级1次宠物', '7,3001,300'),
(6, 10, 1, '购买金币', '购买1次金币', '8,3002,5'),
(7, 10, 1, '召唤武器', '召唤1次武器', '7,3001,300'),
(8, 10, 1, '召唤战士', '召唤1次战士', '7,3001,300'),
(9, 10, 1, '符石升级', '升级1次符石', '7,3001,300');
INSERT INTO "ActivitySum" ("ID", "Need_Activity", "award") VALUES
(0, 30, '8,3002,10'),
(1, 60, '8,3002,20'),
(2, 90, '8,3002,30');
INSERT INTO "Invitation_Reward" ("ID", "Invitation_Count", "ItemID01", "Item_Count01") VALUES
(1, 5, 3002, 10),
(2, 10, 3002, 20),
(3, 15, 3002, 30);
-- ranking rewards 1-10
INSERT INTO "Ranking_Reward" ("ID", "Rank_Min", "Rank_Max", "reward", "RankingGroup", "RewardCount", "Rank_Reward") VALUES
(1, 1, 1, '', 1, 100, 3002),
(2, 2, 3, '', 1, 50, 3001),
(3, 4, 10, '', 1, 30, 3002),
(4, 11, 50, '', 1, 10, 3001),
(5, 51, 100, '', 1, 5, 3002),
(6, 1, 1, '', 2, 100, 3001),
(7, 2, 3, '', 2, 50, 3002),
(8, 4, 10, '', 2, 30, 3001),
(9, 1, 10, '', 2, 1000, 3002),
(10, 11, 100, '', 2, 500, 3001);
INSERT INTO "ThanksGiving_EventReward" ("ID", "EventCake_Count", "Reward_Item", "Reward_Count") VALUES
(1, 10, 3002, 5),
(2, 20, 3002, 10),
(3, 30, 3002, 15);
INSERT INTO "Attribute_TreasureBox" ("ID", "ItemType", "ItemId", "DropId") VALUES
(1, 7, 3001, 1),
(2, 7, 3001, 1);
INSERT INTO "TreasureBox_DropItems" ("ID", "Award_Stars", "Awards") VALUES
(1, '5,10,15', '7,3001,500|7,3001,1000;8,3002,5|7,3001,1500;8,3002,10;3,7101,1'),
(2, '5,10,15', '7,3001,1000|7,3001,2000;8,3002,10|7,3001,3000;8,3002,20;26,24002,1'),
(3, '5,10,15', '7,3001,1500|7,3001,3000;8,3002,15|7,3001,4500;8,3002,30;3,7102,1');
INSERT INTO "Drop_AfterFight" ("ID", "Dorp_Id", "ItemType", "ItemId", "DropRate") VALUES
(1, 1, 3, 7101, 30),
(2, 1, 26, 4002, 20);
INSERT INTO "Drop_AfterFight" ("ID", "Dorp_Id", "ItemType", "ItemId", "DropRate") VALUES
(3, 1, 7, 3001, 50);
INSERT INTO "Friend_List" ("ID", "AccountID", "Profile") VALUES
(1, 'guide', '');
-- worlds: story 1, tutorial 2, endless 5, weekday 6-11 (SpawnTableType = Type_SpawnScript)
INSERT INTO "Attribute_World" ("ID", "NameKOR", "NameENG", "SpawnTableType", "BaseClass", "CashClass", "Weekday", "Conditon_Script") VALUES
(1, '故事模式', 'Story', 16, 1, 0, 0, ''),
(2, '新手教学', 'Tutorial', 15, 1, 0, 0, ''),
(5, '无尽模式', 'Endless', 5, 1, 0, 0, ''),
(6, '周一', 'Mon', 6, 1, 0, 6, ''),
(7, '周二', 'Tue', 7, 1, 0, 7, ''),
(8, '周三', 'Wed', 8, 1, 0, 8, ''),
(9, '周四', 'Thu', 9, 1, 0, 9, ''),
(10, '周五', 'Fri', 10, 1, 0, 10, ''),
(11, '周末', 'Weekend', 11, 1, 0, 11, '');
-- stages: tutorial 11000, story 10001-10003, endless 15001, weekday 16006-16011
INSERT INTO "Attribute_Stage" ("ID", "WorldID", "StageTitle", "StageTableName", "StageGrade", "Map_Level", "Door_Count", "Map_Resource", "Limited_Time", "Fury_Time", "ItemSpeed", "Clear_Score", "Damage", "ClearCondition01", "ConditionValue01", "ClearCondition02", "BossID", "GoldLimit", "OneTime_RewardItemID", "OneTime_RewardGold", "OneTime_RewardCrystal", "RuneLimitCount", "GoldRuneLimitCount", "MinLootingCount", "MaxLootingCount", "Legend_Chance", "Unique_Chance", "Extra_Chance", "Normal_Chance", "SummonGold", "MissonScript", "SyonpScript", "FailedScript", "PerfectScore", "Bonus_Count", "UI_Tutorial", "Check_Stage", "Gold", "Fighting") VALUES
(11000, 2, '新手教学', 15, 1, 1, 3, 'Stage_Tutorial', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '新手教学', '挑战失败', 3000, 0, 1, 0, 100, 100),
(10001, 1, '第一关', 16, 1, 1, 3, 'Stage_Story01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '第一关', '挑战失败', 3000, 0, 0, 0, 100, 100),
(10002, 1, '第二关', 16, 1, 2, 3, 'Stage_Story01', 180.0, 10, 1.0, 2000, 10, 1, 0, 0, 0, 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '第二关', '挑战失败', 6000, 0, 0, 0, 200, 200),
(10003, 1, '第三关', 16, 1, 3, 3, 'Stage_Story02', 180.0, 10, 1.0, 3000, 10, 5, 1, 0, 5001, 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '击败首领', '第三关', '挑战失败', 9000, 0, 0, 0, 300, 300),
(15001, 5, '无尽地牢', 5, 1, 0, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 0, 0, 0, 100, 100),
(16006, 6, '周一地牢', 6, 1, 1, 3, 'Stage_Day01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 5000, 3002, 500, 5, 10, 3, 1, 1, 5, 15, 30, 50, 1000, '消灭所有怪物', '周一地牢', '挑战失败', 3000, 0, 0, 0, 100, 100),
(16007, 7, '周二地牢', 7, 1, 1, 3, 'Stage_Day01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 5000, 3002, 500, 5, 10, 3, 1, 1, 5, 15, 30, 50, 1000, '消灭所有怪物', '周二地牢', '挑战失败', 3000, 0, 0, 0, 100, 100),
(16008, 8, '周三地牢', 8, 1, 1, 3, 'Stage_Day01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 5000, 3002, 500, 5, 10, 3, 1, 1, 5, 15, 30, 50, 1000, '消灭所有怪物', '周三地牢', '挑战失败', 3000, 0, 0, 0, 100, 100),
(16009, 9, '周四地牢', 9, 1, 1, 3, 'Stage_Day01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 5000, 3002, 500, 5, 10, 3, 1, 1, 5, 15, 30, 50, 1000, '消灭所有怪物', '周四地牢', '挑战失败', 3000, 0, 0, 0, 100, 100),
(16010, 10, '周五地牢', 10, 1, 1, 3, 'Stage_Day01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 5000, 3002, 500, 5, 10, 3, 1, 1, 5, 15, 30, 50, 1000, '消灭所有怪物', '周五地牢', '挑战失败', 3000, 0, 0, 0, 100, 100),
(16011, 11, '周末地牢', 11, 1, 1, 3, 'Stage_Day01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 5000, 3002, 500, 5, 10, 3, 1, 1, 5, 15, 30, 50, 1000, '消灭所有怪物', '周末地牢', '挑战失败', 3000, 0, 0, 0, 100, 100);
INSERT INTO "Attribute_StageLock" ("ID", "World", "StageID", "InvitationCount", "ResultStarCount", "PriceType", "Price") VALUES
(1, 1, 10003, 3, 6, 3002, 10);
INSERT INTO "Attribute_NPCAI" ("ID", "Name", "Move_Type", "Move_Time_Min", "Move_Time_Max", "Attack_Prob", "Attack_Cooltime", "Move_Speed_Min", "Move_Speed_Max", "Front_Prob", "Back_Prob", "Left_Prob", "Right_Prob") VALUES
(1, 'Walker', 1, 1000, 3000, 30, 3000, 1.0, 2.0, 40, 20, 20, 20),
(2, 'Flyer', 2, 1000, 2000, 50, 2000, 2.0, 3.0, 50, 10, 20, 20);
-- monsters
INSERT INTO "Attribute_NPCAbility" ("ID", "Name", "DisplayName", "Entity_Type", "Level", "MaxHP", "Melee_Damage", "Shot_Damage", "Skill01", "Skill_Prob", "SkillCount_Max", "SkillAni_Time", "Atk_Type", "Score", "DropCountID", "DropID", "prefab_Name", "prefab_Scale", "Attack_Effect", "Death_Effect", "Attack_Sound", "Hit_Sound", "Death_Sound", "Charging_Time", "Charging_Effect", "Attack_Contime") VALUES
(1001, 'EggGhost', '蛋蛋鬼', 3, 1.0, 30, 5, 5, 0, 0, 0, 1, 1, 100, 1, 1, 'Mon_EggGhost', 1.0, '', 'Death_Effect', '', '', '', 0, '', 1000),
(1002, 'Goblin', '哥布林', 3, 1.0, 60, 5, 5, 0, 0, 0, 1, 1, 200, 1, 1, 'Mon_Goblin', 1.0, '', 'Death_Effect', '', '', '', 0, '', 1000),
(1003, 'Zombie', '僵尸', 3, 1.0, 100, 5, 5, 0, 0, 0, 1, 1, 300, 1, 1, 'Mon_Zombie', 1.0, '', 'Death_Effect', '', '', '', 0, '', 1000);
-- boss of stage 10003
INSERT INTO "Attribute_Boss" ("ID", "BossTypeName", "BossName", "Name", "Entity_Type", "MaxHP", "Dmg", "prefab_Name", "prefab_Scale", "Icon_Name", "Atk_Type", "Score", "Death_Effect", "Hit_Sound", "Death_Anitime", "Step01_Pattern", "Step02_Pattern", "Step03_Pattern", "BossTypeCheck", "DropID", "DropCountID", "Death_Sound") VALUES
(5001, 'Dracula', '德古拉', 'Dracula', 4, 1000, 20, 'Boss_Dracula', 1.0, 'Boss_Dracula', 1, 5000, '', '', 2, 1, 1, 1, 1, 1, 1, '');
INSERT INTO "Attribute_BossPattern" ("ID", "BossName", "PatternID", "PhaseId", "Position", "Move_Speed", "Skill", "Move_Time") VALUES
(1, 'Dracula', 1, 1, 0.0, 1.0, 1, 3000);
INSERT INTO "Attribute_BossSkill" ("ID", "Name", "Skill_Type", "Skill_ContinueTime", "Skill_Factor", "Ready_Time", "Dmg", "Dmg_Radius", "Debuff_Skill", "Melee_Distance", "Position_Count", "Ani_Index") VALUES
(1, '近战', 1, '1000', 1, 1000, 20.0, 2.0, '', 2.0, 1, 1),
(2, '远程', 2, '1000', 1, 1000, 15.0, 1.0, '', 0.0, 1, 2);
-- spawn rows: ID = stage*10 + n
INSERT INTO "NPC_Spawn_Tutorial" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type") VALUES
(110001, 2, 11000, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0),
(110002, 2, 11000, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0),
(110003, 2, 11000, 8000, 3, 0, '怪物', 1003, 1, 0, 0, 0.0, 0, 1, 1, 0, 3, 0, 1000, 3000, 0);
INSERT INTO "NPC_Spawn_Story" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type", "HP", "Attack", "Weithertips", "tips") VALUES
(100011, 1, 10001, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5, 0, ''),
(100012, 1, 10001, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5, 0, ''),
(100013, 1, 10001, 8000, 3, 0, '怪物', 1003, 1, 0, 0, 0.0, 0, 1, 1, 0, 3, 0, 1000, 3000, 0, 100, 5, 0, ''),
(100021, 1, 10002, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5, 0, ''),
(100022, 1, 10002, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5, 0, ''),
(100023, 1, 10002, 8000, 3, 0, '怪物', 1003, 1, 0, 0, 0.0, 0, 1, 1, 0, 3, 0, 1000, 3000, 0, 100, 5, 0, ''),
(100031, 1, 10003, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5, 0, ''),
(100032, 1, 10003, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5, 0, ''),
(100033, 1, 10003, 8000, 3, 0, '怪物', 1003, 1, 0, 0, 0.0, 0, 1, 1, 0, 3, 0, 1000, 3000, 0, 100, 5, 0, '');
INSERT INTO "NPC_Spawn_Special" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type", "HP", "Attack") VALUES
(150011, 5, 15001, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150012, 5, 15001, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150013, 5, 15001, 8000, 3, 0, '怪物', 1003, 1, 0, 0, 0.0, 0, 1, 1, 0, 3, 0, 1000, 3000, 0, 50, 5);
INSERT INTO "NPC_Spawn_Mon" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type", "HP", "Attack") VALUES
(160061, 6, 16006, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5),
(160062, 6, 16006, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5);
INSERT INTO "NPC_Spawn_Tue" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type", "HP", "Attack") VALUES
(160071, 7, 16007, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5),
(160072, 7, 16007, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5);
INSERT INTO "NPC_Spawn_Wed" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type", "HP", "Attack") VALUES
(160081, 8, 16008, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5),
(160082, 8, 16008, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5);
INSERT INTO "NPC_Spawn_Thu" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type", "HP", "Attack") VALUES
(160091, 9, 16009, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5),
(160092, 9, 16009, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5);
INSERT INTO "NPC_Spawn_Fri" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type", "HP", "Attack") VALUES
(160101, 10, 16010, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5),
(160102, 10, 16010, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5);
INSERT INTO "NPC_Spawn_Weekend" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type", "HP", "Attack") VALUES
(160111, 11, 16011, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5),
(160112, 11, 16011, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5);
-- looting
INSERT INTO "NPC_LootingCount" ("ID", "CountID", "Count", "Chance") VALUES
(1, 1, 1, 70000),
(2, 1, 2, 30000);
INSERT INTO "NPC_Looting" ("ID", "World", "PoolCocept", "DropID", "Onlyone", "BubbleItem", "ClearItem", "ItemID", "Chance") VALUES
(1, 1, 'Base', 1, 0, 0, 0, 1, 50000),
(2, 1, 'Base', 1, 0, 0, 0, 2, 30000),
(3, 1, 'Base', 1, 0, 0, 0, 3, 10000),
(4, 1, 'Base', 1, 0, 0, 0, 4, 10000);
INSERT INTO "NPC_LootingMark" ("ID", "World", "Concept", "MarkStar_Effect", "MarkStar_DropID", "MarkGold_Effect", "MarkGold_DropID", "MarkRune_Effect", "MarkRune_DropID", "ChangeSpeed") VALUES
(1, 1, 'Base', 'Mark_Star', 1, 'Mark_Gold', 1, 'Mark_Rune', 1, 3);
-- in-game drops (Item_Type = Type_Item: 7 Gold, 15 Rune_Red, 23 ScoreJewel)
INSERT INTO "Attribute_IngameItem" ("ID", "Name", "Item_Type", "SkillID", "Prefab", "Get_Value", "Get_Sound", "Get_Effect") VALUES
(1, '金币', 7, 0, 'Item_Gold', 10, 'Get_Item', 'Get_Effect'),
(2, '分数', 23, 0, 'Item_Score', 100, 'Get_Item', 'Get_Effect'),
(3, '符文', 15, 0, 'Item_Rune', 1, 'Get_Item', 'Get_Effect'),
(4, '分数宝石', 23, 0, 'Item_ScoreNumber', 500, 'Get_Item', 'Get_Effect');
INSERT INTO "Attribute_ClearItem" ("ID", "ClearItem_Name", "ClearItem_Type", "Piece_Count", "Icon_Name") VALUES
(1, 'GoldenKey', 1, 3, 'Clear_GoldenKey'),
(2, 'Map', 2, 3, 'Clear_Map'),
(3, 'Devil Sword', 3, 3, 'Clear_Devil_Sword'),
(4, 'CursedNecklace', 4, 3, 'Clear_CursedNecklace'),
(5, 'HolyBone', 5, 3, 'Clear_HolyBone'),
(6, 'PowerSeal', 6, 3, 'Clear_PowerSeal'),
(7, 'SealedLock', 7, 3, 'Clear_SealedLock'),
(8, 'SoulBottle', 8, 3, 'Clear_SoulBottle');
INSERT INTO "Attribute_Rune" ("ID", "Name", "Prefab", "Get_Value", "Get_Sound", "Get_Effect", "Rune_Point") VALUES
(1, 'Rune_Red', 'Rune_Rune_Red', '1', '', '', 1),
(2, 'Rune_Green', 'Rune_Rune_Green', '1', '', '', 1),
(3, 'Rune_Blue', 'Rune_Rune_Blue', '1', '', '', 1),
(4, 'Rune_Grey', 'Rune_Rune_Grey', '1', '', '', 1),
(5, 'Rune_Purple', 'Rune_Rune_Purple', '1', '', '', 1),
(6, 'Rune_Gold', 'Rune_Rune_Gold', '1', '', '', 1);
-- story stages 10004-10008: collect (7) with a rescued child, score (4) with a firewall, survive (2), time limit (6), recovery (10)
INSERT INTO "Attribute_Stage" ("ID", "WorldID", "StageTitle", "StageTableName", "StageGrade", "Map_Level", "Door_Count", "Map_Resource", "Limited_Time", "Fury_Time", "ItemSpeed", "Clear_Score", "Damage", "ClearCondition01", "ConditionValue01", "ConditionItem01", "Firewall", "Firewall_Count", "Firewall_Time", "Firewall_Damage", "Firewall_Radius", "Firewall_ReadyEffect", "Firewall_Effect", "GoldLimit", "OneTime_RewardItemID", "OneTime_RewardGold", "OneTime_RewardCrystal", "RuneLimitCount", "GoldRuneLimitCount", "MinLootingCount", "MaxLootingCount", "Legend_Chance", "Unique_Chance", "Extra_Chance", "Normal_Chance", "SummonGold", "MissonScript", "SyonpScript", "FailedScript", "PerfectScore", "Gold", "Fighting") VALUES
(10004, 1, '第四关', 16, 1, 4, 3, 'Stage_Story02', 180.0, 10, 1.0, 4000, 10, 7, 2, 1, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '收集2个金钥匙碎片', '第四关', '挑战失败', 12000, 400, 400),
(10005, 1, '第五关', 16, 1, 5, 3, 'Stage_Story01', 180.0, 10, 1.0, 5000, 10, 4, 500, 0, 1, 2, 3000, 5, 1.0, 'Firewall_Ready', 'Firewall', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '获得500分', '第五关', '挑战失败', 15000, 500, 500),
(10006, 1, '第六关', 16, 1, 6, 3, 'Stage_Story02', 180.0, 10, 1.0, 6000, 10, 2, 20, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '坚持20秒', '第六关', '挑战失败', 18000, 600, 600),
(10007, 1, '第七关', 16, 1, 7, 3, 'Stage_Story01', 180.0, 10, 1.0, 7000, 10, 6, 30, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '30秒内消灭所有怪物', '第七关', '挑战失败', 21000, 700, 700),
(10008, 1, '第八关', 16, 1, 8, 3, 'Stage_Story02', 180.0, 10, 1.0, 8000, 10, 10, 0, 22, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '拾取回复道具坚持到最后', '第八关', '挑战失败', 24000, 800, 800);
-- endless (StageTableName 5): grade 1 15001-15003, grade 2 15004-15010, grade 3 15011-15020
INSERT INTO "Attribute_Stage" ("ID", "WorldID", "StageTitle", "StageTableName", "StageGrade", "Map_Level", "Door_Count", "Map_Resource", "Limited_Time", "Fury_Time", "ItemSpeed", "Clear_Score", "Damage", "ClearCondition01", "ConditionValue01", "ConditionItem01", "Firewall", "Firewall_Count", "Firewall_Time", "Firewall_Damage", "Firewall_Radius", "Firewall_ReadyEffect", "Firewall_Effect", "GoldLimit", "OneTime_RewardItemID", "OneTime_RewardGold", "OneTime_RewardCrystal", "RuneLimitCount", "GoldRuneLimitCount", "MinLootingCount", "MaxLootingCount", "Legend_Chance", "Unique_Chance", "Extra_Chance", "Normal_Chance", "SummonGold", "MissonScript", "SyonpScript", "FailedScript", "PerfectScore", "Gold", "Fighting") VALUES
(15002, 5, '无尽地牢', 5, 1, 2, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15003, 5, '无尽地牢', 5, 1, 3, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15004, 5, '无尽地牢', 5, 2, 4, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15005, 5, '无尽地牢', 5, 2, 5, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15006, 5, '无尽地牢', 5, 2, 6, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15007, 5, '无尽地牢', 5, 2, 7, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15008, 5, '无尽地牢', 5, 2, 8, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15009, 5, '无尽地牢', 5, 2, 9, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15010, 5, '无尽地牢', 5, 2, 10, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15011, 5, '无尽地牢', 5, 3, 11, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15012, 5, '无尽地牢', 5, 3, 12, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15013, 5, '无尽地牢', 5, 3, 13, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15014, 5, '无尽地牢', 5, 3, 14, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15015, 5, '无尽地牢', 5, 3, 15, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15016, 5, '无尽地牢', 5, 3, 16, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15017, 5, '无尽地牢', 5, 3, 17, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15018, 5, '无尽地牢', 5, 3, 18, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15019, 5, '无尽地牢', 5, 3, 19, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100),
(15020, 5, '无尽地牢', 5, 3, 20, 3, 'Stage_Endless01', 180.0, 10, 1.0, 1000, 10, 1, 0, 0, 0, 0, 0, 0, 0.0, '', '', 5000, 3002, 500, 5, 10, 3, 1, 2, 5, 15, 30, 50, 1000, '消灭所有怪物', '无尽地牢', '挑战失败', 3000, 100, 100);
-- their spawn rows; 10004's monsters drop the collect pieces (mark 2) and the second carries a child to rescue (1004)
INSERT INTO "NPC_Spawn_Story" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type", "HP", "Attack", "Weithertips", "tips") VALUES
(100041, 1, 10004, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 2, 0, 1, 0, 1000, 3000, 0, 30, 5, 0, ''),
(100042, 1, 10004, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 2, 1004, 2, 0, 1000, 3000, 0, 60, 5, 0, ''),
(100043, 1, 10004, 8000, 3, 0, '怪物', 1003, 1, 0, 0, 0.0, 0, 1, 2, 0, 3, 0, 1000, 3000, 0, 100, 5, 0, ''),
(100051, 1, 10005, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5, 0, ''),
(100052, 1, 10005, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5, 0, ''),
(100053, 1, 10005, 8000, 3, 0, '怪物', 1003, 1, 0, 0, 0.0, 0, 1, 1, 0, 3, 0, 1000, 3000, 0, 100, 5, 0, ''),
(100061, 1, 10006, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5, 0, ''),
(100062, 1, 10006, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5, 0, ''),
(100063, 1, 10006, 8000, 3, 0, '怪物', 1003, 1, 0, 0, 0.0, 0, 1, 1, 0, 3, 0, 1000, 3000, 0, 100, 5, 0, ''),
(100071, 1, 10007, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5, 0, ''),
(100072, 1, 10007, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5, 0, ''),
(100073, 1, 10007, 8000, 3, 0, '怪物', 1003, 1, 0, 0, 0.0, 0, 1, 1, 0, 3, 0, 1000, 3000, 0, 100, 5, 0, ''),
(100081, 1, 10008, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5, 0, ''),
(100082, 1, 10008, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 60, 5, 0, ''),
(100083, 1, 10008, 8000, 3, 0, '怪物', 1003, 1, 0, 0, 0.0, 0, 1, 1, 0, 3, 0, 1000, 3000, 0, 100, 5, 0, '');
-- the survive stage (10006, 20 s) keeps a monster coming until its time is up, so its wave does not end first
INSERT INTO "NPC_Spawn_Story" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type", "HP", "Attack", "Weithertips", "tips") VALUES
(100064, 1, 10006, 19000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 30, 5, 0, '');
INSERT INTO "NPC_Spawn_Special" ("ID", "WorldID", "StageID", "Spawn_Time", "ApproachID", "SpawnPause", "NameKOR", "NPCAbility_ID", "NPCAI_ID", "BossID", "Attack_Add_Value", "Speed_Add_Value", "HP_Add_Value", "DropCountID", "DropMarkID", "HalloweenChild", "Door_Num", "Stand_Ani", "Approach_Time", "Knock_Time", "Tutorial_Type", "HP", "Attack") VALUES
(150021, 5, 15002, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150022, 5, 15002, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150031, 5, 15003, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150032, 5, 15003, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150041, 5, 15004, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150042, 5, 15004, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150051, 5, 15005, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150052, 5, 15005, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150061, 5, 15006, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150062, 5, 15006, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150071, 5, 15007, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150072, 5, 15007, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150081, 5, 15008, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150082, 5, 15008, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150091, 5, 15009, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150092, 5, 15009, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150101, 5, 15010, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150102, 5, 15010, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150111, 5, 15011, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150112, 5, 15011, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150121, 5, 15012, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150122, 5, 15012, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150131, 5, 15013, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150132, 5, 15013, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150141, 5, 15014, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150142, 5, 15014, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150151, 5, 15015, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150152, 5, 15015, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150161, 5, 15016, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150162, 5, 15016, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150171, 5, 15017, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150172, 5, 15017, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150181, 5, 15018, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150182, 5, 15018, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150191, 5, 15019, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150192, 5, 15019, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5),
(150201, 5, 15020, 2000, 1, 0, '怪物', 1001, 1, 0, 0, 0.0, 0, 1, 1, 0, 1, 0, 1000, 3000, 0, 50, 5),
(150202, 5, 15020, 5000, 2, 0, '怪物', 1002, 2, 0, 0, 0.0, 0, 1, 1, 0, 2, 0, 1000, 3000, 0, 50, 5);
-- the rescued child, the collect-piece drop (DropID 2, ClearItem), the key (21, SummonKey) and the recovery item (22)
INSERT INTO "Attribute_NPCAbility" ("ID", "Name", "DisplayName", "Entity_Type", "Level", "MaxHP", "Score", "prefab_Name", "prefab_Scale") VALUES
(1004, 'Child', '孩子', 5, 1.0, 10, 500, 'Mon_Child', 1.0);
INSERT INTO "NPC_LootingMark" ("ID", "World", "Concept", "MarkStar_Effect", "MarkStar_DropID", "MarkGold_Effect", "MarkGold_DropID", "MarkRune_Effect", "MarkRune_DropID", "ChangeSpeed") VALUES
(2, 1, 'Collect', 'Mark_Star', 2, 'Mark_Gold', 2, 'Mark_Rune', 2, 3);
INSERT INTO "NPC_Looting" ("ID", "World", "PoolCocept", "DropID", "Onlyone", "BubbleItem", "ClearItem", "ItemID", "Chance") VALUES
(5, 1, 'Collect', 2, 0, 0, 1, 0, 100000),
(6, 1, 'Collect', 2, 0, 0, 0, 1, 100000);
INSERT INTO "Attribute_IngameItem" ("ID", "Name", "Item_Type", "SkillID", "Prefab", "Get_Value", "Get_Sound", "Get_Effect") VALUES
(21, '钥匙', 27, 0, 'Item_Key', 1, 'Get_Item', 'Get_Effect'),
(22, '回复药水', 9, 0, 'Item_Recovery', 20, 'Get_Item', 'Get_Effect');
-- post-game hints: Upgrade_Gold / Upgrade_Diamond read as item ids (GameConditionUpgradeManager), the level-1 pets' buy condition (3 story stages cleared)
INSERT INTO "Item" ("ID", "Item_Type", "Item_Name", "Item_Type_Eng", "RefID", "Icon2", "Icon", "Prefab_Name") VALUES
(10, 8, '10钻石', 'Crystal', 0, 'Icon_Crystal', 'Icon_3002', ''),
(1000, 7, '1000金币', 'Gold', 0, 'Icon_Gold', 'Icon_3001', ''),
(1500, 7, '1500金币', 'Gold', 0, 'Icon_Gold', 'Icon_3001', ''),
(2000, 7, '2000金币', 'Gold', 0, 'Icon_Gold', 'Icon_3001', ''),
(2500, 7, '2500金币', 'Gold', 0, 'Icon_Gold', 'Icon_3001', ''),
(3000, 7, '3000金币', 'Gold', 0, 'Icon_Gold', 'Icon_3001', '');
UPDATE "Attribute_Pet" SET "PriceChange_ConditionType" = 1, "ConditionValue01" = 1, "ConditionValue02" = 3 WHERE "Level" = 1;
-- the tutorial stage carries no key (its steps lead no bubble pick-up)
UPDATE "Attribute_Stage" SET "MinLootingCount" = 0, "MaxLootingCount" = 0 WHERE "ID" = 11000;
-- the endless world is world 100, as the code reads it (UReadyStore.cs:226, GameClearManager.cs:354, SceneGame.cs:596): its fall freezes no time
UPDATE "Attribute_World" SET "ID" = 100 WHERE "ID" = 5;
UPDATE "Attribute_Stage" SET "WorldID" = 100 WHERE "StageTableName" = 5;
