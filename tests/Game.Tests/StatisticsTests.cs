/*
 * These tests cover the statistics journal and the protocol serializers. The first logs two events
 * through the static Statistics facade, builds a submit request from the journal and checks each
 * event's values. It then clears the journal and shows that a new SimpleStatisticsService still
 * restores both events from the buffer journal. The second test passes messages through
 * CommonSerializer and StatisticsSerializer with Messages.RoundTrip and compares fields on the
 * copies.
 */
using System.Linq;
using Elsarex.Common.Protocol;
using Elsarex.Statistics;
using Elsarex.Statistics.Protocol;
using Xunit;

namespace Game.Tests
{
    public class StatisticsTests : EngineTest
    {
        [Fact]
        public void EventsAreJournaledClearedAndRestoredFromTheBuffer()
        {
            // Both stores are cleared first, since the buffer outlives any one service and could
            // otherwise add events from earlier tests.
            Statistics.ClearJournal();
            Statistics.ClearBufferJournal();
            Statistics.LogEvent("coins", 25, "run");
            Statistics.LogEvent("start");

            SubmitStatisticsRequest request = Statistics.CreateSubmitRequest();
            // The request's event order is not relied on, so the codes are sorted before
            // comparing.
            Assert.Equal(new[] { "coins", "start" }, request.eventLogs.Select(l => l.eventCode).OrderBy(c => c));
            EventItem coins = request.eventLogs.Single(l => l.eventCode == "coins").items.Single();
            Assert.Equal(25, coins.numericValue);
            Assert.Equal("run", coins.stringValue);
            // An event logged without a number leaves numericValueSpecified false on its item.
            Assert.False(request.eventLogs.Single(l => l.eventCode == "start").items.Single().numericValueSpecified);

            Statistics.ClearJournal();
            // An empty journal yields no request at all, not an empty one.
            Assert.Null(Statistics.CreateSubmitRequest());

            // The cleared journal waits in the buffer file; a new service (the next run) restores it.
            var next = new SimpleStatisticsService();
            // The two events come back from the buffer even though the journal was cleared.
            Assert.Equal(2, next.CreateSubmitRequest().eventLogs.Count);
            // Both stores are cleared again so these events do not reach later tests.
            next.ClearJournal();
            next.ClearBufferJournal();
        }

        [Fact]
        public void SerializersRoundTripTheirMessages()
        {
            var common = new CommonSerializer();
            var response = Messages.RoundTrip(common, new OperationResponse { responseCode = ResponseCode.ACCESS_DENIED });
            Assert.Equal(ResponseCode.ACCESS_DENIED, response.responseCode);
            // xUnit compares the byte arrays element by element, so {1, 2, 3} must survive the
            // round trip by content.
            var signature = Messages.RoundTrip(common, new Signature { playerId = 42, deviceSecureId = new byte[] { 1, 2, 3 }, clientVersion = "1.0" });
            Assert.Equal(42, signature.playerId);
            Assert.Equal(new byte[] { 1, 2, 3 }, signature.deviceSecureId);

            var request = new SubmitStatisticsRequest();
            var log = new EventLog { eventCode = "jump" };
            log.items.Add(new EventItem { numericValue = 7, timestamp = 1000 });
            request.eventLogs.Add(log);
            var back = Messages.RoundTrip(new StatisticsSerializer(), request);
            Assert.Equal("jump", back.eventLogs.Single().eventCode);
            Assert.Equal(7, back.eventLogs.Single().items.Single().numericValue);
        }
    }
}
