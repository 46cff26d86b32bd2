/*
 * Drives the player's own rank result panel. init replays the position and rotation tweens on the
 * two rank entries from their start and hides the up and down markers, which onShowUpDown shows
 * later. onBtnOk hands the stored game clear results to the game scene and then hides this panel.
 */
using UnityEngine;

public class URankSelfPanel : MonoBehaviour
{
    public GameObject obMy;
    public GameObject obOther;
    public GameObject obUp;
    public GameObject obDown;

	void Start () 
    {

	}

    /// <summary>
    /// Both objects must carry a TweenPosition and a TweenRotation; resetting first makes every
    /// call replay the animation from its start rather than continue from where it stopped.
    /// </summary>
    public void init()
    {
        TweenPosition tp = obMy.GetComponent<TweenPosition>();

        tp.ResetToBeginning();
        tp.PlayForward();
        tp = obOther.GetComponent<TweenPosition>();
        tp.ResetToBeginning();
        tp.PlayForward();

        TweenRotation rt = obMy.GetComponent<TweenRotation>();
        rt.ResetToBeginning();
        rt.PlayForward();
        rt = obOther.GetComponent<TweenRotation>();
        rt.ResetToBeginning();
        rt.PlayForward();

        Global.SetUIActive(obUp, false);
        Global.SetUIActive(obDown, false);
    }
	
	// Update is called once per frame
	void Update () 
    {

	}

    public void onBtnOk()
    {
        SceneGame sceneGame = Global.GetSceneGame();

        
        // A missing special manager means a normal mission, reported with the success flag, score
        // and gold; otherwise the special-mode result is reported without a success flag. Either
        // way the result is sent before the panel is hidden.
        if (GameStageManager.Get.SpecialMng == null)
        {
            sceneGame.OnMissionResult(
            GameClearManager.Get.bGameSuccess,
            GameClearManager.Get.ScoreAdd,
            GameClearManager.Get.GoldAdd);
        }
        else
        {
            sceneGame.OnSpecialResult(
            GameClearManager.Get.ScoreAdd,
            GameClearManager.Get.GoldAdd);
        }

        sceneGame.HideRankSelf();
    }

    public void onShowUpDown()
    {
        Global.SetUIActive(obUp, true);
        Global.SetUIActive(obDown, true);
    }
}
