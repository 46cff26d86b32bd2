using System.Linq;
using UnityEngine;
using Xunit;

// A stage from the ready store to the result, and the rules it rests on.
public class BattleTests
{
    // Harness.ToLobby (unless the lobby is given), then the lobby's stage click, the ready store and its start button, then the stage scene with "UIScene".
    internal static GameStageManager ToStage(int stageID, int act, System.Action<GameServer.Account> beforeStart = null, SceneLobby lobby = null)
    {
        lobby = lobby ?? Harness.ToLobby();
        Global.PlayerInfo.CurrentAct = act;
        Global.PlayerInfo.CurrentStageID = stageID;
        // Runs before the ready store opens, so changes to the account or PlayerInfo are in place
        // when the stage is built.
        beforeStart?.Invoke(Harness.Server.Accounts["AOS12344234343"]);
        lobby.OnReadyOpen();
        Object.FindObjectOfType<UReadyStore>().OnGameStart();
        // Waits for the game frame, its scene and the start panel; the message is Harness.Last()
        // if that never comes.
        Assert.True(Harness.Run(() => GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_GAME && Global.GetSceneGame() != null
            && Global.GetSceneGame().StartPanel.activeSelf), Harness.Last());
        Global.GetSceneGame().OnFirendSelect();   // the start panel's tween end (editor-wired) calls it
        Assert.NotNull(GameStageManager.Get.WaveMng.actorMng);
        Assert.True(Harness.Run(() => !Global.PlayerActor().ShotSkip, 300));   // the player's greeting turn, then the wave
        return GameStageManager.Get;
    }

    // The auto-attack toggle off, as its click saves it: the stage's shots are the test's own.
    static void AutoOff(GameServer.Account account)
    {
        // Takes the account only to fit ToStage's beforeStart; the value is saved under the user
        // ID.
        GameDataSerializeManager.SetBoolUserID("AutoAttack", false);
    }

    // Every monster of the stage's wave that walks with HP left, shot.
    internal static void ShootWalkers()
    {
        GameStageManager stage = GameStageManager.Get;
        // Runs every frame inside Harness.Run, so a stage without a wave or actor manager is
        // passed over; ToList copies the actors first, as a kill may change the list.
        if (stage.WaveMng != null && stage.WaveMng.actorMng != null)
            foreach (GameActor a in stage.WaveMng.actorMng.GetAllActors().Where(a => a.CurrentHP > 0 && a.GetCurrentState() == eState.MOVE).ToList()) Shoot(a);
    }

    // The score the drops' flights add as they land (UGoldGetEffect: score items and runes, GameResult.ScoreItemPlus),
    // seen each frame, so that a flight counts once, as it ends.
    internal class ScoreLandings : MonoBehaviour
    {
        /// <summary>
        /// Non-public, so it is read by reflection; the name is spelled as in UGoldGetEffect.
        /// </summary>
        static readonly System.Reflection.FieldInfo Elapsed = typeof(UGoldGetEffect).GetField("Elasped_Time", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        readonly System.Collections.Generic.Dictionary<UGoldGetEffect, (float Time, int Score)> flights = new System.Collections.Generic.Dictionary<UGoldGetEffect, (float Time, int Score)>();
        public int Score;
        public bool Flying { get { return flights.Count > 0; } }

        void Update()
        {
            // Effects without Item_Data are not counted, mapped to their elapsed time this frame.
            var now = FindObjectsOfType<UGoldGetEffect>().Where(e => e.Item_Data != null).ToDictionary(e => e, e => (float)Elapsed.GetValue(e));
            // ToList lets flights be removed while looping; a flight lands when its effect is
            // gone, its time went back (the effect restarted) or it reached 0.5 s.
            foreach (var f in flights.ToList())
                if (!now.TryGetValue(f.Key, out float t) || t < f.Value.Time || t >= 0.5f) { Score += f.Value.Score; flights.Remove(f.Key); }
            // Open flights are stored again with this frame's time, so each adds its score only
            // once.
            foreach (var e in now.Where(e => e.Value < 0.5f))
            {
                Type_Item type = (Type_Item)e.Key.Item_Data.Item_Type;
                // Only ScoreJewel and the runes Rune_Red to Rune_Gold score; other drops are kept
                // with 0 so Flying still waits for them. A rune with Get_Value 50 adds 50 once it
                // lands.
                flights[e.Key] = (e.Value, type == Type_Item.ScoreJewel || (type >= Type_Item.Rune_Red && type <= Type_Item.Rune_Gold) ? e.Key.Item_Data.Get_Value : 0);
            }
        }
    }

    // What a landed shot does: the player's damage on the monster's part.
    internal static void Shoot(GameActor monster)
    {
        // The first part found; damage lands through the part, as a touch on it would.
        ActorPart part = monster.GetComponentInChildren<ActorPart>();
        Global.PlayerActor().SendDamage(part.gameObject, monster.transform.position);
    }

    // A finger put down on the object (null: on nothing) and lifted, as EasyTouch reports it.
    static void Touch(GameObject picked)
    {
        EasyTouch.RaiseTouchStart(new Gesture { fingerIndex = 0, pickObject = picked });
        // The lift carries no pickObject; only the put-down picks.
        EasyTouch.RaiseTouchUp(new Gesture { fingerIndex = 0 });
    }

