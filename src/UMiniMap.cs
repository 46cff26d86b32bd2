/*
 * Drives a room minimap. Init picks the layout for the room count, records the start, crossroad
 * and door positions, and scales camera travel to minimap distance. SpawnActor places a pooled
 * marker for a spawned game actor on a four-point path to its door. Update keeps an indicator in
 * step with the camera and recolors or pauses markers from their actor's state. DespawnActor and
 * GameOver return markers to the pool, and OnSlow/OnFast pass speed changes to every marker. Init
 * must run before spawning, because paths read the door list.
 */
using UnityEngine;
using System.Collections.Generic;

using Enums;

public class UMiniMap : MonoBehaviour {

    public List<GameObject> MiniMaps = new List<GameObject>();

    List<Vector3> Door_List = new List<Vector3>();
    List<UMiniMapActor> MiniMap_Actors = new List<UMiniMapActor>();

    Vector3 Start_Position;
    Vector3 CrossRoad_Position;
    GameObject Indicate;

    float ScreenRate;
   
	// Use this for initialization
	void Start () 
    {

	}

    /// <summary>
    /// All layouts start hidden; Init shows exactly one.
    /// </summary>
    void Awake()
    {
        foreach (GameObject minimap in MiniMaps)
            NGUITools.SetActive(minimap, false);
    }

	// Update is called once per frame
	void Update () {
        if (null != Indicate)
        {
            int room_count = 0;

            RoomManager room_mng = GameStageManager.Get.RoomMng;
            room_count = room_mng.GetRoomCount();

            MoveCamera move_cam = Camera.main.GetComponent<MoveCamera>();

            // The indicator only tracks the camera above five rooms, the same threshold Init uses
            // to show it. Its x is the first door plus camera travel times ScreenRate.
            if (null != move_cam && room_count > 5)
            {
                float move_distance = Camera.main.transform.position.x - move_cam.FirstPosition.x;
                Indicate.transform.position = new Vector3(Door_List[0].x + (move_distance * ScreenRate), Indicate.transform.position.y, Indicate.transform.position.z);
            }
        }
        

        if (MiniMap_Actors.Count > 0)
        {
            // Walks the markers backward. bSkipMove is cleared first each frame, so a pause lasts
            // only while the stun or stopped-animation condition holds.
            for(int Index = MiniMap_Actors.Count - 1; Index >= 0; --Index)
            {
                UMiniMapActor minimap_actor = MiniMap_Actors[Index];

                eState parnet_state = minimap_actor.parentActor.GetCurrentState();

                minimap_actor.bSkipMove = false;

                // Arrived markers turn yellow while the actor knocks and red when it appears;
                // other states keep the current color.
                if(minimap_actor.bArrive == true)
                {
                    if (parnet_state == eState.KNOCK)
                        minimap_actor.SetColor(Color.yellow);
                    else if (parnet_state == eState.APPEAR)
                        minimap_actor.SetColor(Color.red);
                }
                else // 미니맵 actor이동중
                {
                    if (parnet_state == eState.STUN)    // 이동 도중 스턴 걸림 이동 중지
                    {
                        minimap_actor.bSkipMove = true;
                        minimap_actor.OnStun();
                    }

                    if (minimap_actor.parentActor.bStopAni)
                        minimap_actor.bSkipMove = true;
                }
            }
        }
	}

    public void Init(int room_count)
    {
        Indicate = Global.FindChild(gameObject, "Indicate");
        if (room_count <= 5)        
            Indicate.SetActive(false);
        else
            Indicate.SetActive(true);


        GameObject obj;
        obj = Global.FindChild(gameObject, "Start");
        if (null != obj)
        {
            Start_Position = obj.transform.position;
        }

        obj = null;
        obj = Global.FindChild(gameObject, "CrossRoad");
        if (null != obj)
        {
            CrossRoad_Position = obj.transform.position;
        }

        foreach (GameObject minimap in MiniMaps)
            NGUITools.SetActive(minimap, false);

        // Layouts are indexed from three rooms, so room_count 3 picks MiniMaps[0] and 5 picks
        // MiniMaps[2]. A count below 3 or past the list end is out of range.
        GameObject cur = MiniMaps[room_count - 3];
        NGUITools.SetActive(cur, true);

        Door_List.Clear();
        // Doors are looked up as Door1..DoorN in the chosen layout. Missing ones are skipped, so
        // Door_List can be shorter than room_count.
        for (int i = 1; i <= room_count; ++i)
        {
            obj = null;
            string door_name = "Door" + i.ToString();
            obj = Global.FindChild(cur, door_name);
            if (null != obj)
            {
                Door_List.Add(obj.transform.position);
            }
        }

        CalcScreenRate();
    }

