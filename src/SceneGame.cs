/*
 * Drives the in-game HUD and dialog layer of one play scene. It shows the start banner for a wave
 * and, at the end of a stage, the game-over, result and special-mode result panels, including
 * rewards, score rows, rank neighbours, daily-event text and animated stars. It also opens the
 * generic message boxes and boast dialogs. Unity lifecycle hooks hide every panel on enable,
 * regenerate hearts in Update and open the pause menu when the app is suspended. Much of the state
 * sits in Global and manager singletons. OnMissionResult must run before OnMissionStarDirect,
 * because it fills the Result_*, Clear_Score and bSuccess fields that the later call reads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Common;
using System.Linq;

public class SceneGame : BaseScene
{
	/// <summary>
	/// Panels assigned in the inspector. Init hides most of them each time the component is
	/// enabled, and OnApplicationPause treats a set of them as modal, opening the pause menu only
	/// when none of those is active.
	/// </summary>
	public GameObject BoastDlgPanel;
	public GameObject MsgDlgOneBtnPanel;
	public GameObject MsgDlgTwoBtnPanel;
	public GameObject MsgDlgThreeBtnPanel;
	public GameObject MsgImgBtnPanel;
	public GameObject MsgDlgWeaponPanel;
	public GameObject FriendSelectPanel;
	public GameObject ReSelectFriendPanel;
	public GameObject ResultPanel;
	public GameObject CharacterStatePanel;
	public GameObject EndPanel;
	public GameObject StartPanel;
	public GameObject TalkPanel;
	public GameObject CountUI;
	public GameObject BossName;
	public GameObject SummonCardPanel;
	public GameObject FenceEnable_Sprite;
	public GameObject Special_RelayPanel;
	public GameObject SpecialResultPanel;
	public GameObject SpecialOrderPanel;
	public GameObject DailyEvent_Panel;
	public GameObject EasyMoveButton;
	public GameObject RankSelfPanel;

	public UIAtlas atlas;

	public UISprite Reload;
	public UISprite Reload_bg;

	SceneLobby lobbyCommon = Global.GetLobbyScene();
	/// <summary>
	/// Local time at which the next heart is due; Start sets it from Global.NextHeartSec and Update
	/// counts down against it.
	/// </summary>
	DateTime HeartEndTime;
	/// <summary>
	/// Latch used by Update so that an expired heart timer adds one heart once rather than once per
	/// frame; 0 means not yet granted, 1 means granted.
	/// </summary>
	public int item = 0;

	/// <summary>
	/// Score and gold totals that OnMissionResult computes and OnMissionStarDirect later shows on
	/// the result labels.
	/// </summary>
	int Result_Score;
	int Result_Gold;
	int Clear_Score;
	/// <summary>
	/// Outcome of the last OnMissionResult call; OnMissionStarDirect uses it to choose success or
	/// failure text and to decide whether to run the star animation.
	/// </summary>
	bool bSuccess;
	bool bEventScore;
	/// <summary>
	/// Score of the last special-mode result, kept by OnSpecialResult for OnSpecialHighScoreCheck
	/// to compare against the stored high score.
	/// </summary>
	int Special_Result;
	/// <summary>
	/// HighScore child of SpecialResultPanel. OnSpecialResult caches it and hides it, and
	/// OnSpecialHighScoreCheck reveals it when the score is beaten.
	/// </summary>
	GameObject HighScore_Obj;

	/// <summary>
	/// Callback types for the message-box buttons; OnMessageBox and its siblings store instances
	/// that OnClicOK, OnClickCancel and OnClickExtra invoke.
	/// </summary>
	public delegate	void Button_OK();
	public delegate	void Button_Cancel();
	public delegate void Button_Extra();

	// 모든 UI의 잔상(?)
	public List<GameObject> Infomation_Labels = new List<GameObject>();

	/// <summary>
	/// Panel opened by the last message-box call, so the shared button handlers know which panel to
	/// hide whatever its layout.
	/// </summary>
	GameObject Open_Msg_Box;
	/// <summary>
	/// Button callbacks from the last message-box call. Each new box overwrites them, so only the
	/// most recently opened box's handlers can fire.
	/// </summary>
	Button_OK Fucn_OK;
	Button_Cancel Func_Cancel;
	Button_Extra Func_Extra;

	/// <summary>
	/// Object that carries the UActorVisibleUI component used by InvisibleActor, VisibleActor and
	/// InitVisible.
	/// </summary>
	public GameObject VisibleUI;


	/// <summary>
	/// Runs once before Start. It sets frame pacing and resolution, resets the summon-item list and
	/// hands screen sleep back to the device setting.
	/// </summary>
	void Awake()
	{
		// With vSync off, Unity paces frames by Application.targetFrameRate instead of the display
		// refresh.
		QualitySettings.vSyncCount = 0;
		// A target of -1 asks Unity for the platform's default frame rate.
		Application.targetFrameRate = -1;

		Global.InitResolution();

		// Gives the scene a fresh, empty summon list, so items gathered in an earlier play do not
		// carry into OnSpecialResult here.
		Global.SummonItems = new List<Protocol.GameStageSummonItem>();

		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}

	/// <summary>
	/// Runs on every enable, not just the first, so panels left open by an earlier session are
	/// hidden again.
	/// </summary>
	void OnEnable()
	{

		Init();
	}

	// Use this for initialization
	void Start()
	{
		// Takes the atlas from the result panel's Icon sprite. Start throws if ResultPanel has no
		// child named Icon or that child has no UISprite.
		UISprite temp = Global.GetChild(ResultPanel,"Icon").GetComponent<UISprite>();
		atlas = temp.atlas;
		// Turns the seconds left, kept in Global.NextHeartSec across scenes, into an absolute
		// deadline. Update then writes the remaining seconds back each frame, so the countdown
		// survives scene changes.
		HeartEndTime = DateTime.Now + TimeSpan.FromSeconds(Global.NextHeartSec);
	}

	// Update is called once per frame
	void Update()
	{
		// Regenerates hearts while the player holds fewer than 10. At 10 or more, the timer is
		// just held at a full 600 seconds.
		if(Global.PlayerInfo.UserInfoData.Heart < 10)
		{
			TimeSpan span = (HeartEndTime - DateTime.Now);
			// Only the Minutes and Seconds parts of the span are read. With 2 minutes 30 seconds
			// left, NextHeartSec becomes 2*60+30 = 150 and the latch is reset to 0.
			if(span.Minutes > 0 || span.Seconds > 0)
			{
				item = 0;
				Global.NextHeartSec = (span.Minutes * 60) + (span.Seconds);
			}
			else if(item == 0)
			{
				// Once the span is zero or negative, one heart is added and the countdown value is
				// reset to 600. Setting item to 1 stops later frames in the same expired state
				// from adding more.
				Global.PlayerInfo.UserInfoData.Heart += 1;
				Global.NextHeartSec = 600;
				item = 1;
			}
		}
		else
			Global.NextHeartSec = 600;
	}


	/// <summary>
	/// Callback for a quit confirmation; only a true answer exits through GameQuit.
	/// </summary>
	void OnGameQuitResult(bool result)
	{
		if (result)
		{
			GameQuit.Get.Quit();
		}
	}

	/// <summary>
	/// Hides each dialog and overlay panel and empties the floating info-label list, so the scene
	/// starts with no modal UI and SetInfoLabel stacks from an empty list.
	/// </summary>
	void Init()
	{
		NGUITools.SetActive(BoastDlgPanel, false);
		NGUITools.SetActive(MsgDlgOneBtnPanel, false);
		NGUITools.SetActive(MsgDlgTwoBtnPanel, false);
		NGUITools.SetActive(MsgDlgThreeBtnPanel, false);
		NGUITools.SetActive(MsgDlgWeaponPanel, false);
		NGUITools.SetActive(MsgImgBtnPanel, false);

		NGUITools.SetActive(FriendSelectPanel, false);
		NGUITools.SetActive(ReSelectFriendPanel, false);

		NGUITools.SetActive(ResultPanel, false);
		NGUITools.SetActive(CountUI, false);

		NGUITools.SetActive(BossName, false);
		NGUITools.SetActive(SummonCardPanel, false);

		NGUITools.SetActive(FenceEnable_Sprite, false);

		NGUITools.SetActive(Special_RelayPanel, false);

		NGUITools.SetActive(SpecialResultPanel, false);
		NGUITools.SetActive(SpecialOrderPanel, false);
		
		NGUITools.SetActive(DailyEvent_Panel, false);

		NGUITools.SetActive(EasyMoveButton, false);
		
		// Only the list is cleared here; the label objects it referred to are not despawned by
		// this method.
		Infomation_Labels.Clear();
	}

	/// <summary>
	/// Unity calls this with true when the app is sent to the background and false when it returns.
	/// Only the suspend case does anything here.
	/// </summary>
	void OnApplicationPause(bool state)
	{
		Debug.Log("OnApplicationPause");
		if (state == false) return;

		//이건.. 그 pauseMenu가 여러개라서 찾지 못하고..
		GameObject obj = GameObject.Find("UIGameRoot");
		// No UIGameRoot, or no UPause under it, means no in-game HUD exists yet, so there is no
		// pause menu to open.
		if (null == obj) return;

		UPause pause_menu = obj.GetComponentInChildren<UPause>();
		if (null == pause_menu) return; //초기화면에서 바로 나간 상태

		//pause_menu가 뜨면 기존의 터치 이벤트들을 모두 Clear
		//pause_menu가 뜨고 게임 Quit의 과정에서 기존의 터치 이벤트가 촉발되면 뻑남
		PlayerActor active_actor = Global.PlayerActor();

		// Pending touches are cleared before any pause menu appears. Per the comment above, touch
		// events firing while the pause menu is up and the game is quitting cause a crash.
		if (null != active_actor)
		{
			active_actor.ClearTouch();
		}

		// While any tutorial state is active the pause menu is not opened automatically, though
		// touches have already been cleared.
		if (GameTutorialManager.Get.GetCurrentState() != Type_Tutorial.None)
			return;


		// The nested checks open the pause menu only when none of the twelve listed panels is
		// active, so it is never stacked over a dialog or result screen.
		if (MsgDlgTwoBtnPanel.activeSelf == false)
		{
			if (MsgDlgOneBtnPanel.activeSelf == false)
			{
				if (MsgDlgThreeBtnPanel.activeSelf == false)
				{
					if (MsgDlgWeaponPanel.activeSelf == false)
					{
						if (ResultPanel.activeSelf == false)
						{
							if (SpecialResultPanel.activeSelf == false)
							{
								if (Special_RelayPanel.activeSelf == false)
								{
									if (MsgImgBtnPanel.activeSelf == false)
									{
										if (SummonCardPanel.activeSelf == false)
										{
											if (FriendSelectPanel.activeSelf == false)
											{
												if (ReSelectFriendPanel.activeSelf == false)
												{
													if (BoastDlgPanel.activeSelf == false)
													{
														pause_menu.OnPause();
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
    }

	/// <summary>
	/// Reinitialises the UGameSymbolEquip component on the Symbols child of UIGameRoot, and does
	/// nothing if either object cannot be found.
	/// </summary>
	public void InitSymbolUI()
	{
		GameObject obj = GameObject.Find("UIGameRoot");
		if (null == obj)
		{
			return;
		}


		GameObject symbolsUI = Global.GetChild(obj, "Symbols");
		if (null == symbolsUI)
		{
			return;
		}

		UGameSymbolEquip symbolEquip = symbolsUI.GetComponent<UGameSymbolEquip>();

		symbolEquip.Init();
	}

	/// <summary>
	/// The four character-panel helpers below all forward to the UCharacterPoint component on
	/// CharacterStatePanel, and quietly do nothing if the panel or the component is missing.
	/// </summary>
	public void UpdateCharacterPanel()
	{
		if (CharacterStatePanel!=null)
		{
			UCharacterPoint pChar = CharacterStatePanel.GetComponent<UCharacterPoint>();
			if(null != pChar)
				pChar.UpdatePoint();
		}
	}
	/// <summary>
	/// bAdd is passed through unchanged to UCharacterPoint.InitGauge.
	/// </summary>
	public void InitHP(bool bAdd)
	{
		if(CharacterStatePanel!=null)
		{
			UCharacterPoint pChar = CharacterStatePanel.GetComponent<UCharacterPoint>();
			if(null != pChar)
				pChar.InitGauge(bAdd);	
		}
	}
	
	public void InitPortrait()
	{
		if (CharacterStatePanel!=null)
		{
			UCharacterPoint pChar = CharacterStatePanel.GetComponent<UCharacterPoint>();
			if(null != pChar)
				pChar.InitPortrait();
		}
	}
	
	public void UpdateHP()
	{
		if(CharacterStatePanel!=null)
		{
			// The gauge takes a 0 to 1 fraction, for example 30 HP of 120 gives 0.25. If HP_Max
			// were 0, float division would give Infinity or NaN rather than throw.
			float Percentage = (float)Global.AttributeInfo.HP/(float)Global.AttributeInfo.HP_Max;
			UCharacterPoint pChar = CharacterStatePanel.GetComponent<UCharacterPoint>();
			if(null != pChar)
				pChar.UpdateGauge(Percentage);	
		}
	}

		/// <summary>
		/// Prepares and shows the start banner for a stage or wave, then schedules the next step
		/// with Invoke. A normal stage gets OnGameStartBtn after 5 s, wave 1 of a special mode gets
		/// OnSpecialGameStartBtn after 2 s, and later waves get only the banner tween after 1 s.
		/// </summary>
		public void WaveStart()
	{		
		// Set DailyEvent은 게임 시작할때..
		if(Global.DailyEvent != Type_DailyEvent.NONE && !Global.IsDoneDailyEvent)
		{
			// The daily-event panel is shown at wave start only while an event is set for the day
			// and not yet marked done.
			NGUITools.SetActive(DailyEvent_Panel, true);
			UDailyEvent temp_daily = DailyEvent_Panel.GetComponent<UDailyEvent>();
			if(null != temp_daily)
			{
				temp_daily.OnShow();
			}

		}

			NGUITools.SetActive(StartPanel, true);

			// In ENDLESS mode Global.openLevel is overwritten with the current wave before the
			// TalkingDataGA event is sent, so analytics and later result events report the wave
			// number.
			if( Global.openMode == (int)GameStageManager.StageType.ENDLESS )
			{
				Global.openLevel = GameStageManager.Get.SpecialMng.GetCurrentWave();
				Dictionary<string, object> talkDataParam = new Dictionary<string, object>();
				talkDataParam.Add("无尽挑战", "第"+Global.openLevel+"关,开始战斗");
				TalkingDataGA.OnEvent("游戏模式",talkDataParam);
			}

			// The Mission child is looked up once here so the Stage_Label case below can hide it
			// for special modes.
			GameObject missionTitle = Global.GetChild(StartPanel, "Mission");

			// The start-UI tweens are put back at their start positions first, so a wave after the
			// first replays the banner from the same place.
			UTweenStartUI[] StartUI_Tween_List = StartPanel.GetComponentsInChildren<UTweenStartUI>();
			for(int i =0;i<StartUI_Tween_List.Length;i++)
			{
				StartUI_Tween_List[i].InitPosition();
			}

			UISprite[] sprites = StartPanel.GetComponentsInChildren<UISprite>();
			foreach (UISprite sprite in sprites)
			{
				// The banner sprite depends on whether a special-mode manager exists:
				// Stage_Start01 without one, Wave_Start01 with one.
				if (sprite.name == "WaveSprite")
				{
					if (null == GameStageManager.Get.SpecialMng)
					{
						sprite.spriteName = "Stage_Start01";
					}
					else
					{
						sprite.spriteName = "Wave_Start01";
					}
				}

			}

			UILabel[] temp_label = (StartPanel.GetComponentsInChildren<UILabel>());
		foreach(UILabel temp in temp_label)
		{
			switch(temp.name)
			{
				// Special modes show the current wave number and hide the mission title; normal
				// stages show the map level.
				case "Stage_Label":
					if(null != GameStageManager.Get.SpecialMng)
					{
						temp.text = GameStageManager.Get.SpecialMng.GetCurrentWave().ToString();
						
						if (null != missionTitle)
						{
							NGUITools.SetActive(missionTitle, false);
						}
					}
					else
					{
						temp.text = GameStageManager.Get.GetMapLevel().ToString();
					}
					break;
				// The mission text comes from the stage table row for
				// GameStageManager.Get.Map_Level. When no row exists the label keeps its previous
				// text.
				case "MissionLabel":
				{
					DBC_Attribute_Stage Stage_Attribute = DBC_Attribute_Stage.GetById(GameStageManager.Get.Map_Level);
					if(Stage_Attribute != null)
					{
						temp.text = Stage_Attribute.MissonScript;
					}
				}
					break;
				case "OKButtonLabel":
					temp.text = Global.GetUITableString(Type_UIText.INGAME_BUTTON_01);
					break;
				case "MissionTitle":
					temp.text = Global.GetUITableString(Type_UIText.UI_TEXT_295);
					break;
				default:
					break;
			}
			
		}

		// Invoke takes method names as strings, so renaming any of these methods breaks the
		// schedule without a compile error.
		if (null == GameStageManager.Get.SpecialMng)
		{
			Invoke("OnGameStartBtn", 5f);
		}
		else if (GameStageManager.Get.SpecialMng.GetCurrentWave() == 1)
		{
			Invoke("OnSpecialGameStartBtn", 2);
		}
		else
		{
			Invoke("OnSpecialStartWaveTween", 1);
		}
	}

	/// <summary>
	/// Hides the mission button and plays the start panel's position tweens from the beginning. It
	/// can be called by the scheduled Invoke or earlier from the UI.
	/// </summary>
	public void OnGameStartBtn()
	{
		// Cancelling the pending Invoke stops a manual press from being followed by a second,
		// timed run 5 s after WaveStart.
		if (IsInvoking("OnGameStartBtn")) CancelInvoke("OnGameStartBtn");

		GameObject missionButton = Global.GetChild(StartPanel, "MissionButton");
		if (null != missionButton)
		{
			NGUITools.SetActive(missionButton, false);
		}

		// Each tween is enabled and reset before Toggle, so its direction depends on its state at
		// reset, not on a tween left half-played.
		TweenPosition[] tween_list = StartPanel.GetComponentsInChildren<TweenPosition>();
		foreach(TweenPosition tween in tween_list)
		{
			tween.enabled = true;
			tween.ResetToBeginning();
			tween.Toggle();
		}

	}
    
	/// <summary>
	/// First wave of a special mode: plays the banner tweens, then opens the friend-call step 0.5 s
	/// later through OnFirendSelect, which also starts the wave.
	/// </summary>
	public void OnSpecialGameStartBtn()
	{
		OnSpecialStartWaveTween();
		Invoke("OnFirendSelect", 0.5f);
	}
    
	/// <summary>
	/// Replays the entry tween of each UTweenStartUI under StartPanel; WaveStart calls it alone for
	/// waves after the first.
	/// </summary>
	public void OnSpecialStartWaveTween()
	{
		UTweenStartUI[] StartUI_Tween_List = StartPanel.GetComponentsInChildren<UTweenStartUI>();
		for(int i =0;i<StartUI_Tween_List.Length;i++)
		{
			StartUI_Tween_List[i].OnEnableTween();
		}
	}
	
	/// <summary>
	/// Shows the plain game-over panel, hides the reload indicator and freezes game time by setting
	/// Time.timeScale to 0.
	/// </summary>
	public void ShowGameOver()
	{
		NGUITools.SetActive(EndPanel, true);
		UGameOver pOver = EndPanel.GetComponent<UGameOver>();
		if( null != pOver )
		{
			pOver.SetGameOver(UGameOver.eGAMEOVER_TYPE.GAME_OVER, string.Empty);
		}

	// The reload sprites are found by child name under CharacterStatePanel; the alpha is set to 0
	// on one and the other is disabled.
	UISprite REload_=CharacterStatePanel.transform.FindChild("Reload").GetComponentInChildren<UISprite>();
	UISprite REload_2=CharacterStatePanel.transform.FindChild("Reload_bg").GetComponentInChildren<UISprite>();
		REload_.alpha=0;
		// Setting Time.timeScale to 0 stops scaled time, so physics, scaled animations and Invoke
		// calls stay paused until something sets the scale back.
		Time.timeScale=0;
		REload_2.enabled=false;
	}
	public void HideGameOver()
	{
		NGUITools.SetActive(EndPanel, false);
	}
	/// <summary>
	/// Freezes scaled game time without opening any panel.
	/// </summary>
	public void Times()
	{
		Time.timeScale=0;
	}

	/// <summary>
	/// Sends one TalkingDataGA failure event whose first key depends on the open mode (NORMAL,
	/// ENDLESS or STORY) and carries the weapon, artifact, gold and heart counts. It then reports
	/// the failed mission and shows the end panel in mission-fail mode.
	/// </summary>
	public void ShowMissionFail()
	{
		if( Global.openMode == (int)GameStageManager.StageType.NORMAL )
		{
			Dictionary<string, object> talkDataParam = new Dictionary<string, object>();
			talkDataParam.Add("每日寻宝", "第"+Global.openLevel+"关,战斗失败");
			talkDataParam.Add("武器数量",Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count);
			talkDataParam.Add("宝物数量",Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count);
			talkDataParam.Add("金币数量",Global.PlayerInfo.UserInfoData.Gold);
			talkDataParam.Add("爱心数量",Global.PlayerInfo.UserInfoData.Heart);
			TalkingDataGA.OnEvent("关卡结束",talkDataParam);
		}
		else if( Global.openMode == (int)GameStageManager.StageType.ENDLESS)
		{	
			Dictionary<string, object> talkDataParam = new Dictionary<string, object>();
			talkDataParam.Add("无尽挑战", "第"+Global.openLevel+"关,战斗失败");
			talkDataParam.Add("武器数量",Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count);
			talkDataParam.Add("宝物数量",Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count);
			talkDataParam.Add("金币数量",Global.PlayerInfo.UserInfoData.Gold);
			talkDataParam.Add("爱心数量",Global.PlayerInfo.UserInfoData.Heart);
			TalkingDataGA.OnEvent("关卡结束",talkDataParam);
            
		}
		else if( Global.openMode == (int)GameStageManager.StageType.STORY)
		{
			Dictionary<string, object> talkDataParam = new Dictionary<string, object>();
			talkDataParam.Add("故事模式", "第"+Global.openLevel+"关,战斗失败");
			talkDataParam.Add("武器数量",Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count);
			talkDataParam.Add("宝物数量",Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count);
			talkDataParam.Add("金币数量",Global.PlayerInfo.UserInfoData.Gold);
			talkDataParam.Add("爱心数量",Global.PlayerInfo.UserInfoData.Heart);
			TalkingDataGA.OnEvent("关卡结束",talkDataParam);
		}

		// The mission is reported by the title of the stage row for CurrentStageID, and throws if
		// that row is missing.
		TDGAMission.OnFailed(DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID).StageTitle, "角色死亡");

		NGUITools.SetActive(EndPanel, true);

		UGameOver pOver = EndPanel.GetComponent<UGameOver>();

		if( null != pOver )
		{
			// The failure text comes from the current stage data held by GameClearManager.
			pOver.SetGameOver(UGameOver.eGAMEOVER_TYPE.MISSION_FAIL, GameClearManager.Get.Stage_Data.FailedScript);
		}
	}

	/// <summary>
	/// Success counterpart of ShowMissionFail. It sends the same analytics per mode, reports the
	/// mission as completed and shows the end panel as STAGE_CLEAR.
	/// </summary>
	public void ShowMissionSuccess()
	{
		if( Global.openMode == (int)GameStageManager.StageType.NORMAL )
		{
			Dictionary<string, object> talkDataParam = new Dictionary<string, object>();
			talkDataParam.Add("每日寻宝", "第"+Global.openLevel+"关,战斗胜利");
			talkDataParam.Add("武器数量",Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count);
			talkDataParam.Add("宝物数量",Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count);
			talkDataParam.Add("金币数量",Global.PlayerInfo.UserInfoData.Gold);
			talkDataParam.Add("爱心数量",Global.PlayerInfo.UserInfoData.Heart);
			TalkingDataGA.OnEvent("关卡结束",talkDataParam);
		}
		else if( Global.openMode == (int)GameStageManager.StageType.ENDLESS)
		{
			Dictionary<string, object> talkDataParam = new Dictionary<string, object>();
			talkDataParam.Add("无尽挑战", "第"+Global.openLevel+"关,战斗胜利");
			talkDataParam.Add("武器数量",Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count);
			talkDataParam.Add("宝物数量",Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count);
			talkDataParam.Add("金币数量",Global.PlayerInfo.UserInfoData.Gold);
			talkDataParam.Add("爱心数量",Global.PlayerInfo.UserInfoData.Heart);
			TalkingDataGA.OnEvent("关卡结束",talkDataParam);
		}
		else if( Global.openMode == (int)GameStageManager.StageType.STORY)
		{
			Dictionary<string, object> talkDataParam = new Dictionary<string, object>();
			talkDataParam.Add("故事模式", "第"+Global.openLevel+"关,战斗胜利");
			talkDataParam.Add("武器数量",Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count);
			talkDataParam.Add("宝物数量",Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count);
			talkDataParam.Add("金币数量",Global.PlayerInfo.UserInfoData.Gold);
			talkDataParam.Add("爱心数量",Global.PlayerInfo.UserInfoData.Heart);
			// STORY mode also reports the star count, computed from the run score plus the clear
			// bonus against the stage's PerfectScore.
			talkDataParam.Add("星星数量",Global.PlayerInfo.GetStarCount((float)Global.Result.GetCurrentScore() + (float)Global.Result.GetClearStageScore(), GameClearManager.Get.Stage_Data.PerfectScore));
			TalkingDataGA.OnEvent("关卡结束",talkDataParam);
        }
		
		NGUITools.SetActive(EndPanel, true);

		TDGAMission.OnCompleted(DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID).StageTitle);

		UGameOver pOver = EndPanel.GetComponent<UGameOver>();
		
		if( null != pOver )
		{
			pOver.SetGameOver(UGameOver.eGAMEOVER_TYPE.STAGE_CLEAR, string.Empty);
		}
		

		// As in ShowGameOver, the reload indicator is hidden, but time is left running here.
		UISprite REload_=CharacterStatePanel.transform.FindChild("Reload").GetComponentInChildren<UISprite>();
		UISprite REload_2=CharacterStatePanel.transform.FindChild("Reload_bg").GetComponentInChildren<UISprite>();
		REload_.alpha=0;
		REload_2.enabled=false;

	}

	/// <summary>
	/// Works out the end-of-stage totals and builds the result panel. It fills the reward grid,
	/// title sprites, daily-event text and a three-row rank board centred on the player, and
	/// records a boast target when the player's high score rises. On failure it hides the rank rows
	/// and returns before the rank board and the panel tween. score_add only marks whether an event
	/// bonus applied; gold_add is only logged.
	/// </summary>
	public void OnMissionResult(bool bsuccess, int score_add, int gold_add)
	{

		Debug.Log("score_add================" + score_add);
		Debug.Log("score_add================" + gold_add);

		// Turns off every EnableStar child first, so StarDirect can later light exactly the earned
		// count.
		GameObject temp_obj = Global.GetChild(ResultPanel, "Star");
		if(null != temp_obj)
		{
			List<GameObject> enable_list = new List<GameObject>();
			enable_list.Clear();
			Global.GetContailChild(temp_obj, "EnableStar", ref enable_list);
			foreach(GameObject star in enable_list)
			{
				NGUITools.SetActive(star, false);
			}
		}

		// 이벤트 게임인지 검사 start////////////////////////////////
		if( Global.SummonItems1 != null && Global.SummonItems1.Count > 0 )
		{	
			// In an event game the gold of each summoned item is added to the base result gold.
			// For example, a base of 300 with items of 50 and 20 gives Result_Gold = 370.
			if( Global.SummonItems1 != null && Global.SummonItems1.Count > 0 )
			{
				int summonItemsCount = Global.SummonItems1.Count;

				//이벤트게임, 황금공개체일 경우 mGold는 누적형으로 더해야 함.
				Result_Gold = Global.Result.GetResultGold();
				for( int i = 0 ; i < summonItemsCount ; ++i)
				{
				
					Result_Gold += Global.SummonItems1[i].Gold;
				
				}
			}
			
		}
		// 이벤트 게임인지 검사 ennd////////////////////////////////
		else
			Result_Gold = Global.Result.GetResultGold();
		// The reward reported to TalkingData virtual currency includes any summon-item gold.
		TDGAVirtualCurrency.OnReward(Result_Gold,"过关奖励金币");

		// The clear bonus is added only on success, so a failed run shows just the points gathered
		// in play.
		Result_Score = Global.Result.GetCurrentScore();
		if (bsuccess)
		{
			Result_Score += Global.Result.GetClearStageScore();
		}
		bEventScore = false;
		// Any positive score_add marks the run as event-scored, which later lights the EventMark
		// sprite on success.
		if (score_add > 0)
			bEventScore = true;
		// Clear_Score always holds the clear bonus, but OnMissionStarDirect shows it only when
		// bSuccess is true.
		Clear_Score = Global.Result.GetClearStageScore();
		bSuccess = bsuccess;
		// The stage row is looked up here so that, on failure, the game-over panel is shown only
		// for stages whose WorldID is not 100.
		DBC_Attribute_Stage Stage_=DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID);
		
		if(bsuccess)
			NGUITools.SetActive(ResultPanel, true);
		else if(Stage_.WorldID!=100)
			ShowGameOver();
		
		// 캐릭터 krs image 설정
		GameObject grid = Global.GetChild(ResultPanel, "RankGrid");
		if(null != grid)
		{
			// Old reward entries are destroyed before new ones are added. Destroy takes effect at
			// the end of the frame, so repositioning the grid in this same frame may still count
			// them.
			for (int i = 0; i < grid.transform.childCount; ++i)
			{
				GameObject item = grid.transform.GetChild(i).gameObject;
				Destroy(item);
			}

			string icon_image = string.Empty;
			string item_num = "1";
			string item_name = string.Empty;
			string bg_image = string.Empty;

			// 이벤트 게임인지 검사 start////////////////////////////////
			if( Global.SummonItems1 != null && Global.SummonItems1.Count > 0 )
			{	
				// Each summon item with a known weapon row becomes one reward entry. Weapon
				// RankType 4, 3, 2 and 1 pick the D, C, B and A backgrounds.
				int summonItemsCount = Global.SummonItems1.Count;
				DBC_Attribute_Weapon Weapon_Data;

				// UI 출력
				for( int i = 0 ; i < summonItemsCount ; ++i)
				{
					// Items whose WeaponID has no weapon row are skipped without a grid entry.
					Weapon_Data = DBC_Attribute_Weapon.GetById(Global.SummonItems1[i].WeaponID);
					if (Weapon_Data == null) continue;

					// Each entry is a new instance of the RewardItem prefab under the grid, filled
					// through its num, name, bg and icon children.
					GameObject gird_item = NGUITools.AddChild(grid, (GameObject)Resources.Load("UI/Lobby/RewardItem"));
					icon_image = Weapon_Data.Icon_Name;
					item_name = Weapon_Data.NameKOR;
					int Rank=Weapon_Data.RankType;
					if(Rank==4)
						bg_image="Artifact_BG_D";
					else if(Rank==3)
						bg_image="Artifact_BG_C";
					else if(Rank==2)
						bg_image="Artifact_BG_B";
					else if(Rank==1)
						bg_image="Artifact_BG_A"; 

					UILabel label1 = Global.GetChild(gird_item, "num").GetComponent<UILabel>();
					label1.text = item_num;
					
					UILabel label2 = Global.GetChild(gird_item, "name").GetComponent<UILabel>();
					label2.text = item_name;
					
					UISprite sprite2 = Global.GetChild(gird_item, "bg").GetComponent<UISprite>();
					sprite2.spriteName = bg_image;
					
					UISprite sprite1 = Global.GetChild(gird_item, "icon").GetComponent<UISprite>();
					sprite1.spriteName = icon_image;
					

				}

				// 이벤트 아이템 클리어
				Global.SummonItems1.Clear();
			}
			// 이벤트 게임인지 검사 ennd////////////////////////////////
			
			int extraRewardCount = Global.extraDropId.Count;
			// extraDropType and extraDropId are parallel lists read at the same index, so they
			// must be the same length. Each pair becomes one reward entry.
			if( extraRewardCount > 0)
			{
				for( int i = 0 ; i < extraRewardCount ; ++i )
				{
					int itemType = Global.extraDropType[i];
					int dropItemId	= Global.extraDropId[i];

					// A drop id missing from the drop table is logged and skipped, so no entry is
					// created for it.
					DBC_Drop_AfterFight dropItemData = DBC_Drop_AfterFight.GetById(dropItemId);
					if(dropItemData == null)
					{
						Debug.Log("[ERROR]掉落道具id不存在======>>>>>id:"+dropItemId+"  itemType:"+itemType);
						continue;
					}

					// Artifact drops map Grade A to D onto the matching background, and are also
					// granted at once through NetSendManager.AddArtifact and added to the local
					// artifact list.
					if (itemType == (int)Item.ItemType.ARTIFACT)
					{
						//显示宝物UI
						DBC_Attribute_Artifact Artifact_Data = DBC_Attribute_Artifact.GetById(dropItemData.ItemId );
						icon_image = Artifact_Data.Icon;
						item_name = Artifact_Data.Name;
						int artifactGrade = Artifact_Data.Grade;

						if      (artifactGrade == (int)ArtifactGradeType.A)
						{
							bg_image = "Artifact_BG_A";  
						}
						else if (artifactGrade == (int)ArtifactGradeType.B)
						{
							bg_image = "Artifact_BG_B";  
						}
						else if (artifactGrade == (int)ArtifactGradeType.C)
						{
							bg_image = "Artifact_BG_C";  
						}
						else if (artifactGrade == (int)ArtifactGradeType.D)
						{
							bg_image = "Artifact_BG_D";  
						}

						//游戏结束，提前发放宝物
						Protocol.ArtifactData arti = NetSendManager.Get.AddArtifact(Artifact_Data.ID, 1);
						Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Add(arti);
					}
					else if (itemType == (int)Item.ItemType.WEAPON)
					{

						DBC_Attribute_Weapon Weapon_Data = DBC_Attribute_Weapon.GetById(dropItemData.ItemId );
						icon_image = Weapon_Data.Icon_Name;
						item_name = Weapon_Data.NameKOR;
						int Rank=Weapon_Data.RankType;
						// Weapon drops use the same RankType to background mapping as summon
						// items.
						if(Rank==4)
							bg_image="Artifact_BG_D";
						else if(Rank==3)
							bg_image="Artifact_BG_C";
						else if(Rank==2)
							bg_image="Artifact_BG_B";
						else if(Rank==1)
							bg_image="Artifact_BG_A"; 
					}					
					else if (itemType == (int)Item.ItemType.GOLD)
					{
						// Gold drops take their icon from the item table and use a fixed name.
						DBC_Item Gold_Data	= DBC_Item.GetById(dropItemData.ItemId);
						icon_image = Gold_Data.Icon;
						item_name  = "金币";
					}

					GameObject gird_item = NGUITools.AddChild(grid, (GameObject)Resources.Load("UI/Lobby/RewardItem"));
					UILabel label1 = Global.GetChild(gird_item, "num").GetComponent<UILabel>();
					label1.text = item_num;

					UILabel label2 = Global.GetChild(gird_item, "name").GetComponent<UILabel>();
					label2.text = item_name;

					UISprite sprite2 = Global.GetChild(gird_item, "bg").GetComponent<UISprite>();
					sprite2.spriteName = bg_image;

					UISprite sprite1 = Global.GetChild(gird_item, "icon").GetComponent<UISprite>();
					sprite1.spriteName = icon_image;
				}


			}
			// Recomputes artifact-derived data after artifacts have been added above.
			Global.PlayerInfo.SetArtifactInfo();
			// repositionNow asks the UIGrid to lay its children out again on its next update.
			UIGrid temp = grid.GetComponent<UIGrid>();
			temp.repositionNow = true;

		}

		// The result title shows the Clear sprite on success and the Fail sprite otherwise by
		// enabling one and disabling the other.
		GameObject Result_Title = Global.GetChild(ResultPanel, "Result_Title");
		if(null != Result_Title)
		{
			UISprite[] sp_list = Result_Title.GetComponentsInChildren<UISprite>();
			foreach(UISprite temp in sp_list)
			{
				if(temp.name.Equals("Clear"))
					temp.enabled = bsuccess;
				else if(temp.name.Equals("Fail"))
					temp.enabled = bsuccess ? false : true;
			}
		}

		GameObject eventItem = Global.GetChild(ResultPanel, "EventItem");
		if(null != eventItem)
		{

			// The event-item row is shown only while IsThankgivingEvent is set and at least one
			// event item was collected.
			bool bGetEventItem = (Global.Result.GetEventItemCount() > 0) ? true : false;
			NGUITools.SetActive(eventItem, Global.IsThankgivingEvent && bGetEventItem);
		}
		//////////////////
		List<ClientScoreData> ScoreList_ = new List<ClientScoreData>(Global.PlayerInfo.StageScoreDataList);
		// A score row for the player is built and added to a copy of the stored stage score list,
		// so the rank board can sort the player among the others without changing Global state.
		ClientScoreData me_data = new ClientScoreData();
		me_data.KakaoID = Global.PlayerInfo.UserID;
		bool is_boast_score = false;
		// A new personal best updates the stored high score at once and refreshes the rank data.
		// is_boast_score records this for choosing a boast target further down.
		if( Result_Score > Global.PlayerInfo.HightStageScore )
		{
			is_boast_score = true;
			me_data.HighScore = Result_Score;
			Global.PlayerInfo.HightStageScore = Result_Score;
			GamePlayerListManager.Get.RefreshRankData();
		}
		else
		{
			me_data.HighScore = Global.PlayerInfo.HightStageScore;
		}
					
		ScoreList_.Add(me_data);

		// 데일리 이벤트 표시 //
		GameObject daily_event = Global.GetChild(ResultPanel, "DailyEvent");
		if(null != daily_event)
		{
			UILabel daily_label = daily_event.GetComponentInChildren<UILabel>();

			// Daily-event text shows only on success while an event is active and not done;
			// otherwise the row is hidden.
			if(Global.DailyEvent != Type_DailyEvent.NONE && !Global.IsDoneDailyEvent && bsuccess)
			{
				NGUITools.SetActive(daily_event, true);
				int event_=(int)Global.DailyEvent;
				// The event's message row is found by matching EventType to the numeric value of
				// the day's event; temp_event may be null and each case checks for that.
				DBC_Message_Event temp_event = DBC_Message_Event.First(d=>d.EventType==event_);
				if(null != daily_label)
				{
					daily_label.text = string.Empty;
				}
				// Most cases copy ResultScriptNormal as it is. The score and count events use it
				// as a format string.
				switch(Global.DailyEvent)
				{
					case Type_DailyEvent.GoldDay:
						if(temp_event != null && null != daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.RuneDay:
						if(temp_event != null && null != daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.UnlimitMagneticDay:
						if(temp_event != null && null != daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.LotteryDay:
						if(temp_event != null && null != daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.CompositionDay:
						if(temp_event != null && null != daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.StageScoreDay:
						if(temp_event != null && null != daily_label)
						{
							if(Global.DailyEventList != null)
							{
								// StageScoreDay fills the format with the player's high score
								// after any update above.
								daily_label.text = string.Format(temp_event.ResultScriptNormal, me_data.HighScore);
							}
						}
						break;
					case Type_DailyEvent.TotalScoreDay:
						if(temp_event != null && null != daily_label)
						{
							if (Global.DailyEventList != null)
							{
								// The count events look up the day's event in DailyEventList, a
								// list of (event, value) pairs. They format the value into the
								// text, or hide the row when the event is not in the list.
								// TotalScoreDay adds thousands separators.
								int index = Global.DailyEventList.FindIndex(d => d.Key == Global.DailyEvent);
								if (index != -1)
								{
									KeyValuePair<Type_DailyEvent, int> data_ = Global.DailyEventList[index];
									daily_label.text = string.Format(temp_event.ResultScriptNormal, Global.IntToComaString(data_.Value));
								}
								else
								{
									NGUITools.SetActive(daily_event, false);
								}

							}
						}
						break;
					case Type_DailyEvent.KillDay:
						if(temp_event != null && null != daily_label)
						{
							if (Global.DailyEventList != null)
							{
								int index = Global.DailyEventList.FindIndex(d => d.Key == Global.DailyEvent);
								if (index != -1)
								{
									KeyValuePair<Type_DailyEvent, int> data_ = Global.DailyEventList[index];
									daily_label.text = string.Format(temp_event.ResultScriptNormal, data_.Value);
								}
								else
								{
									NGUITools.SetActive(daily_event, false);
								}

							}
						}
						break;
					case Type_DailyEvent.BossKillDay:
						if(temp_event != null && null != daily_label)
						{
							if (Global.DailyEventList != null)
							{
								int index = Global.DailyEventList.FindIndex(d => d.Key == Global.DailyEvent);
								if (index != -1)
								{
									KeyValuePair<Type_DailyEvent, int> data_ = Global.DailyEventList[index];
									daily_label.text = string.Format(temp_event.ResultScriptNormal, data_.Value);
								}
								else
								{
									NGUITools.SetActive(daily_event, false);
								}

							}
						}
						break;
					case Type_DailyEvent.PlayCountDay:
						if(temp_event != null && null != daily_label)
						{
							if (Global.DailyEventList != null)
							{
								int index = Global.DailyEventList.FindIndex(d => d.Key == Global.DailyEvent);
								if (index != -1)
								{
									KeyValuePair<Type_DailyEvent, int> data_ = Global.DailyEventList[index];
									daily_label.text = string.Format(temp_event.ResultScriptNormal, data_.Value);
								}
								else
								{
									NGUITools.SetActive(daily_event, false);
								}

							}
						}
						break;
					case Type_DailyEvent.PayBackDay:
						if(temp_event != null && null != daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.OverHighScoreDay:
						if(temp_event != null && null != daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.HeartDay:
						if(temp_event != null && null != daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.KeyDay:
						if(temp_event != null && null != daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.FriendShipDay:
						if(temp_event != null && null != daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.FenceUpItemDay:
						if(temp_event != null && null != daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.HealthUpItemDay:
						if(temp_event != null && null!=daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.SkillDay:
						if(temp_event!=null && null!= daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.EnchantDay:
						if(temp_event!=null && null!= daily_label)
						{	
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
					case Type_DailyEvent.RelayDay:
						if(temp_event!=null && null!= daily_label)
						{
							daily_label.text = temp_event.ResultScriptNormal;
						}
						break;
				}
			}
			else
			{
				NGUITools.SetActive(daily_event, false);
			}
		}

		////////////////////////////////////////////////////////////////////////////////////
		
		GameObject label_rank = Global.GetChild(ResultPanel, "Rank");

		// Star //
		GameObject star_grid = Global.GetChild(ResultPanel, "Star");
		// The stars are hidden a second time, again leaving every EnableStar off before StarDirect
		// runs.
		if(null != star_grid)
		{
			List<GameObject> enable_list = new List<GameObject>();
			enable_list.Clear();
			Global.GetContailChild(star_grid, "EnableStar", ref enable_list);
			foreach(GameObject star in enable_list)
			{
				NGUITools.SetActive(star, false);
			}
		}

		GameObject eventObj = Global.GetChild(ResultPanel, "EventMark");
		if(null != eventObj)
		{
			UISprite eventMark = eventObj.GetComponent<UISprite>();
			if(null != eventMark)
			{
				eventMark.enabled = false;
				// The event mark shows only on a successful, event-scored run; the artifact mark
				// below also needs PlayerArtifact.IsArtifactScore.
				if (bSuccess && bEventScore)
				{
					eventMark.enabled = true;
				}
			}
		}
        GameObject ArtiObj = Global.GetChild(ResultPanel, "ArtifactMark");
		if(null != ArtiObj)
		{
			UISprite ArtiMark = ArtiObj.GetComponent<UISprite>();
			if(null != ArtiMark)
			{
				ArtiMark.enabled = false;
				if (bSuccess && PlayerArtifact.IsArtifactScore())
				{
					ArtiMark.enabled = true;
				}
			}
		}

		// The gold bonus and rune bonus labels start hidden here; OnMissionStarDirect decides
		// whether to show them.
		GameObject goldAddCount = Global.GetChild(ResultPanel, "AddGoldCount");
		if(null != goldAddCount)
		{
			NGUITools.SetActive(goldAddCount, false);
		}

		List<GameObject> AddRuncountList = new List<GameObject>();
		Global.GetChilds(ResultPanel, "AddRunCount", ref AddRuncountList);
		foreach(GameObject temp in AddRuncountList)
		{
			NGUITools.SetActive(temp, false);
		}

		// Passing true includes inactive labels, so the bonus titles are set even on hidden parts
		// of the panel.
		UILabel[] label = ResultPanel.GetComponentsInChildren<UILabel>(true);

		foreach(UILabel temp in label)
		{
			string temp_name = temp.name;
			switch(temp_name)
			{
				case "Kill_Bonus_Title":
					temp.text = Global.GetUITableString(Type_UIText.UI_TEXT_297);
					break;
				case "Stage_Bonus_Title":
					temp.text = Global.GetUITableString(Type_UIText.UI_TEXT_298);
					break;
			}
		}

		// On failure the three rank rows are hidden and the method returns, which also skips the
		// result panel's scale tween at the end.
		if(bSuccess == false)
		{
			// 결과창에서 보드판 가림
			if(null != label_rank)
			{
				for(int i =1;i<=3;i++)
				{
					string child_name = "Rank"+i.ToString();
					GameObject child_go = Global.GetChild(label_rank,child_name);
					if(null != child_go)
					{
						NGUITools.SetActive(child_go,false);
					}
				}
			}

			return;
		}

		// Rank
		if (Global.PlayerInfo.StageScoreDataList != null)
		{
			if(label_rank != null)
			{
				// The list is sorted by HighScore, highest first, so index 0 is rank 1.
				if(ScoreList_.Count > 1)
				{
					ScoreList_.Sort(delegate(ClientScoreData s1, ClientScoreData s2)
					{
						return s2.HighScore.CompareTo(s1.HighScore);
					});
				}

				// findnum is the player's zero-based rank in the sorted list, and Plus = findnum +
				// 1 is the rank shown for the player.
				int findnum = ScoreList_.FindIndex(delegate(ClientScoreData d) { return d.KakaoID == me_data.KakaoID;});
				List<ClientScoreData> userlist = new List<ClientScoreData>();
				userlist.Clear();

				// The board shows up to three rows around the player. For example, with 5 rows and
				// the player at index 2, GetRange(1, 3) shows ranks 2 to 4. At the top it shows
				// the first three; at the bottom it shows the last three.
				if(findnum == 0)
				{
					if(ScoreList_.Count >= 3)
					userlist = ScoreList_.GetRange(0, 3);
					else
					userlist = ScoreList_;
				}
				else if(findnum == ScoreList_.Count -1)
				{
					if(ScoreList_.Count >= 3)
					userlist = ScoreList_.GetRange(findnum - 2, 3);
					else
					userlist = ScoreList_;
				}
				else if (ScoreList_.Count >= findnum+1)
					userlist = ScoreList_.GetRange(findnum - 1, 3);
				else
					userlist = ScoreList_.GetRange(findnum - 1, 2);
				
				// Row slots past the number of rows chosen are hidden. With two rows, only Rank3
				// is turned off.
				for(int j = 3; j > userlist.Count; j--)
				{
					string child_name = "Rank"+j.ToString();
					GameObject child_go = Global.GetChild(label_rank,child_name);
					if(null != child_go)
					{
						NGUITools.SetActive(child_go,false);
					}
				}

				// FindMe is the player's slot within the three-row window; it is used to work out
				// the other rows' ranks.
				int FindMe = userlist.FindIndex(delegate(ClientScoreData d) { return d.KakaoID == Global.PlayerInfo.UserID;});
				
				int Plus = findnum + 1;
				// 3칸잡아 ui작업.. , 나를 중심으로 ...
				for(int i =0;i<userlist.Count;i++)
				{
					string child_name = "Rank"+ (i+1);
					GameObject child_go = Global.GetChild(label_rank,child_name);

					if(child_go == null) continue;

					NGUITools.SetActive(child_go,true);

					UResulKakaoSet set_compo = child_go.GetComponent<UResulKakaoSet>();
					if(null == set_compo)
						continue;
					//유저를 찾아서 해당 슬롯에
					if(userlist[i].KakaoID == Global.PlayerInfo.UserID)
					{
						ClientFriendData data_ = new ClientFriendData();
						data_.szName = Global.PlayerInfo.GetKakaoNickName();
						data_.KakaoImage = Global.PlayerInfo.KakaoImage;
						// By this point HightStageScore was already raised to Result_Score when
						// beaten, so the player's row shows the stored high score.
						if(Result_Score > Global.PlayerInfo.HightStageScore)
						{
							set_compo.SetKakaoData(data_, Plus, Result_Score);
						}
						else
						{
							set_compo.SetKakaoData(data_, Plus, Global.PlayerInfo.HightStageScore);
						}
					}
					else {

						// Other rows are ranked by their offset from the player's slot. With the
						// player at rank 3 in slot 1, slot 0 gets 3 + 0 - 1 = 2 and slot 2 gets 4.
						int Searching = Plus + i - FindMe;

						// 실제 Rank, Point
						set_compo.SetKakaoData(userlist[i].KakaoID,Searching,userlist[i].HighScore);
					}	

				}
				// After a new personal best, the row just below the player in the window becomes
				// the score-boast target that ScoreBoast reads later.
				if(is_boast_score && userlist.Count > FindMe+1)
				{
					GameClearManager.Get.Is_Boast_Score = true;
					GameClearManager.Get.ScoreBoast_Friend = userlist[FindMe+1].KakaoID;
				}
			}
		}

		// The result panel's scale tween is replayed from its start so the panel animates in.
		TweenScale t_s = ResultPanel.GetComponent<TweenScale>();
		if(null != t_s)
		{
			t_s.ResetToBeginning();
			t_s.Toggle();
		}
	}

	/// <summary>
	/// Fills the result panel's labels from the values that OnMissionResult stored. Where a label
	/// has a UTextDirect component, the value goes through SetValue; otherwise the formatted text
	/// is written directly. On success it then starts the star animation.
	/// </summary>
	public void OnMissionStarDirect()
	{
		UILabel[] label = ResultPanel.GetComponentsInChildren<UILabel>(true);

		foreach (UILabel temp in label)
		{
			string label_name = temp.name;
			if(label_name == "ContinueBtnLabel")
			{
				temp.text = "继续";
			}
			else if (label_name == "ConfirmBtnLabel")
			{
				temp.text = "返回";
			}
			else if(label_name == "Level")
			{
				temp.text = GameClearManager.Get.Stage_Data.Map_Level.ToString();
			}
			else if(label_name == "Score_Result_Title")
			{
				temp.text = (Global.GetUITableString(Type_UIText.INGAME_TEXT_03) + " : ");
			}
			else if(label_name == "Score_Result")
			{
				// On success the total score is shown, and animated when possible. On failure the
				// plain number is followed by a table text.
				if(bSuccess)
				{
					UTextDirect jText = temp.gameObject.GetComponent<UTextDirect>();
					if(null != jText)
					{
						jText.SetValue(Result_Score);
					}
					else {
						temp.text = Global.IntToComaString(Result_Score);
					}
				}
				if(!bSuccess)
					temp.text = Global.IntToComaString(Result_Score) +" "+(Global.GetUITableString(Type_UIText.FAIL_USE_TEXT_02));
			}
			else if(label_name == "Base_Score")
			{
				UTextDirect jText = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText)
				{
					jText.SetValue(Global.Result.GetCurrentScore());
				}
				else {
					temp.text = Global.IntToComaString(Global.Result.GetCurrentScore());
				}
			}
			else if(label_name == "Stage_Bonus_Score")
			{
				// The clear bonus label reads 0 unless the run succeeded.
				temp.text = "0";
				UTextDirect jText = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText)
				{
					if(bSuccess)
						jText.SetValue(Clear_Score);	
				}
				else {
					if(bSuccess)
						temp.text = Global.IntToComaString(Clear_Score);
				}
			}
			else if(label_name == "Gold_Result")
			{
				UTextDirect jText = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText)
				{
					jText.SetValue(Result_Gold);
				}
				else {
					temp.text = Global.IntToComaString(Result_Gold);
				}
			}
			else if(label_name == "AddGoldCount")
			{
				// The extra gold is the difference from the base result gold, which is the
				// summon-item gold. For example, 370 - 300 shows +70; zero or less hides the
				// label.
				int Gold_ =  Result_Gold - Global.Result.GetResultGold();
				if(Gold_ > 0)
				{
					NGUITools.SetActive(temp.gameObject,true);
					temp.text = "+"+Gold_.ToString();
				}
				else
				{
					NGUITools.SetActive(temp.gameObject,false);
				}
			}
			else if(label_name == "Gold_Result_Title")
			{
				temp.text = Global.GetUITableString(Type_UIText.INGAME_TEXT_07);
			}
			else if(label_name == "Rune_Blue_Count")
			{
				// Each rune row compares the count gathered in the run with the player's AddXRune
				// value. When AddXRune is larger, the difference is shown as a plus label and
				// AddXRune is the count shown. For example, 3 gathered and AddBlueRune 5 shows +2
				// and 5. When AddXRune is 0, the gathered count is shown.
				int Rune_ = Global.Result.GetRunCount((int)Item.ItemType.RUNE_BLUE);
				int Add_Rune_ = Global.PlayerInfo.AddBlueRune;
				GameObject temp_add = Global.GetChild(temp.gameObject, "AddRunCount");
				if(null != temp_add)
				{
					if(Add_Rune_ > Rune_)
					{
						NGUITools.SetActive(temp_add, true);
						UILabel add_label = temp_add.GetComponent<UILabel>();
						if(null != add_label)
							add_label.text = "+"+(Add_Rune_ - Rune_).ToString();
					}
					else {
						NGUITools.SetActive(temp_add, false);
					}
				}

				if(Add_Rune_ == 0)
					Add_Rune_ = Rune_;

				UTextDirect jText = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText)
				{
					jText.SetValue(Add_Rune_);
				}
				else {
					temp.text = Add_Rune_.ToString();
				}
			}
			else if(label_name == "Rune_Gold_Count")
			{
				int Rune_ = Global.Result.GetRunCount((int)Item.ItemType.RUNE_GOLD);
				int Add_Rune_ = Global.PlayerInfo.AddGoldRune;
				GameObject temp_add = Global.GetChild(temp.gameObject, "AddRunCount");
				if(null != temp_add)
				{
					if(Add_Rune_ > Rune_)
					{
						NGUITools.SetActive(temp_add, true);
						UILabel add_label = temp_add.GetComponent<UILabel>();
						if(null != add_label)
							add_label.text = "+"+(Add_Rune_ - Rune_).ToString();
					}
					else {
						NGUITools.SetActive(temp_add, false);
					}
				}

				if(Add_Rune_ == 0)
					Add_Rune_ = Rune_;

				UTextDirect jText = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText)
				{
					jText.SetValue(Add_Rune_);
				}
				else {
					temp.text = Add_Rune_.ToString();
				}
			}
			else if(label_name == "Rune_Green_Count")
			{
				int Rune_ = Global.Result.GetRunCount((int)Item.ItemType.RUNE_GREEN);
				int Add_Rune_ = Global.PlayerInfo.AddGreenRune;
				GameObject temp_add = Global.GetChild(temp.gameObject, "AddRunCount");
				if(null != temp_add)
				{
					if(Add_Rune_ > Rune_)
					{
						NGUITools.SetActive(temp_add, true);
						UILabel add_label = temp_add.GetComponent<UILabel>();
						if(null != add_label)
							add_label.text = "+"+(Add_Rune_ - Rune_).ToString();
					}
					else {
						NGUITools.SetActive(temp_add, false);
					}
				}

				if(Add_Rune_ == 0)
					Add_Rune_ = Rune_;

				UTextDirect jText = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText)
				{
					jText.SetValue(Add_Rune_);
				}
				else {
					temp.text = Add_Rune_.ToString();
				}
			}
			else if(label_name == "Rune_Grey_Count")
			{
				int Rune_ = Global.Result.GetRunCount((int)Item.ItemType.RUNE_GREY);
				int Add_Rune_ = Global.PlayerInfo.AddGreyRune;
				GameObject temp_add = Global.GetChild(temp.gameObject, "AddRunCount");
				if(null != temp_add)
				{
					if(Add_Rune_ > Rune_)
					{
						NGUITools.SetActive(temp_add, true);
						UILabel add_label = temp_add.GetComponent<UILabel>();
						if(null != add_label)
							add_label.text = "+"+(Add_Rune_ - Rune_).ToString();
					}
					else {
						NGUITools.SetActive(temp_add, false);
					}
				}

				if(Add_Rune_ == 0)
					Add_Rune_ = Rune_;

				UTextDirect jText = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText)
				{
					jText.SetValue(Add_Rune_);
				}
				else {
					temp.text = Add_Rune_.ToString();
				}
			}
			else if(label_name == "Rune_Purple_Count")
			{
				int Rune_ = Global.Result.GetRunCount((int)Item.ItemType.RUNE_PURPLE);
				int Add_Rune_ = Global.PlayerInfo.AddPurpleRune;
				GameObject temp_add = Global.GetChild(temp.gameObject, "AddRunCount");
				if(null != temp_add)
				{
					if(Add_Rune_ > Rune_)
					{
						NGUITools.SetActive(temp_add, true);
						UILabel add_label = temp_add.GetComponent<UILabel>();
						if(null != add_label)
							add_label.text = "+"+(Add_Rune_ - Rune_).ToString();
					}
					else {
						NGUITools.SetActive(temp_add, false);
					}
				}

				if(Add_Rune_ == 0)
					Add_Rune_ = Rune_;

				UTextDirect jText = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText)
				{
					jText.SetValue(Add_Rune_);
				}
				else {
					temp.text = Add_Rune_.ToString();
				}
			}
			else if(label_name == "Rune_Red_Count")
			{
				int Rune_ = Global.Result.GetRunCount((int)Item.ItemType.RUNE_RED);
				int Add_Rune_ = Global.PlayerInfo.AddRedRune;
				GameObject temp_add = Global.GetChild(temp.gameObject, "AddRunCount");
				if(null != temp_add)
				{
					if(Add_Rune_ > Rune_)
					{
						NGUITools.SetActive(temp_add, true);
						UILabel add_label = temp_add.GetComponent<UILabel>();
						if(null != add_label)
							add_label.text = "+"+(Add_Rune_ - Rune_).ToString();
					}
					else {
						NGUITools.SetActive(temp_add, false);
					}
				}

				if(Add_Rune_ == 0)
					Add_Rune_ = Rune_;

				UTextDirect jText = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText)
				{
					jText.SetValue(Add_Rune_);
				}
				else {
					temp.text = Add_Rune_.ToString();
				}
			}
			else if(label_name == "EventItemLabel")
			{
				// The event-item line uses a table format string with the item count, and only
				// while the Thanksgiving event flag is set.
				int item_count = Global.Result.GetEventItemCount();
				if(item_count > 0 && Global.IsThankgivingEvent == true)
				{
					temp.text = string.Format((Global.GetUITableString(Type_UIText.WEAPON_TEXT_11)), item_count);
				}
			}
			
		}

		// The fail comment appears only after a failed run, with its Ment label filled from the UI
		// table.
		GameObject fail_comment = Global.GetChild(ResultPanel, "FailCommet");
		if(null != fail_comment)
		{
			if(bSuccess)
			{
				NGUITools.SetActive(fail_comment, false);
			}
			else
			{
				NGUITools.SetActive(fail_comment, true);
				UILabel[] temp_label = fail_comment.GetComponentsInChildren<UILabel>();
				foreach(UILabel temp in temp_label)
				{
					string label_name = temp.name;
					switch(label_name)
					{
						case "Ment":
							temp.text = Global.GetUITableString(Type_UIText.UI_TEXT_106);
							break;
					}
				}
			}
		}

		// Stars are earned only on success.
		if(bSuccess == false)
		{
			return;
		}

		// rank star

		int enable_cout =0;

		// The number of stars to light comes from GetStarCount with Result_Score, which already
		// includes the clear bonus, and the stage's PerfectScore.
		enable_cout = Global.PlayerInfo.GetStarCount(Result_Score, GameClearManager.Get.Stage_Data.PerfectScore);

		Debug.Log("onMissDirect enable_cout================" + enable_cout);
		
		StartCoroutine(StarDirect(enable_cout));
	}

	/// <summary>
	/// Lights EnableStar1 to EnableStar{count} one at a time. Before each star it waits that star's
	/// own TweenScale duration, then shows it and plays the tween from the start. Stars whose
	/// object cannot be found are skipped without waiting.
	/// </summary>
	IEnumerator StarDirect(int count)
	{
		GameObject star_obj = Global.GetChild(ResultPanel, "Star");
		if(null == star_obj)
			yield break;

		List<GameObject> enable_list = new List<GameObject>();
		enable_list.Clear();
		// Stars are looked up by exact name among the EnableStar children found under the Star
		// object.
		Global.GetContailChild(star_obj, "EnableStar", ref enable_list);

		for(int i=1;i<=count;i++)
		{
			string item_name = "EnableStar"+i.ToString();
			// 맥에서 실패 fix 
			GameObject obj = enable_list.Find(delegate(GameObject d) { bool a = true; return d.name.Equals(item_name) == a;});

			if(null == obj)
				continue;

			TweenScale tween = obj.GetComponent<TweenScale>();
			
			// WaitForSeconds uses scaled time, so if Time.timeScale is 0 the coroutine waits until
			// time runs again.
			yield return new WaitForSeconds(tween.duration);
			NGUITools.SetActive(obj, true);

			if(null != tween)
			{
				tween.ResetToBeginning();
				tween.Toggle();
			}

		}
	}
	/// <summary>
	/// Hides the end panel and fills RankSelfPanel from Global.rankChangeInfo with the player's
	/// score and name, the target's score and name, and the rank change.
	/// </summary>
	public void ShowRankSelf()
	{
		NGUITools.SetActive(EndPanel, false);
		URankSelfPanel jPanel = RankSelfPanel.GetComponent<URankSelfPanel>(); 
		// The panel's URankSelfPanel component is initialised before its labels are written.
		jPanel.init();
		GameObject my_=Global.GetChild(RankSelfPanel,"my");
		if(my_!=null)
		{
			
			GameObject my_Score_go = Global.GetChild(my_,"Score");
			if(my_Score_go!=null)
			{
				UILabel my_Score = my_Score_go.GetComponent<UILabel>();
				my_Score.text =Global.rankChangeInfo.Score.ToString()+"";
			}
			
			Debug.Log("Global.rankChangeInfo.targetName=============="+Global.rankChangeInfo.targetName);
			GameObject my_Name_go = Global.GetChild(my_,"Name");
			if(my_Name_go!=null)
			{
				UILabel my_Name = my_Name_go.GetComponent<UILabel>();
				
				Debug.Log("Global.rankChangeInfo.NickName=============="+Global.rankChangeInfo.NickName);
				my_Name.text =Global.rankChangeInfo.NickName+"：";
			}
			
		}
		
		GameObject other_=Global.GetChild(RankSelfPanel,"other");
		if(other_!=null)
		{
			
			GameObject other_Score_go = Global.GetChild(other_,"Score");
			if(other_Score_go!=null)
			{
				UILabel other_Score = other_Score_go.GetComponent<UILabel>();
				other_Score.text =Global.rankChangeInfo.targetScore.ToString()+"";
			}
			
			
			GameObject other_Name_go = Global.GetChild(other_,"Name");
			if(other_Name_go!=null)
			{
				UILabel other_Name = other_Name_go.GetComponent<UILabel>();
				Debug.Log("Global.rankChangeInfo.targetName=============="+Global.rankChangeInfo.targetName);
				other_Name.text =Global.rankChangeInfo.targetName+"：" ;
			}
			
			// UpValue is looked up on the panel itself, but only written when the other child
			// exists.
			GameObject UpValue=Global.GetChild(RankSelfPanel,"UpValue");
			
			if(UpValue!=null)
			{
				UILabel UpScore=UpValue.GetComponent<UILabel>();
				UpScore.text =Global.rankChangeInfo.up.ToString()+"";
			}
		}
	}

	/// <summary>
	/// Hides the personal rank-change panel.
	/// </summary>
	public void HideRankSelf()
	{
		NGUITools.SetActive(RankSelfPanel, false);
	}
	/// <summary>
	/// Result screen for special modes. It hides the end panel and shows score and gold, where gold
	/// includes the first summon item's gold. It shows one reward entry for that summon item plus
	/// entries for the extra drops, and fills the labels. The high-score badge is left hidden for
	/// OnSpecialHighScoreCheck.
	/// </summary>
	public void OnSpecialResult(int score_add, int gold_add)
	{
		NGUITools.SetActive(EndPanel ,false);
		NGUITools.SetActive(SpecialResultPanel, true);

		int result_score=Global.Result.GetResultScore();
		int total_gold = Global.Result.GetResultGold();
		// Only the first summon item counts here, unlike OnMissionResult, which adds up every item
		// in SummonItems1.
		if (Global.SummonItems != null && Global.SummonItems.Count > 0)
		{
			total_gold += Global.SummonItems[0].Gold;
		}

		// The score and the HighScore object are kept in fields so OnSpecialHighScoreCheck can run
		// later without the score being passed back in.
		Special_Result = result_score;
		HighScore_Obj = Global.GetChild(SpecialResultPanel, "HighScore");
		if(null != HighScore_Obj)
		{
			NGUITools.SetActive(HighScore_Obj, false);
		}

		TweenScale ResultSet_ = ResultPanel.GetComponent<TweenScale>();
		if(null!=ResultSet_)
		{
			ResultSet_.ResetToBeginning();
			ResultSet_.Toggle();
		}

		// The atlas is taken from the special panel's Icon sprite, replacing the one taken in
		// Start.
		UISprite temp_icon = Global.GetChild(SpecialResultPanel,"Icon").GetComponent<UISprite>();
		atlas = temp_icon.atlas;

		///////////////
		// 아이템 표시
		GameObject rewardItems = Global.GetChild(SpecialResultPanel,"RewardItems");
		// Old reward entries are destroyed before new ones are added, as in OnMissionResult.
		if(rewardItems != null)
		{
			for (int i = 0; i < rewardItems.transform.childCount; ++i)
			{
				GameObject item = rewardItems.transform.GetChild(i).gameObject;
				Destroy(item);
			}
			
			string icon_image = string.Empty;
			string item_num = "1";
			string item_name = string.Empty;
			string bg_image = string.Empty;
			
			// 황금개체 획득시 아이템 표시 //
			if( Global.SummonItems != null && Global.SummonItems.Count > 0 )
			{	
				// The summon weapon's RankType is mapped to a background through WeaponGradeType
				// rather than literal numbers; the list is cleared after the entry is built.
				DBC_Attribute_Weapon Weapon_Data;
				
				// ui출력
				Weapon_Data = DBC_Attribute_Weapon.GetById(Global.SummonItems[0].WeaponID);
				if (Weapon_Data == null) return;
				
				GameObject gird_item = NGUITools.AddChild(rewardItems, (GameObject)Resources.Load("UI/Lobby/RewardItem"));
				icon_image = Weapon_Data.Icon_Name;
				item_name = Weapon_Data.NameKOR;
				int Rank=Weapon_Data.RankType;
				if(Rank==(int)WeaponGradeType.D)
					bg_image="Artifact_BG_D";
				else if(Rank==(int)WeaponGradeType.C)
					bg_image="Artifact_BG_C";
				else if(Rank==(int)WeaponGradeType.B)
					bg_image="Artifact_BG_B";
				else if(Rank==(int)WeaponGradeType.A)
					bg_image="Artifact_BG_A"; 
				
				UILabel label1 = Global.GetChild(gird_item, "num").GetComponent<UILabel>();
				label1.text = item_num;
				
				UILabel label2 = Global.GetChild(gird_item, "name").GetComponent<UILabel>();
				label2.text = item_name;
				
				UISprite sprite2 = Global.GetChild(gird_item, "bg").GetComponent<UISprite>();
				sprite2.spriteName = bg_image;
				
				UISprite sprite1 = Global.GetChild(gird_item, "icon").GetComponent<UISprite>();
				sprite1.spriteName = icon_image;
				

				// 데이터 클리어
				Global.SummonItems.Clear();
			}

			// Extra drops are handled as in OnMissionResult, except that artifacts are not granted
			// here.
			int extraRewardCount = Global.extraDropId.Count;
			if( extraRewardCount > 0)
			{	
				for( int i = 0 ; i < extraRewardCount ; ++i )
				{
					int itemType = Global.extraDropType[i];
					int dropItemId	= Global.extraDropId[i];
					
					DBC_Drop_AfterFight dropItemData = DBC_Drop_AfterFight.GetById(dropItemId);
					if (itemType == (int)Item.ItemType.ARTIFACT)
					{
						//显示宝物UI
						DBC_Attribute_Artifact Artifact_Data = DBC_Attribute_Artifact.GetById(dropItemData.ItemId );
						icon_image = Artifact_Data.Icon;
						icon_image = Artifact_Data.Icon;
						item_name = Artifact_Data.Name;
						int artifactGrade = Artifact_Data.Grade;
						
						if      (artifactGrade == (int)ArtifactGradeType.A)
						{
							bg_image = "Artifact_BG_A";  
						}
						else if (artifactGrade == (int)ArtifactGradeType.B)
						{
							bg_image = "Artifact_BG_B";  
						}
						else if (artifactGrade == (int)ArtifactGradeType.C)
						{
							bg_image = "Artifact_BG_C";  
						}
						else if (artifactGrade == (int)ArtifactGradeType.D)
						{
							bg_image = "Artifact_BG_D";  
						}
					}
					else if (itemType == (int)Item.ItemType.WEAPON)
					{
						
						DBC_Attribute_Weapon Weapon_Data = DBC_Attribute_Weapon.GetById(dropItemData.ItemId );
						icon_image = Weapon_Data.Icon_Name;
						item_name = Weapon_Data.NameKOR;
						int Rank=Weapon_Data.RankType;
						if(Rank==4)
							bg_image="Artifact_BG_D";
						else if(Rank==3)
							bg_image="Artifact_BG_C";
						else if(Rank==2)
							bg_image="Artifact_BG_B";
						else if(Rank==1)
							bg_image="Artifact_BG_A"; 
					}					
					else if (itemType == (int)Item.ItemType.GOLD)
					{
						DBC_Item Gold_Data	= DBC_Item.GetById(dropItemData.ItemId);
						icon_image = Gold_Data.Icon;
						item_name  = "金币";
					}
					
					GameObject gird_item = NGUITools.AddChild(rewardItems, (GameObject)Resources.Load("UI/Lobby/RewardItem"));
					UILabel label1 = Global.GetChild(gird_item, "num").GetComponent<UILabel>();
					label1.text = item_num;
					
					UILabel label2 = Global.GetChild(gird_item, "name").GetComponent<UILabel>();
					label2.text = item_name;
					
					UISprite sprite2 = Global.GetChild(gird_item, "bg").GetComponent<UISprite>();
					sprite2.spriteName = bg_image;
					
					UISprite sprite1 = Global.GetChild(gird_item, "icon").GetComponent<UISprite>();
					sprite1.spriteName = icon_image;
				}
				
				
				// Reposition lays the grid out at once, unlike the deferred repositionNow used on
				// the normal result grid.
				UIGrid temp1 = rewardItems.GetComponent<UIGrid>();
				temp1.Reposition();
			}
		}
		
		// Only active labels are visited here, since the no-argument GetComponentsInChildren skips
		// inactive objects.
		UILabel[]  temp2 = SpecialResultPanel.GetComponentsInChildren<UILabel>();
		foreach (UILabel temp in temp2)
		{
			
			string temp_name = temp.name;
			switch(temp_name)
			{
			case "Score_Result_Title":
				temp.text = Global.GetUITableString(Type_UIText.INGAME_TEXT_03);
				break;
			case "Score_Result":
				UTextDirect jText = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText)
				{
					jText.SetValue(result_score);
				}
				else {
					temp.text = Global.IntToComaString(result_score);
				}
				break;
			case "Gold_Result":
				UTextDirect jText2 = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText2)
				{
					jText2.SetValue(total_gold);
				}
				else {
					temp.text = Global.IntToComaString(total_gold);
				}
				break;
			case "Gold_Result_Title":
				temp.text = Global.GetUITableString(Type_UIText.INGAME_TEXT_07);
				break;
			case "Rune_Blue_Count":
				UTextDirect jText3 = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText3)
				{
					jText3.SetValue(Global.Result.GetRunCount(17));
				}
				else {
					temp.text = Global.Result.GetRunCount(17).ToString();
				}
				break;
			case "Rune_Gold_Count":
				UTextDirect jText4 = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText4)
				{
					jText4.SetValue(Global.Result.GetRunCount(20));
				}
				else {
					temp.text = Global.Result.GetRunCount(20).ToString();
				}
				break;
			case "Rune_Green_Count":
				UTextDirect jText5 = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText5)
				{
					jText5.SetValue(Global.Result.GetRunCount(16));
				}
				else {
					temp.text = Global.Result.GetRunCount(16).ToString();
				}
				break;
			case "Rune_Grey_Count":
				UTextDirect jText6 = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText6)
				{
					jText6.SetValue(Global.Result.GetRunCount(18));
				}
				else {
					temp.text = Global.Result.GetRunCount(18).ToString();
				}
				break;
			case "Rune_Purple_Count":
				UTextDirect jText7 = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText7)
				{
					jText7.SetValue(Global.Result.GetRunCount(19));
				}
				else {
					temp.text = Global.Result.GetRunCount(19).ToString();
				}
				break;
			case "Rune_Red_Count":
				UTextDirect jText8 = temp.gameObject.GetComponent<UTextDirect>();
				if(null != jText8)
				{
					jText8.SetValue(Global.Result.GetRunCount(15));
				}
				else {
					temp.text = Global.Result.GetRunCount(15).ToString();
				}
				break;
			case "Ment":
				temp.text = Global.GetUITableString(Type_UIText.UI_TEXT_307);
				break;
			case "ConfirmLabel":
				temp.text = Global.GetUITableString(Type_UIText.INGAME_BUTTON_01);
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Shows the special-result high-score badge when the stored score beats the player's saved
	/// high score. It needs OnSpecialResult to have run first to set HighScore_Obj and
	/// Special_Result.
	/// </summary>
	public void OnSpecialHighScoreCheck()
	{
		if(null != HighScore_Obj)
		{
			// When the player has no entry in GamePlayerListManager, there is nothing to compare
			// against and the badge stays hidden.
			ClientUserScoreInfo data_ = GamePlayerListManager.Get.Find(Global.PlayerInfo.UserID);

			if(data_ == null)
				return;

			if(Special_Result > data_.score.HighScore)
			{
				NGUITools.SetActive(HighScore_Obj, true);
				TweenScale High_Set_ = HighScore_Obj.GetComponent<TweenScale>();
				if(null != High_Set_)
				{
					High_Set_.ResetToBeginning();
					High_Set_.Toggle();
				}
			}
		}
	}

	/// <summary>
	/// Hides both special-mode result panels.
	/// </summary>
	public void OnSpecialResultOrderInit()
	{		
		NGUITools.SetActive(SpecialResultPanel, false);
		NGUITools.SetActive(SpecialOrderPanel, false);
	}

	/// <summary>
	/// Shows the special-mode order panel and asks its USpecialOrders component, when present, to
	/// refresh.
	/// </summary>
	public void OnSpecialResultOrder()
	{		
		NGUITools.SetActive(SpecialOrderPanel, true);
		USpecialOrders tOrder = SpecialOrderPanel.GetComponentInChildren<USpecialOrders>();	
		if( null != tOrder)
		{
			tOrder.RefreshOrder();
		}

	}

	/// <summary>
	/// The two talk helpers forward text to the UTalk component on TalkPanel and do nothing if
	/// either is missing.
	/// </summary>
	public void SetRescueTalk(string talk)
	{
		if( null == TalkPanel) return;
		UTalk jTalk = TalkPanel.GetComponent<UTalk>();
		if( null == jTalk) return;
		jTalk.SetRescueTalk(talk);
	}

	public void SetTalk(string talk)
	{
		if( null == TalkPanel) return;
		UTalk jTalk = TalkPanel.GetComponent<UTalk>();
		if( null == jTalk) return;
		jTalk.SetTalk(talk);
	}

	/// <summary>
	/// The danger and intrusion messages share the UDangerMsg component and differ only in which
	/// child of UIGameRoot they use. view_time is set before ViewMsg is called.
	/// </summary>
	public void ViewDanagerMessage(float view_time)
	{
		GameObject obj = GameObject.Find("UIGameRoot");
		if (null == obj) return;
		
		GameObject msg_obj = Global.GetChild(obj, "Danger_Msg");
		if (null == msg_obj) return;
		
		UDangerMsg msg_script = msg_obj.GetComponent<UDangerMsg>();
		if (null != msg_script)
		{
			msg_script.view_time = view_time;
			msg_script.ViewMsg();
		}
	}

	public void ViewIntrusionMessage(float view_time)
	{
		GameObject obj = GameObject.Find("UIGameRoot");
		if (null == obj) return;
		
		GameObject msg_obj = Global.GetChild(obj, "Intrusion_Msg");
		if (null == msg_obj) return;
		
		UDangerMsg msg_script = msg_obj.GetComponent<UDangerMsg>();
		if (null != msg_script)
		{
			msg_script.view_time = view_time;
			msg_script.ViewMsg();
		}
	}

	/// <summary>
	/// Passes the door number to the minimap lock mark. Unlike the other lookups it does not
	/// null-check the component.
	/// </summary>
	public void SetEnableDoor(int num)
	{
		GameObject obj = GameObject.Find("UIGameRoot");
		if (null == obj) return;

		GameObject msg_obj = Global.GetChild(obj, "LockMark");//왼쪽아래 미니맵
		if (null == msg_obj) return;

		UMinimapLockMark script = msg_obj.GetComponent<UMinimapLockMark>();
		script.SetEnableDoor(num);
	}

	/// <summary>
	/// Opens a table-driven message box. The DBC_Message_UI row picks the layout through UIType (1,
	/// 2 or 3 buttons) and supplies the title, button and body text. Any other UIType returns with
	/// every message panel hidden. The callbacks are stored only when a panel opened, for the
	/// shared click handlers to invoke.
	/// </summary>
	public void OnMessageBox(int table, Button_OK o, Button_Cancel c, Button_Extra e = null)
	{

		DBC_Message_UI ui_Message_data = DBC_Message_UI.GetById(table);


		if (ui_Message_data == null)
		{
			return;
		}

		// Panels are hidden first so switching from one layout to another never leaves two boxes
		// open.
		NGUITools.SetActive(MsgDlgOneBtnPanel, false);
		NGUITools.SetActive(MsgDlgTwoBtnPanel, false);
		NGUITools.SetActive(MsgDlgThreeBtnPanel, false);
		NGUITools.SetActive(MsgDlgWeaponPanel, false);

		GameObject msg_obj = null;
		switch (ui_Message_data.UIType)
		{
		case 1:
			msg_obj = MsgDlgOneBtnPanel;
			NGUITools.SetActive(MsgDlgOneBtnPanel, true);
			break;
		case 2:
			msg_obj = MsgDlgTwoBtnPanel;
			NGUITools.SetActive(MsgDlgTwoBtnPanel, true);
			break;
		case 3:
			msg_obj = MsgDlgThreeBtnPanel;
			NGUITools.SetActive(MsgDlgThreeBtnPanel, true);
			break;
		default: return;
		}

		if (null == msg_obj)
		{
			return;
		}

		// Recorded so the click handlers hide this exact panel.
		Open_Msg_Box = msg_obj;
		UILabel[] temp_label = msg_obj.GetComponentsInChildren<UILabel>();

		foreach (UILabel temp in temp_label)
		{
			
			string name_ = temp.name;
			switch(name_)
			{
				case "number":
					// A number label shows the relayList entry at index relayNum, so relayNum must
					// be a valid index into relayList.
					temp.text = "" + Global.PlayerInfo.UserInfoData.relayList[Global.PlayerInfo.UserInfoData.relayNum];
					break;
				case "TitleLabel":
					temp.text = ui_Message_data.Description;
					break;
				case "NoLabel":
					temp.text = ui_Message_data.Select01;
					break;
				case "YesLabel":
					temp.text = ui_Message_data.Select02;
					break;
				case "MsgLabel":
				{
					// Relay boxes fill their body text from a format string: the almost-done box
					// shows the relay entries left (relayList.Count - relayNum), and the relay
					// boxes show the cost and the player's Crystal count.
					if(table == (int)SceneLobby.Type_MessageBox.RELAY_ALMOST_BOX)
					{
						temp.text = string.Format(ui_Message_data.Context, Global.PlayerInfo.UserInfoData.relayList.Count - Global.PlayerInfo.UserInfoData.relayNum);
					}
					else if(table == (int)SceneLobby.Type_MessageBox.RELAY_BOX || table == (int)SceneLobby.Type_MessageBox.RELAY_BOX2)
					{
						// The relay cost is 4, or 2 on an active, not yet done RelayDay event.
						int Need_Nyang = 4;
						if((int)Global.DailyEvent == (int)Type_DailyEvent.RelayDay && !Global.IsDoneDailyEvent)
						{
							Need_Nyang = 2;
						}
						temp.text = string.Format(ui_Message_data.Context, Need_Nyang, Global.PlayerInfo.UserInfoData.Crystal);
					}
					else
					{
						temp.text = ui_Message_data.Context;
					}
				}
					break;
				case "EventLabel":
				{	
					temp.text = string.Empty;
					// The event line is cleared first and filled only for relay boxes during an
					// active RelayDay, with that event's start text.
					if(table == (int)SceneLobby.Type_MessageBox.RELAY_BOX || table == (int)SceneLobby.Type_MessageBox.RELAY_BOX2)
					{
						if((int)Global.DailyEvent == (int)Type_DailyEvent.RelayDay && !Global.IsDoneDailyEvent)
						{
							int event_=(int)Global.DailyEvent;
							DBC_Message_Event temp_event = DBC_Message_Event.First(d=>d.EventType==event_);
							if(null != temp_event)
							{
								temp.text = temp_event.GameStartScript;
							}
						}
					}
				}
					break;
				default:
					break;
			}
		}

		// The extra callback defaults to null, so a box opened without one has no extra action
		// stored.
		Fucn_OK = o;
		Func_Cancel = c;
		Func_Extra = e;
	}

	/// <summary>
	/// Opens the two-button box with the given text and fixed table strings for title and buttons.
	/// It stores only the OK and Cancel callbacks, leaving Func_Extra as it was.
	/// </summary>
	public void OnKakaoMessageBox(string msg, Button_OK o, Button_Cancel c)
	{
		NGUITools.SetActive(MsgDlgOneBtnPanel, false);
		NGUITools.SetActive(MsgDlgTwoBtnPanel, false);
		NGUITools.SetActive(MsgDlgWeaponPanel, false);
        GameObject msg_obj = null;
        msg_obj = MsgDlgTwoBtnPanel;
        NGUITools.SetActive(MsgDlgTwoBtnPanel, true);
		
		if (null == msg_obj)
		{
			return;
		}
		
		Open_Msg_Box = msg_obj;
		UILabel[] temp_label = msg_obj.GetComponentsInChildren<UILabel>();
		
		foreach (UILabel temp in temp_label)
		{
			
			string name_ = temp.name;
			switch(name_)
			{
			case "TitleLabel":
				temp.text = Global.GetUITableString(Type_UIText.CHAR_TITLE_02);
				break;
			case "NoLabel":
				temp.text = Global.GetUITableString(Type_UIText.UI_TEXT_15);
				break;
			case "YesLabel":
				temp.text = Global.GetUITableString(Type_UIText.UI_TEXT_142);
				break;
			case "MsgLabel":
				{
					temp.text = msg;
				}
				break;
			case "EventLabel":
				{	
					temp.text = string.Empty;
				}
				break;
			default:
				break;
			}
		}
		
		Fucn_OK = o;
		Func_Cancel = c;
	}

	/// <summary>
	/// Opens the image purchase box, filled from a DBC_Message_UI row. Its Yes button text is
	/// Select01 formatted with the price of a fixed store product.
	/// </summary>
	public void OnPurchaseDlg(int table, Button_OK o, Button_Cancel c)
	{
		DBC_Message_UI ui_Message_data = DBC_Message_UI.GetById(table);
		
		
		if (ui_Message_data == null)
		{
			return;
		}
		
		NGUITools.SetActive(MsgDlgOneBtnPanel, false);
		NGUITools.SetActive(MsgDlgTwoBtnPanel, false);
		NGUITools.SetActive(MsgDlgWeaponPanel, false);
		NGUITools.SetActive(MsgImgBtnPanel, true);
		
		Open_Msg_Box = MsgImgBtnPanel;
		UILabel[] temp_label = MsgImgBtnPanel.GetComponentsInChildren<UILabel>();

		foreach(UILabel temp in temp_label)
		{
			
			string name_ = temp.name;
			switch(name_)
			{
				case "TitleLabel":
					temp.text = ui_Message_data.Description;
					break;
				case "OtherBtn":
					temp.text = ui_Message_data.Select02;
					break;
				case "YesLabel":
					string store_key = string.Empty;
					string price = string.Empty;
					DBC_Store_List Coin_1 = null;
					// The store row is found by this product id; the price string is the price
					// item's name followed directly by the amount, with no separator.
					store_key = "aos_crystal_buy_10";
					Coin_1 = DBC_Store_List.First(d => d.ProductID == store_key);
					if(Coin_1 != null)
					{
						DBC_Item Item_ = DBC_Item.GetById(Coin_1.Price_Type);
						if (Item_ != null)
						{
							price = Item_.Item_Name;
						}
						price += Coin_1.Price.ToString();
					}
					// When the store row is missing the price stays empty and the format receives
					// an empty string.
					temp.text = string.Format(ui_Message_data.Select01, price);
					break;	
				case "MsgLabel":
					{
						temp.text = ui_Message_data.Context;		
					}
					break;
				default:
					break;
			}
		} 
	
		Fucn_OK = o;
		Func_Cancel = c;
	}
	
	/// <summary>
	/// Shared OK handler for all message boxes: it hides whichever panel was opened last, then runs
	/// the stored OK callback.
	/// </summary>
	public void OnClicOK()
	{
		NGUITools.SetActive(Open_Msg_Box, false);

		Fucn_OK();
	}
	
	/// <summary>
	/// Shared Cancel handler; the stored callback is optional and is skipped when null.
	/// </summary>
	public void OnClickCancel()
	{
		NGUITools.SetActive(Open_Msg_Box, false);

		if (null != Func_Cancel)
			Func_Cancel();
	}

	/// <summary>
	/// Shared extra-button handler for the three-button layout; hides the open panel and runs the
	/// stored extra callback.
	/// </summary>
	public void OnClickExtra()
	{
		NGUITools.SetActive(Open_Msg_Box, false);
		
		Func_Extra();
	}

	/// <summary>
	/// Shows the countdown overlay and starts its UCountUI with the given time.
	/// </summary>
	public void InitCountUI(float t)
	{
		NGUITools.SetActive(CountUI, true);

		UCountUI jUI = CountUI.GetComponent<UCountUI>();

		if(null != jUI)
		{
			jUI.Init(t);
		}
	}

	/// <summary>
	/// Shows the countdown overlay but only clears its bInit flag, leaving the time to whatever
	/// sets it next.
	/// </summary>
	public void ResetCountUI()
	{
		NGUITools.SetActive(CountUI, true);
		
		UCountUI jUI = CountUI.GetComponent<UCountUI>();
		
		if(null != jUI)
		{
			jUI.bInit = false;
		}
	}

	/// <summary>
	/// Spawns a floating info label from the item pool under the camera's InfoLabelPosition child.
	/// It places the label below the lowest label still listed so they do not overlap, then plays
	/// its fade and a rise of 350 units.
	/// </summary>
	public void SetInfoLabel(string s)
	{
		// The label is taken from the pool before the camera anchor is checked.
		GameObject obj = GamePoolManager.Get.GameItemPool.Spawn("InfoLabel").gameObject;

		GameObject camera_ = Global.GetChild(Camera.main.gameObject, "InfoLabelPosition");
		if(null == camera_)
		{
			return;
		}

		obj.transform.position = camera_.transform.position;
		// Parenting to the anchor makes the label follow the camera; its UILabel is then reset to
		// the anchor's origin.
		obj.transform.parent = camera_.transform;

		UILabel LabelObj = obj.GetComponentInChildren<UILabel>();
		LabelObj.transform.localPosition = Vector3.zero;

		// Label이 여러개 일 경우 위치 조절.
		float new_y = 0f;
		// min_y starts at 100 so that, with no listed labels, the check below fails and new_y
		// stays 0.
		float min_y = 100f;
		if(Infomation_Labels.Count > 0)
		{
			foreach(GameObject pObj in Infomation_Labels)
			{
				UILabel jLabel = pObj.GetComponentInChildren<UILabel>();
				if(jLabel.transform.localPosition.y < min_y)
				{
					min_y = jLabel.transform.localPosition.y;
				}
			}
		}

		// The new label starts at local y 0, so it is moved only when it would sit within 100 of
		// the lowest existing label. For example, one label at 0 puts the new one at -100; if that
		// label has risen to 150, the new one stays at 0.
		if(LabelObj.transform.localPosition.y + 100f > min_y)
		{
			new_y = min_y - 100f;
		}

		// Labels are added but never removed here; Init clears the list when the component is
		// enabled again.
		Infomation_Labels.Add(obj);
		Global.UISetLabelText(LabelObj, s);

		TweenAlpha ta = obj.GetComponentInChildren<TweenAlpha>();

		if(null != ta)
		{
			ta.ResetToBeginning();
			ta.Toggle();
		}

		TweenPosition tp = obj.GetComponentInChildren<TweenPosition>();
		if(null != tp)
		{
			tp.ResetToBeginning();
			// The position tween's endpoints are rewritten every time so each label rises 350 from
			// its own start height.
			tp.from.y = new_y;
			tp.to.y = new_y + 350f;
			tp.Toggle();
		}
	}

	/// <summary>
	/// Starts the wave. Then, if the equipped store items include the one with Attribute.ID 1, it
	/// sets up the call-friend UI with the player's own user id, current character and weapon, and
	/// enables it.
	/// </summary>
	public void OnFirendSelect()
	{
		// InitWave runs before the call-friend check, so the wave starts whether or not the
		// call-friend UI is shown.
		GameStageManager.Get.InitWave();


		EquipItemAttribute item = Global.AttributeInfo.EquipStoreItems.Find(d => d.Attribute.ID == 1);
		if (null != item)
		{
			GameObject obj = GameObject.Find("UIGameRoot");
			if (null == obj) return;

			UCallFriend callUI = obj.GetComponentInChildren<UCallFriend>();
			if(null != callUI)
			{
				callUI.Frined_ID = Global.PlayerInfo.UserID;
				callUI.AI_Character_ID = Global.PlayerInfo.GetCurrentCharacter().AttributeChar.ID;
				callUI.Friend_Name = string.Empty;
				callUI.Weapon_ID = Global.PlayerInfo.GetCurrentClientWeaponData().AttributeWeapon.ID;
				callUI.SetEnable(true);
			}
		}
	}

	/// <summary>
	/// Closes the call-friend UI on UIGameRoot and lets UFriendSelect choose the best character. It
	/// falls back to starting the wave directly when that component is missing.
	/// </summary>
	public void OnReselectBestChar()
	{
		GameObject obj = GameObject.Find("UIGameRoot");
		if(null != obj)
		{
			UCallFriend callUi = obj.GetComponent<UCallFriend>();
			if(null != callUi)
			{
				callUi.SetEnable(false);
			}
		}

		UFriendSelect FriendSelect_ = FriendSelectPanel.GetComponent<UFriendSelect>();
		if(null != FriendSelect_)
		{
			FriendSelect_.GotChaBestChar();
		}
		else {
			GameStageManager.Get.InitWave();
		}

	}

	/// <summary>
	/// Closes the call-friend UI and opens the friend select panel for the given friend and
	/// character. The wave starts directly when the panel component is missing or SetUI returns
	/// false.
	/// </summary>
	public void OnFriendSelectUI(string kakao, int char_id)
	{
		GameObject obj = GameObject.Find("UIGameRoot");
		if(null != obj)
		{
			UCallFriend callUi = obj.GetComponent<UCallFriend>();
			if(null != callUi)
			{
				callUi.SetEnable(false);
			}
		}

		UFriendSelect FriendSelect_ = FriendSelectPanel.GetComponent<UFriendSelect>();
		if(null != FriendSelect_)
		{
			if(FriendSelect_.SetUI(true, char_id, kakao) == false)
				GameStageManager.Get.InitWave();

		}
		else {
			GameStageManager.Get.InitWave();
		}

	}

	/// <summary>
	/// Opens the stage boast dialog. It picks a random friend whose highest stage is the level just
	/// below the current one in the same world, skipping friends who block messages or use
	/// unsupported devices. It returns false when no friend qualifies or on the first map level.
	/// </summary>
	public bool OnClearBoast()
	{
		Dictionary<string, ClientFriendData> list_ = Global.PlayerInfo.FriendInfo.FriendDataList;
		List<ClientFriendData> Clist_ = new List<ClientFriendData>(list_.Values);
		if(Clist_.Count < 0)
			return false;

		// 프롤로그 제외
		if(GameClearManager.Get.Stage_Data.Map_Level == 1)
			return false;

		// 지난 스테이지 자랑하기
		int boast_stage = GameClearManager.Get.Stage_Data.Map_Level - 1;
		// The list is walked backwards so RemoveAt never shifts entries still to be checked. For
		// example, on map level 5 only friends whose HighStage row has Map_Level 4 and the same
		// WorldID remain.
		for(int i = Clist_.Count - 1; i >= 0; i--)
		{
			int stage_id = Clist_[i].HighStage;
			DBC_Attribute_Stage Stage_ = DBC_Attribute_Stage.GetById(stage_id);
			if(null == Stage_)
			{
				Clist_.RemoveAt(i);
				continue;
			}

			if(Stage_.WorldID!=GameClearManager.Get.Stage_Data.WorldID)
			{
				Clist_.RemoveAt(i);
				continue;
			}

			if(Stage_.Map_Level != boast_stage)
			{
				Clist_.RemoveAt(i);
				continue;
			}
			// 메시징 차단이면 패스
			if(Clist_[i].bKakaoMessageBlocked == true)
			{
				Clist_.RemoveAt(i);
				continue;
			}
			// 미지원 기기인 경우 패스
			if(Clist_[i].bSupportedDevice == false)
			{
				Clist_.RemoveAt(i);
				continue;
			}
		}

		if(Clist_.Count <= 0)
			return false;

		// Random.Range with int bounds excludes the maximum, so the index is always a valid
		// position in the filtered list.
		int random_ = UnityEngine.Random.Range(0, Clist_.Count);

		NGUITools.SetActive(BoastDlgPanel, true);
		GameObject Title_ = Global.GetChild(BoastDlgPanel, "Title");
		if(null != Title_)
		{
			UILabel set_label = Title_.GetComponentInChildren<UILabel>();
			if(null != set_label)
			{
				set_label.text = Global.GetUITableString(Type_UIText.INGAME_BOAST_TITLE_02);
			}
		}

		GameObject MsgLabel = Global.GetChild(BoastDlgPanel, "MsgLabel");
		if(null != MsgLabel)
		{
			UILabel set_label = MsgLabel.GetComponentInChildren<UILabel>();
			if(null != set_label)
			{
				set_label.text = Global.GetUITableString(Type_UIText.INGAME_BOAST_TEXT_01);
			}
		}
		
		// The player's side shows their name, image and the current stage; the friend's side shows
		// the chosen friend, whose id is also handed to UBoastBtnEvent for the send button.
		GameObject mine = Global.GetChild(BoastDlgPanel, "Mine");
		UBoastKakaoSet mine_set = mine.GetComponentInChildren<UBoastKakaoSet>();
		if(null != mine_set)
		{
			ClientFriendData set_data = new ClientFriendData();
			set_data.szName = Global.PlayerInfo.GetKakaoNickName();
			set_data.KakaoImage = Global.PlayerInfo.KakaoImage;
			set_data.HighStage = GameClearManager.Get.Stage_Data.ID;
			mine_set.SetKakaoData(set_data, true);
		}
		
		GameObject Friend = Global.GetChild(BoastDlgPanel, "Friend");
		UBoastKakaoSet Friend_set = Friend.GetComponentInChildren<UBoastKakaoSet>();

		if(null != Friend_set)
		{
			UBoastBtnEvent boast_event = BoastDlgPanel.GetComponent<UBoastBtnEvent>();
			if(null != boast_event)
			{
				boast_event.BoastFriend_ID = Clist_[random_].FriendID;
			}
			Friend_set.SetKakaoData(Clist_[random_], false);
		}

		// 카톡 자랑하기
		Global.Is_Boast_Stage = true;

		return true; 
	}

	/// <summary>
	/// Opens the score boast dialog for the friend that OnMissionResult stored in
	/// GameClearManager.ScoreBoast_Friend. It returns false when that friend has no positive score,
	/// is not in the friend list, blocks messages or uses an unsupported device.
	/// </summary>
	public bool ScoreBoast()
	{
		// ScoreBoast_Friend is set only after a new personal best with someone ranked just below;
		// otherwise it holds its earlier value.
		ClientScoreData friend_score = Global.PlayerInfo.GetScoreData(GameClearManager.Get.ScoreBoast_Friend);   

		if(friend_score == null)
			return false;

		if(friend_score.HighScore <= 0)
			return false;

		ClientFriendData friend_data = null;

		if(Global.PlayerInfo.FriendInfo.FriendDataList.ContainsKey(GameClearManager.Get.ScoreBoast_Friend)) 
		{
			friend_data = Global.PlayerInfo.FriendInfo.FriendDataList[GameClearManager.Get.ScoreBoast_Friend];    
		}

		if(friend_data == null)
			return false;

		if(friend_data.bKakaoMessageBlocked)
			return false;

		if(friend_data.bSupportedDevice == false)
			return false;

		NGUITools.SetActive(BoastDlgPanel, true);
		GameObject Title_ = Global.GetChild(BoastDlgPanel, "Title");
		if(null != Title_)
		{
			UILabel set_label = Title_.GetComponentInChildren<UILabel>();
			if(null != set_label)
			{
				set_label.text = Global.GetUITableString(Type_UIText.INGAME_BOAST_TITLE_01);
			}
		}
		
		GameObject MsgLabel = Global.GetChild(BoastDlgPanel, "MsgLabel");
		if(null != MsgLabel)
		{
			UILabel set_label = MsgLabel.GetComponentInChildren<UILabel>();
			if(null != set_label)
			{
				set_label.text = Global.GetUITableString(Type_UIText.INGAME_BOAST_TEXT_01);
			}
		}
		
		GameObject mine = Global.GetChild(BoastDlgPanel, "Mine");
		if(null != mine)
		{
			UBoastKakaoSet mine_set = mine.GetComponentInChildren<UBoastKakaoSet>();
			if(null != mine_set)
			{
				// The player's side is filled with null score data and flagged as the player,
				// leaving UBoastKakaoSet to fill that side.
				mine_set.SetKakaoScoreData(null, true);
			}
		}
		
		GameObject Friend = Global.GetChild(BoastDlgPanel, "Friend");
		if(null != Friend)
		{
			UBoastBtnEvent boast_event = BoastDlgPanel.GetComponent<UBoastBtnEvent>();
			if(null != boast_event)
			{
				// The boast target id is handed to UBoastBtnEvent before the friend's side is
				// filled.
				boast_event.BoastFriend_ID = friend_score.KakaoID;
			}

			UBoastKakaoSet Friend_set = Friend.GetComponentInChildren<UBoastKakaoSet>();
			
			if(null != Friend_set)
			{
				Friend_set.SetKakaoScoreData(friend_score, false);
			}
		}
		
		// 카톡 자랑하기
		Global.Is_Boast_Stage = false;
		
		return true; 
	}
	// BOSS이름 보스시작시 카메라 줌인, 보스이펙트가 나오기전에 보스이름을 보여준다.
	public void OnBossName(string boss_name)
	{
		// Per the comment above, this shows the boss name before the boss effect. The label is set
		// and its position tween replayed from the start; without a UILabel the panel stays active
		// but empty.
		NGUITools.SetActive(BossName, true);
		UILabel Boss_label = BossName.GetComponent<UILabel>();

		if(Boss_label == null)
		{
			return;
		}

		Boss_label.text = boss_name;

		TweenPosition tp = BossName.GetComponent<TweenPosition>();
		if(null != tp)
		{
			tp.ResetToBeginning();
			tp.Toggle();
		}

	}

	/// <summary>
	/// Hides the boss name label.
	/// </summary>
	public void OffBossName()
	{
		NGUITools.SetActive(BossName, false);
	}


	/// <summary>
	/// Shows the summon card panel and passes the items to its UGamebleMng, returning early when
	/// that component is missing.
	/// </summary>
	public void OnSummonItem(List<Protocol.GameStageSummonItem> items)
	{
		NGUITools.SetActive(SummonCardPanel, true);
        
		UGamebleMng jGamble = SummonCardPanel.GetComponent<UGamebleMng>();
		if( null == jGamble ) 
		{
            return;
		}

		jGamble.Init(items); 
	}

	public void OffSummon()
	{
		NGUITools.SetActive(SummonCardPanel, false);
	}

	/// <summary>
	/// Opens the special relay character select and freezes scaled time.
	/// </summary>
	public void ShowSpecialRelay()
	{
		Debug.Log("timeScale");
		// Time.timeScale 0 pauses scaled gameplay while the selection is open.
		Time.timeScale = 0;
		NGUITools.SetActive(Special_RelayPanel, true);

		UCharacterSelect jSelect = Special_RelayPanel.GetComponent<UCharacterSelect>();
		if(null != jSelect)
		{
			jSelect.SetInfo();
		}
	}

	/// <summary>
	/// The three visibility helpers forward to the UActorVisibleUI component on VisibleUI; left is
	/// passed through unchanged.
	/// </summary>
	public void InvisibleActor(GameObject obj, bool left)
	{
		UActorVisibleUI vis = VisibleUI.GetComponent<UActorVisibleUI>();
		if(null != vis)
		{
			vis.InvisibleActor(obj, left);
		}
	}

	public void VisibleActor(GameObject obj)
	{
		UActorVisibleUI vis = VisibleUI.GetComponent<UActorVisibleUI>();
		if(null != vis)
		{
			vis.VisibleActor(obj);
		}
	}

	public void InitVisible()
	{
		UActorVisibleUI vis = VisibleUI.GetComponent<UActorVisibleUI>();
		if(null != vis)
		{
			vis.Init();
		}
	}

	/// <summary>
	/// Reinitialises the first UAutoAttackBtn under UIGameRoot, inactive ones included, so a
	/// disabled button is reset too.
	/// </summary>
	public void ResetAutoAttack()
	{
		GameObject obj = GameObject.Find("UIGameRoot");
		if(null == obj) return;

		UAutoAttackBtn[] autoescape = obj.GetComponentsInChildren<UAutoAttackBtn>(true);

		if(autoescape.Length > 0 && null != autoescape[0])
		{
			autoescape[0].Init();
		}
	}
}
