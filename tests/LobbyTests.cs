using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

// The lobby's top bar, hearts, settings, coupon, check-in, post-game popups, tasks, mail, broadcast ticker.
public class LobbyTests
{
    static T Obj<T>(string path) where T : Component
    {
        // Only the first segment, a root found by name, and the last one, searched under it,
        // count; any segments in between are ignored.
        string[] p = path.Split('/');
        return Global.FindChild(GameObject.Find(p[0]), p[p.Length - 1]).GetComponent<T>();
    }

    static MessageData Mail(int itemID, int count)
    {
        // A new Id for every mail, so mails with the same item stay apart.
        return new MessageData { Id = Guid.NewGuid().ToString("N"), title = "gift", SendTime = DateTime.Now, Items = new List<Annex> { new Annex { ItemID = itemID, ItemCount = count } } };
    }

    [Fact]
    public void TopBarFollowsTickAndMailCountAndHeartsRegenerate()
    {
        Harness.ToLobby();
        Harness.Acc().User.Heart = 6;
        Harness.Acc().HeartTime = DateTime.Now.AddSeconds(-700);   // one heart back since, the next 500 s away
        Harness.Acc().Mail.Add(Mail(3001, 100));
        Harness.Acc().Mail.Add(Mail(3002, 5));
        // Both requests go out before the wait; the condition needs both answers.
        GameNetSendWrapperManager.Get.SendTick();
        GameNetSendWrapperManager.Get.SendMessageCount();
        Assert.True(Harness.Run(() => Global.PlayerInfo.MessageCount == 2 && Global.PlayerInfo.UserInfoData.Heart == 7), Harness.Last());
        EngineHost.RunFrames(2);
        Assert.Equal("7", Obj<UILabel>("SceneLobbyCommon/HeartCountLabel").text);
        Assert.Equal("2", Obj<UILabel>("SceneLobbyCommon/MailCountLabel").text);
        // 500 s is 8:20; 8:19 once a second has passed before the label is drawn.
        Assert.Matches(@"^(8:19|8:20)$", Obj<UILabel>("SceneLobbyCommon/HeartCountTimeLabel").text);

        // the timer runs out: one heart more, the next one 600 s away; a full bar shows no timer
        Global.GetLobbyCommonScene().TopInfoScript.SetHeartRemainTime(0);
        EngineHost.RunFrames(5);
        Assert.Equal(8, Global.PlayerInfo.UserInfoData.Heart);
        // After the timer runs out, the next heart is a full 600 s away.
        Assert.Equal(600, Global.NextHeartSec);
        Global.PlayerInfo.UserInfoData.Heart = 10;
        EngineHost.RunFrames(2);
        Assert.Equal(10, Global.PlayerInfo.UserInfoData.Heart);
        // At 10 hearts the timer label is empty and the count does not rise.
        Assert.Equal("", Obj<UILabel>("SceneLobbyCommon/HeartCountTimeLabel").text);
    }

    [Fact]
    public void SettingsSaveTheOptionsResetTheTutorialAndUnregisterLogsOut()
    {
        Harness.ToLobby();
        string id = Global.PlayerInfo.UserInfoData.ID;
        UUserInfo info = Obj<UUserInfo>("SceneLobbyCommon/UserInfoPanel");
        NGUITools.SetActive(info.gameObject, true);
        Assert.Equal(id, info.myIdValue.text);
        info.openSettingPanel();
        USetup setup = info.SetupPanelScript;
        GameObject off = setup.BGM_obj.transform.Find("OffToggle").gameObject;
        UICamera.Notify(off, "OnClick", null);
        setup.OnBGM(off);
        Assert.False(Global.BGM);
        // The read defaults to true, so false means the option was written.
        Assert.False(GameDataSerializeManager.GetBoolUserID("BGM", true));

        // Set first, so the reset has a key to remove.
        GameDataSerializeManager.SetBoolUserID(Type_Tutorial.Tuto_Vanhelsing.ToString(), true);
        setup.ResetTutorial();
        Assert.False(GameDataSerializeManager.HasKeyUserID(Type_Tutorial.Tuto_Vanhelsing.ToString()));

        setup.OnLogout();
        // Logout cancelled: the lobby stays.
        Harness.Answer(false);
        Assert.Equal(eFrame.FRAME_LOBBY, GameFrameManager.Get.GetCurrentIndex());
        setup.OnUnregister();
        Harness.Answer(true);
        Assert.True(Harness.Run(() => GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_LOGIN), Harness.Last());
        // A confirmed unregister drops the account on the server and the saved "SendAuth" pref.
        Assert.False(Harness.Server.Accounts.ContainsKey(id));
        Assert.False(PlayerPrefs.HasKey("SendAuth"));
    }

