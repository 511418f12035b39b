/*
 * Stores the hero's user info message whole, once RegisterHandler has hooked it to the receiver.
 */
using CppMsg;

namespace Network.StructMsg
{
    /// <summary>The hero's user info (CppMsgUserInfo), sent at login.</summary>
    class MsgUserInfo
    {
        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsgUserInfo>((int)CppInterface.CppMsgId._CppMsg_USERINFO, HandleStructMsg);
        }

        private static void HandleStructMsg(CppMsgUserInfo msg)
        {
            // Replaces the stored info, so the level, profession and look that MsgPlayer sets at
            // login are overwritten if this arrives later.
            Singleton<GameManager>.Instance.heroDataPool.HeroUserInfo = msg;
        }
    }
}
