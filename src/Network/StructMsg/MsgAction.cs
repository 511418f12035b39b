/*
 * Builds CppMsgMsgAction requests that all go out on the _CppMsg_GameServer_ACTION id, told apart
 * by the usAction code from actionType, and handles the replies that come back. RegisterHandler
 * has to run before replies arrive, so that action replies reach HandleStructMsg and
 * rebuild-condition arrays reach HandleRebuildCondition. Some senders prepare shared GameManager
 * state first: QueryEquipment resets PlayerDummy and QueryChaterPlayerInfo stores the queried id
 * in it, and the player-info reply later reads that dummy's name. Replies update a pet item's
 * rank, open the depot password prompt, or broadcast refresh notices to the merge, package and
 * player windows.
 */
using System;
using Protocol;
using GameLogic;
using MyGUI.CommonDlg;
using Network.StructMsg;
using CppMsg;

namespace Network.StructMsg
{
    class MsgAction
    {
        /// <summary>
        /// 注册消息处理器
        /// </summary>
        public static void RegisterHandler()
        {
            // HandleStructMsg receives every reply on the action id and picks its branch by
            // usAction, so a new reply code needs a branch there to have any effect.
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate <CppMsg.CppMsgMsgAction>((ushort)CppInterface.CppMsgId._CppMsg_GameServer_ACTION, HandleStructMsg);
            // Rebuild-condition data arrives as its own data-array message rather than as an
            // action reply, so it goes to a separate handler.
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsg.CppMsgDataArray>((int)CppInterface.CppMsgId._CppMsg_EUDEMON_REBUILD_CONDITION, HandleRebuildCondition);
        }

        #region    消息发送和处理函数
        ///  消息发送函数

        public enum actionType
        {
            /// <summary>
            /// These codes go into usAction as ushort, and HandleStructMsg and
            /// HandleRebuildCondition compare replies against the same codes; all of them fit in 16
            /// bits, the largest being 9890.
            /// </summary>
            COMMONACTION = 9527,  // 动作消息
            actionEnterMap = 9541,	// 进入地图
            actionGetItemSet = 9542,	// 获取物品信息
            actionGetSynAttr = 9557,
            actionMessageQueryList = 9698,  // C-》S 获取未读留言列表 
            actionGetGoodFriend = 9543,	// 查询好友
            actionGetWeaponSkillSet = 9554,	// 获取武技
            actionGetMagicSet = 9555,   // 获取武学
            actionQueryLeaveWord = 9561,	// 查询是否是否有升级奖励物品
            actionQuerySynInfo = 9598,  // 查询游戏服数据
            actionQuerySchoolMember = 9605,  // 队员列表
            actionReqestLogout = 9629,  //	请求角色退出
            actionQuerySkillSet = 9636, // 查询技能信息
            actionQueryPwdState = 9638, // 查询是否设置 
            actionQueryCard = 9639, // 查询是否设置 
            actionCheckCarryStatus = 9716, //查询人物是否在搬砖
            actionGetFamilyAttr = 9834,     //客户端请求 当前帮派属性
            actionQuerySynTotemEudPorffer = 9841,//帮友装备图鉴
            actionQueryStrCheck = 9640,
            actionEudemonChartBest = 9765,//精灵图鉴
            actionOpenStorageLock = 9755,//打开仓库加锁窗口
            actionQueryRebuildCondition = 9756,//查询重塑精灵需要的数据
            actionQueryRebuildConditionGod = 9809,//查询重塑神兽需要的数据
            actionNpcRebuildEudGrow = 9742,//npc重塑精灵成长
            actionGodEudRebuildMainGod = 9807,//神兽重塑神兽
            actionGodEudRebuildBeastSoul = 9810, //神兽重塑兽魂
            actionQueryEudScore = 9744,//查询重塑精灵后对应的潜力值
            actionQueryKernelEudGrowRate = 9890,//查询使用灵魂道具后的成长率
            actionQueryEquipment = 9576,//查询装备信息
            actionQueryPlayerInfo = 9837,//查询角色信息
        }

        /// <param name="msg">消息结构 MSG_Action</param>
        static public void SendMsg(uint playerid,actionType actionType, ushort undir = 0, uint dwTimeStamp = 0, uint unIdTarget = 0)
        {
            // This is the general-purpose sender. The optional arguments default to 0, so a call
            // with only playerid and actionType sends a zero direction, timestamp and target.
            CppMsgMsgAction protomsg = new CppMsgMsgAction();
            protomsg.idUser = playerid;
            protomsg.usAction = (ushort)actionType;
            protomsg.unDir = undir;
            protomsg.dwTimeStamp = dwTimeStamp;
            protomsg.idTarget = unIdTarget;

            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_ACTION);
        }