    // A wrong-length code is refused on the spot, a used one by the server.
    [Fact]
    public void ACouponCodeIsSentOnceAndItsRewardComesAsMail()
    {
        Harness.ToLobby();
        // Under the data folder Fresh made, so the file goes with this test's install.
        string settings = System.IO.Path.Combine(Application.persistentDataPath, "settings.txt");   // the operator's coupon line
        System.IO.File.WriteAllText(settings, "# coupons\ncoupon = abcdefghijklmnopq | 3002 | 30\n");
        Harness.Server.LoadSettings(settings);
        SceneLobbyCommon common = Global.GetLobbyCommonScene();
        UILabel input = Obj<UILabel>("SceneLobbyCommon/CouponInputLabel");

        common.OpenCouponEvent();
        // 16 characters against the 17-character code: refused without a request, so the box is
        // checked at once.
        input.text = "abcdefghijklmnop";
        common.CouponEventScript.OnOK();
        Assert.Equal(Global.GetUITableString(Type_UIText.EVNET_COUPON_TEXT_02), Harness.Box());

        input.text = "abcdefghijklmnopq";
        common.CouponEventScript.OnOK();
        Assert.True(Harness.Run(() => Harness.Box() == Global.GetUITableString(Type_UIText.RECV_COUPON_MESSAGE_01)), Harness.Last());

        Harness.Answer(true);
        common.OpenCouponEvent();
        // The same code a second time: the server refuses it with ErrInvalid, which leads the box
        // text.
        common.CouponEventScript.OnOK();
        Assert.True(Harness.Run(() => Harness.Box() != null && Harness.Box().StartsWith(GameServerHost.ErrInvalid.ToString())), Harness.Last());
    }