    static GameActor NextMonster(GameActorManager actors)
    {
        // Waits for a walking monster with HP left; the failure message lists every actor.
        Assert.True(Harness.Run(() => actors.GetAllActors().Any(a => a.CurrentHP > 0 && a.GetCurrentState() == eState.MOVE), 600), Dump());
        return actors.GetAllActors().First(a => a.CurrentHP > 0 && a.GetCurrentState() == eState.MOVE);
    }

    static string Dump()
    {
        // Null-conditional, so a dump also works before the stage or its wave exists.
        var m = GameStageManager.Get?.WaveMng?.actorMng;
        return "actors: " + (m == null ? "null" : string.Join(",", m.GetAllActors().Select(a => a.name + ":" + a.GetCurrentState() + ":" + a.CurrentHP + ":" + a.IsEnd() + ":" + a.transform.position))) + "\n" + Harness.Last(20);
    }

    // Stage 10001's spawn rows bring their monsters through the doors
    // (hidden while knocking, shown from the appearance on), touch and shots kill them, and the clear is reported and
    // lands in PlayerInfo and on the server; the result's OK goes back to the lobby.
    [Fact]
    public void AStoryStageSpawnsItsWavesAndItsKillsEndInTheResult()
    {
        GameStageManager stage = ToStage(10001, 1, AutoOff);
        GameActorManager actors = stage.WaveMng.actorMng;
        // Added before any kill, so every drop's flight is seen.
        ScoreLandings items = new GameObject("ScoreLandings").AddComponent<ScoreLandings>();
        Assert.True(Harness.Run(() => actors.GetAllActors().Any(a => a.GetCurrentState() == eState.KNOCK), 600), Harness.Last());
        GameActor first = actors.GetAllActors().First(a => a.GetCurrentState() == eState.KNOCK);
        Assert.False(first.IsRender());
        Assert.True(Harness.Run(() => first.GetCurrentState() == eState.MOVE, 300), Dump());
        Assert.True(first.IsRender());

        // a touch on the monster starts the player's shot (a critical one may kill it: the figure before the touch)
        int hp = first.CurrentHP;
        // The animator state is checked between the put-down and the lift, while the shot is on.
        EasyTouch.RaiseTouchStart(new Gesture { fingerIndex = 0, pickObject = first.GetComponentInChildren<ActorPart>().gameObject });
        Assert.Equal((int)PlayerActor.State.ATTACK, Global.PlayerActor().GetComponent<Animator>().GetInteger("State"));
        EasyTouch.RaiseTouchUp(new Gesture { fingerIndex = 0 });

        Shoot(first);
        Assert.True(first.CurrentHP < hp);
        // Every walker is shot each frame until the result panel shows.
        Assert.True(Harness.Run(() =>
        {
            ShootWalkers();
            return Global.GetSceneGame().ResultPanel.activeSelf;
        }, 3000), Dump());
        Assert.True(GameClearManager.Get.bGameSuccess);
        // Waits for the last flight to land, so items.Score is final.
        Assert.True(Harness.Run(() => !items.Flying, 120));
        // With drops worth 150 landed, the current score must be 750.
        Assert.Equal(100 + 200 + 300 + items.Score, Global.Result.GetCurrentScore());
        // the finish sends the score as it stood then, and the clear's 1000 (a drop landing after it is not in it)
        Assert.InRange(Global.Result.GetResultScore(), 100 + 200 + 300, Global.Result.GetCurrentScore());
        // With a result score of 600, the server's high score must be 1600.
        int played = Global.Result.GetResultScore() + 1000;
        Assert.Equal(played, Harness.Server.Accounts["AOS12344234343"].HighScore);
        // the result panel's scale tween ends in its figures and stars
        GameObject result = Global.GetSceneGame().ResultPanel;
        UILabel score = Global.FindChild(result, "Score_Result").GetComponent<UILabel>();
        // N0 groups digits by the current culture, e.g. 1,600.
        Assert.True(Harness.Run(() => score.text == played.ToString("N0"), 300), Harness.Last());
        Assert.Equal(Global.Result.GetResultScore().ToString("N0"), Global.FindChild(result, "Base_Score").GetComponent<UILabel>().text);
        Assert.Equal(Global.Result.GetResultGold().ToString(), Global.FindChild(result, "Gold_Result").GetComponent<UILabel>().text);
        // Stars come from the same PlayerInfo rule, with the played score and the stage's
        // PerfectScore.
        int stars = Global.PlayerInfo.GetStarCount(played, GameClearManager.Get.Stage_Data.PerfectScore);
        Assert.True(Harness.Run(() => Global.FindChild(result, "Star").GetComponentsInChildren<TweenScale>().Length == stars, 300), Harness.Last());
        Assert.Contains(Global.PlayerInfo.StageList, d => d.StageID == 10001);
        // the first clear's OneTime_Reward* columns, for the lobby's reward popups (OneTime_RewardItemID 3002 is a crystal)
        DBC_Attribute_Stage row = DBC_Attribute_Stage.GetById(10001);
        // Each reward carries one kind, so its gold, crystal and item count add up to that one
        // figure; order is gold, crystal, item.
        Assert.Equal(new[] { row.OneTime_RewardGold, row.OneTime_RewardCrystal, 1 }, Global.FinishRewards.Select(r => r.RewardGold + r.RewardCrystal + r.RewardItemCount));
        // The reward item's one crystal comes on top of the reward crystals.
        Assert.Equal(row.OneTime_RewardCrystal + 1, Global.PlayerInfo.UserInfoData.Crystal);

        GameClearManager.Get.OnGameResultOK();
        Assert.True(Harness.Run(() => GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_LOBBY && Global.GetLobbyScene() != null), Harness.Last());
        Assert.True(Harness.Run(() => Global.GetLobbyScene().RewardPanel.activeSelf), Harness.Last());
    }

