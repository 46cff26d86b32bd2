/*
 * Drives a pet companion. Init sets up a state machine keyed by eState, places the pet relative to
 * Start_Position, loads its timers and speech lines from the attribute tables, and enters STAND.
 * Each frame Update ticks the state machine and then UpdateAI, which counts down the skill and
 * tired timers and only records a pending Reserve_State. That reservation takes effect on the next
 * ChangeState call, which swaps the requested state for the pending one and restarts the matching
 * timer. FindTarget and FindRandTarget pick enemies from the wave's actor manager, and the
 * animation-event handlers pass sound, effect and shot events on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PetActor : MonoBehaviour
{
	public enum Pet_State
	{
		STAND = 0,
		MOVE,
		ATTACK,
		DANCE,
		TIRED,
		SKILL
	}
	
	/// <summary>
	/// States are registered in InitializeFSM, and ChangeState and GetState look them up by eState.
	/// </summary>
	protected FiniteStateMachine<PetActor>	FSM		= new FiniteStateMachine<PetActor>();
	
	public Animator							Anim	{ get; set; }
	public DBC_Attribute_Pet				Attribute_Pet	{ get; set; }
	
	public Vector3							Start_Position	{ get; set; }			// 시작 위치
	public Vector3							End_Position	{ get; set; }			// 끝 위치
	
	public GameObject						Target_Object	{ get; set; }			// 타겟 객체
	
	/// <summary>
	/// Reset to 0 on every Init.
	/// </summary>
	public int								Skill_Execute_Count	= 0;				// 스킬을 시전한 카운트
	public int								Limit_Skill_Count	= 15;				// 제한 스킬 카운트
	
	/// <summary>
	/// Both timers are in seconds and are decremented by UpdateAI. When one reaches zero, a state
	/// is reserved rather than entered directly.
	/// </summary>
	public float							Skill_Timer	{ get; set; }				// 스킬 타이머
	public float							Tired_Timer	{ get; set; }				// 피곤 타이머
	
	/// <summary>
	/// Pending state, PET_TIRED or PET_SKILL, set by UpdateAI and consumed by the next ChangeState.
	/// NONE means nothing is pending.
	/// </summary>
	public eState							Reserve_State	{ get; set; }			// 예상 상태
	
	/// <summary>
	/// Init resets this to 0, and ISAttack treats 0 as having no cooldown to wait for.
	/// </summary>
	public float							PreAttackTime	{ get; set; }			// 이전에 공격한 시각
	
	private List<string>					PetSpeech_List	= new List<string>();	// 펫의 말 목록
	
	public bool Is_Limit_Skill	{ get; set; }			// 제한 스킬인지 확인
	
	/// <summary>
	/// While true, Update returns before ticking the state machine or the timers, so the pet stays
	/// frozen in its current state.
	/// </summary>
	public bool								SkipUpdate		{ get; set; }			// 업데이트를 하지 않는다
	
	/// <summary>
	/// 펫이 설때 해줄 말을 돌려 준다.
	/// </summary>
	/// <returns>펫의 말</returns>
	
	public string GetSpeech()
	{
		// 펫의 말을 뽑음
		if( PetSpeech_List.Count > 0 )
		{
			// Integer Random.Range excludes the upper bound, so vIndex runs from 0 to Count-1. An
			// empty list falls through to string.Empty instead.
			int		vIndex		= UnityEngine.Random.Range(0, PetSpeech_List.Count);
			
			return PetSpeech_List[vIndex];
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// 공격을 할 수 있는 상태인지 돌려 준다.
	/// </summary>
	public bool ISAttack()
	{
		if( PreAttackTime == 0f )
			return true;
		
		// Attack_Cooltime is in milliseconds. With 1500 and a last attack at time 10.0, this
		// returns true from time 11.5 on.
		if( Time.time - PreAttackTime >= Attribute_Pet.Attack_Cooltime / 1000f )
			return true;
		
		return false;
	}
	
	protected virtual	void InitializeFSM()
	{
		// Called first so that states left from an earlier Init are dropped before the six states
		// are configured again.
		Unregister();
		
		FSM.SetOwner( this );
		FSM.Configure( new StatePetAttack(),	eState.ATTACK );
		FSM.Configure( new StatePetMove(),		eState.MOVE );
		FSM.Configure( new StatePetStand(),		eState.STAND );
		FSM.Configure( new StatePetTired(),		eState.PET_TIRED );
		FSM.Configure( new StatePetSkill(),		eState.PET_SKILL );
		FSM.Configure( new StatePetVictory(),		eState.PET_VICTORY );
	}

	/// <summary>
	/// 펫 초기화
	/// </summary>
	public virtual	void Init()
	{
		InitializeFSM();

		Anim			= GetComponent<Animator>();

		// The pet is placed 7 units beyond Start_Position on z. Rotate then turns it 180 degrees
		// about y, relative to its current rotation.
		Vector3		vPos	= Start_Position;
		
		vPos.z		+= 7;
		
		transform.position	= vPos;
		
		transform.Rotate(new Vector3(0f, 180.0f, 0f));

		// The artifact value is truncated to int and added to Skill_Time; both are milliseconds.
		// Skill_Time 5000 with a value of -1000 gives a Skill_Timer of 4 seconds.
		int			vAddTimer	= (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_Cooltime, Attribute_Pet.Skill_Time);
		Skill_Timer		= (float)(Attribute_Pet.Skill_Time + vAddTimer) / 1000f;
		Tired_Timer		= (float)Attribute_Pet.Stamina / 1000f;
		
		// With nothing pending, the ChangeState at the end of Init enters STAND exactly as
		// requested.
		Reserve_State	= eState.NONE;
		
		PreAttackTime	= 0f;
		
		SkipUpdate		= false;							// 업데이트를 한다
		
		// Cleared first, so repeated Init calls do not pile up lines.
		PetSpeech_List.Clear();

		int				pet_type		= Attribute_Pet.Class;
		// Keeps only the comment rows whose PetType equals the pet's Class.
		List<DBC_Message_PetComment>	vPetSpeech		= DBC_Message_PetComment.Select(d => d.PetType == pet_type);
		
		foreach(DBC_Message_PetComment vPaseSpeech in vPetSpeech)
		{
			PetSpeech_List.Add(vPaseSpeech.Ment);
		}
		
		//---------------------------------------------
		// 제한 스킬 확인
		//---------------------------------------------
		Is_Limit_Skill = false;
		
		// 펫의 스킬 카운트
		Skill_Execute_Count = 0;
				
		// The flag becomes true only when the first skill exists, its Skill_Value finds an in-game
		// item, and that item's Item_Type is 7. Any failed lookup leaves it false.
		DBC_Attribute_PetSkill vPetSkill = DBC_Attribute_PetSkill.GetById(Attribute_Pet.SkillID01);
		
		if (vPetSkill != null)
		{
			// 펫의 스킬 아이템 정보를 가져온다
			DBC_Attribute_IngameItem vIngameItem = DBC_Attribute_IngameItem.GetById(vPetSkill.Skill_Value);
			
			if (vIngameItem != null)
			{
				if (vIngameItem.Item_Type == 7)
				{
					// 제한된 스킬 사용 펫
					Is_Limit_Skill = true;
				}
			}
		}
		
		// Must come after the timers and Reserve_State are reset, because ChangeState reads
		// Reserve_State.
		ChangeState( eState.STAND );
	}
	
	void Start()
	{
	}
	
	protected virtual void Update()
	{
		// 사망후 Delay 시간 동안 Update 를 하지 않는다
		if (SkipUpdate)
		{
			return;
		}
		
		// The state machine runs before UpdateAI. A reservation made in this frame's UpdateAI
		// therefore cannot affect a ChangeState issued during this frame's FSM.Update.
		FSM.Update();
		
		UpdateAI();
	}
	
	protected virtual void UpdateAI()
	{
		// Both timers use smoothDeltaTime, so they count down on smoothed frame time rather than
		// raw delta.
		Skill_Timer	-= Time.smoothDeltaTime;
		Tired_Timer	-= Time.smoothDeltaTime;
		
		// Tiredness is checked first and returns. While Tired_Timer is expired, no skill is ever
		// reserved, and a pending PET_SKILL is overwritten by PET_TIRED.
		if (Tired_Timer <= 0)
		{
			// Once tired is current or pending, nothing more is reserved. Tired_Timer keeps going
			// below zero until ChangeState restarts it.
			if (GetCurrentState() == eState.PET_TIRED || Reserve_State == eState.PET_TIRED)
			{
				return;
			}
			
			Reserve_State	= eState.PET_TIRED;
			return;
		}
		
		if (Skill_Timer <= 0f)
		{
			// Same guard for the skill: only one reservation at a time, and Skill_Timer is
			// restarted only when ChangeState consumes it.
			if (GetCurrentState() == eState.PET_SKILL || Reserve_State == eState.PET_SKILL)
			{
				return;
			}
			
			Reserve_State	= eState.PET_SKILL;
		}
	}

	void Awake()
	{
        Refresh_Shader(this.gameObject);
	}

    /// <summary>
    /// Looks up each renderer's shader again by name with Shader.Find, inactive children included.
    /// Renderers without a material or shader, or whose name is not found, are left as they are.
    /// Because sharedMaterial is edited, every object using the same material sees the new shader.
    /// </summary>
    private void Refresh_Shader(GameObject go)
    {
        Renderer[] all_renderer = go.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < all_renderer.Length; i++)
        {
            Material mat = all_renderer[i].sharedMaterial;

            if (mat != null && mat.shader != null)
            {
                string shader_name = mat.shader.name;

                // Fine the shader
                Shader new_shader = Shader.Find(shader_name);

                if (new_shader != null)
                    all_renderer[i].sharedMaterial.shader = new_shader;
            }
        }
    }
	
	public virtual void ChangeState(eState state, int arg = 0)
	{
		// 펫 승리 상태는 예외
		if (state == eState.PET_VICTORY)
		{
			FSM.ChangeState( state,	arg );
			return ;
		}
		
		// 피곤 상태는 우선순위가 스킬보다 높다.
		if (Reserve_State == eState.PET_TIRED)
		{
			state			= Reserve_State;
			arg				= Attribute_Pet.Recovery_Time;
			Reserve_State	= eState.NONE;
			Tired_Timer		= Attribute_Pet.Stamina / 1000f;
		}
		else if (Reserve_State == eState.PET_SKILL)
		{
			// 달리기 스킬은 예외
			DBC_Attribute_PetSkill		vSkill	= DBC_Attribute_PetSkill.GetById(Attribute_Pet.SkillID01);
			
			// A pending skill replaces the request only when the skill row exists and its
			// Skill_Factor is not 13; the caller's arg is kept. Otherwise the requested state is
			// entered and PET_SKILL stays pending for a later call.
			if (vSkill != null && vSkill.Skill_Factor != 13)
			{
				state			= Reserve_State;
				Reserve_State	= eState.NONE;
				int			vAddTimer	= (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Pet_Cooltime, Attribute_Pet.Skill_Time);
				Skill_Timer		= (float)(Attribute_Pet.Skill_Time + vAddTimer) / 1000f;
			}
		}
		
		FSM.ChangeState( state,	arg );
	}
	
	public eState	GetCurrentState()
	{
		return FSM.GetState();
	}
	
	protected void Unregister()
	{
		FSM.Unregister();
	}
	
	public FSMState<PetActor> GetState(eState state = eState.NONE)
	{
		// NONE stands for the current state.
		if (state == eState.NONE)
		{
			state = GetCurrentState();
		}
		
		return FSM.GetState(state);
	}
	
	/// <summary>
	/// 상태에 맞는 애니메이션을 실행
	/// </summary>
	/// <param name="state">Pet state.</param>
	public virtual void ChangeAnimation(Pet_State state)
	{
		// Fetches the Animator lazily when this runs before Init.
		if (null == Anim)
		{
			Anim	= GetComponent<Animator>();
		}
		
		// The animator's State integer gets the Pet_State ordinal, from STAND 0 to SKILL 5.
		int			vState		= (int)state;
		
		Anim.SetInteger("State", vState);
	}
	
	/// <summary>
	/// 펫 이동/회전 계산(방향성 벡터)
	/// </summary>
	/// <param name="target_pos">캐릭터 위치</param>
	public	float CalcDirection(Vector3 target_pos)
	{
		// The target is converted into the pet's local space, so Atan2(x, z) is the signed angle
		// from the pet's forward axis, positive to its right.
		Vector3		v	= transform.InverseTransformPoint(target_pos);
		
		float		radian		= Mathf.Atan2( v.x, v.z );
		
		/// 라디안 값에 180 / PI 곱한다.
		/// PI 값은 3.14....
		/// 180 / pi = 57.295..
		float		angle		= radian * Mathf.Rad2Deg;
		
		// 1 도 미만일 경우
		if (angle < 1 && angle > -1)
		{
			angle	= 0;
		}
		
		// Dividing by 180 maps -180 to 180 degrees onto -1 to 1. A target 90 degrees to the right
		// gives 0.5.
		return angle / 180.0f;						// -1 ~ 1 벡터
	}
	
	/// <summary>
	/// 타겟을 찾아 타겟객체로 지정
	/// </summary>
	public void FindTarget()
	{
		// Cleared up front, so every early return leaves the pet without a target.
		Target_Object	= null;
		
		// 보스가 나오는 경우 공격을 한다
		if (null == GameStageManager.Get.WaveMng)
		{
			return;
		}
		
		if (null == GameStageManager.Get.WaveMng.actorMng)
		{
			return;
		}
		
		List<GameActor>			Actors	= GameStageManager.Get.WaveMng.actorMng.GetAllActors();
		
		// With no regular actors, only bosses are considered.
		if (Actors.Count == 0)
		{
			foreach(BossActor vActor in GameStageManager.Get.WaveMng.actorMng.Boss_Actors)
			{
				// Meeting a targetable boss in SPAWN ends the search at once and keeps any boss
				// chosen earlier in the loop. If that boss is closer than 4 units and the pet is
				// not already moving, the pet switches to MOVE.
				if (vActor != null && vActor.IsTransparentAttack)
				{
					if( vActor.GetCurrentState() == eState.SPAWN )
					{
						float d		= Vector3.Distance(transform.position, vActor.transform.position);
						
						if (d < 4.0f && GetCurrentState() != eState.MOVE)			// 스폰중일때는 이동 모드로 변경
						{
							ChangeState(eState.MOVE);
						}
						return;
					}
					
					// Each targetable boss not in SPAWN overwrites the previous choice, so the
					// last one in Boss_Actors wins.
					Target_Object	= vActor.gameObject;
				}
			}
			
			return;
		}
		
		
		// 리스폰 되는 위치를 가져옴
		GameObject 				vSpawnPos		= GameStageManager.Get.RoomMng.GetSpawnPosition(1);
		// Starting minimum: only actors closer than 1000 units can be chosen.
		float					vMinDist		= 1000;
		float					vLimitDist		= GameStageManager.Get.RoomMng.GetRoadPosition(1).z;
		
		foreach(GameActor vActor in Actors)
		{
			// Actors in SPAWN, KNOCK, APPEAR or DISAPPEAR are never targets.
			if (vActor.GetCurrentState() == eState.SPAWN || vActor.GetCurrentState() == eState.KNOCK 
			    || vActor.GetCurrentState() == eState.APPEAR || vActor.GetCurrentState() == eState.DISAPPEAR)
			{
				continue;
			}
			
			// 인질 구출시 추격자가 방어막을 쳤을 때는 펫이 추격자를 때리지 않는다.
			if (vActor.GetCurrentState() == eState.ATTACK)
			{
				FSMState<GameActor>	vFsm	= vActor.GetState(eState.ATTACK);
				
				// An actor in its ATTACK state is skipped when that state has bMoveAttack set.
				if (vFsm != null && vFsm.bMoveAttack)
					continue;
			}
			
			// 적이 리스폰 되는 지점보다 앞으로 나가 있을 경우만 공격
			if (null != vSpawnPos)
			{
				// Skips actors less than 3 units short of the spawn point's z, or past it. With
				// spawn z 20, only actors at z 17 or less remain.
				if (vActor.transform.position.z > vSpawnPos.transform.position.z - 3)
				{
					continue;
				}
			}
			
			// 화면에 보이는 상태이면서 체력이 0 이하인 몬스터는 패스
			if (!vActor.IsRender() || vActor.CurrentHP <= 0 || vActor.IsEnd() || !vActor.IsTransparentAttack)
			{
				continue;
			}
			
			// 제 2구간 오른쪽 아래 부터
			if (vActor.transform.position.z > vLimitDist)
			{
				Vector3	vDiff	= vActor.transform.position - transform.position;
				float	vDist	= Mathf.Abs(vDiff.magnitude);
				
				if (vDist < vMinDist)
				{
					vMinDist	= vDist;
					Target_Object	= vActor.gameObject;
				}
			}
		}
	}

	/// <summary>
	/// Returns a random qualifying enemy other than except_obj, or null. Unlike FindTarget, it
	/// neither sets Target_Object nor changes state.
	/// </summary>
	public GameObject FindRandTarget(GameObject except_obj = null)
	{
		if (null == GameStageManager.Get.WaveMng)
		{
			return null;
		}
		if (null == GameStageManager.Get.WaveMng.actorMng)
		{
			return null;
		}

		List<GameActor>			Actors	= GameStageManager.Get.WaveMng.actorMng.GetAllActors();
		
		if (Actors.Count == 0)
		{
			// With no regular actors, the first non-null targetable boss other than except_obj is
			// returned, whatever its state.
			foreach(BossActor vActor in GameStageManager.Get.WaveMng.actorMng.Boss_Actors)
			{
				if (vActor != null && except_obj != vActor.gameObject && vActor.IsTransparentAttack)
				{
					return vActor.gameObject;
				}
			}
			
			return null;
		}

		// 리스폰 되는 위치를 가져옴
		GameObject 				vSpawnPos		= GameStageManager.Get.RoomMng.GetSpawnPosition(1);
		List<GameActor>			vList			= new List<GameActor>();
		float					vLimitDist		= GameStageManager.Get.RoomMng.GetRoadPosition(1).z;
		
		foreach(GameActor vActor in Actors)
		{
			if (vActor.gameObject == except_obj)
			{
				continue;
			}

			// 화면에 보이는 상태이면서 체력이 0 이하인 몬스터는 패스
			if (!vActor.IsRender() || vActor.CurrentHP <= 0 || vActor.IsEnd() || !vActor.IsTransparentAttack)
			{
				continue;
			}

			// Same filters as FindTarget plus NONE. The zone test here skips z below vLimitDist,
			// so an actor exactly at vLimitDist is kept, whereas FindTarget needs z strictly
			// greater.
			if (vActor.GetCurrentState() == eState.SPAWN 
				|| vActor.GetCurrentState() == eState.KNOCK
				|| vActor.GetCurrentState() == eState.APPEAR
				|| vActor.GetCurrentState() == eState.NONE
				|| vActor.GetCurrentState() == eState.DISAPPEAR)
			{
				continue;
			}
			
			// 인질 구출시 추격자가 방어막을 쳤을 때는 펫이 추격자를 때리지 않는다.
			if (vActor.GetCurrentState() == eState.ATTACK)
			{
				FSMState<GameActor>	vFsm	= vActor.GetState(eState.ATTACK);
				
				if (vFsm != null && vFsm.bMoveAttack)
					continue;
			}
			
			// 적이 리스폰 되는 지점보다 앞으로 나가 있을 경우만 공격
			if (null != vSpawnPos)
			{
				if (vActor.transform.position.z > vSpawnPos.transform.position.z - 3)
				{
					continue;
				}
			}

			// 제 2구간 오른쪽 아래부터
			if (vActor.transform.position.z < vLimitDist)
			{
				continue;
			}

			vList.Add(vActor);
		}

		if (vList.Count == 0)
		{
			return null;
		}

		// Every entry of vList is equally likely, because the integer Range excludes vList.Count.
		int		vRand = UnityEngine.Random.Range(0, vList.Count);
		return vList[vRand].gameObject;
	}
	
	/// <summary>
	/// 사운드 재생 처리 핸들러.
	/// </summary>
	protected virtual void OnSound(AnimEvents e)
	{
		// Only string-valued events are handled, and the string is the sound name passed to
		// GameSoundManager.
		if (e.ValueType != AnimEvents.MethodValueType.STRING)
			return;
		
		GameSoundManager.Get.Play(e.MethodValue, false);
	}
	
	/// <summary>
	/// 이펙트 재생 처리할 핸들러.
	/// </summary>
	protected virtual void OnEffect(AnimEvents e)
	{
		if (e.ValueType != AnimEvents.MethodValueType.STRING)
			return;
		
		Vector3		vPos	= transform.position;
		
		// The effect spawns at the attached object when one is set, otherwise at the pet.
		if (null != e.AttachedObject)
			vPos	= e.AttachedObject.transform.position;
		
		GameParticleManager.Get.Spawner(e.MethodValue, vPos);
	}
	
	protected virtual void OnShot(AnimEvents e)
	{
		// Both shot handlers forward to the current state's OnShotEvent; keep is false here and
		// true in OnKeepShot.
		FSMState<PetActor>		vCurrentState	= GetState(GetCurrentState());
		
		vCurrentState.OnShotEvent(this, false);	
	}
	
	protected virtual void OnKeepShot(AnimEvents e)
	{
		FSMState<PetActor>		vCurrentState	= GetState(GetCurrentState());
		
		vCurrentState.OnShotEvent(this, true);
	}
}
