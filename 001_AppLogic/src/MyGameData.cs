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

    // The market's booths are numbered 1 to 98.
    public BoothNavigateInfo GetBoothNavigateInfoByIndex(int nIndex)
    {
        return nIndex >= 1 && nIndex <= 98 ? new BoothNavigateInfo { nIndex = nIndex } : null;
    }

    public string GetChawName(uint nChawRank)
    {
        return "";
    }
}
