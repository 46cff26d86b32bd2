/*
 * Runs the Eri tutorial one step at a time. Enter branches on GameTutorialManager.StateStep and
 * the manager's IsSpawn and IsDeath flags. It either pauses with Time.timeScale 0 to show the
 * Tuto_Eri typing image or resumes play, and it toggles the player's ShotSkip and MoveSkip and the
 * wave spawner's IsSpawnSkip. A flag that triggers a branch is reset to false there, so the next
 * Enter takes another path.
 */
using UnityEngine;

public class StateTutorialEri : FSMTutorialState
{
	/// <summary>
	/// False while step 1 is waiting for the player's RepeatTalkRotation invoke to finish before
	/// pausing.
	/// </summary>
	private bool bRotat_End = false ;

	public override void Enter(int arg = 0)
	{
        PlayerActor player_actor = Global.PlayerActor();
		switch(GameTutorialManager.Get.StateStep)
		{
		case 1 :
			player_actor.ShotSkip = true ;
			player_actor.MoveSkip = true;
			GameStageManager.Get.WaveMng.IsSpawnSkip = true;
			bRotat_End = true;

			// If that invoke is still pending, the pause and text are deferred to Update, which
			// polls every frame.
			if( player_actor.IsInvoking("RepeatTalkRotation") == true )
			{
				bRotat_End = false;
			}
			else
			{
				Debug.Log("timeScale");
				Time.timeScale = 0f;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
			}
			break ;
		case 2 :
			// Step 2 only refreshes the UI and text; timeScale is left as it is.
			GameTutorialManager.Get.InitUI();
			GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
			break ;
		case 3 :
			if( GameTutorialManager.Get.IsSpawn == true )
			{
				Debug.Log("timeScale");
				GameStageManager.Get.WaveMng.IsSpawnSkip = true;
				Time.timeScale = 0f;
				GameTutorialManager.Get.IsSpawn = false;

				player_actor.ShotSkip = false ;
				player_actor.MoveSkip = false;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
			}
			else
			{
				Time.timeScale = 1f;
				GameTutorialManager.Get.InitUI();
			}
			break ;

		case 4 :
			if( GameTutorialManager.Get.IsDeath == true )
			{
				GameTutorialManager.Get.InitUI();
				GameStageManager.Get.WaveMng.IsSpawnSkip = false;
				GameTutorialManager.Get.IsDeath = false;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				player_actor.ShotSkip = true ;
				player_actor.MoveSkip = true;
			}
			else
			{
				Time.timeScale = 1f;
				GameTutorialManager.Get.InitUI();
			}
			break;
		case 5 :
			// A death takes precedence over a spawn when both flags are set.
			if( GameTutorialManager.Get.IsDeath == true )
			{
				GameStageManager.Get.WaveMng.IsSpawnSkip = false;
				GameTutorialManager.Get.IsDeath = false;
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
			}
			else if( GameTutorialManager.Get.IsSpawn == true )
			{
				GameStageManager.Get.WaveMng.IsSpawnSkip = true;
				GameTutorialManager.Get.IsSpawn = false;
				player_actor.ShotSkip = false ;
				player_actor.MoveSkip = false;

			}
			else
			{
				Time.timeScale = 1f;
				GameTutorialManager.Get.InitUI();
			}
			break ;
		}
	}

	public override void Update()
	{
		if( GameTutorialManager.Get.StateStep == 1 && bRotat_End == false )
		{
            PlayerActor player_actor = Global.PlayerActor();

			// Fires once the invoke has stopped; bRotat_End then blocks any repeat.
			if( player_actor.IsInvoking("RepeatTalkRotation") == false )
			{
				Debug.Log("timeScale");
				bRotat_End = true;
				player_actor.ShotSkip = true ;
				player_actor.MoveSkip = true;

				Time.timeScale = 0f;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Eri);
			}
		}
	}

	public override void Exit(){}
	public override void UpdateState(){}
}
