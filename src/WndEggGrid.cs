/*
 * One slot of a brooder grid. It shows an empty, locked or item state by switching child images,
 * plus a selection highlight and a hatch glow. FlushItem stores the item and the owning window,
 * and clicks are passed on only when that window is a WndBrooder.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WndEggGrid : MonoBehaviour, IPointerClickHandler
{
    public Image m_ImgSeletBg;     //选择背景
    public Image m_ImgItemNoneBg;  //空背景
    public Image ItemBg;      //图片物品框
    public ImageLoading ItemImage;            //图片物品
    public Image ImgLock;          //图片锁
    public Image ImgGreenIco;      //孵化绿光

    /// <summary>
    /// Only FlushItem sets this; FlushNone and FlushLock leave it as it was, so an emptied slot
    /// still reports clicks with a null item.
    /// </summary>
    private GUIBaseWindow m_parent;
    private Item m_Item;

    //点击节点
    public void OnPointerClick(PointerEventData eventData)
    {
        WndBrooder parent = m_parent as WndBrooder;
        if (parent != null)
        {
            parent.ChildCallBack(m_Item, this);
        }
    }

    //清除图像（变成白板）
    private void ClearImg()
    {
        // The selection highlight is hidden too, so any repaint of a slot removes its highlight.
        m_ImgSeletBg.gameObject.SetActive(false);
        m_ImgItemNoneBg.gameObject.SetActive(false);
        ItemBg.gameObject.SetActive(false);
        ItemImage.gameObject.SetActive(false);
        ImgLock.gameObject.SetActive(false);
        ImgGreenIco.gameObject.SetActive(false);
    }

    //激活空图像
    public void FlushNone()
    {
        ClearImg();
        m_ImgItemNoneBg.gameObject.SetActive(true);
        m_Item = null;
    }

    //激活锁定图像（不可用图像）
    public void FlushLock()
    {
        ClearImg();
        ImgLock.gameObject.SetActive(true);
        m_Item = null;
    }

    //激活物体图像（图片）
    public void FlushItem(Item pItem, GUIBaseWindow parent, bool bHatch = false)
    {
        // The parent is stored even when pItem is null, and the slot then shows the empty state.
        m_parent = parent;
        m_Item = pItem;

        if (pItem != null)
        {
            ClearImg();
            ItemBg.gameObject.SetActive(true);
                   
            ItemImage.gameObject.SetActive(true);                                    
            ItemImage.SetItemImage(pItem.m_idItemType);
            Hatch(bHatch);
        }
        else
        {
            FlushNone();
        }
    }

    //激活选中背景
    public void SetSelect()
    {
        // An empty slot can still be highlighted, because the early return needs an item.
        if (m_ImgSeletBg.gameObject.activeSelf && m_Item != null) return;
        m_ImgSeletBg.gameObject.SetActive(true);
    }

    //取消选中背景
    public void SetNoneSelect()
    {
        if (m_ImgSeletBg.gameObject.activeSelf)
        {
            m_ImgSeletBg.gameObject.SetActive(false);
        }
    }

    //激活孵化光
    public void Hatch(bool bHatch)
    {
        // Changes the glow object only when its active state differs from the requested one.
        if(bHatch)
        {
            if (!ImgGreenIco.gameObject.activeSelf)
            {
                ImgGreenIco.gameObject.SetActive(true);
            }
        }
        else
        {
            if (ImgGreenIco.gameObject.activeSelf)
            {
                ImgGreenIco.gameObject.SetActive(false);
            }
        }
    }

}