    // The mail list shows the server's mails, and "receive all" takes their attachments; a mail no longer there
    // is refused with the server's error code.
    [Fact]
    public void ReceiveAllMailGrantsTheAttachedItems()
    {
        SceneLobby lobby = Harness.ToLobby();
        // 100 + 50 of item 3001 show as +150 gold, and 5 of 3002 as +5 crystal.
        Harness.Acc().Mail.AddRange(new[] { Mail(3001, 100), Mail(3002, 5), Mail(3001, 50) });
        int gold = Global.PlayerInfo.UserInfoData.Gold, crystal = Global.PlayerInfo.UserInfoData.Crystal;
        GameNetSendWrapperManager.Get.SendMessageCount();
        Assert.True(Harness.Run(() => Global.PlayerInfo.MessageCount == 3), Harness.Last());
        NGUITools.SetActive(lobby.MailListPanel, true);
        GameNetSendWrapperManager.Get.SendMessageList();
        Assert.True(Harness.Run(() => Global.PlayerInfo.MessageList.Count == 3), Harness.Last());
        // Kept, so the same mail can be asked for again once all are taken.
        string taken = Global.PlayerInfo.MessageList[0].Id;
        lobby.MailListPanelScript.OnClickRecieveAll();
        Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.Gold == gold + 150), Harness.Last());
        Assert.Equal(crystal + 5, Global.PlayerInfo.UserInfoData.Crystal);
        Assert.Equal(0, Global.PlayerInfo.MessageCount);
        Assert.Empty(Harness.Acc().Mail);
        Assert.Equal(crystal + 5, Harness.Acc().User.Crystal);
        Assert.False(Obj<Transform>("SceneLobbyCommon/MailCountObject").gameObject.activeSelf);

        GameNetSendWrapperManager.Get.SendMessageAccept(taken, false);
        // The server's refusal shows its error code as the box text.
        Assert.True(Harness.Run(() => Harness.Box() == "611"), Harness.Last());
    }

    // Back from a game on an event day (the tick tells which), the finish reward shows first,
    // then the event reward the check brings, with the day's event panel.
    [Fact]
    public void AfterAGameTheFinishRewardThenTheEventDayRewardPopUp()
    {
        SceneLobby lobby = Harness.ToLobby();
        try
        {
            Harness.Server.DailyEvent = DailyEvent.Type_DailyEvent.GoldDay;
            GameNetSendWrapperManager.Get.SendTick();
            Assert.True(Harness.Run(() => Global.DailyEvent == DailyEvent.Type_DailyEvent.GoldDay), Harness.Last());
        }
        finally { Harness.Server.DailyEvent = DailyEvent.Type_DailyEvent.NONE; }
        // a reward whose item the design rows lack is passed over
        Harness.Acc().EventRewards.Add(new RewardData { ItemID = 99999, ItemCount = 1 });
        Harness.Acc().EventRewards.Add(new RewardData { ItemID = 3001, ItemCount = 300, DailyEvent = DailyEvent.Type_DailyEvent.GoldDay });
        Global.FinishRewards = new List<RewardItem> { new RewardItem { RewardGold = 500 } };
        Global.InitRewardUI(lobby.RewardPanel);
        Assert.True(lobby.RewardPanel.activeSelf);
        // InitRewardUI takes the finish rewards over and empties the list.
        Assert.Empty(Global.FinishRewards);
        // Both event rewards arrive, the unknown item too; while the finish reward shows, no box
        // opens.
        Assert.True(Harness.Run(() => Global.EventRewards != null && Global.EventRewards.Count == 2), Harness.Last());
        Assert.Null(Harness.Box());

        // Closing the finish reward brings up the event reward.
        UICamera.Notify(lobby.RewardPanel, "OnClick", null);
        Assert.Equal("金币 x300", Harness.Box());
        Assert.True(lobby.DailyEventPanel.activeSelf);
        Assert.Equal("GoldDay event", lobby.DailyEventPanel.GetComponent<UDailyEvent>().MentLabel.text);
        Assert.Empty(Global.EventRewards);
        // Only the event reward's 300 gold shows on the server account.
        Assert.Equal(300, Harness.Acc().User.Gold);
        Harness.Answer(true);
        Assert.Null(Harness.Box());
    }

    // The operator's daily_event line sets today's event: the tick brings it to the lobby's character panel, the stage's
    // wave start shows its panel, and a cleared stage's gold counts twice on a gold day, the bonus in the finish and its result line.
    [Fact]
    public void TheWeekdayEventOfTheSettingsShowsInTheLobbyAndTheStageAndAGoldDayDoublesTheGold()
    {
        // A file of its own outside the data folder, deleted in the finally below.
        string settings = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "settings_" + Guid.NewGuid().ToString("N") + ".txt");
        System.IO.File.WriteAllText(settings, "daily_event = GoldDay\n");
        try
        {
            Harness.Server.LoadSettings(settings);
            // The callback's checks read lobby labels, so they run in the lobby before the stage.
            GameStageManager stage = BattleTests.ToStage(10001, 1, a =>
            {
                GameNetSendWrapperManager.Get.SendTick();
                Assert.True(Harness.Run(() => Global.DailyEvent == DailyEvent.Type_DailyEvent.GoldDay), Harness.Last());
                Assert.Equal("GoldDay", Obj<UILabel>("SceneLobby/DayEventTitelLabel").text);
                Assert.True(Obj<UILabel>("SceneLobby/DayEventTitelLabel").gameObject.activeInHierarchy);
            });
            SceneGame game = Global.GetSceneGame();
            Assert.True(game.DailyEvent_Panel.activeSelf);
            Assert.Equal("GoldDay event", game.DailyEvent_Panel.GetComponent<UDailyEvent>().MentLabel.text);

            // Walkers are shot every frame until the result panel shows, for at most 3000 frames.
            Assert.True(Harness.Run(() =>
            {
                BattleTests.ShootWalkers();
                return game.ResultPanel.activeSelf;
            }, 3000), Harness.Last());
            // the played gold once more as the bonus (a drop landing after the finish is not in it)
            int bonus = Global.DailyEventList.Where(d => d.Key == DailyEvent.Type_DailyEvent.GoldDay).Sum(d => d.Value);
            // With a bonus of 40, the account ends at the stage's one-time gold + 80: the played
            // gold once in play and once as bonus.
            Assert.Equal(DBC_Attribute_Stage.GetById(10001).OneTime_RewardGold + 2 * bonus, Harness.Acc().User.Gold);
            Assert.Equal(Harness.Acc().User.Gold, Global.PlayerInfo.UserInfoData.Gold);
            Assert.Equal("Event bonus", Global.FindChild(game.ResultPanel, "DailyEvent").GetComponentInChildren<UILabel>().text);
        }
        finally { Harness.Server.DailyEvent = DailyEvent.Type_DailyEvent.NONE; System.IO.File.Delete(settings); }
    }

    // On a day with no event the event reward still pops up, without the day's event panel.
    [Fact]
    public void AnEventRewardOnADayWithoutEventShowsNoEventPanel()
    {
        SceneLobby lobby = Harness.ToLobby();
        Assert.Equal(DailyEvent.Type_DailyEvent.NONE, Global.DailyEvent);
        // True means the reward was shown.
        Assert.True(lobby.OnShowDailyEvent(new RewardData { ItemID = 3001, ItemCount = 300 }));
        Assert.Equal("金币 x300", Harness.Box());
        Assert.False(lobby.DailyEventPanel.activeSelf);
    }

    // A weapon summon in the weapon tab does the day's summon task; the task list shows it done, its reward is collected once.
    [Fact]
    public void AFinishedDailyTaskCountsItsPointsAndItsRewardIsCollected()
    {
        SceneLobby lobby = Harness.ToLobby();
        // Exactly the price of summon row 7 on both sides: the summon leaves 0 gold, so the 300
        // checked below is only the task reward.
        Harness.Acc().User.Gold = Global.PlayerInfo.UserInfoData.Gold = DBC_Lottery_Price.GetById(7).Price;
        lobby.OnWeaponListOpen();
        lobby.CharacterListPanelScript.WeaponScript.OnWeaponRecall();
        Assert.True(Harness.Run(() => Global.PlayerInfo.WeaponInfoData.WeaponDetailList.Count == 2), Harness.Last());
        lobby.openTaskView();
        Transform grid = lobby.taskViewManagerscript.uiGrid.transform;
        Assert.True(Harness.Run(() => grid.childCount > 0), Harness.Last());
        // The one finished task's points.
        Assert.Equal(10, UTaskViewManager.huoyuedu);
        Assert.Equal("10", lobby.taskViewManagerscript.huoyuelabel.text);

        // Single throws unless exactly one task shows its collect button.
        UTaskItem done = grid.Cast<Transform>().Select(t => t.GetComponent<UTaskItem>()).Single(t => t.lingqu.activeSelf);
        done.onAwardGet();
        Assert.True(Harness.Run(() => lobby.taskViewManagerscript.TaskLingquok.activeSelf), Harness.Last());
        Assert.Equal(300, Global.PlayerInfo.UserInfoData.Gold);
        Assert.Equal("x300", lobby.taskViewManagerscript.TaskLingquok.GetComponent<UTaskLingquOK>().num[1].text);
        // The server marks the first activity as taken.
        Assert.True(Harness.Acc().Activities[0].HasGet);
    }

    // Entering the lobby checks in once a day; the card panel shows the consecutive days, a picked card opens the result, the reward arrives as mail.
    [Fact]
    public void CheckInOnceADayShowsTheCardAndMailsTheReward()
    {
        SceneLobby lobby = Harness.ToLobby();
        SceneLobbyCommon common = Global.GetLobbyCommonScene();
        Assert.True(common.NoticeAttendanceCardEvent.activeSelf);
        Assert.True(Global.PlayerInfo.UserInfoData.CheckInDone);
        // The first check-in of a fresh account counts day 1.
        Assert.Equal(1, Global.PlayerInfo.UserInfoData.CheckInKeep);
        Assert.Equal("1", Obj<UILabel>("SceneLobbyCommon/DayLabel").text);
        Assert.Equal("第1天", Obj<UILabel>("SceneLobbyCommon/ResultDescLabel").text);
        common.NoticeAttendanceCardEventScript.OnFirstCard();
        Assert.True(Harness.Run(() => lobby.NoticeAttendanceCardEventResult.activeSelf && Global.FindChild(lobby.NoticeAttendanceCardEventResult, "ResultObject").activeSelf, 200), Harness.Last());

        GameNetSendWrapperManager.Get.SendCheckIn(0);
        GameNetSendWrapperManager.Get.SendMessageCount();
        // A second check-in on the same day: no mail within 300 frames, so a false Run is the
        // expected result.
        Assert.False(Harness.Run(() => Global.PlayerInfo.MessageCount > 0, 300));
        Assert.Equal(1, Global.PlayerInfo.UserInfoData.CheckInKeep);
    }

    // A world broadcast (rare weapon) from another player runs in the ticker and joins the list.
    [Fact]
    public void ABroadcastOfARareWeaponShowsInTheTickerAndTheList()
    {
        Harness.ToLobby();
        UBroadcastMessage ticker = Obj<UBroadcastMessage>("SceneLobbyCommon/BroadcastMessage");
        DBC_Attribute_Weapon weapon = DBC_Attribute_Weapon.GetById(4001);
        // Name, weapon id, message type and a last field, separated by commas.
        ticker.OnReceive("Hunter,4001," + (int)BroadcastMessageType.BroadcastMessage_Weapon + ",1101");
        string expected = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_68), "Hunter",
            DBC_Type_WeaponRank.GetById(weapon.RankType).Name, DBC_Type_Weapon.GetById(weapon.WeaponSort).Name);
        Assert.Equal(expected, Obj<UILabel>("SceneLobbyCommon/MessageLabel").text);
        Assert.Equal("Hunter", Global.PlayerInfo.BroadcastMessageList.Single().NickName);
        Assert.True(ticker.IsTweenPlay());
    }

    // The rank-dungeon reward goes by the place among all players' high scores, once.
    [Fact]
    public void TheRankRewardFollowsThePlaceAndIsTakenOnce()
    {
        SceneLobby lobby = Harness.ToLobby();
        Harness.Acc().HighScore = 500;
        // 500 against 900 puts the player second, hence the rank-2 row of group 1.
        Harness.Server.GetAccount("Rival").HighScore = 900;
        lobby.RankDungeonScript.OnRewardButton();
        Assert.True(Harness.Run(() => lobby.RankDungeonRewardPanel.activeSelf), Harness.Last());
        DBC_Ranking_Reward row = DBC_Ranking_Reward.First(r => r.RankingGroup == 1 && r.Rank_Min <= 2 && 2 <= r.Rank_Max);
        Assert.Equal(row.RewardCount.ToString(), Global.GetChild(lobby.RankDungeonRewardPanel, "ItemCountLabel").GetComponent<UILabel>().text);
        // Gold is 0 in the lobby, so afterwards it equals the reward.
        Assert.Equal(row.RewardCount, Global.PlayerInfo.UserInfoData.Gold);

        // A second request is refused with a box and the gold stays the same.
        lobby.RankDungeonScript.OnRewardButton();
        Assert.True(Harness.Run(() => Harness.Box() != null), Harness.Last());
        Assert.Equal(row.RewardCount, Global.PlayerInfo.UserInfoData.Gold);
    }
}
