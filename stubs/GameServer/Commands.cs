// Stand-in for the game server's command handlers (see GameServerHost.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Protocol;

namespace GameServer
{
    public partial class GameServerHost
    {
        // Store items 1..6 fill these counters, as GameNetRecvWrapperManager.RecvStart reads them back.
        static readonly string[] StoreItemCounters = { null, "ItemCount_CallFriend", "ItemCount_Magnetic", "ItemCount_Special", "ItemCount_HP", "ItemCount_FenceUp", "ItemCount_Atk" };
        const int GoldItem = 3001, CrystalItem = 3002, HeartItem = 3003;
        const int ChargePowerPrice = 10; // the crystals USpecialGauge asks for a full special gauge
        const int NextHeartSec = 600, MaxHeart = 10; // as UTopInfo counts them
        const int RankGroup = 1; // every player ranks in the first Ranking_Reward group
        string token; // the session the request names; Join and Auth issue a new one

        // What the operator sets: the current client version (null: any client is current), the notices, a maintenance message and its end.
        public string ClientVersion;
        public List<NoticeInfo> Notices = new List<NoticeInfo>();
        public string Maintenance;
        public DateTime MaintenanceEnd = DateTime.Now;
        public List<KeyValuePair<string, RewardData>> Waiting = new List<KeyValuePair<string, RewardData>>(); // rewards for the check answer, by KakaoID ("*": every player)
        static readonly PlayerInfo StarRule = new PlayerInfo(); // the client's own star count