        //定义接口 查询神性是否可重塑
        public static void QueryRebuildCondition(uint idNpc, uint idUser,bool bGod)
        {
            CppMsgMsgAction protomsg = new CppMsgMsgAction();
            protomsg.idNpc = idNpc;
            protomsg.idUser = idUser;
            // bGod picks 9809 instead of 9756, and HandleRebuildCondition reads the same
            // distinction back to set the god flag on the stored condition list.
            if (bGod)
            {
                protomsg.usAction = (ushort)actionType.actionQueryRebuildConditionGod;
            }
            else
            {
                protomsg.usAction = (ushort)actionType.actionQueryRebuildCondition;
            }            

            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_ACTION);
        }

        //定义接口 遗忘精灵
        public static void DisillusionEudemon(uint idMainPet,uint idAssistantPet,bool bGod,bool bUseLuck,uint nBlood)
        {
            // Both branches fill the same fields and differ only in the action code: 9807 when
            // bGod is set, 9742 otherwise. The pet ids ride in idUser and idTarget, and bUseLuck
            // becomes a usData2 of 1 or 0. Example: bGod true, bUseLuck false and nBlood 1 send
            // action 9807 with idNpc 0, unDir 1 and usData2 0.
            if (bGod)
            {
                CppMsgMsgAction protomsg = new CppMsgMsgAction();
                protomsg.idNpc = 200;
                protomsg.idUser = idMainPet;
                protomsg.idTarget = idAssistantPet;
                protomsg.usAction = (ushort)actionType.actionGodEudRebuildMainGod;
                if (bUseLuck)
                {
                    protomsg.usData2 = 1;
                }
                else
                {
                    protomsg.usData2 = 0;
                }
                // Only an nBlood of exactly 1 changes the message: it writes unDir = 1 and clears
                // idNpc from 200 to 0. Any other value leaves unDir unset and idNpc at 200.
                if (nBlood == 1)
                {
                    protomsg.unDir = nBlood;
                    protomsg.idNpc = 0;
                }

                MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_ACTION);
            }
            else
            {
                CppMsgMsgAction protomsg = new CppMsgMsgAction();
                protomsg.idNpc = 200;
                protomsg.idUser = idMainPet;
                protomsg.idTarget = idAssistantPet;
                protomsg.usAction = (ushort)actionType.actionNpcRebuildEudGrow;
                if (bUseLuck)
                {
                    protomsg.usData2 = 1;
                }
                else
                {
                    protomsg.usData2 = 0;
                }

                if (nBlood == 1)
                {
                    protomsg.unDir = nBlood;
                    protomsg.idNpc = 0;
                }

                MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_ACTION);
            }
            
        }

        //神兽重塑兽魂领悟
        public static void BeastEudemon(uint idMainPet, uint idAssistantPet, uint nBlood)
        {
            CppMsgMsgAction protomsg = new CppMsgMsgAction();
            protomsg.idNpc = 200;
            protomsg.idUser = idMainPet;
            protomsg.idTarget = idAssistantPet;
            // Unlike in DisillusionEudemon, an nBlood of 1 here replaces idNpc 200 with 1207
            // instead of 0, and it also sets unDir to 1.
            if (nBlood == 1)
            {
                protomsg.idNpc = 1207;
                protomsg.unDir = nBlood;
            }
            protomsg.usAction = (ushort)actionType.actionGodEudRebuildBeastSoul;
            
            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_ACTION);
        }

        /// <summary>
        /// 请求未读留言列表成功
        /// </summary>
        /// <param name="page">请求的页码</param>
        public static void RequirePigeon(ushort page)
        {
            CppMsgMsgAction protomsg = new CppMsgMsgAction();
            // idUser is the fixed value 1, not the player's id, and the requested page travels in
            // idTarget.
            protomsg.idUser = 1;
            protomsg.usAction = (ushort)actionType.actionMessageQueryList;
            protomsg.idTarget = page;
            protomsg.dwTimeStamp = 1;//请求协议标记当前获取方式，0：原成语聊界面；1：未读留言界面
            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_ACTION);
        }

        /// <summary>
        /// 请求切换角色
        /// </summary>
        /// <param name="guid"></param>
        public static void RequestLogout(uint playerid)
        {
            CppMsgMsgAction protomsg = new CppMsgMsgAction();
            protomsg.idUser = playerid;
            // Only the user id and the action code are set; no other field carries data for this
            // request.
            protomsg.usAction = (ushort)actionType.actionReqestLogout;
            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_ACTION);
        }


        /// <summary>
        /// 验证仓库密码
        /// </summary>
        private static void OnVertifyDepotPass(GuiCommonDlg.EnumCommonDlgResult enumResult, string strText)
        {
            // This is the callback for the password prompt opened on actionOpenStorageLock. Any
            // result other than Ok does nothing. Ok with null or empty text shows tip 30169 and
            // sends nothing; otherwise the text is passed to MsgName.VertifyDepotPass.
            if (enumResult == GuiCommonDlg.EnumCommonDlgResult.Ok)
            {
                if (string.IsNullOrEmpty(strText))
                {
                    ND.ADD_MSG(ND.TID("30169"));
                }
                else
                {
                    MsgName.VertifyDepotPass(strText);
                }
            }
        }


        /// <summary>
        /// 查询对方装备
        /// </summary>
        public static void QueryEquipment(uint heroId, uint otherPlayerId)
        {
            GameManager gm = Singleton<GameManager>.Instance;
            // The dummy record is reset before the request goes out, so values left from a
            // previously inspected player are gone even before any reply arrives.
            gm.heroDataPool.PlayerDummy.Reset();

            CppMsgMsgAction protomsg = new CppMsgMsgAction();
            protomsg.idUser = heroId;
            // The inspected player's id goes in dwData here, whereas QueryChaterPlayerInfo puts
            // its target in idTarget.
            protomsg.dwData = otherPlayerId;
            protomsg.usAction = (ushort)actionType.actionQueryEquipment;
            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_ACTION);
        }

        /// <summary>
        /// 查询玩家信息
        /// </summary>
        /// <param name="idChater"></param>
        public static void QueryChaterPlayerInfo(uint idChater)
        {
            // The queried id is stored on PlayerDummy before sending; the actionQueryPlayerInfo
            // branch of HandleStructMsg later reads that same dummy's name for its notice.
            Singleton<GameManager>.Instance.heroDataPool.PlayerDummy.m_id = idChater;
            CppMsgMsgAction protomsg = new CppMsgMsgAction();
            protomsg.idNpc = 0;
            protomsg.idUser = 1;
            protomsg.idTarget = idChater;
            protomsg.usAction = (ushort)actionType.actionQueryPlayerInfo;
            MySingleton<CppInterface.CppMsgSender>.Instance.Send(protomsg, CppInterface.CppMsgId._CppMsg_GameServer_ACTION);
        }


        /// <summary>
        /// 重塑条件: the answer to QueryRebuildCondition, its values by eEudemonConditionIndex (those of a god merge
        /// for 9809).
        /// </summary>
        private static void HandleRebuildCondition(CppMsg.CppMsgDataArray msg)
        {
            // nLong is copied into a new List<long>, so petMgr keeps its own list. The god flag is
            // true only when ucAction is 9809; 9756 or any other code gives false.
            Singleton<GameManager>.Instance.petMgr.SetRebuildCondition(new System.Collections.Generic.List<long>(msg.nLong), msg.ucAction == (uint)actionType.actionQueryRebuildConditionGod);
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="pStructMsg"></param>
        private static void HandleStructMsg(CppMsg.CppMsgMsgAction msg)
        {
            // During login, the code of every action reply is appended to the login log before
            // dispatch, including codes that no branch handles.
            if (Singleton<GameManager>.Instance.IsDoingLoginGame)
            {
                Singleton< Base.RemoteLog.GameLoginLog>.Instance.AddLogInfo("/MsgAction " + msg.usAction +"/");
            }
            GameManager gm = Singleton<GameManager>.Instance;
            // Codes that match none of the branches below are ignored after the optional log
            // entry.
            if (msg.usAction == (ushort)actionType.actionEudemonChartBest)
            {
                ItemContainer pack = gm.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
                if (pack != null)
                {
                    // In this reply idNpc carries the item id that is looked up in the pet
                    // package. A missing package or item skips the rank update and both refresh
                    // notices.
                    Item pItem = pack.GetItemById(msg.idNpc);

                    if (pItem != null)
                    {
                        uint rank = 0;
                        // unPosY maps to a rank band: up to 1 gives 1, 2–5 gives 2, 6–20 gives 3,
                        // 21–100 gives 4, 101–120 gives 5, and above 120 gives 6. For example,
                        // unPosY 37 fails the first three tests and passes the 100 test, so rank
                        // is 4.
                        if (msg.unPosY <= 1)
                        {
                            rank = 1;
                        }
                        else if (msg.unPosY <= 5)
                        {
                            rank = 2;
                        }
                        else if (msg.unPosY <= 20)
                        {
                            rank = 3;
                        }
                        else if (msg.unPosY <= 100)
                        {
                            rank = 4;
                        }
                        else if (msg.unPosY <= 120)
                        {
                            rank = 5;
                        }
                        else
                        {
                            rank = 6;
                        }
                        pItem.DynamicRank = rank;

                        // Both the merge dialog and the pet package window are told to refresh, so
                        // each one shows the new DynamicRank.
                        MonsterMergeDlg.NoticeInfo info1 = new MonsterMergeDlg.NoticeInfo();
                        info1.nType = MonsterMergeDlg.FlushType.Flush_PetPackage;
                        MessageHelper.Broadcast<MonsterMergeDlg.NoticeInfo>(MessageName.MonsterMergeEx, info1);

                        GameMonsterPackageMain.NoticeInfo info = new GameMonsterPackageMain.NoticeInfo();
                        info.nType = GameMonsterPackageMain.FlushType.Flush_PetPackage;
                        MessageHelper.Broadcast<GameMonsterPackageMain.NoticeInfo>(MessageName.MonsterPackage, info);
                    }
                }
            }
            else if(msg.usAction == (ushort)actionType.actionOpenStorageLock)
            {
                // Opens the input dialog with OnVertifyDepotPass as its result callback, so the
                // password is checked only when the player answers.
                MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgInputOkCancel.ShowMsg(ND.GET_STR(ND.TID("30136")), OnVertifyDepotPass,
                    ND.GET_STR(ND.TID("10077")), ND.GET_STR(ND.TID("30066")), ND.GET_STR(ND.TID("30067")));
                return;
            }
            else if(msg.usAction == (ushort)actionType.actionNpcRebuildEudGrow)
            {
                MonsterMergeDlg.NoticeInfo info2 = new MonsterMergeDlg.NoticeInfo();
                info2.nType = MonsterMergeDlg.FlushType.FLush_RebuildEudGrow;
                // The value in dwData is forwarded as nData with the merge dialog's grow-rebuild
                // refresh.
                info2.nData = (int)msg.dwData;
                MessageHelper.Broadcast<MonsterMergeDlg.NoticeInfo>(MessageName.MonsterMergeEx, info2);
                return; 
            }
            else if(msg.usAction == (ushort)actionType.actionGodEudRebuildMainGod)
            {
                MonsterMergeDlg.NoticeInfo info2 = new MonsterMergeDlg.NoticeInfo();
                // Same as the non-god branch but with the god flush type, so the dialog receives a
                // separate notice for each result.
                info2.nType = MonsterMergeDlg.FlushType.FLush_RebuildEudGrowGod;
                info2.nData = (int)msg.dwData;
                MessageHelper.Broadcast<MonsterMergeDlg.NoticeInfo>(MessageName.MonsterMergeEx, info2);
                return;
            }
            else if(msg.usAction == (ushort)actionType.actionGodEudRebuildBeastSoul)
            {
                MonsterMergeDlg.NoticeInfo info = new MonsterMergeDlg.NoticeInfo();
                // The beast-soul notice carries no data; only the flush type is set.
                info.nType = MonsterMergeDlg.FlushType.FLush_RebuildEudBeastSoul;
                MessageHelper.Broadcast<MonsterMergeDlg.NoticeInfo>(MessageName.MonsterMergeEx, info);
                return;
            }
            else if (msg.usAction == (ushort)actionType.actionQueryPlayerInfo)
            {
                // An unDir of 1 adds tip 30449 formatted with PlayerDummy's name; the WndPlayer
                // refresh with 3 is broadcast in either case.
                if(msg.unDir == 1)
                    ND.ADD_MSG(ND.TID("30449"), Singleton<GameManager>.Instance.heroDataPool.PlayerDummy.m_StrName);
                MessageHelper.Broadcast<int>(MessageName.WndPlayer, 3);
            }
        }
        ///////消息处理函数结束
        #endregion

    }
}
