/*
 * Builds in code the prefabs and scenes the game's scripts would get from the editor, taking most
 * prefab names from the design database. Setup compiles the design SQL and reads prefab, map and
 * effect names from a temporary copy. It then registers blank prefabs with Prefab and a builder
 * for each scene with Scene, both described by spec strings. Build turns a spec into inactive
 * objects with components and explicit field values, and then runs Fill over every object to wire
 * public fields by child or ancestor name. Find resolves component names through a static cache
 * filled once. StartLogin depends on Setup having registered the login scene.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using SQLite;
using UnityEngine;

// Unity's part of the start: the data folder, the "DesignData" asset, blank prefabs, and each scene's root objects.
// A spec is a list of entries "path:Comp,Comp{field=value}" separated by spaces ('~' is a space inside a name):
// '!' after a name = created inactive, '#Tag' = tag, '%Layer' = layer, '@x,y,z' = local position, "./x" = under the last full path, '+Comp' = one more of that component. A public field (GameObject,
// component, List<GameObject>, GameObject[] or List<component>: its children) is given the direct child named like the field, as the editor's
// serialized reference would be (also inside [Serializable] field objects such as list-box infos), else the ancestor so named; "{Field=@path}" gives it a registered prefab, "{Field=Root/path}" the object at that full path built before it (a tween's eventReceiver, a button's target). Roots wake in spec order, so the objects others look up by name come first.
public static class GameHost
{
    /// <summary>
    /// Cache from a component type's simple name to the type, shared by every Build call. Find
    /// fills it on its first call. Because of TryAdd, the first type seen under a name wins, and
    /// the game assembly is searched before its references.
    /// </summary>
    static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

    public static void Setup(string dataDir, string sqlPath)
    {
        Directory.CreateDirectory(dataDir);
        // Both the persistent and the streaming-assets path point at the same folder, so game code
        // reading either one finds the same files.
        Application.persistentDataPath = dataDir;
        Application.streamingAssetsPath = dataDir;
        // These bytes are written to the temporary file for querying and later handed to
        // DesignData unchanged, so the game reads the same rows that named the prefabs.
        byte[] db = DesignDatabase.Build(sqlPath);
        List<string> maps, chars, pets, actors, items, effects;
        // A fresh GUID in the name keeps separate runs from sharing a file; the connection below
        // opens a file path rather than bytes.
        string tmp = Path.Combine(Path.GetTempPath(), "GameHost_" + Guid.NewGuid().ToString("N") + ".db");
        File.WriteAllBytes(tmp, db);
        // The using block closes the connection before File.Delete removes the file.
        using (SQLiteConnection c = new SQLiteConnection(tmp))
        {
            // One entry per map resource, as "name:count", where count is the largest Door_Count
            // among that map's stage rows. Rows with Door_Count 2 and 3 for the same map give
            // "name:3", and that scene gets three doors.
            maps = c.QueryScalars<string>("SELECT Map_Resource || ':' || MAX(Door_Count) FROM Attribute_Stage WHERE Map_Resource <> '' GROUP BY Map_Resource");
            // Entries are "prefab:class"; the class number indexes playerScripts when the player
            // prefabs are built.
            chars = c.QueryScalars<string>("SELECT DISTINCT Prefab_Name || ':' || Class FROM Attribute_Char WHERE Prefab_Name <> ''");
            pets = c.QueryScalars<string>("SELECT DISTINCT Prefab_Name FROM Attribute_Pet WHERE Prefab_Name <> ''");
            items = c.QueryScalars<string>("SELECT DISTINCT Prefab FROM Attribute_IngameItem WHERE Prefab <> ''");
            // Each result is already a spec: the prefab name, its root components, and Body/Head
            // children (Head with bHead set) for NPCs, or a Body with BossPartInfo for bosses.
            // UNION drops repeated rows across the two tables.
            actors = c.QueryScalars<string>("SELECT DISTINCT prefab_Name || ':MonsterActor,Animator ./Body:ActorPart,SkinnedMeshRenderer ./Head:ActorPart{bHead=true}' FROM Attribute_NPCAbility WHERE prefab_Name <> '' " +
                "UNION SELECT DISTINCT prefab_Name || ':BossActor,Animator,AnimatorEvents ./Body:BossPartInfo' FROM Attribute_Boss WHERE prefab_Name <> ''");
            // Names of effects spawned on death, pickup and firewall. UNION merges repeats; empty
            // and null names are filtered out when blankEffects is built.
            effects = c.QueryScalars<string>("SELECT Death_Effect FROM Attribute_NPCAbility UNION SELECT Death_Effect FROM Attribute_Boss UNION SELECT Get_Effect FROM Attribute_IngameItem UNION SELECT Firewall_ReadyEffect FROM Attribute_Stage UNION SELECT Firewall_Effect FROM Attribute_Stage");
        }
        File.Delete(tmp);

        // The returned root is already active; the database bytes and password are assigned to its
        // component after Prefab returns.
        DesignData data = Prefab("DesignData", "DesignData:DesignData").GetComponent<DesignData>();
        data.DatabaseFile = new TextAsset("DesignData", db);
        data.Password = "";
        // Victoria's touch trail (PlayerVictoria.Gesture_Effect_Object), and Zyden's breath in the class effect pool (weapon 4006's Weapon_Effect)
        Prefab("Effect/Victoria_Gesture", "Victoria_Gesture:ParticleSystem");
        Prefab("Pool/GameClassParticlePool/Zyden_DragonAttack", "Zyden_DragonAttack:EffectDragonAttack,ParticleSystem");
        // The index is the character row's Class: 0 to 2 give PlayerGunner, 3 PlayerVictoria, 4
        // PlayerZaha, 5 PlayerEri, 6 PlayerZyden. Victoria's "@Effect/Victoria_Gesture" resolves
        // through Resources.Load while her prefab is built, which is why that effect is registered
        // just above.
        string[] playerScripts = { "PlayerGunner", "PlayerGunner", "PlayerGunner", "PlayerVictoria{Gesture_Effect_Object=@Effect/Victoria_Gesture}", "PlayerZaha", "PlayerEri", "PlayerZyden" };
        // A class of 7 or more falls back to index 0 (PlayerGunner); a non-numeric class makes
        // int.Parse throw FormatException.
        foreach (string[] ch in chars.Select(x => x.Split(':')))
            Prefab("Prefabs/Player/" + ch[0], ch[0] + ":" + playerScripts[int.Parse(ch[1]) < playerScripts.Length ? int.Parse(ch[1]) : 0] + ",Animator,Collider").layer = LayerMask.NameToLayer("Player");   // not in the way of the touch casts
        // Each pet gets two prefabs: a plain lobby one, and a pool one with Animator and
        // AnimatorEvents that PetAnimation configures before the prefab is activated.
        foreach (string pet in pets) { Prefab("Prefabs/Pet/" + pet, pet + ":PetActor"); Prefab("Pool/GameActorPool/" + pet, pet + ":PetActor,Animator,AnimatorEvents", PetAnimation); }
        // the monsters' and bosses' parts: a collider each, on layer Ghost, where the casts of a drag and of Victoria's auto-attack find them
        foreach (string actor in actors.Append("MiniMapActor:UMiniMapActor,UISprite,UISpriteAnimation"))
            foreach (Transform part in Prefab("Pool/GameActorPool/" + actor.Split(':')[0], actor + " ./GaugePos", BossAnimation).transform)
                if (part.GetComponent<ActorPart>() != null || part.GetComponent<BossPartInfo>() != null) { part.gameObject.AddComponent<Collider>(); part.gameObject.layer = LayerMask.NameToLayer("Ghost"); }
        // the child a spawn row brings comes where its prefab stands (GameActorManager.SpawActor places it nowhere): in the air before the middle door
        ((GameObject)Resources.Load("Pool/GameActorPool/Mon_Child")).transform.position = new Vector3(0, 3, 8);
        // An entry with no ':' (TouchIndicate, FriendName, ...) builds a bare object; the text
        // before ':' is both the resource name and the root name.
        foreach (string item in "ElementText:ElementText MonsterGauge:UISlider Dummy:Animator TouchIndicate FriendName LeftVisible RightVisible".Split(' '))
            Prefab("Pool/GameItemPool/" + item.Split(':')[0], item);
        Prefab("Pool/GameItemPool/Mark", "Mark ./Sprite:UISprite");
        // the in-game info label: fades and rises, and its fade's end puts it back in the pool
        Prefab("Pool/GameItemPool/InfoLabel", "InfoLabel:UInfoLabel ./Label:UILabel,TweenAlpha{from=1;to=0;eventReceiver=InfoLabel;callWhenFinished=TweenEnd},TweenPosition");
        // Every design-row loot item gets LootItemInfo and a trigger collider.
        foreach (string item in items) Prefab("Pool/GameItemPool/" + item, item + ":LootItemInfo,Collider{isTrigger=true}");
        // the bar of a boss a spawn row brings
        string bossBar = "BossGauge:UBossUI ./Portait:UISprite ./HP_1:UISprite,UBossGaugeDirect ./HP_2:UISprite,UBossGaugeDirect ./HP_3:UISprite,UBossGaugeDirect";
        // The same spec is reused for the in-game BossUI, with the root renamed and its sprites
        // made inactive.
        Prefab("Pool/GameItemPool/BossGauge", bossBar);
        // the pick-ups that are not thrown loot: the key bubble DropSystem spawns, the item the recovery condition drops
        string bubbleItems = "Item_Key:BubbleItem,Collider Item_Recovery:RecoveryItem,Collider";
        // Split(':')[0] is only the name, so "Item_Key:BubbleItem,Collider" registers under
        // Pool/GameItemPool/Item_Key.
        foreach (string item in bubbleItems.Split(' ')) Prefab("Pool/GameItemPool/" + item.Split(':')[0], item);
        // The relay panel in the game scene names this prefab with "@UI/Game/CharacterSelectItem",
        // so it is registered before any scene is built.
        Prefab("UI/Game/CharacterSelectItem", "CharacterSelectItem:UCharacterSelectItem ./CurrentCharacterObject ./SelectButtonObject:UIButton,Collider ./SelectButtonObject/SelectButtonLabel:UILabel ./CharSprite:UISprite");
        // Seven formations, Formation_1 to Formation_7, each with three position children.
        for (int i = 1; i < 8; i++) Prefab("Pool/GameItemPool/Formation_" + i, "Formation_" + i + " ./Pos_1 ./Pos_2 ./Pos_3");   // GameStageManager.Drop_Formation_Max
        Prefab("Pool/GameItemPool/PetSpeech", "PetSpeech ./Label:UILabel");
        Prefab("Prefabs/Player/AI_Player", "AI_Player:PlayerAI");
        // blank placeholders for the other effects the code and the design rows spawn
        string blankEffects = string.Concat(("AllGhost_Headshot AllGhost_Slow Character_Gethit ClearItem_Complete Collect_Item Firework_Curtain Friend_Appear GiftBox_Death " +
            "Item_bubble_Crash Popup_Star STAR_ORange Sheild Special_Button_Start StarFanatique_02_v1").Split(' ').Concat(effects.Where(e => !string.IsNullOrEmpty(e))).Select(e => " ./" + e + "!"));
        // The three AllGhost_Death_* effects carry UGoldGetEffect. The rest are empty inactive
        // objects under the pool.
        Prefab("Pool/GameParticlePool", "GameParticlePool:SpawnPool ./ExclamationMark! ./AllGhost_Death_Gold!:UGoldGetEffect ./AllGhost_Death_Score!:UGoldGetEffect ./AllGhost_Death_Rune!:UGoldGetEffect" + blankEffects);
        Prefab("Pool/PreviewActorPool", "PreviewActorPool:SpawnPool" + string.Concat(pets.Select(p => " ./" + p + "!:PetActor,Animator")));   // the lobby's pet previews
        Prefab("Prefabs/NewTask/NewtaskPanel", "NewtaskPanel:NewTask");
        // Task list row: icon, count and source labels, a progress label and sprite, and three
        // bare state objects.
        Prefab("Prefabs/taskItem/taskItem", "taskItem:UTaskItem ./iconSprite:UISprite ./numLabel:UILabel ./srcLabel:UILabel ./srchuoyueLabel:UILabel" +
            " ./jinduLabel:UILabel ./jinduSprite:UISprite ./lingqu ./qianwang ./ook");
        Prefab("UI/Lobby/RewardItem", "RewardItem ./num:UILabel ./name:UILabel ./icon:UISprite ./bg:UISprite");
        Prefab("UI/Lobby/WeaponEnchantSelectListItem", "WeaponEnchantSelectListItem:UWeaponEnchantSelectListItem ./uitoggle:UIToggle ./GradeLabel:UILabel ./ItemNameLabel:UILabel");
        Prefab("UI/Lobby/EveryDayAwardItem", "EveryDayAwardItem:UEveryDayAwardItem,UIPanel ./AlreadyTake ./CanTake ./Pass ./loopSprite ./itemSprite:UISprite ./DayLabel:UILabel ./NumberLabel:UILabel");
        // A click on the mail row calls OnClickMail through UIButtonMessage. The lobby's
        // MailListPanel names this prefab as its mailItemPrefab.
        Prefab("UI/Lobby/MailItem", "MailItem:UMailListPageItem,Collider,UIButtonMessage{functionName=OnClickMail} ./MailTitle:UILabel ./ItemIsRead:UILabel ./MailDate:UILabel ./MailItemSprite:UISprite");
        // Attachment icon that the mail item panel's attachmentPrefab points to, with its count
        // label.
        Prefab("UI/Lobby/MailAttachment", "MailAttachment:UISprite ./AttachmentCount:UILabel");
        Prefab("UI/Lobby/RankDungeonRewardItem", "RankDungeonRewardItem ./ItemSprite:UISprite ./ItemCountLabel:UILabel ./ItemNameLabel:UILabel");

        // Prefixed to the login, load, lobby and UI scene specs. It ends with a space, so the next
        // root entry stays separate. Its "./" entries hang under UICommonAnchor/CommonMsgBoxTypeA,
        // the last full path. The OK buttons get IsOk=true; the cancel button keeps its default.
        string msgBox = "UICommonAnchor/CommonMsgBoxTypeA:UCommonMessageBoxTypeA ./BackPanel ./MBMessageBox/Message:UILabel " +
            "./EmptyMessageBox/Message:UILabel ./MBOkButton:UCommonMessageBoxBtn{IsOk=true} ./MBCancelButton:UCommonMessageBoxBtn " +
            "./OkButton:UCommonMessageBoxBtn{IsOk=true} ./OKLabel:UILabel ./MBOKLabel:UILabel ";
        // The login panels are inactive children of SceneLogin ('!'). ResolutionMng and SceneLogin
        // are separate roots that wake in that order.
        Scene(SceneData.Scenes[eScene.SCENE_LOGIN], msgBox + "ResolutionMng:ResolutionManager SceneLogin:SceneLogin ./TermsPanel!:UTerms " +
            "./NickPanel!:UNickName ./NickPanel/InputLabel:UILabel ./RecommendationNamePanel!:URecommendationName ./LoginPCPanel!:ULoginPC ./LoginAndroidPanel!:ULoginAndroid " +
            "./LoginIOSPanel!:ULoginIOS ./TouchPanel! ./InitStateObject/InitStateLabel:UILabel ./LogoPanel");
        // The load types, success type and tip object start inactive; the tip's two labels sit
        // under TipObject.
        Scene(SceneData.Scenes[eScene.SCENE_LOAD], msgBox + "SceneLoad:SceneLoad LoadPanel:ULoad ./LoadTypeList/LoadType01! ./MissionSuccessLoadType! " +
            "./TipObject! ./TipObject/Label_TipTitle:UILabel ./TipObject/Label_TipScript:UILabel");
        // The CG scene has a single root with a skip button.
        Scene(SceneData.Scenes[eScene.SCENE_CG], "CG:UCG ./btnPass:UIButton");

        // Five stage entries, Stage1 to Stage5, each with its focus sprite, nh sprite and tutorial
        // object inactive and a level label. The "./" prefix resolves against SceneLobby, the last
        // full path in the lobby spec where this string is inserted.
        string stageItems = string.Concat(Enumerable.Range(1, 5).Select(i => string.Format(" ./StoryActStageListPanel/StageItemList/Stage{0}:UStageMapItem " +
            "./StoryActStageListPanel/StageItemList/Stage{0}/FocusSprite! ./StoryActStageListPanel/StageItemList/Stage{0}/nhSprite! " +
            "./StoryActStageListPanel/StageItemList/Stage{0}/TutorialObject! ./StoryActStageListPanel/StageItemList/Stage{0}/LevelLabel:UILabel", i)));
        // "Name:Component" pairs made children of SceneLobby in the lobby spec. All but
        // CharacterStatePanel become inactive there. SymbolChangeSlotDlg:Transform adds nothing,
        // because GetComponent returns the object's existing transform.
        string lobbyPanels = "CharacterListPanel:UCharacterList CharacterStatePanel:UCharacterState ConditionUpgradePanel:UConditionUpgrade " +
            "FriendInviteListPanel:UFriendInviteList MailListPanel:UMailListNew NoticeAttendanceCardEventResult:UNoticeAttendanceCardEventResult " +
            "RankDungeonPanel:URankDungeonList ReadyStorePanel:UReadyStore RuneHoldPanel:UMapJLManager,URuneHold RuneSummonResultDlg:URuneSummonResultDlg " +
            "StoreListPanel:UStoreList StoryActStageListPanel:UStoryActStageList,TweenPosition SymbolChangeDlg:USymbolChangeDlg " +
            "SymbolMolderDlg:USymbolMolderDlg SymbolMolderSelectListPanel:USymbolMolderSelectList SymbolRecallResultDlg:USymbolRecallResultDlg " +
            "SymbolSlotOpenDlg:USymbolSlotOpen TaskViewPanel:UTaskViewManager WeaponEnchantDlg:UWeaponEnchantDlg " +
            "WeaponEnchantSelectListPanel:UWeaponEnchantSelectList WeaponInfoDlg:UWeaponInfoDlg WeaponRecallResultDlg:UWeaponRecallResultDlg " +
            "WeaponRecallTypeSelectDlg:UWeaponRecallTypeSelect BeginerSetStorePanel:UBeginerSetStore BroadcastMessageListPanel:UBroadcastMessageList " +
            "HelpFriendListPanel:UHelpFriendList HeartGiftFriendListPanel:UHeartGiftFriendList RankDungeonItemInfoPanel:URankDungeonItemInfo " +
            "RankDungeonRewardPanel:URankDungeonReward DayofWeekStagePanel:UDayofWeekStage SymbolMolderResultDlg:USymbolMolderResultDlg " +
            "WeaponEnchantResultDlg:UWeaponEnchantResultDlg CharBuyDlg:UCharBuyDlg CharacterUpgradeDlg:UCharacterUpgradeDlg PetUpgradeDlg:UPetUpgradeDlg " +
            "CharacterBuyResult:UCharacterBuyResult CharacterLevelUpResult:UCharacterLevelUpResult RubyGiftFriendListPanel:URubyGiftFriendList " +
            "EventStorePanel:UEventStore EventStore1Panel:UEventStore1 DailyEventPanel:UDailyEvent FriendInfoPanel:UFriendInfo " +
            "EveryDayLoginPanel:UEveryDayLogin RewardPanel:URewardLobby,UIGrid SymbolChangeSlotDlg:Transform";
        // the character and pet lists scroll by drag (UIScrollView.Scroll)
        string listScroll = " SceneLobby/CharacterListPanel/CharacterListSelectPanel/ScrollRangePanel:UIScrollView SceneLobby/CharacterListPanel/PetListSelectPanel!/ScrollRangePanel:UIScrollView";
        // The widgets the top bar, user info/setup and coupon panels look up by name.
        string setup = string.Concat("BGM_obj Effect_Sound_obj Push_obj Screen_obj Vibration_Obj".Split(' ')
            .SelectMany(o => new[] { " ./UserInfoPanel/SetupPanel/" + o + "/OnToggle:UIToggle", " ./UserInfoPanel/SetupPanel/" + o + "/OffToggle:UIToggle" }));
        // Its first entries are "./" relative to SceneLobbyCommon, the full path just before it.
        // Each full "SceneLobby/..." entry then becomes the base for the "./" entries after it.
        // The setup panel gets an On/Off toggle pair for each of five options, and the login
        // calendar gets items 1 to 7.
        string lobbyWidgets = " ./TopInfoPanel/GoldLabel:UILabel ./TopInfoPanel/RubiLabel:UILabel ./TopInfoPanel/HeartCountLabel:UILabel" +
            " ./TopInfoPanel/HeartCountTimeLabel:UILabel ./TopInfoPanel/MailCountObject!/MailCountLabel:UILabel ./CouponEventPanel/CouponInputLabel:UILabel" +
            " ./BroadcastMessage:UBroadcastMessage,TweenPosition ./BroadcastMessage/MessageLabel:UILabel ./NoticeAttendanceCardEvent/DayLabel:UILabel ./NoticeAttendanceCardEvent/ResultDescLabel:UILabel ./NoticeAttendanceCardEvent/StampObject!" +
            " ./UserInfoPanel!:UUserInfo ./UserInfoPanel/NicknameValue:UILabel ./UserInfoPanel/myIdValue:UILabel ./UserInfoPanel/SetupPanel!:USetup" + setup +
            " SceneLobby/DailyEventPanel ./ItemSprite:UISprite ./MentLabel:UILabel ./MarkSprite:UISprite" +
            " SceneLobby/FriendInfoPanel ./KakaoImage:UITexture ./NameLabel:UILabel ./HighScoreLabel:UILabel ./RetentionCharLabel:UILabel ./GiftButtonObject ./TeaseButtonObject ./HelpButtonObject ./HeartButtonObject" +
            " SceneLobby/HeartGiftFriendListPanel ./CurrentPageLabel:UILabel ./ScrollRangePanel:UIPanel ./ScrollGrid:UIGrid,UICenterOnChild ./ListBoxItem!:UHeartGiftFriendListPageItem" +
            " ./ListBoxItem/FriendListObject/F1:UHeartGiftFriendItem ./ListBoxItem/FriendListObject/F1/KakaoImage:UITexture ./ListBoxItem/FriendListObject/F1/UserName:UILabel ./ListBoxItem/FriendListObject/F1/SendHeartButtonObject" +
            " SceneLobby/FriendInviteListPanel ./CurrentPageLabel:UILabel ./InviteCountLabel:UILabel ./ScrollRangePanel:UIPanel ./ScrollGrid:UIGrid,UICenterOnChild ./ListBoxItem!:UFriendInviteListPageItem" +
            " ./ListBoxItem/InviteFriendListObject/F1:UFriendInviteItem ./ListBoxItem/InviteFriendListObject/F1/KakaoImage:UITexture ./ListBoxItem/InviteFriendListObject/F1/UserName:UILabel ./ListBoxItem/InviteFriendListObject/F1/SendHeartButtonObject" +
            " SceneLobbyCommon/NoticeEventInvitePanel ./TitleLabel:UILabel" +
            " SceneLobby/RankDungeonPanel:TweenPosition ./ThisweekGroupLabel:UILabel ./RemainTimeLabel:UILabel ./ScrollRangePanel:UIPanel ./ScrollGrid:UIGrid ./ListBoxItem!:URankDungeonItem" +
            " ./ListBoxItem/NameLabel:UILabel ./ListBoxItem/RankLabel:UILabel ./ListBoxItem/ScoreLabel:UILabel ./ListBoxItem/CharSprite:UISprite" +
            " SceneLobby/EveryDayLoginPanel ./CountPanel!:UCountAward" + string.Concat(Enumerable.Range(1, 7).Select(i => " ./CountPanel/item" + i + "/lingqu:UISprite ./CountPanel/item" + i +
            "/xuanzhong:UISprite ./CountPanel/lingquok" + i + "!:UISprite")) + " ./CountPanel/bt1:UIButton ./CountPanel/bt2:UIButton ./CountPanel/bt3:UIButton ./CountPanel/btnne:UIButton" +
            " SceneLobby/RankDungeonRewardPanel ./grid:UIGrid SceneLobby/TaskViewPanel ./uiGrid:UIGrid ./huoyuelabel:UILabel ./huoyueSprite:UISprite ./sprite1:UISprite ./label1:UILabel ./sprite2:UISprite" +
            " ./label2:UILabel ./sprite3:UISprite ./label3:UILabel ./TaskLingquok!:UTaskLingquOK ./TaskLingquok/titilebg" +
            string.Concat(Enumerable.Range(0, 3).Select(i => " ./TaskLingquok/itemobj/" + i + " ./TaskLingquok/icon/" + i + ":UISprite ./TaskLingquok/num/" + i + ":UILabel"));
        // The lobby panels' own children: the main character panel (active) with its Thanksgiving button and panel, the store tabs' lists,
        // the weapon recall type grid, the event stores, symbol slots, the level-up result's tweens, mail, the attendance card result, the 30-day calendar.
        string lobbyMain = " SceneLobby/CharacterStatePanel ./ThanksgivingDayEvent/ThanksgivingDayButton" + string.Concat(Enumerable.Range(0, 3).Select(i => " ./ArtifactSlotList/" + i + ":UArtifactSlotItem{SlotIndex=" + i + "}")) +
            " SceneLobby/ThanksgivingDayPanel!:UThanksgivingDay ./ItemCountLabel:UILabel ./PeriodDescLabel:UILabel" +
            string.Concat(Enumerable.Range(1, 3).Select(i => " ./RewardItemDescLabel_0" + i + ":UILabel ./RewardItemCountLabel_0" + i + ":UILabel ./RewardItemSprite_0" + i + ":UISprite"));
        // Each "Tab:Panel:Item" triple expands to one store list. For example,
        // "Gold:UGoldStore:UGoldStoreItem" gives SceneLobby/StoreListPanel/GoldListPanel with
        // UGoldStore, a scroll panel, a grid and an inactive template "ListBoxItem" with
        // UGoldStoreItem and its labels and sprites.
        string lobbyStores = string.Concat(new[] { "Ruby:URubyStore:URubyStoreItem", "Gold:UGoldStore:UGoldStoreItem", "Heart:UHeartStore:UHeartStoreItem" }.Select(t => t.Split(':')).Select(t =>
            " SceneLobby/StoreListPanel/" + t[0] + "ListPanel:" + t[1] + " ./ScrollRangePanel:UIPanel ./ScrollGrid:UIGrid ./ListBoxItem!:" + t[2] +
            " ./ListBoxItem/NameLabel:UILabel ./ListBoxItem/PriceLabel:UILabel ./ListBoxItem/EventDescLabel:UILabel ./ListBoxItem/ItemSprite:UISprite ./ListBoxItem/PriceItemSprite:UISprite ./ListBoxItem/EventSpriteObject"));
        // MailListPanel already exists with UMailListNew from the panel list. Re-naming it finds
        // that object and, with no '+', the existing component, so only mailItemPrefab is set. The
        // same reuse lets later entries add children or fields to any earlier object.
        string lobbyDialogs = " SceneLobby/WeaponRecallTypeSelectDlg ./WeaponRecallTypeSelectGrid:UIGrid ./WeaponRecallTypeSelectRangePanel:UIPanel ./WeaponRecallTypeSelectItem!:UWeaponRecallTypeSelectItem" +
            " ./WeaponRecallTypeSelectItem/WeaponTypeNameLabel:UILabel ./WeaponRecallTypeSelectItem/WeaponSprite:UISprite ./WeaponRecallTypeSelectItem/CharSprite:UISprite" +
            " SceneLobby/EventStorePanel ./role ./pet ./bairong ./roleobj ./petobj" + string.Concat(Enumerable.Range(1, 3).Select(i => " ./btn" + i + ":UIButton ./BuyButton" + i + ":UIButton")) +
            " SceneLobby/EventStore1Panel ./role ./pet" + string.Concat(Enumerable.Range(1, 2).Select(i => " ./btn" + i + ":UIButton ./BuyButton" + i + ":UIButton")) +
            " SceneLobby/SymbolChangeSlotDlg:USymbolChangeSlotDlg SceneLobby/CharacterListPanel/SymbolPanel/SymbolEquipPanel:USymbolEquip" +
            string.Concat("One Two Three".Split(' ').Select(n => " ./" + n + "Slot:UISprite ./OpenSlot" + n + " ./" + n + "Name")) +
            " SceneLobby/CharacterLevelUpResult ./LevelSprite:TweenScale ./LevelLabelObject/LevelLabel:UILabel,TweenScale ./AttributeChar:TweenScale ./AttributePet:TweenScale ./OKButton ./Effect" +
            " SceneLobby/MailListPanel:UMailListNew{mailItemPrefab=@UI/Lobby/MailItem} ./mailItemParent ./MailItemPanel:UMailItemPanel{attachmentPrefab=@UI/Lobby/MailAttachment} ./MailItemPanel/parentObj ./MailItemPanel/mailContent:UILabel" +
            " SceneLobby/NoticeAttendanceCardEventResult:UIPanel ./ResultObject ./ResultEffectObject ./UIEffectObject ./GoldObject ./ItemObject ./CardSprite:UISprite ./EffectCardSprite:UISprite";
        // The rune hold's summon button (opens the rune box and fills it), the box's labels; the ends of the result dialogs' tweens (rune box result,
        // pet/character buy result), the pet level-up result's labels, the enchant results' OK buttons.
        string lobbyResults = " SceneLobby/RuneHoldPanel/RuneSummonButton:UIButton,Collider,UIButtonActivate{target=SceneLobby/RuneSummonPanel;state=true},UIButtonMessage{target=SceneLobby/RuneSummonPanel;functionName=SetInfo}" +
            " ./RuneSummonButtonLabel:UILabel SceneLobby/RuneSummonPanel ./KeyCountLabel:UILabel ./PriceCountLabel:UILabel ./RuneBoxOpenDescLabel:UILabel ./PriceItemSprite:UISprite ./RuneBoxOpenButton:UIButton ./CloseButton:UIButton" +
            " SceneLobby/RuneSummonResultDlg/BlueRuneSpriteObject:TweenPosition{eventReceiver=SceneLobby/RuneSummonResultDlg;callWhenFinished=TweenBule}" +
            " SceneLobby/RuneSummonResultDlg/EffectPanelObject:TweenAlpha{from=1;to=0;eventReceiver=SceneLobby/RuneSummonResultDlg;callWhenFinished=TweenEffectAlpha}" +
            " SceneLobby/CharacterBuyResult ./CharNameObject ./CharNameObject/CharNameLabel:UILabel ./CharSprite:UISprite,TweenColor{eventReceiver=SceneLobby/CharacterBuyResult;callWhenFinished=OnTweenEnd}" +
            " ./AttributePet/PetAttack:UILabel ./AttributePet/PetOption:UILabel SceneLobby/CharacterLevelUpResult ./AttributePet/PetAttack:UILabel ./AttributePet/PetOption:UILabel" +
            " SceneLobby/WeaponEnchantResultDlg ./OKButton SceneLobby/SymbolMolderResultDlg ./OKButton";
        // EveryDayLoginPanel was already built with UEveryDayLogin. This entry sets awardItem to
        // the registered prefab and adds three label/sprite/box sets and the inactive take panel.
        string lobbyCalendar = " SceneLobby/EveryDayLoginPanel:UEveryDayLogin{awardItem=@UI/Lobby/EveryDayAwardItem} ./CountDay:UILabel ./ReinforcementProgressBar:UISlider ./scrollPanel:UIPanel ./parentObject" +
            string.Concat(Enumerable.Range(1, 3).Select(i => " ./cLabel" + i + ":UILabel ./cSprite" + i + ":UISprite ./Box" + i)) +
            " ./takePanel!:EveryDayLoginTake ./takePanel/ItemSprite:UISprite ./takePanel/NumberLabel:UILabel";
        // the weekday event's title and line on the main character panel (UCharacterState.UpdateDailyEvnet)
        string lobbyDailyEvent = " SceneLobby/CharacterStatePanel/DayEvnetObject ./DayEventTitelLabel:UILabel ./DayEventDescLabel:UILabel";
        // Roots are created, and later activated, in this order: message box, camera, managers,
        // SceneLobby, SceneLobbyCommon. The panel list is rewritten so
        // "MailListPanel:UMailListNew" becomes "./MailListPanel!:UMailListNew", except for
        // CharacterStatePanel. The ready store gets six checkboxes with SlotIndex 1 to 6, and the
        // stage list gets one owned-character button per character prefab.
        Scene(SceneData.Scenes[eScene.SCENE_LOBBY], msgBox + "UILobbyRoot/Camera:Camera RewardChracterCamera/Pos " +
            "GameConditionUpgradeManager:GameConditionUpgradeManager GamePetConditionBuyManager:GamePetConditionBuyManager " +
            "GameStartTutorial:GameStartTutorial GameWeaponTutorial:GameWeaponTutorial GameImageDownloadManager:GameImageDownloadManager " +
            "AssetBundleResourceList:AssetBundleResourceList SceneLobby:SceneLobby " + string.Join(" ", lobbyPanels.Split(' ').Select(p => "./" + (p.StartsWith("CharacterStatePanel:") ? p : p.Replace(":", "!:")))) +
            string.Concat(Enumerable.Range(1, 6).Select(i => " ./ReadyStorePanel/ItemBuyCheckbox_" + i + ":UBuySlotItem{SlotIndex=" + i + "},UIToggle ./ReadyStorePanel/ItemBuyCheckbox_" + i + "/mianfei:UISprite ./ReadyStorePanel/ItemBuyCheckbox_" + i + "/mianfeiBuy:UILabel")) +
            " ./ReadyStorePanel/MissionDescLabel:UILabel ./ReadyStorePanel/floorNumberLabel:UILabel ./ReadyStorePanel/word1Label:UILabel" +
            " ./ReadyStorePanel/word2Label:UILabel" + stageItems + string.Concat(chars.Select(ch => " ./StoryActStageListPanel/OwnedCharacterList/" +
            ch.Split(':')[0] + ":UOwnedCharacterButton")) + " ./StoryActStageListPanel/baoxiang1:UILabel ./StoryActStageListPanel/baoxiang2:UILabel" +
            " ./StoryActStageListPanel/baoxiang1img:UISprite ./StoryActStageListPanel/baoxiang2img:UISprite SceneLobbyCommon:SceneLobbyCommon" +
            " ./TopInfoPanel:UTopInfo ./NoticeTextPanel!:UNoticeText ./NoticeTextPanel/NoticeLabel:UILabel ./NoticeAttendanceCardEvent!:UNoticeAttendanceCardEvent" +
            " ./NoticeEventInvitePanel!:UNoticeEventInvite ./NoticeEventPanel!:UNoticeEvent ./CouponEventPanel!:UCouponEvent" + lobbyWidgets +
            string.Concat("Ruby Gold Heart RubyGift".Split(' ').Select(t => " SceneLobby/StoreListPanel/" + t + "Toggle ./bg ./check")) +
            string.Concat("Character Pet Symbol Weapon".Split(' ').Select(t => " SceneLobby/CharacterListPanel/" + t + "Toggle ./bg ./check")) +
            listScroll +
            " SceneLobby/CharacterListPanel/WeaponPanel!:UWeapon ./WeaponInvenPanel:UWeaponInven SceneLobby/CharacterListPanel/SymbolPanel!:USymbol SceneLobby/WeaponRecallResultDlg ./ResultDelayObject" +
            " ./ResultSuccesObject ./ResultSuccesObject/ResultItemSprite:UISprite,TweenAlpha ./ResultSuccesObject/BoxSprite:TweenAlpha" +
            " ./ResultSuccesObject/RatingLabel:UILabel ./ResultSuccesObject/ItemNameLabel:UILabel ./UIEffectObject! ./UIEffectObject01! SceneLobby/StoryActStageListPanel/MapBoxJL:UMapBoxJL ./guan:UILabel ./startnum:UILabel" +
            string.Concat(Enumerable.Range(1, 9).Select(i => " ./Item/" + i + ":UISprite ./LabelNum/" + i + ":UILabel")) +
            string.Concat(Enumerable.Range(1, 3).Select(i => " ./okItem/" + i + " ./buttonItem/" + i + "/lingqu:UISprite")) + " SceneLobby/DayofWeekStagePanel:TweenPosition ./StageList/Stage1:UDayofWeekStageItem" +
            " SceneLobby/CharacterUpgradeDlg ./SpecialSprite:UISprite ./AttackLabel:UILabel ./RightRuneLabel:UILabel ./LeftRuneUseUpgradeBTN:UIButton ./RightRuneUseUpgradeBTN:UIButton" +
            " SceneLobby/SymbolRecallResultDlg ./ResultDelayObject ./ResultDelayObject/DelayMessageLabel:UILabel ./ResultSuccesObject ./ResultSuccesObject/ResultItemSprite:UISprite,TweenAlpha" +
            " ./ResultSuccesObject/BoxSprite:TweenAlpha ./ResultSuccesObject/ItemNameLabel:UILabel ./ResultSuccesObject/RatingLabel:UILabel ./UIEffectObject! SceneLobby/PetUpgradeDlg ./RightRuneLabel:UILabel" +
            // character tab list, weapon equip/detail/inventory pages, symbol detail/inventory pages, weapon enchant dialog and its material list, rune box summon
            " SceneLobby/CharacterListPanel/CharacterListSelectPanel:UCharacterListSelect ./CharStarCountLabel:UILabel ./ScrollRangePanel:UIPanel ./ScrollGrid:UIGrid ./ListBoxItem!:UCharacterListSelectItem" +
            string.Concat("NameLabel:UILabel BackGround:UISprite BuyItemSprite:UISprite BuyPriceLabel:UILabel LoopSpriteObject BuyButtonObject SelectButtonObject ChoiceCharacterObject UnLockCharacterObject".Split(' ').Select(n => " ./ListBoxItem/" + n)) +
            " SceneLobby/CharacterListPanel/PetListSelectPanel!:UPetListSelect ./ScrollRangePanel:UIPanel ./ScrollGrid:UIGrid ./Highlight_Center ./ListBoxItem!:UPetListSelectItem" +
            string.Concat(("NameLabel:UILabel PetSprite:UISprite BuyItemSprite:UISprite BuyPriceLabel:UILabel BuyPriceLabel2:UILabel LevelLabel:UILabel AttackLabel:UILabel BuyButton BuyButton2 " +
            "ReinforcementButton UnLockCharacter UpgradeCharacterObject InviteButton MaxLevelCharacter StarObject ChoiceSprite LoopSpriteObject ProgressForeground EventObject").Split(' ').Select(n => " ./ListBoxItem/" + n)) +
            " SceneLobby/CharacterListPanel/WeaponPanel ./WeaponEquipPanel:UWeaponEquip ./WeaponEquipPanel/RankSprite:UISprite ./WeaponDetailPanel!:UWeaponDetail ./WeaponDetailPanel/EnchantButton" +
            string.Concat(Enumerable.Range(1, 6).Select(i => " ./WeaponEquipPanel/Victoriabg" + i + ":UISprite")) +
            " ./WeaponInvenPanel/ScrollRangePanel:UIPanel,UIScrollView ./WeaponInvenPanel/ScrollGrid:UIGrid,UICenterOnChild ./WeaponInvenPanel/CurrentPageLabel:UILabel ./WeaponInvenPanel/ListBoxItem!:UWeaponInvenPageItem" +
            string.Concat(Enumerable.Range(1, 9).Select(i => " ./WeaponInvenPanel/ListBoxItem/WeaponInvenList/Item" + i + ":UWeaponInvenItem,UIToggle")) +
            " SceneLobby/CharacterListPanel/SymbolPanel ./SymbolDetailPanel!:USymbolDetail ./SymbolInvenPanel:USymbolInven ./SymbolInvenPanel/ScrollRangePanel:UIPanel,UIScrollView" +
            " ./SymbolInvenPanel/ScrollGrid:UIGrid,UICenterOnChild ./SymbolInvenPanel/CurrentPageLabel:UILabel ./SymbolInvenPanel/SymbolRatingLabel:UILabel ./SymbolInvenPanel/ListBoxItem!:USymbolInvenPageItem" +
            string.Concat(Enumerable.Range(1, 9).Select(i => " ./SymbolInvenPanel/ListBoxItem/SymbolInvenList/Item" + i + ":USymbolInvenItem,UIToggle")) +
            " SceneLobby/WeaponEnchantDlg ./NormalAttackno2:UILabel ./Powerbackno2:UILabel ./Baojilvno2:UILabel ./Fightno2:UILabel ./Sprite_NoticeDeco01/StuffSymbol_01:UIButton" +
            " SceneLobby/WeaponEnchantSelectListPanel:UWeaponEnchantSelectList{WeaponEnchantSelectListItem=@UI/Lobby/WeaponEnchantSelectListItem} ./WeaponEnchantSelectListRangePanel:UIPanel" +
            " ./WeaponEnchantSelectListGrid:UIGrid ./xiaohao:UILabel ./chushou:UILabel ./onekeybutton ./OnEnter" +
            " SceneLobby/RuneSummonPanel!:URuneSummon SceneLobby/RuneSummonResultDlg ./RuneRotationObjec ./EffectPanelObject:UIPanel,TweenAlpha ./ResultPanelObject ./DelayMessageLabelObject" +
            " ./ResultMessageLabelObject ./CloseButtonObject" + string.Concat("Blue Gold Green Grey Purple Red".Split(' ').Select(r => " ./" + r + "RuneSpriteObject:TweenPosition ./ResultPanelObject/" + r + "RuneNameLabel:UILabel")) + lobbyMain + lobbyStores + lobbyDialogs + lobbyCalendar + lobbyResults + lobbyDailyEvent);

        // The largest door count across all maps. It sizes the gold castle scene and the minimap.
        // If the map query returned no rows, Max throws InvalidOperationException.
        int doors = maps.Max(m => int.Parse(m.Split(':')[1]));
        // the move area a finger drags the player by (PlayerActor.TouchStart takes an object on layer MoveCollider), low on the screen at the player's depth
        string moveArea = " Main~Camera/MoveArea%MoveCollider@0,-1.5,3:Collider";
        // the map's rooms left to right, 1.5 apart around the camera (their drops within the player's reach): door i (its animator) 8 before
        // the player, its monsters' spawn point one behind it, and its road point 3 before the player, where they stop to go for the player
        Func<int, string> rooms = n => string.Concat(Enumerable.Range(1, n).Select(i => (i, x: ((i - (n + 1) / 2f) * 1.5f).ToString(CultureInfo.InvariantCulture)))
            .Select(d => " ./Door" + d.i + "@" + d.x + ",0,11:Animator ./Door" + d.i + "_Spawn@" + d.x + ",0,12 ./Door" + d.i + "_Road@" + d.x + ",0,6"));
        // One scene per map plus GameGoldCastleScene sized to the largest count. The rooms' x
        // values are formatted with the invariant culture, because a comma decimal would be cut
        // apart by Build's split on ','. For 3 doors, (i - 2) * 1.5 gives -1.5, 0 and 1.5; for 2
        // doors, (i - 1.5) * 1.5 gives -0.75 and 0.75. "Main~Camera" names the object "Main
        // Camera", tagged MainCamera. The rooms hang under MapObject, the last full path.
        foreach (string[] map in maps.Append("GameGoldCastleScene:" + doors).Select(m => m.Split(':')))
            Scene(map[0], "Main~Camera#MainCamera@0,1,0:Camera,MoveCamera ./PlayerStartPosition@-2,-1,3 ./PlayerEndPostion@2,-1,3 MapObject" + rooms(int.Parse(map[1])) + moveArea);
        // the reload gauge over the player, the joystick, the auto-attack toggle, and the bar of a boss the alarm brings (BossUI)
        string battleUI = " SceneGame/CharacterStatePanel/Reload:UReload UIGameRoot/Joystick:UJoystick UIGameRoot/AutoAttack:UIToggle,UAutoAttackBtn ./AutoAttackLabel:UILabel" +
            " UIGameRoot/" + bossBar.Replace("BossGauge:", "BossUI:").Replace(":UISprite", "!:UISprite");
        // the key-card summon's three boxes and buttons; endless mode's relay pick and rank orders
        string summonCards = " SceneGame/SummonCardPanel ./ReSummon_Btn ./ReSummon_Btn/SummonLabel:UILabel ./Cofirm_Btn ./Cofirm_Btn/Label:UILabel ./Ment_Obj ./Ment_Obj/Label:UILabel" +
            " ./Key_Count_Obj ./Key_Count_Obj/Label:UILabel ./Event_Obj ./Event_Obj/Label:UILabel" + string.Concat(Enumerable.Range(1, 3).Select(i => " ./GamebleBox_List/GamebleBox_" + i + ":UGamebleBox" +
            string.Concat("Close_Obj Open_Obj OpenItem_Obj GamebleItem:UGamebleItem GamebleItem/HighlightObj GamebleItem/ItemSpriteObj:UISprite GamebleItem/ItemNameObj:UILabel GamebleItem/ItemGradeObj:UISprite GamebleItem/ItemLabelObj:UILabel GamebleItem/ItemHilightObj"
            .Split(' ').Select(n => " ./GamebleBox_List/GamebleBox_" + i + "/" + n))));
        // the stage result's figures, stars and reward grid (its scale tween's end shows them); the key-card items' scale tween ends
        string resultPanel = " SceneGame/ResultPanel:TweenScale{eventReceiver=SceneGame;callWhenFinished=OnMissionStarDirect} ./Level:UILabel ./Score_Result:UILabel ./Base_Score:UILabel" +
            " ./Stage_Bonus_Score:UILabel ./Gold_Result:UILabel ./RankGrid:UIGrid ./Star" + string.Concat(Enumerable.Range(1, 3).Select(i => " ./Star/EnableStar" + i + "!:TweenScale")) +
            string.Concat(Enumerable.Range(1, 3).Select(i => " SceneGame/SummonCardPanel/GamebleBox_List/GamebleBox_" + i + "/GamebleItem:TweenPosition,TweenScale{eventReceiver=SceneGame/SummonCardPanel/GamebleBox_List/GamebleBox_" + i + "/GamebleItem;callWhenFinished=TweenScaleEnd}"));
        // the labels an orders row fills by name; the player's row, moved into its place, shows its new order (its position tween's end)
        Func<string, string> orderLabels = row => string.Concat("NickName Score Order".Split(' ').Select(n => " ./" + row + "/" + n + ":UILabel"));
        // The relay panel's item prefab comes from the registered CharacterSelectItem. MyOrder's
        // position tween ends by calling EndPositionTween on MyOrder itself. Six order rows, Item1
        // to Item6, each get a tween and orderLabels' NickName, Score and Order labels.
        string endlessPanels = " SceneGame/Special_RelayPanel:UCharacterSelect{CharacterSelectItem=@UI/Game/CharacterSelectItem} ./CharacterSelectGrid:UIGrid ./CharacterSelectRangePanel:UIPanel" +
            " SceneGame/SpecialResultPanel ./Icon:UISprite ./RewardItems:UIGrid ./HighScore! SceneGame/SpecialOrderPanel/Orders ./MyOrder:USpecialMyOrderItem,TweenPosition{eventReceiver=SceneGame/SpecialOrderPanel/Orders/MyOrder;callWhenFinished=EndPositionTween}" + orderLabels("MyOrder") + " ./MyOrder/Medal:UISprite" +
            " ./MyOrder/Picture:UISprite ./ResultOrder! ./ResultOrder/Label:UILabel" + string.Concat(Enumerable.Range(1, 6).Select(i => " ./Orders_Items/Item" + i + ":USpecialOrderItem,TweenPosition" + orderLabels("Orders_Items/Item" + i) + " ./Orders_Items/Item" + i + "/Medal:UISprite ./Orders_Items/Item" + i + "/Picture:UISprite"));
        // the continue panel that shows with the game-over object, its buttons as the editor wired them: continue offers the paid revive (GameClearManager's
        // purchase dialog), the end button gives up (the finish) and closes the panel, setting the time back (UContinue.EndGame); the label the pause countdown sets
        string continuePanel = " SceneGame/EndPanel/GameOver_Obj/ContinuePanel:UContinue ./ContinueButton:UIButton,Collider,UIButtonMessage{target=GameSpawnManager;functionName=OnPurchaseContinue}" +
            " ./EndButton:UIButton,Collider,UIButtonMessage{target=GameSpawnManager;functionName=GameOverOKEvent},+UIButtonMessage{target=SceneGame/EndPanel/GameOver_Obj/ContinuePanel;functionName=EndGame}" +
            " SceneGame/CountUI:UILabel";
        // the weekday event panel at the wave start (UDailyEvent) and the event's line on the stage result
        string dailyEventUI = " SceneGame/DailyEvent_Panel ./ItemSprite:UISprite ./MentLabel:UILabel ./MarkSprite:UISprite SceneGame/ResultPanel/DailyEvent ./Label:UILabel";
        // The minimap gets a MapN holding Door1 to DoorN for each N from 3 up to the largest door
        // count. With 5 doors, Range(3, 3) gives Map3, Map4 and Map5. With 3 or fewer doors,
        // Math.Max keeps one, Map3. battleUI adds the boss bar as BossUI, where every ":UISprite"
        // becomes "!:UISprite", so HP_1 to HP_3 and Portait start inactive. GameSpawnManager
        // carries both GameStageManager and GameClearManager, and the continue panel's buttons
        // target it by that root name.
        Scene("UIScene", msgBox + "UIGameRoot ./Camera:Camera ./Rune:UISprite ./Gold ./Score ./Portrait ./Pause:UPause ./FlareButton:UFlareButton,Collider ./FlareButton/CoolTime_Sprite:UISprite " +
            "./FlareButton/Back_Sprite:UISprite ./FlareButton/Count_Label:UILabel ./Symbols:UGameSymbolEquip ./SpecialGauge:USpecialGauge " +
            "./SpecialGauge/Special_Button:UIButton ./SpecialGauge/Gauges " + string.Concat(Enumerable.Range(1, 5).Select(i => "./SpecialGauge/Gauge_List/Gauge" + i + "/On:UISprite ")) + "./SpecialGauge/TimeStamp ./SpecialGauge/spriteStar:UISprite " +
            "./SpecialGauge/spriteJindu:UISprite ./SpecialGauge/spritebg ./SpecialGauge/BuyBishaPanel! ./CallFriend:UCallFriend,Collider ./CallFriend/BackSprite:UISprite ./MiniMap:UMiniMap " +
            "./MiniMap/Indicate ./MiniMap/Start ./MiniMap/CrossRoad" + string.Concat(Enumerable.Range(3, Math.Max(doors - 2, 1))
            .SelectMany(n => Enumerable.Range(1, n).Select(i => " ./MiniMap/MiniMaps/Map" + n + "/Door" + i))) +
            " SceneGame:SceneGame ./BoastDlgPanel!:UBoastBtnEvent ./MsgDlgOneBtnPanel! ./MsgDlgTwoBtnPanel! ./MsgDlgThreeBtnPanel! ./MsgImgBtnPanel! " +
            "./MsgDlgWeaponPanel! ./FriendSelectPanel!:UFriendSelect ./ReSelectFriendPanel! ./ResultPanel!:TweenScale ./ResultPanel/Icon:UISprite " +
            "./CharacterStatePanel:UCharacterPoint ./CharacterStatePanel/HP:UISlider,UGaugeDirect ./CharacterStatePanel/Portrait_List/P1:UISprite ./CharacterStatePanel/Portrait_List/P2:UISprite " +
            "./CharacterStatePanel/Portrait_List/P3:UISprite ./EndPanel:UGameOver ./EndPanel/GameOver_Obj/Label:UILabel ./EndPanel/StageClear_Obj ./EndPanel/MissionFail_Obj/Label:UILabel ./StartPanel! ./TalkPanel:UTalk ./TalkPanel/back_sprite:UISprite ./TalkPanel/Rescue_talk/Label:UILabel ./TalkPanel/Normal_talk/Label:UILabel ./CountUI!:UCountUI ./BossName! " +
            "./SummonCardPanel!:UGamebleMng ./FenceEnable_Sprite! ./Special_RelayPanel!:UCharacterSelect ./SpecialResultPanel! " +
            "./SpecialOrderPanel!/Orders:USpecialOrders ./DailyEvent_Panel!:UDailyEvent ./EasyMoveButton! ./RankSelfPanel!:URankSelfPanel " +
            "./VisibleUI:UActorVisibleUI ./VisibleUI/LeftTop ./VisibleUI/LeftBottom ./VisibleUI/RightTop ./VisibleUI/RightBottom ./CharacterStatePanel/Reload:UISprite ./CharacterStatePanel/Reload_bg:UISprite GameTutorialManager:GameTutorialManager ./MoveTutorial_UI!:MoveTutorial " + string.Concat("UI_Explain Explain Move_Indicate HandlingUI Hight_Center_UI Explain_Center_UI ExplainSKill_UI ExplainSKillBtn_UI".Split(' ').Select(n => "./MoveTutorial_UI/" + n + "! ")) + "./MoveTutorial_UI/Move_Indicate/Left ./MoveTutorial_UI/Move_Indicate/Right ./MoveTutorial_UI/Explain_Center_UI_Btn! ./MoveTutorial_UI/Explain_Center_UI_Btn/SpriteFrame ./MoveTutorial_UI/Explain_Center_UI_Btn/Ment:UILabel ./MoveTutorial_UI/Explain_Center_UI_Btn/Button:UIButton " +
            "./Talk_Imgae_UI! ./MinimapHighlight_UI! ./Indicate_UI! ./HandUI! ./GameActorIndicate_UI! ./PlayerMoveIndicate_UI! ./Indicate_Hand_UI! " +
            "./Gauage_Indicate_UI! ./Move_Indicate_UI! GameSpawnManager:GameStageManager,GameClearManager ./Wave_Gauge" + battleUI + summonCards + endlessPanels + resultPanel + continuePanel + dailyEventUI);
    }

    public static void StartLogin()
    {
        // The scene name comes from SceneData, the same key Setup used to register the login
        // builder.
        Application.LoadLevel(SceneData.Scenes[eScene.SCENE_LOGIN]);
    }

    public static object Arg(string s, Type t)
    {
        // Checked before '@', so a string field keeps "@..." as literal text.
        if (t == typeof(string)) return s;
        if (s.StartsWith("@")) return Resources.Load(s.Substring(1)); // a prefab asset registered under that path
        if (t.IsEnum) return Enum.Parse(t, s, true);
        return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    static void Scene(string name, string spec)
    {
        // The spec is parsed only when the host runs this callback, so each load of the scene
        // builds fresh objects, and prefabs named with "@" are looked up at that time.
        EngineHost.RegisterScene(name, () =>
        {
            HashSet<GameObject> inactive = new HashSet<GameObject>();
            // Build returns the roots still inactive. The layer pass below moves only colliders
            // still on layer 0 to GUI, so an object given a layer in its spec, such as MoveArea on
            // MoveCollider, keeps that layer.
            List<GameObject> roots = Build(spec, inactive);
            // a scene's colliders are NGUI buttons, on the layer the UI camera draws (GUI), which the world's casts pass by
            foreach (GameObject root in roots) foreach (Collider c in root.GetComponentsInChildren<Collider>(true)) if (c.gameObject.layer == 0) c.gameObject.layer = LayerMask.NameToLayer("GUI");
            // Activation comes last, after all fields are wired and layers set, in spec order.
            // Roots marked '!' stay inactive for game code to show.
            foreach (GameObject root in roots) if (!inactive.Contains(root)) root.SetActive(true);
        });
    }

    // A pet's animator controller (its "State" values are PetActor.Pet_State) and its attack clip's shot, which AnimatorEvents sends as OnShot
    // when the attack starts (the design rows' Attack_Contime ends the attack state within two frames)
    static void PetAnimation(GameObject pet)
    {
        // The pool spec always adds Animator and AnimatorEvents, so both lookups find a component.
        Animator anim = pet.GetComponent<Animator>();
        anim.TransitionParameter = "State";
        anim.TransitionStates = Enum.GetNames(typeof(PetActor.Pet_State));
        // One event on the ATTACK state's hash at time 0, calling OnShot with no argument.
        pet.GetComponent<AnimatorEvents>().Events = new[] { new AnimEvents { TargetNameHash = Animator.StringToHash("ATTACK"), EventTime = 0f, Method = "OnShot", ValueType = AnimEvents.MethodValueType.NONE } };
    }

    // A boss's animator controller (its "State" values are eMecanimState) and its attack clips' shot, which AnimatorEvents sends as OnShot when the attack starts
    static void BossAnimation(GameObject actor)
    {
        AnimatorEvents events = actor.GetComponent<AnimatorEvents>();
        // NPC actors and the minimap actor have no AnimatorEvents in their specs, so they leave
        // here unchanged; only bosses get the state list and shot events.
        if (null == events)
            return;
        Animator anim = actor.GetComponent<Animator>();
        anim.TransitionParameter = "State";
        anim.TransitionStates = Enum.GetNames(typeof(eMecanimState));
        // One event per listed clip name, each at time 0 calling OnShot, so any of the five attack
        // states fires the shot.
        events.Events = new[] { "Attack", "Boss_Attack1", "Boss_Attack2", "Boss_Attack3", "Boss_Attack4" }
            .Select(clip => new AnimEvents { TargetNameHash = Animator.StringToHash(clip), EventTime = 0f, Method = "OnShot", ValueType = AnimEvents.MethodValueType.NONE }).ToArray();
    }

    static GameObject Prefab(string path, string spec, Action<GameObject> setup = null)
    {
        // Only the first root is registered and activated. Any further full-path root in the spec
        // is built but never activated.
        GameObject root = Build(spec, new HashSet<GameObject>())[0];
        setup?.Invoke(root);   // what the editor sets that a spec can't, before the prefab wakes
        // Registration comes after setup and before activation, so the registered object is fully
        // configured when it first wakes.
        EngineHost.RegisterResource(path, root);
        root.SetActive(true);
        return root;
    }

    // Builds the objects with their roots inactive (no Awake yet), assigns the fields, and returns the roots.
    static List<GameObject> Build(string spec, HashSet<GameObject> inactiveRoots)
    {
        // Works in two passes. The first creates each entry's objects, position, components and
        // explicit {field=value} settings. The second, once every object exists, runs Fill over
        // all public fields, so a field can reach a child declared later in the spec. Roots are
        // created inactive so nothing wakes before both passes finish; children take their own
        // active state from '!' and wake with their root.
        List<GameObject> roots = new List<GameObject>(), all = new List<GameObject>();
        // The most recent full path. A "./x" entry is appended to it, and a full path replaces it.
        string last = "";
        // Empty entries are dropped, so the leading, trailing and doubled spaces left by the
        // string concatenation above are harmless.
        foreach (string entry in spec.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // '~' becomes a space before splitting.
            // "Main~Camera/MoveArea%MoveCollider@0,-1.5,3:Collider" gives the path "Main
            // Camera/MoveArea%MoveCollider", the position "0,-1.5,3" and the component list
            // "Collider".
            string[] parts = entry.Replace('~', ' ').Split(':'), at = parts[0].Split('@');
            // For "./Label" with last "InfoLabel", Substring(1) gives "/Label", so the path is
            // "InfoLabel/Label".
            string path = at[0].StartsWith("./") ? last + at[0].Substring(1) : (last = at[0]);
            GameObject go = null;
            // Each segment is found or created in turn, so naming an existing path reuses its
            // objects, and a later entry can add children or components to an earlier one.
            foreach (string seg in path.Split('/'))
            {
                // A segment reads name#Tag%Layer with an optional trailing '!'. The '!' is trimmed
                // first, then '%' splits off the layer and '#' the tag.
                string[] nameLayer = seg.TrimEnd('!').Split('%'), nameTag = nameLayer[0].Split('#');
                // The first segment is matched against the roots built so far, and each later one
                // by name among the current object's children.
                Transform found = go == null ? roots.FirstOrDefault(r => r.name == nameTag[0])?.transform : go.transform.Find(nameTag[0]);
                // The tag, layer and '!' apply only when the object is created here. On a reused
                // object they are ignored.
                if (found == null)
                {
                    GameObject n = new GameObject(nameTag[0]);
                    if (nameTag.Length > 1) n.tag = nameTag[1];
                    if (nameLayer.Length > 1) n.layer = LayerMask.NameToLayer(nameLayer[1]);
                    // New roots always start inactive; '!' only records that the caller should
                    // leave them off. Children are active unless marked '!', so they wake together
                    // with their root.
                    if (go == null) { n.SetActive(false); roots.Add(n); if (seg.EndsWith("!")) inactiveRoots.Add(n); }
                    else { n.transform.parent = go.transform; n.SetActive(!seg.EndsWith("!")); }
                    all.Add(n);
                    found = n.transform;
                }
                go = found.gameObject;
            }
            // The position applies to the path's last object and is local to its parent. It is set
            // even if that object already existed.
            if (at.Length > 1)
            {
                // All three coordinates are required; fewer than three makes the Vector3 line
                // index past the array.
                float[] p = at[1].Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                go.transform.localPosition = new Vector3(p[0], p[1], p[2]);
            }
            // Components are separated by ',' and, with ':' splitting the entry, can't contain
            // either character in their values.
            foreach (string tok in parts.Length > 1 ? parts[1].Split(',') : new string[0])
            {
                int b = tok.IndexOf('{');
                // A leading '+' is stripped for the lookup but still checked on the next line to
                // force an extra component.
                Type t = Find((b < 0 ? tok : tok.Substring(0, b)).TrimStart('+'));
                // Without '+', an existing component of that type is reused, so repeating an entry
                // doesn't duplicate components.
                Component c = (tok.StartsWith("+") ? null : go.GetComponent(t)) ?? go.AddComponent(t);
                // Assignments inside braces are separated by ';', as in
                // "{from=1;to=0;eventReceiver=InfoLabel}".
                foreach (string kv in b < 0 ? new string[0] : tok.Substring(b + 1).TrimEnd('}').Split(';'))
                {
                    // The field is looked up by exact name among the type's public instance
                    // fields.
                    FieldInfo f = t.GetField(kv.Split('=')[0]);
                    string v = kv.Split('=')[1];
                    // A GameObject field without '@' is resolved by At among the roots built so
                    // far; every other value goes through Arg.
                    f.SetValue(c, f.FieldType == typeof(GameObject) && !v.StartsWith("@") ? At(roots, v) : Arg(v, f.FieldType));
                }
            }
        }
        // This pass visits every object created in this call, including reused paths only once. It
        // fills nested serializable objects before the component's own field.
        foreach (GameObject go in all)
            foreach (Component c in go.GetComponents<Component>())
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    // the editor's serializer makes every public [Serializable] plain-class field (list-box infos ...), and fills its references too
                    if (f.FieldType.IsClass && !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && f.FieldType.IsSerializable
                        && !f.FieldType.IsArray && f.FieldType != typeof(string) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    {
                        // A null plain serializable field gets a new instance from its
                        // parameterless constructor, like the editor's serializer; an existing
                        // instance is kept.
                        if (f.GetValue(c) == null) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                        object inner = f.GetValue(c);
                        // Collections are left to Fill's list handling; only other plain objects
                        // have their own public fields filled against the same GameObject.
                        if (!(inner is System.Collections.IEnumerable))
                            foreach (FieldInfo g in f.FieldType.GetFields(BindingFlags.Public | BindingFlags.Instance)) Fill(go, inner, g);
                    }
                    // Each field, including the one just instantiated, is then matched by name
                    // against a child or an ancestor.
                    Fill(go, c, f);
                }
        return roots;
    }

    // The object at a full path among the roots built so far (a reference the editor would hold to another object of the scene).
    static GameObject At(List<GameObject> roots, string path)
    {
        // "SceneLobby/RuneSummonPanel" splits into the root name "SceneLobby" and the rest, found
        // with Transform.Find. First throws InvalidOperationException when no root of that name
        // has been built yet, so the target must come earlier in the spec.
        string[] p = path.Split('/', 2);
        Transform root = roots.First(r => r.name == p[0]).transform;
        // When Find finds no object under that path, reading gameObject throws, so a missing path
        // fails at build time.
        return (p.Length > 1 ? root.Find(p[1]) : root).gameObject;
    }

    /// <summary>
    /// Wires one field of c, which is a component or a serializable object inside one, by name. A
    /// direct child named like the field comes first. If there is none, the nearest ancestor with
    /// that name can fill a still-null GameObject field. A field that already holds a value or a
    /// non-null element is left as it is.
    /// </summary>
    static void Fill(GameObject go, object c, FieldInfo f)
    {
        // Transform.Find with a bare name only matches a direct child, so a deeper object of the
        // same name is not taken.
        Transform child = go.transform.Find(f.Name), up = go.transform.parent;
        while (child == null && up != null && up.name != f.Name) up = up.parent;
        // The climb stops at the first ancestor named like the field. When none matches, up ends
        // as null and nothing is set.
        if (child == null && up != null && f.FieldType == typeof(GameObject) && f.GetValue(c) as GameObject == null) f.SetValue(c, up.gameObject); // a back-reference to an ancestor
        // Every case after this needs a matching child. Without one, only the ancestor rule above
        // can apply.
        if (child == null) return;
        object v = f.GetValue(c);
        // A GameObject field is set only while it is still null, so values assigned explicitly in
        // the spec survive.
        if (f.FieldType == typeof(GameObject) && v as GameObject == null) f.SetValue(c, child.gameObject);
        else if (typeof(Component).IsAssignableFrom(f.FieldType) && v as Component == null) f.SetValue(c, child.GetComponent(f.FieldType));
        else if (v is IEnumerable<GameObject> seq && (v is List<GameObject> || v is GameObject[]) && !seq.Any(x => x != null))
        {
            // A list or array of GameObjects holding no non-null element is replaced with the
            // child's direct children, in order. A list becomes a new List and an array a new
            // array.
            List<GameObject> kids = child.Cast<Transform>().Select(x => x.gameObject).ToList();
            f.SetValue(c, v is GameObject[] ? kids.ToArray() : (object)kids);
        }
        else if (v is System.Collections.IList list && list.Count == 0 && f.FieldType.IsGenericType && typeof(Component).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
            foreach (Transform kid in child) list.Add(kid.GetComponent(f.FieldType.GetGenericArguments()[0]));
        else if (v == null && f.FieldType.IsArray)
        {
            // A null array of components or GameObjects gets one slot per direct child. A child
            // with three children gives length 3, where slot i is that child's i-th object or its
            // component of the element type, or null if it has none.
            Type e = f.FieldType.GetElementType();
            Array arr = Array.CreateInstance(e, child.childCount);
            for (int i = 0; i < arr.Length; i++) arr.SetValue(e == typeof(GameObject) ? child.GetChild(i).gameObject : (object)child.GetChild(i).GetComponent(e), i);
            f.SetValue(c, arr);
        }
    }

    /// <summary>
    /// On first use it loads every Component-derived type from the game assembly, found through
    /// SceneLogin, and from each assembly it directly references, keyed by simple name.
    /// </summary>
    static Type Find(string name)
    {
        if (types.Count == 0)
        {
            Assembly game = typeof(SceneLogin).Assembly;
            foreach (Assembly a in new[] { game }.Concat(game.GetReferencedAssemblies().Select(Assembly.Load)))
                foreach (Type t in a.GetTypes())
                    if (typeof(Component).IsAssignableFrom(t)) types.TryAdd(t.Name, t);
        }
        // A name with no component type behind it throws ArgumentException naming it, so a
        // misspelled component in a spec fails while the spec is built.
        if (types.TryGetValue(name, out Type found)) return found;
        throw new ArgumentException("GameHost: no component type '" + name + "'");
    }
}
