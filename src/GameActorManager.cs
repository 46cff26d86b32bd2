/*
 * Tracks every regular NPC, rescue actor and boss in three lists. It spawns them from wave entries
 * through the pooled actor pool, and each frame returns finished ones to that pool while updating
 * the mini-map and the clear manager's despawn count. SpawActor can add a door-placed NPC, a
 * rescue child and a boss from one entry; a boss freezes everything else through OnSkipActor.
 * Actors spawned with SpawnPause go into a set, and the wave manager's IsSpawnSkip flag is cleared
 * when that set empties. The remaining methods are target queries and broadcasts (stun, stop,
 * slow, damage, fury) run over these lists.
 */
using UnityEngine;
using System.Collections.Generic;
using CTypes;
using Blueprint;

public class GameActorManager : MonoBehaviour
{
    /// <summary>
    /// Regular NPCs from SpawActor or InsertActor; Update despawns and removes each one whose IsEnd
    /// returns true.
    /// </summary>
    List<GameActor> Actor_List = new List<GameActor>();
    /// <summary>
    /// Actors created from a wave entry's HalloweenChild; Update only returns them to the pool,
    /// without touching the clear count or the mini-map.
    /// </summary>
    List<GameActor> RescueActor_List = new List<GameActor>();
    /// <summary>
    /// Bosses created through SpawnBoss, both wave bosses and ones requested directly by other
    /// code.
    /// </summary>
    public List<BossActor> Boss_Actors = new List<BossActor>();
    /// <summary>
    /// Found under UIGameRoot in Init; stays null when that object is missing, and most calls here
    /// check for null before using it.
    /// </summary>
    UMiniMap mini_map;
    /// <summary>
    /// Game objects of actors spawned with SpawnPause; IsSpawnSkip stays true until
    /// CheckSpawnSkipEnd has removed the last of them.
    /// </summary>
    List<GameObject> SpawnSkipActor = new List<GameObject>();

	// Use this for initialization
	void Start ()
    {
	    
	}

    /// <summary>
    /// Set by OnFuryMode; while true, SpawActor calls OnFast on each new NPC and the mini-map
    /// receives the flag when the NPC is added.
    /// </summary>
    public bool bFuryMode { get; set; }
    
    public bool bStun { get; set; }
    
    /// <summary>
    /// Boss most recently spawned by SpawActor; OffParent reads it when the delayed Invoke fires,
    /// so a second boss spawned within 8 seconds replaces the one whose gauge is re-shown.
    /// </summary>
    BossActor OFfParet;
    
    /// <summary>
    /// Remaining stun in seconds, set by OnStun and counted down in Update only while bStun is
    /// true.
    /// </summary>
    float Stun_Time;
	// Update is called once per frame
	void Update ()
    {
        // Walks backward so RemoveAt(i) only shifts entries that have already been visited.
        for (int i = Actor_List.Count - 1; i >= 0; i--)
        {
            if (Actor_List[i].IsEnd())
            {
				// Runs before DestroyActor and the pool despawn so the skip set still matches this
				// game object.
				CheckSpawnSkipEnd(Actor_List[i].gameObject);
				// Only actors carrying SpawnData add to the clear manager's despawn count.
				if(null != Actor_List[i].SpawnData )
					GameClearManager.Get.IncreaseDespawnCount();
				if(null != mini_map)
					mini_map.DespawnActor(Actor_List[i]);
				Actor_List[i].DestroyActor();
                GamePoolManager.Get.GameActorPool.Despawn(Actor_List[i].transform);
                // Removal comes last so index i still points at this actor for the calls above.
                Actor_List.RemoveAt(i);
            }
        }
        for (int i = RescueActor_List.Count - 1; i >= 0; i--)
        {
            if(RescueActor_List[i].IsEnd())
            {
                // Rescue actors skip DestroyActor, the clear count and the mini-map and only go
                // back to the pool.
                GamePoolManager.Get.GameActorPool.Despawn(RescueActor_List[i].transform);
                RescueActor_List.RemoveAt(i);
            }
        }
        if (Boss_Actors != null)
        {
            for (int i = Boss_Actors.Count - 1; i >= 0; i--)
            {
                if (Boss_Actors[i].IsEnd)
                {
                    // Only bosses flagged by SpawActor count toward clearing; SpawnBoss on its own
                    // leaves IsSpawInWave false.
                    if(Boss_Actors[i].IsSpawInWave)
						GameClearManager.Get.IncreaseDespawnCount();

					CheckSpawnSkipEnd(Boss_Actors[i].gameObject);
					Boss_Actors[i].DestroyActor();
                    GamePoolManager.Get.GameActorPool.Despawn(Boss_Actors[i].transform);
                    Boss_Actors.RemoveAt(i);
                }
            }
        }

        // Example: OnStun(1500) sets Stun_Time to 1.5, so bStun turns false on the first frame
        // where the summed deltaTime reaches 1.5 seconds.
        if (bStun)
        {
            Stun_Time -= Time.deltaTime;
            if (Stun_Time <= 0)
                bStun = false;
        }
    }