    // Once stage 10003's monsters are gone, its BossKill condition (5) brings the boss through the alarm;
    // monster kills leave the condition unmet, a stun holds the boss and gives it back its state, its attack (the clip's
    // shot) hurts the player, and the boss kill meets the condition.
    [Fact]
    public void ABossStageIsClearedByTheBossKillAlone()
    {
        GameStageManager stage = ToStage(10003, 1, AutoOff);
        GameActorManager actors = stage.WaveMng.actorMng;
        ScoreLandings items = new GameObject("ScoreLandings").AddComponent<ScoreLandings>();
        // Walkers are shot each frame until no monster is left and the boss walks.
        Assert.True(Harness.Run(() =>
        {
            foreach (GameActor a in actors.GetAllActors().Where(a => a.CurrentHP > 0 && a.GetCurrentState() == eState.MOVE).ToList()) Shoot(a);
            return actors.Boss_Actors.Count > 0 && actors.Boss_Actors[0].GetCurrentState() == eState.MOVE
                && actors.GetAllActors().Count == 0;
        }, 1500), Dump());
        Assert.False(GameClearManager.Get.bGameEnd);
        Assert.False(GameClearManager.Get.GetCondition(Type_ClearCondition.BossKill).IsSuccess);

        BossActor boss = actors.Boss_Actors[0];
        boss.OnStun(500);
        Assert.Equal(eState.STUN, boss.GetCurrentState());
        // The stun must end within 60 and give back MOVE, the state held before it.
        Assert.True(Harness.Run(() => boss.GetCurrentState() != eState.STUN, 60));
        Assert.Equal(eState.MOVE, boss.GetCurrentState());
        int hp = Global.AttributeInfo.HP;
        // Only the boss is left, so the player's HP drop is its attack.
        Assert.True(Harness.Run(() => Global.AttributeInfo.HP < hp, 600), Dump());

        // Damage equal to its HP kills it.
        boss.OnDamage(boss.CurrentHP, boss.transform.position);
        Assert.True(Harness.Run(() => Global.GetSceneGame().ResultPanel.activeSelf, 900), Dump());
        Assert.True(GameClearManager.Get.bGameSuccess);
        Assert.True(Harness.Run(() => !items.Flying, 120));
        Assert.Equal(100 + 200 + 300 + 5000 + items.Score, Global.Result.GetCurrentScore());
    }

    // The time-limit condition (6) of stage 10007: its monsters left alive, the stage fails when its 30 s run out,
    // with the player still standing, and the failure is reported.
    [Fact]
    public void ATimeLimitStageFailsWhenItsTimeRunsOut()
    {
        ToStage(10007, 1, AutoOff);
        Assert.True(Harness.Run(() => GameClearManager.Get.bGameEnd, 1200), Dump());
        // HP left shows the failure comes from the time limit, not a death.
        Assert.True(Global.AttributeInfo.HP > 0);
        // The failure is known from the finish's response in the log.
        Assert.True(Harness.Run(() => Logged("resDataProtocol.RES_Finish"), 600), Harness.Last());
        Assert.False(GameClearManager.Get.bGameSuccess);
        Assert.True(Global.GetSceneGame().EndPanel.activeSelf);
        Assert.DoesNotContain(Global.PlayerInfo.StageList, d => d.StageID == 10007);
    }

    // A protected score changed behind GameResult's back is caught.
    [Fact]
    public void AScoreChangedBehindTheResultIsCaught()
    {
        // No stage: a fresh harness, the design tables for NPC 1001's score, and a fresh result.
        Harness.Fresh();
        Global.InitLocalDesignTable();
        Global.Result.Init();
        Global.Result.ScoreNPCKill(1001);
        Assert.Equal(100, Global.Result.GetCurrentScore());
        // BaseScore's inner value is reached by reflection and changed without going through
        // GameResult.
        object score = typeof(GameResult).GetField("BaseScore", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Global.Result);
        object heap = score.GetType().GetField("value").GetValue(score);
        heap.GetType().GetProperty("Value").SetValue(heap, 999999L);
        // The read runs the check, which logs "Hacked" and sets the protected value to 0.
        Global.Result.GetCurrentScore();
        Assert.Contains("Hacked", Harness.Last(3));
        Assert.Equal(0L, score.GetType().GetMethod("GetSafty").Invoke(score, null));
    }

    static bool Logged(string s)
    {
        // Read under a lock on the list itself, so writes that lock it cannot change it mid-scan.
        lock (EngineHost.Log) return EngineHost.Log.Any(l => l.Contains(s));
    }