        void Register()
        {
            // account
            On<REQ_Ver>((a, r) => new RES_Ver { ClientVersion = ClientVersion ?? r.ClientVersion, DataVersion = r.DataVersion, ServerVersion = "1.0", PatchUrl = string.Empty, Notices = Notices }, false);
            On<REQ_Join>((a, r) => { Account acc = GetAccount(r.KakaoID); token = Guid.NewGuid().ToString("N"); sessions[token] = acc; return new RES_Join { KakaoID = acc.KakaoID, Token = token }; }, false);
            On<REQ_Auth>((a, r) =>
            {
                Account acc;
                if (string.IsNullOrEmpty(r.KakaoID) || !Accounts.TryGetValue(r.KakaoID, out acc)) throw new Refusal(ErrUnknownAccount, "Unknown account");
                token = Guid.NewGuid().ToString("N");
                sessions[token] = acc;
                return new RES_Auth { Token = token };
            }, false);
            On<REQ_Leave>((a, r) => { Accounts.Remove(a.KakaoID); sessions.Remove(token); return new RES_Leave(); });
            On<REQ_Option>((a, r) => { a.Option.PushAlarm = r.PushAlarm; a.Option.ReceiveHeart = r.ReceiveHeart; return new RES_Option(); });
            On<REQ_Nick>((a, r) =>
            {
                if (Accounts.Values.Any(o => o != a && o.User.NickName == r.NickName)) throw new Refusal(ErrNickTaken, "Nickname already in use");
                a.User.NickName = r.NickName;
                return new RES_Nick { NickName = r.NickName };
            });
            On<REQ_Recommend>((a, r) =>
            {
                if (!Accounts.Values.Any(o => o != a && o.User.NickName == r.NickName)) throw new Refusal(ErrUnknownAccount, "Unknown recommender");
                return new RES_Recommend();
            });
            On<REQ_UserDetail>((a, r) =>
            {
                Account o;
                if (r.HelloGhostID == null || !Accounts.TryGetValue(r.HelloGhostID, out o)) throw new Refusal(ErrUnknownAccount, "Unknown account");
                return new RES_UserDetail { HelloGhostID = o.KakaoID, HighScore = o.HighScore, CharacterCount = o.Chars.CharDataList.Count };
            });
            On<REQ_Tick>((a, r) => { int next = Hearts(a); return new RES_Tick { Heart = a.User.Heart, NextHeartSec = next, DailyEvent = DailyEvent }; });
            On<REQ_Maintenance>((a, r) => new RES_Maintenance { MaintenanceTime = MaintenanceEnd, Message = Maintenance ?? string.Empty }, false);

            // friends and mail
            On<REQ_Friend>((a, r) =>
            {
                foreach (string id in r.AddFriends ?? new List<string>()) a.Friends.Add(id);
                foreach (string id in r.DelFreidns ?? new List<string>()) a.Friends.Remove(id);
                return new RES_Friend { Friends = a.Friends.Where(Accounts.ContainsKey).Select(id => new ScoreData { HelloGhostID = id, Score = Accounts[id].HighScore }).ToList() };
            });
            On<REQ_Heart>((a, r) =>
            {
                Account o;
                if (Accounts.TryGetValue(r.HelloGhostID ?? string.Empty, out o))
                    o.Mail.Add(new MessageData { Id = NewUID().ToString(), FromUserID = a.KakaoID, MsgType = (int)global::Type_Message.SendHeart, SendTime = DateTime.Now, Items = new List<Annex> { new Annex { ItemID = HeartItem, ItemCount = 1 } } });
                a.HeartSent.RemoveAll(h => h.UserID == r.HelloGhostID);
                a.HeartSent.Add(new HeartSentInfo { UserID = r.HelloGhostID, SentTime = DateTime.Now });
                return new RES_Heart { FriendID = r.HelloGhostID, ItemCount_CallFriend = a.User.ItemCount_CallFriend, FriendCallStack = a.User.FriendCallStack };
            });
            On<REQ_Invite>((a, r) =>
            {
                a.Invited.Add(new InvitedInfo { UserID = r.FriendID, InvitedDate = DateTime.Now });
                // reaching an Invitation_Reward count mails its items
                int count = a.Invited.Count;
                DBC_Invitation_Reward reward = db.Table<DBC_Invitation_Reward>().Where(d => d.Invitation_Count == count).FirstOrDefault();
                if (reward != null)
                    a.Mail.Add(new MessageData { Id = NewUID().ToString(), MsgType = (int)global::Type_Message.EventInvite, SendTime = DateTime.Now,
                        Items = new[] { new Annex { ItemID = reward.ItemID01, ItemCount = reward.Item_Count01 }, new Annex { ItemID = reward.ItemID02, ItemCount = reward.Item_Count02 },
                            new Annex { ItemID = reward.ItemID03, ItemCount = reward.Item_Count03 } }.Where(x => x.ItemID != 0).ToList() });
                return new RES_Invite { FriendID = r.FriendID, InviteCount = a.Invited.Count, ItemCount_CallFriend = a.User.ItemCount_CallFriend, FriendCallStack = a.User.FriendCallStack };
            });
            On<REQ_SentList>((a, r) => new RES_SentList { HeartSentList = a.HeartSent, InvitedList = a.Invited, TotalInviteCount = a.Invited.Count });
            On<REQ_Request>((a, r) => new RES_Request());
            On<REQ_Proud>((a, r) => new RES_Proud { Gold = a.User.Gold });
            On<REQ_MCount>((a, r) => new RES_MCount { MCount = a.Mail.Count });
            On<REQ_Message>((a, r) => new RES_Message { MessageList = a.Mail });
            // an empty MessageID accepts every mail (UMailListNew.OnClickRecieveAll)
            On<REQ_Accept>((a, r) =>
            {
                List<MessageData> mails = string.IsNullOrEmpty(r.MessageID) ? a.Mail.ToList() : a.Mail.FindAll(m => m.Id == r.MessageID);
                if (mails.Count == 0) return new RES_Accept { ErrorCode = ErrInvalid, MessageID = r.MessageID, MessageList = a.Mail };
                Dictionary<string, Dictionary<int, string>> accepted = new Dictionary<string, Dictionary<int, string>>();
                foreach (MessageData mail in mails)
                {
                    a.Mail.Remove(mail);
                    Dictionary<int, string> items = accepted[mail.Id] = new Dictionary<int, string>();
                    foreach (Annex annex in mail.Items ?? new List<Annex>()) items[annex.ItemID] = Grant(a, annex.ItemID, annex.ItemCount);
                }
                return new RES_Accept { MessageID = r.MessageID, MessageList = a.Mail, Items = accepted };
            });
            // one check-in a day: consecutive days count up to 7; the drawn card (0 cat, 1 cupid) picks the Daily_Present row, sent as mail
            On<REQ_CheckIn>((a, r) =>
            {
                if (a.LastCheckIn.Date == DateTime.Now.Date) throw new Refusal(ErrInvalid, "Already checked in");
                a.CheckInKeep = a.LastCheckIn.Date == DateTime.Now.Date.AddDays(-1) ? a.CheckInKeep % 7 + 1 : 1;
                a.LastCheckIn = DateTime.Now;
                int result = random.Next(2), card = result + 1, keep = a.CheckInKeep;
                DBC_Daily_Present row = db.Table<DBC_Daily_Present>().Where(d => d.CardType == card && d.Daily_Count == keep).FirstOrDefault();
                if (row != null)
                    a.Mail.Add(new MessageData { Id = NewUID().ToString(), MsgType = (int)global::Type_Message.CheckIn, SendTime = DateTime.Now,
                        Items = new[] { new Annex { ItemID = row.ItemID01, ItemCount = row.Count01 }, new Annex { ItemID = row.ItemID02, ItemCount = row.Count02 },
                            new Annex { ItemID = row.ItemID03, ItemCount = row.Count03 } }.Where(x => x.ItemID != 0).ToList() });
                return new RES_CheckIn { CheckInResult = result, CheckInKeep = keep };
            });
            // a coupon code of Coupons, once per account: its reward comes as mail
            On<REQ_Coupon>((a, r) =>
            {
                Annex reward;
                if (r.CouponNum == null || !Coupons.TryGetValue(r.CouponNum, out reward) || !a.Coupons.Add(r.CouponNum)) throw new Refusal(ErrInvalid, "Invalid coupon");
                a.Mail.Add(new MessageData { Id = NewUID().ToString(), MsgType = (int)global::Type_Message.Coupon, SendTime = DateTime.Now, Items = new List<Annex> { reward } });
                return new RES_Coupon();
            });

            // play
            On<REQ_Start>((a, r) =>
            {
                if (!a.Chars.CharDataList.ContainsKey(r.CharacterID)) throw new Refusal(ErrInvalid, "Character not owned");
                UserInfo u = a.User;
                Hearts(a);
                u.Heart = Take(u.Heart, 1);
                a.Chars.EquipCharacterID = r.CharacterID;
                a.Pets.EquipPetID = r.PetID;
                RES_Start res = new RES_Start { CharacterID = r.CharacterID, PetID = r.PetID, NextHeartSec = Hearts(a), relayList = new List<int>(), Use_Heart = 1 };
                res.Use_Magnetic = u.ItemCount_Magnetic > 0 ? 1 : 0; u.ItemCount_Magnetic -= res.Use_Magnetic;
                res.Use_Special = u.ItemCount_Special > 0 ? 1 : 0; u.ItemCount_Special -= res.Use_Special;
                res.Use_HP = u.ItemCount_HP > 0 ? 1 : 0; u.ItemCount_HP -= res.Use_HP;
                res.Use_FenceUp = u.ItemCount_FenceUp > 0 ? 1 : 0; u.ItemCount_FenceUp -= res.Use_FenceUp;
                res.Use_Atk = u.ItemCount_Atk > 0 ? 1 : 0; u.ItemCount_Atk -= res.Use_Atk;
                res.Crystal = u.Crystal; res.Heart = u.Heart; res.Gold = u.Gold;
                res.ItemCount_CallFriend = u.ItemCount_CallFriend; res.ItemCount_HP = u.ItemCount_HP; res.ItemCount_FenceUp = u.ItemCount_FenceUp;
                res.ItemCount_Special = u.ItemCount_Special; res.ItemCount_Magnetic = u.ItemCount_Magnetic; res.ItemCount_Flare = u.ItemCount_Flare; res.ItemCount_Atk = u.ItemCount_Atk;
                return res;
            });
            On<REQ_Finish>((a, r) =>
            {
                UserInfo u = a.User;
                u.Gold += Math.Max(0, r.PlayGold);
                // on a gold day a cleared stage's gold counts twice: the bonus goes in DailyEventList
                int goldBonus = DailyEvent == global::DailyEvent.Type_DailyEvent.GoldDay && r.IsStageComplete ? Math.Max(0, r.PlayGold) : 0;
                u.Gold += goldBonus;
                u.RedRune += r.RedRune; u.GreenRune += r.GreenRune; u.BlueRune += r.BlueRune;
                u.PurpleRune += r.PurpleRune; u.GreyRune += r.GreyRune; u.GoldRune += r.GoldRune;
                // a ThanksGiving_EventReward cake count passed in this game mails its reward
                foreach (DBC_ThanksGiving_EventReward cake in Rows<DBC_ThanksGiving_EventReward>().Where(c => a.ThanksGiving < c.EventCake_Count && c.EventCake_Count <= a.ThanksGiving + r.ThanksGivingCount))
                    a.Mail.Add(new MessageData { Id = NewUID().ToString(), MsgType = (int)global::Type_Message.System, SendTime = DateTime.Now, Items = new List<Annex> { new Annex { ItemID = cake.Reward_Item, ItemCount = cake.Reward_Count } } });
                a.ThanksGiving += r.ThanksGivingCount;
                int stageScore = r.PlayScore;
                List<RewardItem> rewards = new List<RewardItem>();
                DBC_Attribute_Stage stage = Row<DBC_Attribute_Stage>(r.StageID);
                DBC_Attribute_World world = stage == null ? null : Row<DBC_Attribute_World>(stage.WorldID);
                // the daily task of the stage's kind: a story stage cleared, a weekday dungeon or an endless game played
                if (world != null && world.SpawnTableType == (int)Type_StageSection.Rift && r.IsStageComplete) Done(a, ActivityDaily.Story_PVE);
                if (world != null && world.Weekday > 0) Done(a, ActivityDaily.Infinity_DungeonCount);
                if (world != null && world.SpawnTableType == (int)Type_SpawnScript.NPC_Spawn_Special) Done(a, ActivityDaily.Challenge_DungeonCount);
                if (r.IsStageComplete)
                {
                    StageData s = a.Stages.Find(d => d.StageID == r.StageID);
                    if (s == null) { a.Stages.Add(s = new StageData { StageID = r.StageID }); if (stage != null) rewards = OneTimeRewards(a, stage); }
                    if (r.PlayScore >= s.Score) { s.Score = r.PlayScore; s.Character = r.PlayCharacter; }
                    stageScore = s.Score;
                }
                if (r.PlayScore > a.HighScore) { a.HighScore = r.PlayScore; u.HighScoreCharacter = r.PlayCharacter; u.HighScoreDate = DateTime.Now; }
                RES_Finish res = new RES_Finish
                {
                    AddScore = r.PlayScore, AddGold = r.PlayGold, IsStageComplete = r.IsStageComplete,
                    GameLastFinishInfo = new GameFinishInfo { Heart = u.Heart, Gold = u.Gold, Crystal = u.Crystal, HighScore = stageScore, HighScoreCharacter = u.HighScoreCharacter },
                    ItemCount_CallFriend = u.ItemCount_CallFriend, ItemCount_HP = u.ItemCount_HP, ItemCount_FenceUp = u.ItemCount_FenceUp,
                    ItemCount_Special = u.ItemCount_Special, ItemCount_Magnetic = u.ItemCount_Magnetic, ItemCount_Atk = u.ItemCount_Atk,
                    RedRune = u.RedRune, GreenRune = u.GreenRune, BlueRune = u.BlueRune, PurpleRune = u.PurpleRune, GreyRune = u.GreyRune, GoldRune = u.GoldRune,
                    RuneTicket = u.RuneTicket, NormalArtifactTicket = u.NormalArtifactTicket, RareArtifactTicket = u.RareArtifactTicket,
                    NormalWeaponTicket = u.NormalWeaponTicket, RareWeaponTicket = u.RareWeaponTicket,
                    DailyEvent = DailyEvent, DailyEventList = new List<KeyValuePair<DailyEvent.Type_DailyEvent, int>>(), extraDropType = new List<int>(), extraDropId = new List<int>(),
                    TotalThanksGivingCount = a.ThanksGiving, RewardItems = rewards
                };
                if (goldBonus > 0) res.DailyEventList.Add(new KeyValuePair<DailyEvent.Type_DailyEvent, int>(DailyEvent, goldBonus));
                return res;
            });
            On<REQ_CallFriend>((a, r) =>
            {
                if (a.User.ItemCount_CallFriend > 0) a.User.ItemCount_CallFriend--;
                else { DBC_Attribute_StoreItem help = Row<DBC_Attribute_StoreItem>(1); Pay(a, help.Price_Type, help.Price); }
                return new RES_CallFriend { FriendId = r.FriendId, FriendCharId = r.FriendCharId, Crystal = a.User.Crystal };
            });
            On<REQ_ChargePower>((a, r) => { a.User.Crystal = Take(a.User.Crystal, ChargePowerPrice); return new RES_ChargePower { Crystal = a.User.Crystal }; });
            On<REQ_StageSummon>((a, r) =>
            {
                // each card draws a Drop_AfterFight row by its DropRate: a weapon row gives that weapon, a gold row the stage's SummonGold
                List<DBC_Drop_AfterFight> drops = Rows<DBC_Drop_AfterFight>().Where(d => d.ItemType == (int)Type_Item.Weapon || d.ItemType == (int)Type_Item.Gold).ToList();
                int summonGold = Row<DBC_Attribute_Stage>(r.StageID)?.SummonGold ?? 0;
                a.Summon = Enumerable.Range(0, 3).Select(i => Draw(drops)).Select(d => d.ItemType == (int)Type_Item.Weapon
                    ? new GameStageSummonItem { WeaponID = d.ItemId } : new GameStageSummonItem { Gold = summonGold }).ToList();
                return new RES_StageSummon { StageID = r.StageID, SummonItems = a.Summon };
            });
            On<REQ_StageSummonItem>((a, r) =>
            {
                GameStageSummonItem card = a.Summon.FirstOrDefault(c => !c.IsUsed);
                if (card == null) throw new Refusal(ErrInvalid, "Nothing summoned");
                card.IsUsed = true;
                a.User.Gold += card.Gold;
                return new RES_StageSummonItem { WeaponDetail = card.WeaponID != 0 ? AddWeapon(a, card.WeaponID) : null, TotalGold = a.User.Gold, TotalCrystal = a.User.Crystal };
            });

            // stage boxes: box n is filled by the stars of story stages 5n-4..5n
            On<REQ_TreasureBox>((a, r) => new RES_TreasureBox { TreasureBoxState = Rows<DBC_TreasureBox_DropItems>().OrderBy(b => b.ID).Select(b => BoxStates(a, b).Contains(1) ? 1 : BoxStates(a, b).All(s => s == 2) ? 2 : 0).ToList() });
            On<REQ_TreasureBoxOpen>((a, r) => new RES_TreasureBoxOpen { TreasureBoxState = BoxStates(a, Box(r.boxId)) });
            On<REQ_TreasureGet>((a, r) =>
            {
                DBC_TreasureBox_DropItems box = Box(r.BoxId);
                List<int> states = BoxStates(a, box);
                if (r.Star < 1 || r.Star > states.Count || states[r.Star - 1] != 1) throw new Refusal(ErrInvalid, "Star not ready");
                Claims(a, r.BoxId).Add(r.Star);
                Dictionary<int, string> items = new Dictionary<int, string>();
                foreach (string entry in box.Awards.Split('|')[r.Star - 1].Split(';'))
                {
                    string[] f = entry.Split(',');
                    int id = int.Parse(f[1]);
                    DBC_Item item = (Type_Item)int.Parse(f[0]) == Type_Item.Artifact ? db.Table<DBC_Item>().Where(i => i.RefID == id && i.Item_Type == (int)Type_Item.Artifact).FirstOrDefault() : Row<DBC_Item>(id);
                    if (item != null) items[item.ID] = Grant(a, item.ID, int.Parse(f[2]));
                }
                return new RES_TreasureGet { success = true, Items = items };
            });

            // shops
            On<REQ_StoreList>((a, r) => new RES_StoreList { StoreList = Rows<DBC_Store_List>().Where(s => s.Enable).Select(s => s.ID).ToList() });
            On<REQ_BuyStoreItem>((a, r) =>
            {
                DBC_Attribute_StoreItem row = db.Table<DBC_Attribute_StoreItem>().Where(s => s.ItemID == r.ItemID).FirstOrDefault();
                if (row == null || row.ID >= StoreItemCounters.Length) throw new Refusal(ErrInvalid, "Unknown store item");
                Pay(a, row.Price_Type, row.Price);
                System.Reflection.PropertyInfo counter = typeof(UserInfo).GetProperty(StoreItemCounters[row.ID]);
                counter.SetValue(a.User, (int)counter.GetValue(a.User) + Math.Max(1, row.Count));
                UserInfo u = a.User;
                return new RES_BuyStoreItem { ItemID = r.ItemID, Gold = u.Gold, Crystal = u.Crystal, ItemCount_CallFriend = u.ItemCount_CallFriend, ItemCount_HP = u.ItemCount_HP, ItemCount_FenceUp = u.ItemCount_FenceUp, ItemCount_Special = u.ItemCount_Special, ItemCount_Magnetic = u.ItemCount_Magnetic, ItemCount_Atk = u.ItemCount_Atk };
            });
            On<REQ_BuyGold>((a, r) => { BuyStoreList(a, r.StoreID); Done(a, ActivityDaily.Gold_Buy_Count); return new RES_BuyGold { StoreID = r.StoreID, Gold = a.User.Gold, Crystal = a.User.Crystal }; });
            On<REQ_BuyHeart>((a, r) => { BuyStoreList(a, r.StoreID); return new RES_BuyHeart { StoreID = r.StoreID, Gold = a.User.Gold, Crystal = a.User.Crystal, Heart = a.User.Heart }; });
            // receipts are not checked: a cash-priced Store_List row is granted as sent
            On<REQ_BuyCrystal>((a, r) => { BuyStoreList(a, r.StoreID); return new RES_BuyCrystal { StoreID = r.StoreID, FriendID = r.FriendID, Crystal = a.User.Crystal, Gold = a.User.Gold, Heart = a.User.Heart, Rune_Ticket = a.User.RuneTicket }; });
            On<REQ_LotteryRune>((a, r) =>
            {
                PayLottery(a, r.LotteryPriceID);
                UserInfo u = a.User;
                RES_LotteryRune res = new RES_LotteryRune();
                switch (random.Next(6))
                {
                    case 0: u.RedRune++; res.LotteryRedRune = 1; break;
                    case 1: u.GreenRune++; res.LotteryGreenRune = 1; break;
                    case 2: u.BlueRune++; res.LotteryBlueRune = 1; break;
                    case 3: u.PurpleRune++; res.LotteryPurpleRune = 1; break;
                    case 4: u.GreyRune++; res.LotteryGreyRune = 1; break;
                    default: u.GoldRune++; res.LotteryGoldRune = 1; break;
                }
                res.Crystal = u.Crystal; res.Gold = u.Gold; res.RuneTicket = u.RuneTicket;
                res.RedRune = u.RedRune; res.GreenRune = u.GreenRune; res.BlueRune = u.BlueRune; res.PurpleRune = u.PurpleRune; res.GreyRune = u.GreyRune; res.GoldRune = u.GoldRune;
                return res;
            });

            // characters and pets
            On<REQ_BuyCharacter>((a, r) =>
            {
                DBC_Item item = Row<DBC_Item>(r.ItemID);
                DBC_Attribute_Char attr = item == null ? null : Row<DBC_Attribute_Char>(item.RefID);
                if (attr == null) throw new Refusal(ErrInvalid, "Unknown character");
                if (a.Chars.CharDataList.Values.Any(c => Row<DBC_Attribute_Char>(c.ID)?.Class == attr.Class)) throw new Refusal(ErrInvalid, "Character already owned");
                Pay(a, attr.PriceType, attr.Price);
                WeaponDetail weapon = attr.BasicWeapon != 0 ? AddWeapon(a, attr.BasicWeapon) : null;
                a.Chars.CharDataList[attr.ID] = new CharacterData { ID = attr.ID, EquipWeaponDetail = weapon != null ? weapon.UID : 0, RegDate = DateTime.Now };
                Done(a, ActivityDaily.summon_CharCount);
                return new RES_BuyCharacter { CharacterID = attr.ID, Gold = a.User.Gold, Crystal = a.User.Crystal, CharDataList = a.Chars.CharDataList, SlotList = a.Artifacts.SlotList, AddWeaponDetail = weapon };
            });
            On<REQ_SelectCharacter>((a, r) =>
            {
                if (!a.Chars.CharDataList.ContainsKey(r.CharID)) throw new Refusal(ErrInvalid, "Character not owned");
                a.Chars.EquipCharacterID = r.CharID;
                return new RES_SelectCharacter { EquipCharacterID = r.CharID };
            });
            On<REQ_UpgradeCharacter>((a, r) =>
            {
                CharacterData c;
                DBC_Attribute_Char attr = Row<DBC_Attribute_Char>(r.CharID);
                if (!a.Chars.CharDataList.TryGetValue(r.CharID, out c) || attr == null || attr.Upgrade_ID == 0) throw new Refusal(ErrInvalid, "Cannot upgrade");
                int priceItem = PayUpgrade(a, r.UpgradeType, attr.Upgrade_Gold, attr.Upgrade_Diamond, attr.Upgrade_Point, c.RunePoint);
                if (r.UpgradeType == 1) c.RunePoint -= attr.Upgrade_Point;
                a.Chars.CharDataList.Remove(r.CharID);
                c.ID = attr.Upgrade_ID;
                a.Chars.CharDataList[c.ID] = c;
                if (a.Chars.EquipCharacterID == r.CharID) a.Chars.EquipCharacterID = c.ID;
                Done(a, ActivityDaily.Upgrade_CharCount);
                return new RES_UpgradeCharacter { OldCharID = r.CharID, NewCharID = c.ID, ItemID = priceItem, InfoData = a.Chars, SlotList = a.Artifacts.SlotList, Gold = a.User.Gold, Crystal = a.User.Crystal };
            });
            On<REQ_BuyPet>((a, r) =>
            {
                DBC_Item item = Row<DBC_Item>(r.ItemID);
                DBC_Attribute_Pet attr = item == null ? null : Row<DBC_Attribute_Pet>(item.RefID);
                if (attr == null) throw new Refusal(ErrInvalid, "Unknown pet");
                if (a.Pets.PetDataList.ContainsKey(attr.ID)) throw new Refusal(ErrInvalid, "Pet already owned");
                if (r.IsChangeType) Pay(a, attr.ChangePriceType, attr.ChangePrice); else Pay(a, attr.PriceType, attr.Price);
                a.Pets.PetDataList[attr.ID] = new PetData { ID = attr.ID };
                return new RES_BuyPet { PetID = attr.ID, Gold = a.User.Gold, Crystal = a.User.Crystal, PetDataList = a.Pets.PetDataList, RewardItems = new List<RewardItem>() };
            });
            On<REQ_SelectPet>((a, r) =>
            {
                if (!a.Pets.PetDataList.ContainsKey(r.PetID)) throw new Refusal(ErrInvalid, "Pet not owned");
                a.Pets.EquipPetID = r.PetID;
                return new RES_SelectPet { EquipPetID = r.PetID };
            });
            // real money (SceneLobby.toPay, once the app store was paid): buytype 3 a character, 4 a pet, buyID its Item row; receipts are not checked
            On<REQ_CashBuy>((a, r) =>
            {
                DBC_Item item = Row<DBC_Item>(r.buyID);
                DBC_Attribute_Char attr = item != null && r.buytype == 3 ? Row<DBC_Attribute_Char>(item.RefID) : null;
                DBC_Attribute_Pet pet = item != null && r.buytype == 4 ? Row<DBC_Attribute_Pet>(item.RefID) : null;
                RES_CashBuy res = new RES_CashBuy { goods = r.buyID };
                if (attr != null && !a.Chars.CharDataList.Values.Any(c => Row<DBC_Attribute_Char>(c.ID)?.Class == attr.Class))
                {
                    WeaponDetail weapon = attr.BasicWeapon != 0 ? AddWeapon(a, attr.BasicWeapon) : null;
                    a.Chars.CharDataList[attr.ID] = new CharacterData { ID = attr.ID, EquipWeaponDetail = weapon != null ? weapon.UID : 0, RegDate = DateTime.Now };
                    res.res_char = new RES_BuyCharacter { CharacterID = attr.ID, Gold = a.User.Gold, Crystal = a.User.Crystal, CharDataList = a.Chars.CharDataList, SlotList = a.Artifacts.SlotList, AddWeaponDetail = weapon };
                }
                else if (pet != null && !a.Pets.PetDataList.ContainsKey(pet.ID))
                {
                    a.Pets.PetDataList[pet.ID] = new PetData { ID = pet.ID };
                    res.res_pet = new RES_BuyPet { PetID = pet.ID, Gold = a.User.Gold, Crystal = a.User.Crystal, PetDataList = a.Pets.PetDataList, RewardItems = new List<RewardItem>() };
                }
                else throw new Refusal(ErrInvalid, "Unknown or owned goods");
                res.Crystal = a.User.Crystal; res.Gold = a.User.Gold; res.Heart = a.User.Heart;
                return res;
            });
            On<REQ_UpgradePet>((a, r) =>
            {
                PetData p;
                DBC_Attribute_Pet attr = Row<DBC_Attribute_Pet>(r.PetID);
                if (!a.Pets.PetDataList.TryGetValue(r.PetID, out p) || attr == null || attr.Upgrade_ID == 0) throw new Refusal(ErrInvalid, "Cannot upgrade");
                int priceItem = PayUpgrade(a, r.UpgradeType, attr.Upgrade_Gold, attr.Upgrade_Diamond, attr.Upgrade_Point, p.RunePoint);
                if (r.UpgradeType == 1) p.RunePoint -= attr.Upgrade_Point;
                a.Pets.PetDataList.Remove(r.PetID);
                p.ID = attr.Upgrade_ID;
                a.Pets.PetDataList[p.ID] = p;
                if (a.Pets.EquipPetID == r.PetID) a.Pets.EquipPetID = p.ID;
                Done(a, ActivityDaily.Upgrade_PetCount);
                return new RES_UpgradePet { OldPetID = r.PetID, NewPetID = p.ID, ItemID = priceItem, InfoData = a.Pets, Gold = a.User.Gold, Crystal = a.User.Crystal };
            });

            // weapons
            On<REQ_BuyNewWeapon>((a, r) =>
            {
                PayLottery(a, r.LotteryPriceID);
                List<DBC_Attribute_Weapon> pool = db.Table<DBC_Attribute_Weapon>().ToList().Where(w => r.WeaponType == 0 || w.WeaponType == (int)r.WeaponType).ToList();
                WeaponDetail w0 = AddWeapon(a, Pick(pool).ID);
                Done(a, ActivityDaily.Summon_WeaponCount);
                UserInfo u = a.User;
                return new RES_BuyNewWeapon { Gold = u.Gold, Crystal = u.Crystal, NormalWeaponTicket = u.NormalWeaponTicket, RareWeaponTicket = u.RareWeaponTicket, LotteryWeaponDetailList = new List<WeaponDetail> { w0 }, AllWeaponDeatilList = a.Weapons.WeaponDetailList };
            });
            On<REQ_EquipNewWeapon>((a, r) =>
            {
                CharacterData c;
                if (!a.Chars.CharDataList.TryGetValue(r.CharacterID, out c) || Weapon(a, r.WeaponUID) == null) throw new Refusal(ErrInvalid, "Not owned");
                c.EquipWeaponDetail = r.WeaponUID;
                return new RES_EquipNewWeapon { CharacterID = r.CharacterID, WeaponUID = r.WeaponUID, WeaponDetailList = a.Weapons.WeaponDetailList };
            });
            // materials cost Powerup_Power + Point gold each and give that much enchant exp; full exp moves the weapon to Powerup_Result_ID
            On<REQ_NewWeaponEnchant>((a, r) =>
            {
                WeaponDetail target = Weapon(a, r.BaseWeaponUID);
                List<WeaponDetail> stuff = (r.ElementWeaponUID ?? new List<ulong>()).Select(uid => Weapon(a, uid)).ToList();
                if (target == null || stuff.Count == 0 || stuff.Any(s => s == null || s == target || a.Chars.CharDataList.Values.Any(c => c.EquipWeaponDetail == s.UID)))
                    throw new Refusal(ErrInvalid, "Invalid enchant materials");
                int exp = stuff.Sum(s => (Row<DBC_Attribute_Weapon>(s.ID)?.Powerup_Power ?? 0) + s.Point);
                a.User.Gold = Take(a.User.Gold, exp);
                foreach (WeaponDetail s in stuff) a.Weapons.WeaponDetailList.Remove(s);
                target.Point += exp;
                for (DBC_Attribute_Weapon attr = Row<DBC_Attribute_Weapon>(target.ID); attr != null && attr.Powerup_Result_ID != 0 && attr.Powerup_Exp > 0 && target.Point >= attr.Powerup_Exp; attr = Row<DBC_Attribute_Weapon>(target.ID))
                {
                    target.Point -= attr.Powerup_Exp;
                    target.ID = attr.Powerup_Result_ID;
                }
                Done(a, ActivityDaily.Upgrade_WeaponCount);
                return new RES_NewWeaponEnchant { ResultWeapon = target, WeaponDetailList = a.Weapons.WeaponDetailList, Gold = a.User.Gold };
            });

            // artifacts
            // REQ_NewSymbulEnchant has no [Command] yet; "symbol_enchant" is the name it needs. Same rule as weapons, on artifacts.
            On<REQ_NewSymbulEnchant>((a, r) =>
            {
                List<ArtifactData> owned = a.Artifacts.ArtifactDataList;
                ArtifactData target = owned.Find(d => d.UID == r.BaseWeaponUID);
                List<ArtifactData> stuff = (r.ElementWeaponUID ?? new List<ulong>()).Select(uid => owned.Find(d => d.UID == uid)).ToList();
                if (target == null || stuff.Count == 0 || stuff.Any(s => s == null || s == target || a.Artifacts.SlotList.Any(slot => slot.UID == s.UID)))
                    throw new Refusal(ErrInvalid, "Invalid enchant materials");
                int exp = stuff.Sum(s => (Row<DBC_Attribute_Artifact>(s.ID)?.Powerup_Power ?? 0) + s.Point);
                a.User.Gold = Take(a.User.Gold, exp);
                foreach (ArtifactData s in stuff) owned.Remove(s);
                target.Point += exp;
                for (DBC_Attribute_Artifact attr = Row<DBC_Attribute_Artifact>(target.ID); attr != null && attr.Powerup_Result_ID != 0 && attr.Powerup_Exp > 0 && target.Point >= attr.Powerup_Exp; attr = Row<DBC_Attribute_Artifact>(target.ID))
                {
                    target.Point -= attr.Powerup_Exp;
                    target.ID = (int)attr.Powerup_Result_ID;
                }
                Done(a, ActivityDaily.upgrade_SymbolCount);
                return new RES_NewSymbulEnchant { ResultWeapon = target, ElementWeaponUID = r.ElementWeaponUID, WeaponDetailList = owned, Gold = a.User.Gold };
            }, true, "symbol_enchant");
            On<REQ_BuyArtifact>((a, r) =>
            {
                PayLottery(a, r.LotteryPriceID);
                ArtifactData d = AddArtifact(a, Pick(Rows<DBC_Attribute_Artifact>()).ID);
                UserInfo u = a.User;
                return new RES_BuyArtifact { ArtifactID = d.ID, Gold = u.Gold, Crystal = u.Crystal, NormalArtifactTicket = u.NormalArtifactTicket, RareArtifactTicket = u.RareArtifactTicket, ArtifactDataList = a.Artifacts.ArtifactDataList };
            });
            On<REQ_ArtifactSlotOpen>((a, r) =>
            {
                DBC_ArtifactSlot_Price price = db.Table<DBC_ArtifactSlot_Price>().Where(p => p.Slot_Num == r.SlotNum).FirstOrDefault();
                if (price == null || a.Artifacts.SlotList.Any(s => s.SlotNum == r.SlotNum)) throw new Refusal(ErrInvalid, "Cannot open slot");
                Pay(a, price.PriceType, price.Price);
                a.Artifacts.SlotList.Add(new ArtifactSlotData { SlotNum = r.SlotNum });
                return new RES_ArtifactSlotOpen { SlotNum = r.SlotNum, Crystal = a.User.Crystal };
            });
            On<REQ_ArtifactEquip>((a, r) =>
            {
                ArtifactSlotData slot = Slot(a, r.SlotNum);
                ArtifactData d = a.Artifacts.ArtifactDataList.Find(x => x.ID == r.ArtifactID && !a.Artifacts.SlotList.Any(s => s.UID == x.UID));
                if (d == null) throw new Refusal(ErrInvalid, "Artifact not owned");
                slot.ArtifactID = d.ID; slot.UID = d.UID;
                return new RES_ArtifactEquip { SlotList = a.Artifacts.SlotList, ArtifactDataList = a.Artifacts.ArtifactDataList };
            });
            On<REQ_ArtifactUnEquip>((a, r) =>
            {
                ArtifactSlotData slot = Slot(a, r.SlotNum);
                slot.ArtifactID = 0; slot.UID = 0;
                return new RES_ArtifactUnEquip { SlotList = a.Artifacts.SlotList, ArtifactDataList = a.Artifacts.ArtifactDataList };
            });

            // events
            On<REQ_ActivityPage>((a, r) => new RES_ActivityPage { Activities = a.Activities, ActivitiesSum = a.ActivitySums });
            // Type 1: a finished daily task (DBC_ActivityDaily), 0: an activity-point box (DBC_ActivitySum); award "itemType,itemID,count;..."
            On<REQ_ActivityAwardGet>((a, r) =>
            {
                string award;
                if (r.Type == 1)
                {
                    ActivityData task = a.Activities.Find(d => d.ActivityID == r.ActivityId);
                    DBC_ActivityDaily row = Row<DBC_ActivityDaily>(r.ActivityId);
                    if (task == null || row == null || task.HasGet || task.FinishCount < row.FinishCount) throw new Refusal(ErrInvalid, "Nothing to collect");
                    task.HasGet = true;
                    award = row.award;
                }
                else
                {
                    ActivitySumData sum = a.ActivitySums.Find(s => s.ActivityId == r.ActivityId);
                    DBC_ActivitySum row = Row<DBC_ActivitySum>(r.ActivityId);
                    if (row == null || (sum != null && sum.HasGet) || a.Activities.Sum(d => d.FinishCount * (Row<DBC_ActivityDaily>(d.ActivityID)?.ActivityPoint ?? 0)) < row.Need_Activity)
                        throw new Refusal(ErrInvalid, "Nothing to collect");
                    if (sum == null) a.ActivitySums.Add(sum = new ActivitySumData { ActivityId = r.ActivityId, ActivityPoint = row.Need_Activity });
                    sum.HasGet = true;
                    award = row.award;
                }
                Dictionary<int, string> items = new Dictionary<int, string>();
                foreach (string[] f in award.Split(';').Select(x => x.Split(','))) items[int.Parse(f[1])] = Grant(a, int.Parse(f[1]), int.Parse(f[2]));
                return new RES_ActivityAwardGet { success = true, Items = items };
            });
            On<REQ_DailySign>((a, r) =>
            {
                // type 0 only asks: the 30-day calendar with each day's DailyCheck reward, and today = the first day not taken
                if (a.DayRewards.Count == 0) a.DayRewards = Rows<DBC_DailyCheck>().Select(d => new DayRewards { day = d.Day_time,
                    rewards = new List<SignRewardItem> { new SignRewardItem { RewardItemId = d.Item_ID, RewardItemCount = d.Item_Num, RewardType = (global::Type_Item)d.Item_Type } } }).ToList();
                List<ConRewards> con = Enumerable.Range(1, 7).Select(d => new ConRewards { dayCount = d, isDraw = d <= a.SignCount, rewards = new List<SignRewardItem>() }).ToList();
                if (r.type == 2)
                {
                    if (r.dayCount != a.SignCount + 1 || a.LastSign.Date == DateTime.Now.Date) throw new Refusal(ErrInvalid, "Already signed");
                    a.SignCount = r.dayCount; a.LastSign = DateTime.Now; con[r.dayCount - 1].isDraw = true;
                }
                else if (r.type == 1)
                {
                    DayRewards day = a.DayRewards.Find(d => d.day == r.dayCount);
                    if (day == null || day.isDraw) throw new Refusal(ErrInvalid, "Already signed");
                    day.isDraw = true;
                }
                Dictionary<int, string> items = new Dictionary<int, string>();
                if (r.type == 2)
                    foreach (DBC_Continuous_Check row in db.Table<DBC_Continuous_Check>().Where(d => d.consecutive_days == r.dayCount).ToList()) items[row.Item_ID] = Grant(a, row.Item_ID, row.Item_Num);
                else
                    foreach (DBC_DailyCheck row in db.Table<DBC_DailyCheck>().Where(d => d.Day_time == r.dayCount).ToList()) items[row.Item_ID] = Grant(a, row.Item_ID, row.Item_Num);
                return new RES_DailySign { dayRewards = a.DayRewards, conRewards = con, signCount = a.SignCount, Items = items,
                    day = r.type == 0 ? (a.DayRewards.Find(d => !d.isDraw) ?? a.DayRewards.Last()).day : r.dayCount };
            });
            // the event rewards waiting for the player are handed out once
            On<REQ_Check>((a, r) =>
            {
                List<RewardData> list = a.EventRewards;
                a.EventRewards = new List<RewardData>();
                foreach (RewardData d in list) Grant(a, d.ItemID, d.ItemCount);
                return new RES_Check { RewardList = list };
            });
            On<REQ_Review>((a, r) => { a.User.IsRewardReview = true; return new RES_Review { Crystal = a.User.Crystal }; });
            // rankings: the player and the friends the account knows, by high score
            On<REQ_Score>((a, r) => new RES_Score { Friends = Ranked(a).Select(o => new ScoreData { HelloGhostID = o.KakaoID, Score = o.HighScore }).ToList() });
            On<REQ_StageRank>((a, r) => new RES_StageRank { Scores = Ranked(a).Select(o => new ScoreData { HelloGhostID = o.KakaoID, Score = o.Stages.Find(d => d.StageID == r.StageID)?.Score ?? 0 })
                .Where(d => d.Score > 0).OrderByDescending(d => d.Score).ToList() });
            On<REQ_Rank>((a, r) =>
            {
                List<Account> ranked = Ranked(a);
                return new RES_Rank
                {
                    ranking = ranked.IndexOf(a) + 1, Reward = !a.RankRewardTaken, Grade = RankGroup, IsOpen = true, rewardInfoList = new List<RankRewardInfo>(),
                    RankList = ranked.Select((o, i) => new RankInfo { NickName = o.User.NickName, CharImg = o.User.HighScoreCharacter, Score = o.HighScore, ranking = i + 1 }).ToList(),
                    FriendList = ranked.Select(o => new ScoreData { HelloGhostID = o.KakaoID, Score = o.HighScore }).ToList()
                };
            });
            // the rank-dungeon reward, once: the place among all players by high score picks the Ranking_Reward row of the group
            On<REQ_RankReward>((a, r) =>
            {
                if (a.RankRewardTaken) throw new Refusal(ErrInvalid, "Reward already taken");
                a.RankRewardTaken = true;
                int pos = Accounts.Values.Count(o => o.HighScore > a.HighScore) + 1;
                List<SignRewardItem> reward = new List<SignRewardItem>();
                foreach (DBC_Ranking_Reward row in Rows<DBC_Ranking_Reward>().Where(w => w.RankingGroup == RankGroup && w.Rank_Min <= pos && pos <= w.Rank_Max))
                {
                    DBC_Item item = Row<DBC_Item>(row.Rank_Reward);
                    if (item == null) continue;
                    Grant(a, item.ID, row.RewardCount);
                    reward.Add(new SignRewardItem { RewardItemId = item.ID, RewardItemCount = row.RewardCount, RewardType = (Type_Item)item.Item_Type });
                }
                return new RES_RankReward { RankPos = pos, GroupGrade = RankGroup, reward = reward };
            });
        }

