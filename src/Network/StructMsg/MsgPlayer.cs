using CppMsg;

namespace Network.StructMsg
{
    /// <summary>
    /// A player's info (CppMsgPlayer; szBuf: name, mate's name): the hero's while logging in to the game, else
    /// the player asked for (PlayerDummy). A player not shown yet (asked by id after a Reset, or by name with
    /// the dummy's id cleared) opens the player sheet on it; a repeated answer refreshes the sheet.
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
                hero.HeroMate = StringEncodingConvert.GetUniStr(msg.szBuf.Count > 1 ? msg.szBuf[1] : null);
                MessageHelper.Broadcast(MessageName.LoginGameServerSucc);
            }
            else if (msg.id != hero.HeroUserId && (hero.PlayerDummy.m_id == 0 || hero.PlayerDummy.m_id == msg.id))
            {
                HeroData.Dummy dummy = hero.PlayerDummy;
                if (dummy.m_id != msg.id)
                {
                    dummy.Reset();
                    dummy.m_id = msg.id;
                }
                bool bNew = dummy.m_StrName == "";
                dummy.m_StrName = StringEncodingConvert.GetUniStr(msg.szBuf.Count > 0 ? msg.szBuf[0] : null);
                dummy.MateName = StringEncodingConvert.GetUniStr(msg.szBuf.Count > 1 ? msg.szBuf[1] : null);
                dummy.m_dwLookFace = msg.dwLookFace;
                dummy.m_ucProfession = msg.ucUserProfession;
                dummy.m_nChawRank = msg.ucNobilityRank;
                dummy.m_BattleLev = msg.usBattleLev;
                dummy.m_idSyn = msg.idSyn;
                dummy.m_ucMemberTitle = msg.ucMemberTitle;
                dummy.m_usSynRank = msg.usSynRank;
                if (bNew)
                {
                    GUIBaseWindow wnd = AppLogic.AppMainScene.GetDlg(AppLogic.AppMainScene.EnumSubDlg.GamePlayerDlg);
                    if (wnd == null || !wnd.gameObject.activeSelf)
                    {
                        AppLogic.AppMainScene.ShowDlg(AppLogic.AppMainScene.EnumSubDlg.GamePlayerDlg, null, AppLogic.AppMainScene.EnumSubDlg.GameMainDlg, false);
                    }
                }
                MessageHelper.Broadcast<int>(MessageName.WndPlayer, bNew ? 0 : 1);
            }
        }
    }
}
