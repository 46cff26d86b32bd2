/*
 * Monster actor that builds its own state table and, when spawned with neither spawn data nor an
 * AI, starts in the landing state.
 */
using UnityEngine;

// 일반 몬스터 (Pool/GameActorPool 의 몬스터 프리팹)
public class MonsterActor : GameActor
{
	public override void InitializeFSM()
	{
		// State ids do not always match the class bound to them, e.g. ATTACK runs
		// StateShieldSkill, HIT runs StateCry and STAND runs StateMoveInAir.
		FSM.Unregister ();
		FSM.SetOwner (this);
		FSM.Configure (new StateNothing (), eState.NONE);
		FSM.Configure (new StateIdle (), eState.IDLE);
		FSM.Configure (new StateSpawn (), eState.SPAWN);
		FSM.Configure (new StateKnock (), eState.KNOCK);
		FSM.Configure (new StateAppear (), eState.APPEAR);
		FSM.Configure (new StateStay (), eState.STAY);
		FSM.Configure (new StateMove (), eState.MOVE);
		FSM.Configure (new StateShieldSkill (), eState.ATTACK);
		FSM.Configure (new StateCry (), eState.HIT);
		FSM.Configure (new StateStun (), eState.STUN);
		FSM.Configure (new StateTemptation (), eState.TEMPTATION);
		FSM.Configure (new StateDie (), eState.DIE);
		FSM.Configure (new StateRescueDisappear (), eState.DISAPPEAR);
		FSM.Configure (new StateMoveInAir (), eState.STAND);
		FSM.Configure (new StateMoveInGround (), eState.RUN);
		FSM.Configure (new StateRescue (), eState.DISAPPEARGOOD);
		FSM.Configure (new StateLanding (), eState.LANDING);
	}

	public override void Init ()
	{
		InitializeFSM ();

		base.Init ();

		// 구출할 아이 (AI 없이 생성됨): 착지 → 달려감 → 구출
		if (null == SpawnData && null == GetAttributeNpc ().AI)
			ChangeState (eState.LANDING);

		// Runs for every monster, including the landing case above.
		OnDropSystem ();
	}
}