    /// <summary>
    /// Returns the manager's own list object, so callers that add or remove entries change what
    /// Update and the queries see.
    /// </summary>
    public List<GameActor> GetAllActors()
    {
        return Actor_List;
    }
    public List<GameActor> GetRescueActors()
    {
        return RescueActor_List;
    } 

	/// <summary>
	/// Only an actor that is in the skip set can change the flag; IsSpawnSkip is cleared only when
	/// its removal leaves the set empty.
	/// </summary>
	void CheckSpawnSkipEnd(GameObject actor)
	{
		if(SpawnSkipActor.Contains(actor))
		{
			SpawnSkipActor.Remove(actor);
		}
		else
		{
			return;
		}

		if(SpawnSkipActor.Count <= 0)
		{
			GameStageManager.Get.WaveMng.IsSpawnSkip = false;
		}
	}

	/// <summary>
	/// Each call sets IsSpawnSkip, so the flag stays on until every added object has ended.
	/// </summary>
	void AddSpanwSkipActor(GameObject actor)
	{
		SpawnSkipActor.Add(actor);
		GameStageManager.Get.WaveMng.IsSpawnSkip = true;
	}

    /// <summary>
    /// Connects the mini-map and resets the boss list, fury, stun and skip state; if UIGameRoot is
    /// missing it returns before any of these resets.
    /// </summary>
    public void Init()
    {
        GameObject find_object = GameObject.Find("UIGameRoot");
        if (null == find_object)
            return;

        mini_map = find_object.GetComponentInChildren<UMiniMap>();
        // The mini-map is sized by the current stage's door count.
        mini_map.Init(GameStageManager.Get.WaveMng.AttributeStageInfo.Door_Count);

        Boss_Actors.Clear();

        bFuryMode = false;
        bStun = false;
        Stun_Time = 0;

		SpawnSkipActor.Clear();
    }
    public void GameOver()
    {
        // For the Magic class the player actor is cast to PlayerZaha so its charms can be removed
        // before the actors end.
        if (Global.PlayerActor().Attribute.Class == (int)EntityClass.Magic)
            ((PlayerZaha)Global.PlayerActor()).RemoveAllCharm();

        // Regular and rescue actors are ended here but stay in their lists; bosses are not
        // touched.
        foreach (GameActor info in Actor_List)
        {
            info.DestroyActor();
            info.GameOver();
        }
        foreach (GameActor info in RescueActor_List)
        {
            info.DestroyActor();
            info.GameOver();
        }

        if (null != mini_map)
            mini_map.GameOver();
    }

    /// <summary>
    /// Only appends to the list; unlike SpawActor it sets no position, mini-map entry or SpawnData.
    /// </summary>
    public void InsertActor(GameActor actor)
    {
        Actor_List.Add(actor);
    }
    
