using System;

namespace Base
{
    /// <summary>
    /// Unix time stamps in seconds, as text.
    /// </summary>
    public class TimeStamp
    {
        public static string GetNowTimeStamp()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        }

        public static string GetUtcNowTimeStamp()
        {
            return GetNowTimeStamp();
        }

        /// <summary>
        /// The local time of a stamp given in seconds.
        /// </summary>
        public static DateTime StampToDateTime(string timeStamp)
        {
            return DateTimeOffset.FromUnixTimeSeconds(long.Parse(timeStamp)).LocalDateTime;
        }
    }
}
