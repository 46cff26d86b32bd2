using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The tests' own start, as example/ does it: a clean engine, a fresh data folder, the design asset and scenes,
// and the game-server stand-in on a free loopback port.
public static class Harness
{
    /// <summary>
    /// Made once per process on first use and shared by every test, so server-side state such as
    /// Accounts, DailyEvent or loaded settings carries from one test to the next unless a test puts
    /// it back.
    /// </summary>
    static GameServerHost server;

    public static string Sql
    {
        get
        {
            // Walks up from the build output folder to the first ancestor holding
            // src/Resources/DesignData.sql, so the output folder's depth does not matter; throws
            // when no ancestor has it.
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                string p = Path.Combine(d.FullName, "src", "Resources", "DesignData.sql");
                if (File.Exists(p)) return p;
            }
            throw new FileNotFoundException("DesignData.sql");
        }
    }

    public static GameServerHost Server
    {
        get
        {
            if (server == null)
            {
                // Port 0 makes the OS pick a free loopback port; the probe is stopped again so the
                // server can bind that port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                server = new GameServerHost(port, Sql);
                server.Start();
            }
            // Set on every access, not only when the server is made, because a test may point the
            // client at another port.
            NetConnetUrl.QueryUrl = "http://127.0.0.1:" + server.Port;
            return server;
        }
    }

    // A new start of the program on a fresh install: engine objects, PlayerPrefs and the player file gone, and the
    // once-per-process flags back as a new process has them (NetRevcFailManager's once-only join, LocalStaticData's first
    // auth, the lobby's once-per-run sign-in, no pet equipped in the player data the first start's player file is written from).
    public static void Fresh()
    {
        // The engine goes first; the statics below are private, so they are reached by field name,
        // and renaming a field makes GetField return null and SetValue throw.
        EngineHost.Reset();
        BindingFlags st = BindingFlags.NonPublic | BindingFlags.Static;
        typeof(NetRevcFailManager).GetField("_instance", st).SetValue(null, null);
        typeof(LocalStaticData).GetField("flay", st).SetValue(null, 0);
        Global.qiandaobool = true;
        Global.PlayerInfo.PetInfoData = new PetInfo();
        // The server is kept, but its accounts are dropped, so the login below registers a new
        // account.
        Server.Accounts.Clear();
        // A new folder for every start; nothing here deletes the old ones.
        string dir = Path.Combine(Path.GetTempPath(), "gametest_" + Guid.NewGuid().ToString("N"));
        GameHost.Setup(dir, Sql);
    }

    /// <summary>
    /// False when done is still false after maxFrames frames; some tests expect that false.
    /// </summary>
    public static bool Run(Func<bool> done, int maxFrames = 3000)
    {
        return EngineHost.RunUntil(done, maxFrames);
    }

    // From the login scene to the lobby, as the program starts (tutorial already over).
    public static SceneLobby ToLobby()
    {
        Fresh();
        // After Fresh, which wipes PlayerPrefs, and before the login that reads it, so the login
        // leads to the lobby.
        PlayerPrefs.SetInt("tutorialOver", 1);
        GameHost.StartLogin();
        // Last() as the failure message shows the engine log's tail.
        Assert.True(Run(() => Global.GetLobbyScene() != null && GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_LOBBY), Last());
        // the entry's check-in (attendance card) mails its reward: taken away, so each test starts with an empty mailbox
        Assert.True(Run(() => Global.PlayerInfo.MessageCount == 1), Last());
        // Emptied on both sides: the server's mail and the client's count.
        Acc().Mail.Clear();
        Global.PlayerInfo.MessageCount = 0;
        EngineHost.RunFrames(5);
        return Global.GetLobbyScene();
    }

    // The text of the common message box while it shows one, else null.
    public static string Box()
    {
        UCommonMessageBoxTypeA box = UCommonMessageBoxTypeA.Get;
        // Null while the box, or its message part, is inactive; an empty text is also reported as
        // null.
        string text = box != null && box.gameObject.activeSelf && box.MBMessageBox.activeSelf ? box.MBMessageBox.transform.Find("Message").GetComponent<UILabel>().text : null;
        return string.IsNullOrEmpty(text) ? null : text;
    }

    // The box's OK or cancel button, clicked.
    public static void Answer(bool ok)
    {
        // One frame first, so a box opened by the previous call is set up before its button is
        // clicked.
        EngineHost.RunFrames(1);
        UCommonMessageBoxTypeA box = UCommonMessageBoxTypeA.Get;
        // Cancel always goes to MBCancelButton; OK goes to OkButton while that is active,
        // otherwise to MBOkButton.
        UICamera.Notify(!ok ? box.MBCancelButton : box.OkButton.activeSelf ? box.OkButton : box.MBOkButton, "OnClick", null);
    }

    // The player's account on the game-server stand-in.
    public static Account Acc() { return Server.Accounts[Global.PlayerInfo.UserInfoData.ID]; }

    public static string Last(int n = 40)
    {
        // Read under the log's own lock, the same lock any writer to it must take.
        lock (EngineHost.Log)
        {
            // With 100 entries and n = 40, from is 60 and 40 lines come back; with 10 entries,
            // from is 0 and all 10 come back.
            int from = Math.Max(0, EngineHost.Log.Count - n);
            return string.Join("\n", EngineHost.Log.GetRange(from, EngineHost.Log.Count - from));
        }
    }
}
