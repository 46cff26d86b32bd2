/*
 * Drives a store purchase from the lobby against the in-process server and checks both the
 * client's player data and the server's account. One test lets the purchase go through. The other
 * makes it fail twice: once because the server refuses it, and once because no connection can be
 * made. Each failure is checked by the message box it shows.
 */
using System.Net;
using System.Net.Sockets;
using GameServer;
using UnityEngine;
using Xunit;

// A request goes out through GameNetSendWrapperManager and comes back through its Recv handler,
// or, refused or unanswered, through NetRevcFailManager.
public class NetworkTests
{
    const string Android = "AOS12344234343";

    /// <summary>
    /// Returns the server-side account that the login created for the Android user ID, so a test
    /// can set or read what the server holds.
    /// </summary>
    static Account ToLobby()
    {
        Harness.ToLobby();
        return Harness.Server.Accounts[Android];
    }

    [Fact]
    public void ABuyComesBackThroughItsHandlerWithWhatTheServerAnswered()
    {
        Account account = ToLobby();
        // Gold is set on the server's account, because that is the side that charges. The expected
        // 700 means this item costs 300 gold here and no crystal.
        account.User.Gold = 1000;
        account.User.Crystal = 5;

        GameNetSendWrapperManager.Get.SendBuyStoreItem(25001);

        Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.ItemCount_CallFriend == 1), Harness.Last());
        Assert.Equal(700, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(5, Global.PlayerInfo.UserInfoData.Crystal);
        Assert.Equal(700, account.User.Gold);
        Assert.Equal(1, account.User.ItemCount_CallFriend);
    }

    [Fact]
    public void ARefusedOrUnansweredRequestReachesNetRevcFailManager()
    {
        Account account = ToLobby();
        account.User.Gold = 100;

        GameNetSendWrapperManager.Get.SendBuyStoreItem(25001);
        Assert.True(Harness.Run(() => Harness.Box() == DBC_Message_Error.GetById(603).Context), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.ItemCount_CallFriend);
        Assert.Equal(100, account.User.Gold);
        // Dismisses the refusal box before the second request.
        UICamera.Notify(UCommonMessageBoxTypeA.Get.OkButton, "OnClick", null);

        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        // Port 0 lets the system pick a free port. Stopping the listener leaves nothing listening
        // there, so the next request's connection is refused.
        int closed = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        NetConnetUrl.QueryUrl = "http://127.0.0.1:" + closed;
        try
        {
            GameNetSendWrapperManager.Get.SendBuyStoreItem(25001);
            Assert.True(Harness.Run(() => Harness.Box() == Global.GetUITableString(Type_UIText.UI_TEXT_313)), Harness.Last());
        }
        finally
        {
            // Restores the harness server's address so that later requests reach it again.
            NetConnetUrl.QueryUrl = "http://127.0.0.1:" + Harness.Server.Port;
        }
    }
}
