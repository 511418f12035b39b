/*
 * Connects the points-mall feature to the network layer. RegisterHandler binds each incoming
 * message type to a numeric id and a static handler, and the Send methods build requests and send
 * them with their own fixed ids. Handlers write into the shared IntegralData held by the
 * AppManager singleton, mostly through its add-or-overwrite Update methods, and two of them
 * broadcast a UI message afterwards so views can refresh. For replies that carry a result code,
 * only Success changes stored data. The query type sent with id 124 is also registered under 124
 * as an incoming message.
 */
using System.Collections.Generic;
using NetMsg;

namespace AppLogic.MainScene.Integral
{
    internal class MsgIntegral
    {
        /// <summary>
        /// Each call ties one message type and one numeric id to a static handler, and the handlers
        /// below are reached only after this has run.
        /// </summary>
        public static void RegisterHandler()
        {
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgTotalIntegral>(110, HandleTotalIntegralStructMsg);
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgIntegralChange>(111, HandleIntegralChangeStructMsg);
            
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgQueryIntegralShopItemS2C>(113
                , HandleQueryIntegralShopItemS2C);
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgAddIntegralConsigneeRealS2C>(115
                , HandleAddIntegralConsigneeRealS2C);
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgModifyIntegralConsigneeRealS2C>(117
                , HandleModifyIntegralConsigneeRealS2C);
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgAddIntegralConsigneeVirtualS2C>(119
                , HandleAddIntegralConsigneeVirtualS2C);
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgModifyIntegralConsigneeVirtualS2C>(121
                , HandleModifyIntegralConsigneeVirtualS2C);
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgExchangeIntegralItemS2C>(123
                , HandleExchangeIntegralItemS2C);

            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgQueryRoleInfoS2C>(127, HandleQueryRoleInfoS2C);
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgQueryIntegralConsigneeVirtual>(124
                , HandleQueryIntegralConsigneeVirtual);
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgQueryIntegralConsigneeReal>(125
                , HandleQueryIntegralConsigneeReal);
        }

        //请求积分商城商品列表
        public static void SendMsgQueryIntegralShopItemC2S(int pageIndex, int countPerPage)
        {
            // Whichever page is requested, the reply replaces IntegralData.iMallTotalPage and
            // merges its items into shopItemsList; IntegralData.CountPerPageQueryIntegralShopItem
            // holds a page size of 8.
            var msg = new MsgQueryIntegralShopItemC2S();
            msg.pageIndex = pageIndex;
            msg.countPerPage = countPerPage;
            Singleton<AppManager>.Instance.appNetwork.SendPacket(msg, 112);
        }

        //请求积分添加积分实物物品
        public static void SendMsgAddIntegralConsigneeRealC2S(string strName, string strPhone, string strAddr)
        {
            // No id is set here, and the add reply's consigneddInfo supplies the id under which
            // the entry is stored.
            IntegralConsigneeReal consigneeMsg = new IntegralConsigneeReal();
            consigneeMsg.name = strName;
            consigneeMsg.phone = strPhone;
            consigneeMsg.addr = strAddr;

            MsgAddIntegralConsigneeRealC2S msg = new MsgAddIntegralConsigneeRealC2S();
            msg.consigneddInfo = consigneeMsg;
            Singleton<AppManager>.Instance.appNetwork.SendPacket(msg, 114);
        }
        //请求更改积分实物信息
        public static void SendMsgModifyIntegralConsigneeRealC2S(long id, string strName, string strPhone, string strAddr)
        {
            // Unlike the add request, this one sets the id, and on Success the reply overwrites
            // the stored entry with that id.
            IntegralConsigneeReal consigneeMsg = new IntegralConsigneeReal();
            consigneeMsg.id = id;
            consigneeMsg.name = strName;
            consigneeMsg.phone = strPhone;
            consigneeMsg.addr = strAddr;

            MsgModifyIntegralConsigneeRealC2S msg = new MsgModifyIntegralConsigneeRealC2S();
            msg.consigneddInfo = consigneeMsg;
            Singleton<AppManager>.Instance.appNetwork.SendPacket(msg, 116);
        }

        //修改虚显物品收货帐号
        public static void SendMsgModifyIntegralConsigneeVirtualC2S(long id, string strAccount, int versionId, int sectionId, int serverId)
        {
            // versionId, sectionId and serverId fill game_type, region_id and server_id, and the
            // add request below uses the same mapping.
            MsgModifyIntegralConsigneeVirtualC2S msg = new MsgModifyIntegralConsigneeVirtualC2S();
            IntegralConsigneeVirtual consigneeMsg = new IntegralConsigneeVirtual();
            consigneeMsg.id = id;
            consigneeMsg.passport_account = strAccount;
            consigneeMsg.game_type = versionId;
            consigneeMsg.region_id = sectionId;
            consigneeMsg.server_id = serverId;

            msg.consigneddInfo = consigneeMsg;
            Singleton<AppManager>.Instance.appNetwork.SendPacket(msg, 120);
        }

