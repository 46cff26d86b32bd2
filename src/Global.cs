/*
 * Holds static state shared across the whole client: settings flags, event timers, reward lists,
 * version strings and the current stage. It also collects helper routines for the scenes:
 * name-based GameObject searches over the Unity hierarchy, ground raycasts, resource loading, NGUI
 * setters, design-table text lookup and purchase checks. Singleton-backed properties give every
 * caller the same score, result and player objects. InitLocalDesignTable loads the design tables
 * once, guarded by bDBDataInit. The NewTask panel is created lazily a single time and then moved
 * between camera roots on later calls.
 */
using Protocol;
using System;
using System.Collections.Generic;
using DesignTable;
using DesignTable.Attribute;
using HelloGhost.Core.Object;

public class Global
{
    public static bool isStoryMode = false;

    public static string gameAbout = "示例发行商为《恶魔之门》游戏的软件著作权人。示例发行商在中国大陆从事本游戏的商业运营。示例发行商同时负责处理本游戏运营的相关客户服务及技术支持。"
         + "\n客服电话：4000000000\n客服信箱：service@publisher.example";

    /// <summary> 玩家UserKey </summary>
    public static string UserKey;

    /// <summary> 更多游戏示意特殊处理 </summary>
    public static bool isMoreGame = false;

    /// <summary> 是否开启BOSS箱子 </summary>
    public static bool openStage = false;

    /// <summary> 是否开启地图List </summary>
    public static bool openMapList = false;

    /// <summary> 无尽模式(1:开始 2:结束) </summary>
    public static int openMode = 0;

    /// <summary> 层数 </summary>
    public static int openLevel = 0;

    public static bool StartLoginScene = false;

    public static bool bDBDataInit = false;

    public static string callnumber = "4000000000";

    public static bool Recomment = true;

    public static bool GuestLogin = false;

    public static bool isfirstopeneventstore = true;

    public static string AppKey = "YOUR_APP_KEY";

    public static bool FirstGameTutorial = false;

    public static bool logoon = true;

    public static List<Protocol.GameStageSummonItem> SummonItems1 = new List<Protocol.GameStageSummonItem>();

    public static List<DayRewards> dayRewards = new List<DayRewards>();

    public static List<ConRewards> conRewards = new List<ConRewards>();

    public static int Event_Drop_Item_Count = 0;
    public static int ThankgivingEvent_Item_Count = 0;
    /// <summary>
    /// IsThankgivingEvent compares this value against local DateTime.Now. Left at its default of
    /// DateTime.MinValue, the event reads as over.
    /// </summary>
    public static DateTime ThankgivigEndTime;
    public static DateTime ShouziyouxiTime;
    public static bool IsThankgivingFinish = false;

    /// <summary>
    /// Seconds until the next heart refill, starting at 600 (ten minutes). GetHiexTime rewrites it
    /// and sets it back to 600 after a refill or whenever hearts are at ten or more.
    /// </summary>
    public static int NextHeartSec = (int)TimeSpan.FromMinutes(10).TotalSeconds;

    /// <summary>
    /// 72 hours expressed in seconds, which is 259200.
    /// </summary>
    public static int NextZhuzhandaoju = (int)TimeSpan.FromHours(72).TotalSeconds;
    public static int openBianqian = 0;

    public static List<RankRewardInfo> rewardInfoList
    {
        get;
        set;
    }

    public static bool IsThankgivingEvent
    {
       
        get
        {
            if (ThankgivigEndTime > DateTime.Now)
                return true;
            return false;
        }
    }

	
    public static bool BGM
    {
        get;
        set;
    }

    public static bool EFFECT_SOUND
    {
        get;
        set;
    }

    public static bool PUSH_ALLOW
    {
        get;
        set;
    }

    public static bool FULL_SCREEN
    {
        get;
        set;
    }

    public static bool VIBRATION
    {
        get;
        set;
    }

    public static int HeartSendDelay
    {
        get;
        set;
    }

    public static int InviteDelay
    {
        get;
        set;
    }

    public static bool CouponEnable
    {
        get;
        set;
    }

    public static bool GiftEnable
    {
        get;
        set;
    }

    public static bool HeartEnable
    {
        get;
        set;
    }

    public static bool InviteEnable
    {
        get;
        set;
    }


    public static DailyEvent.Type_DailyEvent DailyEvent
    {
        get;
        set;
    }

    public static bool IsDoneDailyEvent
    {
        get;
        set;
    }

