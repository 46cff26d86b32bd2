/*
 * Waits arg milliseconds after entry, then closes the door and returns the actor to IDLE.
 */
using UnityEngine;

public class RoomStateClose : FSMState<GameActor>
{
    public override void Enter(GameActor entity, int arg = 0)
    {
        // Converts milliseconds to seconds; for example, arg 1500 gives 1.5.
        NextStateTime = arg / 1000f;
        NextStateDeltaTime = 0;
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
        entity.OnCloseDoor();
		entity.ChangeState(eState.IDLE);
    }
}