        //积分兑换道具
        public static void SendMsgExchangeIntegralItemC2S(int itemType, long itemId, long consigneeId)
        {
            // Sends the item type, the item id and a consignee id; the reply handler changes no
            // stored data for any result code.
            MsgExchangeIntegralItemC2S msg = new MsgExchangeIntegralItemC2S();
            msg.type = itemType;
            msg.itemId = itemId;
            msg.consigneeId = consigneeId;

            Singleton<AppManager>.Instance.appNetwork.SendPacket(msg, 122);
        }

        //请求获得积分虚显列表
        public static void SendMsgQueryIntegralConsigneeVirtual()
        {
            // The request carries no fields, and the reply of the same type, registered under 124,
            // is merged into dicConsigneeVirtual.
            MsgQueryIntegralConsigneeVirtual msg = new MsgQueryIntegralConsigneeVirtual();
            Singleton<AppManager>.Instance.appNetwork.SendPacket(msg, 124);
        }

        //请求添加虚显物品
        public static void SendMsgAddIntegralConsigneeVirtualC2S(string account, int versionId, int sectionId, int serverId)
        {
            MsgAddIntegralConsigneeVirtualC2S msg = new MsgAddIntegralConsigneeVirtualC2S();
            IntegralConsigneeVirtual consigneeMsg = new IntegralConsigneeVirtual();
            consigneeMsg.passport_account = account;
            consigneeMsg.game_type = versionId;
            consigneeMsg.region_id = sectionId;
            consigneeMsg.server_id = serverId;
            
            msg.consigneddInfo = consigneeMsg;
            Singleton<AppManager>.Instance.appNetwork.SendPacket(msg, 118);
        }

        #region 网络消息Handler

        static void HandleTotalIntegralStructMsg(MsgTotalIntegral msg)
        {
            LogModule.LogDebug("MsgTotalIntegral totalIntegral = " + msg.totalIntegral);
            // Overwrites the balance outright, whereas the change message below applies only when
            // actionType is 1.
            Singleton<AppManager>.Get().integralData.iTotalIntegral = msg.totalIntegral;
        }

        static void HandleIntegralChangeStructMsg(MsgIntegralChange msg)
        {
            // Any other actionType is ignored entirely, including its totalIntegral, so only
            // purchase gains update the balance in this handler.
            if (msg.actionType == 1)    //1表示玩家买入商品所获得的积分，0表示玩家通过赚钱所获得的积分
            {
                LogModule.LogDebug("integral change = " + msg.integral);
                IntegralData data = Singleton<AppManager>.Get().integralData;
                data.iTotalIntegral = msg.totalIntegral;
                // Stored as a magnitude, so an integral of -50 or of 50 both give 50. The
                // broadcast follows both assignments, so listeners read the current values.
                data.iIntegralHeaven = System.Math.Abs(msg.integral);
                MessageHelper.Broadcast(MessageName.IntegralChange);
            }
        }

        /// <summary>
        /// 积分商城商品列表消息
        /// </summary>
        static void HandleQueryIntegralShopItemS2C(MsgQueryIntegralShopItemS2C msg)
        {
            var dataMgr = Singleton<AppManager>.Get().integralData;
            // The page count is replaced on every reply, while items are merged into the existing
            // list, so pages accumulate until ClearAll empties it.
            dataMgr.iMallTotalPage = msg.totalPage;

            List<IntegralShopItem> items = msg.items;
            // The whole page is merged before the refresh broadcast, so listeners receive the page
            // index only once every item is in shopItemsList.
            for (int i = 0; i < items.Count; ++i)
            {
                IntegralShopItem item = items[i];
                dataMgr.UpdateScoreMallShopItem(item);
            }

            //广播列表刷新消息
            MessageHelper.Broadcast(MessageName.ShopItemListRefresh, msg.pageIndex);
        }

        //处理积分实物物品增加返回情况
        static void HandleAddIntegralConsigneeRealS2C(MsgAddIntegralConsigneeRealS2C msg)
        {
            // Only Success stores the returned consignee; the length and count limit codes leave
            // dicConsigneeReal untouched.
            switch (msg.rtCode)
            {
                case MsgAddIntegralConsigneeRealS2C.returnCode.Success:
                    {
                        IntegralConsigneeReal item = msg.consigneddInfo;
                        Singleton<AppManager>.Get().integralData.UpdateConsigneeRealItem(item);
                    }
                    break;
                case MsgAddIntegralConsigneeRealS2C.returnCode.NameMoreThanMaxLen:
                    break;
                case MsgAddIntegralConsigneeRealS2C.returnCode.PhoneMoreThanMaxLen:
                    break;
                case MsgAddIntegralConsigneeRealS2C.returnCode.AddrMoreThanMaxLen:
                    break;
                case MsgAddIntegralConsigneeRealS2C.returnCode.CountMoreThanMaxLen:
                    break;
                default:
                    break;
            }
        }

