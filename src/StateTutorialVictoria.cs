/*
 * Steps the Victoria tutorial. Enter branches on StateStep and the manager's IsSpawn and IsDeath
 * flags to pause with the Tuto_Victoria typing image or resume play, toggling ShotSkip and
 * IsSpawnSkip and turning on the gauge or hand indicators. In step 2, Update keeps the gauge
 * indicator on the UVictoriaGauge; in steps 4 to 6, it swings the hand indicator back and forth
 * across the tutorial actors. Enter clears bInit_Hand_UI whenever it shows the hand, so Update
 * recomputes the sweep from the actors' current positions.
 */
using UnityEngine;

public class StateTutorialVictoria : FSMTutorialState
{
	/// <summary>
	/// False until Update has computed the sweep endpoints; the first qualifying frame only sets
	/// them up and does not move the hand.
	/// </summary>
	bool bInit_Hand_UI = false;
	Vector3 UI_Pos_Start;
	Vector3 UI_Pos_End;
	Vector3 UI_Current_Pos;
	/// <summary>
	/// Sweep direction: false heads toward UI_Pos_End, true heads back toward UI_Pos_Start.
	/// </summary>
	bool bInverse = false ;

	public override void Enter(int arg = 0)
	{
		switch(GameTutorialManager.Get.StateStep)
		{
		case 1:
			Global.PlayerActor().ShotSkip = true ;
			GameStageManager.Get.WaveMng.IsSpawnSkip = true;
			Time.timeScale = 0f;
			GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);
			break;
		case 2:
			Global.PlayerActor().ShotSkip = true ;
			GameStageManager.Get.WaveMng.IsSpawnSkip = true;
			Time.timeScale = 0f;
			GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);
			NGUITools.SetActive( GameTutorialManager.Get.Gauage_Indicate_UI, true);
			break;


