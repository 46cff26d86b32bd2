/*
 * Per-state behaviour for ordinary actors and bombs, each class reacting to timers set from a
 * millisecond argument. A normal monster runs Spawn → Knock → Appear → Move → Attack, drives its
 * room's door through the shared GetDoor helper, and waits while the room is busy. Stun and
 * Temptation hold the actor and then return it to its previous state. Bombs walk toward the road,
 * are knocked back when hit, and damage nearby targets when they explode. Death drops items, hides
 * the actor and marks it ended.
 */
using UnityEngine;

// 문 앞까지 접근중 (보이지 않음)
public class StateSpawn : FSMState<GameActor>
{
	public override void Enter(GameActor entity, int arg)
	{
		NextStateTime = arg / 1000f;
		NextStateDeltaTime = 0f;

		// The actor is invisible while it walks up behind the door.
		entity.SetMeshRenderEnable(false);
	}

	public override void Update(GameActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		// Actors without spawn data skip knocking and appear immediately.
		if (null == entity.SpawnData)
		{
			entity.ChangeState(eState.APPEAR, 0);
			return;
		}

		// 같은 방에서 다른 몬스터가 노크중이면 대기
		GameWaveManager wave = GameStageManager.Get.WaveMng;
		if (null != wave && null != wave.actorMng && wave.actorMng.IsOtherActor(entity))
		{
			// The actor stays in Spawn with its wait cleared, so it does not knock while the
			// wave's actor manager reports another actor for it.
			NextStateTime = 0f;
			return;
		}

		entity.ChangeState(eState.KNOCK, entity.SpawnData.Knock_Time);
	}
}

// 문 노크
public class StateKnock : FSMState<GameActor>
{
	public override void Enter(GameActor entity, int arg)
	{
		NextStateTime = arg / 1000f;
		NextStateDeltaTime = 0f;

		entity.ChangeAni(eMecanimState.Knock);

		GameActor door = StateAppear.GetDoor(entity);
		// The door receives the same knock duration, so the door and the monster knock for the
		// same time.
		if (null != door)
			door.ChangeState(eState.KNOCK, arg);
	}

	public override void Update(GameActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		entity.ChangeState(eState.APPEAR, 0);
	}
}

// 문을 열고 등장
public class StateAppear : FSMState<GameActor>
{
	/// <summary>
	/// Shared by Knock and Appear. A RoomIndex of 0 or a missing room manager means the actor has
	/// no door, and null is returned.
	/// </summary>
	public static GameActor GetDoor(GameActor entity)
	{
		RoomManager room = GameStageManager.Get.RoomMng;
		if (null == room || 0 == entity.RoomIndex)
			return null;

		GameObject obj = room.GetRoomInfo(entity.RoomIndex);
		return null != obj ? obj.GetComponent<RoomActor>() : null;
	}

	public override void Enter(GameActor entity, int arg)
	{
		// Without an argument the door-opening pause lasts 0.5 seconds before the monster starts
		// walking.
		NextStateTime = 0 != arg ? arg / 1000f : 0.5f;
		NextStateDeltaTime = 0f;

		GameActor door = GetDoor(entity);
		if (null != door)
			door.ChangeState(eState.OPEN, 0);

		entity.SetMeshRenderEnable(true);
		// Appear_Time is stamped with Time.time here, when the actor first becomes visible.
		entity.Appear_Time = Time.time;
		entity.ChangeAni(eMecanimState.Stand);
	}

	public override void Update(GameActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		entity.ChangeState(eState.MOVE, 0);
	}
}

// 제자리 대기
public class StateStay : FSMState<GameActor>
{
	public override void Enter(GameActor entity, int arg)
	{
		// The wait defaults to 1 second when no argument is given.
		NextStateTime = 0 != arg ? arg / 1000f : 1f;
		NextStateDeltaTime = 0f;

		entity.ChangeAni(eMecanimState.Stand);
	}

	public override void Update(GameActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		entity.ChangeState(eState.MOVE, 0);
	}
}

// 유혹당해 멈춤, 끝나면 이전 상태로
public class StateTemptation : FSMState<GameActor>
{
	public override void Enter(GameActor entity, int arg)
	{
		NextStateTime = arg / 1000f;
		NextStateDeltaTime = 0f;

		entity.ChangeAni(eMecanimState.Stand);
	}

	public override void Update(GameActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		// The actor returns to whatever state it was in before being tempted, instead of always
		// going to Move.
		entity.RevertPreState();
	}
}

// 아무것도 안함
public class StateNothing : FSMState<GameActor>
{
	public override void Enter(GameActor entity, int arg)
	{
		NextStateTime = 0f;
		NextStateDeltaTime = 0f;
	}

	public override void Update(GameActor entity)
	{
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
	}
}

// 폭탄: 플레이어 쪽으로 이동, 도착하면 폭발
public class StateBombMove : FSMState<GameActor>
{
	/// <summary>
	/// No timer is set: the bomb leaves this state only by reaching its end position.
	/// </summary>
	public override void Enter(GameActor entity, int arg)
	{
		entity.ChangeAni(eMecanimState.Move);
	}

