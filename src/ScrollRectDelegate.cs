/*
 * Forwards the begin-drag, drag and end-drag events that Unity's event system delivers to this
 * object on to whatever callbacks are assigned. Other code can then react to dragging without
 * implementing the handler interfaces itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollRectDelegate : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    // 委托方法
    public delegate void OnBeginDragDelegate(PointerEventData eventData);
    public delegate void OnEndDragDelegate(PointerEventData eventData);
    public delegate void OnDragDelegate(PointerEventData eventData);

    public OnBeginDragDelegate onBeginDrag;
    public OnEndDragDelegate onEndDrag;
    public OnDragDelegate onDrag;

    // 触发事件
    public void OnEndDrag(PointerEventData eventData)
    {
        // Unassigned callbacks are skipped, so the event is simply dropped.
        if (onEndDrag != null)
            onEndDrag(eventData);
    }
    // 触发事件
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null)
            onBeginDrag(eventData);
    }
    // 触发事件
    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
            onDrag(eventData);
    }
}
