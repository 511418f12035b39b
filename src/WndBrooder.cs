/*
 * Runs a hatching window with two grids of six slots each: a brood package for eggs being hatched
 * and an ordinary egg package, plus a detail panel and buttons to move items in and out. Awake
 * loads the slot prefab and builds both grids. Flush, called directly or from FlushNetwork,
 * resizes cells and repaints both grids from the hero's item containers. It then selects the first
 * brood item, or else the first egg, and refreshes the panel and buttons. Slot clicks come back
 * through ChildCallBack, which sets the shared pair m_Item and m_PackageState that the panel,
 * timer and buttons all read. The check-in and check-out methods only send network requests, and
 * the grids change on a later Flush.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MyGUI.CommonDlg;

public class WndBrooder : GUIBaseWindow
{
    /// <summary>
    /// Records which grid the current selection came from; it decides the label, the time text, the
    /// preview glow and which button is shown.
    /// </summary>
    public enum PACKAGE_STATE
    {
        PACKAGE_BROOD,
        PACKAGE_EGG
    }

    /// <summary>
    /// Slot count of each grid; a grid is painted only when both its slot list and its container
    /// have exactly this size.
    /// </summary>
    private const int PackageMaxSize = 6;
    public GridLayoutGroup m_BroodGroup;
    public GridLayoutGroup m_EggGroup;

    public GameObject m_BroodScrollView;
    public GameObject m_EggScrollView;

    public Text m_TextName;
    public Text m_TextLable;
    public Text m_TextTime;

    public WndEggGrid m_EggGridSelect;
    public Button m_BtnCheckIn;
    public Button m_BtnCheckOut;

    public Text m_TextBroodSize;        //孵蛋背包大小
    public Text m_TextEggSize;          //蛋背包大小

    /// <summary>
    /// Slots in display order, so slot i shows item index i of the matching container.
    /// </summary>
    private readonly List<WndEggGrid> broodList = new List<WndEggGrid>();
    private readonly List<WndEggGrid> eggList = new List<WndEggGrid>();
    /// <summary>
    /// Selected item, or null when nothing is selected; FlushPackage and ChildCallBack set it, and
    /// the detail panel, timer and buttons read it.
    /// </summary>
    public Item m_Item;
    /// <summary>
    /// Seconds gathered since the last once-per-second refresh in Update.
    /// </summary>
    private float lastTime;

    private PACKAGE_STATE m_PackageState = PACKAGE_STATE.PACKAGE_BROOD;
    private GameObject petItemGridPre = null;
    /// <summary>
    /// The prefab must be loaded before LoadGrid, because LoadGrid instantiates it.
    /// </summary>
    void Awake()
    {
        petItemGridPre = ResManager.LoadAsset<GameObject>("Prefab/GUI/MonsterBackpackAndRepository/WndEggGrid.prefab");
        LoadGrid();
    }

    /// <summary>
    /// Each list is filled only while empty, so the later calls from FlushPackage add no extra
    /// slots. Passing false to SetParent keeps the prefab's local layout under the grid.
    /// </summary>
    private void LoadGrid()
    {
        if (broodList.Count <= 0)
        {
            for (int i = 0; i < PackageMaxSize; i++)
            {
                WndEggGrid itemGrid = Instantiate(petItemGridPre).GetComponent<WndEggGrid>();
                itemGrid.transform.SetParent(m_BroodGroup.transform, false);
                broodList.Add(itemGrid);
            }
        }

        if (eggList.Count <= 0)
        {
            for (int i = 0; i < PackageMaxSize; i++)
            {
                WndEggGrid itemGrid = Instantiate(petItemGridPre).GetComponent<WndEggGrid>();
                itemGrid.transform.SetParent(m_EggGroup.transform, false);
                eggList.Add(itemGrid);
            }
        }
    }
    public void OpenDialog()
    {
        Singleton<GameManager>.Instance.heroDataPool.OpenEudBrood(false);
    }

    /// <summary>
    /// The state is reset to brood first, so the automatic selection in FlushPackage starts from a
    /// known state.
    /// </summary>
    public override void Flush()
    {
        m_PackageState = PACKAGE_STATE.PACKAGE_BROOD;
        FlushPackage();
    }

    // 适应界面
    public void AdpterSize(GameObject ScrollView, GridLayoutGroup gridLayout)
    {
        // The cell size depends only on the scroll view's rect width and on the grid's column
        // count, padding and spacing.
        var canvasRt = ScrollView.transform as RectTransform;
        var selfCanvasSize = new Vector2(canvasRt.rect.width, canvasRt.rect.height);
        canvasRt.TransformVector(selfCanvasSize);
        var rect = canvasRt.rect;
        var canvasSize = new Vector2(rect.width, canvasRt.rect.height);
        Debug.Log(canvasSize);
        rect = canvasRt.rect;
        var topRightCanvasPos = new Vector2(rect.xMax, canvasRt.rect.yMax);
        var toCameraVector = canvasRt.TransformVector(topRightCanvasPos);
        RectTransformUtility.WorldToScreenPoint(Camera.main, toCameraVector);
        var col = gridLayout.constraintCount;

        // Example: width 600, padding 10 and 10, spacing 5 and 3 columns gives (600 - 20 - 10) / 3
        // = 190, so the cells are 190 by 190.
        var newCellWidth = canvasSize.x - gridLayout.padding.left -
                           gridLayout.padding.right - gridLayout.spacing.x * (col - 1);
        newCellWidth /= col;
        var rt = gridLayout.transform as RectTransform;
        // Moves the grid's y back to its anchor, so the content starts at the top after a resize.
        rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, 0f);
        gridLayout.cellSize = new Vector2(newCellWidth, newCellWidth);
    }

    private void FlushPackage()
    {
        //背包孵蛋
        AdpterSize(m_BroodScrollView, m_BroodGroup);
        // Only the brood scroll view is measured, and the egg grid copies its cell size so both
        // grids match.
        m_EggGroup.cellSize = m_BroodGroup.cellSize;    //变换一致的尺寸


        // Clearing first means that if both containers are empty, m_Item stays null and the panel
        // and buttons show nothing.
        m_Item = null;
        LoadGrid();
        FlushBroodPackage();
        FlushEggPackage();

        GameManager gm = Singleton<GameManager>.Instance;
        ItemContainer itemContain = gm.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_EUDBROODPACKAGE);
        // The brood package wins, so the egg package is tried only when the brood package is
        // empty.
        if (itemContain.GetItemAmount() > 0)
        {
            m_Item = itemContain.GetItemByIndex(0);
            if (broodList.Count > 0)
            {
                broodList[0].SetSelect();
                m_PackageState = PACKAGE_STATE.PACKAGE_BROOD;
            }
        }

        //孵蛋背包没东西，切换到背包
        if (m_Item == null)
        {
            itemContain = gm.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_EGG);
            if (itemContain.GetItemAmount() > 0)
            {
                m_Item = itemContain.GetItemByIndex(0);
                if (eggList.Count > 0)
                {
                    eggList[0].SetSelect();
                    m_PackageState = PACKAGE_STATE.PACKAGE_EGG;
                }
            }
        }

        // Runs after the selection is settled, because both methods read m_Item and
        // m_PackageState.
        FlushSelectItem();
        FlushBtnState();
    }

    private void FlushTime()
    {
        if (m_Item == null)
        {
            return;
        }

        // Hatch time in seconds; values of zero or less are treated elsewhere as hatched.
        int totalSecond = m_Item.GetEggHatchTime();
        //背包显示满，因为孵化会变成0，找不到剩余时间，写个数表示满
        if (m_PackageState == PACKAGE_STATE.PACKAGE_EGG)
        {
            totalSecond = 3600;
        }

        // Example: 3725 seconds gives hour 1, min 2, sec 5; the fixed egg value of 3600 shows as
        // 1, 0, 0.
        int hour = totalSecond / 3600; //把秒换成小时、分钟、秒显示
        int min = (totalSecond % 3600) / 60;
        int sec = (totalSecond % 3600) % 60;

        // Above 24 hours the time text is not written, so it keeps its last value, which
        // FlushSelectItem clears to empty.
        if (hour <= 24)
        {
            string showTime = string.Format(ND.GET_STR(30400), hour, min, sec);
            m_TextTime.text = showTime;
        }

        // Refreshes the preview every tick, so the glow appears once a brood egg finishes; eggs in
        // the egg package never glow.
        if (m_EggGridSelect != null)
        {
            if (m_PackageState == PACKAGE_STATE.PACKAGE_BROOD)
            {
                m_EggGridSelect.FlushItem(m_Item, null, m_Item.IsBeenHatch());
            }
            else if (m_PackageState == PACKAGE_STATE.PACKAGE_EGG)
            {
                m_EggGridSelect.FlushItem(m_Item, null, false);
            }
        }
    }

    void Update()
    {
        // With nothing selected, Update stops here, including the per-second glow refresh of the
        // brood slots.
        if (m_Item == null)
            return;

        // The timer is reset to 0 rather than reduced by 1, so leftover fractions are dropped and
        // the refresh runs about once per second.
        lastTime += Time.deltaTime;
        if (lastTime >= 1)
        {
            lastTime = 0;
        }
        else
        {
            return;
        }

        GameManager gm = Singleton<GameManager>.Instance;
        ItemContainer itemContain = gm.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_EUDBROODPACKAGE);
        if (itemContain != null)
        {
            // Container index idx maps to slot idx; the glow is on only when the hatch time has
            // reached zero or below.
            for (int idx = 0; idx < itemContain.GetItemAmount(); ++idx)
            {
                Item item = itemContain.GetItemByIndex(idx);
                if (item != null)
                {
                    int totalSecond = item.GetEggHatchTime();
                    if (totalSecond > 0)
                    {
                        broodList[idx].Hatch(false);
                    }
                    else
                    {
                        broodList[idx].Hatch(true);
                    }
                }
                else
                {
                    broodList[idx].Hatch(false);
                }
            }
        }

        FlushTime();
    }

    //刷新右侧显示的详细信息
    private void FlushSelectItem()
    {
        // All three texts are cleared, so no stale text remains when the selection is empty.
        m_TextName.text = "";
        m_TextLable.text = "";
        m_TextTime.text = "";

        if (m_Item != null)
        {
            m_TextName.text = m_Item.GetMonsterName();

            // The same name suffix string is appended when the item tests positive for any of
            // these four monopoly type values.
            if (m_Item.TestOwnMonopolyType(1L) ||
                m_Item.TestOwnMonopolyType(16777216L))
            {
                m_TextName.text += ND.GET_STR(30139);
            }
            else if (m_Item.TestOwnMonopolyType(2L) ||
                     m_Item.TestOwnMonopolyType(33554432L))
            {
                m_TextName.text += ND.GET_STR(30139);
            }

            if (m_PackageState == PACKAGE_STATE.PACKAGE_BROOD)
            {
                // The preview glows once the brood egg's hatch time has reached zero.
                m_EggGridSelect.FlushItem(m_Item, null, m_Item.GetEggHatchTime() <= 0);

                m_TextLable.text = ND.GET_STR(30401);
            }
            else if (m_PackageState == PACKAGE_STATE.PACKAGE_EGG)
            {
                m_EggGridSelect.FlushItem(m_Item, null, false);

                m_TextLable.text = ND.GET_STR(30402);
            }

            FlushTime();
        }
        else
        {
            m_EggGridSelect.FlushNone();
        }
    }

    //刷新右侧按钮，放入与取出背包
    private void FlushBtnState()
    {
        // Both buttons are hidden first: a brood selection shows check-out, an egg selection shows
        // check-in, and no selection shows neither.
        m_BtnCheckIn.gameObject.SetActive(false);
        m_BtnCheckOut.gameObject.SetActive(false);
        if (m_Item != null)
        {
            if (m_PackageState == PACKAGE_STATE.PACKAGE_BROOD)
            {
                m_BtnCheckOut.gameObject.SetActive(true);
            }
            else if (m_PackageState == PACKAGE_STATE.PACKAGE_EGG)
            {
                m_BtnCheckIn.gameObject.SetActive(true);
            }
        }
    }

    //重新获得背包的信息，赋值，物品加上这个窗口的指向
    //为每个物品（图标）赋物品，确保显示
    private void FlushBroodPackage()
    {
        // Clears the size text and does nothing else if the grid was not built with exactly
        // PackageMaxSize slots.
        if (broodList.Count != PackageMaxSize)
        {
            m_TextBroodSize.text = "";
            return;
        }

        GameManager gm = Singleton<GameManager>.Instance;
        ItemContainer itemContain = gm.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_EUDBROODPACKAGE);
        // The slots are repainted only when the container holds exactly six; otherwise they keep
        // their old look, but the count text below still updates.
        if (PackageMaxSize == itemContain.ContainerSize)
        {
            int i;

            //初始有道具
            for (i = 0; i < itemContain.GetItemAmount(); ++i)
            {
                Item item = itemContain.GetItemByIndex(i);
                if (item != null)
                {
                    // Passing this lets the slot send clicks back through ChildCallBack.
                    broodList[i].FlushItem(item, this, item.GetEggHatchTime() <= 0);
                }
            }

            //初始无道具,可用
            for (; i < gm.heroDataPool.GetEudBroodPackSize(); ++i)
            {
                broodList[i].FlushNone();
            }

            //无道具，不可用
            for (; i < itemContain.ContainerSize; ++i)
            {
                broodList[i].FlushLock();
            }
        }

        //更改显示
        uint showCode = 30450;
        // A different text id is used when the package is full; both ids are formatted with the
        // item count and PackageMaxSize.
        if (itemContain.GetItemAmount() >= PackageMaxSize)
        {
            showCode = 30512;
        }

        m_TextBroodSize.text = string.Format(ND.GET_STR(showCode),
            itemContain.GetItemAmount(), PackageMaxSize);
    }

    private void FlushEggPackage()
    {
        if (eggList.Count != PackageMaxSize)
        {
            m_TextEggSize.text = "";
            return;
        }

        GameManager gm = Singleton<GameManager>.Instance;
        ItemContainer itemContain = gm.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_EGG);
        // Same scheme as the brood grid, without a locked range: every slot past the items is
        // shown empty.
        if (PackageMaxSize == itemContain.ContainerSize)
        {
            int i;
            for (i = 0; i < itemContain.GetItemAmount(); ++i)
            {
                Item item = itemContain.GetItemByIndex(i);
                if (item != null)
                {
                    eggList[i].FlushItem(item, this, false);
                }
            }
            for (; i < itemContain.ContainerSize; ++i)
            {
                eggList[i].FlushNone();
            }
        }

        uint showCode = 30451;
        if (itemContain.GetItemAmount() >= PackageMaxSize)
        {
            showCode = 30513;
        }
        m_TextEggSize.text = string.Format(ND.GET_STR(showCode),
            itemContain.GetItemAmount(), PackageMaxSize);
    }

    public void FlushNetwork(GameMonsterPackageMain.NoticeInfo noticeInfo)
    { 
        // Notices are ignored while the window is inactive, and only Flush_WndBrood triggers a
        // repaint.
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        if (noticeInfo.nType == GameMonsterPackageMain.FlushType.Flush_WndBrood)
        {
            this.Flush();
        }
    }

    public void ChildCallBack(Item pItem, WndEggGrid wndEggGrid)
    {
        // Clicks on empty slots carry a null item and leave the selection unchanged.
        if (pItem == null)
        {
            return;
        }

        // The state defaults to brood and becomes egg only if the clicked slot is found in
        // eggList. The same pass clears every highlight, so only the clicked slot ends up
        // highlighted.
        m_PackageState = PACKAGE_STATE.PACKAGE_BROOD;
        //所有状态转变
        for (int i = 0; i < broodList.Count; ++i)
        {
            var grid = broodList[i];
            if (grid == wndEggGrid)
            {
                m_PackageState = PACKAGE_STATE.PACKAGE_BROOD;
            }
            broodList[i].SetNoneSelect();
        }

        for (int i = 0; i < eggList.Count; ++i)
        {
            var grid = eggList[i];
            if (grid == wndEggGrid)
            {
                m_PackageState = PACKAGE_STATE.PACKAGE_EGG;
            }
            eggList[i].SetNoneSelect();
        }

        //选择一个
        m_Item = pItem;

        if (pItem != null)
        {
            wndEggGrid.SetSelect();
        }

        FlushSelectItem();
        FlushBtnState();
    }

    //单个放入
    public void CheckInEudItem()
    {
        // Check-in is refused with message 30403 when the brood package already holds as many
        // items as its unlocked size.
        if (m_Item != null)
        {
            HeroData hd = Singleton<GameManager>.Instance.heroDataPool;
            if (hd.GetItemContainer(ItemContainer.Type.PACKAGE_EUDBROODPACKAGE).GetItemAmount() >= hd.GetEudBroodPackSize())
            {
                ND.ADD_MSG(30403);
                return;
            }

            // Only sends the request; the grids change when a later Flush repaints them.
            Network.StructMsg.MsgEudPackage.CheckInEudItem(
                (uint)Network.StructMsg.MsgEudPackage.type.MSGPACKAGE_TYPE_EUD_BROOD_PACKAGE
                , (uint)hd.HeroUserId, m_Item.m_id);
        }
    }

    //单个取出
    public void CheckOutEudItem()
    {
        if (m_Item != null)
        {
            // An egg that is still hatching needs confirmation first, and OnCheckOut sends the
            // request only on Ok.
            if (m_Item.GetEggHatchTime() > 0)
            {
                GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(ND.GET_STR(30404), OnCheckOut, ND.GET_STR(10077), ND.GET_STR(30066), ND.GET_STR(30067));
                return;
            }

            HeroData hd = Singleton<GameManager>.Instance.heroDataPool;
            ItemContainer petContain = hd.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
            // A hatched item needs room in the pet package.
            if (petContain.GetItemAmount() >= petContain.ContainerSize)
            {
                ND.ADD_MSG(30405);
                return;
            }
            Network.StructMsg.MsgEudPackage.CheckOutEudItem(
                (uint)Network.StructMsg.MsgEudPackage.type.MSGPACKAGE_TYPE_EUD_BROOD_PACKAGE
                , (uint)hd.HeroUserId, m_Item.m_id);
        }
    }
    //批量放入
    public void CheckInEudItemAll()
    {
        HeroData hd = Singleton<GameManager>.Instance.heroDataPool;
        ItemContainer eud_container = hd.GetItemContainer(ItemContainer.Type.PACKAGE_EUDBROODPACKAGE);
        // Free brood space is the unlocked size minus the current count; the variable is then
        // pointed at the egg container, so the loop reads eggs.
        int empty_number = (int)hd.GetEudBroodPackSize() - eud_container.GetItemAmount();
        eud_container = hd.GetItemContainer(ItemContainer.Type.PACKAGE_EGG);
        int egg_number = eud_container.GetItemAmount();
        // No eggs is reported before no space.
        if (egg_number <= 0)
        {
            ND.ADD_MSG(30406);
            return;
        }
        if (empty_number <= 0)
        {
            ND.ADD_MSG(30403);
            return;
        }
        // Example: unlocked size 4 with 1 in brood and 5 eggs gives 3 requests, for egg indexes 0,
        // 1 and 2.
        empty_number = Mathf.Min(empty_number, egg_number);
        for (int idx = 0; idx < empty_number; ++idx)
        {
            Item item = eud_container.GetItemByIndex(idx);
            Network.StructMsg.MsgEudPackage.CheckInEudItem(
                (uint)Network.StructMsg.MsgEudPackage.type.MSGPACKAGE_TYPE_EUD_BROOD_PACKAGE
                , (uint)hd.HeroUserId, item.m_id);
        }
    }
    //批量取出
    public void CheckOutEudItemAll()
    {
        List<Item> list = new List<Item>();
        GameManager gm = Singleton<GameManager>.Instance;
        ItemContainer itemContain = gm.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_EUDBROODPACKAGE);
        if (itemContain != null)
        {
            // Collects the hatched items, whose time is zero or below; for still-hatching ones it
            // also turns the slot glow off.
            for (int i = 0; i < itemContain.GetItemAmount(); ++i)
            {
                Item item_eud = itemContain.GetItemByIndex(i);
                if (item_eud != null)
                {
                    int hatchTime = item_eud.GetEggHatchTime();
                    if (hatchTime > 0)
                    {
                        broodList[i].Hatch(false);
                    }
                    else
                    {
                        list.Add(item_eud);
                    }
                }
            }
        }
        if (list.Count <= 0)
        {
            ND.ADD_MSG(30407);
            return;
        }

        itemContain = gm.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
        if (itemContain.GetItemAmount() >= itemContain.ContainerSize)
        {
            ND.ADD_MSG(30405);
            return;
        }
        // Sends at most as many requests as there are free pet slots. Example: 18 of 20 slots used
        // and 3 hatched items gives requests for the first 2.
        int empty_number = itemContain.ContainerSize - itemContain.GetItemAmount();
        empty_number = Mathf.Min(empty_number, list.Count);
        for (int k = 0; k < empty_number; ++k)
        {
            Network.StructMsg.MsgEudPackage.CheckOutEudItem((uint)Network.StructMsg.MsgEudPackage.type.MSGPACKAGE_TYPE_EUD_BROOD_PACKAGE, (uint)gm.heroDataPool.HeroUserId, list[k].m_id);
        }
    }

    /// <summary>
    /// This confirmed path is for an egg still hatching, so it needs room in the egg package, not
    /// the pet package, and it uses m_Item as it is at confirmation time.
    /// </summary>
    private void OnCheckOut(GuiCommonDlg.EnumCommonDlgResult enumResult)
    {
        if (enumResult != GuiCommonDlg.EnumCommonDlgResult.Ok)
            return;

        HeroData hd = Singleton<GameManager>.Instance.heroDataPool;
        ItemContainer itemContain = hd.GetItemContainer(ItemContainer.Type.PACKAGE_EGG);
        if (itemContain.GetItemAmount() >= itemContain.ContainerSize)
        {
            ND.ADD_MSG(30408);
            return;
        }

        Network.StructMsg.MsgEudPackage.CheckOutEudItem(
            (uint)Network.StructMsg.MsgEudPackage.type.MSGPACKAGE_TYPE_EUD_BROOD_PACKAGE
            , (uint)hd.HeroUserId, m_Item.m_id);
    }
}
