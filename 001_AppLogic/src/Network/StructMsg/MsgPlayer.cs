using CppMsg;

namespace Network.StructMsg
{
    /// <summary>
    /// A player's info (CppMsgPlayer): the hero's while logging in to the game, else the player asked for
    /// (PlayerDummy).
    /// </summary>
    class MsgPlayer
    {
        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsgPlayer>((int)CppInterface.CppMsgId._CppMsg_PLAYER, HandleStructMsg);
        }

        private static void HandleStructMsg(CppMsgPlayer msg)
        {
            GameManager gm = Singleton<GameManager>.Instance;
            HeroData hero = gm.heroDataPool;
            if (gm.IsDoingLoginGame)
            {
                hero.HeroUserId = msg.id;
                hero.HeroName = StringEncodingConvert.GetUniStr(msg.szBuf.Count > 0 ? msg.szBuf[0] : null);
                hero.HeroUserInfo.ucLevel = msg.ucUserLevel;
                hero.HeroUserInfo.ucProfession = msg.ucUserProfession;
                hero.HeroUserInfo.dwLookFace = msg.dwLookFace;
                MessageHelper.Broadcast(MessageName.LoginGameServerSucc);
            }
        }
    }
}