		case 3 :
			if( GameTutorialManager.Get.IsSpawn == true )
			{
				GameTutorialManager.Get.InitUI();
				Time.timeScale = 0f;
				GameTutorialManager.Get.IsSpawn = false;
				Global.PlayerActor().ShotSkip = false ;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);
			}
			else
			{
				Time.timeScale = 1f;
				GameTutorialManager.Get.InitUI();
			}
			break ;

		case 4 :
			// A death is handled before a spawn when both flags are set.
			if( GameTutorialManager.Get.IsDeath == true )
			{
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				GameStageManager.Get.WaveMng.IsSpawnSkip = false;
				GameTutorialManager.Get.IsDeath = false ;
			}
			else if( GameTutorialManager.Get.IsSpawn == true )
			{
				GameTutorialManager.Get.InitUI();
				GameStageManager.Get.WaveMng.IsSpawnSkip = true;
				GameTutorialManager.Get.IsSpawn = false ;
				Time.timeScale = 0f;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);
			}
			else
			{
				GameTutorialManager.Get.InitUI();
				Global.PlayerActor().ShotSkip = false ;
				Time.timeScale = 1f;
				NGUITools.SetActive( GameTutorialManager.Get.Indicate_Hand_UI, true );
				bInit_Hand_UI = false ;
			}

			break;
		case 5 :
			if( GameTutorialManager.Get.IsDeath == true )
			{
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				GameTutorialManager.Get.IsDeath = false ;
				GameTutorialManager.Get.IsSpawn = false ;
				GameStageManager.Get.WaveMng.IsSpawnSkip = false;
				Time.timeScale = 0f;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);
			}
			else
			{
				GameTutorialManager.Get.InitUI();
				Time.timeScale = 1f;
				NGUITools.SetActive( GameTutorialManager.Get.Indicate_Hand_UI, true );
				bInit_Hand_UI = false ;
			}
			break;

		case 6 :
			if( GameTutorialManager.Get.IsDeath == true )
			{
				GameTutorialManager.Get.InitUI();
				GameTutorialManager.Get.Tutorial_Actors.Clear();
				GameStageManager.Get.WaveMng.IsSpawnSkip = false;
				GameTutorialManager.Get.IsDeath = false ;
				Time.timeScale = 0f;
				GameTutorialManager.Get.TypingImageUI(Type_Tutorial.Tuto_Victoria);
			}
			else if( GameTutorialManager.Get.IsSpawn == true )
			{
				GameStageManager.Get.WaveMng.IsSpawnSkip = true;
				NGUITools.SetActive( GameTutorialManager.Get.Indicate_Hand_UI, true );
				bInit_Hand_UI = false ;
				Global.PlayerActor().ShotSkip = false ;
				GameTutorialManager.Get.IsSpawn = false ;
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
		// The gauge is looked up by name each frame; if the root or gauge is missing, the
		// indicator keeps its last position.
		if( GameTutorialManager.Get.StateStep == 2 && GameTutorialManager.Get.Gauage_Indicate_UI.activeSelf )
		{
            GameObject root = GameObject.Find("UIGameRoot");
            if( root != null )
            {
                UVictoriaGauage gauage = root.GetComponentInChildren<UVictoriaGauage>();
                if( gauage != null )
                {
                    GameTutorialManager.Get.Gauage_Indicate_UI.transform.position = gauage.transform.position;
                }
            }
		}

		if( GameTutorialManager.Get.StateStep == 4 || GameTutorialManager.Get.StateStep == 5 || GameTutorialManager.Get.StateStep == 6 )
		{
			// The hand only moves while no spawn event is pending.
			if( GameTutorialManager.Get.Indicate_Hand_UI.activeSelf == true && GameTutorialManager.Get.IsSpawn == false )
			{
				if( bInit_Hand_UI == false )
				{
					float temp = 0f ;
					// With one actor, the sweep runs from one unit left of it to one unit right.
					if( GameTutorialManager.Get.Tutorial_Actors.Count == 1 )
					{
						UI_Pos_Start = GameTutorialManager.Get.Tutorial_Actors[0].transform.position;
						UI_Pos_Start.x -- ;
						UI_Pos_End = GameTutorialManager.Get.Tutorial_Actors[0].transform.position;
						UI_Pos_End.x ++ ;
						UI_Current_Pos = UI_Pos_Start ;
					}
					else
					{
						// With several actors, the first seeds both ends; later ones left of the
						// first actor's x move the start, and the others move the end. For actors
						// at x 3, 1, 5: start 2 and end 4, then start 0, then end 6. A temp of 0
						// counts as unset, so a first actor at x 0 lets the next one reseed both
						// ends; an empty list leaves the old endpoints.
						foreach( GameActor actor in GameTutorialManager.Get.Tutorial_Actors )
						{
							if( temp == 0 )
							{
								temp = actor.transform.position.x ;
								UI_Pos_Start = actor.transform.position ;
								UI_Pos_Start.x -- ;
								UI_Pos_End = actor.transform.position ;
								UI_Pos_End.x += 1  ;
							}
							else if( actor.transform.position.x < temp  )
							{
								UI_Pos_Start = actor.transform.position ;
								UI_Pos_Start.x -- ;
							}
							else
							{
								UI_Pos_End = actor.transform.position ;
								UI_Pos_End.x += 1 ;
							}
						}
						UI_Current_Pos = UI_Pos_Start;
					}
				
					bInverse = false ;
					bInit_Hand_UI = true ;
				}
				else
				{
					Vector3 direction = (UI_Pos_End-UI_Pos_Start);
					// Moves 8 world units per second along the normalized start-to-end direction,
					// scaled by Time.deltaTime, so the hand stands still while timeScale is 0.
					// With endpoints 0 and 6, one leg takes 0.75 s.
					Vector3 current = direction.normalized*Time.deltaTime*8f;
					if( bInverse == false )
					{
						UI_Current_Pos += current ;
						// The turnaround is tested and clamped on x only.
						if( UI_Current_Pos.x > UI_Pos_End.x )
						{
							UI_Current_Pos.x = UI_Pos_End.x ;
							bInverse = true ;
						}
					}
					else
					{
						UI_Current_Pos -= current ;
						if( UI_Current_Pos.x < UI_Pos_Start.x )
						{
							UI_Current_Pos.x = UI_Pos_Start.x ;
							bInverse = false ;
						}
					}

				

					Vector3 UI_Movepos = UI_Current_Pos;
					// Converts through the main camera's viewport into the GUI camera's world
					// space with z zeroed, so the hand sits over the world point.
					Vector3 uipos = Camera.main.WorldToViewportPoint(UI_Movepos);
					Camera ui_camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
					uipos = ui_camera.ViewportToWorldPoint(uipos);
					uipos.z = 0 ;
					GameTutorialManager.Get.Indicate_Hand_UI.transform.position = uipos;

				}
			}
		}
	}

	public override void Exit(){}
	public override void UpdateState(){}
}
