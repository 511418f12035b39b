using System;
using System.Text;

namespace Network
{
    /// <summary>
    /// Text of the game server's messages: GB2312 bytes to and from strings.
    /// </summary>
    public class StringEncodingConvert
    {
        private static Encoding Gb
        {
            get { return Encoding.GetEncoding("GB2312"); }
        }

        public static byte[] ConvertToGb(string str)
        {
            return Gb.GetBytes(str ?? "");
        }

        /// <summary>
        /// The text up to the first zero byte; empty for null.
        /// </summary>
        public static string GetUniStr(byte[] bytes)
        {
            if (bytes == null)
            {
                return "";
            }
            int nLength = Array.IndexOf(bytes, (byte)0);
            return Gb.GetString(bytes, 0, nLength < 0 ? bytes.Length : nLength);
        }
    }
}
