using System.Collections.Generic;
using System.IO;

namespace GameContent.Config
{
    /// <summary>
    /// The common config: "key=value" lines.
    /// </summary>
    public class CommonConfig
    {
        public const string key_VeriCodeInterval_Passport = "VeriCodeInterval_Passport";

        private Dictionary<string, string> m_Values = new Dictionary<string, string>();

        public void Load(string text)
        {
            StringReader reader = new StringReader(text);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int nEqual = line.IndexOf('=');
                if (nEqual > 0)
                {
                    m_Values[line.Substring(0, nEqual).Trim()] = line.Substring(nEqual + 1).Trim();
                }
            }
        }

        /// <summary>
        /// The value of the key; empty, with a warning, for a key the config lacks.
        /// </summary>
        public string GetStrValue(string key)
        {
            string value;
            if (m_Values.TryGetValue(key, out value))
            {
                return value;
            }
            LogModule.Warn("CommonConfig has no key {0}", key);
            return string.Empty;
        }

        /// <summary>
        /// The value of the key as a number; 0 when missing or not a number.
        /// </summary>
        public int GetNValue(string key)
        {
            int value;
            int.TryParse(GetStrValue(key), out value);
            return value;
        }
    }
}
