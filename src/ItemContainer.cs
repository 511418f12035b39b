using System.Collections.Generic;

/// <summary>One of the hero's packages: its items in order and the number of slots open.</summary>
public class ItemContainer
{
    public enum Type
    {
        PACKAGE_BAG = 0,
        PACKAGE_EGG,
        PACKAGE_EQUIP,
        PACKAGE_PET,
        PACKAGE_EUDPACKAGE,
        PACKAGE_EUDBROODPACKAGE,
    }

    // The slots open; the items may be fewer.
    public int ContainerSize;

    private List<Item> m_Items = new List<Item>();

    public int GetItemAmount()
    {
        return m_Items.Count;
    }

    public Item GetItemByIndex(int nIndex)
    {
        return nIndex >= 0 && nIndex < m_Items.Count ? m_Items[nIndex] : null;
    }

    public Item GetItemById(uint id)
    {
        return m_Items.Find(item => item.m_id == id);
    }

    /// <summary>Adds the item, in place of the one of the same id if there is one.</summary>
    public void AddItem(Item item)
    {
        int nIndex = m_Items.FindIndex(old => old.m_id == item.m_id);
        if (nIndex >= 0)
        {
            m_Items[nIndex] = item;
        }
        else
        {
            m_Items.Add(item);
        }
    }

    public void DelItemById(uint id)
    {
        m_Items.RemoveAll(item => item.m_id == id);
    }

    public void Clear()
    {
        m_Items.Clear();
    }

    /// <summary>Orders the items by type, then by id.</summary>
    public void SortItem()
    {
        m_Items.Sort((a, b) => a.m_idItemType != b.m_idItemType ? a.m_idItemType.CompareTo(b.m_idItemType) : a.m_id.CompareTo(b.m_id));
    }

    /// <summary>True when no pet of the package has a higher quality than this one.</summary>
    public bool IsTopQualityPet(Item pItem)
    {
        return !m_Items.Exists(item => item.QualityLev > pItem.QualityLev);
    }
}
