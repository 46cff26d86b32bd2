/*
 * Ends any tutorial pause: restores normal time, re-enables movement and resets the UI, then
 * starts a reserved tutorial state if one is queued.
 */
using UnityEngine;

public class StateTutorialNone : FSMTutorialState
{
	public override void Enter(int arg = 0)
	{
		Time.timeScale = 1f;
		Global.PlayerActor().MoveSkip = false;
		GameTutorialManager.Get.InitUI();

		if( GameTutorialManager.Get.Reserve_State != Type_Tutorial.None )
		{
			GameTutorialManager.Get.ChangeState(GameTutorialManager.Get.Reserve_State, 0);
			// The reserve is cleared after the request, so the reserved state's Enter still sees
			// it set.
			GameTutorialManager.Get.Reserve_State = Type_Tutorial.None ;
		}
	}

	public override void Update(){}
	public override void Exit(){}
	public override void UpdateState(){}
}
