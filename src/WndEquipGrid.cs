using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One equipment slot of the player sheet: the item's image and the minutes left before its deadline (as the
/// item counts them down); a tap shows the item's tip.
/// </summary>
public class WndEquipGrid : MonoBehaviour, IPointerClickHandler
{
    public ImageLoading ItemImage;
    public Text txtDeadLine;

    private Item m_Item;

    public void Flush(Item item, uint nPosition)
    {
        m_Item = item;
        if (item == null)
        {
            ItemImage.SetNull();
            txtDeadLine.text = "";
            return;
        }
        ItemImage.SetItemImage(item.m_idItemType);
        FlushDeadLine();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (m_Item != null)
        {
            ND.OpenTip(m_Item);
        }
    }

    void Update()
    {
        if (m_Item != null)
        {
            FlushDeadLine();
        }
    }

    void FlushDeadLine()
    {
        int nMinutes = m_Item.GetRemainMinutes();
        txtDeadLine.text = nMinutes > 0 ? string.Format(ND.GET_STR(31170), nMinutes) : "";
    }
}
