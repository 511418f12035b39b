/*
 * Keeps one item's values as the game server sends them, through public fields and a long run of
 * one-line setters, and answers the game's questions about the item from those values. Create
 * binds the id and type and looks the type up in GameContents, which supplies the name fallback
 * and, per call, the package type behind IsEquipment and IsTrump. The kind and state tests read
 * bit masks from MonsterSpecialFlag and the status value. Two countdowns keep their own clocks:
 * the egg's hatch time runs on Unity's real time since startup, and the deadline runs on the
 * system clock and is refreshed only by UpdateDeadLine.
 */
using System;
using UnityEngine;

/// <summary>The status bits of an item (CppMsgItemInfo.ucStatus, CppMsgEudInfo_ST.ucFlag).</summary>
public enum eItemStatus
{
    /// <summary>
    /// These bits share the status value with the private STATUS_ constants, which start at 0x04,
    /// and TestStatus reads them.
    /// </summary>
    _ITEM_STATUS_NOT_IDENT = 0x01,
    _ITEM_STATUS_PLUNDER = 0x02,
}

/// <summary>The element of a pet's attack.</summary>
public enum EUDEMON_DAMAGE_TYPE
{
    /// <summary>
    /// SetMonsterDamageType casts any number the server sends, so a pet can hold values this enum
    /// does not name.
    /// </summary>
    DAMAGE_THUNDER = 4,
}

/// <summary>The quality of an identified equipment item (Item.GetQuality).</summary>
public enum EQUIP_QUALITY
{
    /// <summary>
    /// PRIME is 1, PERFECT 2 and ULTIMATE 3. GetQualityColorValue shifts its colour by the quality
    /// minus one.
    /// </summary>
    EQ_QUALITY_PRIME = 1,
    EQ_QUALITY_PERFECT,
    EQ_QUALITY_ULTIMATE,
}

/// <summary>
/// An item of the hero or of another player: a bag item, an equipment, an egg or a pet. Its values are
/// what the game server sends; its name and kind come from the item types of the game contents.
/// </summary>
public class Item
{
    public uint m_id;
    public uint m_idItemType;
    public uint Amount;
    public uint AmountLimit;
    public uint Data;
    public uint DynamicRank;
    public uint MonsterLev;
    public uint MonsterFidelity;
    public uint GodMonsterLev;
    public uint GodRank;
    public uint GodRankSoul;
    public uint CurrentNeedGodRankSoul;
    public uint MonsterCard;
    /// <summary>
    /// The kind bits that IsChildren through IsTokemRank test. Several bits may be set at once.
    /// </summary>
    public uint MonsterSpecialFlag;
    public uint MonsterSpecialFlag2;
    public uint MonsterAddReborTimes;
    public uint MonsterReborTimes;
    /// <summary>
    /// When nonzero, GetResisterBeforeTypeID returns it in place of the current type.
    /// </summary>
    public uint OrgItemType;
    /// <summary>
    /// Tested one bit at a time by TestMonsterAlbeMask.
    /// </summary>
    public uint MonsterAbleMask;
    public int MonsterLife;
    /// <summary>
    /// GetStarLev divides this value by 100.
    /// </summary>
    public int QualityLev;
    // The pet's own name; read, it falls back to the type's name (a booth shows every item by it).
    public string MonsterName
    {
        get { return string.IsNullOrEmpty(m_MonsterName) && m_ItemInfo != null ? m_ItemInfo.szName : m_MonsterName; }
        set { m_MonsterName = value; }
    }
    public string m_strForgeName = "";
    public bool IsGodMonster;
    public bool IsSouldMainPet;
    public bool IsBloodSould;
    public EUDEMON_DAMAGE_TYPE MonsterDamageType;
    // The item's type as the game contents name it; null for a type they do not hold.
    public DataConfig.Item m_ItemInfo;

