/*
 * Keeps tutorial states keyed by Type_Tutorial and switches between them. Configure registers each
 * state object, and ChangeState looks the new one up, calls Exit on the old state and then Enter
 * on the new one. Update forwards each frame to whichever state is current. The outgoing state and
 * its remaining timer in milliseconds are saved, so RevertToPreviousState can re-enter it.
 */
using UnityEngine;
using System.Collections.Generic;

public class FSMMachine
{
	protected Dictionary<Type_Tutorial, object> StateList = new Dictionary<Type_Tutorial, object>();
	
	// Current States
	private FSMTutorialState CurrentState;
	private FSMTutorialState PreviousState;
	
	// Current State index
	private Type_Tutorial CurrentStateIndex;
	private Type_Tutorial PreviousStateIndex;

	// 이전 State 의 남은 시간
	private int PreviousStateValue = 0;

    public FSMTutorialState GetState(Type_Tutorial state)
    {
		object get_state = null ;
		if(StateList.TryGetValue(state, out get_state) == false )
			return null;

        return (FSMTutorialState)get_state	;
    }

    public Type_Tutorial GetState()
    {
        return CurrentStateIndex;
    }

	/// <summary>
	/// Awake 되자마자 호출 됨.
	/// </summary>
	public void Awake()
    {
		CurrentState	= null ; 
		PreviousState	= null ;
    }

	public void Configure(FSMTutorialState InitialState , Type_Tutorial state )
    {
		// Dictionary.Add throws on a key that is already registered, so each type can be
		// configured once until Unregister clears the list.
		StateList.Add( state, InitialState );
    }

    // Update is called once per frame
    public void Update()
	{
		if (CurrentState != null)
			CurrentState.Update();
	}
    
	/// <summary>
	/// State change
	/// Param : 주기 (mil second)
	/// </summary>
    public void ChangeState(Type_Tutorial NewState, int arg)
    {
        FSMTutorialState NewState_ = GetState(NewState);

        // An unregistered key leaves the current and previous state unchanged.
        if (NewState_ != null)
		{
			PreviousStateIndex	= CurrentStateIndex;
			PreviousState		= CurrentState;
			if( CurrentState != null )
				PreviousStateValue = CurrentState.GetRemainNextStateTime() ;
			
			if (CurrentState != null) 
				CurrentState.Exit();
			
			CurrentStateIndex	= NewState;
			CurrentState 		= NewState_ ;

			CurrentState.Enter(arg);
		}
    }

    public void RevertToPreviousState()
    {
        if (PreviousState != null)
		{
			ChangeState(PreviousStateIndex,PreviousStateValue);
		}
    }

    public void Unregister()
    {
		StateList.Clear();
    }
}