	public override void Update(GameActor entity)
	{
		float end_z = entity.transform.position.z;
		RoomManager room = GameStageManager.Get.RoomMng;
		if (null != room)
			end_z = room.GetRoadPosition(Mathf.Max(1, entity.RoomIndex)).z;

		Vector3 pos = entity.transform.position;
		// Mathf.Max clamps the step so the bomb never moves past end_z toward the player.
		pos.z = Mathf.Max(end_z, pos.z - entity.Move_Speed * Time.deltaTime);
		entity.transform.position = pos;

		if (pos.z <= end_z)
			UpdateState(entity);
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		entity.ChangeState(eState.DISAPPEAR, 0);
	}
}

// 폭탄 피격: 뒤로 밀려남
public class StateBombHit : FSMState<GameActor>
{
	public override void Enter(GameActor entity, int arg)
	{
		NextStateTime = 0 != arg ? arg / 1000f : 0.3f;
		NextStateDeltaTime = 0f;

		entity.ChangeAni(eMecanimState.Hit);
	}

	public override void Update(GameActor entity)
	{
		// Knock-back runs along +z at twice the walk speed. With Move_Speed 2 over the default 0.3
		// s, that is about 4 × 0.3 = 1.2 units.
		entity.transform.position += new Vector3(0, 0, 1) * entity.Move_Speed * 2f * Time.deltaTime;

		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		entity.ChangeState(eState.MOVE, 0);
	}
}

// 폭탄 폭발: 반경 안의 플레이어와 보스에게 데미지
public class StateExplosion : FSMState<GameActor>
{
	public override void Enter(GameActor entity, int arg)
	{
		NextStateTime = 0.5f;
		NextStateDeltaTime = 0f;

		NPCData attr = entity.GetAttributeNpc();
		BossBombActor bomb = entity as BossBombActor;
		// Actors that are not BossBombActor get radius 0, so they hurt the player only at exactly
		// the same x and a boss only at the same position.
		float radius = null != bomb ? bomb.Bomb_Radius : 0f;
		Vector3 pos = entity.transform.position;

		if (null != attr)
		{
			GameParticleManager.Get.Spawner(attr.Death_Effect, pos);
			GameSoundManager.Get.Play(attr.Death_Sound, false);

			PlayerActor player = Global.PlayerActor();
			// The player check compares x only, while bosses below use full 3D distance.
			if (null != player && Mathf.Abs(player.transform.position.x - pos.x) <= radius)
				player.OnDamage(attr.Melee_Damage);

			GameWaveManager wave = GameStageManager.Get.WaveMng;
			if (null != wave && null != wave.actorMng)
			{
				foreach (BossActor boss in wave.actorMng.Boss_Actors)
				{
					// Bosses already at 0 HP are skipped, so the blast does not hit dead bosses
					// again.
					if (boss.CurrentHP > 0 && Vector3.Distance(boss.transform.position, pos) <= radius)
						boss.OnDamage(attr.Melee_Damage, boss.transform.position, false);
				}
			}
		}

		// The bomb is hidden even when it has no NPC data. It is then flagged as ended after the
		// fixed 0.5 s.
		entity.SetMeshRenderEnable(false);
	}

	public override void Update(GameActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		entity.SetEnd(true);
	}
}

// 길 위치까지 다가옴, 시간이 되거나 도착하면 공격
public class StateMove : FSMState<GameActor>
{
	public override void Enter(GameActor entity, int arg)
	{
		NextStateTime = arg / 1000f;
		NextStateDeltaTime = 0f;

		entity.ChangeAni(eMecanimState.Move);
	}

	public override void Update(GameActor entity)
	{
		// The target is always the road position of room 1, whatever room the monster came from.
		float end_z = GameStageManager.Get.RoomMng.GetRoadPosition(1).z;

		Vector3 pos = entity.transform.position;
		pos.z = Mathf.Max(end_z, pos.z - entity.Move_Speed * Time.deltaTime);
		entity.transform.position = pos;

		// Either running out of time or reaching the road starts the attack, whichever comes
		// first.
		if (IsNextState() || pos.z <= end_z)
			UpdateState(entity);
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		entity.ChangeState(eState.ATTACK, 0);
	}
}

// 기절, 끝나면 이전 상태로
public class StateStun : FSMState<GameActor>
{
	public override void Enter(GameActor entity, int arg)
	{
		NextStateTime = arg / 1000f;
		NextStateDeltaTime = 0f;

		entity.ChangeAni(eMecanimState.Stun);
	}

	public override void Update(GameActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		entity.RevertPreState();
	}
}

// 죽음: 드롭하고 사라짐
public class StateDie : FSMState<GameActor>
{
	public override void Enter(GameActor entity, int arg)
	{
		// The death animation is given 1 second by default before the actor is removed.
		NextStateTime = 0 != arg ? arg / 1000f : 1f;
		NextStateDeltaTime = 0f;

		entity.ChangeAni(eMecanimState.Death);
		entity.SetGaugeEnable(false);
		// This reads Death_Effect from GetAttributeNpc() with no null check, so the actor must
		// have NPC data.
		GameParticleManager.Get.Spawner(entity.GetAttributeNpc().Death_Effect, entity.transform.position);
		entity.OnDrop();
	}

	public override void Update(GameActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		entity.SetMeshRenderEnable(false);
		entity.SetEnd(true);
		// The actor is hidden and marked ended before it is parked in NONE.
		entity.ChangeState(eState.NONE, 0);
	}
}
