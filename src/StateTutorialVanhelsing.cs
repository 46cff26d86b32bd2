/*
 * Shows the movement tutorial panel without pausing time; if the panel carries a MoveTutorial
 * component, resets it and selects tutorial 1.
 */
using UnityEngine;

public class StateTutorialVanhelsing : FSMTutorialState
{
	public override void Enter(int arg = 0)
	{
		NGUITools.SetActive( GameTutorialManager.Get.MoveTutorial_UI, true);

        MoveTutorial move = GameTutorialManager.Get.MoveTutorial_UI.GetComponent<MoveTutorial>();

        if (move != null)
        {
            move.Init();
            move.SetTutorial(1);
        }
	}

	public override void Update(){}
	public override void Exit(){}
	public override void UpdateState(){}
}
