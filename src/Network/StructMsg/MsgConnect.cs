/*
 * Sends the game-server connect request as a CppMsgConnect that carries only the account id and
 * dwData, on the _CppMsg_GameServer_CONNECT id. The nested MsgStruct declares a wider set of
 * connect fields, with szInfo held as a managed string.
 */
using System;
using  Protocol;
using CppInterface;
using  CppMsg;
namespace Network.StructMsg
{
    class MsgConnect : StructMsgBase
    {
        public class MsgStruct : StructMsgBase
        {                                       // C->S:  dwData = 校验值（ucType=_4C   1,2）
            public UInt32 idAccount;			// 用户帐号
            public UInt32 dwData;
            public UInt32 dwPlayerId;
            public UInt32 idMainPlayer;
            public UInt32 dwIP;
            public UInt32 dwCheckVal;
            public UInt32 dwErrorCheck;
            public byte ucType;
            public string szInfo;
        }

        public static void SendConnectGameServerMsg(uint idAccount, uint dwData)
        {
            CppMsgConnect protomsg = new CppMsgConnect();
            protomsg.idAccount = idAccount;
            protomsg.dwData = dwData;
            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppMsgId._CppMsg_GameServer_CONNECT);
        }

    }
}
