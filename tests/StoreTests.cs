using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// The ruby/gold stores through GameBillingManager and the app-store stand-in (unpaid unless the test pays).
public class StoreTests
{
    // A ruby row bought as URubyStoreItem.OnBuy does: refused while the store is unpaid, then paid → RecvBuyCrystal.
    [Fact]
    public void ARubyPurchaseIsRefusedUnpaidAndAddsTheRowsCrystalsWhenPaid()
    {
        SceneLobby lobby = Harness.ToLobby();
        lobby.OnRubyShopOpen();
        Assert.True(Harness.Run(() => Global.PlayerInfo.RubyStoreDataList.Count > 0), Harness.Last());
        // The ruby list arrives after the shop opens, so its count is polled before row 0 is read.
        DBC_Store_List row = Global.PlayerInfo.RubyStoreDataList[0].AttributeStore;

        // Unpaid, the client shows message 321 and neither the client nor the account gains
        // crystals.
        GameBillingManager.Get.PurchaseProduct(row.ID);
        Assert.True(Harness.Run(() => Harness.Box() != null), Harness.Last());
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_321), Harness.Box());
        Assert.Equal(0, Harness.Acc().User.Crystal);
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Crystal);

        // PayForTests is static, so the finally block turns it off again before any later test
        // runs.
        AppStore.PayForTests = true;
        try
        {
            GameBillingManager.Get.PurchaseProduct(row.ID);
            Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.Crystal == row.Count01), Harness.Last());
        }
        finally { AppStore.PayForTests = false; }
        Assert.Equal(3002, row.ItemID01);
        Assert.Equal(row.Count01, Harness.Acc().User.Crystal);
        // Once the crystals are credited, the product is not left in Owned.
        Assert.DoesNotContain(AppStore.Owned, r => r.ProductId == row.ProductID);
    }

    // Both the client and the server account hold the crystals, as after a reward that gave them.
    static void Crystal(int crystal) { Harness.Acc().User.Crystal = crystal; Global.PlayerInfo.UserInfoData.Crystal = crystal; }

    // A gold row priced in crystals goes straight to buy_gold, no app store; with too few crystals the client refuses.
    [Fact]
    public void AGoldRowIsPaidInCrystalsAndRefusedWithTooFew()
    {
        SceneLobby lobby = Harness.ToLobby();
        lobby.OnGoldShopOpen();
        Assert.True(Harness.Run(() => lobby.StoreListPanel.GetComponentsInChildren<UGoldStoreItem>().Length > 0), Harness.Last());
        UGoldStoreItem item = lobby.StoreListPanel.GetComponentsInChildren<UGoldStoreItem>()[0];
        DBC_Store_List row = item.StoreData.AttributeStore;
        // One crystal short of the price, for example 49 for a price of 50. The client shows
        // message 47 before any request. The 30 frames show that no gold arrives later.
        Crystal((int)row.Price - 1);
        item.OnBuy();
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_47), Harness.Box());
        EngineHost.RunFrames(30);
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal((int)row.Price - 1, Global.PlayerInfo.UserInfoData.Crystal);

        Harness.Answer(false);
        // Exactly the price, so the purchase leaves 0 crystals.
        Crystal((int)row.Price);
        item.OnBuy();
        Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.Gold == row.Count01), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Crystal);
        // buy_gold goes straight to the server, so no app-store purchase appears in the log.
        Assert.DoesNotContain("AppStore purchase", Harness.Last());
    }

    // A heart row priced in crystals goes to buy_heart and adds its hearts.
    [Fact]
    public void AHeartRowIsPaidInCrystals()
    {
        SceneLobby lobby = Harness.ToLobby();
        lobby.OnHeartShopOpen();
        Assert.True(Harness.Run(() => lobby.StoreListPanel.GetComponentsInChildren<UHeartStoreItem>().Length > 0), Harness.Last());
        UHeartStoreItem item = lobby.StoreListPanel.GetComponentsInChildren<UHeartStoreItem>()[0];
        DBC_Store_List row = item.StoreData.AttributeStore;
        // The heart count is taken before buying; afterwards it must be this plus Count01, with
        // the crystals spent down to 0.
        int heart = Global.PlayerInfo.UserInfoData.Heart;
        Crystal((int)row.Price);
        item.OnBuy();
        Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.Heart == heart + row.Count01), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Crystal);
    }

    // 但丁 is bought with real money (SceneLobby.toPay): unpaid nothing is granted; paid, cash_buy brings the character.
    [Fact]
    public void ARealMoneyCharacterIsGrantedOnlyWhenTheAppStorePays()
    {
        SceneLobby lobby = Harness.ToLobby();
        lobby.OnCharacterListOpen();
        EngineHost.RunFrames(2);
        lobby.CharacterListPanel.GetComponentInChildren<UIScrollView>().Scroll(-1200);   // dragged to the last rows
        EngineHost.RunFrames(2);
        // Single fails if the scroll left the 但丁 row out of view or if it appears twice.
        UCharacterListSelectItem dante = lobby.CharacterListPanel.GetComponentsInChildren<UCharacterListSelectItem>().Single(r => r.CurrentCharData.AttributeChar.Name == "但丁");
        dante.OnBuyButton();
        Assert.True(Harness.Run(() => Harness.Box() != null), Harness.Last());
        Assert.Equal("购买但丁失败", Harness.Box());
        Assert.DoesNotContain(7101, Global.PlayerInfo.CharInfoData.CharDataList.Keys);

        Harness.Answer(true);
        AppStore.PayForTests = true;
        try
        {
            dante.OnBuyButton();
            Assert.True(Harness.Run(() => Global.PlayerInfo.CharInfoData.CharDataList.ContainsKey(7101)), Harness.Last());
        }
        finally { AppStore.PayForTests = false; AppStore.Owned.Clear(); }
        Assert.True(lobby.CharacterBuyResult.activeSelf);
    }

    // Each store tab lists its rows from the store list (name of the first row shown).
    [Fact]
    public void EachStoreTabListsItsRows()
    {
        SceneLobby lobby = Harness.ToLobby();
        lobby.OnRubyShopOpen();
        // Polling the heart list means every tab below has rows to show.
        Assert.True(Harness.Run(() => Global.PlayerInfo.HeartStoreDataList.Count > 0), Harness.Last());
        UStoreList store = lobby.StoreListPanelScript;
        foreach (System.Action tab in new System.Action[] { store.OnGoldToggle, store.OnHeartToggle, store.OnRubyToggle })
        {
            tab();
            EngineHost.RunFrames(2);
            UILabel name = lobby.StoreListPanel.GetComponentsInChildren<UILabel>().First(l => l.name == "NameLabel");
            // Each tab's first label is only checked to be some store row's name. The final
            // assertion ties the ruby tab to its first row.
            Assert.Contains(name.text, Global.PlayerInfo.RubyStoreDataList.Concat(Global.PlayerInfo.GoldStoreDataList).Concat(Global.PlayerInfo.HeartStoreDataList).Select(d => d.AttributeStore.Name));
        }
        Assert.Equal(Global.PlayerInfo.RubyStoreDataList[0].AttributeStore.Name, lobby.StoreListPanel.GetComponentsInChildren<URubyStoreItem>()[0].GetComponentsInChildren<UILabel>().First(l => l.name == "NameLabel").text);
    }
}