    // The special gauge bought for 10 crystals (refused without them), then fired; then a pause, given up, back to the lobby.
    [Fact]
    public void TheSpecialGaugeIsBoughtForTenCrystalsAndGivingUpGoesBackToTheLobby()
    {
        // No AutoOff: auto-attack stays on here.
        GameStageManager stage = ToStage(10001, 1);
        USpecialGauge gauge = Object.FindObjectOfType<USpecialGauge>();
        gauge.onClickBuySkill();
        gauge.onClickBuySkillSure();
        Assert.Equal("钻石数量不足，请前往商店购买！", Harness.Box());
        // Asserts GetEmpty is not null, so the unpaid buy left the gauge unfilled; "full" is the
        // failure message.
        Assert.Null(gauge.GetEmpty() == null ? "full" : null);

        // Server and client crystals are set alike, so the buy's reply agrees with both.
        Harness.Server.Accounts["AOS12344234343"].User.Crystal = 12;
        Global.PlayerInfo.UserInfoData.Crystal = 12;
        gauge.onClickBuySkill();
        gauge.onClickBuySkillSure();
        Assert.Null(gauge.GetEmpty());
        // 12 crystals less the price of 10 leaves 2, on the client and the server.
        Assert.True(Harness.Run(() => Global.PlayerInfo.UserInfoData.Crystal == 2), Harness.Last());
        Assert.Equal(2, Harness.Server.Accounts["AOS12344234343"].User.Crystal);
        gauge.Click();                         // skill 101 of character 1101: attack +10 for 3 s
        Assert.Equal(10f, Global.PlayerActor().GetSkill().buff_info.GetBuffValue(Type_SkillFactor.Attack));

        Object.FindObjectOfType<UPause>().OnPause();
        // The pause stops time; giving up must set it back to 1.
        Assert.Equal(0f, Time.timeScale);
        Object.FindObjectOfType<UPause>().Giveup();
        Assert.True(Global.GetSceneGame().MsgDlgTwoBtnPanel.activeSelf);
        Global.GetSceneGame().OnClicOK();      // the box's OK button
        Assert.True(Harness.Run(() => GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_LOBBY && Global.GetLobbyScene() != null), Harness.Last());
        Assert.Equal(1f, Time.timeScale);
    }

    // The player falls, the game-over panel's continue button offers the paid revive, which the unpaid store refuses;
    // its end button then gives up, time runs again and the failed stage is reported (the finish's failure branch): a heart spent, no stage cleared.
    [Fact]
    public void AFallenPlayersReviveIsRefusedUnpaidAndTheFailureIsReported()
    {
        ToStage(10001, 1);
        // One more than the player's HP, so the hit is fatal.
        Global.PlayerActor().OnDamage(Global.AttributeInfo.HP + 1);
        Assert.True(GameStageManager.Get.gameOver);
        Transform panel = Global.GetSceneGame().EndPanel.transform.Find("GameOver_Obj/ContinuePanel");
        Assert.True(panel.gameObject.activeInHierarchy);
        Assert.Equal(0f, Time.timeScale);

        // Sends NGUI's OnClick to the button, as a real click does.
        UICamera.Notify(panel.Find("ContinueButton").gameObject, "OnClick", null);
        Assert.True(Global.GetSceneGame().MsgImgBtnPanel.activeSelf);
        // The harness store completes no purchase, so UI_TEXT_321's box follows and no revive is
        // given.
        GameClearManager.Get.PurchaseDefaultCrystalOK();   // the dialog's buy button
        Assert.True(Harness.Run(() => Harness.Box() == Global.GetUITableString(Type_UIText.UI_TEXT_321), 100), Harness.Box() + "\n" + Harness.Last());
        Assert.Equal(0, Global.PlayerInfo.UserInfoData.relayNum);

        UICamera.Notify(panel.Find("EndButton").gameObject, "OnClick", null);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Harness.Run(() => Logged("resDataProtocol.RES_Finish"), 600), Harness.Last());
        Assert.False(GameClearManager.Get.bGameSuccess);
        Assert.True(Global.GetSceneGame().EndPanel.activeSelf);
        // One heart spent for the failed stage.
        Assert.Equal(9, Harness.Server.Accounts["AOS12344234343"].User.Heart);
        Assert.Empty(Global.PlayerInfo.StageList);
    }

    // The auto-attack button: one click flips its toggle off, and the player's auto-attack and the saved value follow it; the next stage starts with it off.
    [Fact]
    public void OneClickTurnsAutoAttackOffForTheNextStageToo()
    {
        ToStage(10001, 1);
        Assert.True(Global.PlayerActor().AutoAttack);
        UICamera.Notify(GameObject.Find("UIGameRoot/AutoAttack"), "OnClick", null);
        Assert.False(Global.PlayerActor().AutoAttack);

        GameClearManager.Get.OnGameResultOK();
        Assert.True(Harness.Run(() => GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_LOBBY && Global.GetLobbyScene() != null), Harness.Last());
        // Passes the lobby reached, so ToStage does not call Harness.ToLobby again.
        ToStage(10001, 1, null, Global.GetLobbyScene());
        Assert.False(GameObject.Find("UIGameRoot/AutoAttack").GetComponent<UIToggle>().value);
        Assert.False(Global.PlayerActor().AutoAttack);
    }