    /// <summary>
    /// The stored name. The MonsterName property falls back to the type's name when this is null or
    /// empty.
    /// </summary>
    private string m_MonsterName = "";
    private uint m_BoothEPrice;
    private uint m_BoothSellPrice;
    /// <summary>
    /// Seconds as the server sent them. GetEggHatchTime subtracts the real time elapsed since they
    /// were set.
    /// </summary>
    private uint m_EggHatchTime;
    private uint m_EuAttSoulValue;
    private uint m_EudmonAttack1;
    private uint m_EudmonAttack2;
    private uint m_EudmonAttack3;
    private uint m_EudmonAttack4;
    private uint m_ExpType;
    private uint m_ExtraAdditionInfo;
    private uint m_Gem1;
    private uint m_Gem2;
    private uint m_GemAtkType;
    private uint m_GodExpType;
    private uint m_InitDef;
    private uint m_InitDefOrg;
    private uint m_InitLife;
    private uint m_InitLifeOrg;
    private uint m_InitMagic;
    private uint m_InitMagicOrg;
    private uint m_InitPhy;
    private uint m_InitPhyOrg;
    private uint m_Magic1;
    private uint m_Magic2;
    private uint m_Magic3;
    private uint m_MaxEuAttSoulValue;
    private uint m_MonsterDef;
    private uint m_MonsterGrow;
    private uint m_MonsterLuck;
    private uint m_MonsterMagicDef;
    private uint m_MonsterMagicMaxAtk;
    private uint m_MonsterMagicMinAtk;
    private uint m_MonsterMaxAtk;
    private uint m_MonsterMaxLife;
    private uint m_MonsterMinAtk;
    private uint m_MonsterTalent1;
    private uint m_MonsterTalent2;
    private uint m_MonsterTalent3;
    private uint m_MonsterTalent4;
    private uint m_MonsterTalent5;
    private uint m_OwnMonopolyType;
    private uint m_Sagacity;
    private uint m_SecKill;
    /// <summary>
    /// Holds both the eItemStatus bits and the STATUS_ bits.
    /// </summary>
    private uint m_Status;
    private uint m_StudyFlag;
    private uint m_TrumpAdditionCurExp;
    private uint m_WarGhostExp;
    private uint m_Wisdom;
    // The kind bits of a pet (MonsterSpecialFlag, as the server sends it).
    private const uint KIND_CHILD = 0x0001;
    private const uint KIND_SOUL_PET = 0x0002;
    private const uint KIND_RAW = 0x0004;
    private const uint KIND_NECROMANCER = 0x0008;
    private const uint KIND_BEAST_SOUL = 0x0010;
    private const uint KIND_GOD_COMMON = 0x0020;
    private const uint KIND_COMMON = 0x0040;
    private const uint KIND_TOKEM_RANK = 0x0080;
    // The state bits of an item (its status, as the server sends it), after those of eItemStatus.
    private const uint STATUS_SEAL = 0x0004;
    private const uint STATUS_NEW_BIND = 0x0008;
    private const uint STATUS_LOCKED = 0x0010;
    private const uint STATUS_BIND_DOWN = 0x0020;
    private const uint STATUS_SYSTEM_PRESENT = 0x0040;
    private const uint STATUS_CREDIT_BUY = 0x0080;

    private uint m_Gem3;
    private uint m_Gem3Progress;
    private long m_MonsterExp;
    private uint m_NeiDanLev;
    private uint m_LianDanLev;
    // The moment the item's time runs out; 0 for an item with no deadline.
    private DateTime m_DeadLine;
    /// <summary>
    /// The minutes left as last counted. UpdateDeadLine compares against it to report a change.
    /// </summary>
    private int m_nRemainMinutes;
    // When the egg's remaining hatch time was set.
    private float m_fHatchTimeSetAt;

