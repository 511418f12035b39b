// Stand-in for the LoopScrollRect plug-in (in UnityEngine.UI): LoopScrollRect and its vertical and horizontal
// forms. Own code written from the project's callers. A scroll view of totalCount rows that keeps only the
// rows in view as objects under its content: a row is made from the prefab at the resources path prefabName
// (or taken back from the rows that left the view) and is told its index by the ScrollCellIndex message.
// The view is the size of this object's RectTransform; the scroll position is the content's anchoredPosition
// (y grows downwards in the vertical form, x goes negative rightwards in the horizontal one), checked each
// frame. With a GridLayoutGroup on the content, rows come constraintCount to a line at its cellSize and
// spacing; otherwise one to a line, as long as the row's LayoutElement preferred size, else its own size.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LoopScrollRect : UIBehaviour
    {
        public int totalCount;

        // Resources path of the row prefab, e.g. "Prefab/GUI/Market/BoothStandImg.prefab".
        public string prefabName;

        [SerializeField]
        private RectTransform m_Content;
        [SerializeField]
        private bool m_Vertical = true;

        private GameObject m_Prefab;
        private readonly List<GameObject> m_Rows = new List<GameObject>();
        private readonly List<GameObject> m_Free = new List<GameObject>();
        private readonly List<float> m_Lines = new List<float>();
        private int m_Start;
        private int m_End;
        private float m_StartOffset;
        private float m_EndOffset;

        // False stops the user dragging the list vertically.
        public bool vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }

        protected abstract bool IsVerticalList { get; }

        private GridLayoutGroup Grid
        {
            get { return m_Content.GetComponent<GridLayoutGroup>(); }
        }

        private int PerLine
        {
            get { return Grid != null ? Math.Max(1, Grid.constraintCount) : 1; }
        }

        // Rebuilds the rows for totalCount from the first one, at the start of the list.
        public void RefillCells()
        {
            ClearCells();
            Vector2 p = m_Content.anchoredPosition;
            m_Content.anchoredPosition = IsVerticalList ? new Vector2(p.x, 0) : new Vector2(0, p.y);
            Fill();
        }

        // Puts every row away.
        public void ClearCells()
        {
            while (m_Lines.Count > 0)
            {
                RemoveLine(false);
            }
            m_Start = m_End = 0;
            m_StartOffset = m_EndOffset = 0;
        }

        void Update()
        {
            Fill();
        }

        private void Fill()
        {
            if (m_Prefab == null && !string.IsNullOrEmpty(prefabName))
            {
                m_Prefab = Resources.Load<GameObject>(prefabName);
            }
            if (m_Prefab == null)
            {
                return;
            }
            Vector2 p = m_Content.anchoredPosition;
            Vector2 size = GetComponent<RectTransform>().sizeDelta;
            float from = IsVerticalList ? p.y : -p.x;
            float to = from + (IsVerticalList ? size.y : size.x);
            while (m_Lines.Count > 0 && m_StartOffset + m_Lines[0] < from)
            {
                RemoveLine(true);
            }
            while (m_Lines.Count > 0 && (m_EndOffset - m_Lines[m_Lines.Count - 1] > to || m_End > totalCount))
            {
                RemoveLine(false);
            }
            while (m_End < totalCount && m_EndOffset < to)
            {
                AddLine(true);
                if (m_EndOffset < from)
                {
                    RemoveLine(true);
                }
            }
            while (m_Start > 0 && m_Start <= totalCount && m_StartOffset > from)
            {
                AddLine(false);
                if (m_StartOffset > to)
                {
                    RemoveLine(false);
                }
            }
        }

        private void AddLine(bool atEnd)
        {
            int first = atEnd ? m_End : m_Start - PerLine;
            int count = Math.Min(PerLine, totalCount - first);
            GridLayoutGroup grid = Grid;
            List<GameObject> line = new List<GameObject>();
            float lineSize = 0;
            for (int i = 0; i < count; i++)
            {
                GameObject row = TakeRow();
                RectTransform rt = row.GetComponent<RectTransform>();
                if (grid != null)
                {
                    rt.sizeDelta = grid.cellSize;
                }
                row.SetActive(true);
                PluginMessages.Send(row, "ScrollCellIndex", first + i);
                lineSize = Math.Max(lineSize, grid != null ? (IsVerticalList ? grid.cellSize.y + grid.spacing.y : grid.cellSize.x + grid.spacing.x) : RowSize(row));
                line.Add(row);
            }
            float offset = atEnd ? m_EndOffset : m_StartOffset - lineSize;
            for (int i = 0; i < line.Count; i++)
            {
                float across = grid != null ? i * (IsVerticalList ? grid.cellSize.x + grid.spacing.x : grid.cellSize.y + grid.spacing.y) : 0;
                line[i].GetComponent<RectTransform>().anchoredPosition = IsVerticalList ? new Vector2(across, -offset) : new Vector2(offset, -across);
            }
            if (atEnd)
            {
                m_Rows.AddRange(line);
                m_Lines.Add(lineSize);
                m_End = first + count;
                m_EndOffset += lineSize;
            }
            else
            {
                m_Rows.InsertRange(0, line);
                m_Lines.Insert(0, lineSize);
                m_Start = first;
                m_StartOffset -= lineSize;
            }
        }

        private void RemoveLine(bool atStart)
        {
            int count = atStart ? Math.Min(PerLine, m_End - m_Start) : m_End - (m_End - 1) / PerLine * PerLine;
            int at = atStart ? 0 : m_Rows.Count - count;
            foreach (GameObject row in m_Rows.GetRange(at, count))
            {
                row.SetActive(false);
                m_Free.Add(row);
            }
            m_Rows.RemoveRange(at, count);
            if (atStart)
            {
                m_Start += count;
                m_StartOffset += m_Lines[0];
                m_Lines.RemoveAt(0);
            }
            else
            {
                m_End -= count;
                m_EndOffset -= m_Lines[m_Lines.Count - 1];
                m_Lines.RemoveAt(m_Lines.Count - 1);
            }
        }

        private GameObject TakeRow()
        {
            m_Free.RemoveAll(r => r == null);
            if (m_Free.Count > 0)
            {
                GameObject row = m_Free[m_Free.Count - 1];
                m_Free.RemoveAt(m_Free.Count - 1);
                return row;
            }
            GameObject made = Instantiate(m_Prefab);
            made.transform.SetParent(m_Content, false);
            return made;
        }

        private float RowSize(GameObject row)
        {
            LayoutElement element = row.GetComponent<LayoutElement>();
            float preferred = element == null ? -1 : IsVerticalList ? element.preferredHeight : element.preferredWidth;
            Vector2 size = row.GetComponent<RectTransform>().sizeDelta;
            return preferred > 0 ? preferred : IsVerticalList ? size.y : size.x;
        }
    }

    public class LoopVerticalScrollRect : LoopScrollRect
    {
        protected override bool IsVerticalList
        {
            get { return true; }
        }
    }

    public class LoopHorizontalScrollRect : LoopScrollRect
    {
        protected override bool IsVerticalList
        {
            get { return false; }
        }
    }
}
