/*
 * Runs an NPC shield skill in one of two modes chosen on Enter. An actor at or below the road z,
 * unless its Move_Type is FB_Move, makes a move attack: after 0.5 seconds it is parented to a
 * pooled Dummy and driven toward the player, and when the timer ends it damages the player and
 * disappears. Otherwise it plays the attack animation, and its shot event shields the nearest
 * other actor, or itself, for 2 seconds. Exit moves the actor back under the actor pool and
 * despawns the dummy and any effect.
 */
using UnityEngine;
using System;

public class StateShieldSkill : FSMState<GameActor>
{
	private GameObject			Dummy_Object;				// 이동용 더미
	private bool				bFireAttack;				// 공격 했는지
	private float				Speed;						// 속도
	private EffectBase			Attack_Effect;				// 공격 이펙트
	private bool				bReady_Attack				= false;		// 공격준비가 되었는지

	public StateShieldSkill()
	{
	}

	public override void Enter(GameActor entity, int arg)
	{
		NextStateDeltaTime			= 0f;
		
		// Attack_Contime is in milliseconds; the move-attack branch overrides it with 1.5 seconds.
		NextStateTime				= entity.GetAttributeNpc().Attack_Contime / 1000f;
		
		bFireAttack					= false;
		bMoveAttack					= false;

												// 범위가 닿지 않으면 다가와서 공격함
		Vector3						vPos     = GameStageManager.Get.RoomMng.GetRoadPosition(1);
		Type_MoveType				vMoveType = Type_MoveType.Class_None;

		if (entity.GetAttributeNpc() != null)
			vMoveType = (Type_MoveType)entity.GetAttributeNpc().Move_Type  ;


		if (entity.transform.position.z <= vPos.z && vMoveType != Type_MoveType.FB_Move)
		{
			bReady_Attack			= false;
			bMoveAttack				= true;
			NextStateTime			= 1.5f;

			// 머리 위 느낌표
			GameObject vGaugePos	= Global.GetChild(entity.gameObject, "GaugePos");

			if (null != vGaugePos)
			{
				Vector3 vParticlePos = vGaugePos.transform.position;
				vParticlePos.y += 0.3f;

				GameObject vParticle = GameParticleManager.Get.Spawner("ExclamationMark", vParticlePos);

				vParticle.transform.parent = vGaugePos.transform;

			}
		}
		else
		{
			// When IsAttack is false, the state is left at once through UpdateState, which goes to
			// MOVE because bMoveAttack is false.
			if (!entity.IsAttack())
			{
				UpdateState(entity);
				return;
			}

			entity.ChangeAni(eMecanimState.Attack);

			// Only an actor at least 1.5 units beyond the road z fires. A closer one goes on to
			// MOVE right after the attack animation starts.
			if (entity.transform.position.z >= vPos.z + 1.5f)
				bFireAttack				= true;
			else if (entity.transform.position.z < vPos.z + 1.5f)
				UpdateState(entity);
		}
	}

	public override void Update(GameActor entity)
	{
		// Nothing moves during the first 0.5 seconds. The first frame after that sets up the dummy
		// and the speed, and later frames move the actor.
		if (bMoveAttack && NextStateDeltaTime >= 0.5f)
		{
			if (!bReady_Attack)
			{
				entity.ChangeAni(eMecanimState.MoveAttack);
		
				// 더미생성
				Transform vTrans		= GamePoolManager.Get.GameItemPool.Spawn("Dummy");

				if (null != vTrans)
				{
					entity.Move_Dummy	= vTrans.gameObject;
					vTrans.transform.position	= entity.transform.position;
					Animator			vAnim		= vTrans.GetComponent<Animator>();

					if (null != vAnim)
					{
						vAnim.SetBool("Attack", true);
					}

					entity.transform.parent = vTrans;
					Dummy_Object			= vTrans.gameObject;
				}
				
				PlayerActor			vPlayer		= Global.PlayerActor();
				
				if (null != vPlayer)
				{
					// Speed is the distance to the player at setup divided by 1, so reaching the
					// player takes about one second: 6 units gives 6 units per second.
					Speed = (vPlayer.transform.position - entity.transform.position).magnitude / 1f;		// 1초 도달 속도
				}

				bReady_Attack			= true;
			}
			else
			{
				PlayerActor			vPlayer		= Global.PlayerActor();

				if (null == vPlayer)
					return;
				
				// 이동
				Vector3				vPos	= vPlayer.transform.position - Dummy_Object.transform.position;
				// The direction is measured from the dummy to the player, but the step is applied
				// to the actor's world position.
				Vector3				vDir	= vPos.normalized * Time.smoothDeltaTime * Speed;
				
				entity.transform.position += vDir;
			}
		}
		
		AnimSpeed = entity.GetAnim().speed;

		// 다음 상태인지 검사
		if( IsNextState() )
		{
			UpdateState( entity );
		}
	}
	
	public override void Exit(GameActor entity)
	{
		if (bMoveAttack)
		{
			// Without either pool, Exit returns before Attack_Effect is despawned as well.
			if (null == GamePoolManager.Get.GameActorPool)
			{
				return;
			}
			
			if (null == GamePoolManager.Get.GameItemPool)
			{
				return;
			}
			entity.transform.parent				= GamePoolManager.Get.GameActorPool.transform;

			if (null != Dummy_Object)
			{
				GamePoolManager.Get.GameItemPool.Despawn(Dummy_Object.transform);
				Dummy_Object						= null;
			}
		}

		if (null != Attack_Effect)
		{
			Attack_Effect.Despawn();
			Attack_Effect							= null;
		}
	}

	public override void OnShotEvent(GameActor entity, bool keep)
	{
		if (!this.bFireAttack)
		{
			return;
		}
		
		// Attack_Cool_Time holds the absolute Time.time when attacking is allowed again,
		// Attack_Cooltime milliseconds from now.
		entity.Attack_Cool_Time						= Time.time + entity.GetAttributeNpc().Attack_Cooltime / 1000f;
		
		if (entity.GetAttributeNpc().Attack_Effect.Length > 0		 &&
		    null != GameStageManager.Get.WaveMng							 &&
				null != GameStageManager.Get.WaveMng.actorMng)
		{
			// The closest actor other than the caster gets the shield; when none is found, the
			// caster shields itself.
			GameActor			vActor		= GameStageManager.Get.WaveMng.actorMng.GetCloseActor(entity.transform.position, entity.gameObject);

			if (null == vActor)
				vActor				= entity;

			vActor.SetShield(2f, entity.GetAttributeNpc().Attack_Effect);
		}
	}
	
	public override void UpdateState(GameActor entity)
	{
		if (bMoveAttack)
		{
			// Move-attack damage is Melee_Damage plus the spawn data's Attack_Add_Value when spawn
			// data is present.
			float vDamage		= entity.GetAttributeNpc().Melee_Damage ;

			if (entity.SpawnData != null)
				vDamage += entity.SpawnData.Attack_Add_Value ;

			Global.PlayerActor().OnDamage (vDamage);
			entity.ChangeState (eState.DISAPPEAR);
		}
		else
		{
			// The random MOVE duration is passed as arg; the integer Random.Range never returns
			// Move_Time_Max.
			int vRandom				= UnityEngine.Random.Range(entity.GetAttributeNpc().Move_Time_Min, entity.GetAttributeNpc().Move_Time_Max);
	
			entity.ChangeState (eState.MOVE, vRandom);
		}
	}
	
}
