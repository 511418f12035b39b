/*
 * Shows one market booth's details in a panel. A booth record arrives through FlushRemoteBothInfo,
 * which picks one of three panels: an info panel, an empty panel or a not-open panel. SetData
 * fills a two-column grid of item cells from a pool that grows by instantiating a prefab and is
 * only ever hidden, never destroyed. The stored booth decides which favorite icons show and what
 * SwitchFavoriteStat toggles in the shared booth data, and two delegate fields tell callers about
 * change requests and favorite switches. Update hides the owner pop menu when a press lands
 * outside it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameLogic.Market
{
    public class GUIMarketBoothResultPanelCellView : MonoBehaviour
    {
        public RectTransform ownerPopMenuRT;
        public GameObject noInfoPanel;
        public GameObject infoPanel;
        public Text boothNameText;
        public Text boothIdText;

        public Image favoriteImage;
        public Image favoriteImage2;
        public Text favoriteText;
        public Text favoriteText2;

        public GridLayoutGroup grid;
        public delegate void OnShowChangePanelDele();
        public OnShowChangePanelDele onShowChangePanel;
        public delegate void OnSwitchFavoriteDele();
        public OnSwitchFavoriteDele onSwitchFavorite;
        public RectTransform selfRectTransform;
        public RectTransform rtNoOpenPanel;
        public Text txtNoOperId;

        private Booth boothInfo;
        private GameObject prefab;

        public RectTransform scrollRectRT;
        /// <summary>
        /// Shared by every instance and only ever set to true in this class, so once any panel
        /// shows the swipe tip, no panel shows it again while the flag stays set.
        /// </summary>
        static public bool isSwipeTipShown = false;

        public string BoothIDText
        {
            set
            {
                boothIdText.text = value;
            }
            get
            {
                return boothIdText.text;
            }
        }


        /// <summary>
        /// Returns 0 when no booth is stored; the favorite methods treat 0 as no booth and leave
        /// the shared favorite data alone.
        /// </summary>
        uint BoothId
        {
            get
            {
                if (boothInfo != null)
                {
                    return boothInfo.GetID();
                }

                return 0;
            }
        }


        void Awake()
        {
            // Splits the panel width into two columns, less the right padding and one spacing: an
            // 800-wide panel with padding 10 and spacing 20 gives cells 800/2 - 10 - 20 = 370
            // wide, and the height is kept.
            grid.cellSize = new Vector2(
                selfRectTransform.rect.width / 2
                - grid.padding.right
                - grid.spacing.x, grid.cellSize.y);
        }

        void Update()
        {
            // Because && binds tighter than ||, any left mouse press passes, while a touch that
            // begins or ends passes only when the menu is shown; HideOwnerMenu does nothing if the
            // menu is already hidden.
            if(Input.GetMouseButtonDown(0) ||
                (Input.touchCount > 0
                        && (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Ended))
                            && ownerPopMenuRT.gameObject.activeInHierarchy)
            {
                // The menu closes only when the pointer lies outside its rectangle, so presses on
                // its own buttons leave it open.
                if(!RectTransformUtility.RectangleContainsScreenPoint(ownerPopMenuRT, Input.mousePosition))
                {
                    HideOwnerMenu();
                }
            }
        }

        //获取一个cell对象，如果超出数量则进行扩展
        public MarketPlayerSellItemCellView GetCell(int idx)
        {
            // An index inside the pool reuses the cell at that position and reactivates it, since
            // ClearCells only hides cells.
            if (idx < cellList.Count)
            {
                MarketPlayerSellItemCellView itemView = cellList[idx];
                itemView.gameObject.SetActive(true);
                return itemView;
            }
            else
            {
                // The prefab is loaded once and cached in the field for every later growth of the
                // pool.
                if (prefab == null)
                {
                    String path = "Prefab/GUI/Market/MarketDlgWnd.prefab";
                    prefab = ResManager.LoadAsset<GameObject>(path);
                }

                if (prefab != null)
                {
                    GameObject go = Instantiate(prefab);
                    go.transform.SetParent(grid.transform);
                    // SetParent keeps world scale by default, so the local scale is reset to one
                    // to match the grid.
                    go.transform.localScale = Vector3.one;
                    MarketPlayerSellItemCellView rtn = go.GetComponent<MarketPlayerSellItemCellView>();
                    // Only instances carrying the cell component join the pool; otherwise the
                    // caller gets null and has to check for it, as SetData does.
                    if (rtn != null)
                    {
                        cellList.Add(rtn);
                    }

                    return rtn;
                }
            }

            // Reached only when the prefab could not be loaded.
            return null;
        }

        void ClearCells()
        {
            // Hides each pooled cell without destroying it or clearing its stored item, so GetCell
            // can reuse it.
            for(int i= 0; i< cellList.Count; ++i)
            {
                cellList[i].gameObject.SetActive(false);
            }
        }

        //刷新数据
        public void SetData(Booth data)
        {
            // The booth is stored before the null check, so a null call also leaves BoothId at 0.
            boothInfo = data;
            if (boothInfo == null)
            {
                ClearCells(); //清除表格所有cell
                return;
            }

            // Same two-column width as in Awake, taken from the panel's width at the time the data
            // arrives.
            grid.cellSize = new Vector2(
                    selfRectTransform.rect.width / 2
                    - grid.padding.right
                    - grid.spacing.x, grid.cellSize.y);
          
            // Cells are requested in order from 0, so each new index equals the pool size and
            // GetCell appends; for 3 items, cells 0 to 2 each receive the item at their own index.
            for (int i = 0; i < boothInfo.GetItemAmount(); i++)
            {
                MarketPlayerSellItemCellView cell = GetCell(i);

                if (cell != null)
                {
                    cell.SetData(data, i);
                }
            }
        }

        public Booth GetData()
        {
            return boothInfo;
        }


        public void FlushRemoteBothInfo(Booth data , uint nTarget = 0)
        {

            // Unlike SetData, this hides all item cells and fills none, so the grid stays empty
            // after a successful refresh.
            boothInfo = data;
            if (boothInfo == null)
            {
                // A null booth is stored, but the panels are left as they were.
                return;
            }


            // ID 0 means no booth: with no target the panel resets to the empty view, otherwise
            // the not-open panel shows the target number as text.
            if (boothInfo.GetID() == 0)
            {
                if(nTarget == 0)
                {
                    Reset();
                }
                else
                {
                    infoPanel.SetActive(false);

                    noInfoPanel.SetActive(false);

                    rtNoOpenPanel.gameObject.SetActive(true);
                    txtNoOperId.text = nTarget.ToString();

                    ClearCells();
                }

                

                return;
            }


            if (!infoPanel.activeInHierarchy)
            {
                infoPanel.SetActive(true);
            }

            if (noInfoPanel.activeInHierarchy)
            {
                noInfoPanel.SetActive(false);
            }

            rtNoOpenPanel.gameObject.SetActive(false);

            BoothIDText = data.GetID().ToString(); 
            boothNameText.text = data.GetName();

            ClearCells();
            // Runs after boothInfo is assigned, because BoothId reads it.
            CheckBoothIdIsFavorite();
        }

        public void Reset()
        {
            // Clearing boothInfo makes BoothId 0, so favorite calls do nothing until new data
            // arrives.
            boothInfo = null;
            ClearCells(); //清除表格所有cell

            if (infoPanel.activeSelf)
            {
                infoPanel.SetActive(false);
            }
            if (!noInfoPanel.activeSelf)
            {
                noInfoPanel.SetActive(true);
            }

            rtNoOpenPanel.gameObject.SetActive(false);
        }

        public void OnShowChangePanel()
        {
            if (onShowChangePanel != null)
            {
                onShowChangePanel();
            }
        }

        public void ShowOwnerPopMenu()
        {
            if(!ownerPopMenuRT.gameObject.activeSelf)
            {
                ownerPopMenuRT.gameObject.SetActive(true);
            }
        }

        public void HideOwnerMenu()
        {
            if (ownerPopMenuRT.gameObject.activeSelf)
            {
                ownerPopMenuRT.gameObject.SetActive(false);
            }
        }

        public void PrivateChatWithOwner()
        {
            // With no booth name there is nobody to chat with, so nothing opens.
            if (String.IsNullOrEmpty(boothNameText.text))
            {
                return;
            }
            CppMsg.CppMsgStrInfo arg = new CppMsg.CppMsgStrInfo();
            // Each entry joins a key and a value with the scene's separator string; the chat
            // target is taken from the booth name text.
            arg.infos.Add("isPrivate" + AppLogic.AppMainScene.KEYVALUE_SPLICT_STR + "yes "+ boothNameText.text);
            arg.infos.Add("IsEnteredFromSocialView" + AppLogic.AppMainScene.KEYVALUE_SPLICT_STR + "no");
            arg.infos.Add("IsEnteredFromMarketBoothDlg" + AppLogic.AppMainScene.KEYVALUE_SPLICT_STR + "yes");
            AppLogic.AppMainScene.ShowDlg(AppLogic.AppMainScene.EnumSubDlg.GameChatDlg , arg, AppLogic.AppMainScene.EnumSubDlg.GameMarketDlg, false);
        }

        public void CheckPlayerInfo()
        {
            Singleton<GameManager>.Instance.heroDataPool.PlayerDummy.m_id = 0;
            Network.StructMsg.MsgName.QueryChaterDetaiInfo(boothNameText.text);
        }

        public void CheckBoothIdIsFavorite()
        {

            if (BoothId == 0)
            {
                SetFavoriteStatus(false);
                return;
            }

            // The icons follow whatever the shared booth data reports for this ID.
            SetFavoriteStatus(Singleton<GameManager>.Get().heroDataPool.boothData.CheckFavorite(BoothId));

        }

        public void SwitchFavoriteStat()
        {
            if (BoothId == 0)
            {
                return;
            }



            // SwitchFavorite returns the new state, which updates the icons before the listener is
            // told.
            bool isFavorite = Singleton<GameManager>.Get().heroDataPool.boothData.SwitchFavorite(BoothId);

            SetFavoriteStatus(isFavorite);

            if (onSwitchFavorite != null)
            {
                onSwitchFavorite();
            }

        }

        public void OnBoothContentScrollViewValueChangeEvent(Vector2 vec)
        {
            

            // Scroll events are ignored while the info panel is hidden.
            if (!infoPanel.activeInHierarchy)
            {
                return;
            }


            // A ScrollRect's normalized y of 0 is the bottom, so the tip appears once the content
            // is scrolled to within 1% of its end.
            if (vec.y < 0.01f)
            {
                ShowSwipeTip();
            }
        }

        public Item FindItem(uint id)
        {
            // Searches every pooled cell, shown or hidden, matching on the item's m_id; the first
            // match wins, and null comes back when no cell holds that ID.
            MarketPlayerSellItemCellView cell = cellList.Find(item => item.GetItemInfo() != null && item.GetItemInfo().m_id == id);
            return cell != null ? cell.GetItemInfo() : null;
        }

        private void ShowSwipeTip()
        {
            if (isSwipeTipShown)
        {
            return;
        }

        isSwipeTipShown = true;

        // show tooltips
        ND.ShowTip(ND.GET_STR(20054));
        }

        private void SetFavoriteStatus(bool bFavorite)
        {
            // The two image-and-text pairs are mutually exclusive: the first pair shows for a
            // non-favorite, the second for a favorite.
            favoriteImage.gameObject.SetActive(!bFavorite);
            favoriteText.gameObject.SetActive(!bFavorite);

            favoriteImage2.gameObject.SetActive(bFavorite);
            favoriteText2.gameObject.SetActive(bFavorite);
        }

        /// <summary>
        /// Pool of item cells; its order matches the grid indexes, and it only grows.
        /// </summary>
        List<MarketPlayerSellItemCellView> cellList = new List<MarketPlayerSellItemCellView>();
    }

}