    /// <summary>
    /// Handles one wave entry in order: a regular NPC at its door, then an optional rescue child,
    /// then an optional boss, then an optional tutorial state change. The ability and AI rows are
    /// combined into NPCData, and the NPC is only spawned when that data names a prefab.
    /// </summary>
    public void SpawActor(NPCSpawnData info)
    {
        DBC_Attribute_NPCAbility npc_ability = DBC_Attribute_NPCAbility.GetById(info.NPCAbility_ID);
        DBC_Attribute_NPCAI npc_ai = DBC_Attribute_NPCAI.GetById(info.NPCAI_ID);
        NPCData data = new NPCData(npc_ability, npc_ai, info);
        if (null == data)
            return;

        if(false == string.IsNullOrEmpty(data.prefab_Name))
        {
            Transform actor = GamePoolManager.Get.GameActorPool.Spawn(data.prefab_Name);
            if(null != actor)
            {
                GameActor instance_actor = actor.GetComponent<GameActor>();
                if(null != instance_actor)
                {
                    // The door comes from Door_Num and is copied into Open_Door_Num, which
                    // GetFrontActor and GetDoorActors filter on.
                    int selcet_door = 0;

                    instance_actor.SetAttributeNpc(data);
                  
                    selcet_door = info.Door_Num;
                    info.Open_Door_Num = selcet_door;
                    instance_actor.RoomIndex = selcet_door;
                    instance_actor.Stand_Type = info.Stand_Ani;
                    instance_actor.SpawnData = info;
                    instance_actor.Init();
                    // The NPC starts with its mesh renderers disabled.
                    instance_actor.SetMeshRenderEnable(false);
                    instance_actor.IsDropKey = GameStageManager.Get.WaveMng.GetDropKey(info.ID);

                    // Fury applies to NPCs spawned while it is on; NPCs already listed are not
                    // sped up by OnFuryMode.
                    if (bFuryMode)
                        instance_actor.OnFast();

                    // RoomManager must sit on the same GameObject. When the door has no spawn
                    // position, the room info object is used as the spawn point instead.
                    RoomManager room_mng = GetComponent<RoomManager>();
                    GameObject spawn_door = null;
                    spawn_door = room_mng.GetSpawnPosition(selcet_door);
                    if (null == spawn_door)                 
                        spawn_door = room_mng.GetRoomInfo(selcet_door);

                    // With no door object, the already initialised actor goes back to the pool
                    // unlisted, and the return also skips the rescue, boss and tutorial steps
                    // below.
                    if (null == spawn_door)
                    {
                        Debug.Log("Door Error-Not Exist Door: " + selcet_door);
                        GamePoolManager.Get.GameActorPool.Despawn(instance_actor.transform);
                        return;
                    }

                    // Example: a ground height of 3.2 places the actor at y 3.7; a result of
                    // exactly 0 is treated as no ground, and the door's own y is used.
                    float ground = Global.GetGround(spawn_door.transform.position);
                    if (ground != 0)
                    {
                        ground += 0.5f;
                    }
                    else
                        ground = spawn_door.transform.position.y;
                    
                    Vector3 pos =  spawn_door.transform.position;
                    pos.y = ground;
                    actor.transform.position = pos;
                    actor.transform.rotation = spawn_door.transform.rotation;

					if(info.SpawnPause)
					{
						AddSpanwSkipActor(instance_actor.gameObject);
					}

                    // The NPC is listed before its mini-map entry is created, so it is counted
                    // from this point on.
                    Actor_List.Add(instance_actor);
                    SpawnMiniMapActor(instance_actor);

                    instance_actor.Weithertips = info.Weithertips;
                    instance_actor.Tips = info.Tips;
                }
            }
        }

        // The rescue child uses only an ability row with no AI row, is visible at once, and is
        // neither moved to a door nor added to the mini-map.
        if(info.HalloweenChild != 0)
        {
            DBC_Attribute_NPCAbility child_npc_ability = DBC_Attribute_NPCAbility.GetById(info.HalloweenChild);
            NPCData child_data = new NPCData(child_npc_ability, null, info);
            if (null == data)
                return;

            Transform actor = GamePoolManager.Get.GameActorPool.Spawn(child_data.prefab_Name);
            if (null != actor)
            {
                GameActor instance_actor = actor.GetComponent<GameActor>();
                if (null != instance_actor)
                {
                    instance_actor.SetAttributeNpc(child_data);
                    instance_actor.SetMeshRenderEnable(true);
                    instance_actor.Init();

                    RescueActor_List.Add(instance_actor);
                }
            }
        }

        if (info.BossID != 0)
        {
            BossActor boss = SpawnBoss(info.BossID);
            OFfParet = boss;
            if(null != boss)
            {
                boss.IsSpawInWave = true;

                // The boss gauge comes from the item pool and is parented under the boss's
                // GaugePos child, which stays hidden until OffParent runs 8 seconds later.
                Transform gauge = GamePoolManager.Get.GameItemPool.Spawn("BossGauge");
                if(null != gauge )
                {
                    GameObject gauge_parent = Global.GetChild(boss.gameObject, "GaugePos");
                    if (null != gauge_parent)
                    {
                        gauge.position = gauge_parent.transform.position;
                        gauge.parent = gauge_parent.transform;
                        NGUITools.SetActive(gauge_parent, false);
                        Invoke("OffParent", 8.0f);
                    }

                    UBossUI boss_gaage = gauge.GetComponent<UBossUI>();
                    if (null != boss_gaage)
                    {
                        boss_gaage.ParentBoss = boss;
                        boss_gaage.SetEnable(true);
                        boss.Boss_UI = boss_gaage;
                    }
                }
                SceneGame scene_game = Global.GetSceneGame();
                if (null != scene_game)
                    scene_game.ViewIntrusionMessage(3.0f);

				if(info.SpawnPause)
				{
					AddSpanwSkipActor(boss.gameObject);
				}

                // Freezes every other actor and makes the player immortal while the new boss is
                // passed as the exception.
                OnSkipActor(true, boss);
            }
        }

        if(info.Tutorial_Type != (int)Type_Tutorial.None)
        {
            GameTutorialManager.Get.ChangeState((Type_Tutorial)info.Tutorial_Type);
        }
    }
    public void OffParent()
    {
        GameObject gauge_parent = Global.GetChild(OFfParet.gameObject, "GaugePos");
        NGUITools.SetActive(gauge_parent, true);
    }
    /// <summary>
    /// Returns null when the boss row, pooled prefab or BossActor component is missing; in the last
    /// case the transform is first returned to the pool. Bosses made here start with IsSpawInWave
    /// false and are added to Boss_Actors.
    /// </summary>
    public BossActor SpawnBoss(int boss_id, bool second = false)
    {
        DBC_Attribute_Boss boss_attribute = DBC_Attribute_Boss.GetById(boss_id);
        if (null == boss_attribute)
            return null;

        Transform boss = GamePoolManager.Get.GameActorPool.Spawn(boss_attribute.prefab_Name);
        if (null == boss)
        {
            return null;
        }

        BossActor actor = boss.GetComponent<BossActor>();
        if (null == actor)
        {
            GamePoolManager.Get.GameActorPool.Despawn(boss);
            return null;
        }

        actor.IsSpawInWave = false;
        actor.Attribute_Boss = boss_attribute;
        actor.IsSecondBoss = second;
        actor.Init();

        Boss_Actors.Add(actor);

        return actor;
    }

