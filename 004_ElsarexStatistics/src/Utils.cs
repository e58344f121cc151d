/*
 * Returns the current UTC time as whole milliseconds since the Unix epoch; for example, 1.5
 * seconds after the epoch gives 1500.
 */
using System;

namespace Elsarex.Statistics
{
    public class Utils
    {
        public static long TimeStampNow()
        {
            var timespan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
            return (long) timespan.TotalMilliseconds;
        }
    }
}
