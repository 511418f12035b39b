using System.Collections.Generic;
using CppMsg;
using GameLogic.Market;
using Network.StructMsg;

/// <summary>
/// The hero, as the game server sends it at login and changes it after: its name and id, user info, money,
/// packages, equipment and pets, and the other player last looked at (PlayerDummy).
/// </summary>
public class HeroData
{
    /// <summary>Another player whose details were asked for.</summary>
    public class Dummy
    {
        public uint m_id;
        public uint m_idSyn;
        public uint m_dwLookFace;
        public uint m_BattleLev;
        public uint m_nChawRank;
        public uint m_ucProfession;
        public uint m_ucMemberTitle;
        public uint m_usSynRank;
        public string m_StrName = "";
        public string m_strSysName = "";
        public string m_strFaimlyName = "";
        public string MateName = "";
        public EquipItems m_Equipment = new EquipItems();

        public void Reset()
        {
            m_idSyn = m_dwLookFace = m_BattleLev = m_nChawRank = m_ucProfession = m_ucMemberTitle = m_usSynRank = 0;
            m_StrName = m_strSysName = m_strFaimlyName = MateName = "";
            m_Equipment = new EquipItems();
        }
    }

    public string HeroName = "";
    public long HeroUserId;
    public string HeroMate = "";
    public string m_strFamilyName = "";
    public string m_strSysName = "";
    public uint HeroIdSyndicate;
    public uint m_Money;
    public uint m_EMoney;
    public uint m_TokenMoney;
    public uint m_idFamily;
    public uint m_nChawRank;
    public uint m_nBestBattleLev;
    // Time left before the hero may take a soul pet out again.
    public uint DetoryTime;
    public CppMsgUserInfo HeroUserInfo = new CppMsgUserInfo();
    public EquipItems m_Equipment = new EquipItems();
    public EudemonData eudemonData = new EudemonData();
    public PigeonSend pigeonSend = new PigeonSend();
    public BoothData boothData;
    public Dummy PlayerDummy = new Dummy();

    private Dictionary<ItemContainer.Type, ItemContainer> m_Containers = new Dictionary<ItemContainer.Type, ItemContainer>();
    // The pet storages, by the id of their NPC.
    private Dictionary<uint, ItemContainer> m_EudStorages = new Dictionary<uint, ItemContainer>();
    private uint m_idBloodSoulItem;
    private int m_nMaxMana;
    private int m_nSoulValue;
    private int m_nMaxSoulValue;
    private Item m_PigeonItem;
    private Dictionary<MsgUserAttrib.eUSERATTRIB, int> m_UserAttribs = new Dictionary<MsgUserAttrib.eUSERATTRIB, int>();
    private Dictionary<int, int> m_TalentAddAttrs = new Dictionary<int, int>();
    // The incubator's slots open, of its six.
    private uint m_nEudBroodPackSize;

    public HeroData()
    {
        boothData = new BoothData();
        // The egg bag and the incubator have six slots each.
        GetItemContainer(ItemContainer.Type.PACKAGE_EGG).ContainerSize = 6;
        GetItemContainer(ItemContainer.Type.PACKAGE_EUDBROODPACKAGE).ContainerSize = 6;
    }

    public ItemContainer GetItemContainer(ItemContainer.Type type)
    {
        ItemContainer container;
        if (!m_Containers.TryGetValue(type, out container))
        {
            container = new ItemContainer();
            m_Containers[type] = container;
        }
        return container;
    }

    public ItemContainer GetEudItemContainer(uint idNpc)
    {
        ItemContainer container;
        if (!m_EudStorages.TryGetValue(idNpc, out container))
        {
            container = new ItemContainer();
            m_EudStorages[idNpc] = container;
        }
        return container;
    }

    /// <summary>The hero's item of that id, from any of its packages.</summary>
    public Item GetItem(uint id)
    {
        foreach (ItemContainer container in m_Containers.Values)
        {
            Item item = container.GetItemById(id);
            if (item != null)
            {
                return item;
            }
        }
        return null;
    }

    public void AddEudItemToStorage(Item item, uint idNpc)
    {
        GetEudItemContainer(idNpc).AddItem(item);
    }

    public void RemoveEudItemFromStorage(uint idItem, uint idNpc)
    {
        GetEudItemContainer(idNpc).DelItemById(idItem);
    }

