// Stand-in for the game's online server (not the game's own code, nor a rebuild of the real server): an HTTP program on
// 127.0.0.1 that reads each request with the game's PrecompiledSerializer and answers from what it has been sent.
// Framing: one POST per request; the path names it (register, status, submit, progress, friends, profile, dailyreward),
// the body is the serialized request and the answer's body the serialized reply. Everything lives in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using EvreRio.Net.Protocol;

namespace GameServer
{
    public static class Server
    {
        /// <summary>The server's clock (UTC): days and weeks are counted from it. Tests may set it.</summary>
        public static Func<DateTime> Clock = () => DateTime.UtcNow;

        /// <summary>The wire numbers 1 to 6 name the locations; progress and leaderboards come for each.</summary>
        private const int Locations = 6;
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly PrecompiledSerializer model = new PrecompiledSerializer();
        private static readonly object sync = new object();
        private static HttpListener listener;
        private static List<Player> players = new List<Player>();

        private class Result { public int Location; public long Time; public int Points; public DateTime At; }

        private class Player
        {
            public int Id;
            public byte[] SecureId;
            public string Name, SocialId;
            public readonly List<Result> Results = new List<Result>();
            public readonly HashSet<string> Friends = new HashSet<string>();
            public DailyRewardInfoMsg DailyReward;
        }

        /// <summary>Usage: GameServer [--port N] (default 8085). Serves until Ctrl+C.</summary>
        public static int Main(string[] args)
        {
            int port = 8085;
            int i = Array.IndexOf(args, "--port");
            if (i >= 0 && i + 1 < args.Length) port = int.Parse(args[i + 1]);
            Start(port);
            System.Console.WriteLine("[game server] listening on http://127.0.0.1:" + port + "/ (Ctrl+C stops)");
            var stop = new ManualResetEvent(false);
            System.Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            Stop();
            return 0;
        }

        /// <summary>Starts serving on 127.0.0.1:port with no players; returns at once.</summary>
        public static void Start(int port)
        {
            lock (sync) players = new List<Player>();
            var l = new HttpListener();
            l.Prefixes.Add("http://127.0.0.1:" + port + "/");
            l.Start();
            listener = l;
            new Thread(() => Serve(l)) { IsBackground = true, Name = "GameServer" }.Start();
        }

        public static void Stop()
        {
            if (listener == null) return;
            listener.Close();
            listener = null;
        }

