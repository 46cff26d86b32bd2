// Stand-in for the game server: plain HTTP on 127.0.0.1 that answers the client's Protocol commands,
// one account per KakaoID in memory, prices and rewards from the same design database as the client.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Protocol;
using SQLite;

namespace GameServer
{
    // A refused request: answered as HelloGhostError with this code and a non-200 status.
    public class Refusal : Exception
    {
        public int Code;
        public Refusal(int code, string msg) : base(msg) { Code = code; }
    }

    public class Account
    {
        public string KakaoID;
        public UserInfo User = new UserInfo();
        public CharInfo Chars = new CharInfo();
        public PetInfo Pets = new PetInfo();
        public WeaponInfo Weapons = new WeaponInfo();
        public ArtifactInfo Artifacts = new ArtifactInfo();
        public OptionInfo Option = new OptionInfo { ReceiveHeart = true, PushAlarm = true };
        public List<StageData> Stages = new List<StageData>();
        public HashSet<string> Friends = new HashSet<string>();
        public List<MessageData> Mail = new List<MessageData>();
        public List<HeartSentInfo> HeartSent = new List<HeartSentInfo>();
        public List<InvitedInfo> Invited = new List<InvitedInfo>();
        public List<ActivityData> Activities = new List<ActivityData>();
        public List<ActivitySumData> ActivitySums = new List<ActivitySumData>();
        public Dictionary<int, List<int>> BoxClaims = new Dictionary<int, List<int>>();
        public List<GameStageSummonItem> Summon = new List<GameStageSummonItem>();
        public List<DayRewards> DayRewards = new List<DayRewards>();
        public int SignCount;
        public DateTime LastSign;
        public int HighScore;
        public DateTime HeartTime = DateTime.Now; // since when the next heart is counting
        public int ThanksGiving;
        public HashSet<string> Coupons = new HashSet<string>();
        public List<RewardData> EventRewards = new List<RewardData>();
        public int CheckInKeep;
        public DateTime LastCheckIn;
        public bool RankRewardTaken;
    }

    public partial class GameServerHost
    {
        public const int ErrUnknownAccount = 601, ErrNoSession = 501, ErrShort = 603, ErrInvalid = 611, ErrUnknownCommand = 404, ErrMaintenance = 10002, ErrNickTaken = 606;

        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        public readonly Dictionary<string, Annex> Coupons = new Dictionary<string, Annex>();
        public DailyEvent.Type_DailyEvent DailyEvent; // today's weekday event
        const string StartNickName = "玩家1"; // the nickname LocalStaticData.InitPlayerData1 gives the client's starting player
        readonly Dictionary<string, Account> sessions = new Dictionary<string, Account>();
        readonly Dictionary<string, Func<Account, string, object>> commands = new Dictionary<string, Func<Account, string, object>>();
        readonly HashSet<string> noSession = new HashSet<string>();
        readonly HttpListener listener = new HttpListener();
        readonly SQLiteConnection db;
        readonly string dbPath;
        readonly Random random = new Random();
        ulong uidSeed = (ulong)DateTime.UtcNow.Ticks;
        public int Port { get; private set; }

