/*
 * Each frame, once the actor's owner is in IDLE, this switches the owner and then the actor itself
 * to KNOCK. Without an owner it does nothing.
 */
using UnityEngine;

public class StateIdle : FSMState<GameActor>
{
	public StateIdle()
	{
	}
	
	public override void Enter(GameActor entity, int arg)
	{
	}
	
	public override void Update(GameActor entity)
	{
		UpdateState(entity);
	}
	
	public override void Exit(GameActor entity)
	{
	}

	public override void UpdateState(GameActor entity)
	{
		if (entity.GetOwner() != null)
		{
			if (entity.GetOwner().GetCurrentState() == eState.IDLE)
			{
				entity.GetOwner().ChangeState(eState.KNOCK);
				entity.ChangeState(eState.KNOCK);
			}
		}
	}
}
