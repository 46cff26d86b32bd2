/*
 * Tracks a stage's clear conditions (none, one or two, read from stage data), updates them from
 * gameplay events such as spawns, kills, rescues, score, items and runes, and decides when the
 * stage ends in success or failure. Init builds the condition list, and every event handler then
 * finds its condition by type through GetCondition. Update ticks the condition timers and calls
 * CheckMission when one expires. CheckMission sets bGameEnd and schedules WaitEnd one second
 * later; WaitEnd settles bGameSuccess, tears down the player's skills and the waves, empties the
 * list and shows the result. Player death, continue purchases, relay revival and the server's
 * finish reply run through OnPlayerDead, the purchase callbacks, Recv_Relay/SpecialRelay and
 * Recv_GameFinish.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class GameClearManager : MonoBehaviour
{
	public bool isEaster = false;
	public UReadyStore uReadStore = null;
	
	private static GameClearManager _instance = null;
    /// <summary>
    /// Lazily resolves the shared instance. It first searches the scene, and if none exists it
    /// creates a new GameObject and adds the component; the cached reference is reused after that.
    /// </summary>
    public static GameClearManager Get
    {
        get
        {
            if (null == _instance)
            {
                _instance = FindObjectOfType(typeof(GameClearManager)) as GameClearManager;
                if (null == _instance)
                {
                    GameObject container = new GameObject("GameSpawnManager");
                    _instance = container.AddComponent(typeof(GameClearManager)) as GameClearManager;
                }
            }
            return _instance;
        }
    }
	
    /// <summary>
    /// Set by Init. It later supplies the bonus-stage parameters in WaitEnd and the stage ID for
    /// StageSummon requests.
    /// </summary>
    public DBC_Attribute_Stage Stage_Data { get; set; }
    /// <summary>
    /// True once the end is pending or the player has died. OnRescue, OnScore, OnGetItem, OnGetRune
    /// and OnPlayerDead ignore events while it is set. Init, Recv_Relay and SpecialRelay clear it.
    /// </summary>
    public bool bGameEnd { get; set; }
    public bool bGameSuccess { get; set; }
    /// <summary>
    /// ScoreAdd and GoldAdd are only filled when Recv_GameFinish defers the result screen behind a
    /// StageSummon request, so the values survive until rewards are handled.
    /// </summary>
    public int ScoreAdd { get; set; }
    public int GoldAdd { get; set; }

    /// <summary>
    /// Holds at most two conditions after a single Init; CheckMission and WaitEnd only handle
    /// counts of one and two.
    /// </summary>
    private List<GameClearCondition> Clear_List
        = new List<GameClearCondition>();
    /// <summary>
    /// Records which purchase dialog OnPurchaseDefault opened, so OnPurchaseSuccess knows whether
    /// to offer the continue message box.
    /// </summary>
    public bool Is_Continue_Purchase;

    /// <summary>
    /// Counts monsters despawned since Init. It is compared with Total_Spawn_Count for the gauge
    /// and with the wave manager's total for the remaining-monster label.
    /// </summary>
    private int DesapwnCount;
    /// <summary>
    /// Makes the pet revive in OnPlayerDead fire at most once between Init calls.
    /// </summary>
    private bool bSurvivebyPet;

    public GameObject Wave_Gauge;

    // Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The list is empty before Init and after WaitEnd clears it, so there is nothing to tick.
        if (Clear_List.Count == 0)
        {
            return;
        }

        foreach (GameClearCondition e in Clear_List)
        {
            // UpdateTime reports expiry. Only the first expired condition in a frame triggers
            // CheckMission, and the break skips ticking the rest that frame.
            if (e.UpdateTime())
            {
                // 만료됐음
                CheckMission();
                break;
            }

            // Recovery conditions also apply damage and spawn items on every frame that their
            // timer is still running.
            if (e.eCondition == Type_ClearCondition.Recovery)
            {
                e.DoDamage();
                e.SpawnItem();
            }
        }
	}

    /// <summary>
    /// The list is not cleared here; it relies on WaitEnd having emptied it at the end of the
    /// previous stage.
    /// </summary>
    public void Init(DBC_Attribute_Stage stage)
    {
        Stage_Data = stage;

        // A zero condition ID marks an unused slot, so a stage yields zero, one or two conditions.
        if (stage.ClearCondition01 != 0)
        {
            GameClearCondition c = new GameClearCondition();
            Clear_List.Add(c);
            c.Init((Type_ClearCondition)stage.ClearCondition01,
                    stage.ConditionValue01, stage.ConditionItem01,
                    stage.ConditionMonster01);
        }
        if (stage.ClearCondition02 != 0)
        {
            GameClearCondition c = new GameClearCondition();
            Clear_List.Add(c);
            c.Init((Type_ClearCondition)stage.ClearCondition02,
                    stage.ConditionValue02, stage.ConditionItem02,
                    stage.ConditionMonster02);
        }

        // UI setup runs only after both slots are built.
        foreach (GameClearCondition e in Clear_List)
        {
            e.InitUI();
        }

        // Per-stage flags are reset so that a previous stage's end, pet revive or deferred boss
        // kill does not carry over.
        DesapwnCount = 0;
        bGameSuccess = false;
        bSurvivebyPet = false;
        bGameEnd = false;
        bBossDeath = false;

        // 웨이브 게이지 초기화
        NGUITools.SetActive(Wave_Gauge, true);

        Global.Result.WaveClearScorePlus(Stage_Data);
    }

    void UpdateWaveGauge()
    {
        // The fill ratio is despawns over total spawns, capped at 1. For example, 15 despawns of
        // 20 spawns gives 0.75.
        float per = Mathf.Min(1.0f, (float)DesapwnCount / (float)Total_Spawn_Count);
        UWaveGauge script = Wave_Gauge.GetComponent<UWaveGauge>();
        
        if( script != null )
        {
            script.SetRate(per);
        }
    }

    public void IncreaseDespawnCount()
    {
        DesapwnCount++;

        if(GameStageManager.Get.WaveMng != null)
        {
            // The label appears only while one to three monsters remain. For example, a total of
            // 20 with 18 despawned shows 2; at 0 or below, nothing is shown.
            int remainMonsterCount = GameStageManager.Get.WaveMng.GetTotalSpawnCount() - DesapwnCount;
            if(remainMonsterCount <= 3 && remainMonsterCount > 0)
            {
                GameObject uiRoot = GameObject.Find("SceneGame");
                if(uiRoot != null)
                {
                    SceneGame sceneUI = uiRoot.GetComponent<SceneGame>();
                    if(sceneUI != null)
                    {
                        string strRemainMonster = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_275), remainMonsterCount);
                        sceneUI.SetInfoLabel(strRemainMonster);
                    }
                }
            }
        }

        UpdateWaveGauge();
    }

    /// <summary>
    /// With one condition, any call ends the stage, whether it came from expiry or success; WaitEnd
    /// later reads IsSuccess, so an expired failing condition still ends the stage as a failure.
    /// With two conditions, both must already be successful. An empty list does nothing.
    /// </summary>
    public void CheckMission()
    {
        bool bAllSuccess = false;

        if (Clear_List.Count == 1)
        {
            bAllSuccess = true;
        }
        else if (Clear_List.Count == 2)
        {
            if (Clear_List[0].IsSuccess && Clear_List[1].IsSuccess)
            {
                bAllSuccess = true;
            }
        }

        if (bAllSuccess)
        {
            // Setting the flag immediately stops the event handlers from changing conditions
            // during the one-second wait.
            bGameEnd = true;

            // 실패 조건 검색을 위해, 조금 대기후에 progress 풀어준다
            Invoke("WaitEnd", 1.0f);
        }
    }

	/// <summary>
	/// Runs once the end is decided, either through CheckMission's delay or directly from OnWaveEnd
	/// or OnSpecialWaveEnd.
	/// </summary>
	void WaitEnd()
	{
        if (GameStageManager.Get.Pet_Actor != null)
        {
            GameStageManager.Get.Pet_Actor.ChangeState( eState.PET_VICTORY, 0 );
        }
        
        // In special (boss) mode the result is always success and the conditions are not read.
        if(GameStageManager.Get.SpecialMng != null)
        {
            bGameSuccess = true;
        }
        else
        {
            // After an earlier WaitEnd has cleared the list, a repeated call returns here before
            // any teardown is repeated.
            if (Clear_List.Count == 0)
            {
                return;
            }

            if (Clear_List.Count == 1)
            {
                bGameSuccess = Clear_List[0].IsSuccess;
                Clear_List[0].OnDestroyEffect();
            }
            else if (Clear_List.Count == 2)
            {
                bGameSuccess = Clear_List[0].IsSuccess & Clear_List[1].IsSuccess;
                Clear_List[0].OnDestroyEffect();
                Clear_List[1].OnDestroyEffect();
            }
        }

        // Debuffs and skills are removed whatever the outcome.
        PlayerActor playerActor = Global.PlayerActor();
        playerActor.GetSkill().Debuff.RemoveAll();
        playerActor.DestroySkill();

        // Leaving special mode also resets the on-screen special gauge so that it starts empty.
        if (playerActor.IsSpecialMode())
        {
            playerActor.SetSpecialMode(false);

            GameObject uiRoot = GameObject.Find("UIGameRoot");

            if (null != uiRoot)
            {
                GameObject gaugeGo = Global.GetChild(uiRoot, "SpecialGauge");

                if (null != gaugeGo)
                {
                    USpecialGauge gauge = gaugeGo.GetComponent<USpecialGauge>();
                    if (null != gauge)
                    {
                        gauge.Init();
                    }
                }
            }
        }

        // Emptying the list stops Update and makes every later GetCondition return null, so
        // further events have no effect.
        Clear_List.Clear();

        // 남은 몬스더 지우기
        if (GameStageManager.Get.WaveMng != null)
        {
            GameStageManager.Get.WaveMng.EndStage();
        }

        // BGM 정지
        GameStageManager.Get.StopBGM();

        GameObject uiGame = GameObject.Find("SceneGame");
        if (null == uiGame)
        {
            return;
        }

        SceneGame sg = uiGame.GetComponent<SceneGame>();
        if (null == sg)
        {
            return;
        }

        // A success in special mode shows nothing here. A success in a normal stage shows the
        // success UI and starts the bonus stage with that stage's bonus data.
        if( bGameSuccess )
        {
            // 보스전이 아닌 경우에만 보너스를 준다
            if(GameStageManager.Get.SpecialMng == null)
            {
                sg.ShowMissionSuccess();
                GameBonusStageManager.Get.Init(Stage_Data.Bonus_Count, Stage_Data.Bonus_DropCountID, Stage_Data.Bonus_DropID);
            }
        }
        else
        {
            // On failure, the camera, defeat animation and sound play at once; the finish report
            // follows four seconds later through GameOverOKEvent.
            sg.ShowMissionFail();

            MoveCamera cam = Camera.main.GetComponent<MoveCamera>();
            if (null != cam)
            {
                cam.GameOver(true);
            }
            Global.PlayerActor().SetAni( PlayerActor.State.DEFEAT );
            GameSoundManager.Get.Play("Ending_Failed", false);
            Invoke("GameOverOKEvent", 4.0f);
        }
        
    }

    /// <summary>
    /// Handles the player's death. It is ignored if the stage has already ended or succeeded.
    /// </summary>
    public void OnPlayerDead()
    {
        if (true == bGameEnd)
        {
            return;
        }

        if (bGameSuccess)
            return;

        // The flag is set before the pet check, so a pet revive also leaves the stage marked as
        // ended.
        bGameEnd = true;

        MoveCamera cam = Camera.main.GetComponent<MoveCamera>();
        if (null != cam)
        {
            cam.GameOver( true );
        }

        PlayerActor playerActor = Global.PlayerActor();

        if (null != playerActor)
        {
            playerActor.ClearTouch();

            if (playerActor.IsSpecialMode())
            {
                playerActor.SetSpecialMode(false);
                playerActor.GetGaugeSkill().Destory();

                // If the UI root or the special gauge is missing, the method returns here. That
                // skips the gameOver flag, the pet revive and the fail UI.
                GameObject uiRoot = GameObject.Find( "UIGameRoot" );
                if (null == uiRoot)
                {
                    return;
                }

                GameObject specialGauge = Global.GetChild( uiRoot, "SpecialGauge" );
                if (null == specialGauge)
                {
                    return;
                }

            }
            playerActor.MoveSkip = true;
        }
        GameStageManager.Get.gameOver = true;

        PetActor petActor = GameStageManager.Get.Pet_Actor;

        // A pet whose first skill has a Skill_Factor of 13 plays its skill instead of the fail
        // sequence. bSurvivebyPet limits this to one use.
        if( null != petActor && !bSurvivebyPet )
        {
            DBC_Attribute_PetSkill skillData = 
                DBC_Attribute_PetSkill.GetById( petActor.Attribute_Pet.SkillID01 );

            if (null != skillData && skillData.Skill_Factor == 13)
            {
                petActor.ChangeState( eState.PET_SKILL, 0 );
                this.bSurvivebyPet = true;
                return;
            }
        }

        SceneGame sceneGame = Global.GetSceneGame();
        if ( null == sceneGame )
        {
            return;
        }

        sceneGame.ShowMissionFail();

        // BGM 정지
        GameStageManager.Get.StopBGM();

        GameSoundManager.Get.Play("Ending_Failed", false);

        DBC_Attribute_Stage stage = DBC_Attribute_Stage.GetById( Global.PlayerInfo.CurrentStageID );

        // Stages in world 100 show the fail message without the game-over panel.
        if( stage.WorldID != 100 )
        {
            sceneGame.ShowGameOver();
        }

        if(GameStageManager.Get.SpecialMng == null)
        {
            byte continueCount = 4;

            if( Global.DailyEvent == Type_DailyEvent.RelayDay && !Global.IsDoneDailyEvent)
            {
                continueCount = 2;
            }
        }
        else 
        {
            // A relay special stage offers its relay UI after two seconds. A boss fight ends the
            // waves and reports the finish after two seconds.
            if(GameStageManager.Get.SpecialMng.IsRelay() == true)
            {
                Invoke("ShowSpecialRelayUI", 2.0f);
            }
            else
            {
                // 보스전
                if(GameStageManager.Get.WaveMng != null)
                {
                    GameStageManager.Get.WaveMng.EndStage();
                }

                Invoke("GameOverOKEvent", 2.0f);
            }
        }
    }

    void OnPurchaseContinue()
    {
        OnPurchaseDefault(true);
    }

    void ShowSpecialRelayUI()
    {
        SceneGame sceneGame = Global.GetSceneGame();
        if ( null == sceneGame )
        {
            return;
        }

        sceneGame.ShowSpecialRelay();
    }

    /// <summary>
    /// Pausing uses a time scale of 0. SpecialResultOK and OnGameResultOK restore it to 1.
    /// </summary>
    public void OnContinueUI()
    {
        Debug.Log("Time0");
        Time.timeScale = 0.0f;
    }

    /// <summary>
    /// Returns to the lobby through OnGameResultOK. An openBianqian value of 0 becomes 10, while
    /// the nonzero values set by openRole, openwuqi, openpet and openBaowu are kept.
    /// </summary>
    public void BackMenu()
    {
        SceneLobby.ToSelect = true;

        OnGameResultOK();

        if (Global.openBianqian == 0)
        {
            Global.openBianqian = 10;
        }
    }

    public void openRole()
    {
        Global.openStage = false;

        SceneLobby.ToSelect = false;
        Global.openBianqian = 1;

        BackMenu();
    }

    public void openwuqi()
    {
        Global.openStage = false;

        SceneLobby.ToSelect = false;
        Global.openBianqian = 2;

        BackMenu();
    }

    public void openpet()
    {
        Global.openStage = false;

        SceneLobby.ToSelect = false;
        Global.openBianqian = 3;

        BackMenu();
    }

    public void openBaowu()
    {
        Global.openStage = false;

        SceneLobby.ToSelect = false;
        Global.openBianqian = 4;

        BackMenu();
    }

    /// <summary>
    /// Pauses the game and opens purchase dialog 16 (continue) or 7. In both cases the cancel
    /// delegate starts the crystal purchase, while the OK delegate either reports the finish or
    /// does nothing.
    /// </summary>
    public void OnPurchaseDefault(bool bContinue)
    {
        Debug.Log("Time0");
        Time.timeScale = 0.0f;

        SceneGame sceneGame = Global.GetSceneGame();
        if ( null == sceneGame )
        {
            return;
        }

		if (bContinue)
		{
			sceneGame.OnPurchaseDlg(16, new SceneGame.Button_OK(GameOverOKEvent), new SceneGame.Button_Cancel(PurchaseDefaultCrystalOK));
			Is_Continue_Purchase = true;
		}
		else
		{
			sceneGame.OnPurchaseDlg( 7, new SceneGame.Button_OK( OnPurchaseCancel ), new SceneGame.Button_Cancel( PurchaseDefaultCrystalOK ) );
			Is_Continue_Purchase = false;
		}

		
    }

    void OnPurchaseCancel()
    {
    }

    /// <summary>
    /// Both result UI callbacks report the current bGameSuccess to the server.
    /// </summary>
    void OnMissionFailUI()
    {
		GameNetSendWrapperManager.Get.SendFinish( bGameSuccess );
    }

    public void OnMissionSuccessUI()
    {
		GameNetSendWrapperManager.Get.SendFinish( bGameSuccess );
    }

    /// <summary>
    /// Accepts a continue by setting isEaster and incrementing the stored relay count.
    /// </summary>
    public void ContinueOKEvent()
    {
		isEaster = true;
		Global.PlayerInfo.UserInfoData.relayNum ++;
		GameObject uiGame = GameObject.Find("SceneGame");
        if (null == uiGame)
        {
            return;
        }

        SceneGame sg = uiGame.GetComponent<SceneGame>(); 
        if (null == sg)
        {
            return;
        }
		TalkingDataGA.onPayMany("016" , "TOOL16");
		TDGAVirtualCurrency.OnChargeRequest("016","复活礼包",2,"CNY",0,"腾讯-应用宝");
    }

    /// <summary>
    /// Declining a continue marks every condition as failed. The follow-up box then reports the
    /// finish on OK.
    /// </summary>
    void ContinueCancelEvent()
    {
        // 실패로 만들기
        foreach (GameClearCondition e in Clear_List)
        {
            e.IsSuccess = false;
        }

        SceneGame sg = Global.GetSceneGame();
        sg.OnMessageBox(
            8,
            new SceneGame.Button_OK(GameOverOKEvent), 
            new SceneGame.Button_Cancel(GameOverCancelEvent) );
    }

    /// <summary>
    /// Revives the player after a relay. It restores full HP, raises the special gauge five steps,
    /// restarts the boss or normal BGM, clears bGameEnd, replays a deferred boss kill, resets the
    /// camera and gameOver flag, and starts a three-second countdown.
    /// </summary>
    public void Recv_Relay()
    {
        GameObject gameUI = GameObject.Find("SceneGame");
        Debug.Log("gameUI"+gameUI);
        if (null == gameUI)
        {
            return;
        }

        SceneGame sg = gameUI.GetComponent<SceneGame>();
        Debug.Log("sg"+sg);
        if (null == sg)
        {
            return;
        }

        Global.AttributeInfo.HP = Global.AttributeInfo.HP_Max;
        Global.AttributeInfo.UpdateHP();

        USpecialGauge specialGauge = GameObject.Find("SpecialGauge").GetComponent<USpecialGauge>();
        if(null != specialGauge)
        {
            for (int i = 0; i < 5 ; ++i)
                specialGauge.IncreaseGauge();
        }


        if (GameStageManager.Get.WaveMng != null && GameStageManager.Get.WaveMng.actorMng != null)
        {
            if (GameStageManager.Get.WaveMng.actorMng.Boss_Actors != null
            && GameStageManager.Get.WaveMng.actorMng.Boss_Actors.Count > 0)
            {
                GameStageManager.Get.EnableBossBGM(GameStageManager.Get.WaveMng.actorMng.Boss_Actors[0], true);
            }

            else
                GameStageManager.Get.StartBGM();
        }           

        bGameEnd = false;
        // 계속 진행
        sg.HideGameOver();

        // bGameEnd must already be false here; otherwise OnBossKill would only set bBossDeath
        // again instead of completing the BossKill condition.
        if (bBossDeath)
        {
            OnBossKill();
        }



        PlayerActor playerActor = Global.PlayerActor();
        Debug.Log("player"+playerActor);
        if (null != playerActor)
        {
            if (playerActor.Attribute.Class == 5)
            {
                playerActor.Is_Relay_Player = true;
                // The cast requires every actor with a Class of 5 to be a PlayerEri; any other
                // type would throw.
                PlayerEri eri = (PlayerEri)playerActor;
                eri.InitWeapon();
                playerActor.StartWave();
            }

            MoveCamera cam = Camera.main.GetComponent<MoveCamera>();
            if (null != cam)
            {
                cam.GameOver( false );
            }

            // 게임오버 리셋
            GameStageManager.Get.gameOver = false;

            Global.OffStop = true;
            playerActor.OnRelayStart(3.0f, true);
            // UI 초기카운트
            sg.InitCountUI(3.0f);
			// 자동전투 리셋
			sg.ResetAutoAttack();
        }
    }

    /// <summary>
    /// Revives the player in special mode with the same sequence as Recv_Relay, but without
    /// restoring HP or the gauge.
    /// </summary>
    public void SpecialRelay()
    {
        SceneGame sg = Global.GetSceneGame();
        if (null == sg)
        {
            return;
        }

        // 화면 설정

        if(sg != null)
            sg.UpdateHP();


        if (GameStageManager.Get.WaveMng != null && GameStageManager.Get.WaveMng.actorMng != null)
        {
            // When all bosses are dead, normal BGM restarts only if the first boss's BossTypeCheck
            // is true. While bosses remain, it always restarts.
            if (GameStageManager.Get.WaveMng.actorMng.IsAllBossDeath())
            {
                if (GameStageManager.Get.WaveMng.actorMng.Boss_Actors != null
                && GameStageManager.Get.WaveMng.actorMng.Boss_Actors.Count > 0
                && GameStageManager.Get.WaveMng.actorMng.Boss_Actors[0].Attribute_Boss.BossTypeCheck == true)
                {
                    GameStageManager.Get.StartBGM();
                }
            }
            else
                GameStageManager.Get.StartBGM();
        }           

        bGameEnd = false;
        // 계속 진행
        sg.HideGameOver();

        if (bBossDeath)
        {
            OnBossKill();
        }


        PlayerActor playerActor = Global.PlayerActor();
        if (null != playerActor)
        {
            MoveCamera cam = Camera.main.GetComponent<MoveCamera>();
            if (null != cam)
            {
                cam.GameOver( false );
            }

            // 게임오버 리셋
            GameStageManager.Get.gameOver = false;

            playerActor.OnRelayStart(3.0f, true);
			sg.ResetAutoAttack();

            sg.InitCountUI(3.0f);
        }

    }

    public void GameOverOKEvent()
    {
        GameNetSendWrapperManager.Get.SendFinish( bGameSuccess );
    }

    /// <summary>
    /// Looks up the store row whose ProductID matches the fixed key and passes its ID to billing;
    /// if no row is found, nothing is purchased.
    /// </summary>
    public void PurchaseDefaultCrystalOK()
    {
        string store_key = string.Empty;
        
        store_key = "aos_crystal_buy_10";
			
        DBC_Store_List pb = DBC_Store_List.First( d => d.ProductID == store_key );

        if(null != pb)
        {
            
            int index = 0;
            index = pb.ID;
            
            GameBillingManager.Get.PurchaseProduct(index);
        }
    }

    /// <summary>
    /// Only a purchase made from the continue dialog offers message box 14. Its OK leads to
    /// ContinueOKEvent and its Cancel to ContinueCancelEvent.
    /// </summary>
    public void OnPurchaseSuccess()
    {
        if (Is_Continue_Purchase)
        {
			SceneGame sceneGame = Global.GetSceneGame();
			if ( null == sceneGame )
			{
				return;
			}
		
			sceneGame.OnMessageBox(
				14,
				new SceneGame.Button_OK(ContinueOKEvent), 
				new SceneGame.Button_Cancel(ContinueCancelEvent) );
		}
    }

    void GameOverCancelEvent()
    {
    }

    /// <summary>
    /// Closes the special result: it restores the time scale, resets the result order and loads the
    /// lobby.
    /// </summary>
    public void SpecialResultOK()
    {
        Time.timeScale = 1.0f;

        SceneGame sceneGame = Global.GetSceneGame();
        if( null == sceneGame )
        {
            return;
        }

        sceneGame.OnSpecialResultOrderInit();
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
    }

    #region // Boast
    /// <summary>
    /// Is_Boast_Score gates the score boast, and Show_Boast_Score marks it as already shown.
    /// Recv_GameFinish resets Show_Boast_Score, and it is set early in special mode to skip the
    /// score boast.
    /// </summary>
    public bool Is_Boast_Score { get; set; }
    public bool Show_Boast_Score { get; set; }
    // 랭킹 보답 자랑하가
    public string ScoreBoast_Friend { get; set; }
    #endregion // Boast

    /// <summary>
    /// Advances the player's current stage ID by one and reloads the lobby with openStage set.
    /// </summary>
    public void OnGameContinue()
    {
        NewTask.changeRoleByNewTask();
        int stageid = Global.getCurStage() + 1;
        bool isRuneUp = GameDataSerializeManager.GetBool(NewTask.NT_IDSV_WEAPON_REFINE, false);
        bool isF = false;
        
        Debug.Log("OnGameContinue");

        Global.PlayerInfo.CurrentStageID++;
        Global.openStage = true;
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);

    }


    /// <summary>
    /// May need several calls. The first can show the first-clear boast and return, the next can
    /// show the score boast and return, and a later call loads the lobby.
    /// </summary>
    public void OnGameResultOK()
    {
        NewTask.changeRoleByNewTask();
        Debug.Log("OnGameResultOK");
        Global.openStage = false;
        SceneLobby.ToSelect = true;
        
        
        GameObject obj = GameObject.Find("SceneGame");
        if (null == obj)
        {
            return;
        }

        SceneGame sg = obj.GetComponent<SceneGame>();
        if (null == sg)
        {
            return;
        }

        #region // Boast
        if (false == Show_Clera_Boast && Is_Clear_Boast)
        {
            // 첫 클리어인 경우 
            Show_Clera_Boast = true;
            // When the clear boast opens, Show_Boast_Score is also set, so the score boast is
            // skipped on the next call.
            if (sg.OnClearBoast())
            {
                Show_Boast_Score = true;
                return;
            }
        }

        if (Is_Boast_Score)
        {
            if (false == Show_Boast_Score)
            {
                Show_Boast_Score = true;
                if (sg.ScoreBoast())
                {
                    return;
                }
            }
        }
        #endregion // Boost

        // The time scale is restored because the purchase and continue dialogs pause it at 0.
        Time.timeScale = 1.0f;
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
    }


    #region // Clear Condition

    /// <summary>
    /// Is_Clear_Boast holds the server's first-clear flag for a successful stage; Show_Clera_Boast
    /// records whether that boast has been shown.
    /// </summary>
    private bool Show_Clera_Boast = false;
    private bool Is_Clear_Boast = false;
    /// <summary>
    /// Handles the finish reply. If reward keys are pending, which in a normal stage requires
    /// success, the score and gold are stored and a StageSummon request is sent; the result screen
    /// then waits for the rewards. Otherwise the result is shown immediately.
    /// </summary>
    public void Recv_GameFinish(int score_add, int gold_add, bool clear_first)
    {
        SceneGame sceneGame = Global.GetSceneGame();
        if ( null == sceneGame )
        {
            return;
        }

        Show_Boast_Score = false;

        if(GameStageManager.Get.SpecialMng == null)
        {
            if(bGameSuccess == false)
            {
                Is_Clear_Boast = false;
            }
            else
            {
                Is_Clear_Boast = clear_first;
                Show_Clera_Boast = false;
            }

            // 보상 확인후에 처리한다
            if (bGameSuccess)
            {
                int dropItem = Global.Result.GetKeyCount();
                if (dropItem > 0)
                {
                    ScoreAdd = score_add;
                    GoldAdd = gold_add;
                    Protocol.REQ_StageSummon write = new Protocol.REQ_StageSummon();
                    write.StageID = Stage_Data.ID;
                    NetSendManager.Get.Send_StageSummon(write);
                    return;
                }
            }
			
            sceneGame.OnMissionResult(bGameSuccess, score_add, gold_add);
        }
        else
        {
            // 보상 확인후에 처리한다
            int dropItem = Global.Result.GetKeyCount();
            if (dropItem > 0)
            {
                ScoreAdd = score_add;
                GoldAdd = gold_add;
                Protocol.REQ_StageSummon write = new Protocol.REQ_StageSummon();
                write.StageID = Stage_Data.ID;
                NetSendManager.Get.Send_StageSummon(write);
                return;
            }

            // 보스전은 바로 보여준다
            Show_Boast_Score = true;
            sceneGame.OnSpecialResult(score_add, gold_add);
        }
    }

    #endregion

    #region // Condition

    /// <summary>
    /// Total_Spawn_Count keeps the value from OnMonsterSpawn(int) for the gauge. Spawn_Count counts
    /// down with each spawn and never goes below 0.
    /// </summary>
    private int Total_Spawn_Count;
    private int Spawn_Count;

    /// <summary>
    /// Sets the spawn total and passes it as the clear value to AllKill, Recovery and BossKill, and
    /// as the ScoreLimit spawn count.
    /// </summary>
    public void OnMonsterSpawn(int v)
    {
        Total_Spawn_Count = v;
        Spawn_Count = v;

        GameClearCondition e;
        e = GetCondition(Type_ClearCondition.AllKill);
        if (null != e)
        {
            e.SetClearValue(v);
        }

        e = GetCondition(Type_ClearCondition.Recovery);
        if (null != e)
        {
            e.SetClearValue(v);
        }

        e = GetCondition(Type_ClearCondition.BossKill);
        if (null != e)
        {
            e.SetClearValue(v);
        }

        e = GetCondition(Type_ClearCondition.ScoreLimit);
        if (null != e)
        {
            e.LimintScore_SpawnCount = Spawn_Count;
            e.UpdateUI(v);
        }

        // 웨이브 게이지 설정
        UpdateWaveGauge();
    }

    /// <summary>
    /// Counts one spawn. For example, a total of 20 after five calls passes 15 to each condition.
    /// Unlike the overload, it does not refresh the gauge.
    /// </summary>
    public void OnMonsterSpawn()
    {
        Spawn_Count = Mathf.Max(0, Spawn_Count - 1);

        GameClearCondition e;
        e = GetCondition(Type_ClearCondition.AllKill);
        if (null != e)
        {
            e.SetClearValue(Spawn_Count);
        }

        e = GetCondition(Type_ClearCondition.Recovery);
        if (null != e)
        {
            e.SetClearValue(Spawn_Count);
        }

        e = GetCondition(Type_ClearCondition.BossKill);
        if (null != e)
        {
            e.SetClearValue(Spawn_Count);
        }

        e = GetCondition(Type_ClearCondition.ScoreLimit);
        if (null != e)
        {
            e.LimintScore_SpawnCount = Spawn_Count;
            e.UpdateUI(Spawn_Count);
        }
    }

    /// <summary>
    /// Only monsters with SpawnData count. KillCount rises for any such monster; ClearTarget rises
    /// only when the monster's NPC ID matches Target_Monster.
    /// </summary>
    public void OnMonsterKill(GameActor entity)
    {
        if (null != entity && null != entity.SpawnData)
        {
            GameClearCondition c = GetCondition(Type_ClearCondition.KillCount);
            if( null != c)
            {
                c.IncreaseValue();
            }

            c = GetCondition(Type_ClearCondition.ClearTarget);
            if (null != c)
            {
                if (c.Target_Monster == entity.GetAttributeNpc().ID)
                {
                    c.IncreaseValue();
                }
            }
            
        }
    }

    public void OnRescue()
    {
        if (bGameEnd)
        {
            return;
        }

        GameClearCondition c = GetCondition(Type_ClearCondition.Kidnap);
        if (null != c)
        {
            c.IncreaseValue();
        }
    }

    /// <summary>
    /// The score is passed as the ScoreLimit clear value rather than added to it.
    /// </summary>
    public void OnScore(int v)
    {
        if (bGameEnd)
        {
            return;
        }

        GameClearCondition c = GetCondition(Type_ClearCondition.ScoreLimit);
        if (null != c)
        {
            c.SetClearValue(v);
        }
    }

    private bool bBossDeath;
    /// <summary>
    /// In special mode a boss kill ends the wave. After the end, it is remembered in bBossDeath for
    /// a relay to replay. Otherwise it completes BossKill and rechecks the mission.
    /// </summary>
    public void OnBossKill()
    {
        // 보스전인 경우
        if(GameStageManager.Get.SpecialMng != null)
        {
            GameStageManager.Get.WaveMng.IsWaveEnd = true;
            return;
        }
        
        if (bGameEnd)
        {
            bBossDeath = true;
            return;
        }

        GameClearCondition c = GetCondition(Type_ClearCondition.BossKill);
        if (null != c)
        {
            c.IsSuccess = true;
            CheckMission(); 
        }
    }

    /// <summary>
    /// Marks AllKill and TimeLimit_Failed as successful, then calls WaitEnd directly, bypassing
    /// CheckMission's one-second delay.
    /// </summary>
    public void OnWaveEnd() // WAVE CLEAR
    {
        // 승리 조건을 성공으로 만든다
        GameClearCondition c = GetCondition(Type_ClearCondition.AllKill);
        if(null != c)
        {
            c.IsSuccess = true;
        }

        GameClearCondition c2 = GetCondition(Type_ClearCondition.TimeLimit_Failed);
        if( c2 != null)
        {
            c2.IsSuccess = true;
        }

        WaitEnd();
    }

    public void OnSpecialWaveEnd()
    {
        foreach(GameClearCondition c in Clear_List)
        {
            c.IsSuccess = true;
        }

        WaitEnd();
    }

    public void OnGetItem(Vector3 get_pos)
    {
        if (bGameEnd)
        {
            return;
        }

        GameClearCondition c = GetCondition(Type_ClearCondition.ClearItem);
        if (null != c)
        {
            c.IncreasePiece(get_pos);
        }
    }

    /// <summary>
    /// Each pickup increments whichever of RuneCollect01 and RuneCollect02 exist, so one rune can
    /// advance both.
    /// </summary>
    public void OnGetRune(int eRune)
    {
        if (bGameEnd)
        {
            return;
        }

        GameClearCondition c = GetCondition(Type_ClearCondition.RuneCollect01);
        GameClearCondition c2 = GetCondition(Type_ClearCondition.RuneCollect02);


        if(c == null && c2 == null)
            return;

        if(c != null)
            c.IncreaseValue();

        if(c2 != null)
            c2.IncreaseValue();          
    }

    /// <summary>
    /// Returns the first condition of the given type, or null when none exists or the list has been
    /// cleared.
    /// </summary>
    public GameClearCondition GetCondition(Type_ClearCondition e)
    {
        foreach (GameClearCondition c in Clear_List)
        {
            if (c.eCondition == e)
            {
                return c;
            }
        }
        return null;
    }

    #endregion // Condition

    public int GetClearCount()
    {
        return Clear_List.Count;
    }
}
