using System.Collections.Generic;
using Network.StructMsg;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pet window's storage panel: the bag and the NPC storage side by side, the storage (type 50) of m_idNpc
/// or, switched, the VIP storage (type 110) of m_idVipNpc, as the server lists it. A tap selects a pet of either
/// side; CheckInItem stores the bag's selected pet, CheckOutItem takes the storage's selected pet out.
/// </summary>
public class GameMonsterRepository : MonoBehaviour
{
    public GridLayoutGroup m_BagGroup;
    public GridLayoutGroup m_StorageGroup;
    public Text m_TextBagSize;
    public Text m_TextStorageSize;
    public Text m_TextStorageName;

    // The NPCs that keep the storage and the VIP storage.
    public uint m_idNpc;
    public uint m_idVipNpc;

    private readonly List<PetItemGrid> m_BagGridList = new List<PetItemGrid>();
    private readonly List<PetItemGrid> m_StorageGridList = new List<PetItemGrid>();
    private bool m_bVip;
    private Item m_BagItem;
    private Item m_StorageItem;

    private uint NpcId
    {
        get { return m_bVip ? m_idVipNpc : m_idNpc; }
    }

    private uint StorageType
    {
        get { return m_bVip ? (uint)MsgEudPackage.type.MSGPACKAGE_TYPE_EUDEMON_STORAGE_VIP : (uint)MsgEudPackage.type.MSGPACKAGE_TYPE_EUDEMON_STORAGE; }
    }

    /// <summary>Asks the server for the storage's pets and shows the lists.</summary>
    public void Init()
    {
        m_BagItem = null;
        m_StorageItem = null;
        Singleton<GameManager>.Instance.heroDataPool.GetEudItemContainer(NpcId).Clear();
        MsgEudPackage.SendQueryList(NpcId, StorageType);
        Flush();
    }

    public void Leave()
    {
        m_BagItem = null;
        m_StorageItem = null;
    }

    public void FlushNetwork(GameMonsterPackageMain.NoticeInfo info)
    {
        if (info.nType == GameMonsterPackageMain.FlushType.Flush_PetPackage && gameObject.activeInHierarchy)
        {
            Flush();
        }
    }

    /// <summary>Shows the other storage: the VIP one, or back.</summary>
    public void OnBtnSwitchStorage()
    {
        m_bVip = !m_bVip;
        Init();
    }

    public void CheckInItem()
    {
        if (m_BagItem == null)
        {
            return;
        }
        uint nRet = MsgEudPackage.CheckInItem(m_BagItem, StorageType, NpcId);
        if (nRet == 2)
        {
            ND.ADD_MSG(30660);
        }
        else if (nRet == 3)
        {
            ND.ADD_MSG(30661);
        }
    }

    public void CheckOutItem()
    {
        if (m_StorageItem != null)
        {
            MsgEudPackage.CheckOutItem(m_StorageItem.m_id, StorageType, NpcId);
        }
    }

    private void Flush()
    {
        HeroData hero = Singleton<GameManager>.Instance.heroDataPool;
        ItemContainer bag = hero.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
        ItemContainer storage = hero.GetEudItemContainer(NpcId);
        int nStorageSize = hero.GetItemContainer(ItemContainer.Type.PACKAGE_EUDPACKAGE).ContainerSize;
        m_BagItem = FlushList(bag, bag.ContainerSize, m_BagGridList, m_BagGroup, "Bag", m_BagItem, BagCallBack);
        m_StorageItem = FlushList(storage, nStorageSize, m_StorageGridList, m_StorageGroup, "Storage", m_StorageItem, StorageCallBack);
        m_TextBagSize.text = string.Format("{0}/{1}", bag.GetItemAmount(), bag.ContainerSize);
        m_TextStorageSize.text = string.Format("{0}/{1}", storage.GetItemAmount(), nStorageSize);
        m_TextStorageName.text = ND.GET_STR(m_bVip ? 30663u : 30662u);
    }

    // Shows the list's pets, marks the selected one and returns it, or null when the list no longer holds it.
    private Item FlushList(ItemContainer container, int nSize, List<PetItemGrid> cells, GridLayoutGroup group, string strName, Item selected, PetItemGrid.PetItemCallBack callBack)
    {
        int nCount = Mathf.Max(nSize, container.GetItemAmount());
        PetItemGrid.FitCells(cells, nCount, group.transform, strName);
        Item stillSelected = null;
        for (int i = 0; i < nCount; i++)
        {
            Item item = container.GetItemByIndex(i);
            if (item == null)
            {
                cells[i].FlushNone();
                continue;
            }
            cells[i].FlushItem(item, i, callBack, GameMonsterPackageMain.eFlushState.FLUSH_GRID_NONE);
            if (item == selected)
            {
                cells[i].SetSelectState(true);
                stillSelected = item;
            }
        }
        return stillSelected;
    }

    private void BagCallBack(int nIndex, PetItemGrid.ePetItemEvenType eType)
    {
        if (eType == PetItemGrid.ePetItemEvenType.EVENT_Click)
        {
            m_BagItem = Singleton<GameManager>.Instance.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_PET).GetItemByIndex(nIndex);
            Flush();
        }
    }

    private void StorageCallBack(int nIndex, PetItemGrid.ePetItemEvenType eType)
    {
        if (eType == PetItemGrid.ePetItemEvenType.EVENT_Click)
        {
            m_StorageItem = Singleton<GameManager>.Instance.heroDataPool.GetEudItemContainer(NpcId).GetItemByIndex(nIndex);
            Flush();
        }
    }
}
