using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pet window's bag panel: the hero's pets (PACKAGE_PET) in PetItemGrid cells, one a slot of the bag, and
/// the count of pets over the slots; a tap on a pet opens its tip. Its button opens the hatchery (WndBrooder),
/// to which it hands the hatchery's notices.
/// </summary>
public class MonsterBackpack : MonoBehaviour
{
    public GridLayoutGroup m_Group;
    public Text m_TextSize;

    private readonly List<PetItemGrid> m_ItemGridList = new List<PetItemGrid>();

    public void Init(CppMsg.CppMsgStrInfo initInfo, bool bIsReturn)
    {
        FlushPackage();
    }

    public void FlushNetwork(GameMonsterPackageMain.NoticeInfo info)
    {
        if (info.nType == GameMonsterPackageMain.FlushType.Flush_WndBrood)
        {
            WndBrooder brooder = AppLogic.AppMainScene.GetDlg(AppLogic.AppMainScene.EnumSubDlg.WndBrooder) as WndBrooder;
            if (brooder != null)
            {
                brooder.FlushNetwork(info);
            }
        }
        else if (info.nType == GameMonsterPackageMain.FlushType.Flush_PetPackage && gameObject.activeInHierarchy)
        {
            FlushPackage();
        }
    }

    public void OnBtnBrooder()
    {
        Singleton<GameManager>.Instance.heroDataPool.OpenEudBrood(false);
    }

    private void FlushPackage()
    {
        ItemContainer container = Singleton<GameManager>.Instance.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
        int nCount = Mathf.Max(container.ContainerSize, container.GetItemAmount());
        PetItemGrid.FitCells(m_ItemGridList, nCount, m_Group.transform, "Pet");
        for (int i = 0; i < nCount; i++)
        {
            Item item = container.GetItemByIndex(i);
            if (item == null)
            {
                m_ItemGridList[i].FlushNone();
            }
            else
            {
                m_ItemGridList[i].FlushItem(item, i, ChildCallBack, GameMonsterPackageMain.eFlushState.FLUSH_GRID_NONE);
            }
        }
        m_TextSize.text = string.Format("{0}/{1}", container.GetItemAmount(), container.ContainerSize);
    }

    private void ChildCallBack(int nIndex, PetItemGrid.ePetItemEvenType eType)
    {
        Item item = Singleton<GameManager>.Instance.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_PET).GetItemByIndex(nIndex);
        if (item != null && eType == PetItemGrid.ePetItemEvenType.EVENT_Click)
        {
            ND.OpenTip(item);
        }
    }
}
