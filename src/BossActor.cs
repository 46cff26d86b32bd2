/*
 * A boss enemy run by its own state machine. Init needs Attribute_Boss set first: it places the
 * boss at the middle room's spawn point, builds a pattern list for each HP stage and enters SPAWN.
 * Every HP change made through CurrentHP updates the boss UI and picks the HP stage again, which
 * restarts the pattern index whenever the stage changes. ChangePatternState turns the current
 * stage's pattern, stepped through in PhaseId order by SetNextPattern, into a MOVE, ATTACK_READY
 * or ATTACK state. Clones are kept in a list and despawned once they end or the boss is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossActor : GameActor
{
	/// <summary>
	/// Hides GameActor's FSM, and ChangeState and GetCurrentState below are also declared new, so a
	/// call made through a GameActor reference reaches the base machine, not this one.
	/// </summary>
	protected new FiniteStateMachine<BossActor> FSM = new FiniteStateMachine<BossActor>();
	protected float HP;

	public DBC_Attribute_Boss Attribute_Boss { get; set; }
	public UBossUI Boss_UI { get; set; }
	public List<Vector3> Attack_Position_List = new List<Vector3>();
	public int Current_Skill { get; set; }
	/// <summary>
	/// Index into the current stage's pattern list; GetPattern reads it modulo the list size, so it
	/// stays in range.
	/// </summary>
	public int Curretn_Pattern { get; set; }
	public STEP_INFO eStep { get; set; }
	public new bool IsEnd { get; set; }
	public bool IsSecondBoss { get; set; }
	public bool IsSpawInWave { get; set; }
	// 스폰 위치 (패턴의 Position 은 이 위치 기준 x 오프셋)
	public Vector3 Origin_Position { get; set; }

	// 단계별 패턴 (Step01~03_Pattern)
	protected List<DBC_Attribute_BossPattern>[] Pattern_Table = new List<DBC_Attribute_BossPattern>[3];
	/// <summary>
	/// Filled by CloneBossAdd; Update and DestroyActor despawn entries and remove them from the
	/// list.
	/// </summary>
	protected List<BossActor> Clone_List = new List<BossActor>();

	public new Animator Anim
	{
		get { return base.Anim; }
		set { base.Anim = value; }
	}

	/// <summary>
	/// Clamped at 0, and the rate divides by at least 1. Example: MaxHP 900 and HP 300 give a rate
	/// of 0.333, so CheckPattern picks THIRD_STEP.
	/// </summary>
	public new virtual float CurrentHP
	{
		get { return HP; }
		set
		{
			HP = Mathf.Max(0f, value);
			float rate = HP / Mathf.Max(1, Attribute_Boss.MaxHP);
			if (null != Boss_UI)
				Boss_UI.SetRate(rate);
			CheckPattern(rate);
		}
	}

	public override void Init()
	{
		// 보스 상태들은 Animator 속도를 읽는다
		Anim = gameObject.GetComponent<Animator>();
		if (null == Anim)
			Anim = gameObject.AddComponent<Animator>();

		// Writes the field rather than the property, so the UI and the stage check do not run
		// here; the stage is set to the first one just below.
		HP = Attribute_Boss.MaxHP;
		eStep = STEP_INFO.FIRST_STEP;
		Curretn_Pattern = 0;
		Current_Skill = 0;
		Attack_Position_List.Clear();
		Clone_List.Clear();

		Quaternion rotate = Quaternion.identity;
		rotate.eulerAngles = new Vector3(0, 180, 0);
		transform.rotation = rotate;
		transform.localScale = new Vector3(Attribute_Boss.prefab_Scale, Attribute_Boss.prefab_Scale, Attribute_Boss.prefab_Scale);

		foreach (BossPartInfo part in GetComponentsInChildren<BossPartInfo>())
			part.ParentObject = gameObject;

		// 가운데 방 스폰 위치에 등장
		RoomManager room = GameStageManager.Get.RoomMng;
		if (null != room && room.GetRoomCount() > 0)
		{
			// Takes the middle room: 3 rooms give (3+1)/2 = 2, and 4 rooms also give 2.
			GameObject spawn = room.GetSpawnPosition((room.GetRoomCount() + 1) / 2);
			if (null != spawn)
			{
				Vector3 pos = spawn.transform.position;
				if (IsSecondBoss)
					pos.x += 3f;
				transform.position = pos;
			}
		}
		Origin_Position = transform.position;

		IsTransparentAttack = true;
		IsEnd = false;
		bSkipFSM = false;
		bStopAni = false;
		StopEndTime = 0f;
		MappingTable();
		InitializeFSM();

		SetMeshRenderEnable(false);

		ChangeState(eState.SPAWN, 0);
	}

	/// <summary>
	/// Only these nine states are configured, and every state this class requests through
	/// ChangeState is among them.
	/// </summary>
	protected new virtual void InitializeFSM()
	{
		FSM.Unregister();
		FSM.SetOwner(this);

		FSM.Configure(new StateBossNone(), eState.NONE);
		FSM.Configure(new StateBossSummonSpawn(), eState.SPAWN);
		FSM.Configure(new StateBossAttack(), eState.ATTACK);
		FSM.Configure(new StateBossAttackReady(), eState.ATTACK_READY);
		FSM.Configure(new StateBossMove(), eState.MOVE);
		FSM.Configure(new StateBossSummonDeath(), eState.DIE);
		FSM.Configure(new StateBossSummonDisappear(), eState.DISAPPEAR);
		FSM.Configure(new StateBossStun(), eState.STUN);
		FSM.Configure(new StateBossTemptation(), eState.TEMPTATION);
	}

	/// <summary>
	/// A non-zero StopEndTime means a paused animation is waiting; once that time passes, it is
	/// reset to 0 and the animation resumes.
	/// </summary>
	protected override void Update()
	{
		if (false == bSkipFSM && false == bStopAni)
			FSM.Update();

		if (0.0f != StopEndTime && StopEndTime <= Time.time)
		{
			StopEndTime = 0.0f;
			PlayAnimation();
		}

		// Walks the list backwards so that RemoveAt does not shift entries that have not been
		// checked yet.
		for (int i = Clone_List.Count - 1; i >= 0; --i)
		{
			if (Clone_List[i].IsEnd)
			{
				RemoveClone(Clone_List[i]);
				Clone_List.RemoveAt(i);
			}
		}
	}

	public void MappingTable()
	{
		int[] steps = { Attribute_Boss.Step01_Pattern, Attribute_Boss.Step02_Pattern, Attribute_Boss.Step03_Pattern };
		for (int i = 0; i < steps.Length; ++i)
		{
			int pattern_id = steps[i];
			// A pattern id of 0 means the stage has no patterns. The list is sorted by PhaseId, so
			// index 0 is the first phase.
			List<DBC_Attribute_BossPattern> list = 0 == pattern_id ? new List<DBC_Attribute_BossPattern>()
				: DBC_Attribute_BossPattern.Select(d => d.PatternID == pattern_id);
			list.Sort((a, b) => a.PhaseId.CompareTo(b.PhaseId));
			Pattern_Table[i] = list;
		}
	}

	// HP 비율로 단계 변경
	public void CheckPattern(float rate)
	{
		STEP_INFO step = STEP_INFO.FIRST_STEP;
		if (rate <= 1f / 3f)
			step = STEP_INFO.THIRD_STEP;
		else if (rate <= 2f / 3f)
			step = STEP_INFO.SECOND_STEP;

		// An empty stage falls back to a lower one. For example, a rate of 0.2 with an empty
		// Step03 list uses SECOND_STEP, and uses FIRST_STEP if Step02 is empty too.
		while (step > STEP_INFO.FIRST_STEP && (null == Pattern_Table[(int)step] || Pattern_Table[(int)step].Count == 0))
			step--;

		// The index is reset only when the stage changes, so repeated hits within one stage keep
		// the sequence going.
		if (step != eStep)
		{
			eStep = step;
			Curretn_Pattern = 0;
		}
	}

	public DBC_Attribute_BossPattern GetPattern()
	{
		List<DBC_Attribute_BossPattern> list = Pattern_Table[(int)eStep];
		if (null == list || list.Count == 0)
			return null;
		return list[Curretn_Pattern % list.Count];
	}

	public void SetNextPattern()
	{
		List<DBC_Attribute_BossPattern> list = Pattern_Table[(int)eStep];
		if (null == list || list.Count == 0)
			return;
		// Wraps around: with 3 patterns, index 2 goes back to 0.
		Curretn_Pattern = (Curretn_Pattern + 1) % list.Count;
	}

	// 현재 패턴으로 이동/공격 상태 결정
	public void ChangePatternState()
	{
		DBC_Attribute_BossPattern pattern = GetPattern();
		if (null == pattern)
		{
			ChangeState(eState.NONE, 0);
			return;
		}

		// A non-zero Move_Time comes first and the skill is ignored; otherwise a skill Ready_Time
		// goes through ATTACK_READY before ATTACK.
		if (0 != pattern.Move_Time)
		{
			ChangeState(eState.MOVE, pattern.Move_Time);
			return;
		}

		DBC_Attribute_BossSkill skill = DBC_Attribute_BossSkill.GetById(pattern.Skill);
		if (null == skill)
			ChangeState(eState.NONE, 0);
		else if (0 != skill.Ready_Time)
			ChangeState(eState.ATTACK_READY, skill.Ready_Time);
		else
			ChangeState(eState.ATTACK, 0);
	}

	public new void ChangeState(eState state, int arg = 0)
	{
		// Asking for the current state does nothing, so its argument is not applied again.
		if (state == FSM.GetState())
			return;

		FSM.ChangeState(state, arg);
	}

	public new eState GetCurrentState()
	{
		return FSM.GetState();
	}

	// 공격 클립의 샷 이벤트 (AnimatorEvents) 는 보스 FSM 의 현재 상태로 간다
	protected override void OnShot(AnimEvents e)
	{
		FSMState<BossActor> state = FSM.GetState(GetCurrentState());
		state.OnShotEvent(this, false);
	}

	protected override void OnKeepShot(AnimEvents e)
	{
		FSMState<BossActor> state = FSM.GetState(GetCurrentState());
		state.OnShotEvent(this, true);
	}

	public new void ChangeAni(eMecanimState state)
	{
		if (null == Anim)
			return;

		Anim.SetInteger("State", (int)state);
	}

	public override void OnDamage(float Dmg, Vector3 dmgPos, bool bWeak = false)
	{
		if (GetCurrentState() == eState.DIE || GetCurrentState() == eState.SPAWN)
			return;

		MoveCamera move = Camera.main.GetComponent<MoveCamera>();
		if (null != move)
			move.DoShake();

		// 크리티컬은 음수로 온다
		CurrentHP -= Mathf.Abs(Dmg);

		Vector3 pos = dmgPos;
		pos.z -= 3;
		Transform tr = GamePoolManager.Get.GameItemPool.Spawn("ElementText", pos, Quaternion.identity);
		if (null != tr)
		{
			ElementText text = tr.GetComponent<ElementText>();
			if (null != text)
				text.Init((int)Dmg, bWeak);
		}

		if (CurrentHP <= 0)
		{
			// Clones are removed before DIE starts, and the DIE state gets Death_Anitime as its
			// argument.
			DestroyActor();
			ChangeState(eState.DIE, Attribute_Boss.Death_Anitime);
		}
		else
		{
			GameSoundManager.Get.Play(Attribute_Boss.Hit_Sound, false);
		}
	}

	public override void OnStun(int stun_time)
	{
		if (CurrentHP <= 0)
			return;

		eState state = GetCurrentState();
		// Stun is ignored while spawning, dying or disappearing, as well as at zero HP.
		if (state == eState.SPAWN || state == eState.DIE || state == eState.DISAPPEAR)
			return;

		ChangeState(eState.STUN, stun_time);
	}

	public override void DestroyActor()
	{
		base.DestroyActor();

		foreach (BossActor clone in Clone_List)
			RemoveClone(clone);
		// Clearing the list keeps Update from despawning these clones a second time.
		Clone_List.Clear();
	}

	void RemoveClone(BossActor clone)
	{
		// Marked as ended even when there is no actor pool to return it to.
		clone.IsEnd = true;
		if (null != GamePoolManager.Get.GameActorPool)
			GamePoolManager.Get.GameActorPool.Despawn(clone.transform);
	}

	public void CloneBossAdd(BossOtherSelfActor clone)
	{
		Clone_List.Add(clone);
	}

	public List<BossActor> GetBossClone()
	{
		return Clone_List;
	}

	// 지속 위치 공격 (Con_Position)
	public void ContinueSkill(DBC_Attribute_BossSkill skill)
	{
		PlayerActor player = Global.PlayerActor();
		// Only the x distance is checked. The break means the player is hit at most once per call,
		// and positions after the hit get no fire effect.
		foreach (Vector3 pos in Attack_Position_List)
		{
			GameParticleManager.Get.Spawner(skill.Skill_Fire_Effect, pos);
			if (null != player && Mathf.Abs(player.transform.position.x - pos.x) <= skill.Dmg_Radius)
			{
				player.OnDamage(Attribute_Boss.Dmg);
				break;
			}
		}
	}

	// 폭풍 (Storm4): 플레이어 위치에 예고 후 낙하
	public void OnReadyStom(DBC_Attribute_BossSkill skill, int step)
	{
		PlayerActor player = Global.PlayerActor();
		if (null == player)
			return;

		// The target point is fixed now, so a player who moves more than Dmg_Radius along x before
		// the delay ends is not hit.
		Vector3 pos = player.transform.position;
		GameParticleManager.Get.Spawner(skill.Skill_Ready_Effect, pos);
		// Ready_Time is treated as milliseconds: 1500 gives a delay of 1.5 s, and 0 gives 1 s.
		StartCoroutine(FireStorm(skill, pos, skill.Ready_Time > 0 ? skill.Ready_Time / 1000f : 1f));
	}

	IEnumerator FireStorm(DBC_Attribute_BossSkill skill, Vector3 pos, float delay)
	{
		yield return new WaitForSeconds(delay);

		// The strike is dropped if the boss died during the delay.
		if (CurrentHP <= 0)
			yield break;

		GameParticleManager.Get.Spawner(skill.Skill_Fire_Effect, pos);
		PlayerActor player = Global.PlayerActor();
		if (null != player && Mathf.Abs(player.transform.position.x - pos.x) <= skill.Dmg_Radius)
			player.OnDamage(Attribute_Boss.Dmg);
	}
}
