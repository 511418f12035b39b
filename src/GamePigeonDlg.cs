using System.Collections.Generic;
using System.Text;
using CppMsg;
using Network.StructMsg;
using UnityEngine.UI;

/// <summary>
/// The pigeon window: the pigeon being composed (WndPigeonSend) over the pigeons received, the world's as they
/// come and the hero's unread ones by page, one a line numbered from 1.
/// </summary>
public class GamePigeonDlg : GUIBaseWindow
{
    public WndPigeonSend wndPigeonSend;
    public Text txtPigeons;

    private List<ChatHistoryItem> m_Pigeons = new List<ChatHistoryItem>();

    void Awake()
    {
        MessageHelper.AddListener(MessageName.UI_RecvPigeonMsg, Flush);
        MessageHelper.AddListener<ushort>(MessageName.UI_RecvUnPostPigeonMsg, OnUnPostPigeonPage);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.UI_RecvPigeonMsg, Flush);
        MessageHelper.RemoveListener<ushort>(MessageName.UI_RecvUnPostPigeonMsg, OnUnPostPigeonPage);
    }

    public override void Init(CppMsgStrInfo initInfo, bool bIsReturn)
    {
        wndPigeonSend.OpenDialg();
    }

    public override void Flush()
    {
        m_Pigeons = GameDataPool.Instance.chatHistory.items.FindAll(item => item.ChannelType == ChatLogic.ChannelType.World);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < m_Pigeons.Count; i++)
        {
            ChatHistoryItem item = m_Pigeons[i];
            sb.AppendLine(string.Format(ND.GET_STR(item.IsUnPost ? 31221u : 31220u), i + 1, item.SenderName, item.ContentText));
        }
        txtPigeons.text = sb.ToString();
    }

    /// <summary>Asks for that page of the hero's unread pigeons.</summary>
    public void BtnUnreadPage(int nPage)
    {
        MsgAction.RequirePigeon((ushort)nPage);
    }

    /// <summary>Asks for the pet linked in the pigeon of that line, to see its tip.</summary>
    public void BtnViewPet(int nLine)
    {
        ChatHistoryItem item = nLine >= 1 && nLine <= m_Pigeons.Count ? m_Pigeons[nLine - 1] : null;
        if (item != null && item.Link != null && item.Link.nType == (int)PIGEON_MSG_INFO_TYPE.PIGEON_MONSTER_INFO)
        {
            MsgEudPackage.QueryPigeonMonsterInfo((uint)item.Link.dwData);
        }
    }

    void OnUnPostPigeonPage(ushort nPage)
    {
        Flush();
    }
}
