using System;

namespace SeldaNex
{
    /// <summary>
    /// Conversions between the service's epoch times (UTC) and the local time that the grids show.
    /// </summary>
    public static class OrionTime
    {
        /// <summary>Seconds since 1970-01-01 UTC, as a UTC time.</summary>
        public static DateTime FromEpochTime(uint seconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
        }

        /// <summary>A UTC time (or one of unspecified kind, taken as UTC) in local time.</summary>
        public static DateTime ToDisplayTime(DateTime time)
        {
            return time.ToLocalTime();
        }
    }
}