    public static List<KeyValuePair<DailyEvent.Type_DailyEvent, int> > DailyEventList
    {
        get;
        set;
    }

    /// <summary>
    /// Empties the list in place. A null list stays null, so a list must still be assigned before
    /// entries are added.
    /// </summary>
    public static void InitDailyEvent()
    {
        if (null != DailyEventList)
        {
            DailyEventList.Clear();
        }
    }

    public static List<int> extraDropType
    {
        get;
        set;
    }
    public static List<int> extraDropId
    {
        get;
        set;
    }
    public static RankChangeInfo rankChangeInfo
    {
        get;
        set;
    }
    
    /// <summary>
    /// Clears both extra-drop lists in place when they exist. It always replaces rankChangeInfo
    /// with a fresh instance, dropping any earlier ranking change.
    /// </summary>
    public static void InitDropEvent()
    {
        if (null != extraDropType)
        {
            extraDropType.Clear();
        }
        if (null != extraDropId)
        {
            extraDropId.Clear();
        }

        rankChangeInfo = new RankChangeInfo();
    }

    public static bool Is_Boast_Stage
    {
        get;
        set;
    }

    public static int Citie = 0;
    public static int Shengming = 0;
    public static int Zhangai = 0;
    public static int Gongjijiacheng = 0;
    public static int Jinengqianghua = 0;
    public static string ClientVersion { get; set; }
    public static string DataVersion { get; set; }
    public static string ServerVersion { get; set; }
    public static string PatchUrl { get; set; }

    public static RewardInfo Reward
    {
        get;
        set;
    }

    public static List<RewardItem> FinishRewards
    {
        get;
        set;
    }

    public static List<RewardData> EventRewards
    {
        get;
        set;
    }

    public static List<GameStageSummonItem> SummonItems
    {
        get;
        set;
    }

    public static List<int> BoxData
    {
        get;
        set;
    }
    public static bool lastDatebool = false;
    public static bool onelevel = false;
    public static bool firstStage = false;
    public static bool OffStop = true;
    public static bool qiandaobool = true;

    public static int signCount
    {
        get;
        set;
    }

    public static int day
    {
        get;
        set;
    }

    public static DateTime lastDate
    {
        get;
        set;
    }

    public static bool libaobool = true;

    public static bool Feature = true;
    public static bool Feature1 = true;
    public static bool Feature2 = true;
    public static bool Feature3 = true;
    public static bool Feature4 = true;
    public static bool wuqi = true;
    public static bool put = true;
    public static bool baowu = true;
    public static bool meiri = true;
    public static bool wujin = true;
    public static bool xinchuenlibao1 = true;
    public static bool xinchuenlibao2 = true;
    /// <summary>
    /// Latch used by GetHiexTime. It is 0 while a heart countdown is running and 1 once the refill
    /// for a countdown at zero has been granted, so each countdown adds only one heart.
    /// </summary>
    public static int item = 0;
    public static int huoyuedu = 0;
    /// <summary> 미션 UI 초기화 </summary>
    public static void InitRewardUI(UnityEngine.GameObject panel)
    {
        // Sends the check request first, then shows the popup. When Reward already exists the
        // panel argument is ignored, so the panel from the first call stays bound to Reward.
        GameNetSendWrapperManager.Get.SendCheck();

        if (Reward != null)
        {
            PopupManager.Get.ShowPopup();
            return;
        }
        Reward = new RewardInfo();
        Reward.Reward_Panel = panel;

        PopupManager.Get.ShowPopup();
    }

    /// <summary>
    /// Each accessor hands out a shared Singleton instance, so every caller works on the same
    /// score, battle value and result objects.
    /// </summary>
    public static UIScore GameScore
    {
        get
        {
            return Singleton<UIScore>.Instance;
        }
    }

    public static UIBattleValue GameBattleValue
    {
        get
        {
            return Singleton<UIBattleValue>.Instance;
        }
    }

    public static GameResult Result
    {
        get
        {
            return Singleton<GameResult>.Instance;
        }
    }

    public static PlayerActor PlayerActor()
    {
        // Returns the player field of the shared PlayerAttributeInfo, so the value is only as
        // current as that field.
        return AttributeInfo.player;
    }

    public static PlayerInfo PlayerInfo
    {
        get { return Singleton<PlayerInfo>.Instance; }
    }

    public static PlayerAttributeInfo AttributeInfo
    {
        get { return Singleton<PlayerAttributeInfo>.Instance; }
    }


