/*
 * Generic base for lobby tutorial states, adding a frame-time countdown that tells a state when to
 * advance.
 */
using UnityEngine;

public abstract class FSMLobbyTutorialState<T>
{
    protected float NextStateTime;
    protected float NextStateDeltaTime;

    public abstract void Enter( T Entity, int arg );
    public abstract void Update( T Entity );
    public abstract void Exit( T Entity );

    public abstract void UpdateState( T entity );
    /// <summary>
    /// Accumulates frame time and returns true, resetting, once NextStateTime is reached; the
    /// public helpers work in milliseconds, so adding 500 adds 0.5 s.
    /// </summary>
    protected bool IsNextState()
    {
        if ( NextStateDeltaTime < NextStateTime )
        {
            NextStateDeltaTime += Time.deltaTime;
            return false;
        }

        NextStateDeltaTime = 0;

        return true;
    }

    public int GetRemainNextStateTime()
    {
        float arg = ( NextStateTime - NextStateDeltaTime ) * 1000;

        return (int)arg;
    }

    public void SetNextStateTimePlus( int arg )
    {
        NextStateTime += (float)arg / 1000;
    }
}