    /// <summary>
    /// True as soon as any boss is in the SPAWN state.
    /// </summary>
    public bool IsBossSpawnState()
    {       
        foreach (BossActor actor in Boss_Actors)
        {
            if (actor.GetCurrentState() == eState.SPAWN)
                return true;
        }
        return false;
    }

    /// <summary>
    /// An empty boss list returns false, so "all dead" needs at least one boss. Example: HP values
    /// 0 and 0 give true; 0 and 5 give false.
    /// </summary>
    public bool IsAllBossDeath()
    {
        if (Boss_Actors == null)
            return false;

        if (Boss_Actors.Count == 0)
            return false;

        foreach (BossActor actor in Boss_Actors)
        {
            if (actor.CurrentHP > 0)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Sets bSkipFSM on all three lists, pauses or resumes boss animators, toggles player
    /// immortality and the pet's SkipUpdate. except_boss keeps running and its animator speed is
    /// left unchanged.
    /// </summary>
    public void OnSkipActor(bool skip, BossActor except_boss)
    {
        foreach (GameActor actor in Actor_List)
        {
            actor.bSkipFSM = skip;
        }
        foreach (GameActor actor in RescueActor_List)
        {
            actor.bSkipFSM = skip;
        }
        foreach (BossActor boss in Boss_Actors)
        {
            if (except_boss == boss)
                continue;

            boss.bSkipFSM = skip;
            if (null != boss.Anim)
            {
                // An animator speed of 0 holds the boss pose while its FSM is skipped; 1 restores
                // normal playback.
                if (skip)
                    boss.Anim.speed = 0f;
                else
                    boss.Anim.speed = 1f;
            }
        }

        Global.PlayerActor().imortal = skip;
        // Skipping gives the player 10 seconds of ImortalTime; resuming sets it back to 0.
        if (skip)
            Global.PlayerActor().ImortalTime = 10.0f;
        else
            Global.PlayerActor().ImortalTime = 0f;

        if(null != GameStageManager.Get.Pet_Actor)
        {
            GameStageManager.Get.Pet_Actor.SkipUpdate = skip;
        }
    }

    /// <summary>
    /// Rescue actors are not counted when deciding whether any actor is active.
    /// </summary>
    public bool IsActiveActor()
    {
        if (Actor_List.Count > 0 || Boss_Actors.Count > 0)
            return true;

        return false;
    }

    /// <summary>
    /// True only when exactly one regular actor is listed.
    /// </summary>
    public bool IsLastActor()
    {
        Debug.Log("Group Count: " + Actor_List.Count);
        if (Actor_List.Count == 1)
            return true;

        return false;
    }

    void SpawnMiniMapActor(GameActor actor)
    {
        if(null != mini_map)
            mini_map.SpawnActor(actor, bFuryMode);
    }

    /// <summary>
    /// mini_map is used without a null check here, so Init must already have found it.
    /// </summary>
    public void DeleteMinimapActor(GameActor actor)
    {
        mini_map.DespawnActor(actor);
    }

    /// <summary>
    /// True when another living actor in the same nonzero room is in the KNOCK state; an actor in
    /// room 0 or without SpawnData always gives false.
    /// </summary>
    public bool IsOtherActor(GameActor actor)
    {
        if (actor.RoomIndex == 0)
            return false;

        if (actor.SpawnData == null)
            return false;

        foreach (GameActor group_actor in Actor_List)
        {
            if (actor == group_actor)
                continue;

            if (group_actor.RoomIndex == 0)
                continue;

            if (actor.RoomIndex == group_actor.RoomIndex)
            {
                if (group_actor.CurrentHP > 0)
                {
                    if (group_actor.GetCurrentState() == eState.KNOCK)
                        return true;
                }
            }
        }

        return false;
    }
    
    public List<GameActor> GetRescueActorInScreen()
    {
        List<GameActor> rescueActors = new List<GameActor>();
        rescueActors.Clear();
        foreach (GameActor actor in RescueActor_List)
        {
            // The camera-local z is needed because WorldToScreenPoint also maps points behind the
            // camera onto the screen; z > 0 keeps only actors in front.
            Vector3 screenPos = Camera.main.transform.InverseTransformPoint(actor.transform.position);
            Vector3 viewPos = Camera.main.WorldToScreenPoint(actor.transform.position);
            if (viewPos.x > 0 && viewPos.x < Screen.width
                && viewPos.y > 0 && viewPos.y < Screen.height
                && screenPos.z > 0)
            {
                rescueActors.Add(actor);
            }
        }
        return rescueActors;
    }
    /// <summary>
    /// Nearest rescue actor in the STAND state; any actor 100000 or more units away is never
    /// chosen, and the result is null if none qualifies.
    /// </summary>
    public GameActor GetCloseRescueActor(Vector3 pos)
    {
        float close = 100000;
        GameActor close_Actor = null;

        foreach (GameActor actor in RescueActor_List)
        {
            if (actor.GetCurrentState() == eState.STAND)
            {
                float dis_result = Mathf.Abs(Vector3.Distance(actor.transform.position, pos));
                if (dis_result < close)
                {
                    close_Actor = actor;
                    close = dis_result;
                }
            }
        }

        return close_Actor;
    }
    /// <summary>
    /// Returns the first matching actor in list order, not the nearest; door 0 returns null. The
    /// predicate reads SpawnData on every listed actor.
    /// </summary>
    public GameActor GetFrontActor(int door)
    {
        if (door == 0)
            return null;

        List<GameActor> front_actor = Actor_List.FindAll(delegate(GameActor d)
        {
            return d.SpawnData.Open_Door_Num == door;
        });

        if(front_actor.Count > 0)
            return front_actor[0];

        return null;
    }
    
    /// <summary>
    /// Skips actors that have ended, are not rendered, have no HP, are not IsTransparentAttack, or
    /// are e_actor. Anything 10000 or more units away is ignored.
    /// </summary>
    public GameActor GetCloseActor(Vector3 pos, GameObject e_actor)
    {
        GameActor close_Actor = null;
        float close = 10000;
        

        foreach (GameActor actor in Actor_List)
        {
            if (actor.IsEnd() || actor.IsRender() == false || actor.CurrentHP <= 0)
                continue;

            if (actor.IsTransparentAttack == false)
                continue;
            
            if (e_actor != null && actor.gameObject == e_actor)
                continue;

            float dis_result =  Vector3.Distance(actor.transform.position, pos);
            if (dis_result < close)
            {
                close_Actor = actor;
                close = dis_result;
            }
        }

        return close_Actor;
    }
    /// <summary>
    /// Applies fewer filters than GetCloseActor (no IsEnd or IsTransparentAttack check). When no
    /// regular actor qualifies, it falls back to the nearest standing rescue actor.
    /// </summary>
    public GameObject GetCloseTargetActor(Vector3 pos, GameObject e_target)
    {
        GameActor close_Actor = null;
        float close = 10000;

        foreach (GameActor actor in Actor_List)
        {
            if (e_target != null && actor.gameObject == e_target)
                continue;

            if (actor.IsRender() == false || actor.CurrentHP <= 0)
                continue;
            
            float dis_result = Vector3.Distance(actor.transform.position, pos);
            if (dis_result < close)
            {
                close_Actor = actor;
                close = dis_result;
            }
        }
        if (close_Actor == null)
        {
            GameActor actor = GetCloseRescueActor(pos);
            if (actor != null)
                return actor.gameObject;
            return null;
        }
        return close_Actor.gameObject;
    }
    /// <summary>
    /// Door 0 gives null, while a door with no actors gives an empty list.
    /// </summary>
    public List<GameActor> GetDoorActors(int door)
    {
        if (door == 0)
            return null;

        List<GameActor> door_actor = Actor_List.FindAll(delegate(GameActor d)
        {
            return d.SpawnData.Open_Door_Num == door;
        });

        return door_actor;
    }

    /// <summary>
    /// time is in milliseconds and reaches regular actors and bosses but not rescue actors.
    /// Example: 2000 gives a Stun_Time of 2.0 seconds, which also goes to the wave manager.
    /// </summary>
    public void OnStun(int time)
    {
        foreach(GameActor actor in Actor_List)
        {
                actor.OnStun(time);
        }

        if (Boss_Actors != null)
        {
            foreach (BossActor actor in Boss_Actors)
            {
                actor.OnStun(time);
            }
        }

        bStun = true;
        Stun_Time = (float)time / 1000.0f;

        GameStageManager.Get.WaveMng.OnStun(Stun_Time);
	}

    /// <summary>
    /// Range is checked on the x axis only. Example: pos.x 5 and radius 2 take actors with x from 3
    /// to 7. Rescue actors in range are included without the IsTransparentAttack check.
    /// </summary>
    public List<GameObject> GetFrontActor(Vector3 pos, float radius)
    {
        List<GameObject> result = new List<GameObject>();
        result.Clear();

        foreach(GameActor actor in Actor_List)
        {
            if (Mathf.Abs(pos.x - actor.transform.position.x) <= radius)
            {
                if (actor.IsEnd() == false && actor.IsRender() && actor.CurrentHP > 0)
                    if(actor.IsTransparentAttack)
                        result.Add(actor.gameObject);
            }
        }

        foreach (BossActor boss in Boss_Actors)
        {
            if (boss != null)
            {
                if (Mathf.Abs(pos.x - boss.transform.position.x) <= radius)
                {
                    if (boss.IsRender() && boss.CurrentHP > 0 && boss.IsTransparentAttack)
                        result.Add(boss.gameObject);
                }
                
                // Clones are tested on their own positions even when their parent boss is out of
                // range.
                List<BossActor> clone_infos = boss.GetBossClone();
                foreach (BossActor clone_boss in clone_infos)
                {
                    if (Mathf.Abs(pos.x - clone_boss.transform.position.x) <= radius)
                    {
                        if (clone_boss.IsRender() && clone_boss.CurrentHP > 0 && clone_boss.IsTransparentAttack)
                            result.Add(clone_boss.gameObject);
                    }
                }

                
            }
        }

        foreach (GameActor actor in RescueActor_List)
        {
            if (Mathf.Abs(pos.x - actor.transform.position.x) <= radius)
            {
                if (actor.IsEnd() == false && actor.IsRender() && actor.CurrentHP > 0)
                    result.Add(actor.gameObject);
            }
        }
        
        return result;
    }

    /// <summary>
    /// Returns the first rescue actor in range in list order, not the nearest; regular actors and
    /// bosses are not considered.
    /// </summary>
    public GameObject GetFrontAirActors(Vector3 pos, float radius)
    {
        foreach (GameActor actor in RescueActor_List)
        {
            if (Mathf.Abs(pos.x - actor.transform.position.x) <= radius)
            {
                if (actor.IsEnd() == false && actor.IsRender() && actor.CurrentHP > 0)
                    return actor.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// bViewActor only filters regular actors; bosses are damaged whether rendered or not. Each hit
    /// is applied at the target's own position.
    /// </summary>
    public void OnAllActorDamage(float dmage, bool bViewActor = true)
    {
        foreach (GameActor actor in Actor_List)
        {
            if (bViewActor && actor.IsRender() == false)
                continue;
            if (actor.CurrentHP <= 0 || actor.IsEnd())
                continue;
            actor.OnDamage(dmage, actor.transform.position, false);
        }

        foreach (BossActor actor in Boss_Actors)
        {
            if(actor.CurrentHP <= 0 || actor.IsEnd )
                      continue;
            actor.OnDamage(dmage, actor.transform.position, false);
        }
    }

    /// <summary>
    /// Slows regular actors only, then calls the mini-map without a null check.
    /// </summary>
    public void OnSlow(int time)
    {
        foreach (GameActor actor in Actor_List)
        {
            actor.OnSlow(time, true);
        }

        mini_map.OnSlow();
    }

    /// <summary>
    /// Stops every living actor in all three lists for the given time.
    /// </summary>
    public void OnStop(int time)
    {
        foreach (GameActor actor in Actor_List)
        {
            if (actor.CurrentHP > 0)
                actor.OnStop(time);
        }

        foreach (GameActor actor in RescueActor_List)
        {
            if (actor.CurrentHP > 0)
                actor.OnStop(time);
        }
        
        foreach(BossActor actor in Boss_Actors)
        {
            if (actor.CurrentHP > 0)
                actor.OnStop(time);
        }
        
    }

    /// <summary>
    /// Runs once until OffFuryMode clears the flag. The alarm and danger message play at once,
    /// while the faster music is applied 1 second later through the FastBGM Invoke.
    /// </summary>
    public void OnFuryMode()
    {
        if (bFuryMode)
            return;

        Invoke("FastBGM", 1.0f);
        GameSoundManager.Get.Play("Rage_Alarm");

        bFuryMode = true;

        GameObject ui_unit = GameObject.Find("SceneGame");

        if(null != ui_unit)
        {
            SceneGame unit = ui_unit.GetComponent<SceneGame>();
            if(null != unit)
            {
                unit.ViewDanagerMessage(2.0f);
            }
        }
    }

    /// <summary>
    /// Only clears the flag; NPCs already sped up and the music set by FastBGM are left as they
    /// are.
    /// </summary>
    public void OffFuryMode()
    {
        bFuryMode = false;
    }

    void FastBGM()
    {
        GameStageManager.Get.SetFuryMode();
    }

    /// <summary>
    /// Like OnSlow, this relies on Init having set mini_map.
    /// </summary>
    public void OnFastMinmapActor()
    {
        mini_map.OnFast();
    }

}