    // A finish lost on the way is kept in PlayerPrefs and sent again from the network box.
    [Fact]
    public void AFinishLostOnTheNetworkIsSavedAndSentAgain()
    {
        ToStage(10001, 1, AutoOff);
        GameActorManager actors = GameStageManager.Get.WaveMng.actorMng;
        Assert.True(Harness.Run(() => actors.GetAllActors().Any(a => a.GetCurrentState() == eState.MOVE), 600));
        // Two shots on walkers: their kill score is the 100 saved below.
        Shoot(actors.GetAllActors().First(a => a.GetCurrentState() == eState.MOVE));
        Shoot(actors.GetAllActors().First());

        string url = NetConnetUrl.QueryUrl;
        // Port 1 on the local host is expected to refuse, so the finish cannot be sent.
        NetConnetUrl.QueryUrl = "http://127.0.0.1:1";
        Global.PlayerActor().OnDamage(Global.AttributeInfo.HP + 1);
        // The game over's OK sends the finish, which fails and is saved.
        GameClearManager.Get.GameOverOKEvent();
        Assert.True(Harness.Run(() => Global.GetSceneGame().MsgDlgOneBtnPanel.activeSelf, 600), Harness.Last());
        // The failed finish is kept in PlayerPrefs under the user ID, score included.
        Assert.True(GameDataSerializeManager.GetBoolUserID("SaveResult", false));
        Assert.Equal(100, GameDataSerializeManager.GetIntUserID("BaseScore", 0));

        // The URL is restored before the box's OK sends the finish again.
        NetConnetUrl.QueryUrl = url;
        Global.GetSceneGame().OnClicOK();
        Assert.True(Harness.Run(() => Logged("resDataProtocol.RES_Finish"), 600), Harness.Last());
        // A sent finish clears the saved flag.
        Assert.False(GameDataSerializeManager.GetBoolUserID("SaveResult", false));
    }

    // A friend call owned before the start is offered when the wave starts; called, the helper fights
    // the nearest monster until its store-item time runs out.
    [Fact]
    public void ACalledFriendFightsForItsTimeAndIsRecordedInTheResult()
    {
        ToStage(10001, 1, account => { AutoOff(account); account.User.ItemCount_CallFriend = 1; });
        UCallFriend call = Object.FindObjectOfType<UCallFriend>();
        // The call button is set to the player's own ID.
        Assert.Equal(Global.PlayerInfo.UserID, call.Frined_ID);
        GameActorManager actors = GameStageManager.Get.WaveMng.actorMng;
        Assert.True(Harness.Run(() => actors.GetAllActors().Any(a => a.GetCurrentState() == eState.MOVE), 600));
        GameActor target = actors.GetAllActors().First(a => a.GetCurrentState() == eState.MOVE);
        int hp = target.CurrentHP;

        call.OnClick();
        PlayerAI ai = Object.FindObjectOfType<PlayerAI>();
        // The helper's run lasts 10.
        Assert.Equal(10f, ai.EndTime);
        Assert.True(Harness.Run(() => target.CurrentHP < hp, 60));
        // The helper is removed when its time runs out.
        Assert.True(Harness.Run(() => Object.FindObjectOfType<PlayerAI>() == null, 400));
        // Private, so read by reflection.
        Assert.Equal(Global.PlayerInfo.UserID, typeof(GameResult).GetField("CallFriendID", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Global.Result));
    }

    // A key-carrying monster of stage 10001 drops the key bubble (item 21); taken, it turns the clear into the
    // key-card summon instead of the plain result, and the box opened brings its card to the player.
    [Fact]
    public void AKeyFoundInTheStageOpensTheSummonAfterTheClear()
    {
        GameStageManager stage = ToStage(10001, 1);
        Assert.True(Harness.Run(() =>
        {
            ShootWalkers();
            // Every bubble is touched each frame, so the key bubble is taken as soon as it shows.
            foreach (BubbleItem key in Object.FindObjectsOfType<BubbleItem>()) Touch(key.gameObject);   // the key bubble, touched
            return Global.GetSceneGame().SummonCardPanel.activeSelf;
        }, 3000), Harness.Last());
        Assert.False(Global.GetSceneGame().ResultPanel.activeSelf);

        UGamebleMng cards = Global.GetSceneGame().SummonCardPanel.GetComponent<UGamebleMng>();
        // Read before the box is opened, to check what the player gets.
        Protocol.GameStageSummonItem won = Global.SummonItems[0];
        int gold = Global.PlayerInfo.UserInfoData.Gold;
        cards.OnBoxClick(cards.GamebleBox_List[1].gameObject);
        Assert.True(Harness.Run(() => Logged("resDataProtocol.RES_StageSummonItem"), 300), Harness.Last());
        Assert.True(cards.GamebleBox_List[1].OpenItem_Obj.activeSelf);
        Assert.True(cards.Cofirm_Btn.activeSelf);
        // A card brings either a weapon or gold.
        if (won.WeaponID != 0) Assert.Contains(Global.PlayerInfo.WeaponInfoData.WeaponDetailList, w => w.ID == won.WeaponID);
        else Assert.Equal(gold + won.Gold, Global.PlayerInfo.UserInfoData.Gold);
    }

