/*
 * Waits arg milliseconds, or 0.7 seconds when arg is 0, with the gauge hidden and part colliders
 * disabled. It then returns the actor under the pool, releases its Move_Dummy, and hides and ends
 * it.
 */
using UnityEngine;

public class StateRescueDisappear : FSMState<GameActor>
{
	public StateRescueDisappear()
	{
	}
	
	public override void Enter(GameActor entity, int arg)
	{
		if( arg != 0 )
			NextStateTime		= arg / 1000f;
		else
			NextStateTime		= 0.7f;
		
		NextStateDeltaTime		= 0f;

		if( entity.IsRender() )
			entity.SetGaugeEnable( false );

		ActorPart[] vParts		= entity.GetComponentsInChildren<ActorPart>();
		
		foreach(ActorPart vPart in vParts)
		{
			vPart.SetColliderEnable(false);
		}
	}

	public override void Update(GameActor entity)
	{
		// 다음 상태인지 검사
		if( IsNextState() )
		{
			UpdateState( entity );
		}
	}

	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		if (null != GamePoolManager.Get.GameActorPool)
		{
			entity.transform.parent			= GamePoolManager.Get.GameActorPool.transform;
			
			if (null != entity.Move_Dummy)
			{
				GamePoolManager.Get.GameItemPool.Despawn(entity.Move_Dummy.transform);
				entity.Move_Dummy			= null;	
			}
			entity.SetMeshRenderEnable(false);		// 화면에 그리지 않도록
			entity.SetEnd(true);					// 종료상태로 설정
		}
		// NONE is entered even without an actor pool; the actor is then left visible and not
		// ended.
		entity.ChangeState(eState.NONE);
	}
}
