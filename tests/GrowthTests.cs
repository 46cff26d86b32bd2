using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 25-30 and 45-56: the lobby's mode hub, stage select, ready store, and the growth screens, driven through their own members.
public class GrowthTests
{
    // A fresh install is a fresh process: NetRevcFailManager's once-only join after 601 and LocalStaticData's once-only auth start over.
    static SceneLobby Lobby()
    {
        System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
        typeof(NetRevcFailManager).GetField("_instance", flags).SetValue(null, null);
        typeof(LocalStaticData).GetField("flay", flags).SetValue(null, 0);
        return Harness.ToLobby();
    }

    static GameServer.Account Acc() { return Harness.Server.Accounts[Global.PlayerInfo.UserInfoData.ID]; }

    // The server account and the client both hold the gold, as after an init that gave it.
    static void Gold(int gold) { Acc().User.Gold = gold; Global.PlayerInfo.UserInfoData.Gold = gold; }
    static void Crystal(int crystal) { Acc().User.Crystal = crystal; Global.PlayerInfo.UserInfoData.Crystal = crystal; }

    // Cleared story stages, on the server's account and in the client's list as the init would have brought them.
    static void Cleared(int count)
    {
        for (int i = 1; i <= count; i++)
        {
            Acc().Stages.Add(new Protocol.StageData { StageID = 10000 + i });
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
        SceneLobby lobby = Lobby();
        OpenStory(lobby);
        EngineHost.RunFrames(2);
        return lobby;
    }

    static string Box()
    {
        UCommonMessageBoxTypeA box = UCommonMessageBoxTypeA.Get;
        string text = box.gameObject.activeSelf ? box.MBMessageBox.transform.Find("Message").GetComponent<UILabel>().text : null;
        return string.IsNullOrEmpty(text) ? null : text;
    }

    // Jobs 25, 26, 30: story button → treasureboxstates → stage map → stage 1 → ready store, buy the magnet → start → RecvStart → FRAME_GAME.
    [Fact]
    public void AStoryStagePickStartsTheGame()
    {
        SceneLobby lobby = Lobby();
        OpenStory(lobby);

        lobby.StoryActStageListScript.StageItemList[0].GetComponent<UStageMapItem>().OnLevelSelect();
        Assert.True(lobby.ReadyStorePanel.activeSelf);
        DBC_Attribute_Stage stage = DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID);
        Assert.Equal(1, stage.Map_Level);
        Acc().User.Gold = 1000;
        UBuySlotItem magnet = Global.FindChild(lobby.ReadyStorePanel, "ItemBuyCheckbox_2").GetComponent<UBuySlotItem>();
        magnet.OnBuyItem();
        Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.ItemCount_Magnetic == 1), Harness.Last());
        Assert.Equal(1000 - magnet.CurrentStoreItem.Price, Global.PlayerInfo.UserInfoData.Gold);
        lobby.ReadyStoreScript.OnGameStart();

        Assert.True(Harness.Run(() => GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_GAME), Harness.Last());
        Assert.Equal(9, Acc().User.Heart);
        Assert.Contains(Global.AttributeInfo.EquipStoreItems, e => e.Attribute.ID == 2);
    }

    // Job 50: the weapon tab's normal summon (price 7: gold) → buy_new_weapon → RecvBuyNewWeapon → OnServerResultNewWeaponRecall.
    [Fact]
    public void AWeaponSummonPaysGoldAndComesBackThroughTheRecallResult()
    {
        SceneLobby lobby = Lobby();
        Gold(DBC_Lottery_Price.GetById(7).Price);
        lobby.OnWeaponListOpen();
        lobby.CharacterListPanelScript.WeaponScript.OnWeaponRecall();

        Assert.True(lobby.WeaponRecallResultDlg.activeSelf);
        Assert.True(Harness.Run(() => Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count == 2), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(0, Acc().User.Gold);
        EngineHost.RunFrames(40);
        Assert.True(lobby.WeaponRecallResultDlgScript.ResultSuccesObject.activeSelf, Harness.Last());
        DBC_Attribute_Weapon got = DBC_Attribute_Weapon.GetById(Global.PlayerInfo.WeaponInfoData.WeaponDetailList[1].ID);
        Assert.Equal(string.Format("'{0}'", DBC_Type_Weapon.GetById(got.WeaponSort).Name), Global.FindChild(lobby.WeaponRecallResultDlg, "ItemNameLabel").GetComponent<UILabel>().text);
    }

    // Job 27: two cleared stages give 6 of box 1's 15 stars: its first star (5) is taken through treasureboxopen/treasureget, the second (10) is not ready.
    [Fact]
    public void TheFirstStageChestGivesItsFirstStarRewardOnly()
    {
        SceneLobby lobby = StoryMap();
        Acc().Stages.Add(new Protocol.StageData { StageID = 10001 });
        Acc().Stages.Add(new Protocol.StageData { StageID = 10002 });
        lobby.StoryActStageListScript.OpenBaoxiang1();
        Assert.True(Harness.Run(() => UMapBoxJL.state.Count == 3 && UMapBoxJL.UMapBoxJLObj.gameObject.activeSelf), Harness.Last());
        Assert.Equal(new[] { 1, 0, 0 }, UMapBoxJL.state);
        Assert.Equal("金币X500", UMapBoxJL.UMapBoxJLObj.jianglistr[0]);

        UMapBoxJL.UMapBoxJLObj.b2();
        UMapBoxJL.UMapBoxJLObj.b1();
        Assert.True(Harness.Run(() => Box() != null), Harness.Last());
        Assert.Equal("金币X500", Box());
        Assert.Equal(500, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(500, Acc().User.Gold);
    }

    // Jobs 28, 29: with no stage cleared the weekday dungeon (4) and endless mode (6) stay shut.
    [Fact]
    public void WeekdayAndEndlessModesStayShutUntilEnoughStagesAreCleared()
    {
        SceneLobby lobby = Lobby();
        lobby.OpenRuneHold();
        URuneHold hub = lobby.RuneHoldPanel.GetComponent<URuneHold>();
        hub.OnDayofWeekDungeonButton();
        Assert.Equal("通关4关后开放", Box());
        Assert.False(lobby.DayofWeekStagePanel.activeSelf);
        Cleared(5);
        hub.OnStartGameButton();
        Assert.Equal("通关6关后开放", Box());
        Assert.False(lobby.ReadyStorePanel.activeSelf);
    }

    // Job 28: today's weekday dungeon opens from the hub and its first stage goes to the ready store.
    [Fact]
    public void TodaysWeekdayDungeonStageOpensTheReadyStore()
    {
        SceneLobby lobby = Lobby();
        Cleared(4);
        lobby.OpenRuneHold();
        lobby.RuneHoldPanel.GetComponent<URuneHold>().OnDayofWeekDungeonButton();
        Assert.True(lobby.DayofWeekStagePanel.activeSelf);
        Assert.Equal(Global.GetWeekDay(), DBC_Attribute_World.GetById(Global.PlayerInfo.CurrentAct).SpawnTableType);

        lobby.DayofWeekStagePanel.GetComponent<UDayofWeekStage>().StageList[0].OnLevelSelect();
        Assert.True(lobby.ReadyStorePanel.activeSelf);
        Assert.Equal(Global.GetWeekDay(), DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID).StageTableName);
    }

    // Job 29: endless mode (world type 5) starts its level-0 stage through the ready store.
    [Fact]
    public void EndlessModeStartsThroughTheReadyStore()
    {
        SceneLobby lobby = Lobby();
        Cleared(6);
        lobby.OpenRuneHold();
        lobby.RuneHoldPanel.GetComponent<URuneHold>().OnStartGameButton();
        Assert.True(lobby.ReadyStorePanel.activeSelf);
        Assert.Equal(5, DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID).StageTableName);

        lobby.ReadyStoreScript.OnGameStart();
        Assert.True(Harness.Run(() => GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_GAME), Harness.Last());
        Assert.Equal(9, Acc().User.Heart);
    }

    // Jobs 47, 46: Kael refused without gold, bought for gold through UCharBuyDlg (buy_character), then picked on the stage map's owned-character button.
    [Fact]
    public void AGoldCharacterIsBoughtThenSelectedOnTheStageMap()
    {
        SceneLobby lobby = Lobby();
        ClientCharacterData kael = Global.PlayerInfo.ClientCharacterList.Find(c => c.AttributeChar.Class == 2);
        lobby.OnCharBuyDlgOpen(kael);
        UCharBuyDlg dlg = lobby.CharBuyDlg.GetComponent<UCharBuyDlg>();
        dlg.OnBuy();
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_18), Box());

        Gold(5000);
        dlg.OnBuy();
        Assert.True(Harness.Run(() => Global.PlayerInfo.CharInfoData.CharDataList.ContainsKey(2101)), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(0, Acc().User.Gold);
        Assert.True(lobby.CharacterBuyResult.activeSelf);

        OpenStory(lobby);
        Global.FindChild(lobby.StoryActStageListPanel, "Player_2").GetComponent<UOwnedCharacterButton>().OnSelectCharacter();
        Assert.True(Harness.Run(() => Global.PlayerInfo.CharInfoData.EquipCharacterID == 2101), Harness.Last());
        Assert.Equal(2101, Acc().Chars.EquipCharacterID);
    }

    // Job 48: the gold level-up of VanHelsing (upgrade_character type 0) is refused by the server without gold, then moves 1101 to 1102.
    [Fact]
    public void ACharacterLevelUpPaysGoldAndReplacesTheCharacter()
    {
        SceneLobby lobby = Lobby();
        lobby.OpenCharacterUpgrade(Global.PlayerInfo.GetCurrentCharacter());
        UCharacterUpgradeDlg dlg = lobby.CharacterUpgradeDlg.GetComponent<UCharacterUpgradeDlg>();
        dlg.OnUpgradeRightButtonClick();
        Assert.True(Harness.Run(() => Box() != null), Harness.Last());
        Assert.Equal(1101, Acc().Chars.EquipCharacterID);

        Gold(DBC_Attribute_Char.GetById(1101).Upgrade_Gold);
        dlg.OnUpgradeRightButtonClick();
        Assert.True(Harness.Run(() => Global.PlayerInfo.CharInfoData.EquipCharacterID == 1102), Harness.Last());
        Assert.Equal(new[] { 1102 }, Global.PlayerInfo.CharInfoData.CharDataList.Keys);
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(0, Acc().User.Gold);
        Assert.True(lobby.CharacterLevelUpResult.activeSelf);
    }

    // Job 53: the symbol tab's normal summon spends a normal ticket first (price 2), then gold (price 1), each coming back through OnServerResultSymbolRecall.
    [Fact]
    public void ASymbolSummonSpendsATicketThenGold()
    {
        SceneLobby lobby = Lobby();
        Acc().User.NormalArtifactTicket = 1;
        Global.PlayerInfo.UserInfoData.NormalArtifactTicket = 1;
        Gold(DBC_Lottery_Price.GetById(1).Price);
        lobby.OnSymbolListOpen();
        lobby.CharacterListPanelScript.SymbolScript.OnSymbolRecall();
        Assert.True(Harness.Run(() => Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count == 2), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.NormalArtifactTicket);
        Assert.Equal(1000, Acc().User.Gold);

        lobby.CharacterListPanelScript.SymbolScript.OnSymbolRecall();
        Assert.True(Harness.Run(() => Global.PlayerInfo.ArtifactInfoData.ArtifactDataList.Count == 3), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(0, Acc().User.Gold);
        Assert.True(lobby.SymbolRecallResultDlg.activeSelf);
    }

    // Job 54: the second symbol slot (index 1) costs crystals: refused without them, then artifact_slot_open adds it to SlotList.
    [Fact]
    public void ASymbolSlotIsBoughtWithCrystals()
    {
        SceneLobby lobby = Lobby();
        DBC_ArtifactSlot_Price price = DBC_ArtifactSlot_Price.First(d => d.Slot_Num == 1);
        NGUITools.SetActive(lobby.SymbolSlotOpenDlg, true);
        lobby.SymbolSlotOpenScript.SetInfo(1);
        lobby.SymbolSlotOpenScript.OnOkButton();
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_47), Box());

        Crystal(price.Price);
        lobby.SymbolSlotOpenScript.SetInfo(1);
        lobby.SymbolSlotOpenScript.OnOkButton();
        Assert.True(Harness.Run(() => Global.PlayerInfo.GetArtifactSlotData(1) != null), Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Crystal);
        Assert.Contains(Acc().Artifacts.SlotList, d => d.SlotNum == 1);
        Assert.Equal(0, Acc().User.Crystal);
    }

    // Job 49: the pet dialog buys the level-1 monkey for gold after the confirm box (buy_pet), and the lobby then selects it (select_pet).
    [Fact]
    public void APetIsBoughtForGoldAndSelected()
    {
        SceneLobby lobby = Lobby();
        DBC_Attribute_Pet monkey = DBC_Attribute_Pet.First(d => d.Level == 1 && d.Class == 1);
        Gold(monkey.Price);
        UPetUpgradeDlg.ClassID = 1;
        lobby.OpenPetUpgrade(Global.PlayerInfo.ClientPetList.Find(p => p.AttributePet.Class == 1));
        lobby.PetUpgradeDlg.GetComponent<UPetUpgradeDlg>().ToBuy();
        Assert.Equal(monkey.Message_Script1, Box());
        EngineHost.RunFrames(1);
        UICamera.Notify(UCommonMessageBoxTypeA.Get.MBOkButton, "OnClick", null);

        Assert.True(Harness.Run(() => Global.PlayerInfo.PetInfoData.EquipPetID == monkey.ID), Harness.Last());
        Assert.True(Global.PlayerInfo.IsOwnedPet(monkey.ID));
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal(monkey.ID, Acc().Pets.EquipPetID);
        Assert.Equal(0, Acc().User.Gold);
    }
}

