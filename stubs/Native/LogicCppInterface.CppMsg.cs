// Stand-in for the game's native core library: the bridge between the core's messages and the C#
// side. The core hands its messages (protobuf bodies of CppMsg contracts) to the callback that
// CppInterface.CppMsgReceiver registers; CppMsgSender and CppGuiEventHandler hand messages and GUI
// events to the core, whose areas take them in OnCppMsg / OnGuiEvent (partial, one area each).
using System.IO;

namespace CppInterface
{
    public static partial class LogicCppInterface
    {
        public delegate void CppMsgCallBack(short sMsgId, byte[] arrData, int nLen);

        private static CppMsgCallBack s_CppMsgCallBack;

        public static void SetCppMsgCallBack(CppMsgCallBack callBack)
        {
            s_CppMsgCallBack = callBack;
        }

        /// <summary>Hands a message of the core to the C# side.</summary>
        internal static void PostCppMsg(short sMsgId, object msg)
        {
            MemoryStream ms = new MemoryStream();
            ProtoBuf.Serializer.NonGeneric.Serialize(ms, msg);
            if (s_CppMsgCallBack != null)
            {
                s_CppMsgCallBack(sMsgId, ms.GetBuffer(), (int)ms.Length);
            }
        }

        public static void SendCppMsg(short sMsgId, byte[] arrData, int nLen)
        {
            bool bHandled = false;
            OnCppMsg(sMsgId, arrData, nLen, ref bHandled);
            if (!bHandled)
            {
                LogModule.Warn("The native core has no handler for message {0}", sMsgId);
            }
        }

        public static void HandleGuiEvent(uint ctrlId, int eventType, string[] args)
        {
            bool bHandled = false;
            OnGuiEvent(ctrlId, eventType, args, ref bHandled);
            if (!bHandled)
            {
                LogModule.Warn("The native core has no handler for control {0}", ctrlId);
            }
        }

        static partial void OnCppMsg(short sMsgId, byte[] arrData, int nLen, ref bool bHandled);

        static partial void OnGuiEvent(uint ctrlId, int eventType, string[] args, ref bool bHandled);
    }
}
