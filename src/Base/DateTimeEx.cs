using System;
using System.Globalization;

namespace Base
{
    /// <summary>
    /// Chat times as Unix seconds.
    /// </summary>
    public class DateTimeEx
    {
        public static uint GetCreatetime()
        {
            return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>
        /// A local time written "yyyyMMddHHmm" (further characters ignored) as Unix seconds; 0 when
        /// the text is not such a time.
        /// </summary>
        public static uint GetCreatTime_Format1(string text)
        {
            DateTime time;
            if (text == null || text.Length < 12
                || !DateTime.TryParseExact(text.Substring(0, 12), "yyyyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out time))
            {
                return 0;
            }
            return (uint)new DateTimeOffset(time).ToUnixTimeSeconds();
        }

        /// <summary>
        /// The local time of Unix seconds.
        /// </summary>
        public static DateTime GetTime(uint time)
        {
            return DateTimeOffset.FromUnixTimeSeconds(time).LocalDateTime;
        }
    }
}
