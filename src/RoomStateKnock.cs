/*
 * Starts the knock animation and lamp on entry, then times arg milliseconds, converted to seconds,
 * before calling UpdateState.
 */
using UnityEngine;

public class RoomStateKnock : FSMState<GameActor>
{
    override public void Enter(GameActor entity, int arg = 0)
    {
        // For example, arg 2000 gives 2 seconds.
        NextStateTime = arg / 1000f ;
        NextStateDeltaTime = 0;

        entity.OnKnock();
    }

    public override void Update(GameActor entity)
    {
        if(IsNextState())
        {
			UpdateState(entity);
		}
    }

    public override void Exit(GameActor entity)
    {
    }
    
    public override void UpdateState(GameActor entity)
    {
    }
}