        // One heart per NextHeartSec since the last was used, up to MaxHeart; returns the seconds left to the next one.
        int Hearts(Account a)
        {
            DateTime now = DateTime.Now;
            int n = (int)((now - a.HeartTime).TotalSeconds / NextHeartSec);
            if (a.User.Heart < MaxHeart) a.User.Heart = Math.Min(MaxHeart, a.User.Heart + n);
            a.HeartTime = a.User.Heart >= MaxHeart ? now : a.HeartTime.AddSeconds(n * NextHeartSec);
            return NextHeartSec - (int)(now - a.HeartTime).TotalSeconds;
        }

        // A daily task (ActivityDaily row) done once more.
        static void Done(Account a, int activityID)
        {
            ActivityData task = a.Activities.Find(d => d.ActivityID == activityID);
            if (task == null) a.Activities.Add(task = new ActivityData { ActivityID = activityID });
            task.FinishCount++;
        }

        // A first clear's OneTime_Reward* columns, granted, as the post-game popups show them.
        List<RewardItem> OneTimeRewards(Account a, DBC_Attribute_Stage stage)
        {
            List<RewardItem> rewards = new List<RewardItem>();
            if (stage.OneTime_RewardGold > 0) { a.User.Gold += stage.OneTime_RewardGold; rewards.Add(new RewardItem { RewardType = ItemRewardType.Stage, RewardGold = stage.OneTime_RewardGold }); }
            if (stage.OneTime_RewardCrystal > 0) { a.User.Crystal += stage.OneTime_RewardCrystal; rewards.Add(new RewardItem { RewardType = ItemRewardType.Stage, RewardCrystal = stage.OneTime_RewardCrystal }); }
            if (stage.OneTime_RewardItemID > 0) { Grant(a, stage.OneTime_RewardItemID, 1); rewards.Add(new RewardItem { RewardType = ItemRewardType.Stage, RewardItemId = stage.OneTime_RewardItemID, RewardItemCount = 1 }); }
            if (stage.OneTime_RewardWeapon > 0) rewards.Add(new RewardItem { RewardType = ItemRewardType.Stage, RewardWeaponDetail = AddWeapon(a, stage.OneTime_RewardWeapon) });
            return rewards;
        }

