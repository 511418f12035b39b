/// <summary>The kinds of link a pigeon message may carry.</summary>
public enum PIGEON_MSG_INFO_TYPE
{
    PIGEON_ITEM_INFO = 0,
    PIGEON_MONSTER_INFO,
    PIGEON_ENEMY_INFO,
    PIGEON_BOOTH_INFO,
}

/// <summary>The link of a pigeon message: its text, kind, the id it names and its colour.</summary>
public class SIGN_INFO
{
    public string strSign;
    public int nType;
    public int dwData;
    public int dwColor;
}

/// <summary>The pigeon message being composed and the hero's sends, as the game server last sent them.</summary>
public class PigeonSend
{
    // True until the pigeon window has been set up once.
    public bool m_bInit = true;

    private SIGN_INFO m_SignInfo;
    private int m_nVipFreeTimes;
    private int m_nTokenTimes;

    public SIGN_INFO GetPigeonSignInfo()
    {
        return m_SignInfo;
    }

    /// <summary>Keeps the link; one already kept stays unless bReplace.</summary>
    public void AddPigeonSignInfo(PIGEON_MSG_INFO_TYPE nType, int dwData, string strSign, int dwColor, bool bReplace)
    {
        if (m_SignInfo != null && !bReplace)
        {
            return;
        }
        m_SignInfo = new SIGN_INFO { strSign = strSign, nType = (int)nType, dwData = dwData, dwColor = dwColor };
    }

    public void Clear()
    {
        m_SignInfo = null;
    }

    // The colour of a link goes in the pigeon as its 0xRRGGBB value; readers colour the link with it.
    public int GetPigeonLinkColorType(int dwColor)
    {
        return dwColor;
    }

    // The sends left free by the hero's VIP level.
    public int GetVipFreePigeonTimes()
    {
        return m_nVipFreeTimes;
    }

    public void SetVipFreePigeonTimes(int nTimes)
    {
        m_nVipFreeTimes = nTimes;
    }

    // The sends left that the token may pay.
    public int GetPigeonTimesByToken()
    {
        return m_nTokenTimes;
    }

    public void SetPigeonTimesByToken(int nTimes)
    {
        m_nTokenTimes = nTimes;
    }
}
