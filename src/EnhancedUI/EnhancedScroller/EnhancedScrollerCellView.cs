/*
 * Base for scroller cells: only cellIdentifier is serialized, while cellIndex, dataIndex and
 * active are runtime state, and RefreshCellView is an overridable hook.
 */
using System;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public class EnhancedScrollerCellView : MonoBehaviour
    {
        public string cellIdentifier;

        [NonSerialized]
        public int cellIndex;

        [NonSerialized]
        public int dataIndex;

        [NonSerialized]
        public bool active;

        public virtual void RefreshCellView()
        {
        }
    }
}
