using System.Collections.Generic;

/// <summary>The indexes of a merge condition's values (PetMgr.PetRebuildCondition).</summary>
public enum eEudemonConditionIndex
{
    EC_INDEX_LEVEL = 0,
    EC_INDEX_QUALITY,
    EC_INDEX_ZHONGCHENG,
    EC_INDEX_ZHONGLEI,
    EC_INDEX_GOD_LEVEL,
    EC_INDEX_MAXNUM,
}

/// <summary>The hero's pets beyond the packages: which of them serve as counsellors.</summary>
public class EudemonData
{
    public enum eLev
    {
        // The level a child needs to be the main pet of a god merge: the highest of the quality bands.
        EUD_KEEP_LEV_CHILD = 70,
    }

    // The most beast soul a pet's god steps hold.
    public const int eGodRankSoulMaxValue = 10000;

    // The counsellor pets, by pet id: the name of the post each holds (CppMsgOfficialEud).
    public Dictionary<uint, string> counsellors = new Dictionary<uint, string>();

    public bool IsCounsellor(uint idEudemon)
    {
        return counsellors.ContainsKey(idEudemon);
    }

    public string GetCounsellorNameByID(uint idEudemon)
    {
        string strName;
        counsellors.TryGetValue(idEudemon, out strName);
        return strName;
    }
}
