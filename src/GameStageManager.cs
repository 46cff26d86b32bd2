/*
 * Sets up and drives a game stage through a scene-wide singleton. When enabled in a scene whose
 * name contains UIScene or Game, InitTableInfo loads the stage row for the player's current stage
 * ID and fills the shared spawn list from the table its StageTableName selects. It then builds
 * pools, wave UI, rooms and the character, while special stages hand off to an added
 * GameSpecialStageManager. InitWave starts music and creates the wave manager or advances the
 * special run, and Update watches that manager for the wave's end while counting play time. The
 * pet is spawned from Update once rooms and pools exist, and in-game and boss music share one
 * sound object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using System;
using System.Linq.Expressions;

public class GameStageManager : MonoBehaviour
{
    public enum StageType { NORMAL, ENDLESS, STORY }

    /// <summary>
    /// Spawn rows for the current stage. GameSpecialStageManager refills it per stage, and
    /// InitPoolManager and the wave manager read it.
    /// </summary>
    public List<NPCSpawnData> Approch_Time_List = new List<NPCSpawnData>();
    DBC_Attribute_Stage Stage_Data = null;
    /// <summary>
    /// Backs gameOver. Once it is true, InitWave and EndWave return at once.
    /// </summary>
    bool m_over = false;
    /// <summary>
    /// The single music object: StartBGM and StopBGM reuse it, and EnableBossBGM replaces it.
    /// </summary>
    GameObject BGM_Object = null;
    /// <summary>
    /// Seconds played. It is reset in InitTableInfo and added to each frame while a wave manager
    /// exists.
    /// </summary>
    public float Play_Time;

    // 드랍 제한
    public int Drop_Formation_Max = 8;

    #region Singleton class : to ensure we only have one instance in the scene

    static GameStageManager _instance = null;

    /// <summary>
    /// On first use, finds an existing instance in the scene, or else creates a GameObject named
    /// GameSpawnManager holding a new one. The result is cached in _instance.
    /// </summary>
    public static GameStageManager Get
    {
        get
        {
            if (null == _instance)
            {
                _instance = FindObjectOfType(typeof(GameStageManager)) as GameStageManager;
                if (null == _instance)
                {
                    GameObject obj = new GameObject("GameSpawnManager");
                    _instance = obj.AddComponent(typeof(GameStageManager)) as GameStageManager;
                }
            }

            return _instance;
        }
    }
    #endregion


    public int Map_Level { get; set; }

    public DBC_Attribute_Stage GetStageData()
    {
        return Stage_Data;
    }

    public float GetLootSpeed()
    {       
        return Stage_Data.ItemSpeed;
    }

    public float GetBonusLootSpeed()
    {
        return Stage_Data.Bonus_ItemSpeed;
    }

    public int GetMapLevel()
    {
        return Stage_Data.Map_Level;
    }
    
    public bool gameOver
    {
        get { return m_over; }
        set { m_over = value; }
    }

    public GameWaveManager WaveMng { get; set; }
    public RoomManager RoomMng { get; set; }
    public GameSpecialStageManager SpecialMng{ get; set; }

    public PetActor Pet_Actor { get; set; }
    /// <summary>
    /// Set once the pet step is done or skipped, so that Update stops calling ResetPet.
    /// </summary>
    bool bInitPet = false;


    public bool bUseRelay{get;set;}

    void Awake()
    {
        bInitPet = false;
        WaveMng = null;
    }

    /// <summary>
    /// Set by InitPoolManager. Update waits for it before spawning the pet.
    /// </summary>
    bool IsInitPool = false;
    void OnEnable()
    {
        if (Application.loadedLevelName.Contains("UIScene") == false &&
            Application.loadedLevelName.Contains("Game") == false)
            return;

        IsInitPool = false;

		Global.Result.Init();

		// Goes through the singleton rather than this instance.
		GameStageManager.Get.InitTableInfo();
    }

    // Use this for initialization
    void Start()
    {

    }

    public void StartWaveUI()
    {
        // Without a SceneGame, neither the wave start nor the tutorial checks below run.
        SceneGame sg = Global.GetSceneGame();
        if (null == sg)
            return;
        
        sg.WaveStart();

        // 튜토리얼 추가
        int n4Level = Global.getCurStage();
        // The tutorial task ID is the current stage plus NT_TYPEHEAD_INSCENES minus 1, or without
        // the minus 1 when Global.openStage is set. For example, stage 4 gives head+3, or head+4.
        int n4TaskID = n4Level + NewTask.NT_TYPEHEAD_INSCENES- 1;
        if(Global.openStage)
            n4TaskID = n4Level + NewTask.NT_TYPEHEAD_INSCENES ;
		if(NewTask.isChangeEquipCharacterTalk && (NewTask.checkNewTaskIDEnableInDBT(n4TaskID)))
		{
			NewTask.isChangeEquipCharacterTalk = false;
			NewTask nt = Global.GetNewTask("UIGameRoot");
			nt.openNewTask(n4TaskID);
			nt.clearNewTask(n4TaskID);
			nt.setNewTask(n4TaskID,0,null);
			
			// A time scale of 0 pauses the game while the talk shows. InitTableInfo and InitError
			// set it back to 1.
			Time.timeScale = 0;
			
			NGUITools.SetActive(sg.StartPanel,false);
		}
		
		if(NewTask.isSceneEffect)
		{
			NewTask.isSceneEffect = false;
			// The scene-effect tip uses its own task ID base and hides both the start panel and
			// the talk's CommonUI child.
			n4TaskID = n4Level + NewTask.NT_TYPEHEAD_INSCENES_EFFECT - 1;
			NewTask gtt = Global.GetNewTask("UIGameRoot");
			gtt.SetTempTalk("收集怪物掉落的星星，可以给角色必杀技充能。");
			gtt.currentID =n4TaskID;
			NGUITools.SetActive(sg.StartPanel,false);
			
			GameObject bbb = Global.GetChild(gtt.gameObject, "CommonUI");
			NGUITools.SetActive(bbb, false);
		}
    }

    // Update is called once per frame
    void Update()
    {
        if (null != WaveMng)
        {
            Play_Time += Time.deltaTime;

            // Wave ui에서 이벤트를 보내 리셋해주고 있다.
            if (WaveMng.IsWaveEnd)
            {
                // In a special run, ClearBonus destroys WaveMng, so this branch runs once per
                // cleared stage. It is skipped once GameClearManager reports the game ended.
                if (null != SpecialMng)
                {
                    if (GameClearManager.Get.bGameEnd == false)
                        SpecialMng.ClearBonus();
                }
                else
                {
                    // Normal stages drop the wave manager before EndWave, so the end is handled
                    // once.
                    Destroy(WaveMng);
                    WaveMng = null;
                    EndWave();
                }
            }
        }

        // Retries every frame until ResetPet sets bInitPet, for example while the actor pool is
        // not ready.
        if (Get.RoomMng != null
        && IsInitPool == true
        && bInitPet == false)
        {
            ResetPet();
        }                        
    }




    /// <summary>
    /// 테이블 정보 초기화하기 --------------------------------------
    /// </summary>
    ///  테이블 정보 초기화하기 --> 스테이지 정보 , 웨이브 정보 ,몬스터 등..
    public void InitTableInfo()
    {
		Global.Event_Drop_Item_Count = 0;
        Map_Level = Global.PlayerInfo.CurrentStageID;
		
        // 테이블 정보 초기화
        Time.timeScale = 1f;      
        
        gameOver =  false;
        bUseRelay = false;

        // 스테이지 정보 얻어오기
        Stage_Data = DBC_Attribute_Stage.GetById(Map_Level);
        // A missing stage row shows a message box whose OK callback, InitError, returns to the
        // lobby. Nothing else is set up.
        if (null == Stage_Data)
        {
            string text = string.Format("不存在的舞台。\nTable Error - Level : {0}", Map_Level);
            UCommonMessageBoxTypeA.Get.SendMsg(text, UCommonMessageBoxTypeA.eMessageType.Message_OK, InitError);
            return;
        }

        // 초기화
        Approch_Time_List.Clear();
        // Cleared here; only the special case below sets it again.
        SpecialMng = null;
        Play_Time = 0f;

        // The stage's table number selects the spawn table. Each case keeps rows whose StageID
        // equals Map_Level, except the tutorial table, whose rows are all taken. A number with no
        // matching case leaves the list empty and ends in the table error below.
        switch ((Type_SpawnScript)Stage_Data.StageTableName)
        {
            case Type_SpawnScript.NPC_Spawn_Mon:
                List<DBC_NPC_Spawn_Mon> Mon_DB = DBC_NPC_Spawn_Mon.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Mon dbc in Mon_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Tue:
                List<DBC_NPC_Spawn_Tue> Tue_DB = DBC_NPC_Spawn_Tue.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Tue dbc in Tue_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Wed:
                List<DBC_NPC_Spawn_Wed> Wed_DB = DBC_NPC_Spawn_Wed.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Wed dbc in Wed_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Thu:
                List<DBC_NPC_Spawn_Thu> Thu_DB = DBC_NPC_Spawn_Thu.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Thu dbc in Thu_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Fri:
                List<DBC_NPC_Spawn_Fri> Fri_DB = DBC_NPC_Spawn_Fri.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Fri dbc in Fri_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Weekend:
                List<DBC_NPC_Spawn_Weekend> Weekend_DB = DBC_NPC_Spawn_Weekend.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Weekend dbc in Weekend_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Kael:
                List<DBC_NPC_Spawn_Kael> Kael_DB = DBC_NPC_Spawn_Kael.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Kael dbc in Kael_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Victoria:
                List<DBC_NPC_Spawn_Victoria> Victoria_DB = DBC_NPC_Spawn_Victoria.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Victoria dbc in Victoria_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Vanhelsing:
                List<DBC_NPC_Spawn_Vanhelsing> Vanhelsing_DB = DBC_NPC_Spawn_Vanhelsing.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Vanhelsing dbc in Vanhelsing_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Zaha:
                List<DBC_NPC_Spawn_Zaha> Zaha_DB = DBC_NPC_Spawn_Zaha.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Zaha dbc in Zaha_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Eri:
                List<DBC_NPC_Spawn_Eri> Eri_DB = DBC_NPC_Spawn_Eri.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Eri dbc in Eri_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Zyden:
                List<DBC_NPC_Spawn_Zyden> Zyden_DB = DBC_NPC_Spawn_Zyden.Select(d => d.StageID == Map_Level);
                foreach (DBC_NPC_Spawn_Zyden dbc in Zyden_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
            case Type_SpawnScript.NPC_Spawn_Special:
                {
                    // Special stages return early and skip the empty-list check, pools and rooms
                    // here. GameSpecialStageManager.Init builds rooms, and its ResetStage fills
                    // spawns and pools for each stage.
                    SpecialMng = gameObject.AddComponent<GameSpecialStageManager>();
                    if (null != SpecialMng)
                    {
                        SpecialMng.Init();
                    }

                    StartWaveUI();

                    Global.AttributeInfo.InstanceCharacter(false);
                    return;
                }

            case Type_SpawnScript.NPC_Spawn_Tutorial:
                List<DBC_NPC_Spawn_Tutorial> Tutorial_DB = DBC_NPC_Spawn_Tutorial.Select();
                foreach (DBC_NPC_Spawn_Tutorial dbc in Tutorial_DB)
                {
                    NPCSpawnData data = new NPCSpawnData(dbc);
                    Approch_Time_List.Add(data);
                }
                break;
			case Type_SpawnScript.NPC_Spawn_Story:                                               //---스토리테이블적용
				List<DBC_NPC_Spawn_Story> Story_DB = DBC_NPC_Spawn_Story.Select(d => d.StageID == Map_Level);
				foreach (DBC_NPC_Spawn_Story dbc in Story_DB)
				{
					NPCSpawnData data = new NPCSpawnData(dbc);
					Approch_Time_List.Add(data);
				}
				break;
        }

        // 테이블 로딩 실패 
        if (Approch_Time_List.Count == 0)
        {
            // An empty spawn list shows a table error whose OK leads back to the lobby through
            // InitError. Pools, wave UI, rooms and the character are then not set up.
            string text = string.Format("몬스터 생성 테이블 오류\nTable Error - Level : {0}", Map_Level.ToString());
            UCommonMessageBoxTypeA.Get.SendMsg(text, UCommonMessageBoxTypeA.eMessageType.Message_OK, InitError);
            return;
        }

        // 풀 초기화 : 몹
        InitPoolManager(Stage_Data);

        // 현재 웨이브 수 보여주기
        StartWaveUI();
        
        // Room 매니저 초기화
        InitRoomManager();

        // 캐릭터 초기화
        Global.AttributeInfo.InstanceCharacter(false);
    }


    void InitError(bool result)
    {
        // Restores normal time, which the tutorial in StartWaveUI may have set to 0, before
        // switching to the lobby frame.
        Time.timeScale = 1;
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
    }

    public void InitPoolManager(DBC_Attribute_Stage stage)
    {
        // Both the sound and actor pools are built from the shared spawn list, so it must be
        // filled first. The flag set after them lets Update spawn the pet.
        GameSoundManager.Get.InitSoundPool(Approch_Time_List, stage);

        GamePoolManager.Get.Init(Approch_Time_List, stage);

        IsInitPool = true;
    }

    void ResetWaveManager()
    {
        // In a special run, every call advances to the next stage. Otherwise a wave manager is
        // created only if none exists.
        if (null != SpecialMng)
        {
            SpecialMng.ResetStage();
            return;
        }

        if (null != WaveMng)
            return;
        
        WaveMng = gameObject.AddComponent<GameWaveManager>();
        WaveMng.InitWave(Stage_Data, Approch_Time_List);
        GameClearManager.Get.Init(Stage_Data);

        WaveMng.UpdateSpawnUI();
        // Stage table 15 skips spawning and puts the tutorial manager into Tuto_Vanhelsing state
        // 0.
        if (Stage_Data.StageTableName == 15)
        {
            WaveMng.IsSpawnSkip = true;
            GameTutorialManager.Get.ChangeState(Type_Tutorial.Tuto_Vanhelsing, 0);
        }

    }

    void InitRoomManager()
    {
        GameObject MapObject = GameObject.Find("MapObject");
        // Without a MapObject in the scene, the old RoomManager is kept and nothing is built.
        // Otherwise it is replaced by one sized from Stage_Data.Door_Count.
        if (null == MapObject)
        {
            Debug.Log("GameStageManager MpaObject Not Found");
            return;
        }

        if(RoomMng != null)
        {
            Destroy(RoomMng);
            RoomMng = null;
        }

        RoomMng = gameObject.AddComponent<RoomManager>();
        RoomMng.Init(MapObject, Stage_Data.Door_Count);        
    }

    public void InitWave()
    {
        // Does nothing after game over, so music and stage setup do not restart after the
        // special-run ending.
        if (gameOver)
            return;

        // 초기화
        StartBGM();
        ResetWaveManager();
    }

    public void EndWave()
    {
        // Calls after game over are ignored as well.
        if (gameOver)
            return;

        // 종료
        StopBGM();
        GameClearManager.Get.OnWaveEnd();
    }

    public void ResetPet()
    {
        // 베르나르 튜토리얼의 경우 
        if (Stage_Data.StageTableName == 15)
        { 
            bInitPet = true;
            return;
        }

        // 펫이 없는 경우 만들지 않도록.
        DBC_Attribute_Pet AttributeData = Global.AttributeInfo.Selected_Pet_Attribute;
        if ( null == AttributeData )        
        {
            bInitPet = true;                    // 초기화를 했다는것을 알려주어서 더이상 들어오지 않도록...
            return ;                            // 펫을 만들지 않고 리턴하도록.
        }

        // A missing actor pool returns without marking the step done, so Update tries again next
        // frame.
        if (null == GamePoolManager.Get.GameActorPool) return;

        if (null == Pet_Actor)
        {
            Transform Trans = GamePoolManager.Get.GameActorPool.Spawn(AttributeData.Prefab_Name);
            if (null == Trans) return;

            PetActor prop = Trans.GetComponent<PetActor>();
            if (null != prop)
                Pet_Actor = prop;
        }
        else
        {
            // A pet with a different ID is returned to the pool, and ResetPet runs again with
            // Pet_Actor null to spawn the selected one.
            if (AttributeData.ID != Pet_Actor.Attribute_Pet.ID)
            {
                GamePoolManager.Get.GameActorPool.Despawn(Pet_Actor.transform);

                Pet_Actor = null;

                ResetPet();
            }
        }
        

        if (null != RoomMng)
        {
            // The pet's path runs from road position 1 to the road of the last room, both raised
            // 0.2 units. bInitPet is set only when a RoomManager exists.
            Vector3 start = RoomMng.GetRoadPosition(1);
            start.y += 0.2f;
            Pet_Actor.Start_Position = start;

            Vector3 end = RoomMng.GetRoadPosition(RoomMng.GetRoomCount());
            end.y += 0.2f;
            Pet_Actor.End_Position = end;

            Pet_Actor.Attribute_Pet = AttributeData;

            Pet_Actor.Init();

            bInitPet = true;
        }
    }

    // 베르나르 몬스터 파괴 동작 주기 위해
    public void DestroyPet()
    {
        if (null == Pet_Actor) return;

        // bInitPet stays set, so Update does not spawn the pet again.
        if (null == GamePoolManager.Get.GameActorPool) return;

        GamePoolManager.Get.GameActorPool.Despawn(Pet_Actor.transform);      
        Pet_Actor = null;                
    }

    public void OnMiniMapSelectMoveRoom(int index)
    {
        if (null == RoomMng) return;

        RoomMng.MoveCameraToDoor(index);
    }

    public void SetFuryMode()
    {
    }

    public void OffFuryMode()
    {
        WaveMng.endCameEffect();
    }

    public void StartBGM()
    {
        // Nothing plays when Global.BGM is off.
        if (Global.BGM == false) return;

        if (null == BGM_Object)
        {
            BGM_Object = GameSoundManager.Get.Play("BGM_Ingame1", true);
            if (null != BGM_Object)
            {
                AudioSource source = BGM_Object.GetComponent<AudioSource>();
                source.pitch = 1.0f;
                // Removing SoundAutoDestruct keeps the object alive after it stops, so later calls
                // replay it through the else branch instead of creating a new one.
                SoundAutoDestruct auto = BGM_Object.GetComponent<SoundAutoDestruct>();
                if (null != auto)
                    Destroy(auto);
            }
        }
        else
        {
            AudioSource source = BGM_Object.GetComponent<AudioSource>();
            if (null != source) source.Play();
        }
    }

    public void StopBGM()
    {
        // Stops the music but keeps the object for StartBGM to resume.
        if (null != BGM_Object)
        {
            AudioSource source = BGM_Object.GetComponent<AudioSource>();
            if (null != source) source.Stop();
        }
    }

    public void EnableBossBGM(BossActor boss, bool b)
    {
        // Any current track, in-game or boss, is stopped and returned to the sound pool first.
        // With b false no music remains, and the next StartBGM creates a fresh in-game track
        // because BGM_Object is null.
        if (null != BGM_Object)
        {
            if (BGM_Object.audio != null)
            {
                BGM_Object.audio.Stop();
            }
            
            GameSoundManager.Get.Despawn(BGM_Object.transform);
            BGM_Object = null;
        }


        if (b)
        {
            if (null == BGM_Object)
            {
                // BossTypeCheck picks the second boss track. The auto-destruct removal below keeps
                // it alive in the same way as the in-game music.
                if (!boss.Attribute_Boss.BossTypeCheck)
                    BGM_Object = GameSoundManager.Get.Play("BGM_Boss1", true);
                else
                    BGM_Object = GameSoundManager.Get.Play("BGM_Boss2", true);
            }

            if (null != BGM_Object && BGM_Object.audio != null)
            {
                BGM_Object.audio.pitch = 1.0f;
                SoundAutoDestruct auto = BGM_Object.GetComponent<SoundAutoDestruct>();
                if (null != auto)
                    Destroy(auto);
            }
        }
    }
}
