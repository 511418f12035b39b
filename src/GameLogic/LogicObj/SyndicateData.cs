/*
 * Guild data that the game server sends, kept as plain field containers: SyndicateData wraps the
 * attributes of the hero's guild, SynMemberData collects member records by name, and HeroAttribute
 * holds the hero's contribution counters. GameManager keeps one of each in field initializers, and
 * its Init does not replace them as it does the hero, friend and enemy data.
 */
namespace GameLogic.LogicObj
{
    /// <summary>The attributes of the hero's guild (MsgSyndicateAttributeInfo).</summary>
    public class SyndicateAttrInfo
    {
        public uint idSyndicate;
        public int nProffer;
        public long n64SyndicateFund;
        public uint dwGodFieldCrystal;
        public uint dwSynEmoney;
        public uint dwSyndicatePopulation;
        public uint dwSyndicateFamer;
        public ushort usMantle;
        public ushort usRank;
        public byte ucSynRank;
        public byte ucLevel;
        public byte ucMemberTitle;
        public byte ucMemorialLev;
        public uint dwEarth;
        public uint dwFire;
        public uint dwWater;
        public uint dwWind;
        public uint dwExpSpar;
        public uint ucReqSynEudType;
        public byte ucSynEudExist;
        public string szLeader;
        public uint idOriginalSyn;
        public int nDesignation;
        public ulong u64SacredTitleMask;
        public uint idAltarEudCnnMonsterType;
        public ushort usAltarUnlockMask;
        public byte ucAltarLev;
    }

    /// <summary>A guild member looked up by name (MsgSynMemberInfo).</summary>
    public class SynMemberInfo
    {
        public uint dwLookFace;
        public byte nEudProfferSort;
        public int nStatus;
        public byte nTotalProfferSort;
        public short sPk;
        public string szMate;
        public string szName;
        public byte ucLevel;
        public byte ucNobilityRank;
        public byte ucProfession;
        public ushort usChallengePos;
        public ushort usRank;
    }
}

/// <summary>The hero's guild.</summary>
public class SyndicateData
{
    /// <summary>
    /// Created with the holder, so a reader always finds an object here. Before any message
    /// arrives, its fields are zero or null.
    /// </summary>
    public GameLogic.LogicObj.SyndicateAttrInfo synAttrInfo = new GameLogic.LogicObj.SyndicateAttrInfo();
}

/// <summary>The guild members looked up, by name.</summary>
public class SynMemberData
{
    /// <summary>
    /// Uses the default comparer, so names that differ only in case are separate entries.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, GameLogic.LogicObj.SynMemberInfo> members = new System.Collections.Generic.Dictionary<string, GameLogic.LogicObj.SynMemberInfo>();

    public void SetSynMemberInfoTo(GameLogic.LogicObj.SynMemberInfo info)
    {
        // The indexer adds a new name or replaces the earlier record of that name, where Add would
        // throw on a repeat. A null szName throws ArgumentNullException.
        members[info.szName] = info;
    }
}

/// <summary>The hero's contributions to the guild (MsgSynProfferAttrib).</summary>
public class HeroAttribute
{
    public int nProfferBattle;
    public int nProfferMoney;
    public int nProfferEuduation;
    public int nProfferEudemon;
    public int nProfferEmoney;
    public int nProfferBuild;
}
