/*
 * Shows one item on sale in a booth. SetData reads the item at an index from the booth and shows
 * its name and either its e-money price or its sell price, coloured red when the hero cannot
 * afford it. It redraws the item grid only when the item changes. Clicks on the item image or the
 * info button broadcast the stored item with an operation code.
 */
using UnityEngine;
using UnityEngine.UI;

using Network;
using FastBuf;

namespace GameLogic.Market
{
    public class MarketPlayerSellItemCellView : MonoBehaviour
    {
        public Image itemImage;
        public Text itemText;
        public Image eMoneyImage;
        public Image goldImage;
        public Text priceText;
        public WndItemGrid itemGrid;
        int mIndex;

        /// <summary>
        /// Both colours keep 70% alpha; the red one marks a price above the hero's current funds.
        /// </summary>
        Color defaultColor = new Color(1,1,1,0.7f);
        Color priceNotEnoughColor = new Color(1, 0, 0, 0.7f);
        Item itemInfo = null;

        public void SetData(Booth data, int idx)
        {
            Item item = data.GetItemByIndex(idx);
            // A missing item leaves the cell showing its previous contents and its stored item.
            if (item == null)
            {
                return;
            }

            itemText.text = item.MonsterName;

            // A positive e-money price takes precedence; otherwise the sell price and gold icon
            // are used. For example, an e-price of 50 with 30 e-money gives red text, while 50 or
            // more gives the default colour.
            if (item.GetBoothEPrice() > 0)
            {
                priceText.text = item.GetBoothEPrice().ToString();

                eMoneyImage.gameObject.SetActive(true);
                goldImage.gameObject.SetActive(false);

                priceText.color = Singleton<GameManager>.Get().heroDataPool.m_EMoney >= item.GetBoothEPrice() ? defaultColor : priceNotEnoughColor;
            }
            else
            {
                priceText.text = item.GetBoothSellPrice().ToString();

                eMoneyImage.gameObject.SetActive(false);
                goldImage.gameObject.SetActive(true);

                priceText.color = Singleton<GameManager>.Get().heroDataPool.m_Money >= item.GetBoothSellPrice() ? defaultColor : priceNotEnoughColor;
            }

            // The grid is redrawn only for the first item or a different item ID, so setting the
            // same item again updates only the name and price.
            if (itemInfo == null || item.m_id != itemInfo.m_id)
            {
                itemGrid.FlushItem(item, idx, OnItemImageClicked);
            }

            itemInfo = item;
        }

        private void SetNullItem()
        {
            itemImage.gameObject.SetActive(false);
            itemText.gameObject.SetActive(false);
            eMoneyImage.gameObject.SetActive(false);
            goldImage.gameObject.SetActive(false);
            priceText.gameObject.SetActive(false);
        }

        /// <summary>
        /// Code 1 comes from the item image and code 2 from the info button.
        /// </summary>
        void OnClicked(int nOper)
        {
            MessageHelper.Broadcast<Item, int>(MessageName.MarketBoothItemClicked, itemInfo, nOper);
        }



        public void OnItemImageClicked(int nSelectIndex, WndItemGrid seletWndItemGrid)
        {
            OnClicked(1);
        }


        public void OnItemInfoClicked()
        {
            OnClicked(2);
        }

        public Item GetItemInfo()
        {
            return itemInfo;
        }

    }

    
}
