/*
 * Walks the client's start from the login scene to the lobby and into a stage, against the
 * in-process server. It checks what each step leaves behind: the server account, the player data,
 * the saved player file, prefs and the frame history. Two helpers re-enter the lobby: Relogin
 * through the login frame, and ReloadLobby by reloading the lobby frame. Tests that change server
 * settings or notices reset them in finally blocks, so later tests start from a plain server.
 */
using System;
using System.IO;
using Protocol;
using UnityEngine;
using Xunit;

// The start and the frame rules: from the login scene through ver, auth (601, join), init and friend,
// to the lobby, a stage and back (the first run's CG/tutorial branch: BattleTests.AFirstRunLeadsThroughTheTutorialToTheLobby).
public class StartTests
{
    /// <summary>
    /// The user ID the login registers. It is also the prefix of the notice prefs key checked
    /// below.
    /// </summary>
    const string Android = "AOS12344234343";

    // The stage's GameStageManager once it has read its stage (GameStageManager.Get would make one).
    static GameStageManager Stage()
    {
        GameStageManager m = UnityEngine.Object.FindObjectOfType(typeof(GameStageManager)) as GameStageManager;
        // Yields null both when no manager exists and when it has not yet read its stage, so
        // polling for non-null waits for both.
        return m != null && m.GetStageData() != null ? m : null;
    }

