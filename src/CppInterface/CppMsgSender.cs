using System.IO;

namespace CppInterface
{
    /// <summary>
    /// Hands C# messages (CppMsg contracts) to the native core, which sends them on.
    /// </summary>
    public class CppMsgSender
    {
        private AOTDataConfig m_Serializer = new AOTDataConfig();

        public void Send<T>(T msg, CppMsgId msgId)
        {
            MemoryStream ms = new MemoryStream();
            m_Serializer.Serialize(ms, msg);
            LogicCppInterface.SendCppMsg((short)msgId, ms.GetBuffer(), (int)ms.Length);
        }
    }
}
