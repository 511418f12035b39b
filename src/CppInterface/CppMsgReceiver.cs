using System;
using System.IO;
using Network;

namespace CppInterface
{
    /// <summary>
    /// Receives the messages that the native core hands to the C# side and passes each to the
    /// delegates registered for its id on msgHandlerMgr.
    /// </summary>
    public class CppMsgReceiver
    {
        public MessageHandlerMgr msgHandlerMgr = new MessageHandlerMgr();

        private AOTDataConfig m_Deserializer = new AOTDataConfig();

        public CppMsgReceiver()
        {
            LogicCppInterface.SetCppMsgCallBack(OnCppMsg);
        }

        // Called by the native core with a message id and its protobuf body.
        private void OnCppMsg(short sMsgId, byte[] arrData, int nLen)
        {
            Type messageType = msgHandlerMgr.GetMessageType(sMsgId);
            if (messageType == null)
            {
                LogModule.Warn("No handler for native message {0}", sMsgId);
                return;
            }
            object msgBody = m_Deserializer.Deserialize(new MemoryStream(arrData, 0, nLen), null, messageType, nLen);
            msgHandlerMgr.HandleMsg(sMsgId, msgBody);
        }
    }
}
