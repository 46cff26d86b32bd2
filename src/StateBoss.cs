/*
 * Boss behaviour as one state class per phase, each driven by the same timer pattern: Enter
 * converts its millisecond argument into NextStateTime in seconds, Update waits for IsNextState,
 * and UpdateState picks the follow-up. The entrance, stun and temptation states all hand back to
 * entity.ChangePatternState. The move state walks to the current pattern's position and then
 * either chains the next move-only pattern or starts the skill. Both death and disappear hide the
 * mesh and set IsEnd. Only death scores and can clear the stage.
 */
using UnityEngine;

// 대기
public class StateBossNone : FSMState<BossActor>
{
	public override void Enter(BossActor entity, int arg)
	{
		NextStateTime = 0f;
		NextStateDeltaTime = 0f;

		entity.ChangeAni(eMecanimState.Stand);
	}

	public override void Update(BossActor entity)
	{
	}

	public override void Exit(BossActor entity)
	{
	}

	public override void UpdateState(BossActor entity)
	{
	}
}

// 등장 연출 후 패턴 시작
public class StateBossSummonSpawn : FSMState<BossActor>
{
	public override void Enter(BossActor entity, int arg)
	{
		// A zero argument falls back to a 2 second entrance; otherwise 2500 gives 2.5 seconds.
		NextStateTime = 0 != arg ? arg / 1000f : 2f;
		NextStateDeltaTime = 0f;

		entity.SetMeshRenderEnable(true);
		entity.ChangeAni(eMecanimState.Stand);

		// Copies of the boss (BossOtherSelfActor) share the scene with the main boss, so only the
		// main boss switches the boss music on.
		if (!(entity is BossOtherSelfActor))
			GameStageManager.Get.EnableBossBGM(entity, true);
	}

	public override void Update(BossActor entity)
	{
		if (null != entity.Anim)
			AnimSpeed = entity.Anim.speed;

		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(BossActor entity)
	{
	}

	public override void UpdateState(BossActor entity)
	{
		// 웨이브 보스 등장중 멈춰있던 액터들을 다시 움직인다
		GameWaveManager wave = GameStageManager.Get.WaveMng;
		// Only bosses spawned inside a wave paused the other actors, so only they release them
		// again.
		if (entity.IsSpawInWave && null != wave && null != wave.actorMng)
			wave.actorMng.OnSkipActor(false, entity);

		entity.ChangePatternState();
	}
}

// 패턴 위치로 이동
public class StateBossMove : FSMState<BossActor>
{
	/// <summary>
	/// Only x is taken from the pattern: y and z stay at the boss's position when the move begins.
	/// </summary>
	protected Vector3 TargetPos;
	protected float Speed;

	public override void Enter(BossActor entity, int arg)
	{
		NextStateTime = arg / 1000f;
		NextStateDeltaTime = 0f;

		DBC_Attribute_BossPattern pattern = entity.GetPattern();
		TargetPos = entity.transform.position;
		Speed = 0f;
		if (null != pattern)
		{
			// The pattern position is an x offset from the boss's origin, not from where it stands
			// now.
			TargetPos.x = entity.Origin_Position.x + pattern.Position;
			Speed = pattern.Move_Speed;
		}

		entity.ChangeAni(eMecanimState.Move);
	}

	public override void Update(BossActor entity)
	{
		if (null != entity.Anim)
			AnimSpeed = entity.Anim.speed;

		if (IsNextState())
		{
			UpdateState(entity);
			return;
		}

		Vector3 vDiff = TargetPos - entity.transform.position;
		// Movement is scaled by AnimSpeed so a slowed animator also slows the walk.
		Vector3 vMove = vDiff.normalized * Speed * Time.deltaTime * AnimSpeed;
		// Snapping when this frame's step would reach or pass the target stops it overshooting.
		// With 0.3 left and a step of 5 × 0.1 × 1 = 0.5, it lands exactly on TargetPos.
		if (vMove.magnitude >= vDiff.magnitude)
			entity.transform.position = TargetPos;
		else
			entity.transform.position += vMove;
	}

	public override void Exit(BossActor entity)
	{
		entity.ChangeAni(eMecanimState.Stand);
	}

