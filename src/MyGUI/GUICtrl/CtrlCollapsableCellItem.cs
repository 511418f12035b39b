/*
 * Shows a collapsible group: a header button with a title, and below it a list of sub-item views
 * built from a prefab the caller supplies. SetData binds the shared ItemData, reuses or creates
 * one child per data entry under rtfContentInner, and applies the stored collapse state.
 * DoCollapse sizes the content LayoutElement and writes the resulting height back into ItemData,
 * so a caller holding the same ItemData can read the group's height. The class also answers
 * IEnhancedScrollerDelegate calls for the same list, recycling cells from the same prefab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

namespace MyGUI.GUICtrl
{
    public partial class CtrlCollapsableCellItem : MonoBehaviour, IEnhancedScrollerDelegate
    {
        /// <summary>
        /// Held by reference, so the collapse state and fItemHeight changed here are visible
        /// through the caller's reference.
        /// </summary>
        public class ItemData
        {
            public bool isCollapse;
            public string strCollapseBtnTitle;
            public float fItemHeight;
        };
        public Text collapseBtnText;
        public LayoutElement leTop;
        public LayoutElement leContent;
        public RectTransform rtfContentInner;

        private List<ISubItemData> m_ListData;
        private SubItemView m_subItemPrefeb;
        /// <summary>
        /// Height of one sub-item, taken from the prefab's RectTransform; it stays 10 when there is
        /// no prefab or no RectTransform.
        /// </summary>
        private float m_FItemHeight;
        /// <summary>
        /// Content height when expanded: item height times item count, for example 40 × 5 = 200.
        /// </summary>
        private float m_FScrollViewHeight;
        private ItemData m_ItemData;

        public delegate void OnItemClickDele(ISubItemData subItemInfo);
        private OnItemClickDele m_SubItemClickDel;

        public void SetData(ItemData itemData, Color titleColor, List<ISubItemData> listData, SubItemView subItemPrefeb, OnItemClickDele onClicked)
        {
            m_ItemData = itemData;

            if (collapseBtnText != null)
            {
                collapseBtnText.text = m_ItemData.strCollapseBtnTitle;
                collapseBtnText.color = titleColor;
            }

            m_ListData = listData;
            m_subItemPrefeb = subItemPrefeb;
            m_SubItemClickDel = onClicked;
            m_FItemHeight = 10;

            if (m_subItemPrefeb != null)
            {
                RectTransform rtfItem = m_subItemPrefeb.gameObject.GetComponent<RectTransform>();
                if (rtfItem != null)
                {
                    m_FItemHeight = rtfItem.sizeDelta.y;
                }

                // Children of rtfContentInner are reused by index; a child is instantiated only
                // where index i has none.
                for (int i = 0; i < listData.Count; i++)
                {
                    Transform transGo = null;
                    if (i < rtfContentInner.gameObject.transform.childCount)
                    {
                        transGo = rtfContentInner.gameObject.transform.GetChild(i);
                    }

                    if (transGo == null)
                    {
                        GameObject newItemGO = GameObject.Instantiate(m_subItemPrefeb.gameObject);
                        if (newItemGO != null)
                        {
                            RectTransform newItemRtf = newItemGO.GetComponent<RectTransform>();
                            newItemRtf.SetParent(rtfContentInner.gameObject.transform);
                            newItemRtf.localScale = Vector3.one;
                            // New items start at the parent's origin with unit scale and a zero
                            // size delta.
                            newItemRtf.anchoredPosition = new Vector2(0, 0);
                            newItemRtf.gameObject.SetActive(true);
                            newItemRtf.sizeDelta = new Vector2(0, 0);
                            transGo = newItemGO.gameObject.transform;
                        }
                    }

                    if (transGo != null)
                    {
                        SubItemView newItem = transGo.gameObject.GetComponent<SubItemView>();
                        newItem.SetData(listData[i], onClicked);
                        transGo.gameObject.SetActive(true);
                    }
                }

                // Children beyond the data count are hidden rather than destroyed, so a later,
                // longer list can reuse them.
                for (int i = listData.Count; i < rtfContentInner.gameObject.transform.childCount; ++i)
                {
                    Transform transGo = rtfContentInner.gameObject.transform.GetChild(i);
                    if (transGo != null)
                    {
                        transGo.gameObject.SetActive(false);
                    }
                }
            }

            m_FScrollViewHeight = m_FItemHeight * m_ListData.Count;

            // Applies the stored state, so a group that was collapsed before rebinding stays
            // collapsed.
            DoCollapse(m_ItemData.isCollapse);
        }

        public float GetHeightWhenCollapse()
        {
            if (leTop != null)
            {
                return leTop.preferredHeight;
            }

            return 0;
        }

        /// <summary>
        /// Computed from the item height and count rather than the current layout, so it returns
        /// the expanded height even while the group is collapsed.
        /// </summary>
        public float GetHeightWhenExtend()
        {
            if (leTop != null && m_ListData != null)
            {
                return leTop.preferredHeight + m_FItemHeight * m_ListData.Count;
            }

            return 0;
        }

        public void BtnCollapseClick()
        {
            DoCollapse(!m_ItemData.isCollapse);
        }

        /// <summary>
        /// When collapsed, the content area is both sized to 0 and hidden. fItemHeight becomes
        /// header height plus content height, for example 60 + 200 = 260 expanded or 60 collapsed.
        /// leTop and leContent are read directly, so both must be assigned.
        /// </summary>
        private void DoCollapse(bool bCollaspe)
        {
            if (bCollaspe)
            {
                leContent.preferredHeight = 0;
            }
            else
            {
                leContent.preferredHeight = m_FScrollViewHeight;
            }

            m_ItemData.fItemHeight = leTop.preferredHeight + leContent.preferredHeight;
            m_ItemData.isCollapse = bCollaspe;
            rtfContentInner.gameObject.SetActive(!bCollaspe);
        }


        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            if (m_ListData != null)
            {
                return m_ListData.Count;
            }

            return 0;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // All cells share one height.
            return m_FItemHeight;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // The scroller recycles a view from m_subItemPrefeb, which is rebound to the entry at
            // dataIndex with the click delegate stored by SetData.
            SubItemView cellView = scroller.GetCellView(m_subItemPrefeb) as SubItemView;
            ISubItemData cellData = m_ListData[dataIndex];

            if (cellView != null)
            {
                cellView.SetData(cellData, m_SubItemClickDel);
            }
            return cellView;
        }

        /// <summary>
        /// Subclasses bind one ISubItemData and the click delegate; both binding paths above call
        /// it when a view is reused.
        /// </summary>
        public abstract class SubItemView : EnhancedScrollerCellView
        {
            public abstract void SetData(ISubItemData itemData, OnItemClickDele onClicked);
        }
    }
}