        static void HandleModifyIntegralConsigneeRealS2C(MsgModifyIntegralConsigneeRealS2C msg)
        {
            switch (msg.rtCode)
            {
                case MsgModifyIntegralConsigneeRealS2C.returnCode.Success:
                    {
                        IntegralConsigneeReal item = msg.consigneddInfo;
                        Singleton<AppManager>.Get().integralData.UpdateConsigneeRealItem(item);
                    }
                    break;
                case MsgModifyIntegralConsigneeRealS2C.returnCode.ConsigneeInvalid:
                    break;
                case MsgModifyIntegralConsigneeRealS2C.returnCode.ConsigneeNotExist:
                    break;
                default:
                    break;
            }
        }

        static void HandleAddIntegralConsigneeVirtualS2C(MsgAddIntegralConsigneeVirtualS2C msg)
        {
            // TwoConsigneeAccountNotRepeat and the length limit codes leave dicConsigneeVirtual
            // unchanged, and only Success stores the returned entry.
            switch (msg.rtCode)
            {
                case MsgAddIntegralConsigneeVirtualS2C.returnCode.Success:
                    {
                        IntegralConsigneeVirtual item = msg.consigneddInfo;
                        Singleton<AppManager>.Get().integralData.UpdateConsigneeVirtualItem(item);
                    }
                    break;
                case MsgAddIntegralConsigneeVirtualS2C.returnCode.AccountMoreThanMaxLen:
                    break;
                case MsgAddIntegralConsigneeVirtualS2C.returnCode.ServerMoreThanMaxLen:
                    break;
                case MsgAddIntegralConsigneeVirtualS2C.returnCode.RegionMoreThanMaxLen:
                    break;
                case MsgAddIntegralConsigneeVirtualS2C.returnCode.TwoConsigneeAccountNotRepeat:
                    break;
                default:
                    break;
            }
        }

        static void HandleModifyIntegralConsigneeVirtualS2C(MsgModifyIntegralConsigneeVirtualS2C msg)
        {
            switch (msg.rtCode)
            {
                case MsgModifyIntegralConsigneeVirtualS2C.returnCode.Success:
                    {
                        IntegralConsigneeVirtual item = msg.consigneddInfo;
                        Singleton<AppManager>.Get().integralData.UpdateConsigneeVirtualItem(item);
                    }
                    break;
                case MsgModifyIntegralConsigneeVirtualS2C.returnCode.ConsigneeInvalid:
                    break;
                case MsgModifyIntegralConsigneeVirtualS2C.returnCode.ConsigneeNotExist:
                    break;
                default:
                    break;
            }
        }

        static void HandleExchangeIntegralItemS2C(MsgExchangeIntegralItemS2C msg)
        {
            switch (msg.rtCode)
            {
                case MsgExchangeIntegralItemS2C.returnCode.Success:
                    
                    break;
                case MsgExchangeIntegralItemS2C.returnCode.NotEnoughIntegral:

                    break;
                case MsgExchangeIntegralItemS2C.returnCode.ExchangeIsSoldOut:
                    break;
                case MsgExchangeIntegralItemS2C.returnCode.ConsigneeNotExisted:
                    break;
                default:
                    break;
            }
        }

        //查询角色信息
        static void HandleQueryRoleInfoS2C(MsgQueryRoleInfoS2C msg)
        {
        }

        static void HandleQueryIntegralConsigneeVirtual(MsgQueryIntegralConsigneeVirtual msg)
        {
            // A null or empty list leaves the dictionary as it was. Entries are merged, not
            // replaced, so ids missing from the reply stay stored.
            if (null != msg.consigneddInfo && msg.consigneddInfo.Count > 0)
            {
                IntegralData data = Singleton<AppManager>.Get().integralData;
                for (int i = 0; i < msg.consigneddInfo.Count; ++i)
                {
                    data.UpdateConsigneeVirtualItem(msg.consigneddInfo[i]);
                }
            }
        }

        static void HandleQueryIntegralConsigneeReal(MsgQueryIntegralConsigneeReal msg)
        {
            // Same merge as the virtual query: existing ids are overwritten, others are kept, and
            // a null or empty list does nothing.
            if (null != msg.consigneddInfo && msg.consigneddInfo.Count > 0)
            {
                IntegralData data = Singleton<AppManager>.Get().integralData;
                for (int i = 0; i < msg.consigneddInfo.Count; ++i)
                {
                    data.UpdateConsigneeRealItem(msg.consigneddInfo[i]);
                }
            }
        }

        #endregion
    }
}