    /// <summary>
    /// Goes back through the login frame. The wait ends only when the current frame is the lobby
    /// again and its scene exists; the five extra frames then let the lobby's start code run.
    /// </summary>
    static void Relogin()
    {
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOGIN, eScene.SCENE_LOAD);
        Assert.True(Harness.Run(() => GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_LOBBY && Global.GetLobbyScene() != null), Harness.Last());
        EngineHost.RunFrames(5);
    }

    [Fact]
    public void TheProgramStartsInTheLoginSceneAndReachesTheLobby()
    {
        SceneLobby lobby = Harness.ToLobby();
        Assert.NotNull(lobby);
        Assert.NotNull(Global.GetLobbyCommonScene());
        Assert.Equal("1.0", Global.ClientVersion);
        Assert.True(Harness.Server.Accounts.ContainsKey(Android));
        Assert.Equal(Android, Global.PlayerInfo.UserID);
        Assert.True(GameDataSerializeManager.GetBool("SendAuth"));
        Assert.Equal(1101, Global.PlayerInfo.CharInfoData.EquipCharacterID);
        Assert.Equal(4001, Global.PlayerInfo.WeaponInfoData.WeaponDetailList[0].ID);
        Assert.Equal(10, Global.PlayerInfo.UserInfoData.Heart);
        // The first start writes this player file, and the next test's start reads it back.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "PlayerJson.txt")));
    }

    [Fact]
    public void TheNextStartInitsFromThePlayerFileTheFirstWrote()
    {
        Harness.ToLobby();
        string file = Path.Combine(Application.persistentDataPath, "PlayerJson.txt");
        // Only works if the file holds gold exactly as "Gold":0. Otherwise the text is unchanged
        // and the 777 check fails.
        File.WriteAllText(file, File.ReadAllText(file).Replace("\"Gold\":0", "\"Gold\":777"));

        Relogin();

        Assert.Equal(777, Global.PlayerInfo.UserInfoData.Gold);
        // A previous frame of login shows that this lobby was reached through a fresh login.
        Assert.Equal(eFrame.FRAME_LOGIN, GameFrameManager.Get.GetPrevIndex());
    }

    [Fact]
    public void ANewerClientVersionAsksForTheUpdateAndMaintenanceShowsItsMessage()
    {
        try
        {
            // The client reports 1.0 (checked in the first test), so 2.0 makes the server's
            // version newer.
            Harness.Server.ClientVersion = "2.0";
            
            Harness.Fresh();
            GameHost.StartLogin();
            Assert.True(Harness.Run(() => Harness.Box() != null && Harness.Box() == Global.GetUITableString(Type_UIText.UI_TEXT_317)), Harness.Last());
            UICamera.Notify(UCommonMessageBoxTypeA.Get.OkButton, "OnClick", null);
            // Pressing OK on the update box both requests quit and opens the update address, which
            // the engine log records.
            Assert.True(EngineHost.QuitRequested);
            Assert.Contains("Application.OpenURL: " + Global.GetUITableString(Type_UIText.UI_TEXT_319), EngineHost.Log);

            // Clearing the version leaves maintenance as the only cause, so its box must start
            // with the maintenance text followed by a newline.
            Harness.Server.ClientVersion = null;
            Harness.Server.Maintenance = "Server check";
            
            Harness.Fresh();
            GameHost.StartLogin();
            Assert.True(Harness.Run(() => Harness.Box() != null && Harness.Box().StartsWith("Server check\n")), Harness.Last());
        }
        finally
        {
            Harness.Server.ClientVersion = null;
            Harness.Server.Maintenance = null;
        }
    }
    /// <summary>
    /// Waiting for the common scene to vanish and then reappear ensures the checks see the new
    /// lobby, not the old one. Forcing the previous frame to the game makes the lobby act as if
    /// returning from a stage.
    /// </summary>
    static void ReloadLobby(bool forceGameAsPrevious)
    {
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
        if (forceGameAsPrevious) GameFrameManager.Get.SetForcePrevIndex(eFrame.FRAME_GAME);
        Assert.True(Harness.Run(() => Global.GetLobbyCommonScene() == null), Harness.Last());
        Assert.True(Harness.Run(() => Global.GetLobbyCommonScene() != null), Harness.Last());
        EngineHost.RunFrames(5);
    }

    [Fact]
    public void ANoticeFromTheVersionAnswerShowsOnceInTheLobbyButNotAfterAGame()
    {
        try
        {
            // An OnlyOne notice whose time window spans now.
            Harness.Server.Notices.Add(new NoticeInfo { ID = "7", Type = Type_Notice.Maintenance, Show = Type_NoticeShow.OnlyOne,
                StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now.AddDays(1), Message = "Server check tonight" });
            Harness.ToLobby();
            GameObject panel = Global.GetLobbyCommonScene().NoticeTextPanel;
            Assert.True(panel.activeSelf);
            Assert.Equal("Server check tonight", panel.transform.Find("NoticeLabel").GetComponent<UILabel>().text);
            // Showing the notice records a prefs key made of the user ID and the notice ID, and
            // that key keeps the next login from showing it.
            Assert.True(PlayerPrefs.HasKey(Android + "NoticeTextPopup7"));

            Relogin();
            Assert.False(Global.GetLobbyCommonScene().NoticeTextPanel.activeSelf);

            // With the key gone, only the frame history decides: after a game the notice stays
            // hidden, and after a lobby reload it shows.
            PlayerPrefs.DeleteKey(Android + "NoticeTextPopup7");
            ReloadLobby(true);
            Assert.Equal(eFrame.FRAME_GAME, GameFrameManager.Get.GetPrevIndex());
            Assert.False(Global.GetLobbyCommonScene().NoticeTextPanel.activeSelf);
            ReloadLobby(false);
            Assert.Equal(eFrame.FRAME_LOBBY, GameFrameManager.Get.GetPrevIndex());
            Assert.True(Global.GetLobbyCommonScene().NoticeTextPanel.activeSelf);
        }
        finally
        {
            Harness.Server.Notices.Clear();
        }
    }

    [Fact]
    public void ANicknameWithAForbiddenWordOrTakenIsRefusedAndAValidOneReachesTheServer()
    {
        Harness.ToLobby();
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOGIN);
        EngineHost.RunFrames(1);
        SceneLogin login = Global.GetLoginScene();
        login.SetNickName();
        UILabel input = login.NickPanel.transform.Find("InputLabel").GetComponent<UILabel>();

        input.text = "GM007";
        login.NickPanel.GetComponent<UNickName>().OnOK();
        // The check runs right after OnOK with no wait, so this word is refused on the client
        // before any request.
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_27), Harness.Box());

        // Another account already holds the name, so the server answers with its taken-name error.
        Harness.Server.GetAccount("Other").User.NickName = "Taken";
        input.text = "Taken";
        login.NickPanel.GetComponent<UNickName>().OnOK();
        Assert.True(Harness.Run(() => Harness.Box() == DBC_Message_Error.GetById(GameServer.GameServerHost.ErrNickTaken).Context), Harness.Last());

        // the login frame's own start goes on to the lobby meanwhile: the name is given again on a new login frame
        Assert.True(Harness.Run(() => Global.GetLobbyScene() != null), Harness.Last());
        GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOGIN);
        EngineHost.RunFrames(1);
        login = Global.GetLoginScene();
        login.SetNickName();
        input = login.NickPanel.transform.Find("InputLabel").GetComponent<UILabel>();
        input.text = "Hero7";
        login.NickPanel.GetComponent<UNickName>().OnOK();
        // Success shows the name in UI_TEXT_01, and both the client and the server account carry
        // it.
        Assert.True(Harness.Run(() => Harness.Box() == string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_01), "Hero7")), Harness.Last());
        Assert.Equal("Hero7", Global.PlayerInfo.UserInfoData.NickName);
        Assert.Equal("Hero7", Harness.Server.Accounts[Android].User.NickName);
    }

    [Fact]
    public void AStartedStageStartsItsWaves()
    {
        Harness.ToLobby();
        Global.PlayerInfo.CurrentAct = 1;
        Global.PlayerInfo.CurrentStageID = 10001;
        GameNetSendWrapperManager.Get.SendStart();

        Assert.True(Harness.Run(() => Stage() != null), Harness.Last());
        Assert.Equal(10001, Stage().GetStageData().ID);
        Assert.Equal(eFrame.FRAME_LOBBY, GameFrameManager.Get.GetPrevIndex());
        // The start costs one heart, taking the account from 10 to 9.
        Assert.Equal(9, Harness.Server.Accounts[Android].User.Heart);
        // Picking the friend moves the stage on, so its wave manager gets set up.
        Global.GetSceneGame().OnFirendSelect();
        Assert.NotNull(Stage().WaveMng);
        Assert.True(Harness.Run(() => Stage().WaveMng.actorMng != null, 30), Harness.Last());
    }
}