    /// <summary>Makes the item of that id and type; false when the game contents do not hold the type.</summary>
    public bool Create(uint id, uint idItemType)
    {
        m_id = id;
        m_idItemType = idItemType;
        // Null for an unknown type. The id and type are still set, so the item stays usable, with
        // no name fallback and no type info.
        m_ItemInfo = Singleton<GameContents>.Instance.GetItemInfo(idItemType);
        // The type's name, until the server names the pet.
        MonsterName = m_ItemInfo != null ? m_ItemInfo.szName : "";
        return m_ItemInfo != null;
    }

    /// <summary>Pet types differ in their last digit by quality; the rest names the kind.</summary>
    public static bool IsSameMonsterItemType(uint idType1, uint idType2)
    {
        // Integer division drops the last digit. For example, 10123 and 10125 both give 1012 and
        // match, while 10129 and 10130 give 1012 and 1013 and do not.
        return idType1 / 10 == idType2 / 10;
    }

    public ItemContainer.Type GetPackageType()
    {
        return Singleton<GameContents>.Instance.GetItemPackageType(m_idItemType);
    }

    public void SetBoothEPrice(uint value)
    {
        m_BoothEPrice = value;
    }

    public void SetBoothSellPrice(uint value)
    {
        m_BoothSellPrice = value;
    }

    public void SetEggHatchTime(uint value)
    {
        m_EggHatchTime = value;
        // Records the real time of the setting. Real time is not scaled by Time.timeScale, so the
        // countdown keeps pace with the wall clock while the game is paused or slowed.
        m_fHatchTimeSetAt = Time.realtimeSinceStartup;
    }

    public void SetEuAttSoulValue(uint value)
    {
        m_EuAttSoulValue = value;
    }

    public void SetExpType(uint value)
    {
        m_ExpType = value;
    }

    public void SetExtraAdditionInfo(uint value)
    {
        m_ExtraAdditionInfo = value;
    }

    public void SetGem1(uint value)
    {
        m_Gem1 = value;
    }

    public void SetGem2(uint value)
    {
        m_Gem2 = value;
    }

    public void SetGemAtkType(uint value)
    {
        m_GemAtkType = value;
    }

    public void SetGodExpType(uint value)
    {
        m_GodExpType = value;
    }

    public void SetGodMonsterLevel(uint value)
    {
        GodMonsterLev = value;
    }

    public void SetGodRank(uint value)
    {
        GodRank = value;
    }

    public void SetGodRankSoul(uint value)
    {
        GodRankSoul = value;
    }

    public void SetIdCard(uint value)
    {
        MonsterCard = value;
    }

    public void SetInitDef(uint value)
    {
        m_InitDef = value;
    }

    public void SetInitDefOrg(uint value)
    {
        m_InitDefOrg = value;
    }

    public void SetInitLife(uint value)
    {
        m_InitLife = value;
    }

    public void SetInitLifeOrg(uint value)
    {
        m_InitLifeOrg = value;
    }

    public void SetInitMagic(uint value)
    {
        m_InitMagic = value;
    }

    public void SetInitMagicOrg(uint value)
    {
        m_InitMagicOrg = value;
    }

    public void SetInitPhy(uint value)
    {
        m_InitPhy = value;
    }

    public void SetInitPhyOrg(uint value)
    {
        m_InitPhyOrg = value;
    }

    public void SetItemEudmonAttack1(uint value)
    {
        m_EudmonAttack1 = value;
    }

    public void SetItemEudmonAttack2(uint value)
    {
        m_EudmonAttack2 = value;
    }

    public void SetItemEudmonAttack3(uint value)
    {
        m_EudmonAttack3 = value;
    }

    public void SetItemEudmonAttack4(uint value)
    {
        m_EudmonAttack4 = value;
    }

    public void SetMagic1(uint value)
    {
        m_Magic1 = value;
    }

    public void SetMagic2(uint value)
    {
        m_Magic2 = value;
    }

    public void SetMagic3(uint value)
    {
        m_Magic3 = value;
    }

    public void SetMaxEuAttSoulValue(uint value)
    {
        m_MaxEuAttSoulValue = value;
    }

    public void SetMonsterDef(uint value)
    {
        m_MonsterDef = value;
    }

