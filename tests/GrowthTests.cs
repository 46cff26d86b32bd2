using System.Linq;
using UnityEngine;
using Xunit;

// The lobby's mode hub, stage select, ready store, and the growth screens, driven through their own members.
public class GrowthTests
{
    // The server account and the client both hold the gold, as after an init that gave it.
    static void Gold(int gold) { Harness.Acc().User.Gold = gold; Global.PlayerInfo.UserInfoData.Gold = gold; }
    static void Crystal(int crystal) { Harness.Acc().User.Crystal = crystal; Global.PlayerInfo.UserInfoData.Crystal = crystal; }

    // Cleared story stages, on the server's account and in the client's list as the init would have brought them.
    static void Cleared(int count)
    {
        for (int i = 1; i <= count; i++)
        {
            Harness.Acc().Stages.Add(new Protocol.StageData { StageID = 10000 + i });
            Global.PlayerInfo.StageList.Add(new Protocol.StageData { StageID = 10000 + i });
        }
    }

    static void OpenStory(SceneLobby lobby)
    {
        lobby.OpenRuneHold();
        lobby.RuneHoldPanel.GetComponent<URuneHold>().OnStoryDungeonButton();
        Assert.True(Harness.Run(() => lobby.StoryActStageListPanel.activeSelf), Harness.Last());
    }

    static SceneLobby StoryMap()
    {
        SceneLobby lobby = Harness.ToLobby();
        OpenStory(lobby);
        EngineHost.RunFrames(2);
        return lobby;
    }

