using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// Job 57: the ruby/gold stores through GameBillingManager and the app-store stand-in (unpaid unless the test pays).
public class StoreTests
{
    // Job 57: a ruby row bought as URubyStoreItem.OnBuy does: refused while the store is unpaid, then paid → RecvBuyCrystal.
    [Fact]
    public void ARubyPurchaseIsRefusedUnpaidAndAddsTheRowsCrystalsWhenPaid()
    {
        SceneLobby lobby = Harness.ToLobby();
        lobby.OnRubyShopOpen();
        Assert.True(Harness.Run(() => Global.PlayerInfo.RubyStoreDataList.Count > 0), Harness.Last());
        DBC_Store_List row = Global.PlayerInfo.RubyStoreDataList[0].AttributeStore;

        GameBillingManager.Get.PurchaseProduct(row.ID);
        Assert.True(Harness.Run(() => Harness.Box() != null), Harness.Last());
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_321), Harness.Box());
        Assert.Equal(0, Harness.Acc().User.Crystal);
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Crystal);

        AppStore.PayForTests = true;
        try
        {
            GameBillingManager.Get.PurchaseProduct(row.ID);
            Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.Crystal == row.Count01), Harness.Last());
        }
        finally { AppStore.PayForTests = false; }
        Assert.Equal(3002, row.ItemID01);
        Assert.Equal(row.Count01, Harness.Acc().User.Crystal);
        Assert.DoesNotContain(AppStore.Owned, r => r.ProductId == row.ProductID);
    }

    // Job 57: the gold row is paid in crystals on the server; with too few the server refuses and NetRevcFailManager shows it.
    [Fact]
    public void AGoldRowCostsCrystalsAndIsRefusedWithTooFew()
    {
        SceneLobby lobby = Harness.ToLobby();
        lobby.OnGoldShopOpen();
        Assert.True(Harness.Run(() => Global.PlayerInfo.GoldStoreDataList.Count > 0), Harness.Last());
        DBC_Store_List row = Global.PlayerInfo.GoldStoreDataList[0].AttributeStore;
        AppStore.PayForTests = true;
        try
        {
            GameBillingManager.Get.PurchaseProduct(row.ID);
            Assert.True(Harness.Run(() => Harness.Box() != null), Harness.Last());
            Assert.Equal(0, Harness.Acc().User.Gold);

            UCommonMessageBoxTypeA.Get.Receive(true);
            Harness.Acc().User.Crystal = (int)row.Price;
            GameBillingManager.Get.PurchaseProduct(row.ID);
            Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.Gold == row.Count01), Harness.Last());
        }
        finally { AppStore.PayForTests = false; AppStore.Owned.Clear(); }
        Assert.Equal(0, Harness.Acc().User.Crystal);
    }

    // Job 57: each store tab lists its rows from the store list (name of the first row shown).
    [Fact]
    public void EachStoreTabListsItsRows()
    {
        SceneLobby lobby = Harness.ToLobby();
        lobby.OnRubyShopOpen();
        Assert.True(Harness.Run(() => Global.PlayerInfo.HeartStoreDataList.Count > 0), Harness.Last());
        UStoreList store = lobby.StoreListPanelScript;
        foreach (System.Action tab in new System.Action[] { store.OnGoldToggle, store.OnHeartToggle, store.OnRubyToggle })
        {
            tab();
            EngineHost.RunFrames(2);
            UILabel name = lobby.StoreListPanel.GetComponentsInChildren<UILabel>().First(l => l.name == "NameLabel");
            Assert.Contains(name.text, Global.PlayerInfo.RubyStoreDataList.Concat(Global.PlayerInfo.GoldStoreDataList).Concat(Global.PlayerInfo.HeartStoreDataList).Select(d => d.AttributeStore.Name));
        }
        Assert.Equal(Global.PlayerInfo.RubyStoreDataList[0].AttributeStore.Name, lobby.StoreListPanel.GetComponentsInChildren<URubyStoreItem>()[0].GetComponentsInChildren<UILabel>().First(l => l.name == "NameLabel").text);
    }
}
