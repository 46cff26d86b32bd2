using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using SQLite;
using UnityEngine;

// Unity's part of the start: the data folder, the "DesignData" asset, blank prefabs, and each scene's root objects.
// Scene specs are lines "path:Comp,Comp{field=value}": '!' after a name = created inactive, '#Tag' = tag,
// "./x" = under the last full path. A public field (GameObject, component, List<GameObject>) of a component is
// assigned the direct child named like the field, as the editor's serialized reference would be.
public static class GameHost
{
    static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

    public static void Setup(string dataDir, string sqlPath)
    {
        Directory.CreateDirectory(dataDir);
        Application.persistentDataPath = dataDir;
        Application.streamingAssetsPath = dataDir;
        byte[] db = DesignDatabase.Build(sqlPath);
        List<string> maps, chars, pets, actors;
        string tmp = Path.Combine(Path.GetTempPath(), "GameHost_" + Guid.NewGuid().ToString("N") + ".db");
        File.WriteAllBytes(tmp, db);
        using (SQLiteConnection c = new SQLiteConnection(tmp))
        {
            maps = c.QueryScalars<string>("SELECT Map_Resource || ':' || MAX(Door_Count) FROM Attribute_Stage WHERE Map_Resource <> '' GROUP BY Map_Resource");
            chars = c.QueryScalars<string>("SELECT DISTINCT Prefab_Name || ':' || Class FROM Attribute_Char WHERE Prefab_Name <> ''");
            pets = c.QueryScalars<string>("SELECT DISTINCT Prefab_Name FROM Attribute_Pet WHERE Prefab_Name <> ''");
            actors = c.QueryScalars<string>("SELECT DISTINCT prefab_Name || ':GameActor' FROM Attribute_NPCAbility WHERE prefab_Name <> '' " +
                "UNION SELECT DISTINCT prefab_Name || ':BossActor' FROM Attribute_Boss WHERE prefab_Name <> ''");
        }
        File.Delete(tmp);

        GameObject design = Prefab("DesignData", "DesignData:DesignData");
        DesignData data = design.GetComponent<DesignData>();
        data.DatabaseFile = new TextAsset("DesignData", db);
        data.Password = "";

        string[] playerScripts = { "PlayerActor", "PlayerActor", "PlayerActor", "PlayerVictoria", "PlayerZaha", "PlayerEri", "PlayerZyden" };
        foreach (string ch in chars)
        {
            string[] p = ch.Split(':');
            int cls = int.Parse(p[1]);
            Prefab("Prefabs/Player/" + p[0], p[0] + ":" + playerScripts[cls < playerScripts.Length ? cls : 0]);
        }
        foreach (string pet in pets) Prefab("Prefabs/Pet/" + pet, pet + ":PetActor");
        foreach (string actor in actors.Append("MiniMapActor:UMiniMapActor")) Prefab("Pool/GameActorPool/" + actor.Split(':')[0], actor);
        foreach (string item in "ElementText:ElementText MonsterGauge:UISlider BossGauge:UISlider Dummy:Animator TouchIndicate FriendName InfoLabel LeftVisible RightVisible".Split(' '))
            Prefab("Pool/GameItemPool/" + item.Split(':')[0], item);
        Prefab("Pool/GameItemPool/Mark", "Mark", "./Sprite:UISprite");
        Prefab("Pool/GameItemPool/PetSpeech", "PetSpeech", "./Label:UILabel");
        Prefab("Prefabs/Player/AI_Player", "AI_Player:PlayerAI");
        Prefab("Pool/GameParticlePool", "GameParticlePool:SpawnPool");
        Prefab("Pool/PreviewActorPool", "PreviewActorPool:SpawnPool");
        Prefab("Prefabs/NewTask/NewtaskPanel", "NewtaskPanel:NewTask");
        Prefab("Prefabs/taskItem/taskItem", "taskItem:UTaskItem");
        Prefab("UI/Lobby/RewardItem", "RewardItem", "./num:UILabel", "./name:UILabel", "./icon:UISprite", "./bg:UISprite");
        Prefab("UI/Lobby/RankDungeonRewardItem", "RankDungeonRewardItem", "./ItemSprite:UISprite", "./ItemCountLabel:UILabel", "./ItemNameLabel:UILabel");

        string[] msgBox = { "UICommonAnchor/CommonMsgBoxTypeA:UCommonMessageBoxTypeA", "./BackPanel", "./MBMessageBox/Message:UILabel",
            "./EmptyMessageBox/Message:UILabel", "./MBOkButton:UCommonMessageBoxBtn{IsOk=true}", "./MBCancelButton:UCommonMessageBoxBtn",
            "./OkButton:UCommonMessageBoxBtn{IsOk=true}", "./OKLabel:UILabel", "./MBOKLabel:UILabel" };

        Scene(SceneData.Scenes[eScene.SCENE_LOGIN], msgBox.Concat(new[] { "ResolutionMng:ResolutionManager", "SceneLogin:SceneLogin",
            "./TermsPanel!:UTerms", "./NickPanel!:UNickName", "./RecommendationNamePanel!:URecommendationName",
            "./LoginPCPanel!:ULoginPC", "./LoginAndroidPanel!:ULoginAndroid", "./LoginIOSPanel!:ULoginIOS",
            "./TouchPanel!", "./InitStateObject/InitStateLabel:UILabel", "./LogoPanel" }).ToArray());
        Scene(SceneData.Scenes[eScene.SCENE_LOAD], "SceneLoad:SceneLoad", "LoadPanel:ULoad", "./LoadTypeList/LoadType01!",
            "./MissionSuccessLoadType!", "./TipObject!", "./TipObject/Label_TipTitle:UILabel", "./TipObject/Label_TipScript:UILabel");
        Scene(SceneData.Scenes[eScene.SCENE_CG], "CG:UCG", "./btnPass:UIButton");

        var lobby = new List<string> { "SceneLobby:SceneLobby" };
        foreach (string pair in ("CharacterListPanel=UCharacterList CharacterStatePanel=UCharacterState ConditionUpgradePanel=UConditionUpgrade " +
            "FriendInviteListPanel=UFriendInviteList MailListPanel=UMailListNew NoticeAttendanceCardEventResult=UNoticeAttendanceCardEventResult " +
            "RankDungeonPanel=URankDungeonList ReadyStorePanel=UReadyStore RuneHoldPanel=UMapJLManager RuneSummonResultDlg=URuneSummonResultDlg " +
            "StoreListPanel=UStoreList StoryActStageListPanel=UStoryActStageList SymbolChangeDlg=USymbolChangeDlg SymbolMolderDlg=USymbolMolderDlg " +
            "SymbolMolderSelectListPanel=USymbolMolderSelectList SymbolRecallResultDlg=USymbolRecallResultDlg SymbolSlotOpenDlg=USymbolSlotOpen " +
            "TaskViewPanel=UTaskViewManager WeaponEnchantDlg=UWeaponEnchantDlg WeaponEnchantSelectListPanel=UWeaponEnchantSelectList " +
            "WeaponInfoDlg=UWeaponInfoDlg WeaponRecallResultDlg=UWeaponRecallResultDlg WeaponRecallTypeSelectDlg=UWeaponRecallTypeSelect " +
            "BeginerSetStorePanel=UBeginerSetStore BroadcastMessageListPanel=UBroadcastMessageList HelpFriendListPanel=UHelpFriendList " +
            "HeartGiftFriendListPanel=UHeartGiftFriendList RankDungeonItemInfoPanel=URankDungeonItemInfo RankDungeonRewardPanel=URankDungeonReward " +
            "DayofWeekStagePanel=UDayofWeekStage SymbolMolderResultDlg=USymbolMolderResultDlg WeaponEnchantResultDlg=UWeaponEnchantResultDlg " +
            "CharBuyDlg=UCharBuyDlg CharacterUpgradeDlg=UCharacterUpgradeDlg PetUpgradeDlg=UPetUpgradeDlg CharacterBuyResult=UCharacterBuyResult " +
            "CharacterLevelUpResult=UCharacterLevelUpResult RubyGiftFriendListPanel=URubyGiftFriendList EventStorePanel=UEventStore " +
            "EventStore1Panel=UEventStore1 DailyEventPanel=UDailyEvent FriendInfoPanel=UFriendInfo EveryDayLoginPanel=UEveryDayLogin " +
            "RewardPanel=URewardLobby,UIGrid SymbolChangeSlotDlg").Split(' '))
            lobby.Add("./" + (pair.Contains('=') ? pair.Replace("=", "!:") : pair + "!"));
        lobby.AddRange(new[] { "SceneLobbyCommon:SceneLobbyCommon", "./TopInfoPanel:UTopInfo", "./NoticeTextPanel!:UNoticeText",
            "./NoticeAttendanceCardEvent!:UNoticeAttendanceCardEvent", "./NoticeEventInvitePanel!:UNoticeEventInvite",
            "./NoticeEventPanel!:UNoticeEvent", "./CouponEventPanel!:UCouponEvent", "UILobbyRoot", "RewardChracterCamera/Pos",
            "GameConditionUpgradeManager:GameConditionUpgradeManager", "GamePetConditionBuyManager:GamePetConditionBuyManager",
            "GameStartTutorial:GameStartTutorial", "GameWeaponTutorial:GameWeaponTutorial",
            "GameImageDownloadManager:GameImageDownloadManager", "AssetBundleResourceList:AssetBundleResourceList" });
        Scene(SceneData.Scenes[eScene.SCENE_LOBBY], msgBox.Concat(lobby).ToArray());

        string[] stage = { "Main Camera#MainCamera:Camera,MoveCamera", "MapObject" };
        foreach (string map in maps.Append("GameGoldCastleScene:" + maps.Max(m => int.Parse(m.Split(':')[1]))))
            Scene(map.Split(':')[0], stage.Concat(Enumerable.Range(1, int.Parse(map.Split(':')[1])).Select(i => "./Door" + i)).ToArray());
        Scene("UIScene", msgBox.Concat(new[] { "GameSpawnManager:GameStageManager,GameClearManager", "./Wave_Gauge",
            "GameTutorialManager:GameTutorialManager", "./MoveTutorial_UI!:MoveTutorial", "./Talk_Imgae_UI!", "./MinimapHighlight_UI!",
            "./Indicate_UI!", "./HandUI!", "./GameActorIndicate_UI!", "./PlayerMoveIndicate_UI!", "./Indicate_Hand_UI!",
            "./Gauage_Indicate_UI!", "./Move_Indicate_UI!", "SceneGame:SceneGame", "./BoastDlgPanel!:UBoastBtnEvent", "./MsgDlgOneBtnPanel!",
            "./MsgDlgTwoBtnPanel!", "./MsgDlgThreeBtnPanel!", "./MsgImgBtnPanel!", "./MsgDlgWeaponPanel!", "./FriendSelectPanel!:UFriendSelect",
            "./ReSelectFriendPanel!", "./ResultPanel!:TweenScale", "./ResultPanel/Icon:UISprite", "./CharacterStatePanel:UCharacterPoint", "./CharacterStatePanel/Portrait_List/P1:UISprite",
            "./CharacterStatePanel/Portrait_List/P2:UISprite", "./CharacterStatePanel/Portrait_List/P3:UISprite",
            "./EndPanel!:UGameOver", "./StartPanel!", "./TalkPanel!:UTalk", "./CountUI!:UCountUI", "./BossName!", "./SummonCardPanel!:UGamebleMng",
            "./FenceEnable_Sprite!", "./Special_RelayPanel!:UCharacterSelect", "./SpecialResultPanel!", "./SpecialOrderPanel!/Orders:USpecialOrders",
            "./DailyEvent_Panel!:UDailyEvent", "./EasyMoveButton!", "./RankSelfPanel!:URankSelfPanel", "./VisibleUI:UActorVisibleUI",
            "./Reload:UISprite", "./Reload_bg:UISprite", "UIGameRoot/Camera:Camera", "./Pause:UPause", "./FlareButton:UFlareButton",
            "./Symbols:UGameSymbolEquip", "./SpecialGauge:USpecialGauge", "./SpecialGauge/Special_Button:UIButton",
            "./SpecialGauge/Gauges", "./SpecialGauge/TimeStamp", "./SpecialGauge/spriteStar:UISprite", "./SpecialGauge/spriteJindu:UISprite",
            "./SpecialGauge/spritebg", "./SpecialGauge/BuyBishaPanel!", "./CallFriend:UCallFriend", "./MiniMap:UMiniMap" }).ToArray());
    }