    // The equipped pet comes into the stage and its state machine runs (stand, then move to find a target); a monster come
    // forward from its door is its target, and the pet's attack lowers its HP with no touch.
    [Fact]
    public void TheEquippedPetJoinsTheStageAndGoesForTheMonsters()
    {
        GameStageManager stage = ToStage(10001, 1, account =>
        {
            AutoOff(account);
            account.Pets.PetDataList[501] = new Protocol.PetData { ID = 501 };
            account.Pets.EquipPetID = 501;
            // Set on the account and on PlayerInfo, so the client and the server agree on the
            // equipped pet.
            Global.PlayerInfo.PetInfoData = account.Pets;
            Global.PlayerInfo.SetPetInfo();
        });
        PetActor pet = stage.Pet_Actor;
        Assert.NotNull(pet);
        Assert.Equal(501, pet.Attribute_Pet.ID);
        Assert.True(Harness.Run(() => pet.GetCurrentState() == eState.MOVE, 60));   // from its stand it looks for a target
        GameActor target = null;
        // The target is taken inside the condition, at the frame the pet attacks.
        Assert.True(Harness.Run(() => pet.GetCurrentState() == eState.ATTACK && null != (target = pet.Target_Object?.GetComponent<GameActor>()), 1500), Dump());
        // Its z is lower than its door's spawn point: it has come forward.
        Assert.True(target.transform.position.z < stage.RoomMng.GetSpawnPosition(target.RoomIndex).transform.position.z);
        Assert.True(Harness.Run(() => target.CurrentHP < target.Max_HP, 5), Dump());   // the attack clip's shot, no touch
    }

