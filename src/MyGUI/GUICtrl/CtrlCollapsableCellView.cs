/*
 * Wraps a collapsible item as an EnhancedScroller cell: SetData passes the data on to the item and
 * remembers the scroller, and a collapse click toggles the item and then reloads the scroller so
 * the other cells are laid out again.
 */
using UnityEngine;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;

namespace MyGUI.GUICtrl
{
public class CtrlCollapsableCellView : EnhancedScrollerCellView
{

    public CtrlCollapsableCellItem item;

    EnhancedScroller m_EnhancedScroller;

    public void SetData(EnhancedScroller enhancedScroller, CtrlCollapsableCellItem.ItemData itemData, Color titleColor, List<CtrlCollapsableCellItem.ISubItemData> listData, CtrlCollapsableCellItem.SubItemView subItemPrefeb, CtrlCollapsableCellItem.OnItemClickDele onSubItemClick)
    {
        if (item != null)
        {
            item.SetData(itemData, titleColor, listData, subItemPrefeb, onSubItemClick);
        }

        m_EnhancedScroller = enhancedScroller;
    }

    /// <summary>
    /// used for CollapsableCellView 折叠展开某项， 重新定位其他项
    /// </summary>
    /// <returns></returns>
    public float GetHeightWhenCollapse()
    {
        // With no item assigned the cell reports a height of 0.
        if (item != null)
        {
            return item.GetHeightWhenCollapse();
        }

        return 0;
    }


    public void BtnCollapseClick() {
        item.BtnCollapseClick();

        // The scroller is only known after SetData; before that a click toggles the item without
        // any relayout.
        if (m_EnhancedScroller != null)
        {
            m_EnhancedScroller.ReloadData();
        }

    }

}
}