    public static void StartLogin()
    {
        Application.LoadLevel(SceneData.Scenes[eScene.SCENE_LOGIN]);
    }

    public static object Arg(string s, Type t)
    {
        if (t == typeof(string)) return s;
        if (t.IsEnum) return Enum.Parse(t, s, true);
        return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    static void Scene(string name, params string[] spec)
    {
        EngineHost.RegisterScene(name, () =>
        {
            HashSet<GameObject> inactive = new HashSet<GameObject>();
            foreach (GameObject root in Build(spec, inactive)) if (!inactive.Contains(root)) root.SetActive(true);
        });
    }

    static GameObject Prefab(string path, params string[] spec)
    {
        GameObject root = Build(spec, new HashSet<GameObject>())[0];
        EngineHost.RegisterResource(path, root);
        root.SetActive(true);
        return root;
    }

    // Builds the objects with their roots inactive (no Awake yet), assigns fields, and returns the roots.
    static List<GameObject> Build(string[] spec, HashSet<GameObject> inactiveRoots)
    {
        List<GameObject> roots = new List<GameObject>(), all = new List<GameObject>();
        string last = "";
        foreach (string line in spec)
        {
            string[] parts = line.Split(':');
            string path = parts[0].StartsWith("./") ? last + parts[0].Substring(1) : (last = parts[0]);
            GameObject go = null;
            foreach (string seg in path.Split('/'))
            {
                string name = seg.TrimEnd('!'), tag = null;
                if (name.Contains('#')) { tag = name.Split('#')[1]; name = name.Split('#')[0]; }
                Transform found = go == null ? roots.FirstOrDefault(r => r.name == name)?.transform : go.transform.Find(name);
                if (found == null)
                {
                    GameObject n = new GameObject(name);
                    if (tag != null) n.tag = tag;
                    if (go == null) { n.SetActive(false); roots.Add(n); if (seg.EndsWith("!")) inactiveRoots.Add(n); }
                    else { n.transform.parent = go.transform; n.SetActive(!seg.EndsWith("!")); }
                    all.Add(n);
                    found = n.transform;
                }
                go = found.gameObject;
            }
            if (parts.Length > 1)
                foreach (string tok in parts[1].Split(','))
                {
                    int b = tok.IndexOf('{');
                    Type t = Find(b < 0 ? tok : tok.Substring(0, b));
                    Component c = go.GetComponent(t) ?? go.AddComponent(t);
                    if (b >= 0)
                        foreach (string kv in tok.Substring(b + 1).TrimEnd('}').Split(';'))
                        {
                            FieldInfo f = t.GetField(kv.Split('=')[0]);
                            f.SetValue(c, Arg(kv.Split('=')[1], f.FieldType));
                        }
                }
        }
        foreach (GameObject go in all)
            foreach (Component c in go.GetComponents<Component>())
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    Transform child = go.transform.Find(f.Name);
                    if (child == null) continue;
                    object v = f.GetValue(c);
                    if (f.FieldType == typeof(GameObject) && v as GameObject == null) f.SetValue(c, child.gameObject);
                    else if (typeof(Component).IsAssignableFrom(f.FieldType) && v as Component == null) f.SetValue(c, child.GetComponent(f.FieldType));
                    else if (v is IEnumerable<GameObject> seq && (v is List<GameObject> || v is GameObject[]) && !seq.Any(x => x != null))
                    {
                        List<GameObject> kids = child.Cast<Transform>().Select(t => t.gameObject).ToList();
                        f.SetValue(c, v is GameObject[] ? kids.ToArray() : (object)kids);
                    }
                }
        return roots;
    }

    static Type Find(string name)
    {
        if (types.Count == 0)
        {
            Assembly game = typeof(SceneLogin).Assembly;
            foreach (Assembly a in new[] { game }.Concat(game.GetReferencedAssemblies().Select(Assembly.Load)))
                foreach (Type t in a.GetTypes())
                    if (typeof(Component).IsAssignableFrom(t)) types.TryAdd(t.Name, t);
        }
        if (types.TryGetValue(name, out Type found)) return found;
        throw new ArgumentException("GameHost: no component type '" + name + "'");
    }
}