    /// <param name="pRoot"> 루트 이름 </param>
    /// <param name="pName"> 자식 이름 </param>
    public static UnityEngine.GameObject FindChild(string pRoot, string pName)
    {
        // Checks only the root's direct children, by exact name. GameObject.Find returns only
        // active objects, and a missing root throws here because GetComponent is called on null.
        UnityEngine.Transform rootTrans = UnityEngine.GameObject.Find(pRoot).GetComponent<UnityEngine.Transform>();
        foreach (UnityEngine.Transform child in rootTrans)
        {
            if (child.gameObject.name == pName)
            {
                return child.gameObject;
            }
        }
        return null;
    }

    /// <summary> 재귀로 돌면서 자식을 찾아준다. </summary>
    public static UnityEngine.GameObject FindChild(UnityEngine.GameObject root, string pName)
    {
        // Performs a depth-first, pre-order search that tests the root first and returns the first
        // exact match. Unlike GetChild it has no null check, so root must not be null.
        if (root.name == pName)
        {
            return root;
        }

        for (int i = 0; i < root.transform.childCount; ++i)
        {
            UnityEngine.GameObject child = FindChild(root.transform.GetChild(i).gameObject, pName);
            if (child != null)
            {
                return child;
            }
        }
        return null;
    }

    /// <remarks> GameObject.FindChild는 비활성화 된 객체를 찾아주지 못한다. </remarks>
    public static UnityEngine.GameObject GetChild(UnityEngine.GameObject root, string childName)
    {
        // Walks the transform tree directly, so inactive descendants are found too. A null root
        // returns null, which lets a missing intermediate object fall through without an
        // exception.
        if (null == root)
        {
            return null;
        }

        if (root.name == childName)
        {
            return root;
        }

        for (int i = 0; i < root.transform.childCount; ++i)
        {
            UnityEngine.Transform child = root.transform.GetChild(i);
            UnityEngine.GameObject go = Global.GetChild(child.gameObject, childName);
            if (null != go)
            {
                return go;
            }
        }

        return null;
    }

    /// <remarks> GameObject.FindChild는 비활성화 된 객체를 찾아주지 못한다. </remarks>
	public static UnityEngine.GameObject GetChild(string root, string childName)
	{
		// Only the starting object must be active, because GameObject.Find skips inactive objects.
		// Below it, the recursion reaches inactive children through GetChild.
		UnityEngine.GameObject go = UnityEngine.GameObject.Find(root);
		if(null == go)
		{
			return null;
		}

		if (go.name == childName)
		{
			return go;
		}
		
		for (int i = 0; i < go.transform.childCount; ++i)
		{
			UnityEngine.Transform child = go.transform.GetChild(i);
			UnityEngine.GameObject cgo = GetChild(child.gameObject, childName);
			if (null != cgo)
			{
				return cgo;
			}
		}

		return null;
	}

	public static float GetGround(UnityEngine.Vector3 pos)
	{
		UnityEngine.Vector3 realPosition = pos;
		// The cast always starts at height 10 and points straight down, so ground above y = 10 is
		// never hit. The x and z values come from pos.
		realPosition.y = 10.0f;

		UnityEngine.Ray ray = new UnityEngine.Ray(realPosition, new UnityEngine.Vector3(0.0f, -1.0f, 0.0f));
		UnityEngine.RaycastHit HitInfo;
		UnityEngine.LayerMask mask = new UnityEngine.LayerMask();
		// Restricts the cast to the layer named Ground, so other colliders between the start point
		// and the ground are ignored.
		mask |= (1 << UnityEngine.LayerMask.NameToLayer("Ground"));

		if (UnityEngine.Physics.Raycast(ray, out HitInfo, float.MaxValue, mask))
		{
			return HitInfo.point.y;
		}
		// With no ground under the point the result is 0, which cannot be told apart from ground
		// that really sits at height 0.
		return 0.0f;
	}

