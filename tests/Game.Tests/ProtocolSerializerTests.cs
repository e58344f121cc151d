using System.IO;
using EvreRio.Net.Protocol;
using ObteTix.Content;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    public class ProtocolSerializerTests
    {
        [Fact]
        public void CompleteStatusResponseKeepsProfileListsAndEnums()
        {
            var profile = new UserProfileMsg { playerId = 42, coins = 1500, deviceType = DeviceType.Android, outfits = "helmet_a;helmet_b" };
            profile.openedLocations.AddRange(new[] { 1, 3 });
            profile.completedObjectives.Add("run_1000");
            profile.locationProgress.Add(new LocationProgress { location = Location.GLOBAL, highscoreLifetime = 900, runtimeLifetime = 120000L });
            profile.locationProgress.Add(new LocationProgress { location = Location.LOCAL, highscoreWeekly = 450, runtimeWeekly = 30000L });
            var leaderboard = new CLeaderboard { response = ResponseCodes.OK, locationId = 1, playerPosition = 7 };
            leaderboard.records.Add(new EvreRio.Net.Protocol.LeaderboardRecord { id = 9, name = "zeus", score = 800, position = 1 });
            var message = new CompleteStatusResponse { responseCode = ResponseCodes.OK, userProfile = profile, serverTime = 1400000000L, serverVersion = "1.4" };
            message.friendsLeaderboards.Add(leaderboard);

            var back = Messages.RoundTrip(new PrecompiledSerializer(), message);

            Assert.Equal(ResponseCodes.OK, back.responseCode);
            Assert.Equal(1400000000L, back.serverTime);
            Assert.Equal("1.4", back.serverVersion);
            Assert.Equal(42, back.userProfile.playerId);
            Assert.Equal(1500, back.userProfile.coins);
            Assert.Equal(DeviceType.Android, back.userProfile.deviceType);
            Assert.Equal("helmet_a;helmet_b", back.userProfile.outfits);
            Assert.Equal(new[] { 1, 3 }, back.userProfile.openedLocations);
            Assert.Equal(new[] { "run_1000" }, back.userProfile.completedObjectives);
            Assert.Equal(2, back.userProfile.locationProgress.Count);
            Assert.Equal(Location.GLOBAL, back.userProfile.locationProgress[0].location);
            Assert.Equal(900, back.userProfile.locationProgress[0].highscoreLifetime);
            Assert.Equal(120000L, back.userProfile.locationProgress[0].runtimeLifetime);
            Assert.Equal(Location.LOCAL, back.userProfile.locationProgress[1].location);
            Assert.Equal(450, back.userProfile.locationProgress[1].highscoreWeekly);
            Assert.Equal(30000L, back.userProfile.locationProgress[1].runtimeWeekly);
            var board = Assert.Single(back.friendsLeaderboards);
            Assert.Equal(7, board.playerPosition);
            Assert.Equal("zeus", Assert.Single(board.records).name);
            Assert.Empty(back.globalLeaderboards);
        }

        [Fact]
        public void SubmitResultsRequestKeepsSignatureLocationAndScore()
        {
            var message = new SSubmitResults
            {
                signature = new Signature { id = 5, secureId = new byte[] { 1, 2, 3 }, version = "2.2.0" },
                location = Location.COMET_GLOBAL,
                points = 1000,
                time = 5000000000L
            };

            var back = Messages.RoundTrip(new PrecompiledSerializer(), message);

            Assert.Equal(5, back.signature.id);
            Assert.Equal(new byte[] { 1, 2, 3 }, back.signature.secureId);
            Assert.Equal("2.2.0", back.signature.version);
            Assert.Equal(Location.COMET_GLOBAL, back.location);
            Assert.Equal(1000, back.points);
            Assert.Equal(5000000000L, back.time);
        }

        [Fact]
        public void ContentVersionKeepsItsLists()
        {
            var message = new CCVersion { version = 12 };
            message.newContentIds.AddRange(new[] { 4, 5 });
            message.newContentDescriptors.AddRange(new[] { "inferno", "stadion" });
            message.removedContentIds.Add(2);
            message.newContentSizes.AddRange(new[] { 2048, 4096 });

            var back = Messages.RoundTrip(new PrecompiledSerializerContent(), message);

            Assert.Equal(12, back.version);
            Assert.Equal(new[] { 4, 5 }, back.newContentIds);
            Assert.Equal(new[] { "inferno", "stadion" }, back.newContentDescriptors);
            Assert.Equal(new[] { 2 }, back.removedContentIds);
            Assert.Equal(new[] { 2048, 4096 }, back.newContentSizes);
        }

        [Fact]
        public void EnumValueWithoutWireNumberThrows()
        {
            // The SLeaderboard writer maps only PLANET and COINS; FRIENDS falls to its default branch.
            var message = new SLeaderboard { type = LeaderboardType.FRIENDS, location = Location.GLOBAL, top = 10 };

            Assert.Throws<ProtoException>(() => new PrecompiledSerializer().Serialize(new MemoryStream(), message));
        }
    }
}
