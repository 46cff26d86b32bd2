/*
 * Resting door state: entry zeroes both timer fields, and nothing happens per frame until another
 * state is requested.
 */
using UnityEngine;

public class RoomStateIdle : FSMState<GameActor>
{
    override public void Enter(GameActor entity, int arg = 0)
    {
        NextStateTime = 0;
        NextStateDeltaTime = 0;
    }

    override public void Update(GameActor entity)
    {
        // nothing here..
    }

    override public void Exit(GameActor entity)
    {
    }
    
    override public void UpdateState(GameActor entity)
    {
    }
}
