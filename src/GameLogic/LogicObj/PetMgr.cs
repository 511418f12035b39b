/*
 * Holds the pet fusion and feeding rules. A PetMgr instance stores the normal and god-fusion
 * condition lists, while the static checks read them back through the GameManager singleton's
 * petMgr and validate a main pet and a sub pet. Each check returns false at the first rule that
 * fails. A bMsg flag decides whether the failure is passed to ND.ShowOk, and a ref bFeed flag is
 * set only when a level shortfall is the reason. GetTips, GetBloodNeed and the blood-string
 * helpers reuse the same thresholds to build display text, and IsBloodValid compares the needed
 * soul value with the current one.
 */
using System.Collections.Generic;
using ProtoTable;
using UnityEngine;

namespace GameLogic.LogicObj
{
    // 怪物合体管理器。
    // 负责管理怪物的成长和进化等。
    public class PetMgr
    {
        /// <summary>
        /// Values are stored as uint in MonsterMergeData.nType; SRC_TOTALNUM follows five entries,
        /// so it equals 5 and can serve as their count.
        /// </summary>
        public enum eSRC
        {
            SRC_LEV = 0 ,    //使用经验,最终等级
            SRC_SCORE ,             //使用根骨，最终品质   
            SRC_FAMILI ,           // 使用亲密度，最终亲密度
            SRC_ATTRIB ,          // 使用属性，转移属性
            SRC_GROWSCORE  ,//使用生命资质值
            SRC_TOTALNUM ,  //SRC Type
        };

        /// <summary>
        /// SRC_TOTALNUM_GOD follows seven entries and so equals 7, usable as the count of god
        /// sources.
        /// </summary>
        public enum eSRCGod
        {
            SRC_LEV_GOD = 0,    //使用兽魂值,最终等级
            SRC_SCORE_GOD,             //使用兽魂值，最终根骨   
            SRC_FAMILI_GOD,           // 使用兽魂值，最终亲密度
            SRC_ATTRIB_GOD,          // 使用属性，转移属性
            SRC_GOD_LEV_GOD,        //兽魂值最终化神等级
            SRC_GOD_GROWSCORE,      //兽魂值最终化神资质
            SRC_GROWSCORE_TOTAL_GOD, //总共化神经验
            SRC_TOTALNUM_GOD,  //GOD_SRC Type
        }

        /// <summary>
        /// Holds the parameters of one merge request; nType carries an eSRC value cast to uint.
        /// </summary>
        public class MonsterMergeData
        {
            public uint nType { get; set; }
            public int nPriId { get; set;}
            public int nSecId { get; set; }
            public int nData1 { get; set; }
            public int nUseGoods { get; set; }            
            public int nSavaData { get; set; }

            /// <summary>
            /// Resets the type to SRC_LEV and zeroes nPriId, nSecId, nData1 and nUseGoods.
            /// </summary>
            public void Clear() 
            {
                // SRC_LEV is 0, so a cleared request defaults to an experience-based merge.
                nType = (uint)eSRC.SRC_LEV;
                nPriId = 0;
                nSecId = 0;
                nData1 = 0;
                nUseGoods = 0;
                
            }
        }


        public const uint EUD_FEED_MAX_TIMES = 10;  //普通喂养上限次数。

        /// <summary>
        /// Indexed by eEudemonConditionIndex; a zero at the quality or damage-type index turns that
        /// check off in CheckSubState and GetTips.
        /// </summary>
        private List<long> m_ListPetRebuildCondition = new List<long>();    //普通融合。
        private List<long> m_ListGodPetRebuildCondition = new List<long>(); // 化神融合条件。

        // 构造函数。
        public PetMgr()
        {
            // Both lists are filled with EC_INDEX_MAXNUM zeros so CheckSubState and GetTips can
            // index them before any condition is set; zeros mean level 0, no quality requirement
            // and no damage-type requirement.
            for (int i = 0; i < (int)eEudemonConditionIndex.EC_INDEX_MAXNUM; ++i)
            {
                m_ListPetRebuildCondition.Add(0);
                m_ListGodPetRebuildCondition.Add(0);
            }

            // The merge data object is created once here and is reached afterwards through
            // m_MonsterMergeData.
            m_MonsterMergeData = new MonsterMergeData();
        }

        // 设置怪物进化条件。
        public void SetRebuildCondition(List<long> vecCondition, bool bGod)
        {
            // The caller's list is stored by reference, not copied, so later changes to
            // vecCondition show up in the checks. It must hold at least EC_INDEX_MAXNUM entries,
            // or the indexed reads in CheckSubState and GetTips throw.
            if (bGod)
            {
                // Clear empties the previous list object itself, so any reference obtained earlier
                // from GodPetRebuildCondition or PetRebuildCondition becomes empty too.
                m_ListGodPetRebuildCondition.Clear();
                m_ListGodPetRebuildCondition = vecCondition;
            }
            else
            {
                m_ListPetRebuildCondition.Clear();
                m_ListPetRebuildCondition = vecCondition;
            }
        }

