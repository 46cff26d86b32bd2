/*
 * Drives the lobby rune-hold panel and its dungeon entry buttons. Awake finds child NGUI labels,
 * sliders and buttons by GameObject name, fills fixed captions from the UI text table and keeps
 * references to the rest. The button handlers check the player's stage count against SceneLobby
 * unlock thresholds. They then set Global.openMode and PlayerInfo act and stage fields before
 * asking the lobby scene to open the chosen mode. The tween handler hides the panel once its
 * position tween runs in any direction other than Forward.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class URuneHold : MonoBehaviour
{	
	/// <summary>
	/// Hidden in Init; SetStartTutorial can show it again only while GameStartTutorial reports a
	/// tutorial in progress.
	/// </summary>
	public GameObject	StartTutorial = null;
		
	// 룬홀드 label
	private UILabel	RuneBlackCountLabel = null;
	private UILabel	RuneBlueCountLabel = null;
	private UILabel	RuneGoldCountLabel = null;
	private UILabel	RuneGreenCountLabel = null;
	private UILabel	RunePurpleCountLabel = null;
	private UILabel	RuneRedCountLabel = null;

	private UILabel	Label_FreeTicketCount = null;

	private UILabel	AddBlackRuneCountLabel = null;
	private UILabel	AddBlueRuneCountLabel = null;
	private UILabel	AddGoldRuneCountLabel = null;
	private UILabel	AddGreenRuneCountLabel = null;
	private UILabel	AddPurpleRuneCountLabel = null;	
	private UILabel	AddRedRuneCountLabel = null;

    private UILabel RuneHoldTitelLabel = null;
    	
	// 룬홀드 slider
	private UISlider	RuneBlackProgressBar = null;
	private UISlider	RuneBlueProgressBar = null;	
	private UISlider	RuneGreenProgressBar = null;	
	private UISlider	RunePurpleProgressBar = null;	
	private UISlider	RuneRedProgressBar = null;	
	private UISlider	RuneGoldProgressBar = null;

	private UIButton	GameDungeonButtonA = null;
	private UIButton	GameDungeonButtonB = null;
	private UIButton	GameNextButton = null;
	private UIButton	RuneSummonButton = null;
	
	private DBC_Attribute_Stage NextStage = null;

	private TweenPosition	TweenScript = null;

	// Runon Add Show
	private float	AddRuneShowDeltaTime = 0f;
	private float	AddRuneHideIgnoreTime = 20f;
	private bool	bShowAddRune = false;

    /// <summary>
    /// Assigned to this instance in Awake after Init, so it points at the most recently awakened
    /// URuneHold.
    /// </summary>
    public static URuneHold rh;
	void Awake()
	{
		Init();

        rh = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

    /// <summary>
    /// When false, OnDayofWeekDungeonButton and OnStartGameButton send an extra guide analytics
    /// event on top of the entry event.
    /// </summary>
    public bool isTh = false;
	/// <summary>
	/// Example with the default 20-second limit and 0.5-second frames: the timer grows by 0.5 per
	/// call while it is at most 20. The first call that finds it above 20 clears the flag and
	/// resets the timer to 0.
	/// </summary>
	void UpdateAddRuneShow()
	{
		if( bShowAddRune )
		{
			if( AddRuneShowDeltaTime > AddRuneHideIgnoreTime )
			{
				bShowAddRune = false;
				AddRuneShowDeltaTime = 0f;
			}
			else
			{
				AddRuneShowDeltaTime += Time.deltaTime;
			}
		}
	}

	void Init()
	{
		string name;
		// Passing true includes inactive children, so widgets under disabled objects are bound
		// too. If two children share a name, the later one in the array wins. Captions are set
		// once here and are not refreshed later.
		UILabel[] AllLabel = this.GetComponentsInChildren<UILabel>(true);
		for( int i = 0; i < AllLabel.Length; ++i )
		{
			name = AllLabel[i].name;
			switch( name )
			{
			case "RuneHoldTitelLabel":			//룬홀드
				RuneHoldTitelLabel = AllLabel[i];
				break;
			case "RuneExplainLabel":			//적의 장비... 확률이 가능하다...
				AllLabel[i].text = Global.GetUITableString(Type_UIText.LOBBY_14);
				break;
			case "GameReadyButtonLabel":		//이번 전투참가
				AllLabel[i].text = Global.GetUITableString(Type_UIText.LOBBY_17);
				break;
			case "RuneSummonButtonLabel":		//룬 소환
				{
					AllLabel[i].text = Global.GetUITableString(Type_UIText.LOBBY_16);
				}
				break;
			case "GameDungeonButtonLabel":		//게임 던전
				AllLabel[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_280);
				break;
			case "GameNextButtonLabel":			//다음지역
				AllLabel[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_279);
				break;
			case "StoryDungeonButtonLabel": //스토리 던전
				AllLabel[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_302);
				break;
			case "Label_FreeTicketCount":
				Label_FreeTicketCount = AllLabel[i];
				break;
			case "RuneBlackCountLabel":
				RuneBlackCountLabel = AllLabel[i];
				break;
			case "RuneBlueCountLabel":
				RuneBlueCountLabel = AllLabel[i];
				break;
			case "RuneGoldCountLabel":
				RuneGoldCountLabel = AllLabel[i];
				break;
			case "RuneGreenCountLabel":
				RuneGreenCountLabel = AllLabel[i];
				break;
			case "RunePurpleCountLabel":
				RunePurpleCountLabel = AllLabel[i];
				break;
			case "RuneRedCountLabel":
				RuneRedCountLabel = AllLabel[i];
				break;
			case "AddBlackRuneCountLabel":
				AddBlackRuneCountLabel = AllLabel[i];
				break;
			case "AddBlueRuneCountLabel":
				AddBlueRuneCountLabel = AllLabel[i];
				break;
			case "AddGoldRuneCountLabel":
				AddGoldRuneCountLabel = AllLabel[i];
				break;
			case "AddGreenRuneCountLabel":
				AddGreenRuneCountLabel = AllLabel[i];
				break;
			case "AddPurpleRuneCountLabel":
				AddPurpleRuneCountLabel = AllLabel[i];
				break;
			case "AddRedRuneCountLabel":
				AddRedRuneCountLabel = AllLabel[i];
				break;
			case "CharChangeLabel" :		//주인공 교체
				AllLabel[i].text = Global.GetUITableString(Type_UIText.WOLRD_BUTTON_02);
				break;
			case "DayofweekDungeonButtonLabel":
				AllLabel[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_299);
				break;
			case "SpecialDungeonButtonLabel":
				AllLabel[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_185);
				break;

			}
		}

		// Same name-based binding for the colour progress sliders.
		UISlider[] AllSlider = this.GetComponentsInChildren<UISlider>(true);		
		for( int i = 0; i < AllSlider.Length; ++i )
		{
			name = AllSlider[i].name;			
			switch( name )
			{
			case "RuneBlackProgressBar":
				RuneBlackProgressBar = AllSlider[i];
				break;
			case "RuneBlueProgressBar":
				RuneBlueProgressBar = AllSlider[i];
				break;
			case "RuneGreenProgressBar":
				RuneGreenProgressBar = AllSlider[i];
				break;
			case "RunePurpleProgressBar":
				RunePurpleProgressBar = AllSlider[i];
				break;
			case "RuneRedProgressBar":
				RuneRedProgressBar = AllSlider[i];
				break;
			case "RuneGoldProgressBar":
				RuneGoldProgressBar = AllSlider[i];
				break;	
			}
		}
		
		// Same name-based binding for the buttons.
		UIButton[] AllButton = this.GetComponentsInChildren<UIButton>(true);
		for( int i = 0; i < AllButton.Length; ++i )
		{
			name = AllButton[i].name;
			switch( name )
			{
			case "GameDungeonButtonA":
				GameDungeonButtonA = AllButton[i];
				break;
			case "GameDungeonButtonB":
				GameDungeonButtonB = AllButton[i];
				break;
			case "GameNextButton":
				GameNextButton = AllButton[i];
				break;
			case "RuneSummonButton":
				RuneSummonButton = AllButton[i];
				break;
			}
		}	
	
		// Null if this GameObject has no TweenPosition; OnTween then does nothing and IsTweenPlay
		// returns false.
		TweenScript = GetComponent<TweenPosition>();
        NGUITools.SetActive(StartTutorial, false);
	}

    public void SetStartTutorial( bool active )
    {
        if (GameStartTutorial.Get.IsTutorial())
        {
            NGUITools.SetActive(StartTutorial, active);
        }
    }

	public void OnNextStage()
	{
        // The tick is sent before the null check, so it goes out even when there is no next stage.
        GameNetSendWrapperManager.Get.SendTick();
		if (NextStage == null)
		{
			return;
		}
		// Act and stage are written before the level check, so they stay changed even when the
		// move is refused below.
		Global.PlayerInfo.CurrentAct = NextStage.WorldID;
		Global.PlayerInfo.CurrentStageID = NextStage.ID;
		// NextStage
		int CanArriveStage = Global.PlayerInfo.GetClearStage(Global.PlayerInfo.CurrentAct) + 1;
		if(NextStage.Map_Level > CanArriveStage)
		{
			UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString( Type_UIText.WOLRD_TEXT_02) , UCommonMessageBoxTypeA.eMessageType.Message_OK , null);
			return;
		}

		// Saves the reachable stage under a key built from the act, for example act 3 gives
		// "ActSelectPosiont_3".
		GameDataSerializeManager.SetIntUserID(string.Format("ActSelectPosiont_{0}",Global.PlayerInfo.CurrentAct),CanArriveStage);

		SceneLobby scene = Global.GetLobbyScene();
		if (scene != null)
		{
			scene.OnReadyOpen();
		}
	}

	public void OnTween()
	{
		if(TweenScript == null)
		{
			return;
		}
		// Returns while the tween direction is Forward, so the panel deactivates itself only for
		// any other direction.
		if (TweenScript.direction == AnimationOrTween.Direction.Forward)
		{
			return;
		}
		
		if(this.gameObject != null)
		{
			NGUITools.SetActive(this.gameObject , false );
		}

	}
	public bool IsTweenPlay()
	{
		if(TweenScript == null)
		{
			return false;
		}

		// An enabled TweenPosition component counts as playing.
		if(TweenScript.enabled)
		{
			return true;
		}
		
		return false;
	}
    // 新手遇到的界面按钮
    public void OnDayofWeekDungeonButton()
    {
        // The entry event, with the current stage count, is logged before the unlock check, so it
        // is recorded even when the mode is still locked.
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("按钮名字", "每日寻宝按钮");
        dic.Add("关卡进度", Global.GetLobbyScene().getStageCount());

        TalkingDataGA.OnEvent("主界面各个入口", dic);

        if (!isTh)
        {
            
            Dictionary<string, object> dic1 = new Dictionary<string, object>();
            dic1.Add("点击每日寻宝按钮进入", "点击进入每日寻宝");


            TalkingDataGA.OnEvent("引导进入每日寻宝界面", dic1);
        }

        SceneLobby scene = Global.GetLobbyScene();
        int stagecount = scene.getStageCount();
        // Below SceneLobby.daymodelopenCount the scene shows its not-open notice with code 4 and
        // nothing else changes.
        if ( stagecount < SceneLobby.daymodelopenCount)
        {
            Global.GetLobbyScene().showGameSystemnotOpen(4);
            return;
        }

        // Each entry handler sets its own openMode: 0 here, 1 for the special dungeon and 2 for
        // the story dungeon.
        Global.openMode = 0;

        if (scene != null)
        {
            // Uses the first world whose SpawnTableType equals the weekday number. PrevAct keeps
            // the old act before CurrentAct is overwritten.
            int week = Global.GetWeekDay();
            DBC_Attribute_World world = DBC_Attribute_World.First(d => d.SpawnTableType == week);
            Debug.Log("world = " + world);
            if (world != null)
            {
                Global.PlayerInfo.PrevAct = Global.PlayerInfo.CurrentAct;
                Global.PlayerInfo.CurrentAct = world.ID;
                scene.OpenDayofWeekStage();
            }
        }
    }

	public void OnSpecialDungeonButton()
    {
        SceneLobby scene = Global.GetLobbyScene();
        int stagecount = scene.getStageCount();
        if (stagecount < SceneLobby.wuxianopenCount)
        {
            Global.GetLobbyScene().showGameSystemnotOpen(5);
            return;
        }

        // Shares the wuxianopenCount threshold and notice code 5 with OnStartGameButton.
        Global.openMode = 1;

		if (scene != null)
		{
			Global.PlayerInfo.PrevAct = Global.PlayerInfo.CurrentAct;
			scene.OpenRankDungeon();
		}
	}
	public void OnStoryDungeonButton()
	{
        // No unlock check here. The handler requests the treasure box, hides the new-hand guide
        // and logs the entry event.
        Global.openMode = 2;

        Protocol.REQ_TreasureBox reqbox = new Protocol.REQ_TreasureBox();
        NetSendManager.Get.Send_Box(reqbox);

        NewTask newTask = Global.GetNewTask();
        newTask.SetNewHandHide();

        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("按钮名字", "故事模式按钮");
        dic.Add("关卡进度", Global.GetLobbyScene().getStageCount());

        TalkingDataGA.OnEvent("主界面各个入口", dic);
	}

	public void OnStartGameButton()
	{
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("按钮名字", "无尽挑战按钮");
        dic.Add("关卡进度", Global.GetLobbyScene().getStageCount());

        TalkingDataGA.OnEvent("主界面各个入口", dic);

        if (!isTh)
        {
            

            Dictionary<string, object> dic1 = new Dictionary<string, object>();
            dic1.Add("点击无尽挑战按钮进入", "点击进入无尽挑战");


            TalkingDataGA.OnEvent("引导进入无尽挑战界面", dic1);
        }

        SceneLobby scene = Global.GetLobbyScene();
        int stagecount = scene.getStageCount();
        if (stagecount < SceneLobby.wuxianopenCount)
        {
            Global.GetLobbyScene().showGameSystemnotOpen(5);
            return;
        }

        // The value 5 selects both the world, by SpawnTableType, and the stage, by StageTableName
        // at Map_Level 0. CurrentAct is set even if no such stage is found, in which case the
        // scene is not called.
        int type = 5;
        DBC_Attribute_World world = DBC_Attribute_World.First(d => d.SpawnTableType == type);
        if( world != null )
        {
            Global.PlayerInfo.CurrentAct = world.ID;
            DBC_Attribute_Stage stage = DBC_Attribute_Stage.First(d => d.StageTableName == type && d.Map_Level == 0);
            if( stage != null )
            {
                Global.PlayerInfo.CurrentStageID = stage.ID;
                if (scene != null)
                {
                    scene.OnReadyRankDungen();
                }
            }
        }
    }
}
