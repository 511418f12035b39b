/*
 * Shows one Booth's items in a looping vertical scroll list laid out by a grid. SetData binds the
 * booth and rebuilds the cells, and Reset unbinds it and clears them.
 */
using UnityEngine;
using GameLogic.Market;
using UnityEngine.UI;

namespace GameLogic.Market
{
    /// <summary>
    /// 摊位滚动层实现脚本
    /// <para>依赖数据：<see cref="GameLogic.Market.Booth"/></para>
    /// </summary>
    public class BoothScrollViewItem : MonoBehaviour
    {
        public UnityEngine.UI.LoopVerticalScrollRect loopVerticalScrollRect;
        public GridLayoutGroup grid;
        public RectTransform selfRectTransform;

        public Booth boothInfo;

        public bool Scrollable
        {
            get { return loopVerticalScrollRect.vertical; }
            set { loopVerticalScrollRect.vertical = value; }
        }
        public void SetData(Booth info)
        {
            boothInfo = info;
            if (boothInfo == null)
            {
                return;
            }


            // Cell width is half the view width minus the grid's right padding and horizontal
            // spacing, giving two columns. A width of 800 with padding 10 and spacing 20 gives
            // 370.
            grid.cellSize = new Vector2(selfRectTransform.rect.width / 2 - grid.padding.right - grid.spacing.x, grid.cellSize.y);

            // The count is set before RefillCells so the refill uses this booth's item amount.
            loopVerticalScrollRect.totalCount = boothInfo.GetItemAmount();
            loopVerticalScrollRect.RefillCells();
        }

        public void Reset()
        {
            boothInfo = null;
            loopVerticalScrollRect.ClearCells();
        }

        public void ResetPosition()
        {
            selfRectTransform.anchoredPosition = Vector2.zero;
            selfRectTransform.sizeDelta = Vector2.zero;
        }
    }
}
