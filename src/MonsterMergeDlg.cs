using System.Collections.Generic;
using GameLogic.LogicObj;
using Network.StructMsg;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pet merge window: the main pet and the sacrifice chosen from the bag, for a normal merge, a god
/// merge or a merge into the beast soul. The bag's pets show in PetItemGrid cells flushed in the window's mode
/// and state (choosing the main pet, then the sacrifice), the ones PetMgr refuses masked; a tap on a pet chooses
/// it, or shows why it may not be. The tips and soul texts tell of the chosen pets; the merge goes to the server,
/// whose answer (MonsterMergeEx) takes the sacrifice out of the bag.
/// </summary>
public class MonsterMergeDlg : GUIBaseWindow
{
    public enum eCheckState
    {
        CHECK_MAIN = 0,
        CHECK_GOD,
        CHECK_PET,
    }

    public enum eFlushState
    {
        FLUSH_GRID_NONE = 0,
        FLUSH_GRID_MAIN,
        FLUSH_GRID_SUB,
    }

    public enum FlushType
    {
        Flush_PetPackage = 0,
        FLush_RebuildEudGrow,
        FLush_RebuildEudGrowGod,
        FLush_RebuildEudBeastSoul,
    }

    public struct NoticeInfo
    {
        public FlushType nType;
        public int nData;
    }

    public eCheckState m_eCheckState;

    // The main pet chosen, null before one is.
    public Item m_MainPet;

    public GridLayoutGroup m_Group;
    public Text m_TextTips;
    public Text m_TextBloodNeed;
    public Text m_TextCurBlood;

    // The merge NPC that MsgAction's merges name.
    private const uint MergeNpc = 200;
    private Item m_SubPet;
    private readonly List<PetItemGrid> m_ItemGridList = new List<PetItemGrid>();

    void Awake()
    {
        MessageHelper.AddListener<NoticeInfo>(MessageName.MonsterMergeEx, FlushNetwork);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<NoticeInfo>(MessageName.MonsterMergeEx, FlushNetwork);
    }

    /// <summary>Opens on a normal merge with nothing chosen and asks the server for the merge conditions.</summary>
    public override void Init(CppMsg.CppMsgStrInfo initInfo, bool bIsReturn)
    {
        uint idHero = (uint)Singleton<GameManager>.Instance.heroDataPool.HeroUserId;
        MsgAction.QueryRebuildCondition(MergeNpc, idHero, false);
        MsgAction.QueryRebuildCondition(MergeNpc, idHero, true);
        OnBtnMode((int)eCheckState.CHECK_MAIN);
    }

    public override void Flush()
    {
        ItemContainer container = Singleton<GameManager>.Instance.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
        PetItemGrid.FitCells(m_ItemGridList, container.GetItemAmount(), m_Group.transform, "Pet");
        eFlushState flushState = m_MainPet == null ? eFlushState.FLUSH_GRID_NONE : eFlushState.FLUSH_GRID_SUB;
        for (int i = 0; i < container.GetItemAmount(); i++)
        {
            Item item = container.GetItemByIndex(i);
            m_ItemGridList[i].m_bMainItem = item == m_MainPet;
            m_ItemGridList[i].m_bSubItem = item == m_SubPet;
            m_ItemGridList[i].FlushItem(item, i, ChildCallBack, flushState, this);
        }
        m_TextTips.text = "";
        m_TextBloodNeed.text = "";
        m_TextCurBlood.text = "";
        if (m_MainPet != null)
        {
            m_TextTips.text = PetMgr.GetTips(m_MainPet, true, m_eCheckState);
            if (m_SubPet != null)
            {
                m_TextTips.text += "\n" + PetMgr.GetTips(m_SubPet, false, m_eCheckState, m_MainPet);
            }
            m_TextBloodNeed.text = PetMgr.GetBloodNeedString(m_MainPet, m_eCheckState);
            m_TextCurBlood.text = PetMgr.GetCurBloodString(m_MainPet, m_eCheckState);
        }
    }

    /// <summary>Switches to a merge of that eCheckState, with nothing chosen.</summary>
    public void OnBtnMode(int nState)
    {
        m_eCheckState = (eCheckState)nState;
        OnBtnReset();
    }

    public void OnBtnReset()
    {
        m_MainPet = null;
        m_SubPet = null;
        Flush();
    }

    public void OnBtnMerge()
    {
        if (m_MainPet == null || m_SubPet == null)
        {
            return;
        }
        if (m_eCheckState == eCheckState.CHECK_PET)
        {
            MsgAction.BeastEudemon(m_MainPet.m_id, m_SubPet.m_id, 0);
        }
        else
        {
            MsgAction.DisillusionEudemon(m_MainPet.m_id, m_SubPet.m_id, m_eCheckState == eCheckState.CHECK_GOD, false, 0);
        }
    }

    private void ChildCallBack(int nIndex, PetItemGrid.ePetItemEvenType eType)
    {
        Item item = Singleton<GameManager>.Instance.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_PET).GetItemByIndex(nIndex);
        if (item == null || eType != PetItemGrid.ePetItemEvenType.EVENT_Click)
        {
            return;
        }
        bool bFeed = false;
        bool bGod = m_eCheckState == eCheckState.CHECK_GOD;
        if (m_MainPet == null)
        {
            bool bMain = m_eCheckState == eCheckState.CHECK_PET ? PetMgr.CheckMainStateByGodSoul(item, ref bFeed, true) : PetMgr.CheckMainState(item, ref bFeed, true, bGod);
            m_MainPet = bMain ? item : null;
        }
        else
        {
            bool bSub = m_eCheckState == eCheckState.CHECK_PET ? PetMgr.CheckSubStateByGodSoul(item, m_MainPet, ref bFeed, true) : PetMgr.CheckSubState(item, m_MainPet, ref bFeed, true, bGod);
            m_SubPet = bSub ? item : m_SubPet;
        }
        Flush();
    }

    // A merge answered: the sacrifice, merged away, leaves the bag (a normal or god merge tells in nData whether it
    // was done). Chosen pets no longer in the bag are forgotten.
    private void FlushNetwork(NoticeInfo info)
    {
        ItemContainer container = Singleton<GameManager>.Instance.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
        if (info.nType != FlushType.Flush_PetPackage && m_SubPet != null)
        {
            bool bDone = info.nType == FlushType.FLush_RebuildEudBeastSoul || info.nData != 0;
            if (bDone)
            {
                container.DelItemById(m_SubPet.m_id);
            }
            ND.ADD_MSG(bDone ? 30664u : 30665u);
        }
        if (m_MainPet != null && container.GetItemById(m_MainPet.m_id) != m_MainPet)
        {
            m_MainPet = null;
            m_SubPet = null;
        }
        if (m_SubPet != null && container.GetItemById(m_SubPet.m_id) != m_SubPet)
        {
            m_SubPet = null;
        }
        if (gameObject.activeInHierarchy)
        {
            Flush();
        }
    }
}
