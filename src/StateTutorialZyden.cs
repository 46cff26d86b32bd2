/*
 * Tutorial steps chosen by GameTutorialManager's StateStep. Each step pauses the game with
 * Time.timeScale = 0 while a typed message is shown, or resumes it until a spawn or kill flag is
 * raised. Player input and wave spawning are toggled to match. Steps outside 1–6 do nothing.
 */
using UnityEngine;

// 티안나 튜토리얼
public class StateTutorialZyden : FSMTutorialState
{
	public override void Enter(int arg = 0)
	{
		PlayerActor player_actor = Global.PlayerActor();
		switch(GameTutorialManager.Get.StateStep)
		{
		case 1 :
			player_actor.ShotSkip = true ;
			player_actor.MoveSkip = true;
			GameStageManager.Get.WaveMng.IsSpawnSkip = true;
			// Step 1 locks shooting, movement and spawning and freezes time for the first message.
			Time.timeScale = 0f;
			GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zyden);
			break ;
		case 2 :
			GameTutorialManager.Get.InitUI();
			GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zyden);
			break ;
		case 3 :
		case 5 :
			// Steps 3 and 5 wait for the IsSpawn flag. Until it is set, time runs and the UI is
			// reset. Once it is set, the flag is consumed, spawning stops, the player is freed and
			// time is frozen for the next message.
			if( GameTutorialManager.Get.IsSpawn == true )
			{
				// 몬스터가 모두 등장 했다
				GameStageManager.Get.WaveMng.IsSpawnSkip = true;
				GameTutorialManager.Get.IsSpawn = false;
				player_actor.ShotSkip = false ;
				player_actor.MoveSkip = false;
				Time.timeScale = 0f;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zyden);
			}
			else
			{
				Time.timeScale = 1f;
				GameTutorialManager.Get.InitUI();
			}
			break ;
		case 4 :
		case 6 :
			// Steps 4 and 6 wait for IsDeath. When set, spawning resumes, the flag and the tracked
			// tutorial actors are cleared, and time is frozen for the message.
			if( GameTutorialManager.Get.IsDeath == true )
			{
				// 등장한 몬스터를 모두 잡았다
				GameTutorialManager.Get.InitUI();
				GameStageManager.Get.WaveMng.IsSpawnSkip = false;
				GameTutorialManager.Get.IsDeath = false;
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				Time.timeScale = 0f;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zyden);
			}
			else
			{
				Time.timeScale = 1f;
				GameTutorialManager.Get.InitUI();
			}
			break ;
		}
	}

	public override void Update() {}
	public override void Exit() {}
	public override void UpdateState() {}
}
