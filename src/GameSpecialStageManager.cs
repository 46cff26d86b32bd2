/*
 * Runs a special stage as a run of 20 stages drawn at random from stage table 5: three of grade 1,
 * seven of grade 2 and ten of grade 3, in that order. Init builds the run and the first room
 * layout. Each later ResetStage, reached through GameStageManager.InitWave, loads spawns, rooms
 * and a wave manager for the next stage, places the player and advances the index. A cleared wave
 * leads through ClearBonus into the bonus stage, and once the index reaches the end of the list
 * ResetStage plays the victory ending instead. State is shared with the GameStageManager singleton
 * through its WaveMng, RoomMng and Approch_Time_List.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class GameSpecialStageManager : MonoBehaviour
{
    // 스테이지 인덱스
    int CurrentStageIndex =  0;
    // 현재 웨이브 첫 시작때만 쓰는 리셋
    public bool IsReset { get; set; }
    /// <summary>
    /// Stage now in play. Init sets it to entry 0, and each ResetStage sets it to the entry it just
    /// set up.
    /// </summary>
    DBC_Attribute_Stage CurrentStageData = null;
    public int GetCurrentWave()
    {
        // The index is advanced at the end of ResetStage, so this value moves on as soon as a
        // stage is set up.
        return CurrentStageIndex + 1;
    }
    public DBC_Attribute_Stage GetCurrentStageData()
    {
        return CurrentStageData;
    }
    // 스테이지에 쓰일 캐릭터 정보
    List<Type_Class> Use_Class_List = new List<Type_Class>();
    // 모든 스테이지 정보
    List<DBC_Attribute_Stage> SpecailStageList = new List<DBC_Attribute_Stage>();
    // 추가 hp
    int Stage_Ad_HP =  0;
    // 추가 Key 드랍 정보
    List<int> KeyDropStages = new List<int>();

    public bool IsDropKey(int id)
    {
        return KeyDropStages.Contains(id);
    }

    public void Init()
    {
        // Seeds the used-class list with the selected character's class, so IsRelay counts it from
        // the start.
        Type_Class entypeClass = (Type_Class)Global.AttributeInfo.Selected_Character_Attribute.Class;
        Use_Class_List.Add(entypeClass);

        CurrentStageIndex = 0;
        // InitStage has to run before indexing, because it is what fills SpecailStageList.
        InitStage();
        CurrentStageData = SpecailStageList[CurrentStageIndex];

        // Builds rooms for stage 0 ahead of the first ResetStage, which rebuilds them for the same
        // index.
        InitRoomManger();
        IsReset = false;
        Stage_Ad_HP = 0;
    }

    // 추가 HP 계산
    public int AddHP()
    {
        return Stage_Ad_HP;
    }

    // 캐릭터 사용 여부
    public bool IsUseCharacter(Type_Class euse)
    {
        return Use_Class_List.Contains(euse);
    }

    public int UseCount()
    {
        return Use_Class_List.Count;
    }

    public List<Type_Class> GetUseClass()
    {
        return Use_Class_List;
    }

    public bool IsRelay()
    {
        // True while fewer characters have been used than the smaller of 3 and the number owned.
        // For example, owning 2 characters gives a limit of 2, so it returns false once two have
        // been used.
        int uMin = Mathf.Min(3, Global.PlayerInfo.CharInfoData.CharDataList.Count);
        if (Use_Class_List.Count >= uMin)
            return false;
        return true;
    }

    public void AddUseCharacter(Type_Class eclass)
    {
        Type_Class entypeClass = (Type_Class)Global.AttributeInfo.Selected_Character_Attribute.Class;
        Use_Class_List.Add(entypeClass);
    }

    public void ClearBonus()
    {
        

        // Destroying the wave manager and nulling the reference stops GameStageManager.Update from
        // seeing the ended wave again, so this runs once per cleared stage.
        if (null != GameStageManager.Get.WaveMng)
        {
            Destroy(GameStageManager.Get.WaveMng);
            GameStageManager.Get.WaveMng = null;
        }

        // 씬 처리 
         SceneGame sg = Global.GetSceneGame();
        if (null != sg)
        {
            sg.ShowMissionSuccess();

            // The bonus stage takes its count and drop IDs from the stage just cleared.
            GameBonusStageManager.Get.Init(CurrentStageData.Bonus_Count,
                CurrentStageData.Bonus_DropCountID, CurrentStageData.Bonus_DropID);
        }


    }

    void CallSuccessUI()
    {
        GameClearManager.Get.OnMissionSuccessUI();
    }


    public void ResetStage()
    {
        // 최대 스테이지 완료 시 엔딩 동작
        if(CurrentStageIndex > 0)
        {
            // 스테이지 판단 정보
            int n4Score = 80;

            // Scores the stage just played, at index minus one: grade 1 adds 80 to the extra HP
            // and any other grade adds 100. For example, three grade-1 stages and then one grade-2
            // stage give 80*3+100 = 340. Nothing is scored on the call with index 0.
            if(SpecailStageList[CurrentStageIndex-1].StageGrade != 1)
            {
                n4Score = 100;								
            }

            // Stage_Ad_HP grows across the run and is read through AddHP. The result call below
            // still receives the stage just played, because CurrentStageData is reassigned only at
            // the end.
            Stage_Ad_HP += n4Score;

            // 스테이지 완료시 결과 정보 보여 주도록
            Global.Result.ScoreSpecialClear(CurrentStageData);
        }     
      
        // With 20 stages, the 21st call finds the index equal to the count and ends the run
        // instead of indexing past the list.
        if(CurrentStageIndex == SpecailStageList.Count)
        {
            // 도착지점, 공격 방지
            EndWave();
            // Once gameOver is set, GameStageManager.InitWave and EndWave return early for the
            // rest of the run.
            GameStageManager.Get.gameOver = true;
            Global.PlayerActor().SetAni(PlayerActor.State.VICTORY);

            GameSoundManager.Get.PlayDelay("Ending_Victory", 0.5f, false);
           
            // Invoke finds the method by its string name, so renaming CallSuccessUI silently drops
            // the success UI. It runs 2 seconds later, after the sound that is delayed 0.5
            // seconds.
            Invoke("CallSuccessUI", 2.0f);
            return;
        }
        else
        {
            // MoveSkip stays true while the stage is rebuilt and is cleared after the player is
            // placed.
            if(null != Global.PlayerActor())
                Global.PlayerActor().MoveSkip = true;
        }

        MoveCamera mycamera = Camera.main.GetComponent<MoveCamera>();
        // The spawn list and pools come first, then rooms, then the wave manager, which reads the
        // spawn list that InitApproch just filled.
        InitApproch();
        InitRoomManger();       

        InitWaveManager();

        // Stage 0's wave UI is already started by GameStageManager.InitTableInfo, so only later
        // stages start it here.
        if (CurrentStageIndex > 0)
            GameStageManager.Get.StartWaveUI();
        
        // 캐릭터 배치
        if (null != Global.PlayerActor())
        {
            GameObject s = Global.GetChild(Camera.main.gameObject, "PlayerStartPosition");
            GameObject e = Global.GetChild(Camera.main.gameObject, "PlayerEndPostion");            
            Vector3 sp = s.transform.position;
            Vector3 ep = e.transform.position;
            // The player goes to the x midpoint of the camera's start and end markers, at the
            // start marker's height and depth. It is parented to the camera so it moves with it.
            Vector3 center = (sp + ep) / 2;

            Global.PlayerActor().transform.position = new Vector3(center.x, s.transform.position.y, s.transform.position.z);            
            Global.PlayerActor().transform.parent = Camera.main.transform;
            
            // 카메라 이동
            Camera.main.transform.position = new Vector3((mycamera.FirstPosition.x + mycamera.LastPosition.x) / 2,
                Camera.main.transform.position.y, Camera.main.transform.position.z);

            Global.PlayerActor().MoveSkip = false;            
        }

        // The stage just set up becomes current, then the index moves on to the next one.
        CurrentStageData = SpecailStageList[CurrentStageIndex];
        CurrentStageIndex++;
    }

    void EndWave()
    {
        GameStageManager.Get.StopBGM();
        GameClearManager.Get.OnSpecialWaveEnd();
        
    }



    /// <summary>
    /// Each pick removes the drawn entry, so a stage appears at most once. Each grade list must
    /// hold at least 3, 7 and 10 entries respectively, because Random.Range(0, 0) returns 0 and
    /// indexing an empty list throws.
    /// </summary>
    void InitStage()
    {
        // 초기화
        SpecailStageList.Clear();

        int uStage_Table = 5;
        int uGradeLv1 = 1;
        int uGradeLv2 = 2;
        int uGradeLv3 = 3;

        // 난이도별 필요한 개수 만큼 가지고 오기
        List<DBC_Attribute_Stage> Level1List = DBC_Attribute_Stage.Select(d => d.StageGrade == uGradeLv1 && d.StageTableName == uStage_Table);
        List<DBC_Attribute_Stage> Level2List = DBC_Attribute_Stage.Select(d => d.StageGrade == uGradeLv2 && d.StageTableName == uStage_Table);
        List<DBC_Attribute_Stage> Level3List = DBC_Attribute_Stage.Select(d => d.StageGrade == uGradeLv3 && d.StageTableName == uStage_Table);

        // 필요한 개수(난이도 1 : 3/ 난이도 2 : 7/ 난이도 3 : 10)만큼 랜덤으로 뽑자
        //난이도 1
        for (int i = 0; i < 3; ++i)
        {
            int uRand = UnityEngine.Random.Range(0, Level1List.Count);
            SpecailStageList.Add(Level1List[uRand]);
            Level1List.RemoveAt(uRand);
        }

        //난이도 2
        for (int i = 0; i < 7; ++i)
        {
            int uRand = UnityEngine.Random.Range(0, Level2List.Count);
            SpecailStageList.Add(Level2List[uRand]);
            Level2List.RemoveAt(uRand);
        }

        //난이도 3
        for (int i = 0; i < 10; ++i)
        {
            int uRand = UnityEngine.Random.Range(0, Level3List.Count);
            UnityEngine.Debug.Log("rand_stage = " + uRand);
            SpecailStageList.Add(Level3List[uRand]);
            Level3List.RemoveAt(uRand);
        }

        // 키 드랍 하는 스테이지 지정
        // 최대 최소
        List<DBC_Attribute_Stage> CopyList = new List<DBC_Attribute_Stage>(SpecailStageList);
        // Integer Random.Range excludes its upper bound, hence the +1: the key count falls in
        // MinLootingCount..MaxLootingCount inclusive, read from GameStageManager's stage data. For
        // example, 2 and 4 give 2, 3 or 4 distinct keyed stages.
        int uMax = UnityEngine.Random.Range(GameStageManager.Get.GetStageData().MinLootingCount, GameStageManager.Get.GetStageData().MaxLootingCount + 1);
        for (int i = 0; i < uMax; ++i)
        {
            int uRand = UnityEngine.Random.Range(0, CopyList.Count);
            KeyDropStages.Add(CopyList[uRand].ID);
            CopyList.RemoveAt(uRand);
        }
        
	    Stage_Ad_HP = 0;        
    }

    public void InitApproch()
    {
        // 초기화
        GameStageManager.Get.Approch_Time_List.Clear();
     
        // Replaces the shared spawn list with the rows for the stage at the current index, then
        // rebuilds the pools from it. That also sets the pool-ready flag GameStageManager waits on
        // before spawning the pet.
        int uStageLevel = SpecailStageList[CurrentStageIndex].ID;
        List<DBC_NPC_Spawn_Special> db = DBC_NPC_Spawn_Special.Select(d => d.StageID == uStageLevel);
        foreach (DBC_NPC_Spawn_Special dbc in db)
		{
            NPCSpawnData data = new NPCSpawnData(dbc);
            GameStageManager.Get.Approch_Time_List.Add(data);
        }

        GameStageManager.Get.InitPoolManager(SpecailStageList[CurrentStageIndex]);
    }

    public void InitRoomManger()
    {
        GameObject MapObject = GameObject.Find("MapObject");
        // Without a MapObject in the scene, nothing changes. Otherwise the old RoomManager
        // component is destroyed and a new one is built with the current stage's door count.
        if (null == MapObject )
        {
            Debug.Log("GameStageManager MpaObject Not Found");
            return;
		}

        if (null != GameStageManager.Get.RoomMng)
        {
            Destroy(GameStageManager.Get.RoomMng);
            GameStageManager.Get.RoomMng = null;
        }

        GameStageManager.Get.RoomMng = gameObject.AddComponent<RoomManager>();        
        GameStageManager.Get.RoomMng.Init(MapObject, SpecailStageList[CurrentStageIndex].Door_Count);            
    }

    public void InitWaveManager()
    {      
        // The previous wave manager is removed in ClearBonus. The new one gets the current stage
        // and the spawn list that InitApproch filled.
        GameStageManager.Get.WaveMng = gameObject.AddComponent<GameWaveManager>();
        GameStageManager.Get.WaveMng.InitWave(SpecailStageList[CurrentStageIndex],GameStageManager.Get.Approch_Time_List);
        GameClearManager.Get.Init(SpecailStageList[CurrentStageIndex]);

        GameStageManager.Get.WaveMng.UpdateSpawnUI();
    }
}