        private static void Serve(HttpListener l)
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = l.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception e)
                {
                    System.Console.WriteLine("[game server] " + context.Request.Url.AbsolutePath + ": " + e.Message);
                    context.Response.StatusCode = 400;
                }
                finally { context.Response.Close(); }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            var body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            body.Position = 0;
            object reply;
            lock (sync) reply = Reply(context.Request.Url.AbsolutePath.Trim('/'), body);
            if (reply == null) { context.Response.StatusCode = 404; return; }
            var output = new MemoryStream();
            model.Serialize(output, reply);
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = output.Length;
            output.WriteTo(context.Response.OutputStream);
        }

        private static T Read<T>(Stream body) { return (T)model.Deserialize(body, null, typeof(T)); }

        private static object Reply(string path, Stream body)
        {
            switch (path)
            {
                case "register": return Register(Read<RegisterRequest>(body));
                case "status":
                {
                    var request = Read<CompleteStatusRequest>(body);
                    Player p = Find(request.signature);
                    return p == null ? new CompleteStatusResponse { responseCode = ResponseCodes.AUTHORIZATION_FAILED } : Status(p, request.maxLeaderboardSize);
                }
                case "submit":
                {
                    var request = Read<SSubmitResults>(body);
                    Player p = Find(request.signature);
                    if (p == null) return new CSubmitResults { response = ResponseCodes.AuthError };
                    p.Results.Add(new Result { Location = (int)request.location, Time = request.time, Points = request.points, At = Clock() });
                    return new CSubmitResults { response = ResponseCodes.Ok };
                }
                case "progress":
                {
                    var request = Read<SGetProgress>(body);
                    Player p = Find(request.signature);
                    if (p == null) return new CGetProgress { response = ResponseCodes.AuthError };
                    return new CGetProgress { response = ResponseCodes.OK, locationProgress = Progress(p, (int)request.location) };
                }
                case "friends":
                {
                    var request = Read<SAddFriends>(body);
                    Player p = Find(request.signature);
                    if (p == null) return new CAddFriend { response = ResponseCodes.AUTHORIZATION_FAILED };
                    p.Friends.UnionWith(request.ids);
                    return new CAddFriend { response = ResponseCodes.OK };
                }
                case "profile":
                {
                    var request = Read<SUpdateProfile>(body);
                    Player p = Find(request.signature);
                    if (p == null) return new UpdateProfileResponse { responseCode = ResponseCodes.AUTHORIZATION_FAILED };
                    SocialInfo info = request.updateInfo == null ? null : request.updateInfo.info;
                    if (info != null)
                    {
                        if (!string.IsNullOrEmpty(info.name)) p.Name = info.name;
                        if (!string.IsNullOrEmpty(info.id)) p.SocialId = info.id;
                    }
                    return new UpdateProfileResponse { responseCode = ResponseCodes.OK };
                }
                case "dailyreward":
                {
                    var request = Read<UpdateDailyRewardInfoRequest>(body);
                    Player p = Find(request.signature);
                    if (p == null) return new DailyRewardInfoResponse { responseCode = ResponseCodes.AUTHORISATION_REQUIRED };
                    // A claim counts only on a later day than the last one kept.
                    if (request.info != null && (p.DailyReward == null || Day(request.info.lastTimestamp) > Day(p.DailyReward.lastTimestamp)))
                        p.DailyReward = new DailyRewardInfoMsg { lastTimestamp = request.info.lastTimestamp, lastNumber = request.info.lastNumber };
                    return new DailyRewardInfoResponse { responseCode = ResponseCodes.OK, serverTime = Millis(Clock()), info = p.DailyReward };
                }
                default: return null;
            }
        }

        private static Player Find(Signature signature)
        {
            if (signature == null || signature.secureId == null) return null;
            return players.FirstOrDefault(p => p.Id == signature.id && p.SecureId.SequenceEqual(signature.secureId));
        }

        /// <summary>A new player, named after its first social profile, else "Hero " and its id.</summary>
        private static RegisterResponse Register(RegisterRequest request)
        {
            var p = new Player { Id = players.Count + 1, SecureId = Guid.NewGuid().ToByteArray() };
            SocialInfo social = request.socialInfo.FirstOrDefault();
            p.Name = social != null && !string.IsNullOrEmpty(social.name) ? social.name : "Hero " + p.Id;
            p.SocialId = social == null ? null : social.id;
            players.Add(p);
            return new RegisterResponse { signature = new Signature { id = p.Id, secureId = p.SecureId }, completeStatus = Status(p, request.maxLeaderboardSize) };
        }

        private static CompleteStatusResponse Status(Player p, int max)
        {
            var status = new CompleteStatusResponse { responseCode = ResponseCodes.OK, serverTime = Millis(Clock()), serverVersion = "stand-in" };
            status.userProfile = new UserProfileMsg { playerId = p.Id, dailyRewardInfo = p.DailyReward };
            // The player's friends board holds the player and the players whose social id it has sent as friends.
            var friends = players.Where(o => o == p || (o.SocialId != null && p.Friends.Contains(o.SocialId))).ToList();
            for (int location = 1; location <= Locations; location++)
            {
                status.userProfile.locationProgress.Add(Progress(p, location));
                status.friendsLeaderboards.Add(Board(p, location, max, friends));
                status.globalLeaderboards.Add(Board(p, location, max, players));
            }
            return status;
        }

        private static LocationProgress Progress(Player p, int location)
        {
            List<Result> all = p.Results.Where(r => r.Location == location).ToList();
            List<Result> week = Weekly(all);
            return new LocationProgress
            {
                location = (Location)location,
                runtimeLifetime = Time(Best(all)),
                runtimeWeekly = Time(Best(week)),
                highscoreLifetime = all.Count == 0 ? 0 : all.Max(r => r.Points),
                highscoreWeekly = week.Count == 0 ? 0 : week.Max(r => r.Points)
            };
        }

        /// <summary>This week's best times, shortest first; the player itself is always on it, with 0 when it has none.</summary>
        private static CLeaderboard Board(Player self, int location, int max, IEnumerable<Player> members)
        {
            var board = new CLeaderboard { response = ResponseCodes.OK, locationId = location, type = LeaderboardType.PLANET };
            var rows = members
                .Select(p => new { Player = p, Week = Best(Weekly(p.Results.Where(r => r.Location == location))), Life = Best(p.Results.Where(r => r.Location == location)) })
                .Where(x => x.Week != null || x.Player == self)
                .OrderBy(x => x.Week == null ? long.MaxValue : x.Week.Time).ThenBy(x => x.Player.Id).ToList();
            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i].Player == self) board.playerPosition = i + 1;
                if (max > 0 && i >= max && rows[i].Player != self) continue;
                board.records.Add(new EvreRio.Net.Protocol.LeaderboardRecord
                {
                    id = rows[i].Player.Id, name = rows[i].Player.Name, googleId = rows[i].Player.SocialId, position = i + 1,
                    weekTime = Time(rows[i].Week), score = rows[i].Week == null ? 0 : rows[i].Week.Points, lifeTime = Time(rows[i].Life)
                });
            }
            return board;
        }

        /// <summary>The shortest positive run time: a race is won by the fastest.</summary>
        private static Result Best(IEnumerable<Result> results) { return results.Where(r => r.Time > 0).OrderBy(r => r.Time).FirstOrDefault(); }
        private static long Time(Result r) { return r == null ? 0L : r.Time; }

        /// <summary>Results from this week, which starts on Monday 00:00 UTC.</summary>
        private static List<Result> Weekly(IEnumerable<Result> results)
        {
            DateTime now = Clock();
            DateTime monday = now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7));
            return results.Where(r => r.At >= monday).ToList();
        }

        private static long Millis(DateTime t) { return (long)(t - Epoch).TotalMilliseconds; }
        private static DateTime Day(long millis) { return Epoch.AddMilliseconds(millis).Date; }
    }
}
