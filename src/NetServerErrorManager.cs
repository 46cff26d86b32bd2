/*
 * Turns HelloGhostError values from failed requests into responses the player sees: message boxes,
 * scene changes, follow-up requests or quitting the game. Most Result handlers forward to
 * ErrorMsg, which takes text from the DBC_Message_Error table or formats the code and message,
 * then switches on the code. Some handlers also close a lobby result dialog or refresh
 * inventories, while the game-finish and call-friend handlers open in-game message boxes instead.
 * ResultFail is NetPlayManager's default failure callback, so the 10035, 10061 and 77777 codes it
 * creates for network failures arrive here. A single lazily created instance keeps the bSendJoin
 * flag between calls.
 */
using UnityEngine;
using Protocol;
using UnityHTTP;

public class NetRevcFailManager
{
    /// <summary>
    /// Set after the first 601 error sends a join request; nothing shown here clears it, so later
    /// 601 errors only show a message.
    /// </summary>
    private bool bSendJoin;

    public NetRevcFailManager()
    {

    }

    private static NetRevcFailManager _instance = null;
    /// <summary>
    /// A plain lazily created singleton, not a component, so it survives scene changes without a
    /// GameObject.
    /// </summary>
    public static NetRevcFailManager Get
    {
        get
        {
            if (_instance == null)
                _instance = new NetRevcFailManager();
            return _instance;
        }
    }

    public void ResultFail(HelloGhostError error)
    {
        ErrorMsg(error);
    }

