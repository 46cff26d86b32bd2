using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using Protocol;
using UnityEngine;
using Xunit;

// Friends (as the Kakao SDK handed them over), sign-in, rankings, Thanksgiving.
public class SocialTests
{
    // A Kakao friend as the SDK put it into the player's lists, with a server account of its own.
    static ClientFriendData Friend(string id)
    {
        Harness.Server.GetAccount(id);
        ClientFriendData f = new ClientFriendData { FriendID = id, szName = id + "Name" };
        // Keyed by id, but each call also appends the id to page 0, so calling twice with one id
        // lists it twice.
        Global.PlayerInfo.FriendInfo.FriendDataList[id] = f;
        // The first page is made on demand.
        if (Global.PlayerInfo.FriendPageInfoList.Count == 0) Global.PlayerInfo.FriendPageInfoList.Add(new FriendPageInfo());
        Global.PlayerInfo.FriendPageInfoList[0].FriendDataList.Add(id);
        return f;
    }

    // A Kakao friend who does not play yet, on the SDK's invite list.
    static ClientFriendData Invitee(string id)
    {
        ClientFriendData f = new ClientFriendData { FriendID = id, szName = id + "Name" };
        Global.PlayerInfo.FriendInfo.InviteFriendDataList[id] = f;
        if (Global.PlayerInfo.InviteFriendPageInfoList.Count == 0) Global.PlayerInfo.InviteFriendPageInfoList.Add(new InviteFriendPageInfo());
        Global.PlayerInfo.InviteFriendPageInfoList[0].InviteFriendDataList.Add(id);
        return f;
    }

    /// <summary>
    /// Single throws unless the panel holds exactly one such component.
    /// </summary>
    static T Item<T>(GameObject panel) where T : Component { return panel.GetComponentsInChildren<T>().Single(); }

    static string Label(Component item, string name) { return Global.GetChild(item.gameObject, name).GetComponent<UILabel>().text; }

    // A new Kakao friend is sent with REQ_Friend and remembered; one gone is sent as removed.
    [Fact]
    public void TheFriendListIsSyncedWithTheServerWhenItChanges()
    {
        Harness.ToLobby();
        Friend("Pal");
        GameNetSendWrapperManager.Get.SendFriend();
        // The id is also saved per user under "saveFrendkakaoID_0", with a count.
        Assert.True(Harness.Run(() => Harness.Acc().Friends.Contains("Pal") && GameDataSerializeManager.GetStringUserID("saveFrendkakaoID_0", "") == "Pal"), Harness.Last());
        Assert.Equal(1, GameDataSerializeManager.GetIntUserID("FriendkakaoIDCount", 0));

        Global.PlayerInfo.FriendInfo.FriendDataList.Remove("Pal");
        GameNetSendWrapperManager.Get.SendFriendRefresh();
        // The read defaults to 1 here, so 0 means the count was written.
        Assert.True(Harness.Run(() => Harness.Acc().Friends.Count == 0 && GameDataSerializeManager.GetIntUserID("FriendkakaoIDCount", 1) == 0), Harness.Last());
    }

    // A friend's profile comes from the server; a tease is sent, a second one within a minute is refused on the spot.
    [Fact]
    public void AFriendsProfileShowsTheServersScoreAndTeasesOnlyOnceAMinute()
    {
        SceneLobby lobby = Harness.ToLobby();
        ClientFriendData pal = Friend("Pal");
        Harness.Server.GetAccount("Pal").HighScore = 1234;
        lobby.OnHeartGiftOpen();
        EngineHost.RunFrames(3);
        Item<UHeartGiftFriendItem>(lobby.HeartGiftFriendListPanel).OnUserInfoButton();
        Assert.True(Harness.Run(() => lobby.FriendInfoPanel.activeSelf), Harness.Last());
        UFriendInfo info = lobby.FriendInfoPanel.GetComponent<UFriendInfo>();
        // 1234 is set only on the server, so the label shows the server's answer.
        Assert.Equal(string.Format(Global.GetUITableString(Type_UIText.FRIENDINFO_TEXT_01), 1234), Label(info, "HighScoreLabel"));
        Assert.Equal(string.Format(Global.GetUITableString(Type_UIText.FRIENDINFO_TEXT_06), "PalName"), Label(info, "NameLabel"));

        info.OnTease();
        Assert.Equal(string.Format(Global.GetUITableString(Type_UIText.FRIENDINFO_TEXT_03), "PalName"), Harness.Box());
        Harness.Answer(true);
        Assert.True(pal.TeaseTime > DateTime.Now.AddMinutes(-1));
        Assert.False(lobby.FriendInfoPanel.activeSelf);
        // The tease closed the panel; it is opened again for the second try.
        EngineHost.RunFrames(5);
        NGUITools.SetActive(lobby.FriendInfoPanel, true);
        info.OnTease();
        Harness.Answer(true);
        // A second tease within the minute is refused with UI_TEXT_112.
        Assert.Equal(Global.GetUITableString(Type_UIText.UI_TEXT_112), Harness.Box());
    }