        DBC_Drop_AfterFight Draw(List<DBC_Drop_AfterFight> rows)
        {
            int roll = random.Next(Math.Max(1, rows.Sum(d => d.DropRate)));
            foreach (DBC_Drop_AfterFight d in rows) if ((roll -= d.DropRate) < 0) return d;
            return Pick(rows);
        }

        List<Account> Ranked(Account a)
        {
            return a.Friends.Where(Accounts.ContainsKey).Select(id => Accounts[id]).Append(a).OrderByDescending(o => o.HighScore).ToList();
        }

        // Store_List rows: the price in the currency Price_Type names (cash rows cost nothing here), then ItemID0x x Count0x.
        void BuyStoreList(Account a, int storeID)
        {
            DBC_Store_List row = Row<DBC_Store_List>(storeID);
            if (row == null) throw new Refusal(ErrInvalid, "Unknown store id");
            DBC_Item price = Row<DBC_Item>(row.Price_Type);
            if (price != null && (Type_Item)price.Item_Type != Type_Item.Cash) Pay(a, row.Price_Type, (int)row.Price);
            Grant(a, row.ItemID01, row.Count01);
            Grant(a, row.ItemID02, row.Count02);
            Grant(a, row.ItemID03, row.Count03);
        }

        void PayLottery(Account a, int lotteryPriceID)
        {
            DBC_Lottery_Price price = Row<DBC_Lottery_Price>(lotteryPriceID);
            if (price == null) throw new Refusal(ErrInvalid, "Unknown lottery price");
            Pay(a, price.PriceType, price.Price);
        }

