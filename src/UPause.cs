/*
 * Pause menu. OnPause freezes game time, blocks player movement and shows the pause view, unless a
 * tutorial is running or a message dialog is open. GameContinue hides the view, sets
 * Global.OffStop and starts the scene's countdown. Giveup reports the stage as failed through
 * TDGAMission.OnFailed and asks for confirmation: OK restores time and returns to the lobby, and
 * Cancel pauses again.
 */
using UnityEngine;

using DBDATA;

public class UPause : MonoBehaviour {
    public GameObject pauseView = null;
    public GameObject helpView = null;
    public GameObject setView = null;

	/// <summary>
	/// All three sub-views start hidden; ShowHelp and ShowSetView only ever show them.
	/// </summary>
	void Start () {
        NGUITools.SetActive(pauseView, false);
        NGUITools.SetActive(helpView, false);
        NGUITools.SetActive(setView, false);
	}
	
	void Update () {
	}
   
    public void ShowHelp()
    {
        NGUITools.SetActive(helpView, true);
    }

    public void ShowSetView()
    {
        NGUITools.SetActive(setView, true);
    }

    public void OnPause()
    {
        if(GameTutorialManager.Get.GetCurrentState() != Type_Tutorial.None)
            return;

        SceneGame game = Global.GetSceneGame();
        if (null == game)
            return;

        // Pause is refused while a two-button, one-button or weapon dialog is visible.
        if(game.MsgDlgTwoBtnPanel.activeSelf == false &&
            game.MsgDlgOneBtnPanel.activeSelf == false &&
            game.MsgDlgWeaponPanel.activeSelf == false &&
            game.MsgDlgWeaponPanel.activeSelf == false)
        {
            Debug.Log("Time0");
            Time.timeScale = 0f;            
            Global.PlayerActor().MoveSkip = true;            
            NGUITools.SetActive(pauseView, true);
        }
    }
    
    public void Giveup()
    {        
        GameObject sceneGame = GameObject.Find("SceneGame");
        if (null == sceneGame)
            return;

        SceneGame scene = sceneGame.GetComponent<SceneGame>();
        if (null == scene)
            return;
            
        TDGAMission.OnFailed(DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID).StageTitle, "中途退出");

        scene.OnMessageBox(5,
                            new SceneGame.Button_OK(GiveupConfirm),
                            new SceneGame.Button_Cancel(GiveupCancel),
                            null);       
    }

    public void GameContinue()
    {        
        GameObject sceneGame = GameObject.Find("SceneGame");
        if (null == sceneGame)
            return;

        NGUITools.SetActive(pauseView, false);

        SceneGame scene = sceneGame.GetComponent<SceneGame>();
        if (null == scene)
            return;

        // Sets the global flag before starting a 3-second countdown through the scene.
        Global.OffStop = true;

        scene.InitCountUI(3f);
    }

    void GiveupConfirm()
    {
        // Restores normal time before leaving, since OnPause set it to zero.
        Time.timeScale = 1f;
        NewTask.changeRoleByNewTask();
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);        
    }

    void GiveupCancel()
    {
        // Cancelling re-runs OnPause, which shows the pause view again if no dialog is still
        // visible.
        OnPause();
    }
}
