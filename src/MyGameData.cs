/// <summary>
/// The game's fixed data that the windows look up: nobility names and the market's booths.
/// </summary>
public class MyGameData
{
    /// <summary>A booth of the market, by its number.</summary>
    public class BoothNavigateInfo
    {
        public int nIndex;
    }

    /// <summary>The booth of that number (1..98), or null for a number that names no booth.</summary>
    public BoothNavigateInfo GetBoothNavigateInfoByIndex(int nIndex)
    {
        if (nIndex < 1 || nIndex > 98)
        {
            return null;
        }
        BoothNavigateInfo info = new BoothNavigateInfo();
        info.nIndex = nIndex;
        return info;
    }

    // The nobility ranks' names (Config/ChawName.txt: "rank TAB name" lines), read when first asked.
    private System.Collections.Generic.Dictionary<uint, string> m_ChawNames;

    /// <summary>The name of a nobility rank; empty for a rank the table lacks.</summary>
    public string GetChawName(uint nChawRank)
    {
        if (m_ChawNames == null)
        {
            m_ChawNames = new System.Collections.Generic.Dictionary<uint, string>();
            foreach (string strLine in ResManager.LoadAsset<UnityEngine.TextAsset>("Config/ChawName.txt").text.Split('\n'))
            {
                string[] fields = strLine.TrimEnd('\r').Split('\t');
                uint nRank;
                if (fields.Length >= 2 && uint.TryParse(fields[0], out nRank))
                {
                    m_ChawNames[nRank] = fields[1];
                }
            }
        }
        string strName;
        return m_ChawNames.TryGetValue(nChawRank, out strName) ? strName : "";
    }
}