	public override void UpdateState(BossActor entity)
	{
		DBC_Attribute_BossPattern pattern = entity.GetPattern();
		if (null == pattern)
		{
			// Without a pattern there is nothing left to do, so the boss goes idle.
			entity.ChangeState(eState.NONE, 0);
			return;
		}

		DBC_Attribute_BossSkill skill = DBC_Attribute_BossSkill.GetById(pattern.Skill);
		if (null == skill)
		{
			// 이동만 있는 패턴
			entity.SetNextPattern();
			DBC_Attribute_BossPattern next = entity.GetPattern();
			// Enter is called again directly instead of ChangeState, so Exit does not run and the
			// walk animation continues into the next pattern's move. A missing next pattern gives
			// a time of 0.
			Enter(entity, null != next ? next.Move_Time : 0);
			return;
		}

		// A non-zero Ready_Time first plays a wind-up for that many milliseconds; otherwise the
		// attack starts at once.
		if (0 != skill.Ready_Time)
			entity.ChangeState(eState.ATTACK_READY, skill.Ready_Time);
		else
			entity.ChangeState(eState.ATTACK, 0);
	}
}

// 스턴: 끝나면 패턴 재개
public class StateBossStun : FSMState<BossActor>
{
	public override void Enter(BossActor entity, int arg)
	{
		NextStateTime = arg / 1000f;
		NextStateDeltaTime = 0f;

		entity.ChangeAni(eMecanimState.Stun);
	}

	public override void Update(BossActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(BossActor entity)
	{
		entity.ChangeAni(eMecanimState.Stand);
	}

	public override void UpdateState(BossActor entity)
	{
		entity.ChangePatternState();
	}
}

// 유혹: 멈춰있다 패턴 재개
public class StateBossTemptation : FSMState<BossActor>
{
	public override void Enter(BossActor entity, int arg)
	{
		NextStateTime = arg / 1000f;
		NextStateDeltaTime = 0f;

		entity.ChangeAni(eMecanimState.Stand);
	}

	public override void Update(BossActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(BossActor entity)
	{
	}

	public override void UpdateState(BossActor entity)
	{
		entity.ChangePatternState();
	}
}

// 사망 연출 후 종료 (본체면 점수와 클리어 처리)
public class StateBossSummonDeath : FSMState<BossActor>
{
	public override void Enter(BossActor entity, int arg)
	{
		NextStateTime = arg / 1000f;
		NextStateDeltaTime = 0f;

		// Transparent attacks are switched off so the dying boss no longer takes part in them.
		entity.IsTransparentAttack = false;
		entity.ChangeAni(eMecanimState.Death);

		GameParticleManager.Get.Spawner(entity.Attribute_Boss.Death_Effect, entity.transform.position);
		GameSoundManager.Get.Play(entity.Attribute_Boss.Death_Sound, false);

		// Copies die without giving kill score.
		if (!(entity is BossOtherSelfActor))
			Global.Result.ScoreBossKill(entity.Attribute_Boss.ID);
	}

	public override void Update(BossActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(BossActor entity)
	{
	}

	public override void UpdateState(BossActor entity)
	{
		entity.SetMeshRenderEnable(false);
		entity.IsEnd = true;
		// The boss is hidden and flagged as ended before the clear check, so it is counted among
		// the dead.
		entity.ChangeState(eState.NONE, 0);

		if (entity is BossOtherSelfActor)
			return;

		GameWaveManager wave = GameStageManager.Get.WaveMng;
		// The music stops and the clear triggers only when no boss in the wave is left alive.
		if (null != wave && null != wave.actorMng && wave.actorMng.IsAllBossDeath())
		{
			GameStageManager.Get.EnableBossBGM(entity, false);
			GameClearManager.Get.OnBossKill();
		}
	}
}

// 사라짐
public class StateBossSummonDisappear : FSMState<BossActor>
{
	public override void Enter(BossActor entity, int arg)
	{
		// Same effect as death but with a 0.5 second default. There is no score or clear check, so
		// a boss leaving this way never finishes the stage.
		NextStateTime = 0 != arg ? arg / 1000f : 0.5f;
		NextStateDeltaTime = 0f;

		entity.IsTransparentAttack = false;
		GameParticleManager.Get.Spawner(entity.Attribute_Boss.Death_Effect, entity.transform.position);
	}

	public override void Update(BossActor entity)
	{
		if (IsNextState())
			UpdateState(entity);
	}

	public override void Exit(BossActor entity)
	{
	}

	public override void UpdateState(BossActor entity)
	{
		entity.SetMeshRenderEnable(false);
		entity.IsEnd = true;
		entity.ChangeState(eState.NONE, 0);
	}
}
