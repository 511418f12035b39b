/*
 * Applies user attribute updates to the hero's data in GameManager. Each message carries a user id
 * and a list of type and value pairs. The pairs are applied only when the id is the hero's and
 * nonzero, and each type goes to its own setter or field on heroDataPool. Many types also
 * broadcast a refresh to the window that shows them: the pet package, the merge dialog, the pigeon
 * send window or the player window. Types with no case are skipped.
 */
using System;
using Protocol;
using CppMsg;
using  Network.StructMsg;
namespace Network.StructMsg
{
    /// <summary>
    /// 用户属性信息
    /// </summary>
    public class MsgUserAttrib
    {
        /// <summary>
        /// The values are the wire type codes read from dwType and are not in numeric order. A new
        /// code has an effect only once a matching case is added to HandleStructMsg.
        /// </summary>
        public enum eUSERATTRIB
        {
            _USERATTRIB_MAXMANA = 3,// 最大灵气值
            _USERATTRIB_MONEY = 4,// 金钱
            _USERATTRIB_LEV = 13,// 等级
            _USERATTRIB_NOBILITYRANK = 18,// 贵族等级
            _USERATTRIB_EMONEY = 46, // 礼券
            _USERATTRIB_TOKEN_EMONEY = 64, // 代币劵
            _USERATTRIB_EUDEMON_PACKAGE_SIZE = 73,//精灵背包大小
            _USERATTRIB_EUDKERNEL = 90,  //灵魂道具ItemID值
            _USERATTRIB_SOUL_VALUE = 44, //元神值
            _USERATTRIB_SOUL_VALUE_MAX = 45, //最大元神值
            _USERATTRIB_PIGEON_VIP_FREE_TIMES = 1080, // 飞鸽VIP免费次数
            _USERATTRIB_PIGEON_TOKEN_TIMES = 1081, // 飞鸽代币券次数
            _USERATTRIB_LIFE = 0,           // 生命
            _USERATTRIB_MAXLIFE = 1,        // 最大生命
            _USERATTRIB_MANA = 2,           // 灵气值
            _USERATTRIB_MAXATK = 5,         // 物理攻击
            _USERATTRIB_DEF = 6,            // 物理防御
            _USERATTRIB_MAXMAGICATK = 7,    // 魔法攻击
            _USERATTRIB_MAGICDEF = 8,       // 魔防
            _USERATTRIB_ELEMENT_POWER = 9,  // 五行点数: 力, 土, 木, 水 (9..12)
            _USERATTRIB_ELEMENT_EARTH = 10,
            _USERATTRIB_ELEMENT_WOOD = 11,
            _USERATTRIB_ELEMENT_WATER = 12,
        }

        /// <summary>
        /// 注册消息处理器
        /// </summary>
        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsg.CppMsgUserAttrib>((ushort)CppInterface.CppMsgId._CppMsg_USERATTRIB, HandleStructMsg);
        }

