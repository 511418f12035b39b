using System.Collections.Generic;
using System.IO;

namespace GameContent.Config
{
    /// <summary>
    /// The string table: "id TAB text" lines.
    /// </summary>
    public class StrDefConfig
    {
        private Dictionary<uint, string> m_Strings = new Dictionary<uint, string>();

        public void Load(string text)
        {
            StringReader reader = new StringReader(text);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int nTab = line.IndexOf('\t');
                uint id;
                if (nTab > 0 && uint.TryParse(line.Substring(0, nTab), out id))
                {
                    m_Strings[id] = line.Substring(nTab + 1);
                }
            }
        }

        /// <summary>
        /// The text of the id; empty, with a warning, for an id the table lacks.
        /// </summary>
        public string GetStrById(uint id)
        {
            string text;
            if (m_Strings.TryGetValue(id, out text))
            {
                return text;
            }
            LogModule.Warn("StrDef has no string {0}", id);
            return string.Empty;
        }
    }
}
