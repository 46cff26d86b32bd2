/*
 * Tracks one play session's score, gold, flare, key, rune, kill and event-item counts, saves them
 * through GameDataSerializeManager and reports them to the server. Gameplay calls the Score*,
 * GoldItemPlus, Add*, OnFlare and RunePlue methods. These look up table rows for point values, add
 * them into BaseScore or BaseGold, and refresh the character panel through UpdateUI. Init must run
 * first, because several getters and SaveResult read the SafeInt64 fields without a null check.
 * SendFinish settles the totals with CalculateScore, writes a snapshot with SaveResult and sends a
 * REQ_Finish. LoadResult restores such a snapshot and sends it again, and ClearSaveResult deletes
 * the SaveResult flag so a later LoadResult returns at once.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GameResult
{
    private SafeInt64 BaseScore; // 도달한 최종 Wave 스코어
    private SafeInt64 WaveClearScore; // 클리어한 Wave 스코어
    private int ResultScore; // 이 게임에서 get한 스코어(base + trick)
    private SafeInt64 BaseGold; // 기본 획득 골드
    private int ResultGold; // 게임내 획득 골드
    private SafeInt64 FlareUseCount; // 플레어 사용횟수

    private bool UseItemGetTicket;//비전의 서약서 사용 유무
    private SafeInt64 KeyCount; // 오픈 NPC Key 획득 횟수
    private int UseKey; // 오픈 NPC에 사용된 키의 수
    private string CallFriendID; //도움 요청 친구아이디

    private int KillCount;
    private int BossKillCount;

    private int PlayTime; // 플레이 시간 체크
    /// <summary>
    /// Keyed by the int item type passed to RunePlue. An entry exists only once that rune has been
    /// picked up, so readers must check ContainsKey or use GetRunCount, which returns 0 for a
    /// missing key.
    /// </summary>
    private Dictionary<int, SafeInt64> Run_Items = new Dictionary<int, SafeInt64>();//각룬별 사용횟수

    /// <summary>
    /// Lookup dictionaries checked before the static GetById table calls in the Score* and
    /// GoldItemPlus methods. Init does not clear them.
    /// </summary>
    private Dictionary<int, DBC_Attribute_IngameItem> DBCIngameItem = new Dictionary<int, DBC_Attribute_IngameItem>();
    private Dictionary<int, DBC_Attribute_NPCAbility> DBCNpcAbility = new Dictionary<int, DBC_Attribute_NPCAbility>();

	private SafeInt64 EventItemCount; // 추수감사제 이벤트 아이템 획득 횟수
	
	/*****************************************************************
     *  초기화.
     *****************************************************************/
    public void Init()
    {
        // Init gives each field a new SafeInt64 set to 0 rather than resetting the old one.
        // Anything still holding a previous object keeps the old value.
        BaseScore = new SafeInt64();
        BaseScore.Set(0);

        BaseGold = new SafeInt64();
        BaseGold.Set(0);

        WaveClearScore = new SafeInt64();
        WaveClearScore.Set(0);

        ResultScore = 0;
        ResultGold = 0;

        Run_Items.Clear();

        FlareUseCount = new SafeInt64();
        FlareUseCount.Set(0);

        UseItemGetTicket = false;

        KeyCount = new SafeInt64();
        KeyCount.Set(0);

        UseKey = 0;
        
        CallFriendID = string.Empty;

        KillCount = 0;
        BossKillCount = 0;

        PlayTime = 0;

		EventItemCount = new SafeInt64();
		EventItemCount.Set(0);

        // Refreshes the character panel so it shows the zeroed values straight away.
        UpdateUI();
    }

    /// <summary>
    /// Adds v to the running score and reports the new total to GameClearManager. The null check
    /// covers a call made before Init. Example: BaseScore 1200 and v 300 store 1500, then
    /// OnScore(1500) is called.
    /// </summary>
    void SetBaseScore(int v)
    {
        if(null == BaseScore)
        {
            BaseScore = new SafeInt64();
            BaseScore.Set(0);
        }

        // The stored value is cast to int before the add, so the running total is kept in int
        // range.
        int bs = (int)BaseScore.Get();
        BaseScore.Set( bs + v );

		GameClearManager.Get.OnScore((int)BaseScore.Get());
    }

    /// <summary>
    /// Same add-to-total pattern as SetBaseScore, but no GameClearManager notification is sent for
    /// gold.
    /// </summary>
    void SetBaseGold(int v)
    {
        if (null == BaseGold)
        {
            BaseGold = new SafeInt64();
            BaseGold.Set(0);
        }

        int bg = (int)BaseGold.Get();
        BaseGold.Set(bg + v);
    }

    /// <summary>
    /// Counts one flare use. The count is sent as UseCountItemFlare in SendFinish.
    /// </summary>
    public void OnFlare()
    {
        if (null == FlareUseCount)
        {
            FlareUseCount = new SafeInt64();
            FlareUseCount.Set(0);
        }

        int flareUseCount = (int)FlareUseCount.Get();
        flareUseCount++;
        FlareUseCount.Set(flareUseCount);
    }
    
    /*****************************************************************
     *  스코어 계산.
     *****************************************************************/
    public void CalculateScore(bool bSuccess)
    {
        if (bSuccess)
        {
        }

        // The final score is simply the base score. The wave clear score stays separate and is
        // added only when SendFinish builds PlayScore.
        ResultScore = (int)BaseScore.Get();

		// PlayerArtifact.GetValue gets the artifact gold bonus, given the base gold as its input.
		// The bonus is cut to int and added. Example: base gold 500 and a returned 50.7 give
		// ResultGold 550.
		float placementUseFactor = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Gold, (int)BaseGold.Get());
		ResultGold = (int)BaseGold.Get() + (int)placementUseFactor;       // 아티팩트 효과 더한 것

        // A failed run, or any run where SpecialMng exists, ends with no wave clear score. This
        // reset happens before SendFinish reads WaveClearScore.
        if (!bSuccess || null!= GameStageManager.Get.SpecialMng)
        {
		    WaveClearScore.Set(0);
        }

    }

    /// <summary>
    /// Stored as given and sent unchanged as CallFriendID. Init resets it to an empty string.
    /// </summary>
    public void SetCallFriend(string id)
    {
        CallFriendID = id;
    }
    
    public void SetGameTicket(bool b)
    {
        UseItemGetTicket = b;
    }
    
    /// <summary>
    /// Counts one key picked up. Spent keys are tracked apart in UseKey, so GetKeyCount returns
    /// picked-up minus spent.
    /// </summary>
    public void AddKeyCount()
    {
        if (null == KeyCount)
        {
            KeyCount = new SafeInt64();
            KeyCount.Set(0);
        }

        int keyCount = (int)KeyCount.Get();
        keyCount++;
        KeyCount.Set(keyCount);

        // The talk message is shown only when a "SceneGame" object with a SceneGame component is
        // found. If not, the key is still counted.
        GameObject SG = GameObject.Find("SceneGame");
        if (null != SG)
        {
            SceneGame SceneG = SG.GetComponent<SceneGame>();
            if (null != SceneG)
            {
                SceneG.SetTalk(Global.GetUITableString(Type_UIText.INGAME_TEXT_08));
            }
        }
    }

	/// <summary>
	/// Same increment pattern as AddKeyCount, with a debug log instead of a talk message.
	/// </summary>
	public void AddEventItem()
	{
		if (null == EventItemCount)
		{
			EventItemCount = new SafeInt64();
			EventItemCount.Set(0);
		}
		
		int keyCount = (int)EventItemCount.Get();
		keyCount++;
		EventItemCount.Set(keyCount);
		
		Debug.Log("Event Item Count: " + keyCount);
	}
    
    /// <summary>
    /// UseKey is reset by Init but is not saved by SaveResult or restored by LoadResult.
    /// </summary>
    public void UseKeyCount()
    {
        UseKey++;
    }

    /****************************************
    *  아이템 획득.
    ***************************************/
    public void ScoreItemPlus(int ingameID)
    {
        // Looks for the row in DBCIngameItem first, then in the table through GetById. The row
        // found by GetById is not stored in the dictionary.
        DBC_Attribute_IngameItem row = null;
        //행 찾기
        if (false == DBCIngameItem.TryGetValue(ingameID, out row))
        {
            //dbc에서 이아이템의 row를 찾고
            row = DBC_Attribute_IngameItem.GetById(ingameID);
        }

        // An unknown item id leaves the score and UI unchanged.
        if (null == row)
        {
            return;
        }

       // Get_Value is the item's point value, added to BaseScore. GoldItemPlus reads the same
       // column as a gold amount.
       int score = row.Get_Value;
       SetBaseScore(score);
       UpdateUI();
    }

    /****************************************
    *  NPC 처치.
    ***************************************/
	public void ScoreNPCKill(int npc_id)
	{
		// Uses the same dictionary-then-table lookup as ScoreItemPlus, against the NPC ability
		// table.
		DBC_Attribute_NPCAbility row = null;
		//행 찾기
		if (false == DBCNpcAbility.TryGetValue (npc_id, out row))
		{
			//dbc에서 이아이템의 row를 찾고
			row = DBC_Attribute_NPCAbility.GetById(npc_id);
		}
		
		if (null == row)
		{
			return;
		}

		SetBaseScore(row.Score);
		UpdateUI();//일단 UI 바로 갱신한다.

        // A kill is counted only when its row is found, so an unknown npc_id adds neither score
        // nor KillCount.
        ++KillCount;
	}
	
    /****************************************
    *  보스 처치.
    ***************************************/
    public void ScoreBossKill( int boss_id )
    {
        // Boss rows are read straight from the table, with no local dictionary.
        DBC_Attribute_Boss row = DBC_Attribute_Boss.GetById(boss_id);
        if ( null == row )
        {
            return;
        }

        SetBaseScore(row.Score);
        UpdateUI();//일단 UI 바로 갱신한다.

        // Every boss found in the table adds score, but only rows with BossTypeCheck false raise
        // BossKillCount.
        if ( false == row.BossTypeCheck )
        {
            ++BossKillCount;
        }
    }

    /****************************************
    *  스테이지 클리어.
    ***************************************/
    public void ScoreSpecialClear( DBC_Attribute_Stage stage )
    {
        // Adds the stage's Clear_Score to BaseScore. WaveClearScorePlus instead overwrites the
        // separate WaveClearScore.
        SetBaseScore(stage.Clear_Score);
        UpdateUI();
    }

    /****************************************
    *  NPC처치 추가 보상.
    ***************************************/
    public void ScoreNPCAdd(int npc_id, bool quick_shot, bool risk_shot, bool head_shot)
    {
        // Works out the extra score for a kill from the NPC row's base Score, and may show a talk
        // message.
        DBC_Attribute_NPCAbility row = null;
        //행 찾기
        if (false == DBCNpcAbility.TryGetValue(npc_id, out row))
        {
            //dbc에서 이아이템의 row를 찾고
            row = DBC_Attribute_NPCAbility.GetById(npc_id);
        }

        if (null == row)
        {
            return;
        }

        //처치 보상.
        int addScore = 0;
        String str = String.Empty;
        // quick_shot takes priority, so risk_shot counts only when quick_shot is false. With Score
        // 101, quick gives (int)151.5 = 151 and risk gives 202.
        if (quick_shot)
        {
            addScore = (int)(1.5f * row.Score);
            str = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_203), Global.IntToComaString(addScore));
        }
        else if (risk_shot)
        {
            addScore = row.Score * 2;
            str = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_204), Global.IntToComaString(addScore));
        }

        // The headshot bonus is 30% of Score, plus an artifact bonus computed from that same 30%.
        // With Score 100, quick plus headshot gives 150 + 30 + the artifact value.
        if (head_shot)
        {
            addScore += (int)( 0.3f * row.Score );
            // The headshot message replaces the quick or risk message and shows the total that now
            // includes the headshot bonus.
            addScore += (int)PlayerArtifact.GetValue( Type_Entity.None, Type_Artifact_SkillFactor.AddHeadshotScore, ( 0.3f * row.Score ) );
            if (quick_shot)
            {
                str = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_205), Global.IntToComaString(addScore));
            }
            else if (risk_shot)
            {
                str = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_206), Global.IntToComaString(addScore));
            }
        }

        // With a headshot alone, str stays empty, so no message is shown even though the bonus is
        // still added.
        if (str.Length > 0)
        {
            GameObject sceneG = GameObject.Find("SceneGame");

            if (null != sceneG)
            {
                SceneGame sg = sceneG.GetComponent<SceneGame>();
                if (null != sg)
                {
                    sg.SetTalk(str);
                }
            }
        }

        // With no flags set, addScore is 0. SetBaseScore still runs and reports the unchanged
        // total to OnScore.
        SetBaseScore(addScore);
        UpdateUI();
    }
    
    /****************************************
    *  인게임 골드 획득.
    ***************************************/
    public void GoldItemPlus(int ingameID)
    {
        // Uses the same lookup as ScoreItemPlus. Here the row's Get_Value is added to BaseGold.
        DBC_Attribute_IngameItem row = null;
        //행 찾기
        if ( false == DBCIngameItem.TryGetValue(ingameID, out row))
        {
            //dbc에서 이아이템의 row를 찾고
            row = DBC_Attribute_IngameItem.GetById(ingameID);
        }

        if ( null == row )
        {
            return;
        }

        int gold = row.Get_Value;
        SetBaseGold(gold);
        UpdateUI();//일단 UI 바로 갱신한다.
    }

    /// <summary>
    /// Tells GameClearManager about the rune first, then counts it in Run_Items.
    /// </summary>
    public void RunePlue(int item_type)
    {
        GameClearManager.Get.OnGetRune(item_type);

        // The first pickup of a type creates its entry at 1. Later pickups add 1 to the existing
        // SafeInt64.
        if ( false == Run_Items.ContainsKey( item_type ))
        {
            Run_Items[item_type] = new SafeInt64();
            Run_Items[item_type].Set(1);
        }
        else
        {
            SafeInt64 rCount = Run_Items[item_type];
            int run_value = (int)rCount.Get();
            rCount.Set(run_value + 1);
        }
    }

    /// <summary>
    /// Sets rather than adds, so the latest cleared stage's Clear_Score replaces any earlier one. A
    /// null stage is ignored.
    /// </summary>
    public void WaveClearScorePlus( DBC_Attribute_Stage stage )
    {
        if (null != stage)
        {
            WaveClearScore.Set(stage.Clear_Score);
        }
    }

    /// <summary>
    /// These getters read the SafeInt64 fields with no null guard, so they need Init or LoadResult
    /// to have run first.
    /// </summary>
    public int GetResultScore() { return ResultScore; }
    public int GetResultGold() { return ResultGold; }
    public int GetCurrentScore() { return (int)BaseScore.Get(); }
    public int GetCurrentGold() { return (int)BaseGold.Get(); }       // 골드
    public int GetClearStageScore() { return (int)WaveClearScore.Get(); }
    public bool IsGameTicket() { return UseItemGetTicket; }
    public int GetUseFlareCount() { return (int)FlareUseCount.Get(); }
    /// <summary>
    /// Keys picked up minus keys spent. Example: 5 picked up and 2 spent returns 3.
    /// </summary>
    public int GetKeyCount() { return (int)KeyCount.Get() - UseKey; }
    /// <summary>
    /// Unlike GetKeyCount, this returns 0 when KeyCount was never created.
    /// </summary>
    public int GetTotalKeyCount() { if (null != KeyCount) return (int)KeyCount.Get(); return 0; }
	public int GetEventItemCount() { if (null != EventItemCount) return (int)EventItemCount.Get(); return 0; }

    /// <summary>
    /// Returns 0 for a rune type never picked up.
    /// </summary>
    public int GetRunCount( int e) { return Run_Items.ContainsKey(e) == true ? (int)Run_Items[e].Get() : 0; }

    /// <summary>
    /// Does nothing when Global.GetSceneGame returns null, so score changes outside the game scene
    /// are still recorded.
    /// </summary>
    public void UpdateUI()
    {
        SceneGame gameInterface = Global.GetSceneGame();
        if (null != gameInterface)
        {
            gameInterface.UpdateCharacterPanel();
        }
    }

    /// <summary>
    /// Must run after play ends. It settles the totals, saves a snapshot, then sends the request.
    /// </summary>
    public void SendFinish(bool waveComplete)
    {
        Protocol.REQ_Finish finish = new Protocol.REQ_Finish();

        // Must come before PlayScore and PlayGold are read, so that ResultGold includes the
        // artifact bonus and WaveClearScore is already zeroed where needed.
        CalculateScore(waveComplete);

        finish.StageID = Global.PlayerInfo.CurrentStageID;
        finish.PlayCharacter = Global.PlayerInfo.CharInfoData.EquipCharacterID;

        // The server score is the base score plus the wave clear score. Example: 4000 base plus
        // 500 wave clear sends 4500, or 4000 on a failed run.
        finish.PlayScore = (int)BaseScore.Get() + (int)WaveClearScore.Get();
        Debug.Log( "finish.PlayScore==" + finish.PlayScore );

        int aa = Global.Result.GetCurrentScore();
        int bb = Global.Result.GetClearStageScore();
        Debug.Log("total Score==" + (aa + bb));

        finish.PlayGold = GetResultGold(); // 인게임에서 획득한 골드
        finish.UseCountItemFlare = GetUseFlareCount(); // 지원 횟수
        
        // With SpecialMng present, the run is sent and saved as complete, even though
        // CalculateScore has already zeroed the wave clear score using the value passed in.
        if(null!= GameStageManager.Get.SpecialMng )
        {
            waveComplete = true;
        }

        // Saving before the request is filled also sets PlayTime from GameStageManager, which is
        // the value assigned to finish.PlayTime below.
        SaveResult(waveComplete);

        finish.IsStageComplete = waveComplete;//스테이지 성공/실패


        // 인과응보(룬) -------------------

        finish.BlueRune = GetRunCount(17);
        // Each rune field gets the Run_Items count for one numeric item type, or 0 if that type
        // was not picked up.
        finish.RedRune = GetRunCount(15);
        finish.GreenRune = GetRunCount(16);
        finish.PurpleRune = GetRunCount(19);
        finish.GreyRune = GetRunCount(18);
        finish.GoldRune = GetRunCount(20);

        finish.UseItemTicket = UseItemGetTicket;
        finish.CallFriendID = CallFriendID;
        finish.KillCount = KillCount;
        finish.BossKillCount = BossKillCount;
        finish.PlayTime = PlayTime;
		finish.ThanksGivingCount = GetEventItemCount();
		
		NetSendManager.Get.Send_Finish (finish);
	}

    /// <summary>
    /// Writes every session value under the user's keys, then calls Save. LoadResult reads the same
    /// key names back.
    /// </summary>
    public void SaveResult( bool wave_success )
    {
        // Play time is captured here, not during play, so it reflects GameStageManager at save
        // time.
        PlayTime = (int)GameStageManager.Get.Play_Time;
        // This flag is what LoadResult checks before restoring anything.
        GameDataSerializeManager.SetBoolUserID( "SaveResult", true );
        GameDataSerializeManager.SetBoolUserID("Wave_Success", wave_success);
        GameDataSerializeManager.SetIntUserID("Stage", Global.PlayerInfo.CurrentStageID);
        GameDataSerializeManager.SetIntUserID("BaseScore", (int)BaseScore.Get());
        GameDataSerializeManager.SetIntUserID("WaveClearScore", (int)WaveClearScore.Get());
        GameDataSerializeManager.SetIntUserID("ResultScore", ResultScore);
        GameDataSerializeManager.SetIntUserID("BaseGold", (int)BaseGold.Get());
        GameDataSerializeManager.SetIntUserID("ResultGold", ResultGold);
        GameDataSerializeManager.SetIntUserID("FlareUseCount", (int)FlareUseCount.Get());
        GameDataSerializeManager.SetBoolUserID("UseItemGetTicket", UseItemGetTicket);
        GameDataSerializeManager.SetIntUserID("KeyCount", (int)KeyCount.Get());
        GameDataSerializeManager.SetStringUserID("CallFriendID", CallFriendID);
        GameDataSerializeManager.SetIntUserID("KillCount", KillCount);
        GameDataSerializeManager.SetIntUserID("BossKillCount", BossKillCount);
        GameDataSerializeManager.SetIntUserID("PlayTime", PlayTime);
		GameDataSerializeManager.SetIntUserID("EventItemCount", (int)EventItemCount.Get ());

		// A rune key is written only for rune types that were picked up. LoadResult reads missing
		// ones back as 0.
		int key = (int)EItemType.Rune_Blue;
        if ( Run_Items.ContainsKey( key ))
        {
            GameDataSerializeManager.SetIntUserID("Rune_Blue", (int)Run_Items[key].Get());
        }

        key = (int)EItemType.Rune_Red;
        if ( Run_Items.ContainsKey( key ))
        {
            GameDataSerializeManager.SetIntUserID("Rune_Red", (int)Run_Items[key].Get());
        }

        key = (int)EItemType.Rune_Green;
        if ( Run_Items.ContainsKey( key ))
        {
            GameDataSerializeManager.SetIntUserID("Rune_Green", (int)Run_Items[key].Get());
        }

        key = (int)EItemType.Rune_Purple;
        if ( Run_Items.ContainsKey( key ))
        {
            GameDataSerializeManager.SetIntUserID("Rune_Purple", (int)Run_Items[key].Get());
        }

        key = (int)EItemType.Rune_Grey;
        if ( Run_Items.ContainsKey( key ))
        {
            GameDataSerializeManager.SetIntUserID("Rune_Grey", (int)Run_Items[key].Get());
        }

        key = (int)EItemType.Rune_Gold;
        if ( Run_Items.ContainsKey( key ))
        {
            GameDataSerializeManager.SetIntUserID("Rune_Gold", (int)Run_Items[key].Get());
        }

        // Save is called once, after all keys are set.
        GameDataSerializeManager.Save();
    }

    /// <summary>
    /// Restores a snapshot written by SaveResult and sends it through SendFinish. It does nothing
    /// unless the SaveResult flag is set.
    /// </summary>
    public void LoadResult()
    {
        bool saved = GameDataSerializeManager.GetBoolUserID( "SaveResult", false );
        if ( false == saved )
            return;

        bool wave_success = GameDataSerializeManager.GetBoolUserID("Wave_Success", false);
        // The saved stage id is written back into Global.PlayerInfo, because SendFinish and
        // SaveResult read the stage from there.
        Global.PlayerInfo.CurrentStageID = GameDataSerializeManager.GetIntUserID("Stage", 0);
        if (null == BaseScore)
        {
            BaseScore = new SafeInt64();
        }
        BaseScore.Set( GameDataSerializeManager.GetIntUserID("BaseScore", 0));
        if (null == WaveClearScore)
        {
            WaveClearScore = new SafeInt64();
        }
        WaveClearScore.Set( GameDataSerializeManager.GetIntUserID("WaveClearScore", 0));
        ResultScore = GameDataSerializeManager.GetIntUserID("ResultScore", 0);
        if (null == BaseGold)
        {
            BaseGold = new SafeInt64();
        }
        BaseGold.Set(GameDataSerializeManager.GetIntUserID("BaseGold", 0));
        ResultGold = GameDataSerializeManager.GetIntUserID("ResultGold", 0);
        if (null == FlareUseCount)
        {
            FlareUseCount = new SafeInt64();
        }
        FlareUseCount.Set(GameDataSerializeManager.GetIntUserID("FlareUseCount", 0));
        UseItemGetTicket = GameDataSerializeManager.GetBoolUserID("UseItemGetTicket", false);
		if (null == EventItemCount)
		{
			EventItemCount = new SafeInt64();
		}
		EventItemCount.Set(GameDataSerializeManager.GetIntUserID("EventItemCount", 0));
        if (null == KeyCount)
        {
            KeyCount = new SafeInt64();
        }
        KeyCount.Set(GameDataSerializeManager.GetIntUserID("KeyCount", 0));
        CallFriendID = GameDataSerializeManager.GetStringUserID("CallFriendID", string.Empty);
        KillCount = GameDataSerializeManager.GetIntUserID("KillCount", 0);
        BossKillCount = GameDataSerializeManager.GetIntUserID("BossKillCount", 0);
        PlayTime = GameDataSerializeManager.GetIntUserID("PlayTime", 0);

        // Clearing first keeps the Add calls below from failing on duplicate keys. Each of the six
        // rune types gets an entry, 0 when it was not saved.
        Run_Items.Clear();
        int key = (int)EItemType.Rune_Blue;
        int value = GameDataSerializeManager.GetIntUserID("Rune_Blue", 0);
        SafeInt64 value2 = new SafeInt64();
        value2.Set( value );
        Run_Items.Add( key, value2 );

        key = (int)EItemType.Rune_Red;
        value = GameDataSerializeManager.GetIntUserID("Rune_Red", 0);
        SafeInt64 value3 = new SafeInt64();
        value3.Set( value );
        Run_Items.Add( key, value3 );

        key = (int)EItemType.Rune_Green;
        value = GameDataSerializeManager.GetIntUserID("Rune_Green", 0);
        SafeInt64 value4 = new SafeInt64();
        value4.Set( value );
        Run_Items.Add( key, value4 );

        key = (int)EItemType.Rune_Purple;
        value = GameDataSerializeManager.GetIntUserID("Rune_Purple", 0);
        SafeInt64 value5 = new SafeInt64();
        value5.Set( value );
        Run_Items.Add( key, value5 );

        key = (int)EItemType.Rune_Grey;
        value = GameDataSerializeManager.GetIntUserID("Rune_Grey", 0);
        SafeInt64 value6 = new SafeInt64();
        value6.Set( value );
        Run_Items.Add( key, value6 );

        key = (int)EItemType.Rune_Gold;
        value = GameDataSerializeManager.GetIntUserID("Rune_Gold", 0);
        SafeInt64 value7 = new SafeInt64();
        value7.Set( value );
        Run_Items.Add( key, value7 );

        // SendFinish recomputes ResultScore and ResultGold from the restored base values and calls
        // SaveResult again, so the loaded result values are replaced.
        SendFinish(wave_success);
    }

    /// <summary>
    /// Deletes the snapshot keys once they are no longer needed. Removing "SaveResult" is what
    /// makes a later LoadResult return straight away.
    /// </summary>
    public void ClearSaveResult()
    {
        GameDataSerializeManager.DeleteKeyUserID("SaveResult");
        GameDataSerializeManager.DeleteKeyUserID("Wave_Success");
        GameDataSerializeManager.DeleteKeyUserID("BaseScore");
        GameDataSerializeManager.DeleteKeyUserID("WaveClearScore");
        GameDataSerializeManager.DeleteKeyUserID("ResultScore");
        GameDataSerializeManager.DeleteKeyUserID("ResultGold");
        GameDataSerializeManager.DeleteKeyUserID("FlareUseCount");
        GameDataSerializeManager.DeleteKeyUserID("UseItemGetTicket");
        GameDataSerializeManager.DeleteKeyUserID("KeyCount");
        GameDataSerializeManager.DeleteKeyUserID("CallFriendID");
        GameDataSerializeManager.DeleteKeyUserID("KillCount");
        GameDataSerializeManager.DeleteKeyUserID("BossKillCount");
        GameDataSerializeManager.DeleteKeyUserID("PlayTime");
        GameDataSerializeManager.DeleteKeyUserID("Rune_Blue");
        GameDataSerializeManager.DeleteKeyUserID("Rune_Red");
        GameDataSerializeManager.DeleteKeyUserID("Rune_Green");
        GameDataSerializeManager.DeleteKeyUserID("Rune_Purple");
        GameDataSerializeManager.DeleteKeyUserID("Rune_Grey");
        GameDataSerializeManager.DeleteKeyUserID("Rune_Gold");
		GameDataSerializeManager.DeleteKeyUserID("EventItemCount");
    }
}
