/*
 * Shows the hero's bag container as a grid of WndItemGrid cells inside a scroll view. Flush clears
 * the selection, resizes the cells to the scroll view's width and rebuilds the grid from the
 * sorted container. It reuses cells from m_ItemGridList and hides extras instead of destroying
 * them. Awake subscribes FlushNetwork to the BGPACKAGEEx message and OnDestroy removes it. Each
 * cell reports presses to SelectCallBack, which moves the highlight, records the current item and
 * forwards EVENT_DOWN and EVENT_Click.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GF_Marco;
using UnityEngine.Events;
/// <summary>
/// 简易物品包，不可拖动，找不到绑定的父类时，装备包，道具包 可以用这个做替代
/// </summary>
public class MyItemPackage : MonoBehaviour {

    /// <summary>
    /// 滚动面板
    /// </summary>
    public GameObject m_ScrollView;

    /// <summary>
    /// 布局谁（ 如果从面板上改大小会被覆盖）
    /// </summary>
    public GridLayoutGroup m_Group;

    private GameObject petItemGridPre = null;


	WndItemGrid selectChildGrid;

	/// <summary>
	/// Item in the selected slot, returned by GetCurrentItem; null after Flush until slot 0 holds
	/// an item or a filled slot is chosen.
	/// </summary>
	private Item m_pCurrentItem;
    
    public UnityAction onSelectAction; 
	void Awake()
	{
		//我觉得滚动条在这里加载适合
		string path = "Prefab/GUI/Package/WndItemGrid.prefab";

		petItemGridPre = ResManager.LoadAsset<GameObject>(path);

        MessageHelper.AddListener<int>(MessageName.BGPACKAGEEx, FlushNetwork);
	}

	void OnDestroy()
	{
		MessageHelper.RemoveListener<int>(MessageName.BGPACKAGEEx, FlushNetwork);
	}

    public ItemContainer GetItemContainer()
    {

        GameManager gm = Singleton<GameManager>.Instance;
		return gm.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_BAG);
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

		// Selection is dropped before the rebuild so FlushPackage can set slot 0 as the default.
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

        // Cell width spreads the scroll view's width, minus left and right padding and the gaps
        // between columns, over constraintCount columns; e.g. width 500, padding 10 and 10,
        // spacing 10 and 4 columns give (500 - 20 - 30) / 4 = 112.5, used for both sides of the
        // cell.
        float width = (size.x - m_Group.padding.left - m_Group.padding.right - m_Group.spacing.x * (nConstraintCount - 1));

        width /= nConstraintCount;

        RectTransform pos = (RectTransform)(m_Group).transform;

        pos.anchoredPosition = new Vector2(pos.anchoredPosition.x, 0);

        m_Group.cellSize = new Vector2(width, width);


    }

	public void SelectCallBack(int nSelectIndex, WndItemGrid seletWndItemGrid, WndItemGrid.eItemEvenType eType)
	{
        // The old highlight is removed before the container check, so even an early return leaves
        // that cell unhighlighted.
        if (selectChildGrid != null)
        {
            selectChildGrid.SetSelect(false);
        }

		WndItemGrid regionForm = seletWndItemGrid;

		if(regionForm != null)
		{
            ItemContainer container = GetItemContainer();

            if (container == null)
            {
                return;
            }

			Item pItem = container.GetItemByIndex(nSelectIndex);
			
			// An empty slot is still recorded as the selected cell without a highlight, and
			// m_pCurrentItem becomes null.
			if(pItem != null)
			{
				regionForm.SetSelect(true);
			}
			
			selectChildGrid = regionForm;
			m_pCurrentItem = pItem;

		}
        if (eType == WndItemGrid.eItemEvenType.EVENT_DOWN)
        {
			if(m_pCurrentItem!=null)
			{
				ND.OpenTip(m_pCurrentItem);
			}
		}
		else if(eType ==WndItemGrid.eItemEvenType.EVENT_Click)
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
        // Slot count is the larger of capacity and item count, e.g. capacity 20 with 23 items
        // gives 23 slots; cells past it are hidden, not destroyed, for later reuse.
        for (int i = maxNum; i < m_ItemGridList.Count; i++)
        {
            m_ItemGridList[i].gameObject.SetActive(false);
        }

        for(int i = 0; i<maxNum; i++)
        {

            Item item = container.GetItemByIndex(i);
			WndItemGrid kItemGrid = null;
			if (i < m_ItemGridList.Count)
			{
				kItemGrid =  m_ItemGridList[i];
			}
			else
            {
                kItemGrid = Instantiate(petItemGridPre).GetComponent<WndItemGrid>();
                kItemGrid.transform.SetParent(m_Group.transform, false);
                m_ItemGridList.Add(kItemGrid);

            }

            if (!kItemGrid.gameObject.activeSelf)
            {
                kItemGrid.gameObject.SetActive(true);
            }

            kItemGrid.FlushItem(item,i, new WndItemGrid.WndItemCallBackEx(SelectCallBack));

            // Only slot 0 is auto-selected, and only when filled; every other cell is
            // unhighlighted, which also clears state left on a reused cell.
            if (item!=null && i == 0)
            {
                kItemGrid.SetSelect(true);
                
                selectChildGrid = kItemGrid;
                
                m_pCurrentItem = item;
            }
            else
            {
                kItemGrid.SetSelect(false);
            }
        }
    }


	public void FlushNetwork(int nType)
	{
		if (!gameObject.activeSelf)
		{
			return;
		}

		// Only messages naming the bag container type trigger a refresh.
		if(nType == (int)ItemContainer.Type.PACKAGE_BAG)
		{
			Flush();
		}
	}

	private List<WndItemGrid> m_ItemGridList = new List<WndItemGrid>();
}
