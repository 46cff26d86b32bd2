/*
 * Generic state machine over FSMState objects registered by eState index. ChangeState exits the
 * current state and enters the next, saving the old state's remaining time in milliseconds so that
 * RevertToPreviousState can re-enter it with that value as its arg.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class FSMState<T>
{
	protected float NextStateTime		= 0 ;
	protected float NextStateDeltaTime	= 0 ;

	// 애니메이션 속도 (0 이면 시간도 멈춘다)
	public float AnimSpeed = 1f;
	// 이동 공격중 (피격 모션 스킵)
	public bool bMoveAttack = false;

	public abstract void Enter(T entity, int arg);
	public abstract void Update(T entity);
	public abstract void Exit(T entity);
	public abstract void UpdateState(T entity);

	public virtual void OnShotEvent(T entity, bool keep) {}

	protected bool IsNextState()
	{
		// Accumulates scaled time until NextStateTime is reached, then reports true once and
		// restarts from zero.
		if( NextStateDeltaTime < NextStateTime )
		{
			NextStateDeltaTime += Time.deltaTime * AnimSpeed;
			return false;
		}

		NextStateDeltaTime = 0;
		return true;
	}

	// 남은 시간 (ms)
	public int GetRemainNextStateTime()
	{
		// For example, a NextStateTime of 2 s with 0.5 s elapsed gives 1500; the value goes
		// negative once elapsed time passes the target.
		return (int)((NextStateTime - NextStateDeltaTime) * 1000);
	}

	// 되돌아 갈때 이어서 진행할 시간 (ms)
	public int GetStateTime()
	{
		return Mathf.Max(0, GetRemainNextStateTime());
	}

	public void SetNextStateTimePlus(int arg)
	{
		NextStateTime += arg / 1000f;
	}
}

public class FiniteStateMachine<T>
{
	private T Owner;
	private Dictionary<eState, FSMState<T>> StateList = new Dictionary<eState, FSMState<T>>();

	private FSMState<T> CurrentState;
	private FSMState<T> PreviousState;
	private eState CurrentStateIndex = eState.NONE;
	private eState PreviousStateIndex = eState.NONE;
	private int PreviousStateValue = 0;

	public void SetOwner(T owner)
	{
		Owner = owner;
	}

	public void Configure(FSMState<T> state, eState index)
	{
		StateList[index] = state;
	}

	public void Configure(FSMState<T> state, int index)
	{
		Configure(state, (eState)index);
	}

	public eState GetState()
	{
		return CurrentStateIndex;
	}

	public FSMState<T> GetState(eState index)
	{
		FSMState<T> state = null;
		StateList.TryGetValue(index, out state);
		return state;
	}

	public void Update()
	{
		if (null != CurrentState)
			CurrentState.Update(Owner);
	}

	public void ChangeState(eState index, int arg)
	{
		FSMState<T> next = GetState(index);
		// An unregistered index leaves the current state running untouched.
		if (null == next)
			return;

		PreviousStateIndex = CurrentStateIndex;
		PreviousState = CurrentState;
		if (null != CurrentState)
		{
			// Stays unchanged when there was no current state, so a revert would reuse an older
			// value.
			PreviousStateValue = CurrentState.GetRemainNextStateTime();
			CurrentState.Exit(Owner);
		}

		CurrentStateIndex = index;
		CurrentState = next;
		CurrentState.Enter(Owner, arg);
	}

	public void RevertToPreviousState()
	{
		// Reverting also records the current state as previous, so two reverts in a row swap back.
		if (null != PreviousState)
			ChangeState(PreviousStateIndex, PreviousStateValue);
	}

	public void Unregister()
	{
		StateList.Clear();
		CurrentState = null;
		PreviousState = null;
		CurrentStateIndex = eState.NONE;
		PreviousStateIndex = eState.NONE;
	}
}
