/*
 * Holds the client-side copy of the player's points-mall state: the points balance, the last
 * points gained from a purchase, the mall page count, the mall item list, and two id-keyed sets of
 * delivery details (physical and virtual). Network handlers pass each received message to an
 * Update method, which builds a fresh local object and adds or overwrites it by id. Repeated pages
 * and repeated add or modify replies therefore merge into the same collections. Collections are
 * created lazily on first update, and ClearAll empties them and zeroes both point counters.
 */
using System.Collections.Generic;
using AppLogic.MainScene.ScoreMall;

namespace AppLogic.MainScene.Integral
{

    public class IntegralData
    {
        //积分商城列表每页数量
        public const int CountPerPageQueryIntegralShopItem = 8;

        //用来记录玩家总共工有多少面额的积分
        public long iTotalIntegral;
        //记录玩家在一次操作过后所获得的积分,这个字段只在积分是买入商品加积分量的时候才会用到
        public long iIntegralHeaven;

        //积分商城的总页数
        public int iMallTotalPage;
        //积分实物收货信息列表
        public Dictionary<long, ConsigneeRealData> dicConsigneeReal;
        //积分虚显物收货信息列表
        public Dictionary<long, ConsigneeVirtualData> dicConsigneeVirtual;
        //积分商城列表
        public List<ScoreMallShopItemData> shopItemsList;

        //清除自身的所有数据
        public void ClearAll()
        {
            // A collection is still null if no update has reached it, so it is only cleared when
            // it exists; iMallTotalPage is left unchanged.
            if (null != dicConsigneeReal)
            {
                dicConsigneeReal.Clear();
            }
            if (null != dicConsigneeVirtual)
            {
                dicConsigneeVirtual.Clear();
            }
            if (null != shopItemsList)
            {
                shopItemsList.Clear();
            }
            iTotalIntegral = 0;
            iIntegralHeaven = 0;
        }

        /// <summary>
        /// 这个方法有两种情况会用到，一种是整页的刷新，第二种是单条物品内容的刷新
        /// 在数组中有的情况下是利用数组中的指定位置进行更新，如果没有的话那么直接存到数组的末尾
        /// </summary>
        public void UpdateScoreMallShopItem(NetMsg.IntegralShopItem shopItemMsg)
        {
            if (null == shopItemMsg)
            {
                return;
            }
            if (null == shopItemsList)
            {
                shopItemsList = new List<ScoreMallShopItemData>();
            }
            // Only the id, point price, remaining count and type are copied, and the new object
            // replaces any old entry rather than patching it.
            ScoreMallShopItemData newShopItemData = new ScoreMallShopItemData();
            newShopItemData.idItem = shopItemMsg.idItem;
            newShopItemData.integral = shopItemMsg.integral;
            newShopItemData.remainCount = shopItemMsg.remainCount;
            newShopItemData.type = shopItemMsg.type;

            // The lookup by idItem is linear: with stored ids 5 and 7, an item with id 7
            // overwrites index 1 and keeps its place, while id 9 is appended at index 2.
            int iIndex = shopItemsList.FindIndex(t => t.idItem == newShopItemData.idItem);
            if (iIndex < 0)
            {
                shopItemsList.Add(newShopItemData);
            }
            else
            {
                shopItemsList[iIndex] = newShopItemData;
            }
        }

        //这个方法用于每次增加只刷新积分物品列表的列表的某一部分
        public void UpdateConsigneeRealItem(NetMsg.IntegralConsigneeReal msgItem)
        {
            if (null == msgItem)
            {
                return;
            }

            ConsigneeRealData item = new ConsigneeRealData();
            item.id = msgItem.id;
            item.name = msgItem.name;
            item.phone = msgItem.phone;
            item.addr = msgItem.addr;

            if (null == dicConsigneeReal)
            {
                dicConsigneeReal = new Dictionary<long, ConsigneeRealData>();
            }

            // The indexer adds a new id or overwrites an existing one, so add and modify replies
            // for the same id end up as one entry.
            dicConsigneeReal[item.id] = item;
        }

        public void UpdateConsigneeVirtualItem(NetMsg.IntegralConsigneeVirtual msgItem)
        {
            if (null == msgItem)
            {
                return;
            }
            ConsigneeVirtualData item = new ConsigneeVirtualData();
            item.id = msgItem.id;
            item.passport_account = msgItem.passport_account;
            item.game_type = msgItem.game_type;
            item.region_id = msgItem.region_id;
            item.server_id = msgItem.server_id;

            if (null == dicConsigneeVirtual)
            {
                dicConsigneeVirtual = new Dictionary<long, ConsigneeVirtualData>();
            }

            dicConsigneeVirtual[item.id] = item;
        }

    }
}
