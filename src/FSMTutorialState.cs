using UnityEngine;

[System.Serializable]
public abstract class FSMTutorialState
{
	protected float NextStateTime		= 0 ;
	protected float NextStateDeltaTime	= 0 ;

    /// <summary>
    /// Enter() is called once when the machine is change state to this
    /// </summary>
	public abstract void Enter(int arg = 0) ;

    /// <summary>
    /// Update() is called once every frame
    /// </summary>
	public abstract void Update();

    /// <summary>
    /// Exit() is called once when the machine leaves this state
    /// </summary>
	public abstract void Exit();

	public abstract void UpdateState();

	/// <summary>
	/// State 타임 체크
	/// </summary>
	protected bool IsNextState()
	{
		// Counts up by RealTime.deltaTime until NextStateTime is reached, then resets to 0 and
		// returns true. With NextStateTime 0 it returns true on every call.
		if( NextStateDeltaTime < NextStateTime  )
		{
			NextStateDeltaTime += RealTime.deltaTime ;
			return false ;
		}

		NextStateDeltaTime = 0 ;

		return true ;
	}

	/// <summary>
	/// 남은 시간을 리턴함.
	/// </summary>
	public int GetRemainNextStateTime()
	{
		// Converts seconds to truncated milliseconds. For example, NextStateTime 1.5 with 0.4
		// elapsed gives 1100.
		float remain_time =  (NextStateTime - NextStateDeltaTime)*1000 ;
		return (int)remain_time ;
	}

	/// <summary>
	/// 다음 업데이트타임을 더해준다.
	/// </summary>
	public void SetNextStateTimePlus(int arg)
	{
		// arg is in milliseconds, so 500 adds 0.5 s.
		NextStateTime += arg / 1000f;
	}
}