        /// <summary>
        /// Decides whether pItem may be the main pet of a fusion. Checks run in a fixed order and
        /// the first failure wins, so a god fusion on a non-god item fails before any level rule.
        /// bFeed comes back true only when a level shortfall is the reason, so feeding could make
        /// the pet eligible.
        /// </summary>
        public static bool CheckMainState(Item pItem, ref bool bFeed, bool bMsg = false, bool bGod = false)
        {
            bool bRet = true;
            int nQualityLev = pItem.QualityLev;
            int nMonsterLev = (int)pItem.MonsterLev;
            // bFeed is reset first so every return path leaves it with a defined value.
            bFeed = false;

            // 不是神体
             if (bGod && !pItem.IsGodMonster)
             {
                 bRet = false;
                // With bMsg false nothing is passed to ND.ShowOk, and only the return value and
                // bFeed carry the result.
                if (true == bMsg)
                    ND.ShowOk(30078);   //"操作宠物不是神体"
                return bRet;
             }

             HeroData hero = Singleton<GameManager>.Instance.heroDataPool;

            // 灵兽。
            if (pItem.IsSouldMainPet)
            {
                // Soul main pets need level 40, or 70 in a god fusion. Once they pass the level
                // check they are accepted at once, skipping every rule below.
                int nBaseMaxLevel = 40;
                if (bGod)
                    nBaseMaxLevel = 70;
                if (nMonsterLev < nBaseMaxLevel)
                {
                    bRet = false;
                    bFeed = true;
                    if (true == bMsg)
                    {
                         // The required level goes into string 30614, so the message shows 40 or
                         // 70.
                         string sErrMsg = string.Format(ND.GET_STR(30614), nBaseMaxLevel);
                         ND.ShowOk(sErrMsg);    // 灵兽无法融合
                    }
                return bRet;
                }
                else
                {
                    bRet = true;
                    return bRet;
                }
            }

            // < 神兽(500以下的神兽，融合物品时只需要40级)
            // 从 40 到 70
            // 生命资质低于500的神兽，在兽魂值必须大于2000的情况下作为融合物。兽魂值必须大于6000的情况下作为融合主兽
            if (pItem.IsChildren() || pItem.IsBloodSould)
            {
                // Threshold by quality: 1000 or more needs level 70, 500 to 999 needs 50, and
                // below 500 needs 40. For example, a quality-650 child at level 45 fails with
                // bFeed set. The if/else chain always replaces the initial enum value.
                int nBaseMaxLevel = (int)EudemonData.eLev.EUD_KEEP_LEV_CHILD;
                {
                    int monsterQuality = pItem.GetMonsterQualityLev();
                    if (monsterQuality >= 1000)
                    {
                        nBaseMaxLevel = 70;
                    }
                    else if (monsterQuality >= 500)
                    {
                        nBaseMaxLevel = 50;
                    }
                    else
                    {
                        nBaseMaxLevel = 40;
                    }
                }

                // A god fusion drops the quality threshold and uses EUD_KEEP_LEV_CHILD instead.
                if (bGod)
                    nBaseMaxLevel = (int)EudemonData.eLev.EUD_KEEP_LEV_CHILD;
                if (nMonsterLev < nBaseMaxLevel)
                {
                    bRet = false;
                    // Only children set bFeed here; a blood-soul item below the level fails
                    // without suggesting feeding.
                    if (pItem.IsChildren())
                        bFeed = true;
                    if (true == bMsg)
                    {
                         string sErrMsg = string.Format(ND.GET_STR(30615), nBaseMaxLevel);
                         ND.ShowOk(sErrMsg);    // 神兽无法做为主件进行融合
                    }
                    return bRet;
                }
                else
                {
                    if (pItem.IsChildren())
                    {
                        // Children that meet the level also need enough soul value: quality up to
                        // 510 needs 2000, up to 1010 needs 3000, higher needs 6000, and god fusion
                        // always needs 6000. These bands differ from the level bands, so quality
                        // 505 needs level 50 but only 2000 soul value.
                        int nNeedAttSoulValue = 6000;
                        int monsterQuality = pItem.GetMonsterQualityLev();
                        if (monsterQuality <= 510)
                        {
                            nNeedAttSoulValue = 2000;
                        }
                        else if (monsterQuality <= 1010)
                        {
                            nNeedAttSoulValue = 3000;
                        }
                        else
                        {
                            nNeedAttSoulValue = 6000;
                        }

                        if (bGod)
                        {
                            nNeedAttSoulValue = 6000;
                        }

                        int nAttSoulValue = (int)pItem.GetEuAttSoulValue();
                        if (nAttSoulValue < nNeedAttSoulValue)
                        {
                            bRet = false;
                            if (true == bMsg)
                            {
                                string sErrMsg = string.Format(ND.GET_STR(30616), nNeedAttSoulValue);
                                ND.ShowOk(sErrMsg);
                            }
                            return bRet;
                        }
                    }
                    // Blood-soul items, and children with enough soul value, pass here without
                    // reaching the generic checks below.
                    bRet = true;
                    return bRet;
                }
            }
            else if (pItem.IsSoulPet())     // 野兽魂石
            {
                // These refusals only apply to items that are not soul main pets, children or
                // blood souls, since those have already returned above.
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30075);    // 野兽魂石
                return bRet;
            }            
            else if (pItem.IsGodMonsterCommonType())     // 化神通灵
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30076);    // 化神通灵无法作为主件进行融合
                return bRet;
            }
            else if (pItem.MonsterLife <= 0)     //  兽魂不能进化
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30077);    //"该兽魂不能进化"
                return bRet;
            }
            // The summon-book check applies only to normal fusion. Both ids are compared through
            // Item.IsSameMonsterItemType against the item's pre-registration type.
            if (false == bGod)
            {
                // 生命神女召唤之书 
                if (Item.IsSameMonsterItemType(pItem.GetResisterBeforeTypeID(), 1071070) || Item.IsSameMonsterItemType(pItem.GetResisterBeforeTypeID(), 1071860))
                {
                    bRet = false;
                    if (true == bMsg)
                        ND.ShowOk(30153);    // 生命神女召唤之书无法作为主件进行融合
                    return bRet;
                }
            }

            // Generic level rule for the remaining main pets, with the same bands as children:
            // quality 1000 or more needs 70, 500 or more needs 50, otherwise 40. Each shortfall
            // sets bFeed.
            if (nQualityLev >= 1000)
            {
                if (nMonsterLev < 70)
                {
                    bRet = false;
                    bFeed = true;
                     if (true == bMsg)
                          ND.ShowOk(30070);  //    "1000品以下的神兽至少需要达到70级才能做为主件进行融合 "
                    return bRet;
                }
            }
            else if (pItem.QualityLev >= 500)
            {
                if (nMonsterLev < 50)
                {
                    bRet = false;
                    bFeed = true;
                     if (true == bMsg)
                          ND.ShowOk(30071);  //    "500品以下的神兽至少需要达到50级才能做为主件进行融合 "
                    return bRet;
                }
            }
            else
            {
                if (nMonsterLev < 40)
                {
                    bRet = false;
                    bFeed = true;
                     if (true == bMsg)
                          ND.ShowOk(30072);  //    "500品以下神兽至少需要达到40级才能做为融合物"
                     return bRet;
                }
            }


            // Reaching the end means every rule that applied has passed.
            return bRet;
        }

        /// <summary>
        /// Decides whether pSubItem may be consumed into pMainItem. Conditions come from the
        /// singleton's petMgr rather than from any instance, so they reflect whatever
        /// SetRebuildCondition last stored there. Rejections run in a fixed order and return at the
        /// first failure, which decides the message shown.
        /// </summary>
        public static bool CheckSubState(Item pSubItem, Item pMainItem, ref bool bFeed, bool bMsg = false, bool bGod = false)
        {
            GameManager gameMgr = Singleton<GameManager>.Instance;
            // bFeed is reset up front; every rejection except the final level check leaves it
            // false.
            bFeed = false;
            // (0) 获取条件
            List<long> vecCondition = gameMgr.petMgr.PetRebuildCondition;
            List<long> vecConditionGod = gameMgr.petMgr.GodPetRebuildCondition;
            // Normal-fusion values are read first and overwritten from the god list when bGod is
            // set. The god-level requirement is always taken from the god list.
            long nNeedLv = vecCondition[(int)eEudemonConditionIndex.EC_INDEX_LEVEL];
            long nNeedMonsterFidelity = vecCondition[(int)eEudemonConditionIndex.EC_INDEX_ZHONGCHENG];
            long nNeedQuality = vecCondition[(int)eEudemonConditionIndex.EC_INDEX_QUALITY];
            long nNeedDamageType = vecCondition[(int)eEudemonConditionIndex.EC_INDEX_ZHONGLEI];

            long nNeedGodLevel = vecConditionGod[(int)eEudemonConditionIndex.EC_INDEX_GOD_LEVEL];

            if (bGod)
            {
                nNeedLv = vecConditionGod[(int)eEudemonConditionIndex.EC_INDEX_LEVEL];
                nNeedMonsterFidelity = vecConditionGod[(int)eEudemonConditionIndex.EC_INDEX_ZHONGCHENG];
                nNeedQuality = vecConditionGod[(int)eEudemonConditionIndex.EC_INDEX_QUALITY];
                nNeedDamageType = vecConditionGod[(int)eEudemonConditionIndex.EC_INDEX_ZHONGLEI];
            }

            bool bRet = true;
            // (1) 喂养灵兽。
            if (pSubItem.IsSouldMainPet)
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30073);   //"灵兽无法作为融合物"
                return bRet;
            }

            // 融合神体的主兽不能是野兽魂石
            if (pSubItem.IsSoulPet() && !pMainItem.IsSouldMainPet)
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30114);   //"野兽魂石无法作为融合物(不能对神兽分为融合)"
                return bRet;
            }

            // (2) 喂养神兽。
            if (pSubItem.IsChildren())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30617);   //"神兽无法作为融合物"
                return bRet;
            }

            // (3) 喂养野兽魂石。
            if (pSubItem.IsRawEudemon())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30080);   //"野兽魂石无法作为融合物"
                return bRet;
            }

           // (4) 喂养封印。
            if (pSubItem.IsSealItem() && !pMainItem.IsSealItem())
            {
                // Reached only when the sub is sealed and the main is not; a sealed main accepts
                // sealed subs. Bound subs follow the same pattern below.
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30081);   //"封印怪物无法作为融合物"
                return bRet;
            }

            // 喂养绑定神兽(操作宠物是绑定神兽) 
            if (pSubItem.IsNewBind() && !pMainItem.IsNewBind()) 
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30082);   //"绑定神兽无法作为融合物"
                return bRet;
            }

            // (5) 从黑市中购买的怪物无法喂养。
            if (pSubItem.TestStatus(eItemStatus._ITEM_STATUS_PLUNDER))
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30152);   //"从黑市购买的怪物无法作为融合物"
                return bRet;
            }

            // 检查神兽是否锁定
            if (pSubItem.IsMonsterLocked())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30618);   //"锁定的神兽无法作为融合物"
                return bRet;
            }

            // 检查神兽是否归灵
            if (pSubItem.IsMonsterBindDown())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30619);   //"归灵的神兽无法作为融合物"
                return bRet;
            }

            // 检查神兽是否可用
            if (pSubItem.MonsterLife <= 0)
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30077);   //"该兽魂不能进化"
                return bRet;
            }

            // 检查神兽的品阶。
            if (IsTopQualityPet(pSubItem))
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30111);   //"至尊品阶的神兽无法作为融合物"
                return bRet;
            }

            // 是否为化神兽魂。
            if (!bGod && pSubItem.IsGodMonsterCommonType())
            {
                // In a god fusion a god common-type sub is not refused here; the type rules below
                // decide whether it matches.
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30083);   //"化神兽魂无法作为融合物"
                return bRet;
            }

            // 检查神兽的魔纹。
            if (pSubItem.IsTokemRank())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30084);   //"神兽魔化后无法作为融合物"
                return bRet;
            }

            // 是否为出战神兽
            if(gameMgr.heroDataPool.eudemonData.IsCounsellor(pSubItem.m_id))
            {
                // The message names the deployed pet, looked up through GetCounsellorNameByID.
                bRet = false;
                if (true == bMsg)
                {
                    string sErrMsg = string.Format(ND.GET_STR(30633), gameMgr.heroDataPool.eudemonData.GetCounsellorNameByID(pSubItem.m_id));
                    ND.ShowOk(sErrMsg);    // 出战神兽无法作为融合物
                }
               return bRet;
            }

            // (6) 喂养条件检查
            if (pMainItem.IsChildren() || pMainItem.IsBloodSould)
            {
                // When the main is a child or a blood soul, god fusion needs a same-series sub or
                // a god common type, and normal fusion refuses any god monster sub.
                if (bGod)
                {
                    if (!Item.IsSameMonsterItemType(pSubItem.m_idItemType, pMainItem.GetResisterBeforeTypeID()) && !pSubItem.IsGodMonsterCommonType())
                    {
                        bRet = false;
                        if (true == bMsg)
                            ND.ShowOk(30620);   //"非同系列神兽无法作为融合物"
                        return bRet;
                    }
                }
                else
                {
                    if (pSubItem.IsGodMonster)
                    {
                        bRet = false;
                        if (true == bMsg)
                            ND.ShowOk(30621);   //"普通神兽无法融合化神神兽"
                        return bRet;
                    }
                }
            }
            else if (pMainItem.IsSouldMainPet)
            {
                // When the main is a soul main pet, god fusion accepts god common types or
                // same-series subs. Normal fusion also accepts soul pets and common types, but
                // never a god monster.
                if (bGod)
                {
                    if (!pSubItem.IsGodMonsterCommonType() && !Item.IsSameMonsterItemType(pSubItem.m_idItemType, pMainItem.GetResisterBeforeTypeID()))
                    {
                        bRet = false;
                        if (true == bMsg)
                            ND.ShowOk(30622);   //"非同系列灵兽和化神通灵无法作为融合物"
                        return bRet;
                    }
                }
                else
                {
                    if (!pSubItem.IsSoulPet() && !pSubItem.IsMonsterCommonType() && !Item.IsSameMonsterItemType(pSubItem.m_idItemType, pMainItem.GetResisterBeforeTypeID()))
                    {
                        bRet = false;
                        if (true == bMsg)
                            ND.ShowOk(30085);   //"非同系列灵兽和普通神兽无法作为融合物"
                        return bRet;
                    }
                    if (pSubItem.IsGodMonster)
                    {
                        bRet = false;
                        if (true == bMsg)
                            ND.ShowOk(30621);   //"普通神兽无法融合化神神兽"
                        return bRet;
                    }
                }
            }
            else
            {
                // For other mains in normal fusion, a common-type sub going into a common-type
                // main must exactly match the main's pre-registration type id, unless the main
                // passes TestMonsterAlbeMask(2). A non-common sub needs the same series, unless
                // both are necromancers.
                if (!bGod)
                {
                    if (pSubItem.IsMonsterCommonType())
                    {
                        if (pMainItem.IsMonsterCommonType() && pSubItem.m_idItemType != pMainItem.GetResisterBeforeTypeID() && false == pMainItem.TestMonsterAlbeMask(2))
                        {
                            bRet = false;
                            if (true == bMsg)
                                ND.ShowOk(30085);   //"非同系列灵兽和普通神兽无法作为融合物"
                            return bRet;
                        }
                    }
                    else
                    {
                        if ((!pSubItem.IsNecromancer() || !pMainItem.IsNecromancer()) && !Item.IsSameMonsterItemType(pSubItem.m_idItemType, pMainItem.GetResisterBeforeTypeID()))
                        {
                            bRet = false;
                            if (true == bMsg)
                                ND.ShowOk(30085);   //"非同系列灵兽和普通神兽无法作为融合物"
                            return bRet;
                        }
                    }
                }
                else
                {
                    // 化神时主副兽同类型检查
                    if (pSubItem.IsGodMonsterCommonType())
                    {
                        // Under god fusion, a god common-type sub must exactly match a god
                        // common-type main's pre-registration type. Otherwise a plain common type
                        // is refused and any other sub needs the same series.
                        if (pMainItem.IsGodMonsterCommonType() &&
                            pSubItem.m_idItemType != pMainItem.GetResisterBeforeTypeID())
                        {
                            bRet = false;
                            if (true == bMsg)
                                ND.ShowOk(30085);   //"非同系列灵兽和普通神兽无法作为融合物"
                            return bRet;
                        }
                    }
                    else
                    {
                        if (pSubItem.IsMonsterCommonType())
                        {
                            bRet = false;
                            if (true == bMsg)
                                ND.ShowOk(30115);   //"普通神兽无法作为化神神兽的副兽"
                            return bRet;
                        }
                        else
                        {
                            if (!Item.IsSameMonsterItemType(pSubItem.m_idItemType, pMainItem.GetResisterBeforeTypeID()))
                            {
                                bRet = false;
                                if (true == bMsg)
                                    ND.ShowOk(30085);   //"非同系列灵兽和普通神兽无法作为融合物"
                                return bRet;
                            }
                        }

                    }
                }
            }

            // 检查神兽的化神等级限制
            if (bGod && pSubItem.GodMonsterLev < nNeedGodLevel)
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30119, nNeedGodLevel);
                return bRet;
            }
            // 检查神兽的品阶。
            if (nNeedQuality != 0 && pSubItem.QualityLev < nNeedQuality)
            {
                // A zero quality requirement turns this check off; for example, a need of 600
                // rejects a sub at quality 550.
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30116, nNeedQuality);
                return bRet;
            }
            // 检查神兽的亲密度。
            if (pSubItem.MonsterFidelity < nNeedMonsterFidelity)
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30118, nNeedMonsterFidelity);
                return bRet;
            }
            // 检查神兽神兽的类型。
            if (nNeedDamageType != 0
                && (int)pSubItem.MonsterDamageType != nNeedDamageType
                && nNeedDamageType != 5                                                  // 5 无类型
                && pSubItem.MonsterDamageType != EUDEMON_DAMAGE_TYPE.DAMAGE_THUNDER      // 4 雷电属性无效
                )
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30117, nNeedDamageType);
                return bRet;
            }
            // (4) 检查神兽的等级。 
            if (bRet && pSubItem.MonsterLev < nNeedLv)
            {
                // The level shortfall is checked last and returns false with bFeed set, but passes
                // nothing to ND.ShowOk.
                bRet = false;
                bFeed = true;
            }
            return bRet;
        }

        /// <summary>
        /// Checks whether pItem can be the main pet when fusing into beast-soul value. In order it
        /// needs: god level 15, a god rank of at least 1, god-rank soul below the max and below the
        /// current star's need, then level 70. Only the level shortfall sets bFeed.
        /// </summary>
        public static bool CheckMainStateByGodSoul(Item pItem, ref bool bFeed, bool bMsg = false)
        {
            bFeed = false;
            bool bRet = true;
            int nQualityLev = pItem.QualityLev;
            int nMonsterLev = (int)pItem.MonsterLev;
            GameManager gameMgr = Singleton<GameManager>.Instance;
            HeroData hero = gameMgr.heroDataPool;
            Item bsItem = hero.GetBloodSoul();
            
            // Unlike CheckMainState there is no shortcut for soul main pets or children; every
            // item goes through the same ordered checks.
            if (pItem.IsSoulPet())     // 野兽魂石
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30075);    // 野兽魂石
                return bRet;
            }
            else if (pItem.IsGodMonsterCommonType())     // 化神通灵
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30076);    // 化神通灵无法作为主件进行融合
                return bRet;
            }
            else if (pItem.MonsterLife <= 0)     //  兽魂不能进化
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30077);    //"该兽魂不能进化"
                return bRet;
            }
            else if (pItem.GodMonsterLev < 15)      // 化神等级低于15
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30121, pItem.MonsterName);    // "化神兽魂等级不足15级，无可用兽魂"
                return bRet;
            }
            else if (1 > pItem.GodRank)
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30122);
                return bRet;
            }
            else if (pItem.GodRankSoul >= (uint)EudemonData.eGodRankSoulMaxValue)      // 兽魂已满
            {
                // A GodRankSoul at or above eGodRankSoulMaxValue counts as full.
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30123);    // 兽魂已满
                return bRet;
            }
            else if (pItem.CurrentNeedGodRankSoul <= pItem.GodRankSoul)      // 当前星
            {
                // Fails once the stored soul already reaches the current star's need; for example,
                // a need of 500 with 500 stored is refused.
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30124);    // 当前星
                return bRet;
            }

            // After the god checks, every main needs level 70 regardless of quality, and falling
            // short sets bFeed.
            if (nMonsterLev < 70)
            {
                bRet = false;
                bFeed = true;
                if (true == bMsg)
                    ND.ShowOk(30120);
                return bRet;
            }

            // Only children need 6000 soul value here, whatever their quality; other items that
            // reach this point pass.
            if (pItem.IsChildren())
            {
                int nNeedAttSoulValue = 6000;
                int nAttSoulValue = (int)pItem.GetEuAttSoulValue();
                if (nAttSoulValue < nNeedAttSoulValue)
                {
                    bRet = false;
                    string sErrMsg = string.Format(ND.GET_STR(30616), nNeedAttSoulValue);
                    if (true == bMsg)
                        ND.ShowOk(sErrMsg);
                    return bRet;
                }
                
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Validates a sub pet for beast-soul fusion with ordered early returns like CheckSubState,
        /// but without the condition lists. The only level floor is a fixed 40, and a shortfall
        /// sets bFeed and passes 30126 to ND.ShowOk.
        /// </summary>
        public static bool CheckSubStateByGodSoul(Item pSubItem, Item pMainItem, ref bool bFeed, bool bMsg = false)
        {
            bool bRet = true;

            GameManager gameMgr = Singleton<GameManager>.Instance;
            HeroData hero = gameMgr.heroDataPool;
            // This compares references, so only the hero's current blood-soul item object itself
            // is refused, not another item with equal values.
            if (object.ReferenceEquals(hero.GetBloodSoul(), pSubItem))
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30623);   //兽魂操作宠物无法用来作为喂养物
                return bRet;
            }
            if (pSubItem.IsSouldMainPet)
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30073);   //"灵兽无法作为融合物"
                return bRet;
            }

            // 融合神体的主兽不能是野兽魂石
            if (pSubItem.IsSoulPet() && !pMainItem.IsSouldMainPet)
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30114);   //"野兽魂石无法作为融合物(不能对神兽分为融合)"
                return bRet;
            }

                        // (2) 喂养神兽。
            if (pSubItem.IsChildren())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30617);   //"神兽无法作为融合物"
                return bRet;
            }

            // (3) 喂养野兽魂石。
            if (pSubItem.IsSoulPet())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30079);   //"兽魂宠物无法作为融合物"
                return bRet;
            }

            // (3) 喂养野兽魂石。
            if (pSubItem.IsRawEudemon())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30080);   //"野兽魂石无法作为融合物"
                return bRet;
            }

            // (4) 喂养封印。
            if (pSubItem.IsSealItem() && !pMainItem.IsSealItem())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30081);   //"封印怪物无法作为融合物"
                return bRet;
            }

            // 喂养绑定神兽(操作宠物是绑定神兽) 
            if (pSubItem.IsNewBind() && !pMainItem.IsNewBind())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30082);   //"绑定神兽无法作为融合物"
                return bRet;
            }

            // 检查神兽是否可用
            if (pSubItem.MonsterLife <= 0)
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30077);   //"该兽魂不能进化"
                return bRet;
            }

            // 检查神兽的品阶。
            if (IsTopQualityPet(pSubItem))
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30111);   //"至尊品阶的神兽无法作为融合物"
                return bRet;
            }

            // 是否为化神兽魂。
            if (pSubItem.IsGodMonsterCommonType())
            {
                // Here god common types are refused outright, unlike in CheckSubState's god
                // fusion.
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30083);   //"化神兽魂无法作为融合物"
                return bRet;
            }

            // 小于50级的神兽不允许融合进兽魂
            if (!pSubItem.IsBeastSoulMonster())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30125);   //"50级以下的神兽无法融合兽魂"
                return bRet;
            }

            // 检查神兽的魔纹。
            if (pSubItem.IsTokemRank())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30084);   //"神兽魔化后无法作为融合物"
                return bRet;
            }

            // 从黑市中购买的怪物无法喂养。
            if (pSubItem.TestStatus(eItemStatus._ITEM_STATUS_PLUNDER))
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30152);   //"从黑市购买的怪物无法作为融合物"
                return bRet;
            }

            // 检查神兽是否锁定
            if (pSubItem.IsMonsterLocked())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30618);   //"锁定的神兽无法作为融合物"
                return bRet;
            }

            // 检查神兽是否归灵
            if (pSubItem.IsMonsterBindDown())
            {
                bRet = false;
                if (true == bMsg)
                    ND.ShowOk(30619);   //"归灵的神兽无法作为融合物"
                return bRet;
            }

            // 是否为出战神兽
            if (gameMgr.heroDataPool.eudemonData.IsCounsellor(pSubItem.m_id))
            {
                bRet = false;
                if (true == bMsg)
                {
                    string sErrMsg = string.Format(ND.GET_STR(30633), gameMgr.heroDataPool.eudemonData.GetCounsellorNameByID(pSubItem.m_id));
                    ND.ShowOk(sErrMsg);    // 出战神兽无法作为融合物
                }
                return bRet;
            }

            // This level floor is fixed at 40 rather than coming from the rebuild conditions.
            if (pSubItem.MonsterLev < 40)
            {
                bRet = false;
                bFeed = true;
                if (true == bMsg)
                    ND.ShowOk(30126);
                return bRet;
            }

            return bRet;
        }

        /// <summary>
        /// Every refusal is passed to ND.ShowOk, since there is no bMsg flag. Checks in order: hero
        /// level 20, monster not at m_unMonsterFullLevel, monster level below hero level plus 3.
        /// </summary>
        public static bool IsCanFeedMonster(Item pItem)
        {
            // The hero level floor is a local constant of 20.
            int nPET_ENABLE_FEED_MINLVL = 20;
            HeroData hero = Singleton<GameManager>.Instance.heroDataPool;
            uint nHeroLev = hero.HeroUserInfo.ucLevel;
            if ((int)nHeroLev < nPET_ENABLE_FEED_MINLVL)
            {
                ND.ShowOk(30060);    // 20级才能喂养神兽
                return false;
            }

            // 检查神兽是否满了。
            if (pItem.MonsterLev == Singleton<GameManager>.Instance.petMgr.m_unMonsterFullLevel)
            {
                // The monster level is compared by equality with m_unMonsterFullLevel of the
                // singleton's petMgr.
                ND.ShowOk(30061);    // 神兽已满级
                return false;
            }

            // 检查神兽的等级。
            if (pItem.MonsterLev >= 3 + nHeroLev)
            {
                 // For example, with hero level 30 a level-33 pet is refused and a level-32 pet
                 // may be fed.
                 ND.ShowOk(30062, pItem.MonsterName);    // 无法喂养神兽XX，该神兽级别超过角色级别+3级
                return false;
            }

            return true; // 可喂养。
        }


        // 是否为至尊品阶的怪物。
        public static bool IsTopQualityPet(Item pItem)
        {
            // Returns false when the hero has no pet package container; otherwise the container
            // decides.
            ItemContainer container = Singleton<GameManager>.Instance.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
            return container != null && container.IsTopQualityPet(pItem);
        }

        // 获取提示信息
        public static string GetTips(Item pItem, bool bMainPet, MonsterMergeDlg.eCheckState eState ,Item pMainItem = null)
        {
            // MonsterDamageType is used as an index into this array, so its numeric value must be
            // 0 to 5 or the lookup throws.
            uint[] attribId = new uint[6] { 30098, 30099, 30100, 30101, 30102, 30103 };
            int nQualityLev = pItem.QualityLev;
            int nMonsterLev = (int)pItem.MonsterLev;
            // Tips are built line by line with newline separators, and the first line names the
            // monster.
            string szTips = string.Format(ND.GET_STR(30154), pItem.MonsterName);
            szTips += "\n";
            // 设置喂养后的兽魂。
            if (bMainPet)
            {
                szTips += string.Format(ND.GET_STR(30091), pItem.m_ItemInfo.szName);
                szTips += "\n";

                // For the main pet, CHECK_MAIN and CHECK_GOD reuse the quality bands of
                // CheckMainState's generic rule, CHECK_PET needs level 70, and any other state
                // leaves the level marked as fine.
                bool bCanNextLev = true;
                switch (eState)
                {
                    case MonsterMergeDlg.eCheckState.CHECK_MAIN:
                    case MonsterMergeDlg.eCheckState.CHECK_GOD:
                        if (nQualityLev >= 1000)
                        {
                            if (nMonsterLev < 70)
                                bCanNextLev = false;
                        }
                        else if (pItem.QualityLev >= 500)
                        {
                            if (nMonsterLev < 50)
                                bCanNextLev = false;
                        }
                        else
                        {
                            if (nMonsterLev < 40)
                                bCanNextLev = false;
                        }
                        break;
                    case MonsterMergeDlg.eCheckState.CHECK_PET:
                        if (nMonsterLev < 70)
                            bCanNextLev = false;    
                        break;
                }
                if (bCanNextLev)
                    szTips += string.Format(ND.GET_STR(30092), pItem.MonsterLev);    // 最高可能升级到XX
                else
                    szTips += string.Format(ND.GET_STR(30093), pItem.MonsterLev);    // 无法继续升级
                szTips += "\n";
                int nScore = Mathf.Max(0, pItem.QualityLev);
                szTips += string.Format(ND.GET_STR(30094), pItem.QualityLev);    
                szTips += "\n";
                szTips += string.Format(ND.GET_STR(30096), ND.GET_STR(attribId[(int)pItem.MonsterDamageType]));    // 类别：XX
            }
            else
            {
                // Each flag picks between a passing and a failing string id for one tip line;
                // flags stay true for states the switch does not handle.
                bool bCanNextLev = true;
                bool bCanNextScore = true;
                bool bCanNextType = true;
                bool bCanNextDamageType = true;

                GameManager gameMgr = Singleton<GameManager>.Instance;
                List<long> vecCondition;
                List<long> vecConditionGod;
                long nNeedLv;
                long nNeedMonsterFidelity;
                long nNeedQuality;
                long nNeedDamageType;
                long nNeedGodLevel;

                switch (eState)
                {
                    // (1) 是否体能喂养
                    case MonsterMergeDlg.eCheckState.CHECK_MAIN:
                    case MonsterMergeDlg.eCheckState.CHECK_GOD:
                        // This follows the same selection as CheckSubState: normal values,
                        // replaced from the god list for CHECK_GOD. pMainItem must be non-null in
                        // these states.
                        vecCondition = gameMgr.petMgr.PetRebuildCondition;
                        vecConditionGod = gameMgr.petMgr.GodPetRebuildCondition;
                         nNeedLv = vecCondition[(int)eEudemonConditionIndex.EC_INDEX_LEVEL];
                         nNeedMonsterFidelity = vecCondition[(int)eEudemonConditionIndex.EC_INDEX_ZHONGCHENG];
                         nNeedQuality = vecCondition[(int)eEudemonConditionIndex.EC_INDEX_QUALITY];
                         nNeedDamageType = vecCondition[(int)eEudemonConditionIndex.EC_INDEX_ZHONGLEI];

                         nNeedGodLevel = vecConditionGod[(int)eEudemonConditionIndex.EC_INDEX_GOD_LEVEL];

                        bool bGod = false;
                        if (eState == MonsterMergeDlg.eCheckState.CHECK_GOD)
                        {
                            nNeedLv = vecConditionGod[(int)eEudemonConditionIndex.EC_INDEX_LEVEL];
                            nNeedMonsterFidelity = vecConditionGod[(int)eEudemonConditionIndex.EC_INDEX_ZHONGCHENG];
                            nNeedQuality = vecConditionGod[(int)eEudemonConditionIndex.EC_INDEX_QUALITY];
                            nNeedDamageType = vecConditionGod[(int)eEudemonConditionIndex.EC_INDEX_ZHONGLEI];
                            bGod = true;
                        }

                        if (!bGod)
                        {
                            // 是否为同类型神兽
                            if (pItem.IsMonsterCommonType())
                            {
                                // The type rules mirror CheckSubState's last branch, but compare
                                // against pMainItem.m_idItemType and do not consult
                                // TestMonsterAlbeMask.
                                if (pMainItem.IsMonsterCommonType() && pItem.m_idItemType != pMainItem.m_idItemType)
                                    bCanNextType = false;
                            }
                            else
                            {
                                if ((!pItem.IsNecromancer() || !pMainItem.IsNecromancer()) && !Item.IsSameMonsterItemType(pItem.m_idItemType, pMainItem.m_idItemType))
                                    bCanNextType = false;
                            }
                        }
                        else
                        {
                            // 化神时主副兽同类型检查
                            if (pItem.IsGodMonsterCommonType())
                            {
                                if (pMainItem.IsGodMonsterCommonType() &&
                                    pItem.m_idItemType != pMainItem.m_idItemType)
                                    bCanNextType = false;
                            }
                            else
                            {
                                if (pItem.IsMonsterCommonType())
                                    bCanNextType = false;
                                else
                                {
                                    if (!Item.IsSameMonsterItemType(pItem.m_idItemType, pMainItem.m_idItemType))
                                        bCanNextType = false;
                                }
                            }
                        }
                        // 检查神兽的品阶。
                        if (nNeedQuality != 0 && pItem.QualityLev < nNeedQuality)
                           bCanNextScore = false;
                              
                        // 检查神兽神兽的类型。
                        if (nNeedDamageType != 0
                        && (int)pItem.MonsterDamageType != nNeedDamageType
                        && nNeedDamageType != 5                                                  // 5 无类型
                        && pItem.MonsterDamageType != EUDEMON_DAMAGE_TYPE.DAMAGE_THUNDER      // 4 雷电属性无效
                        )
                            bCanNextDamageType = false;


                        // (4) 检查神兽的等级。 
                        if (pItem.MonsterLev < nNeedLv)
                            bCanNextLev = false;
                        break;
                    case MonsterMergeDlg.eCheckState.CHECK_PET:
                        // CHECK_PET uses the fixed level 40 of CheckSubStateByGodSoul.
                        if (pItem.MonsterLev < 40)
                            bCanNextLev = false;  
                        break;
                }

                // 是否种族符合
                if (bCanNextType)
                    szTips += string.Format(ND.GET_STR(30091), pItem.m_ItemInfo.szName);
                else
                    szTips += string.Format(ND.GET_STR(30150), pItem.m_ItemInfo.szName);
                szTips += "\n";
                // 是否该级别兽魂可融合
                if (bCanNextLev)
                    szTips += string.Format(ND.GET_STR(30092), pItem.MonsterLev);    // 最高可能升级到XX
                else
                    szTips += string.Format(ND.GET_STR(30093), pItem.MonsterLev);    // 无法继续升级
                szTips += "\n";

                int nScore = Mathf.Max(0, pItem.QualityLev);
                // Unlike the main-pet branch, the quality and damage-type lines here switch
                // between a passing and a failing string id.
                if (bCanNextScore)
                    szTips += string.Format(ND.GET_STR(30094), pItem.QualityLev);    // 品阶
                else
                    szTips += string.Format(ND.GET_STR(30095), pItem.QualityLev);    // 品阶
                szTips += "\n";
                if (bCanNextDamageType)
                    szTips += string.Format(ND.GET_STR(30096), ND.GET_STR(attribId[(int)pItem.MonsterDamageType]));    // 类别：XX
                else
                    szTips += string.Format(ND.GET_STR(30097), ND.GET_STR(attribId[(int)pItem.MonsterDamageType]));    // 类别：XX
            }
          
           return szTips;
        }

        /// <summary>
        /// Returns the soul value a fusion needs, or 0 for items that are not soul main pets, blood
        /// souls or children. CHECK_MAIN and CHECK_GOD use CheckMainState's quality bands (2000,
        /// 3000, 6000, with god fusion at 6000). Other states get 6000 unless the CHECK_PET rule
        /// below applies.
        /// </summary>
        public static int GetBloodNeed(Item pItem, MonsterMergeDlg.eCheckState eState)
        {
            if (!pItem.IsSouldMainPet && !pItem.IsBloodSould && !pItem.IsChildren())
            {
                return 0;
            }

            HeroData hero = Singleton<GameManager>.Instance.heroDataPool;

            int nNeedAttSoulValue = 6000;
            if (eState == MonsterMergeDlg.eCheckState.CHECK_MAIN || eState == MonsterMergeDlg.eCheckState.CHECK_GOD)
            {
                bool bGod = false;
                if (eState == MonsterMergeDlg.eCheckState.CHECK_GOD)
                    bGod = true;
                int nQuality = pItem.GetMonsterQualityLev();
                if (nQuality <= 510)
                {
                    nNeedAttSoulValue = 2000;
                }
                else if (nQuality <= 1010)
                {
                    nNeedAttSoulValue = 3000;
                }
                else
                {
                    nNeedAttSoulValue = 6000;
                }

                if (bGod)
                {
                    nNeedAttSoulValue = 6000;
                }
            }
            else if (eState == MonsterMergeDlg.eCheckState.CHECK_PET)
            {
                // CHECK_PET needs 0 once the god-rank soul has reached a nonzero current need
                // without passing the max. For example, with a need of 800, a stored 900 returns 0
                // and a stored 700 returns 6000.
                if (pItem.GetGodRankSoul() >= pItem.CurrentNeedGodRankSoul && pItem.CurrentNeedGodRankSoul != 0 && pItem.GetGodRankSoul() <= (uint)EudemonData.eGodRankSoulMaxValue)
                    nNeedAttSoulValue = 0;
            }

            return nNeedAttSoulValue;
        }

         /// <summary>
         /// Blood-soul items pick a string by hero profession 50, 60 or 70, leaving the text empty
         /// for any other profession; soul main pets and children share one string. When
         /// IsBloodValid fails, the text is wrapped again with format 30628.
         /// </summary>
         public static string GetBloodNeedString(Item pItem, MonsterMergeDlg.eCheckState eState)
        {
            HeroData hero = Singleton<GameManager>.Instance.heroDataPool;
            int nNeedAttSoulValue = GetBloodNeed(pItem, eState);

            string NeedString = "";
            if (pItem.IsBloodSould)
            {
                if (hero.HeroUserInfo.ucProfession == 50)
                {
                    NeedString = string.Format(ND.GET_STR(30624), nNeedAttSoulValue);
                }
                if (hero.HeroUserInfo.ucProfession == 60)
                {
                    NeedString = string.Format(ND.GET_STR(30625), nNeedAttSoulValue);
                }
                if (hero.HeroUserInfo.ucProfession == 70)
                {
                    NeedString = string.Format(ND.GET_STR(30626), nNeedAttSoulValue);
                }
            }
            else if (pItem.IsSouldMainPet || pItem.IsChildren())
            {
                NeedString = string.Format(ND.GET_STR(30627), nNeedAttSoulValue);
            }

            bool IsValid = IsBloodValid(pItem, eState);

            if (!IsValid)
            {
                NeedString = string.Format(ND.GET_STR(30628), NeedString);
            }

            return NeedString;
        }

        /// <summary>
        /// Shows current against maximum soul value: the hero's pool for blood-soul items, and the
        /// item's own value for soul main pets and children. Any other item yields an empty string
        /// and is never wrapped, since IsBloodValid treats it as valid.
        /// </summary>
        public static string GetCurBloodString(Item pItem, MonsterMergeDlg.eCheckState eState)
        {
            HeroData hero = Singleton<GameManager>.Instance.heroDataPool;

            string CurString = "";

            bool IsValid = IsBloodValid(pItem, eState);

            if (pItem.IsBloodSould)
            {
                if (hero.HeroUserInfo.ucProfession == 50)
                {
                    CurString = string.Format(ND.GET_STR(30629), hero.GetSoulValue(), hero.GetMaxSoulValue());
                }
                if (hero.HeroUserInfo.ucProfession == 60)
                {
                    CurString = string.Format(ND.GET_STR(30630), hero.GetSoulValue(), hero.GetMaxSoulValue());
                }
                if (hero.HeroUserInfo.ucProfession == 70)
                {
                    CurString = string.Format(ND.GET_STR(30631), hero.GetSoulValue(), hero.GetMaxSoulValue());
                }
            }
            else if (pItem.IsSouldMainPet || pItem.IsChildren())
            {
                CurString = string.Format(ND.GET_STR(30632), pItem.GetEuAttSoulValue(), pItem.GetMaxEuAttSoulValue());
            }


            if (!IsValid)
            {
                CurString = string.Format(ND.GET_STR(30628), CurString);
            }
            return CurString; 
        }

        /// <summary>
        /// Blood-soul items compare the hero's soul value with GetBloodNeed, while soul main pets
        /// and children compare their own value. Every other item is valid. For example, a
        /// quality-700 child in CHECK_MAIN with 2500 stored fails against a need of 3000.
        /// </summary>
        public static bool IsBloodValid(Item pItem, MonsterMergeDlg.eCheckState eState)
        {
            bool bValid = true;
            int nNeedAttSoulValue = GetBloodNeed(pItem, eState);
            if (pItem.IsBloodSould)
            {
                HeroData hero = Singleton<GameManager>.Instance.heroDataPool;
                bValid = hero.GetSoulValue() >= nNeedAttSoulValue;
            }
            else if (pItem.IsSouldMainPet || pItem.IsChildren())
            {
                bValid = pItem.GetEuAttSoulValue() >= nNeedAttSoulValue;

            }
            return bValid;
        }

        /// <summary>
        /// Read by IsCanFeedMonster through the singleton's petMgr; until it is set its default 0
        /// only matches a level-0 pet.
        /// </summary>
        public uint m_unMonsterFullLevel { get; set; }    // 兽魂达到最大等级值。
        public uint m_unMonsterFullGodLevel { get; set; }    // 化神兽魂达到最大等级值。
        public uint m_idFeedingTimes { get; set; }
        public uint m_usUpLevNum { set; get; } 		// 奇迹召唤加速药剂可减少加速时间。
        /// <summary>
        /// Both getters hand out the live lists, so callers see, and can change, the stored
        /// conditions.
        /// </summary>
        public List<long> PetRebuildCondition { get { return m_ListPetRebuildCondition; } }	// 怪兽进化条件。
        public List<long> GodPetRebuildCondition { get { return m_ListGodPetRebuildCondition; } }	//化神神兽进化条件。
        
        /// <summary>
        /// Created in the constructor; the public setter lets it be replaced afterwards.
        /// </summary>
        public MonsterMergeData m_MonsterMergeData { set; get; }
    }
};