        // UpgradeType 0 pays gold (or crystal when the row has no gold price); 1 uses the rune points already put in.
        int PayUpgrade(Account a, int upgradeType, int gold, int diamond, int point, int runePoint)
        {
            if (upgradeType == 1)
            {
                if (runePoint < point) throw new Refusal(ErrShort, "Not enough rune points");
                return 0;
            }
            int item = gold > 0 ? GoldItem : CrystalItem;
            Pay(a, item, gold > 0 ? gold : diamond);
            return item;
        }

        // Gives an item and returns the value GameNetRecvWrapperManager reads for it (PlayerInfo.Accept* take the new total, or the JSON of the new weapon/artifact).
        string Grant(Account a, int itemID, int count)
        {
            DBC_Item item = Row<DBC_Item>(itemID);
            if (item == null || count <= 0) return count.ToString();
            switch ((Type_Item)item.Item_Type)
            {
                case Type_Item.Weapon: return JsonConvert.SerializeObject(AddWeapon(a, item.RefID));
                case Type_Item.Artifact: return JsonConvert.SerializeObject(AddArtifact(a, item.RefID));
                case Type_Item.Pet: PetData p = new PetData { ID = item.RefID }; a.Pets.PetDataList[p.ID] = p; return JsonConvert.SerializeObject(p);
                case Type_Item.StoreItem:
                    // the counter is the ready-store slot (Attribute_StoreItem row) that sells this item
                    DBC_Attribute_StoreItem slot = db.Table<DBC_Attribute_StoreItem>().Where(s => s.ItemID == itemID).FirstOrDefault();
                    if (slot != null && slot.ID < StoreItemCounters.Length)
                    {
                        System.Reflection.PropertyInfo counter = typeof(UserInfo).GetProperty(StoreItemCounters[slot.ID]);
                        counter.SetValue(a.User, (int)counter.GetValue(a.User) + count);
                        return counter.GetValue(a.User).ToString();
                    }
                    return count.ToString();
                default: int total = Give(a, item, count); return (total < 0 ? count : total).ToString();
            }
        }