        public static void SendMsg()
        {
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="pStructMsg"></param>
        /// <param name="nLen"></param>
        private static void HandleStructMsg(CppMsgUserAttrib msg)
        {
            GameManager gm = Singleton<GameManager>.Instance;
            // An idUser of 0 is dropped even when HeroUserId is also 0.
            if (Singleton<GameManager>.Instance.heroDataPool.HeroUserId == msg.idUser && msg.idUser != 0)
            {
                // The loop runs dwAttributeNum times and indexes aUserAttrib directly, so a count
                // larger than the number of entries present throws when it indexes past the end.
                for (int i = 0; i < msg.dwAttributeNum; ++i)
                {
                    // dwType is cast to the enum without a range check. A code with no case, such
                    // as 14, falls through and its entry is skipped.
                    switch ((eUSERATTRIB)msg.aUserAttrib[i].dwType)
                    {
                        case eUSERATTRIB._USERATTRIB_MAXMANA:
                            {
                                if (gm.heroDataPool.HeroUserId != msg.idUser)
                                    break;
                                // dwData is cast to int for SetMaxMana, while the money, level and
                                // rank cases below store it without a cast.
                                Singleton<GameManager>.Instance.heroDataPool.SetMaxMana((int)msg.aUserAttrib[i].dwData);
                            }
                            break;

                        case eUSERATTRIB._USERATTRIB_MONEY:
                            {
                                // Money, emoney and token money are assigned directly to
                                // heroDataPool fields and broadcast nothing here.
                                Singleton<GameManager>.Instance.heroDataPool.m_Money = msg.aUserAttrib[i].dwData;
                            }
                            break;

                        case eUSERATTRIB._USERATTRIB_LEV:
                            {
                                // The level is written into HeroUserInfo directly, so no refresh
                                // follows it.
                                Singleton<GameManager>.Instance.heroDataPool.HeroUserInfo.ucLevel = msg.aUserAttrib[i].dwData;
                            }
                            break;
                        case eUSERATTRIB._USERATTRIB_NOBILITYRANK:
                            {
                                if (gm.heroDataPool.HeroUserId != msg.idUser)
                                    break;

                                // The nobility rank goes into m_nChawRank as sent.
                                Singleton<GameManager>.Instance.heroDataPool.m_nChawRank = msg.aUserAttrib[i].dwData;
                            }
                            break;
                        case eUSERATTRIB._USERATTRIB_EMONEY:
                            {
                                Singleton<GameManager>.Instance.heroDataPool.m_EMoney = msg.aUserAttrib[i].dwData;
                            }
                            break;

                        case eUSERATTRIB._USERATTRIB_TOKEN_EMONEY:
                            {
                                Singleton<GameManager>.Instance.heroDataPool.m_TokenMoney = msg.aUserAttrib[i].dwData;
                            }
                            break;
                        case eUSERATTRIB._USERATTRIB_EUDEMON_PACKAGE_SIZE:
                            {
                                if (gm.heroDataPool.HeroUserId != msg.idUser)
                                {
                                    break;
                                }
                                // SetOpenPackageSize gets the raw value along with PACKAGE_PET to
                                // pick the pet container. The size is set before the package
                                // window is told to refresh, so the window reads the new size.
                                Singleton<GameManager>.Instance.heroDataPool.SetOpenPackageSize(msg.aUserAttrib[i].dwData, ItemContainer.Type.PACKAGE_PET);
                                GameMonsterPackageMain.NoticeInfo info = new GameMonsterPackageMain.NoticeInfo();
                                info.nType = GameMonsterPackageMain.FlushType.Flush_PetPackage;
                                MessageHelper.Broadcast<GameMonsterPackageMain.NoticeInfo>(MessageName.MonsterPackage, info);
                            }
                            break;
                        case eUSERATTRIB._USERATTRIB_EUDKERNEL:
                            {
                                if (gm.heroDataPool.HeroUserId != msg.idUser)
                                {
                                    break;
                                }
                                //数值为0,表示当前没有灵魂道具
                                //数值为非0,表示当前灵魂道具ItemID
                                Singleton<GameManager>.Instance.heroDataPool.SetBloodSoulItemID(msg.aUserAttrib[i].dwData);
                            }
                            break;
                        case eUSERATTRIB._USERATTRIB_SOUL_VALUE:
                            {
                                if (gm.heroDataPool.HeroUserId == msg.idUser)
                                {
                                    // The merge dialog refresh is broadcast after the value is
                                    // stored; the max-soul case below does the same.
                                    Singleton<GameManager>.Instance.heroDataPool.SetSoulValue((int)msg.aUserAttrib[i].dwData);
                                }
                                MonsterMergeDlg.NoticeInfo info = new MonsterMergeDlg.NoticeInfo();
                                info.nType = MonsterMergeDlg.FlushType.Flush_PetPackage;
                                MessageHelper.Broadcast<MonsterMergeDlg.NoticeInfo>(MessageName.MonsterMergeEx, info);
                            }
                            break;
                        case eUSERATTRIB._USERATTRIB_SOUL_VALUE_MAX:
                            {
                                if (gm.heroDataPool.HeroUserId == msg.idUser)
                                {
                                    Singleton<GameManager>.Instance.heroDataPool.SetMaxSoulValue((int)msg.aUserAttrib[i].dwData);
                                }
                                MonsterMergeDlg.NoticeInfo info = new MonsterMergeDlg.NoticeInfo();
                                info.nType = MonsterMergeDlg.FlushType.Flush_PetPackage;
                                MessageHelper.Broadcast<MonsterMergeDlg.NoticeInfo>(MessageName.MonsterMergeEx, info);
                            }
                            break;
                        case eUSERATTRIB._USERATTRIB_PIGEON_VIP_FREE_TIMES:
                            {
                                // After pigeonSend is updated, the pigeon send window is refreshed
                                // with 0.
                                Singleton<GameManager>.Instance.heroDataPool.pigeonSend.SetVipFreePigeonTimes((int)msg.aUserAttrib[i].dwData);
                                MessageHelper.Broadcast<int>(MessageName.WndPigeonSend, 0);
                            }
                            break;
                        case eUSERATTRIB._USERATTRIB_PIGEON_TOKEN_TIMES:
                            {
                                // The token count uses a separate setter but the same refresh
                                // code.
                                Singleton<GameManager>.Instance.heroDataPool.pigeonSend.SetPigeonTimesByToken((int)msg.aUserAttrib[i].dwData);
                                MessageHelper.Broadcast<int>(MessageName.WndPigeonSend, 0);
                            }
                            break;
                        // These eleven types share one path: the type and value go to
                        // SetUserAttrib, and the player window gets refresh 4. The broadcast is
                        // sent per entry, so a message carrying all eleven sends eleven refreshes.
                        case eUSERATTRIB._USERATTRIB_LIFE:
                        case eUSERATTRIB._USERATTRIB_MAXLIFE:
                        case eUSERATTRIB._USERATTRIB_MANA:
                        case eUSERATTRIB._USERATTRIB_MAXATK:
                        case eUSERATTRIB._USERATTRIB_DEF:
                        case eUSERATTRIB._USERATTRIB_MAXMAGICATK:
                        case eUSERATTRIB._USERATTRIB_MAGICDEF:
                        case eUSERATTRIB._USERATTRIB_ELEMENT_POWER:
                        case eUSERATTRIB._USERATTRIB_ELEMENT_EARTH:
                        case eUSERATTRIB._USERATTRIB_ELEMENT_WOOD:
                        case eUSERATTRIB._USERATTRIB_ELEMENT_WATER:
                            {
                                gm.heroDataPool.SetUserAttrib((eUSERATTRIB)msg.aUserAttrib[i].dwType, (int)msg.aUserAttrib[i].dwData);
                                MessageHelper.Broadcast<int>(MessageName.WndPlayer, 4);
                            }
                            break;
                    }
                }
            }
        }
    }
}
