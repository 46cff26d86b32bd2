using UnityEngine;
using System.Collections.Generic;

// 맵(MapObject)의 방 정보.
// 방 i (1부터) = 자식 "Door{i}", 몬스터 등장 위치 = "Door{i}_Spawn", 플레이어 쪽 길 위치 = "Door{i}_Road",
// 울타리 = 이름에 "Fence" 가 들어간 자식. 없는 위치는 문 위치를 쓴다. 문마다 RoomActor 를 붙인다.
public class RoomManager : MonoBehaviour
{
	private GameObject Map;
	private List<GameObject> Room_List = new List<GameObject>();
	private List<GameObject> Spawn_List = new List<GameObject>();
	private List<GameObject> Road_List = new List<GameObject>();
	private List<GameObject> Fence_List = new List<GameObject>();

	/// <summary>
	/// Rebuilds every list from scratch. Rooms are numbered from 1 but stored from index 0; a
	/// door_count of 0 leaves all lists empty.
	/// </summary>
	public void Init(GameObject map, int door_count)
	{
		Map = map;
		Room_List.Clear();
		Spawn_List.Clear();
		Road_List.Clear();
		Fence_List.Clear();

		for (int i = 1; i <= door_count; ++i)
		{
			GameObject door = Global.GetChild(map, "Door" + i.ToString());
			GameObject spawn = Global.GetChild(map, "Door" + i.ToString() + "_Spawn");
			GameObject road = Global.GetChild(map, "Door" + i.ToString() + "_Road");

			// 문의 노크/열림/닫힘 상태 (RoomActor)
			if (null != door && null == door.GetComponent<RoomActor>())
				door.AddComponent<RoomActor>();

			// A missing door is still added as null, so list index i-1 always stays aligned with
			// room i.
			Room_List.Add(door);
			Spawn_List.Add(null != spawn ? spawn : door);
			// Road falls back to spawn, then to the door. All three can be null when the door
			// object is missing.
			Road_List.Add(null != road ? road : (null != spawn ? spawn : door));
		}

		Global.GetContailChild(map, "Fence", ref Fence_List);
	}

	public int GetRoomCount()
	{
		return Room_List.Count;
	}

	public GameObject GetRoomInfo(int index)
	{
		// Index is 1-based. Anything outside 1..count returns null.
		if (index < 1 || index > Room_List.Count)
			return null;
		return Room_List[index - 1];
	}

	public GameObject GetSpawnPosition(int index)
	{
		if (index < 1 || index > Spawn_List.Count)
			return null;
		return Spawn_List[index - 1];
	}

	public Vector3 GetRoadPosition(int index)
	{
		// Out of range or null falls back to the map position, or to the origin before Init has
		// run.
		if (index < 1 || index > Road_List.Count || null == Road_List[index - 1])
			return null != Map ? Map.transform.position : Vector3.zero;
		return Road_List[index - 1].transform.position;
	}

	public void EnableFence(bool enable)
	{
		foreach (GameObject fence in Fence_List)
			NGUITools.SetActive(fence, enable);
	}

	// 카메라 이동 범위 = 첫 방 ~ 마지막 방의 길, 이후 플레이어 이동을 따라간다 (bInit)
	public void InitCameraPosition()
	{
		MoveCamera cam = Camera.main.GetComponent<MoveCamera>();
		// Needs at least one room. With a single room, the first and last camera positions are the
		// same point.
		if (null == cam || 0 == GetRoomCount())
			return;

		cam.FirstPosition = GetRoadPosition(1);
		cam.LastPosition = GetRoadPosition(GetRoomCount());
		cam.InitializeCamera();
		cam.bInit = true;

		// 손으로 옮길 때 플레이어 이동 범위와 카메라 이동 범위의 비율 (UContinue.Contine 처럼)
		PlayerActor player = Global.PlayerActor();
		// Runs after the camera range is set, because the rate compares that range with the
		// player's range.
		if (null != player)
			player.CalcRate();
	}

	public void MoveCameraToDoor(int index)
	{
		MoveCamera cam = Camera.main.GetComponent<MoveCamera>();
		if (null == cam || null == GetRoomInfo(index))
			return;

		cam.SetPosition(GetRoadPosition(index));
	}
}