    public void SetMonsterFidelity(uint value)
    {
        MonsterFidelity = value;
    }

    public void SetMonsterGrow(uint value)
    {
        m_MonsterGrow = value;
    }

    public void SetMonsterLev(uint value)
    {
        MonsterLev = value;
    }

    public void SetMonsterLuck(uint value)
    {
        m_MonsterLuck = value;
    }

    public void SetMonsterMagicDef(uint value)
    {
        m_MonsterMagicDef = value;
    }

    public void SetMonsterMagicMaxAtk(uint value)
    {
        m_MonsterMagicMaxAtk = value;
    }

    public void SetMonsterMagicMinAtk(uint value)
    {
        m_MonsterMagicMinAtk = value;
    }

    public void SetMonsterMaxAtk(uint value)
    {
        m_MonsterMaxAtk = value;
    }

    public void SetMonsterMaxLife(uint value)
    {
        m_MonsterMaxLife = value;
    }

    public void SetMonsterMinAtk(uint value)
    {
        m_MonsterMinAtk = value;
    }

    public void SetMonsterRebornTimes(uint value)
    {
        MonsterReborTimes = value;
    }

    public void SetMonsterTalent1(uint value)
    {
        m_MonsterTalent1 = value;
    }

    public void SetMonsterTalent2(uint value)
    {
        m_MonsterTalent2 = value;
    }

    public void SetMonsterTalent3(uint value)
    {
        m_MonsterTalent3 = value;
    }

    public void SetMonsterTalent4(uint value)
    {
        m_MonsterTalent4 = value;
    }

    public void SetMonsterTalent5(uint value)
    {
        m_MonsterTalent5 = value;
    }

    public void SetSagacity(uint value)
    {
        m_Sagacity = value;
    }

    public void SetSecKill(uint value)
    {
        m_SecKill = value;
    }

    public void SetStatus(uint value)
    {
        m_Status = value;
    }

    public void SetStudyFlag(uint value)
    {
        m_StudyFlag = value;
    }

    public void SetTrumpAdditionCurExp(uint value)
    {
        m_TrumpAdditionCurExp = value;
    }

    public void SetWarGhostExp(uint value)
    {
        m_WarGhostExp = value;
    }

    public void SetWisdom(uint value)
    {
        m_Wisdom = value;
    }

    public void SetOwnMonopolyType(uint value)
    {
        m_OwnMonopolyType = value;
    }

    public void SetGem3Info(uint nGem3, uint dwProgress)
    {
        m_Gem3 = nGem3;
        m_Gem3Progress = dwProgress;
    }

    public void SetMonsterExp(long value)
    {
        m_MonsterExp = value;
    }

    public void SetMonsterLife(uint value)
    {
        MonsterLife = (int)value;
    }

    public void SetMonsterDamageType(uint value)
    {
        MonsterDamageType = (EUDEMON_DAMAGE_TYPE)value;
    }

    /// <summary>Kind 0 is the inner pill (nei dan), 1 the refined pill (lian dan).</summary>
    public void SetMonsterLianDanLev(uint value, int nKind)
    {
        // Any kind other than 0 sets the refined pill level.
        if (nKind == 0)
        {
            m_NeiDanLev = value;
        }
        else
        {
            m_LianDanLev = value;
        }
    }

    public void SetNeiDanLev(uint value)
    {
        SetMonsterLianDanLev(value, 0);
    }

    public void SetLianDanLev(uint value)
    {
        SetMonsterLianDanLev(value, 1);
    }

    public void SetGodMonster(bool bGod)
    {
        IsGodMonster = bGod;
    }

    public void SetMonsterName(string strName)
    {
        MonsterName = strName;
    }

    public void SetMonsterQualityLev(int nQualityLev)
    {
        QualityLev = nQualityLev;
    }

    public int GetMonsterQualityLev()
    {
        return QualityLev;
    }

