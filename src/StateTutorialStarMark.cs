/*
 * Pauses the game and shows the Tuto_StarMark typing image on entry; nothing else runs.
 */
using UnityEngine;

public class StateTutorialStarMark : FSMTutorialState
{
	public override void Enter(int arg = 0)
	{
		Time.timeScale = 0f;
		GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_StarMark);
	}
	
	public override void Update(){}
	public override void Exit(){}
	public override void UpdateState(){}
}
