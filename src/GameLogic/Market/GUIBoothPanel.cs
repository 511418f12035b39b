/*
 * Lets the player browse market booths one at a time, either by swiping a booth view sideways to
 * reach the previous or next booth or by typing a booth number from 1 to 98. Two pooled result
 * views take turns. One shows the current booth, and the other, stacked beneath it, is preloaded
 * with the neighbour the drag is heading toward; their roles swap once a swipe passes its
 * threshold. Booth data lives in three shared slots (current, next, prev) in the hero data pool,
 * and a query state picks which slot each booth-name reply fills, chaining follow-up queries until
 * all three are known. Item messages are then added to whichever slot's ID matches their owner.
 * Drag callbacks move the view, Update animates it out or back after release, and the drag
 * detector stays locked until that animation ends.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Network.StructMsg;
using ClientDataModel;
using Module.Log;

namespace GameLogic.Market
{
    public class GUIBoothPanel : MonoBehaviour
    {
        /// <summary>
        /// Pool name requested for each booth result view, and also the prefix of their object
        /// names, e.g. "MarketBoothPanel0" and "MarketBoothPanel1".
        /// </summary>
        private const string MarketBoothPanelPoolName = "MarketBoothPanel";

        public LoopHorizontalScrollRect loopHorizontalScrollRectFavorite;
        public GameObject favoritePanel;
        /// <summary>
        /// boothPanel and changePanel are shown one at a time by ShowBoothPanel and
        /// ShowChangePanel.
        /// </summary>
        public GameObject boothPanel;
        public GameObject changePanel;
        public MarchingBytes.EasyObjectPool prefabPool;
        public InputField  boothIdTarget;    
        public RectTransform nodePanel;
        public MyGUI.GUICtrl.DragGestureDetector dragDetector;

        public string BoothIdSearchTarget 
        {
            get { return boothIdTarget.text; }
            // InputField trims assigned text to characterLimit, so the limit is raised to 4 for
            // the assignment and then dropped back to 2 for typing, which covers the valid IDs 1
            // to 98.
            set { boothIdTarget.characterLimit = 4; boothIdTarget.text = value; boothIdTarget.characterLimit = 2;}
        }

        private RectTransform favoritePanelRT;

        /// <summary>
        /// The view on top, showing currentBooth; cacheView lies beneath it and is loaded with a
        /// neighbour during a drag. The two references are swapped when a swipe commits.
        /// </summary>
        private GUIMarketBoothResultPanelCellView currentView;
        private GUIMarketBoothResultPanelCellView cacheView;  
        private RectTransform currentViewRT;
        private RectTransform cacheViewRT;

        /// <summary>
        /// The RectTransform being dragged and then animated. It is captured from currentViewRT on
        /// the first drag callback and kept after the views swap, so after a committed swipe it is
        /// the view that slides off; it is null when nothing is moving.
        /// </summary>
        private RectTransform currMoveingViewRt;

        /// <summary>
        /// Set when a drag ends with a moved view; Update animates only while this is true.
        /// </summary>
        private bool isNeedAnimate = false;
        /// <summary>
        /// Direction of a committed swipe: 1 for right (to the previous booth), -1 for left (to the
        /// next), and 0 for none, in which case Update springs the view back to 0.
        /// </summary>
        int nBoothScrollViewAnimateFactor = 0;
        /// <summary>
        /// Total horizontal drag in pixels since the last reset, used directly as the moving view's
        /// x position.
        /// </summary>
        float fHorizonDragged = 0;
        bool isCurrentPanelDraggable = false;

        /// <summary>
        /// Both pooled views. Index 1 starts as current and is the last sibling, so it is drawn on
        /// top; index 0 starts as the cache.
        /// </summary>
        private GUIMarketBoothResultPanelCellView[] m_BoothResultViews= new GUIMarketBoothResultPanelCellView[2];

        /// <summary>
        /// Which booth slot the next name reply fills: 1 for current, 2 for next, 3 for prev; 0
        /// drops replies.
        /// </summary>
        int m_NQueryState;
        /// <summary>
        /// Booth number asked for by number; 0 means the current slot was requested through a next
        /// or prev query instead.
        /// </summary>
        uint m_unTarget;
        /// <summary>
        /// Fraction of the panel width a drag must pass to commit a swipe, e.g. 40 px on an 800 px
        /// panel. Once committed, the drag is held at no less than 0.1 of the width (80 px) in that
        /// direction.
        /// </summary>
        const float PANEL_DRAG_NEED_RANGE = 0.05f;
        const float PANEL_DRAG_REST_RANGE = 0.1f;

        /// <summary>
        /// Anchor fraction of the height that divides the favourites strip from the booth area
        /// while favourites exist.
        /// </summary>
        public float scrollviewAnchorY = 0.1f;

        /// <summary>
        /// Drag stage: 0 before the first move, 1 while undecided, 2 once a swipe has committed.
        /// </summary>
        int nDragStage=0;
        int nOldDragStage=0;

        /// <summary>
        /// Assigns loaded prefabs to the first two pool entries, when present, before any view is
        /// drawn from the pool. It then wires the drag callbacks and six message listeners, which
        /// OnDestroy removes again.
        /// </summary>
        public void Awake()
        {
            if (prefabPool.poolInfo.Length > 0)
            {
                string sPath = "Prefab/GUI/Market/BoothStandImg.prefab";
                prefabPool.poolInfo[0].prefab = ResManager.LoadAsset<GameObject>(sPath);
            }
            if (prefabPool.poolInfo.Length > 1)
            {
                string sPath = "Prefab/GUI/Market/BoothResultPanel.prefab";
                prefabPool.poolInfo[1].prefab = ResManager.LoadAsset<GameObject>(sPath);
            }

            dragDetector.onDragging = DragChangePageEventCallback;
            dragDetector.onDragBegin = DragBegin;
            dragDetector.onDragFinish = DragChangePageFinishEventCallback;

            MessageHelper.AddListener<Item, int>(MessageName.MarketBoothItemClicked, MarketBoothItemClickHandler);
            MessageHelper.AddListener<uint>(MessageName.MarketBoothChange, MarketBoothChangeHandler);
            MessageHelper.AddListener<CppMsg.CppMsgName>(MessageName.MarketBoothNameUpdate, MarketBoothNameUpdateHandler);
            MessageHelper.AddListener<CppMsg.CppMsgItemInfoEx>(MessageName.MarketBoothItemUpdate, MarketBoothItemUpdateHandler);
            MessageHelper.AddListener(MessageName.MarketBoothRemoveWait, MarketBoothRemoveWaitHandler);
            MessageHelper.AddListener<bool>(MessageName.MarketBoothEudAttrReceived, MarketBoothEudAttrReceivedHandler);
        }

        void OnDestroy()
        {
            MessageHelper.RemoveListener<Item, int>(MessageName.MarketBoothItemClicked, MarketBoothItemClickHandler);
            MessageHelper.RemoveListener<uint>(MessageName.MarketBoothChange, MarketBoothChangeHandler);
            MessageHelper.RemoveListener<CppMsg.CppMsgName>(MessageName.MarketBoothNameUpdate, MarketBoothNameUpdateHandler);
            MessageHelper.RemoveListener<CppMsg.CppMsgItemInfoEx>(MessageName.MarketBoothItemUpdate, MarketBoothItemUpdateHandler);
            MessageHelper.RemoveListener(MessageName.MarketBoothRemoveWait, MarketBoothRemoveWaitHandler);
            MessageHelper.RemoveListener<bool>(MessageName.MarketBoothEudAttrReceived, MarketBoothEudAttrReceivedHandler);
        }

        void Update()
        {     
            // After release, either slide the moved view off screen for a committed swipe or
            // spring it back to 0.
            if (isNeedAnimate && null != currMoveingViewRt)
            {
                if (0 != nBoothScrollViewAnimateFactor){
                    // The target is one panel width plus 100 px in the swipe direction, e.g. 900
                    // on an 800 px panel. The animation ends once |x| passes width + 50 (850), so
                    // it need not reach the target.
                    float fTargetX = MathfEx.Spring(currMoveingViewRt.anchoredPosition.x, (nodePanel.rect.size.x + 100) * nBoothScrollViewAnimateFactor, 0.15f);
                    currMoveingViewRt.anchoredPosition = new Vector2(fTargetX, currMoveingViewRt.anchoredPosition.y);
                    if(Mathf.Abs(fTargetX) > nodePanel.rect.size.x + 50){
                        isNeedAnimate = false;
                        currMoveingViewRt = null;
                        // currentView is now the view swapped in; making it the last sibling draws
                        // it above the one that slid off. That view is then reset to 0 beneath it,
                        // ready to serve as the next cache.
                        currentView.gameObject.transform.SetAsLastSibling();
                        if (cacheViewRT)
                        {
                            cacheViewRT.anchoredPosition = Vector2.zero;
                        }
                        dragDetector.canOperate = true;
                        ResetDragControlFlags();
                    }
                } else{
                    float fTargetX = MathfEx.Spring(currMoveingViewRt.anchoredPosition.x, 0, 0.15f);
                    // Within half a pixel of 0, the view is snapped to exactly 0 and dragging is
                    // unlocked.
                    if(Mathf.Abs(fTargetX) < 0.5){
                        currMoveingViewRt.anchoredPosition = new Vector2(0.0f, currMoveingViewRt.anchoredPosition.y);
                        isNeedAnimate = false;
                        currMoveingViewRt = null;
                        dragDetector.canOperate = true;
                        ResetDragControlFlags();
                    } else {
                        currMoveingViewRt.anchoredPosition = new Vector2(fTargetX, currMoveingViewRt.anchoredPosition.y);
                    }
                }
            } 
            // If the detector is locked while nothing is animating, for example after a release
            // with no drag movement, operation is restored on the next frame.
            if (!dragDetector.canOperate && (null == currMoveingViewRt || !isNeedAnimate))
            {
                dragDetector.canOperate = true;
            }
        }

        /// <summary>
        /// Resets the booth slots, creates both views, loads favourites and then fills the current
        /// slot. With unTarget 0 it asks for the next booth, whose reply lands in currentBooth
        /// because the state is 1 and m_unTarget is 0. Otherwise it queries that number, which does
        /// nothing outside 1 to 98.
        /// </summary>
        public void Init(uint unTarget = 0)
        {
            ShowBoothPanel();

            Singleton<GameManager>.Get().heroDataPool.boothData.currentBooth.Clear();
            Singleton<GameManager>.Get().heroDataPool.boothData.nextBooth.Clear();
            Singleton<GameManager>.Get().heroDataPool.boothData.prevBooth.Clear();

            InitBoothScrollPanel();

            currentView = m_BoothResultViews[1];
            currentView.onShowChangePanel = new GUIMarketBoothResultPanelCellView.OnShowChangePanelDele(ShowChangePanel);
            currentViewRT = m_BoothResultViews[1].gameObject.transform as RectTransform;

            cacheView = m_BoothResultViews[0];
            cacheView.onShowChangePanel = new GUIMarketBoothResultPanelCellView.OnShowChangePanelDele(ShowChangePanel);
            cacheViewRT = m_BoothResultViews[0].gameObject.transform as RectTransform;

            Singleton<GameManager>.Get().heroDataPool.boothData.LoadFavoriteListData();
            FlushFavoritePanel();

            dragDetector.canOperate = true;

            m_NQueryState = 1;
            m_unTarget = 0;        
            if (0 == unTarget)
            {
                NextBooth();
            }
            else
            {
                ChangeBooth(unTarget);
            }
        }

        /// <summary>
        /// Returns both views to the pool and clears the three shared booth slots.
        /// </summary>
        public void Reset()
        {
            if (currentView != null)
            {
                prefabPool.ReturnObjectToPool(currentView.gameObject);
            }
            if (cacheView != null)
            {
                prefabPool.ReturnObjectToPool(cacheView.gameObject);
            }
            currentViewRT = null;
            cacheViewRT = null;

            Singleton<GameManager>.Get().heroDataPool.boothData.currentBooth.Clear();
            Singleton<GameManager>.Get().heroDataPool.boothData.nextBooth.Clear();
            Singleton<GameManager>.Get().heroDataPool.boothData.prevBooth.Clear();
        }

        /// <summary>
        /// Draws both views from the pool, parents each under nodePanel stretched to fill it, and
        /// hooks favourite toggles to FlushFavoritePanel. It stops at the first draw that yields
        /// nothing.
        /// </summary>
        private void InitBoothScrollPanel()
        {
            for (int i = 0; i < m_BoothResultViews.Length; ++i)
            {
                GameObject boothBlock = prefabPool.GetObjectFromPool(MarketBoothPanelPoolName);
                if (null == boothBlock)
                {
                    return;
                }
                boothBlock.transform.SetParent(nodePanel);
                boothBlock.name = MarketBoothPanelPoolName + i;
                boothBlock.transform.localScale = Vector3.one;
                RectTransform blockRect = boothBlock.GetComponent<RectTransform>();
                blockRect.anchoredPosition = Vector2.zero;
                blockRect.sizeDelta = Vector2.zero;
                
                GUIMarketBoothResultPanelCellView boothResultView = boothBlock.GetComponent<GUIMarketBoothResultPanelCellView>();
                boothResultView.onSwitchFavorite = FlushFavoritePanel;
                boothResultView.Reset();
                m_BoothResultViews[i] = boothResultView;
            }

            // Runs as a second pass after all views are parented; each view is moved to last in
            // turn, so index 1 ends up drawn on top.
            for (int i = 0; i < m_BoothResultViews.Length; ++i)
            {
                m_BoothResultViews[i].gameObject.transform.SetAsLastSibling();
            }
        }

        /// <summary>
        /// With no favourites, hides the strip and gives the booth area the full height. Otherwise
        /// it shows the strip and rebuilds the looping list to the favourite count. It also runs
        /// whenever a view toggles a favourite.
        /// </summary>
        private void FlushFavoritePanel()
        {
            if (0 == Singleton<GameManager>.Get().heroDataPool.boothData.GetFavoriteAmount())
            {
                favoritePanel.SetActive(false);
                AdjustAnchorsForFavoritePanelShow(false);
            }
            else
            {
                favoritePanel.SetActive(true);
                AdjustAnchorsForFavoritePanelShow(true);
                loopHorizontalScrollRectFavorite.totalCount = Singleton<GameManager>.Get().heroDataPool.boothData.GetFavoriteAmount();
                loopHorizontalScrollRectFavorite.RefillCells();
            }  
        }

        private void AdjustAnchorsForFavoritePanelShow(bool bShow)
        {
            if (null == favoritePanelRT)
            {
                favoritePanelRT = favoritePanel.GetComponent<RectTransform>();
            }    
            // When shown, the booth area's bottom anchor and the favourites' top anchor both sit
            // at scrollviewAnchorY (0.1 by default). When hidden, the booth area starts at 0 and
            // the favourites' max anchor goes to 1. Zero offsets and size then make each panel
            // fill its anchors.
            nodePanel.anchorMin = bShow ? new Vector2(0, scrollviewAnchorY) : Vector2.zero;
            favoritePanelRT.anchorMax = bShow ? new Vector2(favoritePanelRT.anchorMax.x, scrollviewAnchorY) : Vector2.one;
            nodePanel.anchoredPosition = Vector2.zero;
            nodePanel.sizeDelta = Vector2.zero;
            favoritePanelRT.anchoredPosition = new Vector2(favoritePanelRT.anchoredPosition.x, 0.0f);
            favoritePanelRT.sizeDelta = Vector2.zero;
        }

        /// <summary>
        /// Redraws only the current view; the next and prev slots are shown only when a drag loads
        /// them into the cache view.
        /// </summary>
        private void FlushItems()
        {
            if (currentView != null)
            {
                currentView.SetData(Singleton<GameManager>.Get().heroDataPool.boothData.currentBooth);
            }
        }

        public void ShowBoothPanel()
        {
            if (boothPanel.activeSelf == false)
            {
                boothPanel.SetActive(true);
            }
            if (changePanel.activeSelf == true)
            {
                changePanel.SetActive(false);
            }
        }

        /// <summary>
        /// Swaps to the booth-number entry panel and focuses the input with a 2-character typing
        /// limit; views call it through onShowChangePanel.
        /// </summary>
        public void ShowChangePanel()
        {
            if (boothPanel.activeSelf == true)
            {
                boothPanel.SetActive(false);
            }
            if (changePanel.activeSelf == false)
            {
                changePanel.SetActive(true);
            }

            boothIdTarget.Select();
            boothIdTarget.ActivateInputField();
            boothIdTarget.characterLimit = 2;
        }

        /// <summary>
        /// Handles a typed booth number. Text that fails to parse yields 0, and any number outside
        /// 1 to 98 shows a tip formatted with that range instead of sending a query.
        /// </summary>
        public void ChangeBooth()
        {
            uint unTarget = 0;
            uint.TryParse(BoothIdSearchTarget, out unTarget);
            if (unTarget <= 0 || unTarget > 98)
            {
                ND.ShowTip(string.Format(ND.GET_STR(ND.STRING_ID.CStr_20055), 1, 98));
                return;
            }
            SendRequestRemoteBooth(unTarget);
            ShowBoothPanel();
        }

        /// <summary>
        /// Silently ignores numbers outside 1 to 98.
        /// </summary>
        private void ChangeBooth(uint unTarget)
        {
            if (unTarget <= 0 || unTarget > 98)
            {
                return;
            }
            SendRequestRemoteBooth(unTarget);
        }

        /// <summary>
        /// Starts a fresh chain aimed at one booth number: state 1 with this target, with both
        /// neighbours cleared so the name handler asks for them afterwards. The number is echoed
        /// into the input field, and the second query argument is true when the number is already
        /// the current booth's ID.
        /// </summary>
        private void SendRequestRemoteBooth(uint unTarget)
        {
            LogModule.LogDebug("QueryTarget:{0}", unTarget);
            m_NQueryState = 1;
            m_unTarget = unTarget;
            Singleton<GameManager>.Instance.heroDataPool.boothData.prevBooth.Clear();
            Singleton<GameManager>.Instance.heroDataPool.boothData.nextBooth.Clear();
            BoothIdSearchTarget = unTarget.ToString();
            MsgItem.QueryRemoteBoothByNum(unTarget, unTarget == Singleton<GameManager>.Get().heroDataPool.boothData.currentBooth.GetID());
        }

        /// <summary>
        /// Only sends the query; where the reply goes depends on m_NQueryState when it arrives.
        /// </summary>
        public void PrevBooth()
        {
            MsgItem.QueryRemotePreBooth();
        }

        public void NextBooth()
        {
            MsgItem.QueryRemoteNextBooth();
        }

        public void ClearAllFavorites()
        {
            ND.ShowOkCancel(ND.GET_STR(ND.STRING_ID.CStr_20052), ClearAllFavoritesCallback);
        }

        /// <summary>
        /// Called when the release animation ends, so the next drag starts from x 0 with no
        /// direction.
        /// </summary>
        private void ResetDragControlFlags()
        {
            nBoothScrollViewAnimateFactor = 0;
            isCurrentPanelDraggable = false;
            fHorizonDragged = 0;
        }

        /// <summary>
        /// Acts only on Ok; after clearing, it refreshes the favourites strip and the current
        /// view's favourite mark.
        /// </summary>
        private void ClearAllFavoritesCallback(MyGUI.CommonDlg.GuiCommonDlg.EnumCommonDlgResult enumresult)
        {
            if(enumresult==MyGUI.CommonDlg.GuiCommonDlg.EnumCommonDlgResult.Ok)
            {
            	Singleton<GameManager>.Get().heroDataPool.boothData.ClearAllFavorites();
            	FlushFavoritePanel();
            	currentView.CheckBoothIdIsFavorite();
        	}
        }

        private void MarketBoothNameUpdateHandler(CppMsg.CppMsgName msg)
        {
            Booth booth = null;
            // While a specific number is pending in state 1, only replies for that number or for
            // ID 0 are taken as the current booth; all others are dropped.
            if (m_NQueryState == 1 && m_unTarget != 0)
            {
                if (msg.dwData == 0 || msg.dwData == m_unTarget)
                {
                    booth = Singleton<GameManager>.Get().heroDataPool.boothData.currentBooth;
                }
                else
                {
                    return;
                }
            }
            if (null == booth)
            {
                // Otherwise the state picks the slot; state 0 or any other value leaves booth null
                // and drops the reply.
                switch (m_NQueryState)
                {
                    case 1:
                        booth = Singleton<GameManager>.Get().heroDataPool.boothData.currentBooth;
                        break;
                    case 2:
                        booth = Singleton<GameManager>.Get().heroDataPool.boothData.nextBooth;
                        break;
                    case 3:
                        booth = Singleton<GameManager>.Get().heroDataPool.boothData.prevBooth;
                        break;
                }
            }
            if (null == booth)
            {
                return;
            }
            // Clearing first drops the slot's old items. Items arrive separately and are matched
            // to slots by this ID, so an item for a booth is kept only if its name reply came
            // first.
            booth.Clear();
            booth.SetID(msg.dwData);
            string strName = "";
            if (msg.szBufs.Count > 0)
            {
                strName = Network.StringEncodingConvert.GetUniStr(msg.szBufs.Count > 0 ? msg.szBufs[0] : null);
            }
            booth.SetName(strName);
            LogModule.LogDebug("Return BoothId:{0}, state:{1}", msg.dwData, m_NQueryState);

            // Only the current slot is drawn at once; the neighbours wait until a drag loads them.
            if (m_NQueryState == 1)
            {
                currentView.FlushRemoteBothInfo(Singleton<GameManager>.Get().heroDataPool.boothData.currentBooth, m_unTarget);
            }
            
            // Trace after Init(0): the state 1 reply fills current; next has ID 0, so NextBooth is
            // sent and the state becomes 2. That reply fills next; prev has ID 0, so PrevBooth is
            // sent and the state becomes 3. That reply fills prev and the state becomes 0. If a
            // needed slot already has an ID, the state is left unchanged.
            if(m_NQueryState == 1)
            {
                if(Singleton<GameManager>.Instance.heroDataPool.boothData.nextBooth.GetID() == 0)
                {
                    NextBooth();
                    m_NQueryState++;
                }
                else if(Singleton<GameManager>.Instance.heroDataPool.boothData.prevBooth.GetID() == 0)
                {
                    PrevBooth();
                    m_NQueryState+=2;
                }
            }
            else if(m_NQueryState == 2)
            {
                if(Singleton<GameManager>.Instance.heroDataPool.boothData.prevBooth.GetID() == 0)
                {
                    PrevBooth();
                    m_NQueryState++;
                }
            }
            else
            {
                m_NQueryState = 0;
            }
            return;
        }

        /// <summary>
        /// Builds an Item from a booth item message and adds it to every booth slot whose ID equals
        /// the owner. Items for an owner that no slot holds are discarded, and the message is
        /// dropped if Create fails.
        /// </summary>
        private void MarketBoothItemUpdateHandler(CppMsg.CppMsgItemInfoEx msg)
        {
            Item item = new Item();
            if (!item.Create(msg.id, msg.dwType))
            {
                return;
            }
            item.Amount = msg.usAmount;
            item.AmountLimit = msg.usAmountLimit;
            item.SetStatus(msg.ucStatus);

            item.SetGem1(msg.ucGem1);
            item.SetGem2(msg.ucGem2);

            item.SetGem3Info(msg.ucGem3, msg.dwProgress);
            item.SetExtraAdditionInfo ((uint)msg.nExtraAddi);

            item.SetMagic1(msg.ucMagic1);
            item.SetMagic2(msg.ucMagic2);
            item.SetMagic3(msg.ucMagic3);

            item.SetItemEudmonAttack1(msg.ucEudemonAttack1);
            item.SetItemEudmonAttack2(msg.ucEudemonAttack2);
            item.SetItemEudmonAttack3(msg.ucEudemonAttack3);
            item.SetItemEudmonAttack4(msg.ucEudemonAttack4);

            // With action 5, the price is stored as the E-price; otherwise it is stored as the
            // sell price. The other price is zeroed.
            if (msg.ucAction == 5)
            {
                item.SetBoothEPrice(msg.dwPrice);
                item.SetBoothSellPrice(0);
            }
            else
            {
                item.SetBoothSellPrice(msg.dwPrice);
                item.SetBoothEPrice(0);
            }

            item.SetGemAtkType(msg.dwGemAtkType);
            item.SetWarGhostExp(msg.dwWarGhostExp);

            // nData fills either the trump's current addition experience or the monster growth,
            // and is also kept raw in Data.
            if (item.IsTrump())
            {
                item.SetTrumpAdditionCurExp((uint)msg.nData);
            }
            else
            {
                item.SetMonsterGrow((uint)msg.nData);
            }
            item.Data = (uint)msg.nData;
            item.SetOwnMonopolyType(msg.dwFlag);

            item.InitDeadLineInfo((int)msg.unActiveTime);

            string stringExtra = "";
            if (msg.szBuf.Count > 0)
            {
                stringExtra = Network.StringEncodingConvert.GetUniStr(msg.szBuf[0]);
            }
            // The extra string sets a pet's name or an equipment's forge name, depending on
            // package type; an empty string changes neither.
            if (item.GetPackageType() == ItemContainer.Type.PACKAGE_PET && stringExtra != "")
            {
                item.MonsterName = stringExtra;
            }
            if (item.GetPackageType() == ItemContainer.Type.PACKAGE_EQUIP && stringExtra != "")
            {
                item.m_strForgeName = stringExtra;
            }

            if (Singleton<GameManager>.Get().heroDataPool.boothData.currentBooth.GetID() == msg.idOwner)
            {
                Singleton<GameManager>.Get().heroDataPool.boothData.currentBooth.AddItem(item);
                // Only an update to the current slot triggers a redraw.
                FlushItems();
            }
            if (Singleton<GameManager>.Get().heroDataPool.boothData.nextBooth.GetID() == msg.idOwner)
            {
                Singleton<GameManager>.Get().heroDataPool.boothData.nextBooth.AddItem(item);
            }
            if (Singleton<GameManager>.Get().heroDataPool.boothData.prevBooth.GetID() == msg.idOwner)
            {
                Singleton<GameManager>.Get().heroDataPool.boothData.prevBooth.AddItem(item);
            }
        }

        private void MarketBoothRemoveWaitHandler()
        {
            // The booth shown has closed: the next one's reply fills the current slot, as at the start.
            m_NQueryState = 1;
            m_unTarget = 0;
            // With next at ID 0, the name handler asks for a new next booth once the reply for the
            // current slot arrives.
            Singleton<GameManager>.Instance.heroDataPool.boothData.nextBooth.Clear();
            NextBooth();
        }

        private void SetStage(int nStage)
        {
            nOldDragStage = nDragStage;
            nDragStage = nStage;
        }

        /// <summary>
        /// Clears the stage and direction at each drag start. fHorizonDragged is reset only by
        /// ResetDragControlFlags, which runs when the previous animation ends.
        /// </summary>
        private void DragBegin()
        {
            nDragStage = 0;
            nOldDragStage = 0;
            isCurrentPanelDraggable = false;
            nBoothScrollViewAnimateFactor = 0;
        }

        /// <summary>
        /// On each drag frame, accumulates horizontal movement and preloads the cache view with the
        /// neighbour in the drag direction. It commits a swipe once the threshold is passed, then
        /// places the moving view at the accumulated x.
        /// </summary>
        private void DragChangePageEventCallback(Vector2 deltaVector)
        {        
            fHorizonDragged += deltaVector.x;
            // Captured once per gesture, so the view that started the drag keeps moving even after
            // the references swap.
            if (null == currMoveingViewRt)
            {
                currMoveingViewRt = currentViewRT;
            }
            switch (nDragStage)
            {
                case 0:
                    // The first callback only arms dragging; its delta is still applied at the
                    // end.
                    isCurrentPanelDraggable = true;
                    SetStage(1);
                    break;
                case 1:
                    // Positive x (dragging right) reveals prev, and negative x reveals next.
                    // Reloading is skipped when the cache view already holds that same Booth
                    // object.
                    if (fHorizonDragged > 0)
                    {
                        if (null != cacheView && cacheView.GetData() != Singleton<GameManager>.Instance.heroDataPool.boothData.prevBooth)
                        {
                            cacheView.FlushRemoteBothInfo(Singleton<GameManager>.Get().heroDataPool.boothData.prevBooth, 0);
                            cacheView.SetData(Singleton<GameManager>.Instance.heroDataPool.boothData.prevBooth);
                        }
                    }
                    else if (null != cacheView && cacheView.GetData() != Singleton<GameManager>.Instance.heroDataPool.boothData.nextBooth)
                    {
                        cacheView.FlushRemoteBothInfo(Singleton<GameManager>.Instance.heroDataPool.boothData.nextBooth, 0);
                        cacheView.SetData(Singleton<GameManager>.Instance.heroDataPool.boothData.nextBooth);
                    }
                    bool isSwitchBooth = false;
                    if (fHorizonDragged > nodePanel.rect.size.x * PANEL_DRAG_NEED_RANGE)
                    {
                        nBoothScrollViewAnimateFactor = 1;
                        isSwitchBooth = true;
                    }
                    else if (fHorizonDragged < -nodePanel.rect.size.x * PANEL_DRAG_NEED_RANGE)
                    {
                        nBoothScrollViewAnimateFactor = -1;
                        isSwitchBooth = true;
                    }
                    // On commit, swaps the view roles so the preloaded cache becomes current, then
                    // rotates the three booth slots to match.
                    if (isSwitchBooth)
                    {
                        SetStage(2);

                        GUIMarketBoothResultPanelCellView temp = null;
                        temp = currentView;
                        currentView = cacheView;
                        cacheView = temp;

                        currentViewRT = currentView.transform as RectTransform;
                        cacheViewRT = cacheView.transform as RectTransform;
                
                        temp = null;

                        // Right swipe: prev becomes current, the old current becomes next, and the
                        // old next object is reused as an empty prev. A reply received in state 1
                        // with target 0 goes to currentBooth, the slot just rotated in; the chain
                        // then finds next set and prev at ID 0, and asks for prev.
                        if(nBoothScrollViewAnimateFactor == 1)
                        {
                            m_NQueryState = 1;
                            m_unTarget = 0;
                            PrevBooth();
                            Booth oldNextBooth = Singleton<GameManager>.Instance.heroDataPool.boothData.nextBooth;
                            Singleton<GameManager>.Instance.heroDataPool.boothData.nextBooth = Singleton<GameManager>.Instance.heroDataPool.boothData.currentBooth;
                            Singleton<GameManager>.Instance.heroDataPool.boothData.currentBooth = Singleton<GameManager>.Instance.heroDataPool.boothData.prevBooth;
                            Singleton<GameManager>.Instance.heroDataPool.boothData.prevBooth = oldNextBooth;
                            Singleton<GameManager>.Instance.heroDataPool.boothData.prevBooth.Clear();
                        }
                        else if(nBoothScrollViewAnimateFactor == -1)
                        {
                            m_NQueryState = 1;
                            m_unTarget = 0;
                            NextBooth();
                            Booth oldPrevBooth = Singleton<GameManager>.Instance.heroDataPool.boothData.prevBooth;
                            Singleton<GameManager>.Instance.heroDataPool.boothData.prevBooth = Singleton<GameManager>.Instance.heroDataPool.boothData.currentBooth;
                            Singleton<GameManager>.Instance.heroDataPool.boothData.currentBooth = Singleton<GameManager>.Instance.heroDataPool.boothData.nextBooth;
                            Singleton<GameManager>.Instance.heroDataPool.boothData.nextBooth = oldPrevBooth;
                            Singleton<GameManager>.Instance.heroDataPool.boothData.nextBooth.Clear();
                        }
                    }
                    break;
                case 2:
                    // Once committed, the drag cannot fall back under 10% of the width in the
                    // swipe direction. For example, after a right swipe on an 800 px panel it is
                    // held at 80 px or more, and release always slides the view off.
                    if (1 == nBoothScrollViewAnimateFactor)
                    {
                        if (fHorizonDragged < nodePanel.rect.size.x * PANEL_DRAG_REST_RANGE)
                        {
                            fHorizonDragged = nodePanel.rect.size.x * PANEL_DRAG_REST_RANGE;
                        }
                    }
                    else if (-1 == nBoothScrollViewAnimateFactor)
                    {
                        if (fHorizonDragged > -nodePanel.rect.size.x * PANEL_DRAG_REST_RANGE)
                        {
                            fHorizonDragged = -nodePanel.rect.size.x * PANEL_DRAG_REST_RANGE;
                        }
                    }
                    break;
            }        
            if (isCurrentPanelDraggable && null != currMoveingViewRt)
            {
                currMoveingViewRt.anchoredPosition = new Vector2(fHorizonDragged, currMoveingViewRt.anchoredPosition.y);
            }
        }

        private void DragChangePageFinishEventCallback()
        {
            // Dragging stays locked until Update finishes the release animation; a tap moved no
            // view, so there is nothing to animate.
            dragDetector.canOperate = false;
            isNeedAnimate = null != currMoveingViewRt;
        }

        #region Sub Panel Messages Handler

        /// <summary>
        /// Operation 1 opens the item's tip and 2 shows a message box; any other value is ignored.
        /// </summary>
        private void MarketBoothItemClickHandler(Item item, int nOperation)
        {
            switch (nOperation)
            {
                case 1:
                    ND.OpenTip(item);
                    break;
                case 2:
                    ND.ShowOk(ND.GET_STR(ND.STRING_ID.CStr_20053));
                    break;
            }
        }

        /// <summary>
        /// Jumps to a booth named by another panel; unlike ChangeBooth, no 1 to 98 check is made
        /// here.
        /// </summary>
        private void MarketBoothChangeHandler(uint usid)
        {
            SendRequestRemoteBooth(usid);
        }

        private void MarketBoothEudAttrReceivedHandler(bool bIsCurr)
        {
            // Redraws only when the attributes belong to the current booth.
            if (bIsCurr)
            {
                FlushItems();
            }
        }

        #endregion
    }
}