    public string GetMonsterName()
    {
        // The property already falls back to the type's name, so this returns the same value as
        // reading MonsterName.
        return string.IsNullOrEmpty(MonsterName) && m_ItemInfo != null ? m_ItemInfo.szName : MonsterName;
    }

    public int GetStudyFlag()
    {
        return (int)m_StudyFlag;
    }

    public uint GetGodRankSoul()
    {
        return GodRankSoul;
    }

    public int GetEuAttSoulValue()
    {
        return (int)m_EuAttSoulValue;
    }

    public int GetMaxEuAttSoulValue()
    {
        return (int)m_MaxEuAttSoulValue;
    }

    public uint GetBoothEPrice()
    {
        return m_BoothEPrice;
    }

    public uint GetBoothSellPrice()
    {
        return m_BoothSellPrice;
    }

    public uint GetResisterBeforeTypeID()
    {
        // For example, an item of type 20105 with OrgItemType 20101 returns 20101. With
        // OrgItemType 0 it returns 20105.
        return OrgItemType != 0 ? OrgItemType : m_idItemType;
    }

    /// <summary>Seconds left until the egg hatches, counted down from when the server sent it.</summary>
    public int GetEggHatchTime()
    {
        // The elapsed seconds are truncated and the result is clamped at 0. For example, 600 sent
        // at 100 s and read at 350.7 s gives 600 - 250 = 350.
        return Mathf.Max(0, (int)m_EggHatchTime - (int)(Time.realtimeSinceStartup - m_fHatchTimeSetAt));
    }

    public bool IsBeenHatch()
    {
        // Also true for an egg never given a hatch time, since its countdown starts at 0.
        return GetEggHatchTime() <= 0;
    }

    public bool IsChildren()
    {
        // Each kind test masks a single bit, so the tests are independent of one another.
        return (MonsterSpecialFlag & KIND_CHILD) != 0;
    }

    public bool IsSoulPet()
    {
        return (MonsterSpecialFlag & KIND_SOUL_PET) != 0;
    }

    public bool IsRawEudemon()
    {
        return (MonsterSpecialFlag & KIND_RAW) != 0;
    }

    public bool IsNecromancer()
    {
        return (MonsterSpecialFlag & KIND_NECROMANCER) != 0;
    }

    public bool IsBeastSoulMonster()
    {
        return (MonsterSpecialFlag & KIND_BEAST_SOUL) != 0;
    }

    public bool IsGodMonsterCommonType()
    {
        return (MonsterSpecialFlag & KIND_GOD_COMMON) != 0;
    }

    public bool IsMonsterCommonType()
    {
        return (MonsterSpecialFlag & KIND_COMMON) != 0;
    }

    public bool IsTokemRank()
    {
        return (MonsterSpecialFlag & KIND_TOKEM_RANK) != 0;
    }

    public bool IsSealItem()
    {
        // Each state test masks a single bit of the status value as last set by SetStatus.
        return (m_Status & STATUS_SEAL) != 0;
    }

    public bool IsNewBind()
    {
        return (m_Status & STATUS_NEW_BIND) != 0;
    }

    public bool IsMonsterLocked()
    {
        return (m_Status & STATUS_LOCKED) != 0;
    }

    public bool IsMonsterBindDown()
    {
        return (m_Status & STATUS_BIND_DOWN) != 0;
    }

    public bool IsSystemPresent()
    {
        return (m_Status & STATUS_SYSTEM_PRESENT) != 0;
    }

    public bool IsCreditBuyItem()
    {
        return (m_Status & STATUS_CREDIT_BUY) != 0;
    }

    public bool IsEquipment()
    {
        return GetPackageType() == ItemContainer.Type.PACKAGE_EQUIP;
    }

    // A magic weapon: an equipment that carries trump addition experience.
    public bool IsTrump()
    {
        // Needs both tests: a nonzero trump experience on an item that is not equipment does not
        // count.
        return IsEquipment() && m_TrumpAdditionCurExp != 0;
    }

