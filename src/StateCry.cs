/*
 * Plays the WrongHit animation and waits arg milliseconds, or 1 second when arg is 0. It then
 * hides the actor and marks it ended without changing its state.
 */
using UnityEngine;

public class StateCry : FSMState<GameActor>
{
	public StateCry()
	{
	}
	
	public override void Enter(GameActor entity, int arg)
	{
		if( arg != 0 )
			NextStateTime			= arg / 1000f;
		else
		NextStateTime					= 1f;
		
		NextStateDeltaTime				= 0f;
		
		entity.ChangeAni(eMecanimState.WrongHit);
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
		entity.SetMeshRenderEnable(false);
		entity.SetEnd(true);
	}
}
