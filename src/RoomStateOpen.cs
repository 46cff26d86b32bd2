/*
 * Opens the door on entry, then sends the actor back to IDLE after a fixed half-second timer.
 */
using UnityEngine;

public class RoomStateOpen : FSMState<GameActor>
{
    override public void Enter(GameActor entity, int arg = 0)
    {
        // This delay is fixed; arg is ignored by this state.
        NextStateTime = 0.5f;
        NextStateDeltaTime = 0;

        entity.OnOpenDoor(false);
    }

    override public void Update(GameActor entity)
    {
        if (IsNextState())
        {
            UpdateState(entity);
        }
    }

    override public void Exit(GameActor entity)
    {
    }

    override public void UpdateState(GameActor entity)
    {
        entity.ChangeState(eState.IDLE);
    }
}
