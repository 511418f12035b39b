/*
 * Keeps one item per equipment position in a SortedDictionary keyed by position, so GetItemByIndex
 * walks the items in ascending position order, and each index lookup scans from the start.
 */
using System.Collections.Generic;

/// <summary>The equipment slots of a player, by position.</summary>
public enum eITEMPOSITION
{
    /// <summary>
    /// Each later member counts up by one, so ITEMPOSITION_WEAPON_COAT is 12.
    /// </summary>
    ITEMPOSITION_HELMET = 1,
    ITEMPOSITION_NECKLACE,
    ITEMPOSITION_ARMOR,
    ITEMPOSITION_WEAPONR,
    ITEMPOSITION_SHOES,
    ITEMPOSITION_MANTLE,
    ITEMPOSITION_MOUNT,
    ITEMPOSITION_TREASURE,
    ITEMPOSITION_ADD_BATTLE,
    ITEMPOSITION_INCR_HURT,
    ITEMPOSITION_DECR_HURT,
    ITEMPOSITION_WEAPON_COAT,
}

/// <summary>What a player wears, by equipment position.</summary>
public class EquipItems
{
    private SortedDictionary<uint, Item> m_Items = new SortedDictionary<uint, Item>();

    public void SetEquipment(uint nPosition, Item item)
    {
        // Replaces any item already in that position.
        m_Items[nPosition] = item;
    }

    public Item GetEquipment(uint nPosition)
    {
        Item item;
        m_Items.TryGetValue(nPosition, out item);
        return item;
    }

    public int GetItemAmount()
    {
        return m_Items.Count;
    }

    public Item GetItemByIndex(int nIndex)
    {
        int i = 0;
        foreach (Item item in m_Items.Values)
        {
            if (i++ == nIndex)
            {
                return item;
            }
        }
        // An index below 0, or at least GetItemAmount(), returns null.
        return null;
    }
}