        public GameServerHost(int port, string sqlPath)
        {
            Port = port;
            dbPath = Path.Combine(Path.GetTempPath(), "GameServer_" + Guid.NewGuid().ToString("N") + ".db");
            File.WriteAllBytes(dbPath, DesignDatabase.Build(sqlPath));
            db = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadOnly);
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            Register();
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "GameServer" }.Start();
        }

        public void Stop()
        {
            listener.Close();
            db.Close();
            File.Delete(dbPath);
        }

        // The account a test or a run wants to prepare (made like a joined one when missing).
        public Account GetAccount(string kakaoID)
        {
            lock (Accounts)
            {
                Account a;
                if (!Accounts.TryGetValue(kakaoID, out a)) a = Accounts[kakaoID] = NewAccount(kakaoID);
                return a;
            }
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            int status = 200;
            string answer;
            string command = ctx.Request.Url.AbsolutePath.Trim('/');
            try
            {
                string body = ReadBody(ctx.Request);
                // answered inside the lock: the answer may hold an account's lists that the next request changes
                lock (Accounts) answer = JsonConvert.SerializeObject(Handle(command, ctx.Request.QueryString["token"] ?? string.Empty, body));
            }
            catch (Refusal r)
            {
                status = r.Code == ErrUnknownCommand ? 404 : 400;
                answer = JsonConvert.SerializeObject(new HelloGhostError { ErrorCode = r.Code, ErrorMsg = r.Message });
            }
            catch (Exception e)
            {
                status = 500;
                answer = JsonConvert.SerializeObject(new HelloGhostError { ErrorCode = 500, ErrorMsg = e.Message });
            }
            Console.WriteLine("[GameServer] {0} -> {1}", command, status);
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        // NetPlayManager posts gzip'd JSON.
        static string ReadBody(HttpListenerRequest request)
        {
            MemoryStream raw = new MemoryStream();
            request.InputStream.CopyTo(raw);
            byte[] bytes = raw.ToArray();
            if (bytes.Length > 2 && bytes[0] == 0x1f && bytes[1] == 0x8b)
            {
                using (GZipStream gz = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
                using (StreamReader reader = new StreamReader(gz, Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            return Encoding.UTF8.GetString(bytes);
        }

        object Handle(string command, string token, string body)
        {
            Func<Account, string, object> handler;
            if (!commands.TryGetValue(command, out handler)) throw new Refusal(ErrUnknownCommand, "Unknown command " + command);
            // during maintenance every command but the maintenance message is refused
            if (Maintenance != null && command != "maintenance") throw new Refusal(ErrMaintenance, "Maintenance");
            this.token = token;
            Account account = null;
            if (!noSession.Contains(command) && !sessions.TryGetValue(token, out account))
                throw new Refusal(ErrNoSession, "Not authenticated");
            object res = handler(account, body);
            return res;
        }

        // Registers a handler under the [Command] name of its request type.
        void On<TReq>(Func<Account, TReq, object> handler, bool needsSession = true, string name = null)
        {
            name = name ?? typeof(TReq).GetCustomAttribute<CommandAttribute>().Command;
            commands[name] = (a, body) => handler(a, JsonConvert.DeserializeObject<TReq>(body));
            if (!needsSession) noSession.Add(name);
        }

        // A new account: the same starting player LocalStaticData.InitPlayerData1 makes on the client.
        Account NewAccount(string kakaoID)
        {
            Account a = new Account { KakaoID = kakaoID };
            a.User.ID = kakaoID;
            a.User.NickName = StartNickName;
            a.User.Heart = 10;
            a.User.RuneTicket = 1; // the rune key LocalStaticData.InitPlayerData1 gives a new player
            a.User.relayList = new List<int>();
            a.Chars.EquipCharacterID = 1101;
            a.Chars.CharDataList[1101] = new CharacterData { ID = 1101, EquipWeaponDetail = 66554433, RegDate = DateTime.Now };
            a.Weapons.WeaponDetailList.Add(new WeaponDetail(DateTime.Now) { ID = 4001, UID = 66554433 });
            a.Weapons.Converted = true;
            a.Artifacts.ArtifactDataList.Add(new ArtifactData { ID = 7101, Count = 1, UID = 645789456743, RegDate = DateTime.Now });
            a.EventRewards.AddRange(Waiting.Where(w => w.Key == "*" || w.Key == kakaoID).Select(w => w.Value));
            return a;
        }

        ulong NewUID() { return ++uidSeed; }

        T Row<T>(object id) where T : new() { return db.Find<T>(id); }

        List<T> Rows<T>() where T : new() { return db.Table<T>().ToList(); }

        T Pick<T>(List<T> list)
        {
            if (list.Count == 0) throw new Refusal(ErrInvalid, "Nothing to draw");
            return list[random.Next(list.Count)];
        }

        static int Take(int have, int price)
        {
            if (have < price) throw new Refusal(ErrShort, "Not enough currency");
            return have - price;
        }

        // Spends price units of what DBC_Item priceItem stands for (gold, crystal, heart, tickets).
        void Pay(Account a, int priceItem, int price)
        {
            if (price <= 0) return;
            DBC_Item item = Row<DBC_Item>(priceItem);
            if (item == null) throw new Refusal(ErrInvalid, "Unknown price item " + priceItem);
            UserInfo u = a.User;
            switch ((Type_Item)item.Item_Type)
            {
                case Type_Item.Gold: u.Gold = Take(u.Gold, price); break;
                case Type_Item.Crystal: u.Crystal = Take(u.Crystal, price); break;
                case Type_Item.Heart: u.Heart = Take(u.Heart, price); break;
                case Type_Item.Rune_Lottery: u.RuneTicket = Take(u.RuneTicket, price); break;
                case Type_Item.Normal_Artifact_Summon: u.NormalArtifactTicket = Take(u.NormalArtifactTicket, price); break;
                case Type_Item.Rare_Artifact_Summon: u.RareArtifactTicket = Take(u.RareArtifactTicket, price); break;
                case Type_Item.Normal_Weapon_Summon: u.NormalWeaponTicket = Take(u.NormalWeaponTicket, price); break;
                case Type_Item.Rare_Weapon_Summon: u.RareWeaponTicket = Take(u.RareWeaponTicket, price); break;
                default: throw new Refusal(ErrInvalid, "Cannot pay with item " + priceItem);
            }
        }

        // Adds count of a currency-like DBC_Item to the account and returns the new total; -1 for kinds it does not hold as counters.
        int Give(Account a, DBC_Item item, int count)
        {
            UserInfo u = a.User;
            switch ((Type_Item)item.Item_Type)
            {
                case Type_Item.Gold: return u.Gold += count;
                case Type_Item.Crystal: return u.Crystal += count;
                case Type_Item.Heart: return u.Heart += count;
                case Type_Item.OopsPoint: return u.OopsPoint += count;
                case Type_Item.Rune_Lottery: return u.RuneTicket += count;
                case Type_Item.Normal_Artifact_Summon: return u.NormalArtifactTicket += count;
                case Type_Item.Rare_Artifact_Summon: return u.RareArtifactTicket += count;
                case Type_Item.Normal_Weapon_Summon: return u.NormalWeaponTicket += count;
                case Type_Item.Rare_Weapon_Summon: return u.RareWeaponTicket += count;
                case Type_Item.Rune_Red: return u.RedRune += count;
                case Type_Item.Rune_Green: return u.GreenRune += count;
                case Type_Item.Rune_Blue: return u.BlueRune += count;
                case Type_Item.Rune_Grey: return u.GreyRune += count;
                case Type_Item.Rune_Purple: return u.PurpleRune += count;
                case Type_Item.Rune_Gold: return u.GoldRune += count;
                default: return -1;
            }
        }

        WeaponDetail AddWeapon(Account a, int weaponID)
        {
            WeaponDetail w = new WeaponDetail(DateTime.Now) { ID = weaponID, UID = NewUID() };
            a.Weapons.WeaponDetailList.Add(w);
            return w;
        }

        ArtifactData AddArtifact(Account a, int artifactID)
        {
            ArtifactData d = new ArtifactData { ID = artifactID, Count = 1, UID = NewUID(), RegDate = DateTime.Now };
            a.Artifacts.ArtifactDataList.Add(d);
            return d;
        }

        static string FindUp(string relative)
        {
            for (DirectoryInfo dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, relative);
                if (File.Exists(path)) return path;
            }
            return relative;
        }

        // The operator's settings file: "key = value" lines, '#' starts a comment; notice, coupon and reward may repeat (README).
        public void LoadSettings(string path)
        {
            foreach (string line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                int eq = line.IndexOf('=');
                string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                string[] f = value.Split('|').Select(x => x.Trim()).ToArray();
                switch (key)
                {
                    case "version": ClientVersion = value; break;
                    case "maintenance": Maintenance = value; break;
                    case "maintenance_end": MaintenanceEnd = DateTime.Parse(value); break;
                    case "daily_event": DailyEvent = Enum.Parse<global::DailyEvent.Type_DailyEvent>(value); break;
                    case "notice":
                        Notices.Add(new NoticeInfo { ID = f[0], Type = Enum.Parse<Type_Notice>(f[1]), Show = Enum.Parse<Type_NoticeShow>(f[2]),
                            StartTime = DateTime.Parse(f[3]), EndTime = DateTime.Parse(f[4]), Message = f[5] });
                        break;
                    case "coupon": Coupons[f[0].ToUpper()] = new Annex { ItemID = int.Parse(f[1]), ItemCount = int.Parse(f[2]) }; break;
                    case "reward":
                        Waiting.Add(new KeyValuePair<string, RewardData>(f[0], new RewardData { ItemID = int.Parse(f[1]), ItemCount = int.Parse(f[2]),
                            DailyEvent = f.Length > 3 ? Enum.Parse<global::DailyEvent.Type_DailyEvent>(f[3]) : global::DailyEvent.Type_DailyEvent.NONE }));
                        break;
                    default: throw new InvalidDataException("Unknown setting " + key);
                }
            }
        }

        // GameServer [port] [settings file]; the port also comes from GAME_SERVER_PORT (default 7350), the settings file from GAME_SERVER_SETTINGS.
        public static void Main(string[] args)
        {
            string env = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            int port = args.Length > 0 ? int.Parse(args[0]) : (string.IsNullOrEmpty(env) ? 7350 : int.Parse(env));
            string settings = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("GAME_SERVER_SETTINGS");
            GameServerHost host = new GameServerHost(port, FindUp(Path.Combine("src", "Resources", "DesignData.sql")));
            if (!string.IsNullOrEmpty(settings)) host.LoadSettings(settings);
            host.Start();
            Console.WriteLine("[GameServer] listening on http://127.0.0.1:{0}/ (Ctrl+C to stop)", port);
            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            quit.WaitOne();
            host.Stop();
        }
    }
}
