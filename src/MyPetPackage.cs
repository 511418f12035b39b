/*
 * Shows the pet container as a grid of PetItemGrid cells in a scroll view, laid out and selected
 * the same way as the bag panel. Flush clears the selection, sizes square cells to the scroll
 * view's width and rebuilds them from the sorted container. It reuses and hides cells rather than
 * destroying them. Cells report only an index, so ChildCallBack looks the cell up in
 * m_ItemGridList and passes it to SelectCallBack. SelectCallBack moves the highlight, stores the
 * current item and forwards EVENT_DOWN and EVENT_Click.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

using GF_Marco;

public class MyPetPackage : MonoBehaviour
{
    /// <summary>
    /// 滚动面板
    /// </summary>
    public GameObject m_ScrollView;

    /// <summary>
    /// 布局谁（ 如果从面板上改大小会被覆盖）
    /// </summary>
    public GridLayoutGroup m_Group;

    private GameObject petItemGridPre = null;


    PetItemGrid selectChildGrid;

	private Item m_pCurrentItem;
    
    public UnityAction onSelectAction;

    void Awake()
    {
        //我觉得滚动条在这里加载适合
        string path = "Prefab/GUI/MonsterMerge/PetItemGrid.prefab";

        // Loaded once here; FlushPackage clones it for each cell the list does not yet hold.
        petItemGridPre = ResManager.LoadAsset<GameObject>(path);
    }
    public ItemContainer GetItemContainer()
    {

        GameManager gm = Singleton<GameManager>.Instance;
        return gm.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
    }

    public Item GetCurrentItem()
    {
        return m_pCurrentItem;
    }

    public void Flush()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        selectChildGrid = null;
        m_pCurrentItem = null;

        FitSize();

        FlushPackage();

    }

    public void FitSize()
    {
        RectTransform transform = m_ScrollView.transform as RectTransform;
        var psize = new Vector2(transform.rect.width, transform.rect.height);
        var ppsize = transform.TransformVector(psize);//
        var size = new Vector2(transform.rect.width, transform.rect.height);
        var ppp = new Vector2(transform.rect.xMax, transform.rect.yMax);
        var pppp = transform.TransformVector(ppp);
        var sfFF = RectTransformUtility.WorldToScreenPoint(Camera.main, pppp);
        
        int nConstraintCount = m_Group.constraintCount;
        // Example: a scroll view 600 wide, padding 20 on each side, spacing 8 and 5 columns give
        // (600 - 40 - 32) / 5 = 105.6 for each square cell.
        float width = (size.x - m_Group.padding.left - m_Group.padding.right - m_Group.spacing.x * (nConstraintCount - 1));
        width /= nConstraintCount;
        RectTransform pos = (RectTransform)(m_Group).transform;
        pos.anchoredPosition = new Vector2(pos.anchoredPosition.x, 0);
        

        m_Group.cellSize = new Vector2(width, width);


    }

    /// <summary>
    /// Works because FlushPackage passes each cell its own list position as nIndex; a cell filled
    /// with a different index would select the wrong cell.
    /// </summary>
    private void ChildCallBack(int nIndex,   PetItemGrid.ePetItemEvenType eType)
    {
        SelectCallBack(nIndex, m_ItemGridList[nIndex], eType);
    }

    public void SelectCallBack(int nSelectIndex, PetItemGrid seletWndItemGrid, PetItemGrid.ePetItemEvenType eType)
    {
        if (selectChildGrid != null)
        {
            selectChildGrid.SetSelectState(false);
        }

        var regionForm = seletWndItemGrid;

        if (regionForm != null)
        {
            ItemContainer container = GetItemContainer();

            if (container == null)
            {
                return;
            }

            Item pItem = container.GetItemByIndex(nSelectIndex);

            // Empty slots become the selected cell without a highlight, leaving m_pCurrentItem
            // null so EVENT_DOWN does nothing.
            if (pItem != null)
            {
                regionForm.SetSelectState(true);
            }

            selectChildGrid = regionForm;
            m_pCurrentItem = pItem;

        }
        if (eType == PetItemGrid.ePetItemEvenType.EVENT_DOWN)
        {
            if (m_pCurrentItem != null)
            {
                ND.OpenTip(m_pCurrentItem);
            }
        }
        else if (eType == PetItemGrid.ePetItemEvenType.EVENT_Click)
        {
            if (onSelectAction != null)
            {
                onSelectAction.Invoke();
            }
        }
    }

    private void FlushPackage()
    {
        ItemContainer container = GetItemContainer();

        container.SortItem();

        //比较大小 一样就 flush  不一样就 绑定到相应大小
        //隐藏后面的
        int maxNum = Mathf.Max(container.ContainerSize, container.GetItemAmount());
        // Cells left from a larger earlier refresh are hidden and kept.
        for (int i = maxNum; i < m_ItemGridList.Count; i++)
        {
            m_ItemGridList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < maxNum; i++)
        {

            Item item = container.GetItemByIndex(i);
            PetItemGrid kItemGrid = null;
            if (i < m_ItemGridList.Count)
            {
                kItemGrid = m_ItemGridList[i];
            }
            else
            {
                kItemGrid = Instantiate(petItemGridPre).GetComponent<PetItemGrid>();
                kItemGrid.transform.SetParent(m_Group.transform, false);
                m_ItemGridList.Add(kItemGrid);

            }

            if (!kItemGrid.gameObject.activeSelf)
            {
                kItemGrid.gameObject.SetActive(true);
            }

            // ChildCallBack is bound because PetItemCallBack carries only the index and event
            // type, not the cell.
            kItemGrid.FlushItemNew(item,i,new PetItemGrid.PetItemCallBack(ChildCallBack));

            // Slot 0 becomes the default selection when filled; all other cells are unhighlighted,
            // resetting reused ones.
            if (item != null && i == 0)
            {
                kItemGrid.SetSelectState(true);

                selectChildGrid = kItemGrid;

                m_pCurrentItem = item;
            }
            else
            {
                kItemGrid.SetSelectState(false);
            }
        }
    }


    public void FlushNetwork(int nType)
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        // Only a message value of 0 triggers a refresh.
        if (nType == 0)
        {
            Flush();
        }
    }

    /// <summary>
    /// Only grows, in FlushPackage; its order is the slot order that ChildCallBack indexes into.
    /// </summary>
    private List<PetItemGrid> m_ItemGridList = new List<PetItemGrid>();

}
