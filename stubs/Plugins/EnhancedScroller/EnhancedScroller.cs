// Stand-in for the EnhancedScroller plug-in (EnhancedUI, v1 layout: everything in EnhancedUI.EnhancedScroller).
// Own code written from the project's callers; the cell base EnhancedScrollerCellView is the project's own file.
// A vertical list on the ScrollRect of its own object: it asks its delegate for the number of cells and the
// height of each, lays them out from the top of ScrollRect.content (spacing between them), and keeps only the
// cells inside the view (the height of this object's RectTransform) as objects: a cell that leaves the view is
// recycled (deactivated, kept for GetCellView), one that enters it is asked of the delegate. The scroll position
// follows ScrollRect.verticalNormalizedPosition (1 = top), checked each frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);

        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);

        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    // A list read through Count and the indexer; setting an index past the end lengthens it.
    public class SmallList<T>
    {
        public int Count;

        private T[] m_Data = new T[0];

        public T this[int i]
        {
            get
            {
                if (i < 0 || i >= Count)
                {
                    throw new ArgumentOutOfRangeException("i");
                }
                return m_Data[i];
            }
            set
            {
                if (i >= m_Data.Length)
                {
                    Array.Resize(ref m_Data, Math.Max(i + 1, m_Data.Length * 2));
                }
                m_Data[i] = value;
                Count = Math.Max(Count, i + 1);
            }
        }
    }

    [RequireComponent(typeof(ScrollRect))]
    public class EnhancedScroller : MonoBehaviour
    {
        public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);

        public delegate void ScrollerScrolledDelegate(EnhancedScroller scroller, Vector2 val, float scrollPosition);

        // Space between two cells.
        public float spacing;

        // Called when a cell comes into view (its active is true) or is recycled (false).
        public CellViewVisibilityChangedDelegate cellViewVisibilityChanged;

        // Called when the scroll position changes, with the normalized position and the offset from the top.
        public ScrollerScrolledDelegate scrollerScrolled;

        private IEnhancedScrollerDelegate m_Delegate;
        private bool m_ReloadPending;
        private readonly List<float> m_Offsets = new List<float>();
        private readonly List<float> m_Sizes = new List<float>();
        private readonly List<EnhancedScrollerCellView> m_Active = new List<EnhancedScrollerCellView>();
        private readonly List<EnhancedScrollerCellView> m_Recycled = new List<EnhancedScrollerCellView>();
        private float m_ScrollPosition;
        private float m_SeenNormalized;

        // Setting the delegate reloads the list on the next frame.
        public IEnhancedScrollerDelegate Delegate
        {
            get { return m_Delegate; }
            set
            {
                m_Delegate = value;
                m_ReloadPending = true;
            }
        }

        public ScrollRect ScrollRect
        {
            get { return GetComponent<ScrollRect>(); }
        }

        private RectTransform Content
        {
            get { return ScrollRect.content != null ? ScrollRect.content : GetComponent<RectTransform>(); }
        }

        private float ViewSize
        {
            get { return GetComponent<RectTransform>().sizeDelta.y; }
        }

        private float ScrollSize
        {
            get
            {
                int n = m_Sizes.Count;
                return n == 0 ? 0 : Math.Max(0, m_Offsets[n - 1] + m_Sizes[n - 1] - ViewSize);
            }
        }

        void Awake()
        {
            m_SeenNormalized = ScrollRect.verticalNormalizedPosition;
        }

        void Update()
        {
            if (m_ReloadPending)
            {
                ReloadData();
            }
            float normalized = ScrollRect.verticalNormalizedPosition;
            if (normalized != m_SeenNormalized)
            {
                m_SeenNormalized = normalized;
                m_ScrollPosition = (1 - Math.Min(1, Math.Max(0, normalized))) * ScrollSize;
                RefreshActive();
                if (scrollerScrolled != null)
                {
                    scrollerScrolled(this, new Vector2(0, normalized), m_ScrollPosition);
                }
            }
        }

        // Recycles every cell, measures the cells again and shows those in view; the offset from the top stays.
        public void ReloadData()
        {
            m_ReloadPending = false;
            foreach (EnhancedScrollerCellView cell in m_Active.ToArray())
            {
                Recycle(cell);
            }
            m_Offsets.Clear();
            m_Sizes.Clear();
            int count = m_Delegate == null ? 0 : m_Delegate.GetNumberOfCells(this);
            float top = 0;
            for (int i = 0; i < count; i++)
            {
                m_Offsets.Add(top);
                m_Sizes.Add(m_Delegate.GetCellViewSize(this, i));
                top += m_Sizes[i] + spacing;
            }
            RectTransform content = Content;
            content.sizeDelta = new Vector2(content.sizeDelta.x, Math.Max(0, top - spacing));
            m_ScrollPosition = Math.Min(m_ScrollPosition, ScrollSize);
            m_SeenNormalized = ScrollSize > 0 ? 1 - m_ScrollPosition / ScrollSize : 1;
            ScrollRect.verticalNormalizedPosition = m_SeenNormalized;
            RefreshActive();
        }

        // A recycled cell made from the same prefab, or a new one under the content.
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            EnhancedScrollerCellView cell = m_Recycled.Find(c => c != null && c.GetType() == cellPrefab.GetType() && c.cellIdentifier == cellPrefab.cellIdentifier);
            if (cell != null)
            {
                m_Recycled.Remove(cell);
                return cell;
            }
            cell = Instantiate(cellPrefab);
            cell.transform.SetParent(Content, false);
            return cell;
        }

        private void RefreshActive()
        {
            float from = m_ScrollPosition;
            float to = m_ScrollPosition + ViewSize;
            foreach (EnhancedScrollerCellView cell in m_Active.ToArray())
            {
                if (cell.dataIndex >= m_Sizes.Count || !InView(cell.dataIndex, from, to))
                {
                    Recycle(cell);
                }
            }
            for (int i = 0; i < m_Sizes.Count; i++)
            {
                if (!InView(i, from, to) || m_Active.Exists(c => c.dataIndex == i))
                {
                    continue;
                }
                EnhancedScrollerCellView cell = m_Delegate.GetCellView(this, i, i);
                if (cell == null)
                {
                    continue;
                }
                cell.dataIndex = i;
                cell.cellIndex = i;
                cell.active = true;
                RectTransform rt = cell.GetComponent<RectTransform>();
                rt.anchoredPosition = new Vector2(0, -m_Offsets[i]);
                rt.sizeDelta = new Vector2(rt.sizeDelta.x, m_Sizes[i]);
                cell.gameObject.SetActive(true);
                m_Active.Add(cell);
                if (cellViewVisibilityChanged != null)
                {
                    cellViewVisibilityChanged(cell);
                }
            }
            m_Active.Sort((a, b) => a.dataIndex.CompareTo(b.dataIndex));
            foreach (EnhancedScrollerCellView cell in m_Active)
            {
                cell.transform.SetAsLastSibling();
            }
        }

        private bool InView(int i, float from, float to)
        {
            return m_Offsets[i] + m_Sizes[i] >= from && m_Offsets[i] < to;
        }

        private void Recycle(EnhancedScrollerCellView cell)
        {
            m_Active.Remove(cell);
            cell.active = false;
            if (cellViewVisibilityChanged != null)
            {
                cellViewVisibilityChanged(cell);
            }
            cell.gameObject.SetActive(false);
            m_Recycled.Add(cell);
        }
    }
}
