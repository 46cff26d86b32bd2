/*
 * Runs one combat wave. InitWave loads a stage table and a timed spawn list. Update then spawns
 * due entries every half second and counts fury and stun time. Once every entry has spawned and no
 * actor is active, it either starts a boss sequence or ends the stage two seconds later. The boss
 * sequence plays an alarm and spawns the boss three seconds later, with a step counter that allows
 * a second boss. A repeating firewall, scheduled by InitWave, marks pillar positions around the
 * player and strikes them two seconds later. EndStage and GameOver both set IsWaveEnd, which stops
 * further spawn checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameWaveManager : MonoBehaviour
{
	public DBC_Attribute_Stage AttributeStageInfo;
	
	public GameActorManager actorMng;
	float Wave_Start_Time;
	float ElaspaedTime;
	
	float pre_spawn_time;
	bool SpawnEnd;
	List<NPCSpawnData> Approach_List = new List<NPCSpawnData>();
	int SpawnCount;
	float SpawnElasped_Time;

	/// <summary>
	/// IDs of spawn entries picked in InitWave to drop a key; GetDropKey consumes them.
	/// </summary>
	List< int > Key_Drop_Index = new List<int>();
	
	bool IsStun;
	float Stun_Time;
	
	public int GetTotalSpawnCount()
	{
		return Approach_List.Count;
	}
	
	public bool IsSpawnSkip { get; set; }
	public bool IsFeature { get; set; }
	public bool IsWaveEnd { get; set; }
	
	/// <summary>
	/// Pauses the spawn clock for the given number of seconds; a new call overwrites any remaining
	/// stun time rather than adding to it.
	/// </summary>
	public void OnStun(float time)
	{
		IsStun = true;
		Stun_Time = time;
	}

	bool IsBossSpawn { get; set; }
	
	float elasped_fury_mode=0;

	void Start()
	{
		IsFeature = false;

	}
	
	public float cam_effect_speed = 100;
	public float cam_effect_hue_max = 18;
	public float cam_effect_hue_min = 0;
	public float cam_effect_value_min = -15;
	public float cam_effect_value_max = 12;
	
	bool cam_effect_hue_down = false;
	bool cam_effect_value_down = true;
	
	void Update()
	{
		// Every entry has spawned and the field is empty. Clear condition 5 calls for a boss; any
		// other value ends the stage. The IsBossSpawn and IsInvoking guards keep this from being
		// retriggered on every frame.
		if(SpawnEnd 
		   && actorMng != null 
		   && actorMng.IsActiveActor() == false)
		{
			if ( AttributeStageInfo.ClearCondition01 == 5 )
			{
				Debug.Log( "actorMng" );
				if( !IsBossSpawn )
					BossSpawnAlarm();
			}
			else
			{
				if( !IsInvoking("EndStage") )
					Invoke( "EndStage", 2.0f );
			}
			return;
		}
		
		if(null != actorMng && actorMng.bFuryMode == true )
		{
			elasped_fury_mode += Time.deltaTime;
			// Fury_Time is in milliseconds; for example, 5000 switches fury mode off after 5
			// seconds of accumulated frame time.
			if( elasped_fury_mode >= AttributeStageInfo.Fury_Time/1000.0f )
			{
				actorMng.OffFuryMode();
				GameStageManager.Get.OffFuryMode();
				elasped_fury_mode = 0;
			}
		}

		if(IsStun)
		{
			Stun_Time -= Time.deltaTime;
			if(Stun_Time <= 0)
			{
				IsStun = false;
			}
		}
		
		if( !IsFeature )
		{
			// The spawn clock advances only while no feature mode, skip, stun or boss-spawn state
			// is active, so these pause the schedule without dropping entries.
			if(!IsSpawnSkip && !IsStun && actorMng != null && actorMng.IsBossSpawnState() == false)
			{
				Debug.Log( "SpawnElasped_Time" + SpawnElasped_Time );
				SpawnElasped_Time += Time.deltaTime;
			}
		}
			
		if ( !IsWaveEnd ) 
		{
			if ( false == SpawnEnd ) {
		
				if ( null == actorMng ) {
					return;
				}
				
				ElaspaedTime += Time.deltaTime;
				// Spawn checks run at most once per half second; the time in between is covered by
				// the window that Spawn scans.
				if ( 0.5f < ElaspaedTime ) {
					ElaspaedTime = 0.0f;
					Spawn();
				}
			}
		}
	}

	int Firewall_Dmg;
	float Firewall_Interval;

	/// <summary>
	/// Removes one matching entry per call, so an ID listed twice can be claimed twice and returns
	/// false after that.
	/// </summary>
	public bool GetDropKey(int id)
	{
		if(Key_Drop_Index.Contains(id))
		{
			int finde_index = Key_Drop_Index.FindIndex(d => d == id);

			if(finde_index != -1)
			{
				Key_Drop_Index.RemoveAt(finde_index);
			}
			return true;
		}
		return false;
	}

	public void GameOver()
	{
		endCameEffect();
		IsWaveEnd = true;

		if ( null != actorMng ) {
			actorMng.GameOver();
		}
	}

	public void InitWave( DBC_Attribute_Stage table, List<NPCSpawnData> approach_list )
	{
		IsWaveEnd = false;

		AttributeStageInfo = table;
		
		Approach_List = approach_list;
		
		// Each call adds a fresh GameActorManager component to this object.
		actorMng = gameObject.AddComponent<GameActorManager>();
		actorMng.Init();
		
		Wave_Start_Time = Time.time;
		ElaspaedTime = 0.0f;

		IsBossSpawn = false;

		Key_Drop_Index.Clear();

		// Without a special manager, the key count is random between the table's min and max
		// looting counts, inclusive. With one, at most a single key drops, and only if the manager
		// allows it for this stage.
		if(null == GameStageManager.Get.SpecialMng)
		{
			int KeyAmount = UnityEngine.Random.Range(table.MinLootingCount, table.MaxLootingCount+1);
			List<NPCSpawnData> ran = new List<NPCSpawnData>(Approach_List);
			for(int i = 0; i < KeyAmount; i++)
			{
				// Integer Random.Range excludes the upper bound, so each pick is an index from 1
				// to Count-1. Removing the pick from the copy keeps one entry from being chosen
				// twice.
				int ran_num = UnityEngine.Random.Range(1, ran.Count);
				Key_Drop_Index.Add(ran[ran_num].ID);
				ran.RemoveAt(ran_num);
			}
		}
		else
		{
			if(GameStageManager.Get.SpecialMng.IsDropKey(table.ID))
			{
				int ran_num = UnityEngine.Random.Range(1, Approach_List.Count);
				Key_Drop_Index.Add(Approach_List[ran_num].ID);
			}
		}

		
		GameObject root = GameObject.Find("UIGameRoot");
		if(null != root)
		{
			UFlareButton buff_btn = root.GetComponentInChildren<UFlareButton>();
			if(null != buff_btn)
			{
				buff_btn.Init();
			}
		}
		
		pre_spawn_time = 0.0f;
		IsStun = false;
		Stun_Time = 0;
		SpawnElasped_Time = 0;
		IsSpawnSkip = false;
		Boss_Spawn_Step = 0;
		
		if(table.Firewall)
		{
			Firewall_Dmg = table.Firewall_Damage;
			Firewall_Interval = table.Firewall_Time/1000f;
			
			// Firewall_Time is in milliseconds; 3000 runs ReadyFirewall first after 3 seconds and
			// then every 3 seconds until EndStage cancels it.
			InvokeRepeating("ReadyFirewall", Firewall_Interval, Firewall_Interval);
		}
		else
		{
			Firewall_Dmg = 0;
			Firewall_Interval = 0.0f;
		}
	}
	
	void Spawn()
	{
		if ( null == actorMng ) {
			return;
		}

		// Spawn_Time is in milliseconds while the clocks are in seconds. With pre_spawn_time at
		// 1.0 and the clock at 1.5, entries timed 1000 to 1500 spawn, and the next window starts
		// at 1.5.
		List<NPCSpawnData> temp_spawn_list = Approach_List.FindAll( d=> d.Spawn_Time >= (pre_spawn_time*1000) && d.Spawn_Time <= (SpawnElasped_Time*1000));
		
		foreach(var d in temp_spawn_list)
		{
			actorMng.SpawActor(d);
			SpawnCount++;

			// Reaching the full list count stops spawning; Update then waits for the field to
			// empty.
			if(SpawnCount >= Approach_List.Count )
			{
				SpawnEnd = true;
			}
		}
		pre_spawn_time = SpawnElasped_Time;
	}
	
	int Boss_Spawn_Step = 0;
	GameObject Boss_Alarm_Sound_Obj;
	
	/// <summary>
	/// Step 0 allows the first boss, step 1 allows a second only when BossID02 is nonzero, and
	/// later steps refuse. Returns true once the alarm has started and BossSpawn is scheduled three
	/// seconds later, matching the three-second danger message.
	/// </summary>
	public bool BossSpawnAlarm()
	{
		if( Boss_Spawn_Step == 1 && AttributeStageInfo.BossID02 == 0 )
		{
			return false;
		}
		else if(Boss_Spawn_Step > 1)
		{
			return false;
		}
		
		IsBossSpawn = true;
		
		// The alarm loops and is kept here so that BossSpawn can stop it.
		Boss_Alarm_Sound_Obj = GameSoundManager.Get.Play("Rage_Alarm", true);
		
		GameObject scence_obj = GameObject.Find("SceneGame");
		
		if(null != scence_obj)
		{
			SceneGame cs = scence_obj.GetComponent<SceneGame>();
			
			if(null != cs )
			{
				cs.ViewDanagerMessage(3f);
			}
		}
		
		Invoke("BossSpawn", 3f);
		
		return true;
	}
	public void BossSpawn()
	{
		if(	Boss_Alarm_Sound_Obj != null &&
		   	Boss_Alarm_Sound_Obj.audio != null)
		{
			Boss_Alarm_Sound_Obj.audio.Stop();
			Boss_Alarm_Sound_Obj = null;
		}
		
		if ( null == actorMng ) {
			return;
		}
		
		// Step 0 uses BossID with WithBossID as its companion; step 1 uses the 02 IDs instead.
		int boss_index = AttributeStageInfo.BossID;
		
		if(Boss_Spawn_Step == 1)
			boss_index = AttributeStageInfo.BossID02;
		
		BossActor boss_actor = actorMng.SpawnBoss( boss_index, false );
		// If the main boss cannot be spawned, the stage ends at once.
		if ( null == boss_actor ) {
			EndStage();
			return;
		}
		
		GameObject root = GameObject.Find("UIGameRoot");
		if(null == root)	return;
		
		UMiniMap minimap = root.GetComponentInChildren<UMiniMap>();
		if(null != minimap)
		{
			minimap.gameObject.SetActive(false);
		}
		
		UGameClear _clear = root.GetComponentInChildren<UGameClear>();
		if(null != _clear)
		{
			_clear.AllOffUI();
		}
		
		boss_index = AttributeStageInfo.WithBossID;
		
		if(Boss_Spawn_Step == 1)
			boss_index = AttributeStageInfo.WithBossID02;
		
		BossActor with_boss_actor = actorMng.SpawnBoss( boss_index, true );
		
		// Every boss panel is disabled first, then bound as follows: BossUI for a lone boss, or
		// FirstBossUI for the main boss and SecondBossUI for the companion when there are two.
		UBossUI[] boss_ui = root.GetComponentsInChildren<UBossUI>();
		for(int i = 0 ; i < boss_ui.Length ; i++)
		{
			boss_ui[i].SetEnable(false);
			if(boss_ui[i].name == "BossUI" && with_boss_actor == null)
			{
				boss_actor.Boss_UI = boss_ui[i];
				boss_ui[i].ParentBoss = boss_actor;
				boss_ui[i].SetEnable(true);
				
			}
			else if(boss_ui[i].name == "FirstBossUI" && with_boss_actor != null)
			{
				
				boss_actor.Boss_UI = boss_ui[i];
				boss_ui[i].ParentBoss = boss_actor;
				boss_ui[i].SetEnable(true);
				
			}
			else if(boss_ui[i].name == "SecondBossUI")
			{
				if(with_boss_actor != null)
				{
					with_boss_actor.Boss_UI = boss_ui[i];
					boss_ui[i].ParentBoss = with_boss_actor;
					boss_ui[i].SetEnable(true);
				}
				else
				{
					boss_ui[i].SetEnable(false);
				}
			}
		}
		// Advancing the step makes the next BossSpawnAlarm consider the second boss.
		Boss_Spawn_Step++;
	}
	
	public void UpdateSpawnUI()
	{
		GameClearManager.Get.OnMonsterSpawn(Approach_List.Count);
	}
	
	public void EndStage()
	{
		IsWaveEnd = true;
		
		if ( null != actorMng ) 
		{
			actorMng.OffFuryMode();
			
			actorMng.GameOver();
			// Removes the component added by InitWave; the null field then makes Update and Spawn
			// skip all actor work.
			Destroy( actorMng );
			actorMng = null;
		}
		
		if ( IsInvoking( "ReadyFirewall" ) )
		{
			CancelInvoke( "ReadyFirewall" );
		}
		
		endCameEffect();
	}

	public void endCameEffect()
	{
	}
	
	
	List<Vector3> Firewall_Pos_List = new List<Vector3>();
	void ReadyFirewall()
	{
		Firewall_Pos_List.Clear();
		
		Vector3 player_pos = Global.PlayerActor().transform.position;
		
		// Integer halving centres the pillars on the player, 1.5 units apart. A count of 5 gives
		// offsets -3, -1.5, 0, 1.5 and 3; a count of 4 also gives five pillars.
		int half_count = AttributeStageInfo.Firewall_Count/2;
		
		Quaternion q = Quaternion.identity;
		q.eulerAngles = new Vector3(-90f, 0f, 0f);
		for(int i = -half_count ; i <= half_count ; i++)
		{
			Vector3 firepillar_pos = player_pos;
			firepillar_pos.x += i*1.5f;
			Firewall_Pos_List.Add(firepillar_pos);
			
			GameParticleManager.Get.Spawner(AttributeStageInfo.Firewall_ReadyEffect , firepillar_pos, q);
		}
		
		GameSoundManager.Get.Play("Player_Handicap_Firepillar", false);
		
		// Positions are fixed now, giving the player two seconds to move away before FireFirewall
		// strikes them.
		Invoke("FireFirewall", 2f);
	}
	
	void FireFirewall()
	{
		PlayerActor player_actor = Global.PlayerActor();
		Vector3 player_pos = player_actor.transform.position;
		
		foreach(Vector3 vec in Firewall_Pos_List)
		{
			Vector3 vec_check = vec;
			vec_check.y = 0f;
			// Only the x distance counts, and each pillar within Firewall_Radius deals damage on
			// its own. With radius 2, a player who stayed on the centre pillar is hit three times.
			float x = Mathf.Abs(player_pos.x - vec_check.x);
			
			GameParticleManager.Get.Spawner(AttributeStageInfo.Firewall_Effect , vec);
			
			if(!player_actor.MoveSkip &&	x <= AttributeStageInfo.Firewall_Radius)
			{
				player_actor.OnDamage( AttributeStageInfo.Firewall_Damage );
			}
		}
	}
}
