/*
 * Lays out one row of novel tiles inside a scroller cell. SetData reuses tiles created earlier,
 * instantiates NovelItem prefabs for any that are missing, and binds each tile to a title. Slots
 * left up to the per-row count are filled with empty tiles. Tile clicks are forwarded through
 * onItemClicked to the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using AppLogic.MainScene.Novel;


namespace AppLogic.Novel
{
    public class GUINovelItemsLineCellView : EnhancedScrollerCellView
    {
        /// <summary>
        /// Assigned by GUINovelPanel.GetCellView each time the scroller hands out this row.
        /// </summary>
        public delegate void OnItemClickDele(AppLogic.MainScene.Novel.NovelTitle itemInfo);
        public OnItemClickDele onItemClicked;

        public HorizontalLayoutGroup layoutGroup;

        /// <summary>
        /// Loaded on first use and kept for the life of the row.
        /// </summary>
        GameObject cellPrefab;

        /// <summary>
        /// Tiles under this row, in child order and reused across rebinds. The list only grows;
        /// surplus tiles are hidden instead of removed.
        /// </summary>
        List<GUINovelItemCellView> cellList;

        public void SetData(List<NovelTitle> listItems, bool bSmallerView)
        {
            if (null == cellPrefab)
            {
                cellPrefab = ResManager.LoadAsset<GameObject>("Prefab/GUI/Novel/NovelItem.prefab");
            }

            for (int i = 0; i < listItems.Count; i++)
            {
                if (null == cellList)
                {
                    cellList = new List<GUINovelItemCellView>();
                }

                GUINovelItemCellView newCell = null;
                // A new tile is needed only when index i has no tile yet. For example, on a row
                // holding two tiles, i = 2 creates the third.
                if (cellList.Count < i + 1)
                {
                    GameObject goNewCell = Instantiate(cellPrefab);
                    RectTransform cellRect = goNewCell.GetComponent<RectTransform>();
                    // Parenting under the row places the tile in the HorizontalLayoutGroup; the
                    // scale is reset to one after reparenting.
                    cellRect.SetParent(gameObject.transform);
                    cellRect.localScale = Vector3.one;
                    
                    newCell = goNewCell.GetComponent<GUINovelItemCellView>();
                    cellList.Add(newCell);
                }
                else
                {
                    newCell = cellList[i];
                }

                // A tile hidden below is shown again first, so that SetData can start its cover
                // load.
                newCell.gameObject.SetActive(true);
                newCell.SetData(listItems[i], bSmallerView);
                // Reassigned on every bind; assigning the same handler again changes nothing.
                newCell.onClicked = OnClickHandler;
            }

            // A short last row is padded with empty tiles up to the per-row count, which keeps
            // tile widths and positions matching the full rows. Tiles beyond that count, left
            // from the smaller view, are emptied and hidden.
            int minCellNum = bSmallerView ? 3 : 2;
            // With three per row, one title and three tiles, tiles 1 and 2 become visible empties.
            // With two per row, two titles and three tiles, tile 2 is emptied and hidden, because
            // 2 is not below minCellNum.
            for (int i = listItems.Count; i < minCellNum || i < cellList.Count; i++)
            {
                if (i < cellList.Count)
                {
                    GUINovelItemCellView cell = cellList[i];
                    cell.SetData(null, bSmallerView);
                    cell.gameObject.SetActive(i < minCellNum);
                }
                else
                {
                    GameObject goNewCell = Instantiate(cellPrefab);
                    RectTransform cellRect = goNewCell.GetComponent<RectTransform>();
                    cellRect.SetParent(gameObject.transform);
                    cellRect.localScale = Vector3.one;

                    GUINovelItemCellView newCell = goNewCell.GetComponent<GUINovelItemCellView>();
                    cellList.Add(newCell);
                    newCell.SetData(null, bSmallerView);
                    newCell.gameObject.SetActive(true);
                }                
            }
        }

        private void OnClickHandler(AppLogic.MainScene.Novel.NovelTitle itemInfo)
        {
            if (null != onItemClicked)
            {
                onItemClicked(itemInfo);
            }
        }

        /// <summary>
        /// Forwards to every tile; the panel calls it when the scroller marks the row inactive.
        /// </summary>
        public void ResetUI()
        {
            for (int i = 0; i < cellList.Count; i++)
            {
                cellList[i].ResetUI();
            }
        }
    }
}
