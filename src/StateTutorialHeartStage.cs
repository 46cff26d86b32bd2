/*
 * Pauses the game and shows the Tuto_DropHeart typing image on entry; the other callbacks do
 * nothing.
 */
using UnityEngine;

public class StateTutorialHeartStage : FSMTutorialState
{
	public override void Enter(int arg = 0)
	{
		Debug.Log("timeScale");
		Time.timeScale = 0f;
		GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_DropHeart);
	}

	public override void Update(){}
	public override void Exit(){}
	public override void UpdateState(){}
}