    // The rank-dungeon list holds the player and the friends by high score (no stranger), with the player's place.
    [Fact]
    public void TheRankDungeonListRanksThePlayerAmongFriends()
    {
        SceneLobby lobby = Harness.ToLobby();
        Harness.Acc().HighScore = 500;
        Harness.Acc().Friends.Add("Pal");
        Harness.Server.GetAccount("Pal").HighScore = 900;
        Harness.Server.GetAccount("Pal").User.NickName = "Pal";   // a new account has the starting nickname; this player chose one
        // A higher score than anyone's, yet not a friend, so the list holds only two.
        Harness.Server.GetAccount("Stranger").HighScore = 2000;
        lobby.OpenRankDungeon();
        GameNetSendWrapperManager.Get.SendRank();
        GameRankDungeonPlayerListManager ranks = GameRankDungeonPlayerListManager.Get;   // a list an earlier run fetched stays until the answer
        // The wait includes the player's own 500 score, so a list fetched earlier is not what gets
        // checked.
        Assert.True(Harness.Run(() => Global.PlayerInfo.MyRanking == 2 && ranks.Find(Harness.Acc().User.NickName)?.score.HighScore == 500), Harness.Last());
        Assert.Equal(2, ranks.GetCount());
        // Places start at 1: GetUserData(1) is the top score.
        Assert.Equal("Pal", ranks.GetUserData(1).friend.szName);
        Assert.Equal(500, ranks.GetUserData(2).score.HighScore);
        Assert.Equal(2, ranks.GetRank(Harness.Acc().User.NickName));
        EngineHost.RunFrames(2);
        // The rows are ordered by their index rather than by child order.
        URankDungeonItem[] rows = lobby.RankDungeonPanel.GetComponentsInChildren<URankDungeonItem>().OrderBy(r => r.GetInfo().Index).ToArray();
        Assert.Equal(new[] { "Pal", "900" }, new[] { Label(rows[0], "NameLabel"), Label(rows[0], "ScoreLabel") });
        Assert.Equal("2", Label(rows[1], "RankLabel"));
        Assert.Equal("我的排名：2", Label(lobby.RankDungeonScript, "ThisweekGroupLabel"));
    }

    // The heart-gift list shows the friend; a heart sent from it lands in the friend's mail, and with a send delay
    // the friend's button stays hidden until it is over.
    [Fact]
    public void AHeartFromTheGiftListReachesTheFriendAndWaitsOutTheDelay()
    {
        SceneLobby lobby = Harness.ToLobby();
        ClientFriendData pal = Friend("Pal");
        lobby.OnHeartGiftOpen();
        EngineHost.RunFrames(3);
        UHeartGiftFriendItem item = Item<UHeartGiftFriendItem>(lobby.HeartGiftFriendListPanel);
        Assert.Equal("PalName", Label(item, "UserName"));
        Assert.True(item.SendHeartButtonObject.activeSelf);

        Global.HeartSendDelay = 3600;   // the send delay a server init gives (the offline init has none)
        item.OnHeartSend();
        Assert.Equal(string.Format(Global.GetUITableString(Type_UIText.HEARTSEND_TEXT_02), "PalName"), Harness.Box());
        Harness.Answer(true);
        // The delay is stored on the friend as the next send time.
        Assert.True(Harness.Run(() => Harness.Server.GetAccount("Pal").Mail.Count == 1 && pal.HeartNextTime == 3600), Harness.Last());
        Assert.Equal(3003, Harness.Server.GetAccount("Pal").Mail[0].Items.Single().ItemID);
        EngineHost.RunFrames(2);
        Assert.False(item.SendHeartButtonObject.activeSelf);
    }