    /// <summary>
    /// SendInit is sent before the error is examined, for every outcome. This path formats code and
    /// message directly instead of using the error table.
    /// </summary>
    public void ResultVerFail(HelloGhostError error)
    {
        GameNetSendWrapperManager.Get.SendInit(Global.PlayerInfo.ProfileImageUrl);

        if (error == null)
        {
            string msg = Global.GetUITableString(Type_UIText.UI_TEXT_321);
            UCommonMessageBoxTypeA.Get.SendMsg(msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            return;
        }

        string msgString = string.Format("{0} {1}", error.ErrorCode, error.ErrorMsg);
        switch (error.ErrorCode)
        {
            case 604:
                SceneLogin loginScene = Global.GetLoginScene();
                if (loginScene != null)
                {
                    loginScene.NewVersion();
                }
                break;
            case 10002:
                GameNetSendWrapperManager.Get.SendMaintenance();
                break;
            default:
                UCommonMessageBoxTypeA.Get.SendMsg(msgString, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                break;
        }
    }

    /// <summary>
    /// The message-box result is ignored; confirming always returns to the login frame.
    /// </summary>
    public void TokenExpiredResult(bool result)
    {
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOGIN, eScene.SCENE_LOAD);
    }

    /// <summary>
    /// True re-sends the auth and task requests in that order. False clears the TermsOK key and the
    /// player data, then restarts login if a login scene exists.
    /// </summary>
    public void LeaveResult(bool result)
    {
        if (result)
        {
            GameNetSendWrapperManager.Get.SendAuth();
            GameNetSendWrapperManager.Get.SendTask2();
        }
        else
        {
            GameDataSerializeManager.DeleteKey("TermsOK");
            Global.PlayerInfo.DataClear();
            SceneLogin loginScene = Global.GetLoginScene();
            if (loginScene != null)
            {
                loginScene.StartLogin();
            }
        }
    }

    public void ResultAuthFail(HelloGhostError error)
    {
        ErrorMsg(error);
    }

    public void ResultFailNick(HelloGhostError error)
    {
        ErrorMsg(error);
    }

    /// <summary>
    /// After the message, this hides the SymbolMolderResultDlg under UILobbyRoot, reloads artifact
    /// info and refreshes the lobby artifact inventory.
    /// </summary>
    public void ResultArtifactInchantFail(HelloGhostError error)
    {
        ErrorMsg(error);

        GameObject sym = GameObject.Find("UILobbyRoot");
        if (sym != null)
        {
            sym = Global.GetChild(sym, "SymbolMolderResultDlg");
            NGUITools.SetActive(sym, false);
        }

        Global.PlayerInfo.SetArtifactInfo();
        GameObject sceneLobby = GameObject.Find("SceneLobby");
        if (sceneLobby != null)
        {
            SceneLobby lobbyScene = sceneLobby.GetComponent<SceneLobby>();
            if (lobbyScene != null)
            {
                lobbyScene.ServerArtifactInvenUpdate();
            }
        }
    }

    /// <summary>
    /// Mirrors the artifact handler for weapons: it hides WeaponEnchantResultDlg and refreshes the
    /// weapon inventory after SetArtifactInfo.
    /// </summary>
    public void ResultWeaponInchantFail(HelloGhostError error)
    {
        ErrorMsg(error);

        GameObject sym = GameObject.Find("UILobbyRoot");
        if (sym != null)
        {
            sym = Global.GetChild(sym, "WeaponEnchantResultDlg");
            NGUITools.SetActive(sym, false);
        }

        Global.PlayerInfo.SetArtifactInfo();
        GameObject sceneLobby = GameObject.Find("SceneLobby");
        if (sceneLobby != null)
        {
            SceneLobby lobbyScene = sceneLobby.GetComponent<SceneLobby>();
            if (lobbyScene != null)
            {
                lobbyScene.ServerWeaponInvenUpdate();
            }
        }
    }

    public void ResultStartFail(HelloGhostError error)
    {
        ErrorMsg(error);
    }

    /// <summary>
    /// Returns to the lobby only when the game frame is current.
    /// </summary>
    private void OnResultGameStartMsgBox(bool result)
    {
        if (GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_GAME)
        {
            GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
        }
    }

    public void ResultBuyStore(HelloGhostError error)
    {
        ErrorMsg(error);
    }

    /// <summary>
    /// Only maintenance (10002) gets a reaction; all other codes are dropped without a message.
    /// </summary>
    public void ResultCheckIn(HelloGhostError error)
    {
        switch (error.ErrorCode)
        {
            case 10002:
                GameNetSendWrapperManager.Get.SendMaintenance();
                break;
        }
    }

    /// <summary>
    /// Each purchase or summon failure handler shows the message, then hides its own result dialog
    /// under UILobbyRoot.
    /// </summary>
    public void ResultBuyArtifact(HelloGhostError error)
    {
        ErrorMsg(error);

        GameObject symbolLottery = GameObject.Find("UILobbyRoot");
        
        if (symbolLottery != null)
        {
            symbolLottery = Global.GetChild(symbolLottery, "SymboRecallResultDlg");
            NGUITools.SetActive(symbolLottery, false);
        }
    }

    public void ResultBuyWeapon(HelloGhostError error)
    {
        ErrorMsg(error);

        GameObject symbolLottery = GameObject.Find("UILobbyRoot");

        if (symbolLottery != null)
        {
            symbolLottery = Global.GetChild(symbolLottery, "WeaponRecallResultDlg");
            NGUITools.SetActive(symbolLottery, false);
        }
    }

    public void ResultFailLotteryRune(HelloGhostError error)
    {
        ErrorMsg(error);
        GameObject runeSummonResultDlg = GameObject.Find("UILobbyRoot");

        if (runeSummonResultDlg != null)
        {
            runeSummonResultDlg = Global.GetChild(runeSummonResultDlg, "RuneSummonResultDlg");
            NGUITools.SetActive(runeSummonResultDlg, false);
        }
    }

    public void ResultFailGiveCrystal(HelloGhostError error)
    {

    }

    public void ResultFailRelay(HelloGhostError error)
    {
        ErrorMsg(error);
    }

    public void ResultFailPround(HelloGhostError error)
    {
        ErrorMsg(error);
    }

    public void ResultFailShockReward(HelloGhostError error)
    {

    }

    /// <summary>
    /// Acts only while the game frame is current. The network codes 10035, 10061 and 77777 open
    /// in-game box 13, whose OK reloads the result. Other codes show the table or raw message, and
    /// confirming it resets timeScale and returns to the lobby.
    /// </summary>
    public void ResultFailFinish(HelloGhostError error)
    {
        if (GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_GAME)
        {
            switch (error.ErrorCode)
            {
                case 10035:
                case 10061:
                case 77777:
                    SceneGame sceneGame = Global.GetSceneGame();
                    if (null != sceneGame)
                    {
                        sceneGame.OnMessageBox(13, FinishReSendOK, null, null);
                    }
                    break;
                case 10002:
                    GameNetSendWrapperManager.Get.SendMaintenance();
                    break;
                default:
                    string msg = string.Empty;
                    //table Cache
                    DBC_Message_Error error_table = DBC_Message_Error.GetById(error.ErrorCode);
                    if (error_table != null)
                    {
                        msg = error_table.Context;
                    }
                    else
                    {
                        msg = string.Format("{0} {1}", error.ErrorCode, error.ErrorMsg);
                    }
                    UCommonMessageBoxTypeA.Get.SendMsg(msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, ProundFailOK);
                    break;
            }
        }
    }

    /// <summary>
    /// Code 601 gets the fixed UI_TEXT_196 text instead of the table text computed above.
    /// </summary>
    public void ResultFailRecommend(HelloGhostError error)
    {
        string msg;
        //table Cache
        DBC_Message_Error error_table = DBC_Message_Error.GetById(error.ErrorCode);
        if (error_table != null)
        {
            msg = error_table.Context;
        }
        else
        {
            msg = string.Format("{0} {1}", error.ErrorCode, error.ErrorMsg);
        }
        switch (error.ErrorCode)
        {
            case 601:
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_196), UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                break;
            case 10002:
                GameNetSendWrapperManager.Get.SendMaintenance();
                break;
            default:
                UCommonMessageBoxTypeA.Get.SendMsg(msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                break;
        }
    }

    /// <summary>
    /// The resolved message is only logged; the player sees in-game box 15, where OK reselects the
    /// best character and cancel restarts the wave.
    /// </summary>
    public void ResultFailCallFriend(HelloGhostError error)
    {
        string msg;
        //table Cache
        DBC_Message_Error error_table = DBC_Message_Error.GetById(error.ErrorCode);
        if (error_table != null)
        {
            msg = error_table.Context;
        }
        else
        {
            msg = string.Format("{0} {1}", error.ErrorCode, error.ErrorMsg);
        }
        Debug.Log("Call Friend Fail: [ErrorMsg]" + msg);
        SceneGame sceneGame = Global.GetSceneGame();
        if (null != sceneGame)
        {
            sceneGame.OnMessageBox(15, CallFirendFailOK, CallFriendFailCancel, null);
        }
    }

    private void CallFirendFailOK()
    {
        SceneGame sceneGame = Global.GetSceneGame();
        if (null != sceneGame)
        {
            sceneGame.OnReselectBestChar();
        }
    }

    private void CallFriendFailCancel()
    {
        GameStageManager.Get.InitWave();
    }

    private void FinishReSendOK()
    {
        Global.Result.LoadResult();
    }

    private void ProundFailOK(bool result)
    {
        Time.timeScale = 1.0f;
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
    }

    private void OnUnknownError(bool result)
    {
        GameQuit.Get.Quit();
    }

    /// <summary>
    /// Central error dispatch. Text comes from DBC_Message_Error by code, or else falls back to
    /// "code message", so code 999 with message "X" shows "999 X". A null error gets the generic
    /// UI_TEXT_321 text.
    /// </summary>
    private void ErrorMsg(HelloGhostError error)
    {
        if (error == null)
        {
            string msg = Global.GetUITableString(Type_UIText.UI_TEXT_321);
            UCommonMessageBoxTypeA.Get.SendMsg(msg, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
            return;
        }

        string msgString;
        //table Cache
        DBC_Message_Error error_table = DBC_Message_Error.GetById(error.ErrorCode);
        if (error_table != null)
        {
            msgString = error_table.Context;
        }
        else
        {
            msgString = string.Format("{0} {1}", error.ErrorCode, error.ErrorMsg);
        }
        switch (error.ErrorCode)
        {
            case 601:
                if (!bSendJoin)
                {
                    GameNetSendWrapperManager.Get.SendJoin(Global.PlayerInfo.UserID);
                    bSendJoin = true;
                }
                else
                {
                    UCommonMessageBoxTypeA.Get.SendMsg(msgString, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                }
                break;
            case 604:
                SceneLogin loginScene = Global.GetLoginScene();
                if(loginScene != null)
                {
                    loginScene.NewVersion();
                }
                break;
            // Code 602 is deliberately ignored with no message.
            case 602:
                break;
            case 501:
                // Token expiry: confirming the box sends the player back to login through
                // TokenExpiredResult.
                UCommonMessageBoxTypeA.Get.SendMsg(msgString, UCommonMessageBoxTypeA.eMessageType.Message_OK, TokenExpiredResult);
                break;
            case 504:
                // Offers an OK/NO choice whose answer goes to LeaveResult.
                UCommonMessageBoxTypeA.Get.SendMsg(Global.GetUITableString(Type_UIText.UI_TEXT_111), UCommonMessageBoxTypeA.eMessageType.Message_OK_NO, LeaveResult);
                break;
            case 10035:
                string msg10035 = Global.GetUITableString(Type_UIText.UI_TEXT_312);
                UCommonMessageBoxTypeA.Get.SendMsg(msg10035, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                break;
            case 10061:
                string msg10061 = Global.GetUITableString(Type_UIText.UI_TEXT_313);
                UCommonMessageBoxTypeA.Get.SendMsg(msg10061, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                break;
            case 503:
                UCommonMessageBoxTypeA.Get.SendMsg(msgString, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                // Quit is called right after the message box is requested, without waiting for the
                // player to confirm.
                GameQuit.Get.Quit();
                break;
            case 77777:
                // For unknown errors, confirming the box quits the game through OnUnknownError.
                UCommonMessageBoxTypeA.Get.SendMsg(msgString, UCommonMessageBoxTypeA.eMessageType.Message_OK, OnUnknownError);
                break;
            case 10002:
                GameNetSendWrapperManager.Get.SendMaintenance();
                break;
            default:
                UCommonMessageBoxTypeA.Get.SendMsg(msgString, UCommonMessageBoxTypeA.eMessageType.Message_OK, null);
                break;
        }
    }
}