        ArtifactSlotData Slot(Account a, int slotNum)
        {
            ArtifactSlotData slot = a.Artifacts.SlotList.Find(s => s.SlotNum == slotNum);
            if (slot == null)
            {
                // a slot whose price row asks nothing is open from the start
                DBC_ArtifactSlot_Price price = db.Table<DBC_ArtifactSlot_Price>().Where(p => p.Slot_Num == slotNum).FirstOrDefault();
                if (price == null || price.Price > 0) throw new Refusal(ErrInvalid, "Slot not open");
                a.Artifacts.SlotList.Add(slot = new ArtifactSlotData { SlotNum = slotNum });
            }
            return slot;
        }

        static WeaponDetail Weapon(Account a, ulong uid) { return a.Weapons.WeaponDetailList.Find(w => w.UID == uid); }

        DBC_TreasureBox_DropItems Box(int boxId)
        {
            DBC_TreasureBox_DropItems box = Row<DBC_TreasureBox_DropItems>(boxId);
            if (box == null) throw new Refusal(ErrInvalid, "Unknown box");
            return box;
        }

        List<int> Claims(Account a, int boxId)
        {
            List<int> claims;
            if (!a.BoxClaims.TryGetValue(boxId, out claims)) a.BoxClaims[boxId] = claims = new List<int>();
            return claims;
        }

        // Per star of the box: 0 not reached, 1 ready, 2 taken (as MapBoxJL shows them).
        List<int> BoxStates(Account a, DBC_TreasureBox_DropItems box)
        {
            int stars = a.Stages.Sum(s =>
            {
                DBC_Attribute_Stage stage = Row<DBC_Attribute_Stage>(s.StageID);
                DBC_Attribute_World world = stage == null ? null : Row<DBC_Attribute_World>(stage.WorldID);
                bool inBox = world != null && world.SpawnTableType == (int)Type_StageSection.Rift && (stage.Map_Level - 1) / 5 == box.ID - 1;
                return inBox ? StarRule.GetStarCount(s.Score, stage.PerfectScore) : 0;
            });
            string[] need = (box.Award_Stars ?? string.Empty).Split(',');
            return need.Select((n, i) => Claims(a, box.ID).Contains(i + 1) ? 2 : stars >= int.Parse(n) ? 1 : 0).ToList();
        }
    }
}
