/*
 * Decodes the server's pet-attribute message (registered under id 2037) and copies each attribute
 * entry onto a client-side pet item. HandleStructMsg reads msg.idUser as the query kind and uses
 * it to find the target items. For the hero's own pet, it looks the item up in the hero data pool;
 * for a remote booth, it looks in the current, previous and next booths. SetItemInfo applies the
 * attribute list to each item found. Afterwards it broadcasts UI refresh messages. Some attributes
 * rebuild the item under a new type id, and the experience value is assembled from two entries.
 */
using System;
using CppMsg;
using CppInterface;
using GameLogic;
using GameLogic.Market;

namespace Network.StructMsg
{
    public class MsgEudemonAttrib
    {
        /// <summary>
        /// Must run before message 2037 arrives, or HandleStructMsg is never invoked for it; the
        /// generic argument fixes how the receiver deserialises the payload.
        /// </summary>
        public static void RegisterHandler()
        {
            MySingleton<CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsgEudemonAttrib>(2037, HandleStructMsg);
        }

        public static void SendMsg()
        {

        }

        /// <summary>
        /// msg.idUser carries the query kind here, not a user id. Values other than the two
        /// eEUDATTRI_QUERY members fall through the switch and the message is dropped without any
        /// update or broadcast.
        /// </summary>
        private static void HandleStructMsg(CppMsgEudemonAttrib msg)
        {
            GameManager pGame = Singleton<GameManager>.Instance;
            Item pItem = null;
            //判断类型
            switch ((eEUDATTRI_QUERY)msg.idUser)
            {
                case eEUDATTRI_QUERY.EUDATTRI_QUERY_SELF://查询宠物属性
                    {
                        // msg.idEudemon is the item id of the pet. A pet absent from the hero's
                        // pool ends the handler early, so neither refresh below is sent.
                        pItem = pGame.heroDataPool.GetItem(msg.idEudemon);
                        if (pItem == null)
                            return;
                        SetItemInfo(ref pItem, msg);
                        {//更新炼丹炉
                            // Two separate messages go out: one to the merge dialog and one to the
                            // pet package UI. Each listener gets its own NoticeInfo type, so both
                            // broadcasts are needed even though both carry the Flush_PetPackage
                            // flag.
                            MonsterMergeDlg.NoticeInfo info = new MonsterMergeDlg.NoticeInfo();
                            info.nType = MonsterMergeDlg.FlushType.Flush_PetPackage;
                            MessageHelper.Broadcast(MessageName.MonsterMergeEx, info);
                        }
                        {//更新宠物背包
                            GameMonsterPackageMain.NoticeInfo info = new GameMonsterPackageMain.NoticeInfo();
                            info.nType = GameMonsterPackageMain.FlushType.Flush_PetPackage;
                            MessageHelper.Broadcast(MessageName.MonsterPackage, info);
                        }
                        return;
                    }
                case eEUDATTRI_QUERY.EUDATTRI_QUERY_BOOTH_REMOTE://查询远程摆摊宠物属性
                    {
                        Booth pBooth = null;
                        // Becomes true only when the pet is found in the current booth. Matches in
                        // the neighbouring booths update their cached item, but they do not ask
                        // the UI to show info.
                        bool bShowInfo = false;
                        if (pGame.heroDataPool.boothData.currentBooth != null)
                        {
                            pBooth = pGame.heroDataPool.boothData.currentBooth;
                            // The same pet id is searched in each of the three booths
                            // independently. If it appears in more than one, every copy receives
                            // the same attributes.
                            pItem = pBooth.GetItemByID(msg.idEudemon);
                            if (pItem != null)
                            {
                                SetItemInfo(ref pItem, msg);
                                bShowInfo = true;
                            }
                        }

                        // The previous and next booths are probably kept for paging, so their item
                        // copies are refreshed too. This keeps them from showing stale stats when
                        // the player switches booths.
                        if (pGame.heroDataPool.boothData.prevBooth != null)
                        {
                            pBooth = pGame.heroDataPool.boothData.prevBooth;
                            pItem = pBooth.GetItemByID(msg.idEudemon);
                            if (pItem != null)
                            {
                                SetItemInfo(ref pItem, msg);
                            }
                        }

                        if (pGame.heroDataPool.boothData.nextBooth != null)
                        {
                            pBooth = pGame.heroDataPool.boothData.nextBooth;
                            pItem = pBooth.GetItemByID(msg.idEudemon);
                            if (pItem != null)
                            {
                                SetItemInfo(ref pItem, msg);
                            }
                        }

                        // Sent whether or not any booth held the pet. Listeners must therefore
                        // read the bool payload to decide whether to display the attribute panel.
                        MessageHelper.Broadcast(MessageName.MarketBoothEudAttrReceived, bShowInfo);

                        return;
                    }
            }
        }

