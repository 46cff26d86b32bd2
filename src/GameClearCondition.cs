/*
 * Tracks one stage clear condition: its target, its current progress and, for timed and recovery
 * goals, per-frame timers. Counting methods raise progress and call Success once the target is
 * met. Success runs only once and asks GameClearManager to check missions unless the game has
 * ended. Each UI call looks up UGameClear under UIGameRoot afresh and does nothing if it is
 * absent.
 */
using UnityEngine;

// 스테이지 클리어 조건 하나 (ClearCondition01/02)
// Clear_Value = 목표 값 (시간 조건은 초), Clear_Condtion_Value = 현재 값
public class GameClearCondition
{
	public Type_ClearCondition eCondition { get; private set; }
	public int Clear_Value { get; private set; }
	public int Clear_Condtion_Value { get; private set; }
	public int Item_Value { get; private set; }
	public int Target_Monster { get; private set; }
	public bool IsSuccess { get; set; }
	public int LimintScore_SpawnCount { get; set; }

	// 시간 조건 남은 시간 (초)
	private float Remain_Time;
	private int Shown_Time;
	private bool bExpired;

	// 회복 조건: 매초 체력이 줄고 회복 아이템이 떨어진다
	public float Damage_Interval = 1f;
	public float Item_Interval = 5f;
	private float Damage_Time;
	private float Item_Time;

	public void Init(Type_ClearCondition e, int value, int item, int monster)
	{
		eCondition = e;
		Clear_Value = value;
		Item_Value = item;
		Target_Monster = monster;
		Clear_Condtion_Value = 0;
		LimintScore_SpawnCount = 0;
		IsSuccess = false;
		bExpired = false;
		Remain_Time = value;
		// Shown_Time starts equal to the target, so the first UI update comes when the rounded-up
		// time first drops.
		Shown_Time = value;
		Damage_Time = 0f;
		Item_Time = 0f;
	}

	UGameClear GetUI()
	{
		GameObject root = GameObject.Find("UIGameRoot");
		return null != root ? root.GetComponentInChildren<UGameClear>() : null;
	}

	public void InitUI()
	{
		UGameClear ui = GetUI();
		if (null != ui)
			ui.Init(eCondition);
	}

	public void UpdateUI(int v)
	{
		UGameClear ui = GetUI();
		if (null != ui)
			ui.UpdateClearValue(eCondition, v);
	}

	void Success()
	{
		if (IsSuccess)
			return;

		IsSuccess = true;
		UGameClear ui = GetUI();
		if (null != ui)
			ui.CompleteMission();
		if (!GameClearManager.Get.bGameEnd)
			GameClearManager.Get.CheckMission();
	}

	// 시간 조건: 시간이 다 되면 true (한번만)
	public bool UpdateTime()
	{
		if (eCondition != Type_ClearCondition.TimeLimit_Complete && eCondition != Type_ClearCondition.TimeLimit_Failed)
			return false;
		if (bExpired || GameClearManager.Get.bGameEnd)
			return false;

		Remain_Time -= Time.deltaTime;
		// For example, starting from 30 s, 29.5 s still rounds up to 30 and sends nothing; at 29.0
		// the UI gets 29, and the count ends at 0.
		int sec = Mathf.Max(0, Mathf.CeilToInt(Remain_Time));
		if (sec != Shown_Time)
		{
			Shown_Time = sec;
			UpdateUI(sec);
		}

		if (Remain_Time > 0f)
			return false;

		// 버티면 성공 / 시간 안에 못끝내면 실패
		bExpired = true;
		// Sets IsSuccess directly, not through Success, so no completion UI or mission check runs
		// here; the true return is the only signal.
		IsSuccess = eCondition == Type_ClearCondition.TimeLimit_Complete;
		return true;
	}

	public void IncreaseValue()
	{
		Clear_Condtion_Value++;
		UpdateUI(Clear_Condtion_Value);

		if (Clear_Condtion_Value >= Clear_Value)
			Success();
	}

	public void SetClearValue(int v)
	{
		Clear_Condtion_Value = v;
		UpdateUI(v);

		// Only ScoreLimit with a positive target can succeed here; other conditions just record
		// the value.
		if (eCondition == Type_ClearCondition.ScoreLimit && 0 < Clear_Value && v >= Clear_Value)
			Success();
	}

	public void IncreasePiece(Vector3 pos)
	{
		Clear_Condtion_Value++;

		UGameClear ui = GetUI();
		if (null != ui)
			ui.OnCollectItem(pos);

		if (Clear_Condtion_Value >= Clear_Value)
			Success();
	}

	public void DoDamage()
	{
		Damage_Time += Time.deltaTime;
		if (Damage_Time < Damage_Interval)
			return;
		// Resetting to zero drops any overshoot, so ticks are at least Damage_Interval apart.
		Damage_Time = 0f;

		PlayerActor player = Global.PlayerActor();
		if (null != player && !GameClearManager.Get.bGameEnd)
			player.OnNoHitEffectDamage(1);
	}

	public void SpawnItem()
	{
		Item_Time += Time.deltaTime;
		if (Item_Time < Item_Interval)
			return;
		Item_Time = 0f;

		// An Item_Value of 0 means no recovery item spawns.
		DBC_Attribute_IngameItem item = 0 != Item_Value ? DBC_Attribute_IngameItem.GetById(Item_Value) : null;
		RoomManager room = GameStageManager.Get.RoomMng;
		if (null == item || null == room || null == GamePoolManager.Get.GameItemPool || 0 == room.GetRoomCount())
			return;

		// Random.Range with ints excludes the upper bound, so with 3 rooms this picks 1, 2 or 3.
		Vector3 pos = room.GetRoadPosition(Random.Range(1, room.GetRoomCount() + 1));
		pos.y += 3f;
		Transform trans = GamePoolManager.Get.GameItemPool.Spawn(item.Prefab, pos, Quaternion.identity);
		if (null == trans)
			return;

		RecoveryItem recovery = trans.GetComponent<RecoveryItem>();
		if (null != recovery)
			recovery.Init(item);
	}

	// 클리어 조건용 수집 아이템 이펙트 정리
	public void OnDestroyEffect()
	{
		if (eCondition != Type_ClearCondition.ClearItem)
			return;

		UGameClear ui = GetUI();
		if (null != ui)
			ui.AllOffUI();
	}
}
