/*
 * Drives a first-run lobby tutorial as a short sequence of numbered steps. StarTutorial resumes
 * from a step number kept in per-user storage. Each OnTouch first switches off the tutorial hints
 * on the rune-hold and story stage-list panels, then does one of three things: advances a balloon
 * step, turns one panel's hint back on, or ends the tutorial. Ending writes a per-user flag that
 * makes IsTutorial false from then on.
 */
using UnityEngine;

public class GameStartTutorial : MonoBehaviour {

	public GameObject BalloonPanel;
	UILabel TutorialLabel;

	private static GameStartTutorial _instance = null;
	/// <summary>
	/// Lazily looks up the scene object named GameStartTutorial. While no such object exists it
	/// returns null and searches again on the next call.
	/// </summary>
	public static GameStartTutorial Get
	{
		get
		{
			if (null == _instance)
			{
				GameObject find_obj = GameObject.Find("GameStartTutorial");
				
				if (null != find_obj)
				{
					_instance = find_obj.GetComponent<GameStartTutorial>();
				}
			}

			return _instance;
		}
	}


	public eStartTutorialState TutorialState { get; private set; }
	
	void Awake()
	{
		
	}
	
	void InitBalloon()
	{
		if(TutorialLabel == null)
			return;

	}
	
	void Balloon(int index)
	{
	}
	
	/// <summary>
	/// True only when the per-user finish flag is unset (it reads as false when absent) and the
	/// player's stage list is empty.
	/// </summary>
	public bool IsTutorial()
	{
		if( !GameDataSerializeManager.GetBoolUserID("StartTutorial", false) && 
		    Global.PlayerInfo.StageList.Count == 0 )
			return true;

		return false;
	}
	
	public void StarTutorial()
	{
		if(IsTutorial())
		{
			// A missing stored step reads as 0, which the increment below turns into step 1.
			TutorialState = (eStartTutorialState)GameDataSerializeManager.GetIntUserID("TutorialStateStep", 0);

			TutorialState = (eStartTutorialState)(TutorialState+1);
			Balloon((int)TutorialState);
		}
		else
		{
			NGUITools.SetActive(BalloonPanel, false);
		}
	}
	
	public void OnTouch()
	{
		SceneLobby lobby_scene = Global.GetLobbyScene();

		if(lobby_scene.RuneHoldScript != null)
		{
			lobby_scene.RuneHoldScript.SetStartTutorial(false);
		}
		if(lobby_scene.StoryActStageListScript != null)
		{
			lobby_scene.StoryActStageListScript.SetStartTutorial(false);
		}

		NGUITools.SetActive(BalloonPanel, false);

		// BALLOON_01 moves on to the next balloon, BALLOON_02 and BALLOON_03 hand the hint to a
		// panel, and any other state finishes the tutorial.
		switch(TutorialState)
		{
		case eStartTutorialState.BALLOON_01:
			TutorialState = (eStartTutorialState)((int)TutorialState + 1);
			Balloon((int)TutorialState);
			break;
		case eStartTutorialState.BALLOON_02:
			if(lobby_scene.RuneHoldScript != null)
			{
				lobby_scene.RuneHoldScript.SetStartTutorial(true);
			}
			break;
		case eStartTutorialState.BALLOON_03:
			if(lobby_scene.StoryActStageListScript != null)
			{
				lobby_scene.StoryActStageListScript.SetStartTutorial(true);
			}
			break;
		default:
			FinishTutorial();
			break;
		}
	}

	public void FinishTutorial()
	{
		if(IsTutorial())
		{
			SceneLobby lobby_scene = Global.GetLobbyScene();
			
			if(lobby_scene.RuneHoldScript != null)
			{
				lobby_scene.RuneHoldScript.SetStartTutorial(false);
			}
			if(lobby_scene.StoryActStageListScript != null)
			{
				lobby_scene.StoryActStageListScript.SetStartTutorial(false);
			}
		}
		// Written even when IsTutorial is already false, so once finished the tutorial never
		// restarts.
		GameDataSerializeManager.SetBoolUserID("StartTutorial", true);
	}
}