    // Story button → treasureboxstates → stage map → stage 1 → ready store, buy the magnet → start → RecvStart → FRAME_GAME.
    [Fact]
    public void AStoryStagePickStartsTheGame()
    {
        SceneLobby lobby = Harness.ToLobby();
        OpenStory(lobby);

        lobby.StoryActStageListScript.StageItemList[0].GetComponent<UStageMapItem>().OnLevelSelect();
        Assert.True(lobby.ReadyStorePanel.activeSelf);
        DBC_Attribute_Stage stage = DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID);
        Assert.Equal(1, stage.Map_Level);
        Harness.Acc().User.Gold = 1000;
        UBuySlotItem magnet = Global.FindChild(lobby.ReadyStorePanel, "ItemBuyCheckbox_2").GetComponent<UBuySlotItem>();
        magnet.OnBuyItem();
        Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.ItemCount_Magnetic == 1), Harness.Last());
        Assert.Equal(1000 - magnet.CurrentStoreItem.Price, Global.PlayerInfo.UserInfoData.Gold);
        lobby.ReadyStoreScript.OnGameStart();

        Assert.True(Harness.Run(() => GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_GAME), Harness.Last());
        Assert.Contains(Global.AttributeInfo.EquipStoreItems, e => e.Attribute.ID == 2);
    }

    // The weapon tab's normal summon (price 7: gold) → buy_new_weapon → RecvBuyNewWeapon → OnServerResultNewWeaponRecall.
    [Fact]
    public void AWeaponSummonPaysGoldAndComesBackThroughTheRecallResult()
    {
        SceneLobby lobby = Harness.ToLobby();
        Gold(DBC_Lottery_Price.GetById(7).Price);
        lobby.OnWeaponListOpen();
        lobby.CharacterListPanelScript.WeaponScript.OnWeaponRecall();

        Assert.True(lobby.WeaponRecallResultDlg.activeSelf);
        Assert.True(Harness.Run(() => Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count == 2), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(0, Harness.Acc().User.Gold);
        EngineHost.RunFrames(40);
        Assert.True(lobby.WeaponRecallResultDlgScript.ResultSuccesObject.activeSelf, Harness.Last());
        DBC_Attribute_Weapon got = DBC_Attribute_Weapon.GetById(Global.PlayerInfo.WeaponInfoData.WeaponDetailList[1].ID);
        Assert.Equal(string.Format("'{0}'", DBC_Type_Weapon.GetById(got.WeaponSort).Name), Global.FindChild(lobby.WeaponRecallResultDlg, "ItemNameLabel").GetComponent<UILabel>().text);
    }

    // Box 1 counts its story stages' stars as the client does; at 5 its first star is taken through treasureboxopen/treasureget, the second (10) is not ready.
    [Fact]
    public void TheFirstStageChestGivesItsFirstStarRewardOnly()
    {
        SceneLobby lobby = StoryMap();
        Harness.Acc().Stages.Add(new Protocol.StageData { StageID = 10001, Score = 3000 });
        Harness.Acc().Stages.Add(new Protocol.StageData { StageID = 10002, Score = 3000 });
        lobby.StoryActStageListScript.OpenBaoxiang1();
        Assert.True(Harness.Run(() => UMapBoxJL.state.Count == 3 && UMapBoxJL.UMapBoxJLObj.gameObject.activeSelf), Harness.Last());
        Assert.Equal(new[] { 0, 0, 0 }, UMapBoxJL.state);   // 3 + 1 stars (PlayerInfo.GetStarCount): short of 5

        Harness.Acc().Stages[1].Score = 4000;                // 3 + 2
        UMapBoxJL.state.Clear();
        lobby.StoryActStageListScript.OpenBaoxiang1();
        Assert.True(Harness.Run(() => UMapBoxJL.state.Count == 3), Harness.Last());
        Assert.Equal(new[] { 1, 0, 0 }, UMapBoxJL.state);
        Assert.Equal("金币X500", UMapBoxJL.UMapBoxJLObj.jianglistr[0]);

        UMapBoxJL.UMapBoxJLObj.b2();
        UMapBoxJL.UMapBoxJLObj.b1();
        Assert.True(Harness.Run(() => Harness.Box() != null), Harness.Last());
        Assert.Equal("金币X500", Harness.Box());
        Assert.Equal(500, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(500, Harness.Acc().User.Gold);
    }

    // With no stage cleared the weekday dungeon (4) and endless mode (6) stay shut.
    [Fact]
    public void WeekdayAndEndlessModesStayShutUntilEnoughStagesAreCleared()
    {
        SceneLobby lobby = Harness.ToLobby();
        lobby.OpenRuneHold();
        URuneHold hub = lobby.RuneHoldPanel.GetComponent<URuneHold>();
        hub.OnDayofWeekDungeonButton();
        Assert.Equal("通关4关后开放", Harness.Box());
        Assert.False(lobby.DayofWeekStagePanel.activeSelf);
        Cleared(5);
        hub.OnStartGameButton();
        Assert.Equal("通关6关后开放", Harness.Box());
        Assert.False(lobby.ReadyStorePanel.activeSelf);
    }

    // Today's weekday dungeon opens from the hub and its first stage goes to the ready store.
    [Fact]
    public void TodaysWeekdayDungeonStageOpensTheReadyStore()
    {
        SceneLobby lobby = Harness.ToLobby();
        Cleared(4);
        lobby.OpenRuneHold();
        lobby.RuneHoldPanel.GetComponent<URuneHold>().OnDayofWeekDungeonButton();
        Assert.True(lobby.DayofWeekStagePanel.activeSelf);
        Assert.Equal(Global.GetWeekDay(), DBC_Attribute_World.GetById(Global.PlayerInfo.CurrentAct).SpawnTableType);

        lobby.DayofWeekStagePanel.GetComponent<UDayofWeekStage>().StageList[0].OnLevelSelect();
        Assert.True(lobby.ReadyStorePanel.activeSelf);
        Assert.Equal(Global.GetWeekDay(), DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID).StageTableName);
    }

    // Endless mode (world type 5) starts from the hub through the ready store, which fetches the rank list; the
    // first drawn stage cleared, its bonus leads to the next one; the player's fall ends the run: the finish is sent, the
    // special result shows, and the rank orders list the friend above and the player by nickname, score (as the list had it) and order.
    [Fact]
    public void EndlessModeStartsThroughTheReadyStore()
    {
        SceneLobby lobby = Harness.ToLobby();
        Cleared(6);
        Harness.Acc().HighScore = 100;
        Harness.Acc().Friends.Add("Pal");
        Harness.Server.GetAccount("Pal").HighScore = 1000000;
        Harness.Server.GetAccount("Pal").User.NickName = "Pal";
        lobby.OpenRuneHold();
        lobby.RuneHoldPanel.GetComponent<URuneHold>().OnStartGameButton();
        Assert.True(lobby.ReadyStorePanel.activeSelf);
        Assert.True(Harness.Run(() => GameRankDungeonPlayerListManager.Get.Find("Pal")?.score.HighScore == 1000000), Harness.Last());   // readying fetched the list
        Assert.Equal(5, DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID).StageTableName);

        lobby.ReadyStoreScript.OnGameStart();
        Assert.True(Harness.Run(() => GameStageManager.Get != null && GameStageManager.Get.SpecialMng != null && Global.PlayerActor() != null), Harness.Last());
        GameSpecialStageManager endless = GameStageManager.Get.SpecialMng;
        Assert.Equal(5, endless.GetCurrentStageData().StageTableName);   // the 20 drawn stages (3/7/10 by grade) start

        // the start panel starts the first stage by itself; its wave index runs one ahead of the stage played
        Assert.True(Harness.Run(() =>
        {
            BattleTests.ShootWalkers();
            return endless.GetCurrentWave() == 3;
        }, 3000), Harness.Last());
        Assert.NotNull(GameStageManager.Get.WaveMng);

        Global.PlayerActor().OnDamage(Global.AttributeInfo.HP + 1);
        Assert.True(Harness.Run(() => Global.GetSceneGame().SpecialResultPanel.activeSelf, 600), Harness.Last());
        Assert.False(Global.GetSceneGame().EndPanel.activeSelf);
        Assert.True(Global.Result.GetResultScore() > 0);
        Assert.Equal(Global.Result.GetResultScore(), Harness.Acc().HighScore);   // the finish the server got: the score played

        Global.GetSceneGame().OnSpecialResultOrder();   // a player missing from the orders would close them back to the lobby
        EngineHost.RunFrames(60);
        Assert.Equal(eFrame.FRAME_GAME, GameFrameManager.Get.GetCurrentIndex());
        USpecialOrders orders = Global.GetSceneGame().SpecialOrderPanel.GetComponentInChildren<USpecialOrders>();
        Assert.Equal(new[] { "Pal", "1,000,000", "1" }, Row(orders.Orders_Items[0]));
        Assert.Equal(new[] { Global.PlayerInfo.UserInfoData.NickName, "100", "2" }, Row(orders.MyOrder));   // the high score the list had
    }

    static string[] Row(Component row)
    {
        return new[] { "NickName", "Score", "Order" }.Select(n => Global.GetChild(row.gameObject, n).GetComponent<UILabel>().text).ToArray();
    }

    // Kael refused without gold, bought for gold through UCharBuyDlg (buy_character), then picked on the stage map's owned-character button.
    [Fact]
    public void AGoldCharacterIsBoughtThenSelectedOnTheStageMap()
    {
        SceneLobby lobby = Harness.ToLobby();
        ClientCharacterData kael = Global.PlayerInfo.ClientCharacterList.Find(c => c.AttributeChar.Class == 2);
        lobby.OnCharBuyDlgOpen(kael);
        UCharBuyDlg dlg = lobby.CharBuyDlg.GetComponent<UCharBuyDlg>();
        dlg.OnBuy();
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_18), Harness.Box());

        Gold(5000);
        dlg.OnBuy();
        Assert.True(Harness.Run(() => Global.PlayerInfo.CharInfoData.CharDataList.ContainsKey(2101)), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(0, Harness.Acc().User.Gold);
        Assert.True(lobby.CharacterBuyResult.activeSelf);

        OpenStory(lobby);
        Global.FindChild(lobby.StoryActStageListPanel, "Player_2").GetComponent<UOwnedCharacterButton>().OnSelectCharacter();
        Assert.True(Harness.Run(() => Global.PlayerInfo.CharInfoData.EquipCharacterID == 2101), Harness.Last());
        Assert.Equal(2101, Harness.Acc().Chars.EquipCharacterID);
    }

    // The gold level-up of VanHelsing (upgrade_character type 0) is refused by the server without gold, then moves 1101 to 1102.
    [Fact]
    public void ACharacterLevelUpPaysGoldAndReplacesTheCharacter()
    {
        SceneLobby lobby = Harness.ToLobby();
        lobby.OpenCharacterUpgrade(Global.PlayerInfo.GetCurrentCharacter());
        UCharacterUpgradeDlg dlg = lobby.CharacterUpgradeDlg.GetComponent<UCharacterUpgradeDlg>();
        dlg.OnUpgradeRightButtonClick();
        Assert.True(Harness.Run(() => Harness.Box() != null), Harness.Last());
        Assert.Equal(1101, Harness.Acc().Chars.EquipCharacterID);

        Gold(DBC_Attribute_Char.GetById(1101).Upgrade_Gold);
        dlg.OnUpgradeRightButtonClick();
        Assert.True(Harness.Run(() => Global.PlayerInfo.CharInfoData.EquipCharacterID == 1102), Harness.Last());
        Assert.Equal(new[] { 1102 }, Global.PlayerInfo.CharInfoData.CharDataList.Keys);
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(0, Harness.Acc().User.Gold);
        Assert.True(lobby.CharacterLevelUpResult.activeSelf);
        EngineHost.RunFrames(70);   // the result's tweens play in, then its OK button
        Assert.True(lobby.CharacterLevelUpResult.GetComponent<UCharacterLevelUpResult>().OKButton.activeSelf);
        Assert.DoesNotContain("Exception", Harness.Last(60));
    }

    // The symbol tab's normal summon spends a normal ticket first (price 2), then gold (price 1), each coming back through OnServerResultSymbolRecall.
    [Fact]
    public void ASymbolSummonSpendsATicketThenGold()
    {
        SceneLobby lobby = Harness.ToLobby();
        Harness.Acc().User.NormalArtifactTicket = 1;
        Global.PlayerInfo.UserInfoData.NormalArtifactTicket = 1;
        Gold(DBC_Lottery_Price.GetById(1).Price);
        lobby.OnSymbolListOpen();
        lobby.CharacterListPanelScript.SymbolScript.OnSymbolRecall();
        Assert.True(Harness.Run(() => Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count == 2), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.NormalArtifactTicket);
        Assert.Equal(1000, Harness.Acc().User.Gold);

        lobby.CharacterListPanelScript.SymbolScript.OnSymbolRecall();
        Assert.True(Harness.Run(() => Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count == 3), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(0, Harness.Acc().User.Gold);
        Assert.True(lobby.SymbolRecallResultDlg.activeSelf);
    }

    // The second symbol slot (index 1) costs crystals: refused without them, then artifact_slot_open adds it to SlotList.
    [Fact]
    public void ASymbolSlotIsBoughtWithCrystals()
    {
        SceneLobby lobby = Harness.ToLobby();
        DBC_ArtifactSlot_Price price = DBC_ArtifactSlot_Price.First(d => d.Slot_Num == 1);
        NGUITools.SetActive(lobby.SymbolSlotOpenDlg, true);
        lobby.SymbolSlotOpenScript.SetInfo(1);
        lobby.SymbolSlotOpenScript.OnOkButton();
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_47), Harness.Box());

        Crystal(price.Price);
        lobby.SymbolSlotOpenScript.SetInfo(1);
        lobby.SymbolSlotOpenScript.OnOkButton();
        Assert.True(Harness.Run(() => Global.PlayerInfo.GetArtifactSlotData(1) != null), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Crystal);
        Assert.Contains(Harness.Acc().Artifacts.SlotList, d => d.SlotNum == 1);
        Assert.Equal(0, Harness.Acc().User.Crystal);
    }

    // The pet dialog buys the level-1 monkey for gold after the confirm box (buy_pet), and the lobby then selects it (select_pet).
    [Fact]
    public void APetIsBoughtForGoldAndSelected()
    {
        SceneLobby lobby = Harness.ToLobby();
        DBC_Attribute_Pet monkey = DBC_Attribute_Pet.First(d => d.Level == 1 && d.Class == 1);
        Gold(monkey.Price);
        UPetUpgradeDlg.ClassID = 1;
        lobby.OpenPetUpgrade(Global.PlayerInfo.ClientPetList.Find(p => p.AttributePet.Class == 1));
        lobby.PetUpgradeDlg.GetComponent<UPetUpgradeDlg>().ToBuy();
        Assert.Equal(monkey.Message_Script1, Harness.Box());
        EngineHost.RunFrames(1);
        UICamera.Notify(UCommonMessageBoxTypeA.Get.MBOkButton, "OnClick", null);

        Assert.True(Harness.Run(() => Global.PlayerInfo.PetInfoData.EquipPetID == monkey.ID), Harness.Last());
        Assert.True(Global.PlayerInfo.IsOwnedPet(monkey.ID));
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(monkey.ID, Harness.Acc().Pets.EquipPetID);
        Assert.Equal(0, Harness.Acc().User.Gold);
        // the buy result names the pet at its sprite tween's end; an upgrade for gold ends on the level-up result with the next level
        Assert.True(Harness.Run(() => lobby.CharacterBuyResult.GetComponent<UCharacterBuyResult>().CharNameObject.activeSelf, 100), Harness.Last());
        DBC_Attribute_Pet next = DBC_Attribute_Pet.GetById(monkey.Upgrade_ID);
        Gold(monkey.Upgrade_Gold);
        lobby.OpenPetUpgrade(Global.PlayerInfo.GetCurrentPet());
        lobby.PetUpgradeDlg.GetComponent<UPetUpgradeDlg>().OnUpgradeRightButtonClick();
        Assert.True(Harness.Run(() => lobby.CharacterLevelUpResult.activeSelf), Harness.Last());
        Assert.Equal(next.Level.ToString(), Global.FindChild(lobby.CharacterLevelUpResult, "LevelLabel").GetComponent<UILabel>().text);
        Assert.Equal(next.ID, Global.PlayerInfo.PetInfoData.EquipPetID);
        Assert.Equal(0, Harness.Acc().User.Gold);
    }

    // A weapon/symbol the server granted (as a summon would): on the account, and in the client's list as the answer brings it.
    static ulong Weapon(int id)
    {
        ulong uid = 90000000 + (ulong)Harness.Acc().Weapons.WeaponDetailList.Count;
        Harness.Acc().Weapons.WeaponDetailList.Add(new Protocol.WeaponDetail(System.DateTime.Now) { ID = id, UID = uid });
        Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Add(new Protocol.WeaponDetail(System.DateTime.Now) { ID = id, UID = uid });
        Global.PlayerInfo.SetWeaponInfo();
        return uid;
    }

    static ulong Symbol(int id)
    {
        ulong uid = 80000000 + (ulong)Harness.Acc().Artifacts.ArtifactDataList.Count;
        Harness.Acc().Artifacts.ArtifactDataList.Add(new Protocol.ArtifactData { ID = id, Count = 1, UID = uid });
        Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Add(new Protocol.ArtifactData { ID = id, Count = 1, UID = uid });
        Global.PlayerInfo.SetArtifactInfo();
        return uid;
    }

    // The weapon tab, and a tap on the inventory slot holding the weapon uid (its detail page gets it).
    static UWeaponDetail PickWeapon(SceneLobby lobby, ulong uid)
    {
        lobby.OnWeaponListOpen();
        EngineHost.RunFrames(2);
        UWeapon tab = lobby.CharacterListPanelScript.WeaponScript;
        tab.WeaponInvenPanel.GetComponentsInChildren<UWeaponInvenItem>().First(i => i.CurrentWeaponInvenData?.ServerWeaponDetail.UID == uid).OnSelectWeapon();
        Assert.Equal(uid, tab.WeaponDetailScript.SelectWeaponInvenData.ServerWeaponDetail.UID);
        return tab.WeaponDetailScript;
    }

    // The character tab lists the classes (VanHelsing owned and in use, Kael for sale) and the stars of the cleared stories, each by its own score;
    // the pet tab the monkey for sale; the weapon and symbol tabs' inventories the rifle and a granted symbol
    // (the starting symbol has Count 0 on the client, and the inventory hides such rows).
    [Fact]
    public void TheCharacterPanelTabsShowTheOwnedRows()
    {
        SceneLobby lobby = Harness.ToLobby();
        ulong symbol = Symbol(7101);
        Global.PlayerInfo.StageList.Add(new Protocol.StageData { StageID = 10001, Score = 1000 });   // 1000 of 3000: one star
        Global.PlayerInfo.StageList.Add(new Protocol.StageData { StageID = 10002, Score = 6000 });   // perfect: three
        lobby.OnCharacterListOpen();
        EngineHost.RunFrames(2);
        Assert.Equal("4", Global.GetChild(lobby.CharacterListPanelScript.CharacterListSelectPanel, "CharStarCountLabel").GetComponent<UILabel>().text);
        UCharacterListSelectItem[] rows = lobby.CharacterListPanel.GetComponentsInChildren<UCharacterListSelectItem>();
        Assert.Equal(DBC_Attribute_Char.GetById(1101).Name, rows[0].CurrentCharData.AttributeChar.Name);
        Assert.True(rows[0].LoopSpriteObject.activeSelf);
        Assert.Equal(2, rows[1].CurrentCharData.AttributeChar.Class);
        Assert.True(rows[1].BuyButtonObject.activeSelf);

        lobby.CharacterListPanelScript.OnPetToggle();
        EngineHost.RunFrames(2);
        UPetListSelectItem pet = lobby.CharacterListPanel.GetComponentsInChildren<UPetListSelectItem>()[0];
        Assert.Equal("小猴", Global.GetChild(pet.gameObject, "NameLabel").GetComponent<UILabel>().text);
        Assert.True(pet.BuyButton.activeSelf);

        lobby.CharacterListPanelScript.OnWeaponToggle();
        EngineHost.RunFrames(2);
        Assert.False(lobby.CharacterListPanelScript.CharacterListSelectPanel.activeSelf);
        UWeaponInvenItem[] weapons = lobby.CharacterListPanel.GetComponentsInChildren<UWeaponInvenItem>();
        Assert.Equal(new ulong[] { 66554433 }, weapons.Select(w => w.CurrentWeaponInvenData.ServerWeaponDetail.UID));

        lobby.CharacterListPanelScript.OnSymbolToggle();
        EngineHost.RunFrames(2);
        USymbolInvenPageItem page = lobby.CharacterListPanel.GetComponentInChildren<USymbolInvenPageItem>();
        Assert.Single(page.SymbolInvenList, o => o.activeSelf);
        Assert.Equal(symbol, page.CurrentPageData.ArtifactInvenDataList[page.SymbolInvenList.FindIndex(o => o.activeSelf)]);
    }

    // A second rifle picked in the inventory is equipped (new_weapon_equip); equipping it again is refused on the client.
    [Fact]
    public void AnInventoryWeaponIsEquippedOnTheCharacter()
    {
        SceneLobby lobby = Harness.ToLobby();
        ulong uid = Weapon(4171);
        UWeaponDetail detail = PickWeapon(lobby, uid);
        detail.OnEquipWeaponButton();
        Assert.True(Harness.Run(() => Global.PlayerInfo.GetCurrentCharacter().ServerCharData.EquipWeaponDetail == uid), Harness.Last());
        Assert.Equal(uid, Harness.Acc().Chars.CharDataList[1101].EquipWeaponDetail);

        PickWeapon(lobby, uid).OnEquipWeaponButton();
        Assert.Equal(Global.GetUITableString(Type_UIText.WEAPONMESSAGE_TEXT_50), Harness.Box());
    }

    // Enchant the rifle with a second one (one-key select): refused without the gold, then paid, the material gone and its exp on the rifle.
    [Fact]
    public void AWeaponIsEnchantedWithAnotherForGold()
    {
        SceneLobby lobby = Harness.ToLobby();
        ulong stuff = Weapon(4171);
        PickWeapon(lobby, 66554433).OnWeaponEnchantButton();
        Assert.True(lobby.WeaponEnchantSelectListPanel.activeSelf);
        lobby.WeaponEnchantSelectListScript.OneKeySelect();
        lobby.WeaponEnchantSelectListScript.OnEnter();
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_18), Harness.Box());

        int price = DBC_Attribute_Weapon.GetById(4171).Powerup_Power;
        Gold(price);
        lobby.WeaponEnchantDlgScript.OnEnchantButton();
        Assert.True(Harness.Run(() => Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count == 1), Harness.Last());
        Assert.Equal(price, Global.PlayerInfo.WeaponInfoData.WeaponDetailList[0].Point);
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.DoesNotContain(Harness.Acc().Weapons.WeaponDetailList, w => w.UID == stuff);
        Assert.Equal(0, Harness.Acc().User.Gold);
    }

    // A granted symbol picked in the inventory is "moldered" with the starting one (one-key select, symbol_enchant): refused without gold, then paid.
    [Fact]
    public void ASymbolIsEnchantedWithAnotherForGold()
    {
        SceneLobby lobby = Harness.ToLobby();
        ulong based = Symbol(7101);
        lobby.OnSymbolListOpen();
        EngineHost.RunFrames(2);
        USymbolInvenPageItem page = lobby.CharacterListPanel.GetComponentInChildren<USymbolInvenPageItem>();
        page.SymbolInvenList[page.CurrentPageData.ArtifactInvenDataList.IndexOf(based)].GetComponent<USymbolInvenItem>().OnSelectSymbol();
        lobby.CharacterListPanelScript.SymbolScript.USymbolDetailScript.OnWeaponEnchantButton();
        Assert.True(lobby.SymbolMolderDlg.activeSelf && lobby.WeaponEnchantSelectListPanel.activeSelf);
        lobby.WeaponEnchantSelectListScript.OneKeySelect();
        lobby.WeaponEnchantSelectListScript.OnEnter1();
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_18), Harness.Box());

        int price = DBC_Attribute_Artifact.GetById(7101).Powerup_Power;
        Gold(price);
        lobby.SymbolMolderDlgScript.OnEnchantButton1();
        Assert.True(Harness.Run(() => Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count == 1), Harness.Last());
        Assert.Equal(price, Global.PlayerInfo.GetClientArtifactData(based).ServerArtifactData.Point);
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(based, Assert.Single(Harness.Acc().Artifacts.ArtifactDataList).UID);
        Assert.Equal(0, Harness.Acc().User.Gold);
    }

    // The rune hold's summon button opens the rune box showing the starting key (price 6), which opens it after the confirm box, one rune won, shown on the result panel; with no key the box costs price 5's crystals: refused with none.
    [Fact]
    public void TheRuneKeyOpensTheRuneBoxThenCrystalsAreAsked()
    {
        SceneLobby lobby = Harness.ToLobby();
        GameObject panel = lobby.transform.Find("RuneSummonPanel").gameObject;
        URuneSummon summon = panel.GetComponent<URuneSummon>();
        lobby.OpenRuneHold();
        GameObject button = lobby.RuneHoldPanel.transform.Find("RuneSummonButton").gameObject;
        UICamera.Notify(button, "OnClick", null);
        Assert.True(panel.activeSelf);
        Assert.Equal("1", Global.FindChild(panel, "KeyCountLabel").GetComponent<UILabel>().text);
        Assert.Equal(DBC_Lottery_Price.GetById(6).Price.ToString(), Global.FindChild(panel, "PriceCountLabel").GetComponent<UILabel>().text);
        summon.OnReunBoxOpen();
        Assert.Equal(Global.GetUITableString(Type_UIText.RUNE_TEXT_01), Harness.Box());
        EngineHost.RunFrames(1);
        UICamera.Notify(UCommonMessageBoxTypeA.Get.MBOkButton, "OnClick", null);
        UserInfo u = Global.PlayerInfo.UserInfoData;
        Assert.True(Harness.Run(() => u.RedRune + u.GreenRune + u.BlueRune + u.PurpleRune + u.GreyRune + u.GoldRune == 1), Harness.Last());
        Assert.Equal(0, u.RuneTicket);
        Assert.Equal(0, Harness.Acc().User.RuneTicket);
        Assert.True(lobby.RuneSummonResultDlg.activeSelf);
        Assert.Equal(u.BlueRune.ToString(), Global.FindChild(lobby.RuneSummonResultDlg, "BlueRuneNameLabel").GetComponent<UILabel>().text);
        // the runes' fly-in then the effect's fade end on the result panel
        Assert.True(Harness.Run(() => lobby.RuneSummonResultDlgScript.ResultPanelObject.activeSelf, 600), Harness.Last());

        UICamera.Notify(button, "OnClick", null);
        summon.OnReunBoxOpen();
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_47), Harness.Box());
    }
}