    // Stage 10004's second spawn row brings a child, which lands, runs off the map and is rescued: its score and the rescue talk;
    // the monsters' doors knock, then open.
    [Fact]
    public void TheChildOfAStageLandsRunsOffAndIsRescued()
    {
        GameStageManager stage = ToStage(10004, 1, AutoOff);
        GameActorManager actors = stage.WaveMng.actorMng;
        RoomActor door = stage.RoomMng.GetRoomInfo(1).GetComponent<RoomActor>();
        Assert.True(Harness.Run(() => door.GetCurrentState() == eState.KNOCK, 600), Dump());
        Assert.True(door.GetComponent<Animator>().GetBool("Knock"));

        Assert.True(Harness.Run(() => actors.GetRescueActors().Count > 0, 600), Dump());
        GameActor child = actors.GetRescueActors()[0];
        Assert.Equal(eState.LANDING, child.GetCurrentState());
        Assert.True(Harness.Run(() => child.GetCurrentState() == eState.RUN, 60));
        // Landed: on the ground at y 0.
        Assert.Equal(0f, child.transform.position.y);
        Assert.True(Harness.Run(() => door.GetComponent<Animator>().GetBool("Open"), 300), Dump());   // the door's open state, as its monster appears
        // Taken before the rescue ends, so the child's own score can be checked.
        int score = Global.Result.GetCurrentScore();
        Assert.True(Harness.Run(() => child.IsEnd(), 600), Dump());
        Assert.Equal(score + DBC_Attribute_NPCAbility.GetById(1004).Score, Global.Result.GetCurrentScore());
        Transform talk = Global.GetSceneGame().TalkPanel.transform.Find("Rescue_talk");
        Assert.True(talk.gameObject.activeInHierarchy);
        Assert.Equal(string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_207), 500), talk.Find("Label").GetComponent<UILabel>().text);
    }

    // The start: a first run goes through the CG frame into tutorial stage 11000; the step buttons lead MoveTutorial's
    // steps (greeting, move, fight, special skill, clear bonus, end talk), whose last sets "tutorialOver" and logs in again, into the lobby.
    [Fact]
    public void AFirstRunLeadsThroughTheTutorialToTheLobby()
    {
        // A fresh harness has no "tutorialOver", so the login goes through the CG frame into the
        // tutorial.
        Harness.Fresh();
        GameHost.StartLogin();
        Assert.True(Harness.Run(() => Global.GetSceneGame() != null && Global.GetSceneGame().StartPanel.activeSelf), Harness.Last());
        Assert.Equal(11000, GameStageManager.Get.GetStageData().ID);
        Assert.Equal(eFrame.FRAME_CG, GameFrameManager.Get.GetPrevIndex());
        Assert.True(Global.FirstGameTutorial);
        Global.GetSceneGame().OnFirendSelect();
        MoveTutorial move = Object.FindObjectOfType<MoveTutorial>();
        GameObject button = move.Explain_Center_UI_Btn.transform.Find("Button").gameObject;
        Assert.True(Harness.Run(() => button.activeInHierarchy, 60), Harness.Last());
        move.Click();                                           // the greeting's button → the move step
        Assert.Equal(MoveTutorial.TStepA_MOVE, move.GetCurStepA());
        move.Click();                                           // the move explained
        Transform player = Global.PlayerActor().transform;
        // Frames between the moves let the tutorial see both directions.
        player.position -= new Vector3(5, 0, 0);                // what a drag to the left, then to the right does
        EngineHost.RunFrames(1);
        player.position += new Vector3(5, 0, 0);
        EngineHost.RunFrames(3);
        move.Click();                                           // → the fight (step 7), the wave goes on
        Assert.Equal(MoveTutorial.TStepA_7, move.GetCurStepA());
        Assert.False(GameStageManager.Get.WaveMng.IsSpawnSkip);
        move.Click();                                           // the fight talk: shots allowed
        Assert.False(Global.PlayerActor().ShotSkip);
        GameActorManager actors = GameStageManager.Get.WaveMng.actorMng;
        Assert.True(Harness.Run(() => actors.GetAllActors().Any(a => a.GetCurrentState() == eState.MOVE), 600), Dump());
        Shoot(actors.GetAllActors().First(a => a.GetCurrentState() == eState.MOVE));
        move.Click(); move.Click(); move.Click();               // move-attack, reward and bubble talks
        Assert.True(Harness.Run(() => button.activeInHierarchy, 300), Dump());   // the skill talk, gauge filled
        move.Click();                                           // the skill button shown
        Assert.True(move.Is_Skill_Enable);
        Object.FindObjectOfType<USpecialGauge>().Click();
        // The special skill runs with time at 1, not paused.
        Assert.True(Global.PlayerActor().IsSpecialMode());      // the skill runs, and time with it
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Harness.Run(() =>
        {
            ShootWalkers();
            return move.Explain_Center_UI.activeSelf;           // the clear bonus talk
        }, 3000), Dump());
        move.Click();
        Assert.True(Harness.Run(() => button.activeInHierarchy, 600), Dump());   // the end talk
        move.Click();
        Assert.True(Harness.Run(() => GameFrameManager.Get.GetCurrentIndex() == eFrame.FRAME_LOBBY && Global.GetLobbyScene() != null), Harness.Last());
        // Saved without the user ID, unlike the user-ID values.
        Assert.True(GameDataSerializeManager.GetBool("tutorialOver", false));
    }

    // A monster killed by touches drops from the item pool; the drop flies to the player, whose collider its
    // trigger meets, and each gold item lands in GameResult's gold, each score item and rune in its score, and each rune
    // in its rune count.
    [Fact]
    public void AMonstersDropPickedUpLandsInTheResult()
    {
        GameStageManager stage = ToStage(10001, 1, AutoOff);
        GameActor monster = NextMonster(stage.WaveMng.actorMng);
        int gold = Global.Result.GetCurrentGold();
        // The body is touched each frame until the monster dies.
        Assert.True(Harness.Run(() => { Touch(monster.transform.Find("Body").gameObject); return monster.CurrentHP <= 0; }, 60), Dump());
        System.Collections.Generic.List<LootItemInfo> loot = null;
        Assert.True(Harness.Run(() => (loot = Object.FindObjectsOfType<LootItemInfo>().Where(l => l.Item_Attribute != null).ToList()).Count > 0, 60), Dump());
        int score = Global.Result.GetCurrentScore();
        // A picked-up drop turns its collider off.
        Assert.True(Harness.Run(() => loot.All(l => !l.collider.enabled), 300), Dump());
        EngineHost.RunFrames(30);                                             // the pick-up effect flies to its counter
        // Gold items of 10 and 20 raise the gold by 30.
        Assert.Equal(gold + loot.Where(l => l.Item_Attribute.Item_Type == (int)Type_ItemType.Gold).Sum(l => l.Item_Attribute.Get_Value), Global.Result.GetCurrentGold());
        // Every rune dropped is expected under Rune_Red's count.
        Assert.Equal(loot.Count(l => l.Item_Attribute.Item_Type == (int)Type_ItemType.Rune), Global.Result.GetRunCount((int)Type_Item.Rune_Red));
        Assert.Equal(score + loot.Where(l => l.Item_Attribute.Item_Type == (int)Type_ItemType.Score || l.Item_Attribute.Item_Type == (int)Type_ItemType.Rune).Sum(l => l.Item_Attribute.Get_Value), Global.Result.GetCurrentScore());
        Assert.NotEqual(0f, Global.PlayerActor().Pre_LootEffect_Time);      // taken by the player, not let go
    }

    // The in-game flare button: a flare bought for the run (the ready store's sixth item) enables it with its count at the
    // wave start; a click fires the flare and uses it, and with none left the button goes off.
    [Fact]
    public void AFlareBoughtForTheRunIsFiredFromItsButton()
    {
        ToStage(10001, 1, account => { AutoOff(account); account.User.ItemCount_Atk = 1; });
        UFlareButton flare = Object.FindObjectOfType<UFlareButton>();
        Assert.True(Harness.Run(() => flare.collider.enabled, 300), Harness.Last());
        // The button shows the one flare bought.
        Assert.Equal("1", flare.Count_Label.text);
        UICamera.Notify(flare.gameObject, "OnClick", null);
        Assert.Equal(1, Global.Result.GetUseFlareCount());
        Assert.False(flare.collider.enabled);
    }

    // A touch on a monster's head hurts more than the player's damage; the clip's last shot starts the reload,
    // during which touches do not shoot; the joystick moves the player as far as its start position, a long finger drag on the move area moves it
    // that way, the camera following, both within their ranges.
    [Fact]
    public void TouchShotsHurtAHeadMoreAndAnEmptyClipReloads()
    {
        GameStageManager stage = ToStage(10001, 1, AutoOff);
        PlayerActor player = Global.PlayerActor();
        int damage = player.GetBaseDamage();
        GameActor monster = NextMonster(stage.WaveMng.actorMng);
        int hp = monster.CurrentHP;
        Touch(monster.transform.Find("Head").gameObject);
        // A head shot must take more than the player's base damage.
        Assert.True(hp - monster.CurrentHP > damage, hp + " -> " + monster.CurrentHP);
        monster = NextMonster(stage.WaveMng.actorMng);
        GameObject body = monster.transform.Find("Body").gameObject;
        monster.CurrentHP = 1000;   // one that a critical body shot does not kill, for the shots during and after the reload
        hp = monster.CurrentHP;
        Touch(body);
        Assert.True(hp - monster.CurrentHP >= damage);
        // The head and body shots used two rounds, so the loop fires the rest: with a BulletCount
        // of 6 it fires 4.
        for (int i = 2; i < player.Attribute.BulletCount; i++) Touch(null);  // the rest of the clip into the air
        UISprite reload = Global.GetSceneGame().CharacterStatePanel.transform.Find("Reload").GetComponent<UISprite>();
        Assert.Equal(0f, reload.fillAmount);
        hp = monster.CurrentHP;
        Touch(body);
        // During the reload a touch does no damage.
        Assert.Equal(hp, monster.CurrentHP);
        Assert.True(Harness.Run(() => reload.fillAmount == 1f, 60));
        Touch(body);
        Assert.True(monster.CurrentHP < hp);

        // Pushed left for 60 frames, the player stops at the start position, the left end of its
        // range.
        EasyJoystick.RaiseJoystickMove(new MovingJoystick { joystickAxis = new Vector2(-1, 0) });
        EngineHost.RunFrames(60);
        Assert.Equal(Global.GetChild(Camera.main.gameObject, "PlayerStartPosition").transform.position.x, player.transform.position.x);
        // A joystick with no axis stops the move.
        EasyJoystick.RaiseJoystickMove(new MovingJoystick());
        GameObject area = GameObject.Find("MoveArea");
        MoveCamera cam = Camera.main.GetComponent<MoveCamera>();
        float x = player.transform.position.x;
        // The area's centre and a point 2.5 units to its right, on screen.
        Vector3 from = Camera.main.WorldToScreenPoint(area.transform.position), to = Camera.main.WorldToScreenPoint(area.transform.position + 2.5f * Vector3.right);
        EasyTouch.RaiseTouchStart(new Gesture { fingerIndex = 0, pickObject = area, position = from });
        // Ten steps along the line, as a right swipe.
        for (int i = 1; i <= 10; i++)
            EasyTouch.RaiseTouchDown(new Gesture { fingerIndex = 0, pickObject = area, position = Vector3.Lerp(from, to, i / 10f), swipe = EasyTouch.SwipeType.Right });
        EasyTouch.RaiseTouchUp(new Gesture { fingerIndex = 0 });
        Assert.True(player.transform.position.x > x);
        Assert.InRange(Camera.main.transform.position.x, cam.FirstPosition.x, cam.LastPosition.x);
        Assert.InRange(player.transform.position.x, Global.GetChild(Camera.main.gameObject, "PlayerStartPosition").transform.position.x,
            Global.GetChild(Camera.main.gameObject, "PlayerEndPostion").transform.position.x);
    }

    // Auto-attack (on by default) of a gun class: with no input the player picks a monster in view and shoots it
    // through its own shot (clip and reload as for touches).
    [Fact]
    public void AGunClassAutoAttackHurtsAMonsterWithNoInput()
    {
        GameActorManager actors = ToStage(10001, 1).WaveMng.actorMng;
        Assert.True(Global.PlayerActor().AutoAttack);
        Assert.True(Harness.Run(() => actors.GetAllActors().Any(a => a.GetCurrentState() == eState.KNOCK), 600), Dump());
        // Hurt while still behind its door: auto-attack needs no input and no walker.
        GameActor monster = actors.GetAllActors().First(a => a.GetCurrentState() == eState.KNOCK);   // still behind its door
        int hp = monster.CurrentHP;
        Assert.True(Harness.Run(() => monster.CurrentHP < hp, 300), Dump());
    }

    // Victoria (class 3; bought and selected with the sends of the buy dialog and the owned-character button, as the lobby's
    // row for her opens the event pack, which sends nothing) hurts by a dragged finger, auto-attack off: a touch put down
    // beside a monster, moved across it, lifted; the cast under the finger finds the monster's part.
    [Fact]
    public void VictoriasFingerDraggedAcrossAMonsterHurtsIt()
    {
        GameStageManager stage = ToStage(10001, 1, account =>
        {
            // Gold is set alike on the server and the client for the buy.
            account.User.Gold = Global.PlayerInfo.UserInfoData.Gold = 5000;
            // The buy goes by 21301; the owned and equipped character is 3101.
            GameNetSendWrapperManager.Get.SendBuyCharacter(21301);
            Assert.True(Harness.Run(() => Global.PlayerInfo.CharInfoData.CharDataList.ContainsKey(3101)), Harness.Last());
            GameNetSendWrapperManager.Get.SendSelectCharacter(3101);
            Assert.True(Harness.Run(() => Global.PlayerInfo.CharInfoData.EquipCharacterID == 3101), Harness.Last());
            AutoOff(account);
        });
        Assert.IsType<PlayerVictoria>(Global.PlayerActor());
        GameActor monster = NextMonster(stage.WaveMng.actorMng);
        int hp = monster.CurrentHP;
        Vector2 on = Camera.main.WorldToScreenPoint(monster.transform.Find("Body").position), step = new Vector2(60, 0);
        // Put down 60 pixels left of the body: no damage yet.
        EasyTouch.RaiseTouchStart(new Gesture { fingerIndex = 0, position = new Vector2(on.x - step.x, on.y) });
        Assert.Equal(hp, monster.CurrentHP);
        // The move carries the finger across the body by the same 60 pixels.
        EasyTouch.RaiseTouchDown(new Gesture { fingerIndex = 0, position = on, deltaPosition = step });
        EasyTouch.RaiseTouchUp(new Gesture { fingerIndex = 0, position = on });
        Assert.True(monster.CurrentHP < hp, Dump());
    }
}