    public void SetOpenPackageSize(uint nSize, ItemContainer.Type type)
    {
        if (type == ItemContainer.Type.PACKAGE_EUDBROODPACKAGE)
        {
            m_nEudBroodPackSize = nSize;
            return;
        }
        GetItemContainer(type).ContainerSize = (int)nSize;
    }

    public uint GetEudBroodPackSize()
    {
        return m_nEudBroodPackSize;
    }

    /// <summary>Asks the server for the incubator's eggs and shows the brooder.</summary>
    public void OpenEudBrood(bool bIsReturn)
    {
        MsgEudPackage.QueryEudBrood((uint)MsgEudPackage.type.MSGPACKAGE_TYPE_EUD_BROOD_PACKAGE, (uint)HeroUserId);
        AppLogic.AppMainScene.ShowDlg(AppLogic.AppMainScene.EnumSubDlg.WndBrooder, null, AppLogic.AppMainScene.EnumSubDlg.GameMonsterPackageMain, bIsReturn);
    }

    public void SetBloodSoulItemID(uint id)
    {
        m_idBloodSoulItem = id;
    }

    /// <summary>The hero's soul item, or null when it has none.</summary>
    public Item GetBloodSoul()
    {
        return m_idBloodSoulItem == 0 ? null : GetItem(m_idBloodSoulItem);
    }

    public void SetPigeonItem(Item item)
    {
        m_PigeonItem = item;
    }

    public void SetMaxMana(int nValue)
    {
        m_nMaxMana = nValue;
    }

    public int GetMaxMana()
    {
        return m_nMaxMana;
    }

    public void SetSoulValue(int nValue)
    {
        m_nSoulValue = nValue;
    }

    public int GetSoulValue()
    {
        return m_nSoulValue;
    }

    public void SetMaxSoulValue(int nValue)
    {
        m_nMaxSoulValue = nValue;
    }

    public int GetMaxSoulValue()
    {
        return m_nMaxSoulValue;
    }

    /// <summary>A fighting attribute of the hero as the game server last sent it (MsgUserAttrib).</summary>
    public void SetUserAttrib(MsgUserAttrib.eUSERATTRIB type, int nValue)
    {
        m_UserAttribs[type] = nValue;
    }

    private int GetUserAttrib(MsgUserAttrib.eUSERATTRIB type)
    {
        int nValue;
        m_UserAttribs.TryGetValue(type, out nValue);
        return nValue;
    }

    public int GetLife()
    {
        return GetUserAttrib(MsgUserAttrib.eUSERATTRIB._USERATTRIB_LIFE);
    }

    public int GetMaxLife()
    {
        return GetUserAttrib(MsgUserAttrib.eUSERATTRIB._USERATTRIB_MAXLIFE);
    }

    public int GetMana()
    {
        return GetUserAttrib(MsgUserAttrib.eUSERATTRIB._USERATTRIB_MANA);
    }

    public int GetMaxAtk()
    {
        return GetUserAttrib(MsgUserAttrib.eUSERATTRIB._USERATTRIB_MAXATK);
    }

    public int GetMaxMagicAtk()
    {
        return GetUserAttrib(MsgUserAttrib.eUSERATTRIB._USERATTRIB_MAXMAGICATK);
    }

    public int GetDef()
    {
        return GetUserAttrib(MsgUserAttrib.eUSERATTRIB._USERATTRIB_DEF);
    }

    public int GetMagicDef()
    {
        return GetUserAttrib(MsgUserAttrib.eUSERATTRIB._USERATTRIB_MAGICDEF);
    }

    public void SetTalenAddattr(int nAttrId, int nValue)
    {
        m_TalentAddAttrs[nAttrId] = nValue;
    }

    public int GetTalenAddattr(int nAttrId)
    {
        int nValue;
        m_TalentAddAttrs.TryGetValue(nAttrId, out nValue);
        return nValue;
    }

    /// <summary>
    /// The hero's strongest element: its points and its type (0 power, 1 earth, 2 wood, 3 water); no points
    /// when it has none.
    /// </summary>
    public void GetMaxElement(ref uint elementPoint, ref int elementType)
    {
        elementPoint = 0;
        elementType = 0;
        for (int i = 0; i < 4; i++)
        {
            int nPoint = GetUserAttrib(MsgUserAttrib.eUSERATTRIB._USERATTRIB_ELEMENT_POWER + i);
            if (nPoint > elementPoint)
            {
                elementPoint = (uint)nPoint;
                elementType = i;
            }
        }
    }
}
