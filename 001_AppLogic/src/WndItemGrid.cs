using UnityEngine;

/// <summary>
/// One cell of an item list: the item's image, selectable, reporting presses and clicks to its owner.
/// </summary>
public class WndItemGrid : MonoBehaviour
{
    public enum eItemEvenType
    {
        EVENT_DOWN = 0,
        EVENT_Click,
    }

    public delegate void WndItemCallBackEx(int nIndex, WndItemGrid grid, eItemEvenType eType);

    public delegate void WndItemCallBack(int nIndex, WndItemGrid grid);

    public void FlushItem(Item item, int nIndex, WndItemCallBackEx callBack)
    {
    }

    public void FlushItem(Item item, int nIndex, WndItemCallBack callBack)
    {
    }

    public void SetSelect(bool bSelect)
    {
    }
}
