/*
 * Pauses the game and shows the Tuto_GetItem typing image on entry; the other callbacks are empty.
 */
using UnityEngine;

public class StateTutorialLootItem : FSMTutorialState
{
	public override void Enter(int arg = 0)
	{
		Time.timeScale = 0f;
		GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_GetItem);
	}

	public override void Update(){}
	public override void Exit(){}
	public override void UpdateState(){}
}
