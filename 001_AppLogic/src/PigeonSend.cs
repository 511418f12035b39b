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

/// <summary>The pigeon message being composed and the hero's sends.</summary>
public class PigeonSend
{
    // True until the pigeon window has been set up once.
    public bool m_bInit = true;

    private SIGN_INFO m_SignInfo;

    public SIGN_INFO GetPigeonSignInfo()
    {
        return m_SignInfo;
    }

    public void AddPigeonSignInfo(PIGEON_MSG_INFO_TYPE nType, int dwData, string strSign, int dwColor, bool bReplace)
    {
        m_SignInfo = new SIGN_INFO { strSign = strSign, nType = (int)nType, dwData = dwData, dwColor = dwColor };
    }

    public void Clear()
    {
        m_SignInfo = null;
    }

    public int GetPigeonLinkColorType(int dwColor)
    {
        return dwColor;
    }

    public int GetVipFreePigeonTimes()
    {
        return 0;
    }

    public int GetPigeonTimesByToken()
    {
        return 0;
    }
}