    /// <summary>The pet's star level: one star for each hundred of its quality.</summary>
    public int GetStarLev()
    {
        // Integer division truncates. For example, 350 gives 3 stars and 99 gives 0.
        return QualityLev / 100;
    }

    public string GetMonsterQualityLevName()
    {
        return QualityLev.ToString();
    }

    /// <summary>The quality of an equipment: the last digit of its type (an EQUIP_QUALITY value).</summary>
    public int GetQuality()
    {
        // For example, type 41203 gives 3 (EQ_QUALITY_ULTIMATE). Digits 4 to 9 and 0 are returned
        // as they are, without an enum name.
        return (int)(m_idItemType % 10);
    }

    public string GetQualityName(bool bWithColor, bool bShort, bool bPet)
    {
        // The three flags do not change the result: it is the type's name, or an empty string for
        // an unknown type.
        return m_ItemInfo != null ? m_ItemInfo.szName : "";
    }

    public int GetQualityColorValue(int nQuality)
    {
        // Quality 1 gives 0x00FF00, quality 2 gives 0x01FE00 and quality 3 gives 0x03FC00. Any
        // quality below 1 gives white, 0xFFFFFF.
        return nQuality >= (int)EQUIP_QUALITY.EQ_QUALITY_PRIME ? 0x00FF00 << (nQuality - 1) : 0xFFFFFF;
    }

    public int GetAddition()
    {
        return (int)m_ExtraAdditionInfo;
    }

    public int GetGodAddition()
    {
        return (int)m_Gem3;
    }

    public string GetGodAdditionStr()
    {
        // For example, m_Gem3 of 5 gives "(+5)".
        return string.Format("(+{0})", GetGodAddition());
    }

    public bool TestStatus(eItemStatus status)
    {
        // True when any bit of the given status is set, so a combined mask passes if any one of
        // its bits is set.
        return (m_Status & (uint)status) != 0;
    }

    public bool TestOwnMonopolyType(long nType)
    {
        // The stored value widens to long, and the result is true when the two share any bit.
        return (m_OwnMonopolyType & nType) != 0;
    }

    public bool TestMonsterAlbeMask(int nBit)
    {
        // C# keeps only the low five bits of a uint shift count, so only 0 to 31 name distinct
        // bits, and 32 tests bit 0 again.
        return (MonsterAbleMask & (1u << nBit)) != 0;
    }

    /// <summary>Starts the item's deadline: its time runs out nMinutes from now (none for 0).</summary>
    public void InitDeadLineInfo(int nMinutes)
    {
        m_nRemainMinutes = nMinutes;
        // Zero or negative minutes store DateTime.MinValue, which UpdateDeadLine reads as no
        // deadline. The deadline uses local system time, so a clock change moves it.
        m_DeadLine = nMinutes > 0 ? DateTime.Now.AddMinutes(nMinutes) : DateTime.MinValue;
    }

    /// <summary>Counts the deadline down to now; true when the minutes left have changed.</summary>
    public bool UpdateDeadLine()
    {
        // With no deadline the stored minutes stay as set and no change is reported.
        if (m_DeadLine == DateTime.MinValue)
        {
            return false;
        }
        // Rounds up, so any part of a minute counts as a whole one, and a passed deadline gives 0.
        // For example, 29 min 10 s after a 30-minute start, 0.83 minutes remain and the count is
        // 1.
        int nRemain = Math.Max(0, (int)Math.Ceiling((m_DeadLine - DateTime.Now).TotalMinutes));
        // Right after InitDeadLineInfo(30), about 29.99 minutes remain, which rounds to 30, so no
        // change is reported.
        bool bChanged = nRemain != m_nRemainMinutes;
        m_nRemainMinutes = nRemain;
        return bChanged;
    }

    public int GetRemainMinutes()
    {
        // The count from the last UpdateDeadLine or InitDeadLineInfo, not recomputed here.
        // GameManager.UpdateDeadLineTime refreshes it.
        return m_nRemainMinutes;
    }
}
