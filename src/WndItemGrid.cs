/*
 * Shows one item in a list cell and turns a press and release on it into calls to its owner.
 * FlushItem stores the owner's callback and fills the cell through Flush; OnPointerDown stamps the
 * time, and OnPointerUp measures the hold and calls whichever callbacks are set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One cell of an item list: the item's image and its selection mark. A tap reports a click to the owner;
/// a press held for 0.3 s or more reports a press (EVENT_DOWN), which owners use for the item's tip.
/// </summary>
public class WndItemGrid : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public enum eItemEvenType
    {
        EVENT_DOWN = 0,
        EVENT_Click,
    }

    public delegate void WndItemCallBackEx(int nIndex, WndItemGrid grid, eItemEvenType eType);

    public delegate void WndItemCallBack(int nIndex, WndItemGrid grid);

    public ImageLoading ItemImage;
    public Text txtAmount;
    public GameObject selectMark;

    private int m_nIndex;
    private WndItemCallBackEx m_CallBackEx;
    private WndItemCallBack m_CallBack;
    private float m_fDownTime;

    public void FlushItem(Item item, int nIndex, WndItemCallBackEx callBack)
    {
        m_CallBackEx = callBack;
        Flush(item, nIndex);
    }

    public void FlushItem(Item item, int nIndex, WndItemCallBack callBack)
    {
        m_CallBack = callBack;
        Flush(item, nIndex);
    }

    public void SetSelect(bool bSelect)
    {
        selectMark.SetActive(bSelect);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        m_fDownTime = Time.realtimeSinceStartup;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Real time is not slowed by Time.timeScale. For a press at 10.0 s, a release at 10.25 s
        // gives EVENT_Click, and one at 10.3 s gives EVENT_DOWN.
        bool bHeld = Time.realtimeSinceStartup - m_fDownTime >= 0.3f;
        if (m_CallBackEx != null)
        {
            m_CallBackEx(m_nIndex, this, bHeld ? eItemEvenType.EVENT_DOWN : eItemEvenType.EVENT_Click);
        }
        if (m_CallBack != null)
        {
            // The plain callback gets no event type, so it runs on every release, held or not.
            m_CallBack(m_nIndex, this);
        }
    }

    void Flush(Item item, int nIndex)
    {
        m_nIndex = nIndex;
        // Each refill clears the mark, so the owner has to set the selection again after it.
        SetSelect(false);
        if (item == null)
        {
            ItemImage.SetNull();
            txtAmount.text = "";
            return;
        }
        // Items in the pet package use the pet image for the same type id.
        if (item.GetPackageType() == ItemContainer.Type.PACKAGE_PET)
        {
            ItemImage.SetPetImage(item.m_idItemType);
        }
        else
        {
            ItemImage.SetItemImage(item.m_idItemType);
        }
        // An amount of 1 shows nothing; only 2 or more is printed.
        txtAmount.text = item.Amount > 1 ? item.Amount.ToString() : "";
    }
}
