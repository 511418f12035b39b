using CppMsg;

namespace Network.StructMsg
{
    /// <summary>
    /// Names and texts sent to the game server (CppMsgName): dwData says what the text in szBufs[0] is for.
    /// </summary>
    class MsgName
    {
        public enum NameAction
        {
            QueryChaterDetaiInfo = 1,
            SendPigeon = 2,
            VertifyDepotPass = 3,
        }

        static void SendMsg(NameAction action, string strText)
        {
            CppMsgName protomsg = new CppMsgName();
            protomsg.dwData = (uint)action;
            protomsg.szBufs.Add(StringEncodingConvert.ConvertToGb(strText));
            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_NAME);
        }

        /// <summary>Asks for the details of the player of that name.</summary>
        public static void QueryChaterDetaiInfo(string strName)
        {
            SendMsg(NameAction.QueryChaterDetaiInfo, strName);
        }

        /// <summary>Sends a pigeon message with that text.</summary>
        public static void SendPigeon(string strText)
        {
            SendMsg(NameAction.SendPigeon, strText);
        }

        /// <summary>Answers the depot's password request.</summary>
        public static void VertifyDepotPass(string strPassword)
        {
            SendMsg(NameAction.VertifyDepotPass, strPassword);
        }
    }
}