    /// <summary>
    /// Path order is start, crossroad, a point at crossroad height under the door's x, then the
    /// door. The door number is 1-based.
    /// </summary>
    List<Vector3> FindPath(int door)
    {
        List<Vector3> path = new List<Vector3>();
        path.Add(Start_Position);
        path.Add(CrossRoad_Position);
        Vector3 crossone = new Vector3(Door_List[door - 1].x, CrossRoad_Position.y, CrossRoad_Position.z);
        path.Add(crossone);
        path.Add(Door_List[door - 1]);

        return path;
    }

    public void SpawnActor(GameActor actor, bool bFast)
    {
        // During the Tuto_Vanhelsing tutorial, spawning sets game time to triple speed;
        // DespawnActor sets it back to 1.
        if (GameTutorialManager.Get.GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            Time.timeScale = 3f;
        }

        if(null != actor)
        {
            int open_door_num = actor.SpawnData.Open_Door_Num;
            List<Vector3> path = FindPath(open_door_num);
            Transform tr= GamePoolManager.Get.GameActorPool.Spawn("MiniMapActor");
            UMiniMapActor minimap_actor = tr.gameObject.GetComponent<UMiniMapActor>();
            if (null != minimap_actor)
            {
                minimap_actor.gameObject.transform.parent = gameObject.transform;
                minimap_actor.gameObject.transform.localScale = new Vector3(0.7f, 0.7f);
                minimap_actor.Init(actor, path, bFast);
                minimap_actor.SetColor(Color.white);
                MiniMap_Actors.Add(minimap_actor);
            }
        }
    }

    public void DespawnActor(GameActor actor)
    {
        if (GameTutorialManager.Get.GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            Time.timeScale = 1f;
        }

        // Only the first marker whose parentActor matches is returned to the pool and removed.
        UMiniMapActor minimap_actor = MiniMap_Actors.Find(d => d.parentActor == actor) as UMiniMapActor;
        if (null == minimap_actor)
            return;

        GamePoolManager.Get.GameActorPool.Despawn(minimap_actor.gameObject.transform);
        MiniMap_Actors.Remove(minimap_actor);

    }
    public void GameOver()
    {
        // Iterates backward so RemoveAt does not shift entries not yet visited.
        for (int Index = MiniMap_Actors.Count - 1; Index >= 0; --Index)
        {
            UMiniMapActor minimap_actor = MiniMap_Actors[Index];
            GamePoolManager.Get.GameActorPool.Despawn(minimap_actor.gameObject.transform);
            MiniMap_Actors.RemoveAt(Index);
        }
    }

    /// <summary>
    /// ScreenRate is the minimap door span over the camera travel span. For example, doors 2 units
    /// apart and a 20-unit camera range give 0.1, so 5 units of camera travel move the indicator
    /// 0.5. The room count here comes from RoomManager.
    /// </summary>
    void CalcScreenRate()
    {
        MoveCamera move_cam = Camera.main.gameObject.GetComponent<MoveCamera>();
        Vector3 first_pos = move_cam.FirstPosition;
        Vector3 last_pos = move_cam.LastPosition;
        float total_distance = (first_pos - last_pos).magnitude;
        RoomManager room_mng = GameStageManager.Get.RoomMng;
        int room_count = room_mng.GetRoomCount();

        float minimap_distance = (Door_List[0] - Door_List[room_count-1]).magnitude;
        ScreenRate = minimap_distance / total_distance;
    }

    public void OnSlow()
    {
        foreach (UMiniMapActor minimap_actor in MiniMap_Actors)
        {
            minimap_actor.OnSlow();
        }
    }

    public void OnFast()
    {
        foreach (UMiniMapActor minimap_actor in MiniMap_Actors)
        {
            minimap_actor.OnFast();
        }
    }

    /// <summary>
    /// Returns the first marker tied to the actor, or null.
    /// </summary>
    public UMiniMapActor GetActor(GameActor actor)
    {
        foreach (UMiniMapActor minimap_actor in MiniMap_Actors)
        {
            if (minimap_actor.parentActor == actor)
                return minimap_actor;
        }

        return null;
    }
}
