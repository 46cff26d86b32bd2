/*
 * Shows one of three end-of-stage panels. Init hides all three and runs from Start and at the head
 * of every SetGameOver call, so only the requested panel stays visible. GAME_OVER takes its label
 * from the UI text table, MISSION_FAIL shows the caller's text, and STAGE_CLEAR only shows its
 * panel.
 */
using UnityEngine;

public class UGameOver : MonoBehaviour 
{
	public enum eGAMEOVER_TYPE
	{
		GAME_OVER,
		STAGE_CLEAR,
		MISSION_FAIL,
	}

	public GameObject GameOver_Obj;
	public GameObject StageClear_Obj;
	public GameObject MissionFail_Obj;


	// Use this for initialization
	void Start () 
	{
		Init();
	}

	public void Init()
	{
		//폐관련 오브젝트 비활성화
		NGUITools.SetActive(GameOver_Obj, false);
		NGUITools.SetActive(StageClear_Obj, false);
		NGUITools.SetActive(MissionFail_Obj, false);
	}

	public void SetGameOver(eGAMEOVER_TYPE e, string text)
	{
		Init();

		
		GameObject tweenObj = null;
		switch(e)
		{
		case eGAMEOVER_TYPE.GAME_OVER:
			NGUITools.SetActive(GameOver_Obj, true);
			tweenObj = GameOver_Obj;

			UILabel label = GameOver_Obj.GetComponentInChildren<UILabel>();
			if( null != label )
			{
				label.text = Global.GetUITableString(Type_UIText.UI_TEXT_308);
			}

			break;
		case eGAMEOVER_TYPE.MISSION_FAIL:
			NGUITools.SetActive(MissionFail_Obj, true);
			tweenObj = MissionFail_Obj;
			// label is declared in the GAME_OVER case but belongs to the whole switch scope, so it
			// is reused here.
			label = MissionFail_Obj.GetComponentInChildren<UILabel>();
			if( null != label )
			{
				label.text = text;
			}

			break;
		case eGAMEOVER_TYPE.STAGE_CLEAR:
			NGUITools.SetActive(StageClear_Obj, true);
			tweenObj = StageClear_Obj;
			break;
		}
	}
}
