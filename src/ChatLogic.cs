/// <summary>The channels of the game server's talk messages (CppMsgTalk.unTxtAttribute).</summary>
public enum ServerChatChannelType
{
    Private = 2001,
    Syndicate = 2004,
    System = 2005,
    Friend = 2009,
    LeaveWord = 2110,
}

/// <summary>
/// The chat's own state: the channels it shows, the last private talk sent, and the lines received.
/// </summary>
public class ChatLogic : Singleton<ChatLogic>
{
    public enum ChannelType
    {
        World = 0,
        System,
        Private,
        Syndicate,
        Friend,
    }

    // The receiver and text of the last private line sent.
    public string LastTalkTarget;
    public string LastTalkMsg;

    // The sender of the last private line received from another player, to answer to.
    public string LastRecvTalker;

    public static ChannelType GetClientChannelBySvrChannel(ServerChatChannelType svrChannel)
    {
        switch (svrChannel)
        {
            case ServerChatChannelType.Private:
            case ServerChatChannelType.LeaveWord:
                return ChannelType.Private;
            case ServerChatChannelType.Syndicate:
                return ChannelType.Syndicate;
            case ServerChatChannelType.System:
                return ChannelType.System;
            case ServerChatChannelType.Friend:
                return ChannelType.Friend;
            default:
                return ChannelType.World;
        }
    }

    /// <summary>
    /// True for a character that chat text may hold; false for emoji and other characters outside
    /// the basic plane.
    /// </summary>
    public static bool IsChatTextCharacter(char codePoint)
    {
        return codePoint == 0x9 || codePoint == 0xA || codePoint == 0xD
            || (codePoint >= 0x20 && codePoint <= 0xD7FF) || (codePoint >= 0xE000 && codePoint <= 0xFFFD);
    }

    public void RecChatMsg(ChatHistoryItem item)
    {
        if (item.ChannelType == ChannelType.Private && item.SenderName != item.AccountPlayerName)
        {
            LastRecvTalker = item.SenderName;
        }
    }
}

/// <summary>One line of the chat history.</summary>
public class ChatHistoryItem
{
    public string AccountPlayerName;
    public string SenderName;
    public string ReceiverName;
    public string ContentText;
    public ChatLogic.ChannelType ChannelType;
    public int Cost;
    public bool IsOffLineMsg;
    // A pigeon not yet read, from the unread list.
    public bool IsUnPost;
    public uint LookFace;
    public uint TimeTick;
    public ulong SenderGuid;
    // The link a pigeon carries, written "$[type data colour sign]$" in its text; null for none.
    public SIGN_INFO Link;

    /// <summary>Keeps the text, a link shown as its sign in the link's colour.</summary>
    public void ParseText(string strText)
    {
        ContentText = strText;
        int nStart = strText.IndexOf("$[");
        int nEnd = nStart < 0 ? -1 : strText.IndexOf("]$", nStart);
        string[] fields = nEnd < 0 ? new string[0] : strText.Substring(nStart + 2, nEnd - nStart - 2).Split(new[] { ' ' }, 4);
        int nType, dwData, dwColor;
        if (fields.Length == 4 && int.TryParse(fields[0], out nType) && int.TryParse(fields[1], out dwData) && int.TryParse(fields[2], out dwColor))
        {
            Link = new SIGN_INFO { nType = nType, dwData = dwData, dwColor = dwColor, strSign = fields[3] };
            ContentText = strText.Substring(0, nStart) + string.Format("<color=#{0:X6}FF>{1}</color>", dwColor, fields[3]) + strText.Substring(nEnd + 2);
        }
    }
}

/// <summary>The lines of chat and pigeons received, oldest first.</summary>
public class ChatHistory
{
    public System.Collections.Generic.List<ChatHistoryItem> items = new System.Collections.Generic.List<ChatHistoryItem>();

    public void AddChatHistoryItem(ChatHistoryItem item)
    {
        items.Add(item);
    }

    public void ClearUnPostPigeonMsg()
    {
        items.RemoveAll(item => item.IsUnPost);
    }
}

/// <summary>The game's data kept apart from the hero: the chat history.</summary>
public class GameDataPool : Singleton<GameDataPool>
{
    public ChatHistory chatHistory = new ChatHistory();
}
