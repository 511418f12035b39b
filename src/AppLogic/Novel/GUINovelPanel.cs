/*
 * Fills a vertical EnhancedScroller with rows of novel tiles. Initalize loads and sorts the cached
 * title list and builds the rows. If the device is online and no request is in flight, it also
 * asks the server for fresh titles, showing a wait lock when nothing is cached. When
 * NovelTitleReceived arrives, the list is sorted and the rows are rebuilt. The scroller calls back
 * through IEnhancedScrollerDelegate for row count, height and cell views, and the visibility
 * callback binds or resets each row. A tile click opens the reader dialog unless that novel is
 * downloading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using AppLogic;
using AppLogic.MainScene.Novel;


namespace AppLogic.Novel
{
    public class GUINovelPanel : MonoBehaviour, IEnhancedScrollerDelegate
    {
        public EnhancedScroller scroller;
        public MyGUI.GUICtrl.CtrlWaitLock waitLock;

        /// <summary>
        /// Component on the row prefab, loaded on the first GetCellView call and passed to the
        /// scroller for recycling.
        /// </summary>
        GUINovelItemsLineCellView cellLinePrefab;

        /// <summary>
        /// Titles split into rows of two or three, indexed by the scroller's dataIndex.
        /// </summary>
        List<List<NovelTitle>> novelTitleInfoLineGroup;

        /// <summary>
        /// True when there are more than eight titles: three tiles per 360-high row instead of two
        /// tiles per 480-high row.
        /// </summary>
        bool bSmallerCellView;

        /// <summary>
        /// Set when a title request is posted and cleared by NovelTitleReceiveHandler, so repeated
        /// Initalize calls post only one request at a time.
        /// </summary>
        bool bIsRequestTitles = false;

        public void Test()
        {

        }

        void Awake()
        {
            MessageHelper.AddListener<bool>(MessageName.NovelTitleReceived, NovelTitleReceiveHandler);
            MessageHelper.AddListener<Texture2D>(MessageName.NovelCoverImageReceived, CoverImageReceiveHandler);
        }

        void OnDestroy()
        {
            MessageHelper.RemoveListener<bool>(MessageName.NovelTitleReceived, NovelTitleReceiveHandler);
            MessageHelper.RemoveListener<Texture2D>(MessageName.NovelCoverImageReceived, CoverImageReceiveHandler);
        }

        // Use this for initialization
        public void Initalize()
        {
            // close wait lock
            if (null != waitLock)
            {
                waitLock.Close(false);
            }

            NovelData novelData = AppManager.Get().novelData;

            // load local datas
            novelData.LoadLocalTitleXmlData();

            // sort
            novelData.SortNovelTitle();

            // set UI data
            SetData();

            // request latest cate info
            if (!bIsRequestTitles && Application.internetReachability != NetworkReachability.NotReachable)
            {
                bIsRequestTitles = true;
                // show wait lock while first time
                if (null == AppManager.Get().novelData.novelTitles || AppManager.Get().novelData.novelTitles.Count == 0)
                {
                    if (null != waitLock)
                    {
                        // The wait lock appears only when no titles are cached; with cached titles
                        // the list stays in view while the request runs.
                        waitLock.ShowMsg(ND.GET_STR(10297u), "", null, 20f, 1f);
                    }
                }

                PostTitlesRequest();
            }
        }

        private void PostTitlesRequest()
        {
            AppLogic.MainScene.Novel.NovelRequestManager.GetInstance().PostTitlesRequest();
        }

        public void SetData()
        {
            if (null != AppManager.Get().novelData && null != AppManager.Get().novelData.novelTitles)
            {
                // Ten titles give three per row and rows of 3, 3, 3 and 1. Five titles give two
                // per row and rows of 2, 2 and 1.
                bSmallerCellView = AppManager.Get().novelData.novelTitles.Count > 8;
                int nCellPerLine = bSmallerCellView ? 3 : 2;

                NovelData userNovelData = AppManager.Get().novelData;
                if (userNovelData.novelTitles.Count > 0)
                {
                    if (null == novelTitleInfoLineGroup)
                    {
                        novelTitleInfoLineGroup = new List<List<NovelTitle>>();
                    }
                    else
                    {
                        novelTitleInfoLineGroup.Clear();
                    }

                    List<NovelTitle> newLine = null;
                    for (int i = 0 ; i < userNovelData.novelTitles.Count; i++)
                    {
                        // A new row starts at every multiple of the per-row count, so only the
                        // last row can be short; the row view pads it with empty tiles.
                        if (i % nCellPerLine == 0)
                        {
                            newLine = new List<NovelTitle>();
                            novelTitleInfoLineGroup.Add(newLine);
                        }

                        if (null != newLine)
                        {
                            newLine.Add(userNovelData.novelTitles[i]);
                        }
                    }
                }
            }

            // The delegate and the visibility callback are set before ReloadData, which calls back
            // into GetNumberOfCells and GetCellView.
            scroller.cellViewVisibilityChanged = CellViewVisibilityChanged;
            scroller.Delegate = this;

            // Exceptions from the reload are logged rather than rethrown.
            try
            {
                scroller.ReloadData();  
                scroller.ScrollRect.verticalNormalizedPosition += 0.001f;
            }
            catch (Exception ex)
            {
                LogModule.Error("Novel Panel exception : " + ex, new object[]{});
            }
        }

        private void CellViewVisibilityChanged(EnhancedScrollerCellView cellview)
        {
            GUINovelItemsLineCellView cellLine = cellview as GUINovelItemsLineCellView;
            if (null == cellLine)
            {
                return;
            }

            // The scroller sets active. An active row is filled from the group at its dataIndex,
            // and an inactive row gets ResetUI.
            if (cellLine.active)
            {
                cellLine.SetData(novelTitleInfoLineGroup[cellview.dataIndex], bSmallerCellView);
            }
            else
            {
                cellLine.ResetUI();
            }
        }

        /// <summary>
        /// Zero until SetData has built rows from a non-empty title list.
        /// </summary>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return novelTitleInfoLineGroup == null ? 0 : novelTitleInfoLineGroup.Count;
        }

        /// <summary>
        /// Every row has the same height, chosen by the current row layout.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {            
            return bSmallerCellView ? 360 : 480;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            if (null == cellLinePrefab)
            {
                GameObject prefab = ResManager.LoadAsset<GameObject>("Prefab/GUI/Novel/NovelItemsLine.prefab");
                cellLinePrefab = prefab.GetComponent<GUINovelItemsLineCellView>();
            }

            // The scroller may hand back a recycled row, so the click handler is assigned every
            // time.
            GUINovelItemsLineCellView cellView = scroller.GetCellView(cellLinePrefab) as GUINovelItemsLineCellView;
			cellView.onItemClicked = OnClickHandler;

            return cellView;
        }

        private void OnClickHandler(AppLogic.MainScene.Novel.NovelTitle itemInfo)
        {
            // A novel that is still downloading cannot be opened; a message is shown instead.
            if (NovelDownLoadMgr.GetInstance().IsDowning(itemInfo.uNID, itemInfo.usType))
            {
                ND.ShowOk(ND.GET_STR(10323u));
                return;
            }

            try
            {
                // 记录当前的亮度值，以备阅读界面关闭时还原
                MyGUI.GUICtrl.UnityBrightnessController.GetInstance().StoreNativeBrightness();
            }
            catch (Exception ex)
            {
                // A failure to store the brightness is logged only at debug level and does not
                // stop the reader from opening.
                LogModule.LogDebug("StoreNativeBrightness " + ex.ToString());
            }

			CppMsg.CppMsgStrInfo info = new CppMsg.CppMsgStrInfo();
			// The reader receives the novel as one "id,type" string; for example, uNID 12 and
			// usType 1 become "12,1".
			info.infos.Add(string.Format("{0},{1}", itemInfo.uNID, itemInfo.usType));
			AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.NovelReaderDlg, info, AppMainScene.EnumSubDlg.InfoDlg, false);
        }

        private void NovelTitleReceiveHandler(bool bSuccess)
        {
            // Cleared whether or not the request succeeded, so the next Initalize may try again.
            // On failure, the rows already shown stay as they are.
            bIsRequestTitles = false;

            // close wait lock
            if (null != waitLock)
            {
                waitLock.Close(false);
            }

            // update UI
            if (bSuccess)
            {
                Singleton<AppManager>.Instance.novelData.SortNovelTitle();
                SetData();
            }
        }

        private void CoverImageReceiveHandler(Texture2D tex)
        {
        }
    }
}
