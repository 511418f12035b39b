/*
 * A favorite-booth list cell: SetData looks up the favorite booth ID at an index and shows it, and
 * a click broadcasts that ID as a market booth change.
 */
using UnityEngine;
using UnityEngine.UI;

using Network;
using FastBuf;

namespace GameLogic.Market
{
    public class MarketBoothStandItemCellView : MonoBehaviour
    {
        public Text idText;
        /// <summary>
        /// Stays 0 until SetData runs, so a click before that broadcasts 0.
        /// </summary>
        private uint usBoothId;

        public void SetData(int idx)
        {
            usBoothId = Singleton<GameManager>.Get().heroDataPool.boothData.GetFavoriteByIndex(idx);
            idText.text = usBoothId.ToString();
        }

        private void ScrollCellIndex(int idx)
        {
            string strName = "Cell " + idx.ToString();
            this.gameObject.name = strName;
            SetData(idx);
        }

        public void OnClicked()
        {
            MessageHelper.Broadcast(MessageName.MarketBoothChange,usBoothId);
        }
    }
}
