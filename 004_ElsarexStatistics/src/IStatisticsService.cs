/*
 * Contract for a statistics journal: append events, build a submit request from them, and clear or
 * restore stored copies.
 */
using Elsarex.Statistics.Protocol;

namespace Elsarex.Statistics
{
    public interface IStatisticsService
    {
        void LogEvent(string EventCode, long? NumericValue, string StringValue);
        SubmitStatisticsRequest CreateSubmitRequest();
        bool ClearJournal();
        bool ClearBufferJournal();
        bool RestoreJournalFromBuffer();
    }
}
