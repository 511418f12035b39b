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

    public BoothNavigateInfo GetBoothNavigateInfoByIndex(int nIndex)
    {
        return null;
    }

    public string GetChawName(uint nChawRank)
    {
        return "";
    }
}
