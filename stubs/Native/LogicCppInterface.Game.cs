// Stand-in for the game's native core library: its game part. The C# side's game messages (CppMsgSender)
// are framed for the game network as [int16 size][int16 id][protobuf body], the login message (connect) on
// the connection queue, the rest on the send queue, for NetWorkLogic to send.
namespace CppInterface
{
    public static partial class LogicCppInterface
    {
        static partial void OnCppMsg(short sMsgId, byte[] arrData, int nLen, ref bool bHandled)
        {
            if (s_nGameNetWork < 0)
            {
                return;
            }
            QueueNetMsg(s_nGameNetWork, sMsgId, arrData, nLen, sMsgId == (short)CppMsgId._CppMsg_GameServer_CONNECT);
            bHandled = true;
        }
    }
}