    // The invite list shows the count so far; the fifth invite brings the Invitation_Reward notice and its mail.
    [Fact]
    public void TheFifthInviteBringsTheInviteReward()
    {
        SceneLobby lobby = Harness.ToLobby();
        // Four earlier invites, so the one below is the fifth.
        for (int i = 0; i < 4; i++) Harness.Acc().Invited.Add(new InvitedInfo { UserID = "Old" + i, InvitedDate = DateTime.Now.AddDays(-3) });
        // A mail already waiting, so the reward mail is the second: count 2, Mail[1].
        Harness.Acc().Mail.Add(new MessageData { Id = "waiting", Items = new List<Annex>() });
        ClientFriendData newbie = Invitee("Newbie");
        lobby.OnFriendInviteOpen();
        // The label shows 4 before the new invite.
        Assert.True(Harness.Run(() => Label(lobby.FriendInviteListPanelScript, "InviteCountLabel") == string.Format(Global.GetUITableString(Type_UIText.INVITE_TEXT_07), 4)), Harness.Last());
        UFriendInviteItem item = Item<UFriendInviteItem>(lobby.FriendInviteListPanel);
        Assert.Equal("NewbieName", Label(item, "UserName"));

        item.OnHeartSend();
        Harness.Answer(true);
        SceneLobbyCommon common = Global.GetLobbyCommonScene();
        Assert.True(Harness.Run(() => common.NoticeEventInvitePanel.activeSelf && Global.PlayerInfo.MessageCount == 2), Harness.Last());
        Assert.Equal(string.Format(Global.GetUITableString(Type_UIText.EVNET_INVITE_TEXT_02), 5), Label(common.NoticeEventInvitePanel.transform, "TitleLabel"));
        DBC_Invitation_Reward row = DBC_Invitation_Reward.First(r => r.Invitation_Count == 5);
        Assert.Equal(row.Item_Count01, Harness.Acc().Mail[1].Items.Single(x => x.ItemID == row.ItemID01).ItemCount);
        Assert.True(newbie.InvitedTime > DateTime.Now.AddMinutes(-1));
    }

    // During the Thanksgiving event the cakes picked up in a game are added to the server's total; reaching the last
    // ThanksGiving_EventReward count mails its reward and ends the cake drops (IsThankgivingFinish).
    [Fact]
    public void CakesOfAGameCountTowardsTheThanksgivingRewardAndTheLastOneEndsTheEvent()
    {
        BattleTests.ToStage(10001, 1, account =>
        {
            Global.ThankgivigEndTime = DateTime.Now.AddDays(1);   // the event's end, as the init data of an event week gives it
            // 28 on the server plus the 2 cakes below reach 30, the last reward's count.
            account.ThanksGiving = 28;
        });
        Global.Result.AddEventItem();   // two cakes picked up (UGoldGetEffect, Event_Bubble)
        Global.Result.AddEventItem();
        // More damage than the player's HP ends the game.
        Global.PlayerActor().OnDamage(Global.AttributeInfo.HP + 1);
        // Normal speed again before the game-over flow runs through the frames below.
        Time.timeScale = 1f;
        GameClearManager.Get.GameOverOKEvent();
        Assert.True(Harness.Run(() => Global.ThankgivingEvent_Item_Count == 30, 600), Harness.Last());
        Assert.True(Global.IsThankgivingFinish);
        DBC_ThanksGiving_EventReward last = DBC_ThanksGiving_EventReward.GetById(3);
        Assert.Equal(30, last.EventCake_Count);
        // Single: the reward mail is the account's only mail.
        Annex reward = Harness.Acc().Mail.Single().Items.Single();
        Assert.Equal(last.Reward_Item, reward.ItemID);
        Assert.Equal(last.Reward_Count, reward.ItemCount);
    }

