using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Settings of an ini file given as bytes: [section] lines, key=value lines, ';' or '#' comments.
/// Section and key names are matched without regard to case; the path only names the file.
/// </summary>
public class IniParser
{
    private Dictionary<string, Dictionary<string, string>> m_Sections =
        new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

    public IniParser(string path, byte[] data)
    {
        Dictionary<string, string> section = null;
        StringReader reader = new StringReader(Encoding.UTF8.GetString(data ?? new byte[0]).TrimStart('\uFEFF'));
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line[0] == ';' || line[0] == '#')
            {
                continue;
            }
            if (line[0] == '[' && line[line.Length - 1] == ']')
            {
                string name = line.Substring(1, line.Length - 2).Trim();
                if (!m_Sections.TryGetValue(name, out section))
                {
                    section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    m_Sections[name] = section;
                }
                continue;
            }
            int nEqual = line.IndexOf('=');
            if (section != null && nEqual > 0)
            {
                section[line.Substring(0, nEqual).Trim()] = line.Substring(nEqual + 1).Trim();
            }
        }
    }

    /// <summary>
    /// The value of the key in the section, or null when either is missing.
    /// </summary>
    public string GetSetting(string section, string key)
    {
        Dictionary<string, string> values;
        string value;
        if (m_Sections.TryGetValue(section, out values) && values.TryGetValue(key, out value))
        {
            return value;
        }
        return null;
    }
}