    public static UnityEngine.GameObject[] FindGameObjectWithLayer(int layer)
    {
        // FindObjectsOfType returns only active objects, so inactive objects on the layer are
        // never collected.
        UnityEngine.GameObject[] goArray = UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.GameObject)) as UnityEngine.GameObject[];
        List<UnityEngine.GameObject> goList = new List<UnityEngine.GameObject>();

        for (int i = 0; i < goArray.Length; ++i)
        {
            if (true == goArray[i].layer.Equals(layer))
            {
                goList.Add(goArray[i]);
            }
        }

        // An empty result is returned as null, not as an empty array, so callers must null-check
        // before reading Length.
        if (0 == goList.Count)
        {
            return null;
        }

        return goList.ToArray();
    }

    /// <remarks> GameObject.FindChild는 비활성화 된 객체를 찾아주지 못한다. </remarks>
    public static void GetChilds(UnityEngine.GameObject root, string childname, ref List<UnityEngine.GameObject> return_list)
    {
        // Collects every match in pre-order rather than stopping at the first. Results are
        // appended to the caller's list without clearing it, so the list must already exist.
        if (null == root)
        {
            return;
        }
        if (root.name == childname)
        {
            return_list.Add(root);
        }

        for (int i = 0; i < root.transform.childCount; ++i)
        {
            UnityEngine.Transform child = root.transform.GetChild(i);
            Global.GetChilds(child.gameObject, childname, ref return_list);
        }
    }
	/// <summary>
	/// Heart refill tick, active below 10 hearts. If the countdown is non-zero, it is rebuilt from
	/// its minute and second parts and item is cleared. If the countdown is 0 and item is 0, one
	/// heart is added, the countdown resets to 600 and item becomes 1, so the heart is not added
	/// twice. The method never decrements NextHeartSec itself. Example: with 9 hearts, NextHeartSec
	/// 0 and item 0, the count becomes 10.
	/// </summary>
	public static void GetHiexTime()
	{
		if (Global.PlayerInfo.UserInfoData.Heart < 10)
		{

			TimeSpan strtime = DateTime.Now + TimeSpan.FromSeconds(Global.NextHeartSec) - DateTime.Now;
			// TimeSpan.Minutes and Seconds are components, not totals, so whole hours are dropped.
			// For example, 3700 seconds reads as 1 minute 40 seconds and is stored back as 100,
			// which keeps the value within 0 to 3599.
			if (strtime.Minutes > 0 || strtime.Seconds > 0)
			{
				Global.item = 0;
				Global.NextHeartSec = strtime.Minutes * 60 + strtime.Seconds;
			}
			else if (Global.item == 0)
			{
				Global.PlayerInfo.UserInfoData.Heart++;
				Global.NextHeartSec = (int)TimeSpan.FromMinutes(10).TotalSeconds;
				Global.item = 1;
			}

		}
		else
		{
			// At ten or more hearts no refill is pending, so the countdown simply stays at a full
			// ten minutes.
			Global.NextHeartSec = (int)TimeSpan.FromMinutes(10).TotalSeconds;
		}
	}
    /// <remarks> GameObject.FindChild는 비활성화 된 객체를 찾아주지 못한다. </remarks>
    public static void GetContailChild(UnityEngine.GameObject root, string contain, ref List<UnityEngine.GameObject> return_list)
    {
        // Works like GetChilds but matches any name that contains the given text,
        // case-sensitively. An empty string matches every object in the tree.
        if (null == root)
        {
            return;
        }
        if (root.name.Contains(contain))
        {
            return_list.Add(root);
        }

        for (int i = 0; i < root.transform.childCount; ++i)
        {
            UnityEngine.Transform child = root.transform.GetChild(i);
            Global.GetContailChild(child.gameObject, contain, ref return_list);
        }
    }
  
    public static T GetComponet<T>(UnityEngine.GameObject go, string name) where T : UnityEngine.Component
    {        
        // Passing true includes inactive children, and the search also covers go itself. The first
        // component whose object has the exact name wins, in the order Unity returns them.
        T[] components = go.GetComponentsInChildren<T>(true);
        foreach (T Find in components)
        {
            if (Find.gameObject.name.Equals(name))
            {
                return Find;
            }
        }
        return null;
    }

    /// <summary> 씬을 바꾸자~!!! </summary>
    public static void LoadLevel(int arg)
    {
        // arg is cast to eScene and used to look up SceneData.Scenes, so it must be an eScene
        // value that the table supplies a level for.
        UnityEngine.Application.LoadLevel(SceneData.Scenes[(eScene)arg]);
        while (false == UnityEngine.Application.isLoadingLevel)
        {
            return;
        }
    }

    public static void LoadLevel(string levelname)
    {
        UnityEngine.Application.LoadLevel(levelname);
        while(false == UnityEngine.Application.isLoadingLevel)
        {
            return;
        }
    }

    /// <summary>
    /// These setters skip a null widget silently, so a missing UI element leaves the screen
    /// unchanged instead of throwing.
    /// </summary>
    public static void UISetLabelText(UILabel label, string text)
    {
        if (null != label)
        {
            label.text = text;
        }
    }

    public static void UISetSprite(UISprite sprite, string name)
    {
        if (null != sprite)
        {
            sprite.spriteName = name;
        }
    }

    // arg.float 갯수
    public static void UISetProgress(UISlider slider, float value, int steps = 0)
    {
        if (null != slider)
        {
            slider.value = value;
            slider.numberOfSteps = steps;
        }
    }

    public static string IntToComaString(int v)
    {
        // The #,0 pattern inserts the current culture's group separator and always prints at least
        // one digit. Under an English culture, 1234567 gives 1,234,567 and 0 gives 0.
        return String.Format("{0:#,0}", v);
    }

    public static SceneLogin GetLoginScene()
    {
        // Each scene accessor finds the scene's root by its exact name and returns its scene
        // component. It returns null when the object is absent, inactive or lacks the component.
        UnityEngine.GameObject go = UnityEngine.GameObject.Find("SceneLogin");
        if (null != go)
        {
            SceneLogin scene = go.GetComponent<SceneLogin>();
            return scene;
        }
        return null;
    }

    public static SceneGame GetSceneGame()
    {
        UnityEngine.GameObject go = UnityEngine.GameObject.Find("SceneGame");
        if (null != go)
        {
            SceneGame scene = go.GetComponent<SceneGame>();
            return scene;
        }
        return null;
    }

    public static SceneLobby GetLobbyScene()
    {
        UnityEngine.GameObject go = UnityEngine.GameObject.Find("SceneLobby");
        if (null != go)
        {
            SceneLobby scene = go.GetComponent<SceneLobby>();
            return scene;
        }
        return null;
    }

    public static SceneLobbyCommon GetLobbyCommonScene()
    {
        UnityEngine.GameObject go = UnityEngine.GameObject.Find("SceneLobbyCommon");
        if (null != go)
        {
            SceneLobbyCommon scene = go.GetComponent<SceneLobbyCommon>();
            return scene;
        }
        return null;
    }

    public static ScenePromote GetPromoteScene()
    {
        UnityEngine.GameObject go = UnityEngine.GameObject.Find("ScenePromote");
        if (null != go)
        {
            ScenePromote scene = go.GetComponent<ScenePromote>();
            return scene;
        }
        return null;
    }

    public static void SetUIActive(UnityEngine.GameObject obj, bool state)
    {
        if (null == obj)
        {
            return;
        }

        // NGUITools.SetActive is called only when the state actually changes, so repeated calls
        // with the same state do nothing. A null object is ignored.
        if (true == state)
        {
            if (false == NGUITools.GetActive(obj))
            {
                NGUITools.SetActive(obj, true);
            }
        }
        else
        {
            if (true == NGUITools.GetActive(obj))
            {
                NGUITools.SetActive(obj, false);
            }
        }
    }

    public static int GetWeekDay()
    {
        // Maps today's local weekday to a SpawnTableType number in the same 6 to 11 range that
        // IsDayWeekAct treats as weekly stages. Monday gives 6, Friday gives 10, and both Saturday
        // and Sunday give 11.
        int iStageIndex = 0;
        DateTime currentTime = DateTime.Now;

        switch (currentTime.DayOfWeek)
        {
            case DayOfWeek.Monday: iStageIndex = 6; break;
            case DayOfWeek.Tuesday: iStageIndex = 7; break;
            case DayOfWeek.Wednesday: iStageIndex = 8; break;
            case DayOfWeek.Thursday: iStageIndex = 9; break;
            case DayOfWeek.Friday: iStageIndex = 10; break;
            case DayOfWeek.Saturday: iStageIndex = 11; break;
            case DayOfWeek.Sunday: iStageIndex = 11; break; // 일요일에는 만인의 방황
        }

        return iStageIndex;
    }

    public static void InitResolution()
    {
        UnityEngine.GameObject go = UnityEngine.GameObject.Find("ResolutionMng");
        if (null != go)
        {
            ResolutionManager scene = go.GetComponent<ResolutionManager>();
            if (null != scene)
            {
                // Restores the saved FULL_SCREEN choice, defaulting to false when nothing is
                // stored. It does nothing if ResolutionMng or its component is missing.
                bool state = GameDataSerializeManager.GetBoolUserID("FULL_SCREEN", false);
                scene.SetFullScreen(state);
            }
        }
    }

    public static string GetUITableString(Type_UIText type)
    {
        DBC_Type_UIText DBC_type_UIText = DBC_Type_UIText.GetById((int)type);

        // The three fixed overrides apply only when the table has a row for the id. A missing row
        // returns an empty string, even for those three ids.
        if (DBC_type_UIText != null)
        {
			if(type == Type_UIText.UI_TEXT_324)
			{
				return "进入游戏";
			}
			else if(type == Type_UIText.UI_TEXT_164)
			{
				return "游客登陆";
			}
			else if(type == Type_UIText.UI_TEXT_323)
			{
				return "提示";
			}

            return DBC_type_UIText.Text;
        }

        return string.Empty;
    }

    /// <summary>
    /// 일반 스테이지면 true를 반환
    /// </summary>
    public static bool IsStageAct(int actIndex)
    {
        DBC_Attribute_World World = DBC_Attribute_World.GetById(actIndex);
        // A world id with no table row counts as not normal. SpawnTableType 5 and 6 to 11 are
        // excluded, and every other value counts as a normal stage.
        if (World == null) { return false; }

        if (World.SpawnTableType == 6 || // 월요일 싸움의 도전
            World.SpawnTableType == 7 || // 화요일 죽음의 향연
            World.SpawnTableType == 8 || // 수요일 악몽 
            World.SpawnTableType == 9 || // 목요일 심판자의 방
            World.SpawnTableType == 10 || // 금요일 기억의 방
            World.SpawnTableType == 11 || // 토요일 만인의 방황
            World.SpawnTableType == 5) // 월드보스
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 주간 스테이지면 true를 반환
    /// </summary>
    public static bool IsDayWeekAct(int actIndex)
    {
        DBC_Attribute_World World = DBC_Attribute_World.GetById(actIndex);
        // Unlike IsStageAct, SpawnTableType 5 returns false here, so a world boss is neither a
        // normal stage nor a weekly stage. A missing row is also false.
        if (World == null) { return false; }

        if (World.SpawnTableType == 6 ||  // 월요일 싸움의 도전
            World.SpawnTableType == 7 ||  // 화요일 죽음의 향연
            World.SpawnTableType == 8 ||  // 수요일 악몽 
            World.SpawnTableType == 9 ||  // 목요일 심판자의 방
            World.SpawnTableType == 10 || // 금요일 기억의 방
            World.SpawnTableType == 11)  // 토요일 만인의 방황
        {
            return true;
        }
        
        return false;
    }

    public static bool IsBuyItem(DBC_Item item, int price)
    {
        if (item == null)
        {
            return false;
        }

        // Compares price with the balance that matches the item's Item_Type using >=, so a price
        // of 0 always passes for these types. For example, with Gold at 500, a price of 500 is
        // affordable and 501 is not. Any other item type returns false.
        switch ((Type_Item)item.Item_Type) 
        {
            case Type_Item.Gold: if (Global.PlayerInfo.UserInfoData.Gold >= price) { return true; } break;
            case Type_Item.Crystal: if (Global.PlayerInfo.UserInfoData.Crystal >= price) { return true; } break;
            case Type_Item.Heart: if (Global.PlayerInfo.UserInfoData.Heart >= price) { return true; } break;
            case Type_Item.Normal_Artifact_Summon: if (Global.PlayerInfo.UserInfoData.NormalArtifactTicket >= price) { return true; } break;
            case Type_Item.Rare_Artifact_Summon: if (Global.PlayerInfo.UserInfoData.RareArtifactTicket >= price) { return true; } break;
            case Type_Item.Normal_Weapon_Summon: if (Global.PlayerInfo.UserInfoData.NormalWeaponTicket >= price) { return true; } break;
            case Type_Item.Rare_Weapon_Summon: if (Global.PlayerInfo.UserInfoData.RareWeaponTicket >= price) { return true; } break;
        }

        return false;
    }

    /// <summary> 아이템 부족시 메시지 박스를 뿌려준다. </summary>
    public static bool ItemLackMessageBox(DBC_Item item)
    {
        UnityEngine.Debug.Log("item= " + item);
        if (item == null)
        {
            return false;
        }

        // Always returns false. A currency shortfall asks OK/NO and, on OK, opens the matching
        // lobby shop through the callbacks below. A ticket shortfall shows an OK-only notice with
        // no callback. Other item types show nothing.
        switch ((Type_Item)item.Item_Type)
        {
            case Type_Item.Gold:
                {
                    UCommonMessageBoxTypeA.Get.SendMsg(  Global.GetUITableString(Type_UIText.UI_TEXT_18),
                                                         UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, 
                                                         OnResultGoldStore); 
                } break;
            case Type_Item.Crystal:
                {
                    UCommonMessageBoxTypeA.Get.SendMsg( Global.GetUITableString(Type_UIText.UI_TEXT_47),
                                                        UCommonMessageBoxTypeA.eMessageType.Message_OK_NO,
                                                        OnResultCrystalStore); 
                } break;
            case Type_Item.Heart:
                {
                    UCommonMessageBoxTypeA.Get.SendMsg( Global.GetUITableString(Type_UIText.UI_TEXT_228),
                                                        UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, 
                                                        OnResultHeartStore); 
                } break;
            case Type_Item.Normal_Artifact_Summon:
                {
                    UCommonMessageBoxTypeA.Get.SendMsg( Global.GetUITableString(Type_UIText.UI_TEXT_272),
                                                        UCommonMessageBoxTypeA.eMessageType.Message_OK, 
                                                        null); 
                } break;
            case Type_Item.Rare_Artifact_Summon:
                {
                    UCommonMessageBoxTypeA.Get.SendMsg( Global.GetUITableString(Type_UIText.UI_TEXT_271),
                                                        UCommonMessageBoxTypeA.eMessageType.Message_OK,
                                                        null);
                } break;
            case Type_Item.Normal_Weapon_Summon:
                {
                    UCommonMessageBoxTypeA.Get.SendMsg( Global.GetUITableString(Type_UIText.UI_TEXT_274),
                                                        UCommonMessageBoxTypeA.eMessageType.Message_OK,
                                                        null);
                } break;
            case Type_Item.Rare_Weapon_Summon:
                {
                    UCommonMessageBoxTypeA.Get.SendMsg( Global.GetUITableString(Type_UIText.UI_TEXT_272),
                                                        UCommonMessageBoxTypeA.eMessageType.Message_OK,
                                                        null);
                } break;
        }
        return false;
    }

    private static void OnResultGoldStore(bool result)
    {
        // Each store callback acts only on a true result and only if the lobby scene is loaded.
        // Otherwise confirming the box does nothing.
        if (true == result)
        {
            SceneLobby lobby = Global.GetLobbyScene();
            if (null != lobby)
            {
                lobby.OnGoldShopOpen();
            }
        }
    }

    private static void OnResultHeartStore(bool result)
    {
        if (true == result)
        {
            SceneLobby lobby = Global.GetLobbyScene();
            if (null != lobby)
            {
                lobby.OnHeartShopOpen();
            }
        }
    }

    private static void OnResultCrystalStore(bool result)
    {
        if (true == result)
        {
            SceneLobby lobby = Global.GetLobbyScene();
            if (null != lobby)
            {
                lobby.OnRubyShopOpen();
            }
        }
    }

    /// <summary> 리소스 로드하고 뱉어줌니다. </summary>
    /// <remarks> 반드시 Resources 폴더에 있어야 합니다.(안에 제한은 없음) </remarks>
    public static UnityEngine.GameObject LoadResource(string name)
    {
        string fullname = name;
        // The name is a path inside a Resources folder, without the file extension. Null comes
        // back when nothing is there or the asset is not a GameObject.
        return UnityEngine.Resources.Load(fullname, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
    }

    /// <summary> 리소스를 인스턴스화해서 보내준다. </summary>
    public static UnityEngine.GameObject LoadResourceInstance(string name)
    {
        UnityEngine.Debug.Log(name);
        // The loaded prefab is cloned, so each call creates a new scene object that the caller
        // owns. A missing prefab returns null without instantiating anything.
        UnityEngine.GameObject resource = UnityEngine.Resources.Load(name, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;

        if (null != resource)
        {
            return UnityEngine.Object.Instantiate(resource) as UnityEngine.GameObject;
        }

        return null;
    }

    public static void InitLocalDesignTable()
    {
        // Runs the loader once per process. The flag is set even when the DesignData prefab is
        // missing, so a failed lookup is never retried.
        if (true == Global.bDBDataInit)
        {
            return;
        }

        string designDataName = "DesignData";

        UnityEngine.GameObject resource = Global.LoadResource(designDataName);
        if (null != resource)
        {
            DesignData designData = resource.GetComponent<DesignData>();
            // The prefab carries the database file's name and bytes along with a password, and the
            // loader receives all three together.
            DesignTable.Loader.DesignTableLoader.Init(designData.DatabaseFile.name, designData.DatabaseFile.bytes, designData.Password);
        }

        bDBDataInit = true;
    }

    /// <summary> 로그아웃을 시킨다 </summary>
    public static void Logout()
    {
        // The TermsOK and SendAuth keys and the local save data are removed before either branch
        // runs, so both paths reach the login frame from the same cleared state.
        GameDataSerializeManager.DeleteKey("TermsOK");
        GameDataSerializeManager.DeleteKey("SendAuth");
        Global.PlayerInfo.ClearSaveData();

        // 게스트로 로그인시 
        if ( true == Global.GuestLogin )
        {
            GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOGIN, eScene.SCENE_LOAD);

            // 게스트로 로그인 후 로그아웃
            Global.GuestLogin = false;
        }
        else
        {
            // 로그인 정보를 디바이스에 로그인할때마다 저장시켜준다.
            string temp = "login_type";
            // login_type is read before its key is deleted. An unknown or empty value skips
            // provider logout, as the pc type does, but still changes to the login frame.
            string login_type = GameDataSerializeManager.GetString(temp, string.Empty);
            GameDataSerializeManager.DeleteKey(temp);
            
            switch(login_type)
            {
                case "login_type_facebook":
                {
                    GameFacebookManager.Get.Logout();
                } break;

                case "login_type_gogleplay":
                {
                    GameGooglePlayManager.Get.Logout();
                } break;

                case "login_type_apple":
                {
                    GameCenterManager.Get.Logout();
                } break;

                case "login_type_pc":
                {
                } break;
            }
            GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOGIN, eScene.SCENE_LOAD);
        }


    } 

	public static void InitFlagDebug()
	{
		// Allocates the 1000-byte flag buffer once and keeps it for all later calls.
		if (Global.ntSwitchFlagDebug == null)
		{
			Global.ntSwitchFlagDebug = new byte[1000];
		}
	}

	public static NewTask GetNewTask()
	{
		NewTask t = Global.GetNewTask("UILobbyRoot");
		return t;
	}

	public static NewTask GetNewTask(string cam)
	{
		Global.InitFlagDebug();
		
		UnityEngine.GameObject camera = UnityEngine.GameObject.Find(cam);
		
		string path = "Prefabs/NewTask/NewtaskPanel";


		// The panel is instantiated from its prefab once and reused, and its NewTask component is
		// cached after the first successful load. A failed load leaves both null and the method
		// returns null.
		if (Global.com_NewTask == null)
		{
			Global.com_NewTask = Global.LoadResourceInstance(path);
		}

		if (null != Global.com_NewTask)
		{
			if (Global.newtask_game == null)
			{
				Global.newtask_game = Global.com_NewTask.GetComponent<NewTask>();
			}
			if(camera != null)
			{
				UnityEngine.GameObject Panel_camera = Global.GetChild(camera, "Camera");
				
				// The shared panel is re-parented only when this root's Camera child does not
				// already hold it, then placed 30 units below centre. The root needs a child named
				// Camera, because a null Panel_camera is dereferenced when the panel is moved.
				UnityEngine.GameObject child = Global.GetChild(Panel_camera, "NewtaskPanel");
				if (child == null)
				{
					Global.newtask_game.gameObject.transform.parent = Panel_camera.transform;
					Global.newtask_game.transform.localPosition = new UnityEngine.Vector3(0, -30, 0);
					
					// Visibility follows the check flag for the task's currentID: the panel is
					// shown only when that flag equals NT_NEWING.
					if (NewTask.ntCurrentCheckFlag[Global.newtask_game.currentID] == NewTask.NT_NEWING)
					{
						Global.com_NewTask.active = true;
					}
					else
					{
						Global.com_NewTask.active = false;
					}
				}
			}


			return Global.newtask_game;	
		}
		return null;
	}







	/// <summary>
	/// These fields are shared by every GetNewTask call, so a single panel instance moves between
	/// camera roots.
	/// </summary>
	private static UnityEngine.GameObject com_NewTask = null;
	private static NewTask newtask_game = null;
	public static byte[] ntSwitchFlagDebug = null;

    /// <summary>
    /// CurrentStage = -1 than Fail
    /// </summary>
    private static int curLevel = -1;
    /// <summary>
    /// Plain getter and setter around curLevel, which starts at -1.
    /// </summary>
    public static int getCurStage()
    {
        return curLevel;
    }

    public static void setCurStage(int level)
    {
        curLevel = level;
    }
}
