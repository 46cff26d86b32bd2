/*
 * Pauses and shows the typing image for the manager's current tutorial type, letting one class
 * serve several types.
 */
using UnityEngine;

public class StateTutorialMonster : FSMTutorialState
{
	public override void Enter(int arg = 0)
	{
		Time.timeScale = 0f;
		GameTutorialManager.Get.TypingImageUI(GameTutorialManager.Get.GetCurrentState());
	}

	public override void Update(){}
	public override void Exit(){}
	public override void UpdateState(){}
}