        /// <summary>
        /// Walks msg.setEudemonAttrib in order, dispatching each entry by its dwType onto the
        /// matching setter or property of pItem. Types with no case, such as growth values or
        /// syndicate id, are ignored. The order of entries matters for the EXP/EXP2 pair and for
        /// entries that call Create, since later entries land on the rebuilt item.
        /// </summary>
        private static void SetItemInfo(ref Item pItem, CppMsgEudemonAttrib msg)
        {
            // Holds the low 32 bits from an EXP entry until EXP2 supplies the high half. It is
            // local to this call, so both halves must arrive in the same message.
            long exp = 0; 
            // Only the first dwAttributeNum entries are read. A count of zero leaves the item
            // untouched.
            for (int i = 0; i < msg.dwAttributeNum; i++)
            {
                switch ((eEUDATTR)msg.setEudemonAttrib[i].dwType)
                {
                    case eEUDATTR.EUDATTR_ATK_MAX:
                        pItem.SetMonsterMaxAtk(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_ATK_MIN:
                        pItem.SetMonsterMinAtk(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_MAGICATK_MAX:
                        pItem.SetMonsterMagicMaxAtk(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_MAGICATK_MIN:
                        pItem.SetMonsterMagicMinAtk(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_DEF:
                        pItem.SetMonsterDef(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_MAGICDEF:
                        pItem.SetMonsterMagicDef(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_LIFE:
                        pItem.SetMonsterLife(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_MAXLIFE:
                        pItem.SetMonsterMaxLife(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_FIDELITY:
                        pItem.SetMonsterFidelity( msg.setEudemonAttrib[i].dwData );
                        break;
                    case eEUDATTR.EUDATTR_LEVEL:
                        pItem.SetMonsterLev(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_DAMAGE_TYPE:
                        {
                            // Stored both as the enum property and through the setter, so either
                            // path reflects the new damage type.
                            pItem.MonsterDamageType = (EUDEMON_DAMAGE_TYPE)(msg.setEudemonAttrib[i].dwData);
                            pItem.SetMonsterDamageType(msg.setEudemonAttrib[i].dwData);

                            // Damage type 5 may remap the item's type id to a different one. The
                            // thousands digit of the current type id selects the new level digit.
                            if (5 == msg.setEudemonAttrib[i].dwData)
                            {
                                UInt32 typeId = pItem.m_idItemType;
                                // Example: typeId 1072345 gives (1072345 / 1000) % 10 = 2. That is
                                // below 5, so level becomes 6, and the new type is 1070000 + 345 +
                                // 6000 = 1076345. A digit of 1 maps to 9, and 0 maps to 4. A digit
                                // of 5 or more leaves the type unchanged.
                                UInt32 level = (typeId / 1000) % 10;
                                if (level < 5)
                                {
                                    if (1 == level)
                                    {
                                        level = 9;
                                    }
                                    else
                                    {
                                        level += 4;
                                    }
                                    //种族5x 类型：5,6,7,8 最大等级9
                                    UInt32 nType = 1070000 + typeId % 1000 + level * 1000;
                                    // Rebuilds the item under the same item id with the new type
                                    // id. Entries after this one apply to the rebuilt item.
                                    pItem.Create(pItem.m_id, nType);
                                }
                            }
                        }
                        break;
                    case eEUDATTR.EUDATTR_LUCK:
                        pItem.SetMonsterLuck(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_TALENT1:
                        pItem.SetMonsterTalent1(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_TALENT2:
                        pItem.SetMonsterTalent2(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_TALENT3:
                        pItem.SetMonsterTalent3(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_TALENT4:
                        pItem.SetMonsterTalent4(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_TALENT5:
                        pItem.SetMonsterTalent5(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_INIT_PHY:
                        pItem.SetInitPhy(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_INIT_MGC:
                        pItem.SetInitMagic(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_INIT_DEF:
                        pItem.SetInitDef(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_INIT_LIFE:
                        pItem.SetInitLife(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_STAR_LEV:
                        pItem.QualityLev = (int)msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_CARDID:
                        pItem.MonsterCard = msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_GOD_LEV:
                        pItem.GodMonsterLev = msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_GOD_GOD:
                        // Any nonzero value counts as true.
                        pItem.IsGodMonster = (msg.setEudemonAttrib[i].dwData != 0) ? true : false;
                        break;
                    case eEUDATTR.EUDATTR_SPECIAL_FLAG:
                        pItem.MonsterSpecialFlag = msg.setEudemonAttrib[i].dwData;
                        pItem.IsRawEudemon();
                        break;
                    case eEUDATTR.EUDATTR_SPECIAL_FLG2:
                        pItem.MonsterSpecialFlag2 = msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_SOUL_EUD:
                        //原神宠甲兽 命兽
						pItem.IsSouldMainPet = (msg.setEudemonAttrib[i].dwData != 0) ? true : false;
                        break;
                    case eEUDATTR.EUDATTR_GOD_STEP:
                        pItem.GodRank = msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_BEAST_SOUL:
                        pItem.GodRankSoul = msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_BEAST_SOUL_NEED:
                        pItem.CurrentNeedGodRankSoul = msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_REBORN_LIMIT_ADD:
                        pItem.MonsterAddReborTimes = msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_REBORN_TIMES:
                        pItem.MonsterReborTimes = msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_CNNALTAR_TYPE:
                        {
                            // A zero value means there is no type override. The break leaves only
                            // the switch, so the loop continues with the next entry.
                            if (0 == msg.setEudemonAttrib[i].dwData)
                            {
                                break;
                            }

                            UInt32 orgTypeId = pItem.m_idItemType;
                            // Create is called only when the sent type differs from the current
                            // one. If they are equal, the item is kept as is and only OrgItemType
                            // is recorded.
                            if (msg.setEudemonAttrib[i].dwData != orgTypeId)
                            {
                                // If Create rejects the type id, the whole method returns. Every
                                // remaining entry in the message is skipped, including any pending
                                // EXP2 combine.
                                if (!pItem.Create(pItem.m_id, msg.setEudemonAttrib[i].dwData))
                                {
                                    return;	// 非法TypeID
                                }
                            }

                            // Records the type the item had before any override, so the
                            // pre-override type stays available after the item was recreated.
                            pItem.OrgItemType = orgTypeId;
                        }
                        break;
                    case eEUDATTR.EUDATTR_ABLEMASK:
                        pItem.MonsterAbleMask = msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_GOD_MAJOR_ATTR:
                        pItem.SetSecKill(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_GOD_MINOR_ATTR1:
                        pItem.SetSagacity(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_GOD_MINOR_ATTR2:
                        pItem.SetWisdom(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_CINNABAR:
                        pItem.SetNeiDanLev(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_PANACEA:
                        pItem.SetLianDanLev(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_INIT_PHY_ORG:
                        pItem.SetInitPhyOrg(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_INIT_MGC_ORG:
                        pItem.SetInitMagicOrg(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_INIT_DEF_ORG:
                        pItem.SetInitDefOrg(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_INIT_LIFE_ORG:
                        pItem.SetInitLifeOrg(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_EXP:
                        // Only stored here. SetMonsterExp is not called until an EXP2 entry
                        // arrives.
                        exp = msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_EXP2:
                        {
                            // Combines the halves: EXP = 5 followed by EXP2 = 1 gives (1 << 32) |
                            // 5 = 4294967301. If EXP2 comes before EXP in the list, only the high
                            // half from this entry and whatever exp held so far are used.
                            long hexp = msg.setEudemonAttrib[i].dwData;
                            hexp <<= 32;
                            exp = hexp | exp;
                            pItem.SetMonsterExp(exp);
                        }
                        break;
                    case eEUDATTR.EUDATTR_EXP_TYPE:
                        pItem.SetExpType(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_GOD_EXPTYPE:
                        pItem.SetGodExpType(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_STUDY_FLAG:
                        pItem.SetStudyFlag(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_DES_SOUL_EUD_TIME:
                        // Writes to the hero data pool rather than to pItem, so every item
                        // processed shares this single value.
                        Singleton<GameManager>.Get().heroDataPool.DetoryTime = msg.setEudemonAttrib[i].dwData;
                        break;
                    case eEUDATTR.EUDATTR_SOUL_VALUE:
                        pItem.SetEuAttSoulValue(msg.setEudemonAttrib[i].dwData);
                        break;
                    case eEUDATTR.EUDATTR_MAX_SOUL_VALUE:
                        pItem.SetMaxEuAttSoulValue(msg.setEudemonAttrib[i].dwData);
                        break;
                }
            }
        }

        /// <summary>
        /// Wire codes for dwType. Members without an explicit value take the previous value plus
        /// one: EXP is 9, SPECIAL_FLAG is 50, EXP2 is 55 and MAX_SOUL_VALUE is 75. Inserting or
        /// removing a member shifts every later implicit code, which changes which entries the
        /// switch in SetItemInfo matches.
        /// </summary>
        public enum eEUDATTR
        {
            EUDATTR_ATK_MAX = 0,	//最大物理攻击
            EUDATTR_ATK_MIN,		//最小物理攻击
            EUDATTR_MAGICATK_MAX,	//最大魔法攻击
            EUDATTR_MAGICATK_MIN,	//最小魔法攻击
            EUDATTR_DEF,			//物理防御
            EUDATTR_MAGICDEF,		//魔法防御
            EUDATTR_LIFE,			//当前生命
            EUDATTR_MAXLIFE,		//最大生命
            EUDATTR_FIDELITY,		//忠诚
            EUDATTR_EXP,			//宠物经验
            EUDATTR_LEVEL,			//宠物等级
            EUDATTR_GROW,			//成长
            EUDATTR_DAMAGE_TYPE,	//伤害类型
            EUDATTR_LUCK,			//幸运
            EUDATTR_TALENT1,		//天赋
            EUDATTR_TALENT2,		//天赋
            EUDATTR_TALENT3,		//天赋
            EUDATTR_TALENT4,		//天赋
            EUDATTR_TALENT5,		//天赋
            EUDATTR_ABLEMASK,		//能力掩码
            EUDATTR_REBORN_TIMES,	// 宠物重生次数
            EUDATTR_SKILL_LIMIT_NUMBER,		// 宠物技能上限
            EUDATTR_CARDID,			// 宠物战士卡ID
            EUDATTR_EXP_TYPE,			// 宠物经验分配方式0-系统分配,1-使用者分配
            EUDATTR_STAR_LEV,		// 宠物星级
            EUDATTR_INIT_PHY,		// 宠物初始物攻
            EUDATTR_INIT_MGC,		// 宠物初始法攻
            EUDATTR_INIT_DEF,		// 宠物初始物防
            EUDATTR_INIT_LIFE,		// 宠物初始生命

            EUDATTR_LIFE_GROW_INC,			// 宠物生命成长
            EUDATTR_PHYATK_MIN_GROW_INC,	// 宠物物攻最小成长
            EUDATTR_PHYATK_MAX_GROW_INC,	// 宠物物攻最大成长
            EUDATTR_PHYDEF_GROW_INC,		// 宠物物防成长
            EUDATTR_MGCATK_MIN_GROW_INC,	// 宠物法攻最小成长
            EUDATTR_MGCATK_MAX_GROW_INC,	// 宠物法攻最大成长
            EUDATTR_MGCDEF_GROW_INC,		// 宠物法防成长
            EUDATTR_LIFE_GROW,				// 宠物生命成长
            EUDATTR_PHYATK_MIN_GROW,		// 宠物物攻最小成长
            EUDATTR_PHYATK_MAX_GROW,		// 宠物物攻最大成长
            EUDATTR_MGCATK_MIN_GROW,		// 宠物法攻最小成长
            EUDATTR_MGCATK_MAX_GROW,		// 宠物法攻最大成长
            EUDATTR_PHYDEF_GROW,			// 宠物物防成长
            EUDATTR_MGCDEF_GROW,			// 宠物法防成长

            EUDATTR_INIT_MINPHYATK_INC,	// 宠物初始最小物理攻击增加值
            EUDATTR_INIT_MAXPHYATK_INC,	// 宠物初始最大物理攻击增加值
            EUDATTR_INIT_MINMGCATK_INC,	// 宠物初始最小魔法攻击增加值
            EUDATTR_INIT_MAXMGCATK_INC,	// 宠物初始最大魔法攻击增加值
            EUDATTR_INIT_PHYDEF_INC,	// 宠物初始物理防御增加值
            EUDATTR_INIT_MGCDEF_INC,	// 宠物初始魔法防御增加值
            EUDATTR_INIT_LIFE_INC,		// 宠物初始生命增加值 

            EUDATTR_SPECIAL_FLAG,	// 宠物特殊标志0,1,2,3
            EUDATTR_META_LEV,		// 宠物天赋等级 y>=0,<HERO_EUDEMON_INITNUM

            EUDATTR_SYNDICATE_ID,	// 归属门派ID 0表示无归属

            EUDATTR_GHOSTCONTRACTTIME,   // 结契时间

            EUDATTR_REBORN_LIMIT_ADD,       // 重生技能带来的次数增加
            EUDATTR_EXP2,
            EUDATTR_FETCH_REBORN_AWARD,     // 是否领取获得重生技能

            EUDATTR_CINNABAR,    // 内丹等级，0-5，5-金丹

            EUDATTR_WING_LEVEL,
            EUDATTR_GOD_STRENGTH,
            EUDATTR_GOD_STRENGTH2,
            EUDATTR_GOD_LEV,     // 神兽等级
            EUDATTR_GOD_GOD,     // 是否神兽
            EUDATTR_GOD_EXPTYPE,
            EUDATTR_GOD_MAJOR_ATTR,
            EUDATTR_GOD_MINOR_ATTR1,
            EUDATTR_GOD_MINOR_ATTR2,
            EUDATTR_GOD_MAJOR_ATTR_INC,
            EUDATTR_GOD_MINOR_ATTR1_INC,
            EUDATTR_GOD_MINOR_ATTR2_INC,
            EUDATTR_PANACEA,     // 神兽仙丹等级，0-5，5-龙血	
            EUDATTR_GOD_STEP,       // 神兽等级

            EUDATTR_BEAST_SOUL,     // 神魂
            EUDATTR_SPECIAL_FLG2,    // 宠物特殊标志4-32

            EUDATTR_SOUL_VALUE,     //追踪魂值
            EUDATTR_MAX_SOUL_VALUE, // 追判魂值上限

            /// <summary>
            /// Explicit values restart the numbering, so codes 76 to 79 and 82 to 83 have no
            /// member.
            /// </summary>
            EUDATTR_STUDY_TIMES = 80, // 灵犀石
            EUDATTR_STUDY_FLAG = 81, // 天资洗练

            EUDATTR_SOUL_EUD    = 84,    //原神宠甲兽
            EUDATTR_DES_SOUL_EUD_TIME = 85,  //原神宠甲兽销毁时间

            /// <summary>
            /// These four continue from 85, taking the codes 86 to 89.
            /// </summary>
            EUDATTR_INIT_PHY_ORG,	// 宠物原始物攻
            EUDATTR_INIT_MGC_ORG,	// 宠物原始法攻
            EUDATTR_INIT_DEF_ORG,	// 宠物原始物防
            EUDATTR_INIT_LIFE_ORG,	// 宠物原始生命

            EUDATTR_CNNALTAR_TYPE = 97,	// 宠物通天塔种类
            EUDATTR_BEAST_SOUL_NEED = 98,	// the beast soul the god step's current star needs

            /// <summary>
            /// Follows the explicit 98, so it equals 99.
            /// </summary>
            EUDATTR_LAST,
        };

        /// <summary>
        /// Only these two query kinds are handled by HandleStructMsg. Their numeric values come
        /// from msg.idUser.
        /// </summary>
        public enum eEUDATTRI_QUERY
        {
            EUDATTRI_QUERY_SELF = 1,     //查询自己的宠物属性
            EUDATTRI_QUERY_BOOTH_REMOTE=14,   //查询远程摆摊金猫基本信息
        }
    }
}