    // The first lobby of a run opens the sign-in; the 7-day count's first day is taken once, its Continuous_Check reward
    // (gold) granted and shown in the top bar; a second day on the same day is refused by the server.
    [Fact]
    public void TheFirstLobbyOpensTheSignInAndADayIsTakenOnce()
    {
        Global.qiandaobool = true;   // once per process, as a new start has it
        SceneLobby lobby = Harness.ToLobby();
        Assert.True(lobby.EveryDayLoginPanel.activeSelf);
        UCountAward count = lobby.EveryDayLoginPanel.GetComponentInChildren<UCountAward>();
        Assert.NotNull(count);
        UILabel gold = Global.FindChild(GameObject.Find("SceneLobbyCommon"), "GoldLabel").GetComponent<UILabel>();
        // Gold starts at 0, so afterwards it equals day 1's amount.
        Assert.Equal("0", gold.text);

        count.OnTakeFirst();
        Assert.True(Harness.Run(() => Global.signCount == 1), Harness.Last());
        DBC_Continuous_Check day1 = DBC_Continuous_Check.First(d => d.consecutive_days == 1);   // the 7-day card's own row: gold
        Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.Gold == day1.Item_Num), Harness.Last());
        EngineHost.RunFrames(2);
        Assert.Equal(day1.Item_Num.ToString(), gold.text);
        Assert.True(count.lingquok1.gameObject.activeSelf);
        Assert.False(count.lingquok2.gameObject.activeSelf);

        // Day 1 again, then day 3 on the same day: the server refuses with ErrInvalid and gold
        // stays the same.
        count.OnTakeFirst();
        count.OnTakeThird();
        Assert.True(Harness.Run(() => Harness.Box() != null && Harness.Box().StartsWith(GameServerHost.ErrInvalid.ToString())), Harness.Last());
        Assert.Equal(day1.Item_Num, Global.PlayerInfo.UserInfoData.Gold);
        Assert.False(count.lingquok3.gameObject.activeSelf);
    }

    // The first lobby also fills the 30-day calendar from the server's answer; today's day is taken once, its reward shown.
    [Fact]
    public void TheCalendarFillsAndTodaysRewardIsTaken()
    {
        Global.qiandaobool = true;
        SceneLobby lobby = Harness.ToLobby();
        UEveryDayLogin calendar = lobby.EveryDayLoginPanel.GetComponent<UEveryDayLogin>();
        // The calendar is filled once 30 day entries exist.
        Assert.True(Harness.Run(() => calendar.parentObject.transform.childCount == 30), Harness.Last());
        calendar.OnTakeEveryDay();
        // Row 1 is the day a fresh account takes first.
        Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.Gold == DBC_DailyCheck.GetById(1).Item_Num), Harness.Last());
        Assert.Equal("x" + DBC_DailyCheck.GetById(1).Item_Num, calendar.takePanel.GetComponent<EveryDayLoginTake>().NumberLabel.GetComponent<UILabel>().text);
    }

    // The Thanksgiving panel shows the cakes so far and the first reward's count.
    [Fact]
    public void TheThanksgivingPanelShowsTheCakesAndRewards()
    {
        SceneLobby lobby = Harness.ToLobby();
        Global.ThankgivingEvent_Item_Count = 7;
        GameObject panel = lobby.transform.Find("ThanksgivingDayPanel").gameObject;
        panel.SetActive(true);
        // One frame so the panel draws the count set above.
        EngineHost.RunFrames(1);
        Assert.Equal("x7", Global.FindChild(panel, "ItemCountLabel").GetComponent<UILabel>().text);
        Assert.Equal("x" + DBC_ThanksGiving_EventReward.GetById(1).Reward_Count, Global.FindChild(panel, "RewardItemCountLabel_01").GetComponent<UILabel>().text);
    }
}
