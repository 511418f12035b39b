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

    public string GetChawName(uint nChawRank)
    {
        return "";
    }
}
