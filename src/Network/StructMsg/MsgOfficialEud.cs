/*
 * Keeps the hero's counsellor list in step with the game server; each message sets or clears the
 * entry of one pet, keyed by its id.
 */
using CppMsg;

namespace Network.StructMsg
{
    /// <summary>The hero's pets holding a post (CppMsgOfficialEud), kept as its counsellors.</summary>
    class MsgOfficialEud
    {
        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsgOfficialEud>((int)CppInterface.CppMsgId._CppMsg_OFFICIALEUD, HandleStructMsg);
        }

        private static void HandleStructMsg(CppMsgOfficialEud msg)
        {
            EudemonData eudemonData = Singleton<GameManager>.Instance.heroDataPool.eudemonData;
            string strName = StringEncodingConvert.GetUniStr(msg.szName);
            // An empty name, from a null buffer or one starting with a zero byte, removes the pet;
            // removing an absent id does nothing.
            if (strName == "")
            {
                eudemonData.counsellors.Remove(msg.idEudemon);
            }
            else
            {
                // Assigning through the indexer adds a new pet or renames one already listed.
                eudemonData.counsellors[msg.idEudemon] = strName;
            }
        }
    }
}
