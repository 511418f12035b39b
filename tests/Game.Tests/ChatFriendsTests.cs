using System;
using System.Net.Sockets;
using AppLogic;
using CppInterface;
using CppMsg;
using Network.StructMsg;
using Xunit;

[Collection("Engine")]
public class ChatFriendsTests
{
    // A second hero logged in beside the program, as a bare client that only sends.
    private class OtherHero : IDisposable
    {
        private readonly TcpClient m_Tcp;
        /// <summary>
        /// Each OtherHero gets its own encryptor handle, and Send encrypts every packet in place
        /// with it before writing, starting with the connect packet.
        /// </summary>
        private readonly int m_nEncryptor = LogicCppInterface.CreateEncryptor(LogicCppInterface.GetEncryptorIndex(), 0u, 0u);

        public OtherHero(GameSession game, uint idAccount, uint dwCheckValue)
        {
            m_Tcp = new TcpClient("127.0.0.1", game.Host.Game.Port);
            // Message 1001 carries the account and check value, which logs this client in as a
            // second hero.
            Send(1001, new CppMsgConnect { idAccount = idAccount, dwData = dwCheckValue });
        }

        public void Send(short sMsgId, object msg)
        {
            byte[] packet = PacketClient.Pack(sMsgId, msg);
            LogicCppInterface.Encrypt(m_nEncryptor, packet, packet.Length);
            m_Tcp.GetStream().Write(packet, 0, packet.Length);
        }

        public void Dispose()
        {
            m_Tcp.Close();
        }
    }

    private static GameMainDlg MainDlg
    {
        get { return (GameMainDlg)AppMainScene.GetDlg(AppMainScene.EnumSubDlg.GameMainDlg); }
    }

    [Fact]
    public void SendRefusalsReturnTheirErrorAndASentPrivateLineIsRemembered()
    {
        using (GameSession game = new GameSession())
        {
            game.Login(10001, 12345);
            // An empty text is refused with MsgNone before the other checks.
            Assert.Equal(MsgTalk.SendMsgError.MsgNone, MsgTalk.SendMsg(2001, "Hero", "龙骑士", ""));
            Assert.Equal(MsgTalk.SendMsgError.PrivateChannelNoRecvName, MsgTalk.SendMsg(2001, "Hero", "", "hi"));
            Assert.Equal(MsgTalk.SendMsgError.TalkToOneself, MsgTalk.SendMsg(2001, "Hero", "Hero", "hi"));
            // 51 characters is over the length limit for a line.
            Assert.Equal(MsgTalk.SendMsgError.MsgLenError, MsgTalk.SendMsg(2001, "Hero", "龙骑士", new string('龙', 51)));
            Assert.Equal(MsgTalk.SendMsgError.invalidCharError, MsgTalk.SendMsg(2001, "Hero", "龙骑士", "[x]"));
            // A refused line must not replace the remembered last line.
            Assert.NotEqual("[x]", ChatLogic.Instance.LastTalkMsg);

            Assert.Equal(MsgTalk.SendMsgError.Sucess, MsgTalk.SendMsg(2001, "Hero", "龙骑士", "sent?"));
            Assert.Equal("龙骑士", ChatLogic.Instance.LastTalkTarget);
            Assert.Equal("sent?", ChatLogic.Instance.LastTalkMsg);
        }
    }

    [Fact]
    public void PrivateLineOfAnotherHeroReachesTheHistory()
    {
        using (GameSession game = new GameSession())
        {
            game.Login(10001, 12345);
            using (OtherHero other = new OtherHero(game, 10002, 22222))
            {
                // Waits until the server has registered this hero as client 1000002 before sending
                // the talk message.
                GameSession.Pump(() => game.Host.Game.FindClient(1000002u) != null);
                CppMsgTalk talk = new CppMsgTalk { unTxtAttribute = 2001 };
                // The four buffers are the sender, the receiver, an empty string and the text,
                // each encoded as GB2312; the asserts below read the sender and the text back from
                // them.
                foreach (string strBuf in new[] { "龙骑士", "Hero", "", "你好" })
                {
                    talk.szBufs.Add(GameServer.Gb2312.GetBytes(strBuf));
                }
                other.Send(1003, talk);
                // Pumps frames until the incoming line shows up in the chat history.
                GameSession.Pump(() => GameDataPool.Instance.chatHistory.items.Exists(item => item.ContentText == "你好"));
            }
            ChatHistoryItem line = GameDataPool.Instance.chatHistory.items.FindLast(item => item.ContentText == "你好");
            Assert.Equal("龙骑士", line.SenderName);
            Assert.Equal(ChatLogic.ChannelType.Private, line.ChannelType);
            Assert.Equal("龙骑士", ChatLogic.Instance.LastRecvTalker);
            // The main dialog shows the line as sender, 对, receiver, 说：, then the text.
            Assert.Equal("龙骑士对Hero说：你好", MainDlg.txtChat.text);
        }
    }

    [Fact]
    public void AFriendLoggingInAndOutChangesTheOnlineCount()
    {
        using (GameSession game = new GameSession())
        {
            game.Login(10001, 12345);
            // Waits for the friend list to load: two friends and one enemy, none of them online
            // yet.
            GameSession.Pump(() => MainDlg.friendGroup.totalNum.text == "2" && MainDlg.enemyGroup.totalNum.text == "1");
            Assert.Equal("0", MainDlg.friendGroup.onlineNum.text);
            using (new OtherHero(game, 10002, 22222))
            {
                GameSession.Pump(() => MainDlg.friendGroup.onlineNum.text == "1");
            }
            // Disposing OtherHero closes its socket, and the friend's logout brings the online
            // count back to 0.
            GameSession.Pump(() => MainDlg.friendGroup.onlineNum.text == "0");
        }
    }
}
