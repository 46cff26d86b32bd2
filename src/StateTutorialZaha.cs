/*
 * Steps the Zaha tutorial. Enter branches on StateStep and the manager's IsSpawn, IsDeath and
 * IsSpawnActorClick flags to either pause with the Tuto_Zaha typing image or resume play with the
 * actor indicator. It also toggles ShotSkip and IsSpawnSkip, and resets each branch flag once
 * handled. In steps 3 and 4, Update keeps that indicator 0.5 units above the first tutorial actor.
 */
using UnityEngine;

public class StateTutorialZaha : FSMTutorialState
{
	public override void Enter(int arg = 0)
	{
		switch(GameTutorialManager.Get.StateStep)
		{
		case 1:
			Global.PlayerActor().ShotSkip = true ;
			GameStageManager.Get.WaveMng.IsSpawnSkip = true;
			Time.timeScale = 0f;
			GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zaha);
			break ;
		case 2:
			if( GameTutorialManager.Get.IsSpawn == true  )
			{
				Time.timeScale = 0f;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zaha);
				GameTutorialManager.Get.IsSpawn = false ;
			}
			else
			{
				Time.timeScale = 1f;
				GameTutorialManager.Get.InitUI();
			}
			break ;
		case 3:
			// The flags are checked in the order click, death, spawn, so only the first one set
			// acts on this entry.
			if( GameTutorialManager.Get.IsSpawnActorClick == true )
			{
				GameTutorialManager.Get.InitUI();	
			}
			else if( GameTutorialManager.Get.IsDeath == true )
			{
				GameTutorialManager.Get.InitUI();	
				GameTutorialManager.Get.IsDeath = false ;
				GameTutorialManager.Get.IsSpawn = false ;
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				GameStageManager.Get.WaveMng.IsSpawnSkip = false;
				Global.PlayerActor().ShotSkip = true ;
			}
			else if( GameTutorialManager.Get.IsSpawn == true )
			{
				GameTutorialManager.Get.InitUI();
				GameStageManager.Get.WaveMng.IsSpawnSkip = true;
				Time.timeScale = 0f;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zaha);
				GameTutorialManager.Get.IsSpawn = false ;
			}
			else
			{
				// With nothing pending, resume, show the indicator over the first actor and allow
				// shooting.
				GameTutorialManager.Get.InitUI();
				Time.timeScale = 1f;
				NGUITools.SetActive( GameTutorialManager.Get.GameActorIndicate_UI, true );
				Global.PlayerActor().ShotSkip = false ;
			}
			break ;
		case 4 :
			if( GameTutorialManager.Get.IsDeath == true )
			{
				Global.PlayerActor().ShotSkip = false ;
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.IsDeath = false ;
				GameTutorialManager.Get.IsSpawn = false ;
				GameStageManager.Get.WaveMng.IsSpawnSkip = false;
				Global.PlayerActor().ShotSkip = false ;
				Time.timeScale = 0f;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Zaha);
			}
			else
			{
				GameTutorialManager.Get.InitUI();
				Time.timeScale = 1f;
          	  	NGUITools.SetActive( GameTutorialManager.Get.GameActorIndicate_UI, true );
				Global.PlayerActor().ShotSkip = false ;
			}
			break ;
		}
	}
    
    public override void Update()
    {
        if (GameTutorialManager.Get.StateStep == 3 || GameTutorialManager.Get.StateStep == 4)
        {
            // Tutorial_Actors must hold at least one actor while the indicator is active.
            if (GameTutorialManager.Get.GameActorIndicate_UI.activeSelf)
            {
                Vector3 actor_pos = GameTutorialManager.Get.Tutorial_Actors[0].transform.position;
                actor_pos.y += 0.5f ;
                
                // Main-camera viewport coordinates are re-projected through the GUI-layer camera,
                // with z zeroed onto the UI plane.
                Vector3 uipos = Camera.main.WorldToViewportPoint(actor_pos);

                Camera ui_camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
                uipos = ui_camera.ViewportToWorldPoint(uipos);
                uipos.z = 0;
                GameTutorialManager.Get.GameActorIndicate_UI.transform.position = uipos;
            }
        }
    }

	public override void Exit(){}
	public override void UpdateState(){}
}
