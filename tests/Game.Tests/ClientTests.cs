/*
 * Drives the game's online Client against GameServer, started for each test on a free port with
 * its address passed through the environment variable the client reads. Helpers subscribe to the
 * client's events, run engine frames until a condition holds within a time limit, play a timed run
 * and submit it, and post requests as another device would. The tests cover registering and the
 * friends leaderboard, the once-a-day reward, a server that is down, and a missing server address.
 * The constructor clears saved preferences and starts the server, and Dispose stops it and clears
 * the address.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using EvreRio.Net.Protocol;
using ObteTix.Net;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The online client through the stand-in game server, started in the test on a free loopback port.</summary>
    public class ClientTests : EngineTest
    {
        /// <summary>
        /// One HttpClient shared by all tests, used only by Post to reach the server directly.
        /// </summary>
        private static readonly HttpClient http = new HttpClient();
        private readonly string url;
        private readonly List<NetworkErrorEventArgs> errors = new List<NetworkErrorEventArgs>();
        private readonly List<CompleteStatusResponse> statuses = new List<CompleteStatusResponse>();
        /// <summary>
        /// Counts DefaultResponseReceived events; the daily reward test reads it to know whether a
        /// claim was sent.
        /// </summary>
        private int answered;

        public ClientTests()
        {
            // Clears saved preferences so no player id or time kept by an earlier test carries
            // over.
            PlayerPrefsWrapper.DeleteAll();
            int port = FreePort();
            // Real time is restored each test, since the daily reward test replaces the server's
            // clock.
            GameServer.Server.Clock = () => DateTime.UtcNow;
            GameServer.Server.Start(port);
            url = "http://127.0.0.1:" + port + "/";
            // The client reads the server address from this variable; the offline test clears it
            // again.
            Environment.SetEnvironmentVariable(Client.SERVER_URL_VARIABLE, url);
        }

        public override void Dispose()
        {
            base.Dispose();
            // The base Dispose runs first, then the server stops and the address is removed.
            GameServer.Server.Stop();
            Environment.SetEnvironmentVariable(Client.SERVER_URL_VARIABLE, null);
        }

        /// <summary>The client of a freshly started game, its errors and full statuses recorded.</summary>
        private Client StartClient()
        {
            Client client = Client.Instance;
            client.NetworkError += (s, e) => errors.Add(e);
            client.FullProfileReceived += (s, e) => statuses.Add(e.profile);
            client.DefaultResponseReceived += (s, e) => answered++;
            return client;
        }

        /// <summary>Runs frames until done holds; the requests complete on other threads, so wall time is bounded too.</summary>
        private static void FramesUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                // Ten seconds of wall time at most; a request that never finishes fails the test
                // here instead of hanging it.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "timed out waiting for the server");
                EngineHost.Frame();
                // The responses arrive on other threads, so a short sleep gives them time between
                // frames.
                Thread.Sleep(1);
            }
        }

        /// <summary>Plays a run of the given frames on the location and sends it as the game does when a level is won.</summary>
        private static long WinRun(Client client, LocationType location, int frames)
        {
            // Sets the location the game's scoring reads, so the submitted run counts for that
            // location.
            DataTransporter.SetData(DataTransKey.PreloadedLocation, location);
            TimeCounter counter = new GameObject("TimeCounter").AddComponent<TimeCounter>();
            counter.enabled = true;
            Frames(frames);
            counter.enabled = false;
            // Submits the current run the way the game does after a win.
            client.SumbitCurrentScores();
            // Returns the run's time in milliseconds, which the tests compare with the client's
            // stored times.
            return counter.GameMilliseconds;
        }

        /// <summary>A request from another device, straight to the server.</summary>
        private T Post<T>(string path, object request)
        {
            var serializer = new PrecompiledSerializer();
            var body = new MemoryStream();
            serializer.Serialize(body, request);
            // Blocks on the result; the request is sent with the same serializer the protocol
            // uses.
            HttpResponseMessage response = http.PostAsync(url + path, new ByteArrayContent(body.ToArray())).Result;
            // Any status that is not a success throws, failing the test at the request that went
            // wrong.
            response.EnsureSuccessStatusCode();
            return (T)serializer.Deserialize(new MemoryStream(response.Content.ReadAsByteArrayAsync().Result), null, typeof(T));
        }

        [Fact]
        public void RegisteredPlayersResultComesBackInItsPlaceOnTheFriendsLeaderboard()
        {
            // A friend, from another device, has won Sochi in half a second.
            var register = new RegisterRequest();
            register.socialInfo.Add(new SocialInfo { id = "friend-google-id", name = "Friend" });
            // The friend registers before the client, so the test expects the client's player to
            // get id 2.
            Signature friend = Post<RegisterResponse>("register", register).signature;
            // Sochi is sent as (Location)2, with a time of 500 milliseconds and 40 points.
            Post<CSubmitResults>("submit", new SSubmitResults { signature = friend, location = (Location)2, time = 500, points = 40 });

            Client client = StartClient();
            client.Initialize();
            FramesUntil(() => client.IsIdLoaded());
            Assert.Equal(2, client.pid);
            Assert.NotNull(Client.DeviceID);
            client.AddFriend(Socialization.GooglePlus, "friend-google-id");
            client.PostFriendsList(Socialization.GooglePlus);
            // Waits for the second full profile before the run is played.
            FramesUntil(() => statuses.Count == 2);

            long time = WinRun(client, LocationType.Sochi, 45);
            // The week time matching the run shows the submission reached the server and came
            // back.
            FramesUntil(() => client.WeekTimeOnLocation(LocationType.Sochi) == time);
            Assert.True(client.SubmitResultSucces);
            Assert.Equal(time, client.BestTimeOnLocation(LocationType.Sochi));
            // A location with no run reports zero.
            Assert.Equal(0L, client.BestTimeOnLocation(LocationType.Stadion));

            client.ActiveLocationForUI = LocationType.Sochi;
            client.NeedUpdateLeaderboard();
            FramesUntil(() => statuses.Count == 3);
            // The friend's 500 milliseconds is expected to beat the player's 45 frame run, so the
            // friend is listed first.
            Assert.Equal(new[] { "Friend", "Hero 2" }, TimeStorage.FriendsTimes.Select(h => h.Name));
            // The player's own entry is the same object as the second friends entry, at position
            // 2.
            Assert.Same(TimeStorage.FriendsTimes[1], TimeStorage.SelfHighscore);
            Assert.Equal(2, TimeStorage.SelfHighscore.position);
            Assert.Equal(time, TimeStorage.SelfTime);
            Assert.Equal("Hero 2", client.facebookName);
            Assert.Empty(errors);

            // Stadion's board holds the player alone, with no time.
            client.ActiveLocationForUI = LocationType.Stadion;
            // Switching location rebuilds the board from the stored data; Stadion has only the
            // player, with time zero.
            Assert.Same(TimeStorage.SelfHighscore, Assert.Single(TimeStorage.FriendsTimes));
            Assert.Equal(0L, TimeStorage.SelfTime);
        }

        [Fact]
        public void DailyRewardAskedTwiceTheSameDayGivesNothingNew()
        {
            var morning = new DateTime(2014, 3, 5, 9, 0, 0, DateTimeKind.Utc);
            // A fixed clock makes the day boundaries exact: 09:00 UTC on 5 March.
            GameServer.Server.Clock = () => morning;
            Client client = StartClient();

            // The first check finds no claim, so the game's daily rewards claim day 1 at the server's time.
            client.RequestDailyRewards();
            // The first request gets a status and, since there was no claim yet, a claim answered
            // by one default response.
            FramesUntil(() => statuses.Count == 1 && answered == 1);

            // Asked again the same day: the answer holds that claim and the game claims nothing new.
            GameServer.Server.Clock = () => morning.AddHours(12);
            // 09:00 plus 12 hours is 21:00 the same UTC day, so no new claim is due.
            client.RequestDailyRewards();
            FramesUntil(() => statuses.Count == 2);
            DailyRewardInfoMsg info = statuses[1].userProfile.dailyRewardInfo;
            // The stored claim is the first one, made at the first status's server time.
            Assert.Equal(statuses[0].serverTime, info.lastTimestamp);
            Assert.Equal(1, info.lastNumber);
            Assert.Equal(DateOf(info.lastTimestamp), DateOf(statuses[1].serverTime));
            // Still one answer, so the client sent no second claim.
            Assert.Equal(1, answered);

            // The next day moves the streak on to day 2.
            GameServer.Server.Clock = () => morning.AddDays(1);
            // The next day the client claims again, raising the answer count to 2.
            client.RequestDailyRewards();
            FramesUntil(() => statuses.Count == 3 && answered == 2);
            // A further request reads back the profile holding the new claim.
            client.RequestDailyRewards();
            FramesUntil(() => statuses.Count == 4);
            Assert.Equal(2, statuses[3].userProfile.dailyRewardInfo.lastNumber);
            Assert.Empty(errors);
        }

        private static DateTime DateOf(long javaTime)
        {
            // Turns milliseconds since 1 January 1970 UTC into that UTC date.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(javaTime).Date;
        }

        [Fact]
        public void WithTheServerDownTheClientReportsTheErrorAndTheGameGoesOnWithWhatItKept()
        {
            Client client = StartClient();
            client.Initialize();
            FramesUntil(() => client.IsIdLoaded());
            long time = WinRun(client, LocationType.Stadion, 30);
            FramesUntil(() => client.BestTimeOnLocation(LocationType.Stadion) == time);

            // The game starts again with the server down.
            GameServer.Server.Stop();
            // Resets the engine as a new game start, keeping the stored preferences the checks
            // below rely on.
            EngineHost.Reset();
            client = StartClient();
            client.Initialize();
            FramesUntil(() => errors.Count == 1);
            // The id kept from the first start comes back without the server.
            Assert.Equal(1, client.pid);
            // The best time saved before the server stopped is still known.
            Assert.Equal(time, client.BestTimeOnLocation(LocationType.Stadion));

            WinRun(client, LocationType.Stadion, 20);
            FramesUntil(() => errors.Count == 2);
            Assert.False(client.SubmitResultSucces);
            // The failed submission leaves the week time at the earlier run's value.
            Assert.Equal(time, client.WeekTimeOnLocation(LocationType.Stadion));
            int frame = UnityEngine.Time.frameCount;
            Frames(3);
            // Frames still advance normally after the errors.
            Assert.Equal(frame + 3, UnityEngine.Time.frameCount);
        }

        [Fact]
        public void WithNoServerAddressTheClientIsOffline()
        {
            // With no address set, the client cannot reach any server.
            Environment.SetEnvironmentVariable(Client.SERVER_URL_VARIABLE, null);
            Client client = StartClient();
            client.NeedUpdateLeaderboard();
            FramesUntil(() => errors.Count == 1);
            // The error names the missing variable.
            Assert.Contains(Client.SERVER_URL_VARIABLE, errors[0].ErrorDescription);
            Assert.False(client.IsIdLoaded());
        }
    }
}
