/*
 * Static facade that routes logging and journal calls to one lazily chosen service: an in-memory
 * service on web-player platforms and the file-backed service elsewhere. DebugMode turns on the
 * services' extra diagnostic logging.
 */
using Elsarex.Statistics.Protocol;
using Elsarex.Statistics;

using UnityEngine;

namespace Elsarex.Statistics
{
	public static class Statistics
	{
		private static IStatisticsService _StatisticsService;
        /// <summary>
        /// The service is created on first access and reused afterwards. For the file-backed
        /// service, that first access also runs its buffer restore.
        /// </summary>
        private static IStatisticsService StatisticsService
        {
            get{
                if (_StatisticsService != null)
                    return _StatisticsService;

                var platform = Application.platform;
                if ((platform == RuntimePlatform.WindowsWebPlayer)
                    || (platform == RuntimePlatform.OSXWebPlayer))
                {
                    if(DebugMode)
                        Debug.LogWarning("Statistics: WebPlayer");
                    _StatisticsService = new WebStatisticsService();
                }
                else
                {
                    if(DebugMode)
                        Debug.LogWarning("Statistics: Player with file system");
                    _StatisticsService = new SimpleStatisticsService();
                }
                return _StatisticsService;
            }
        }

        /// <summary>
        /// Both services read this flag to gate diagnostic logs; it is false by default.
        /// </summary>
        private static bool debugMode;

        public static bool DebugMode
        {
            get{
                return debugMode;
            }
            set{
                debugMode = value;
            }
        }

		/// <summary>
		/// This overload always records a numeric value, while the one-argument overload below
		/// records neither value.
		/// </summary>
		public static void LogEvent(string EventCode, long NumericValue, string StringValue)
        {
            StatisticsService.LogEvent(EventCode, NumericValue, StringValue);
        }

		public static void LogEvent(string EventCode)
        {
            StatisticsService.LogEvent(EventCode, null, null);
        }

		public static SubmitStatisticsRequest CreateSubmitRequest()
        {
            return StatisticsService.CreateSubmitRequest();
        }

		/// <summary>
		/// The service's success flag is discarded here and in the buffer methods below; failures
		/// show only as log warnings.
		/// </summary>
		public static void ClearJournal()
        {
            StatisticsService.ClearJournal();
        }

        public static void ClearBufferJournal()
        {
            StatisticsService.ClearBufferJournal();
        }

        public static void RestoreJournalFromBuffer()
        {
            StatisticsService.RestoreJournalFromBuffer();
        }

	}
}
