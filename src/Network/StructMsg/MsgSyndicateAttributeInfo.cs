/*
 * Stores the syndicate attribute message as a new SyndicateAttrInfo on GameManager's
 * syndicateData, records the syndicate id on the hero, then tells listeners. MsgSyndicate compares
 * incoming name targets against the idSyndicate stored here, so the hero's data takes a name only
 * once this message has set a matching id.
 */
using Network.StructMsg;
using GameLogic.LogicObj;
using Protocol;
using LG.ProtobufInterface;
using CppMsg;

namespace Network.StructMsg
{
    /// <summary>
    /// 帮派属性详细信息
    /// </summary>
    public class MsgSyndicateAttributeInfo
    {
        /// <summary>
        /// 注册消息处理器
        /// </summary>
        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsg.CppMsgSyndicateAttributeInfo>((ushort)CppInterface.CppMsgId._CppMsg_SYNATTRIBUTEINFO, HandleStructMsg);
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="pStructMsg"></param>
        private static void HandleStructMsg(CppMsg.CppMsgSyndicateAttributeInfo msg)
        {
            // Set before the attribute object is built, so both copies of the id agree by the time
            // the broadcasts go out.
            Singleton<GameManager>.Instance.heroDataPool.HeroIdSyndicate = msg.idSyndicate;
            // The whole object is replaced rather than updated, so code holding a reference to the
            // previous SyndicateAttrInfo keeps the old values. The ushort and byte casts keep only
            // the low bits of larger values.
            Singleton<GameManager>.Instance.syndicateData.synAttrInfo = new SyndicateAttrInfo
            {
                idSyndicate = msg.idSyndicate,
                nProffer = msg.nProffer,
                n64SyndicateFund = msg.n64SyndicateFund,
                dwGodFieldCrystal = msg.dwGodFieldCrystal,
                dwSynEmoney = msg.dwSynEmoney,
                dwSyndicatePopulation = msg.dwSyndicatePopulation,
                dwSyndicateFamer = msg.dwSyndicateFamer,

                usMantle =(ushort)msg.usMantle,
                usRank = (ushort)msg.usRank,
                ucSynRank = (byte)msg.ucSynRank,
                ucLevel = (byte)msg.ucLevel,
                ucMemberTitle = (byte)msg.ucMemberTitle,
                ucMemorialLev = (byte)msg.ucMemorialLev,
                dwEarth = msg.dwEarth,
                dwFire = msg.dwFire,
                dwWater = msg.dwWater,
                dwWind = msg.dwWind,
                dwExpSpar = msg.dwExpSpar,
                ucReqSynEudType = msg.ucReqSynEudType,
                ucSynEudExist = (byte)msg.ucSynEudExist,
                szLeader =StringEncodingConvert.GetUniStr(msg.szLeader),
                idOriginalSyn = msg.idOriginalSyn,
                nDesignation = msg.nDesignation,
                u64SacredTitleMask =  msg.u64SacredTitleMask,
                idAltarEudCnnMonsterType =msg.idAltarEudCnnMonsterType,
                usAltarUnlockMask = (ushort)msg.usAltarUnlockMask,
                ucAltarLev = (byte)msg.ucAltarLev
            };
            // Both broadcasts follow the assignment, so listeners read the new values. WndPlayer
            // gets 1, the same refresh code MsgSyndicate uses after a name update.
            MessageHelper.Broadcast(MessageName.SyndicateAttributeInfoReceived);
            MessageHelper.Broadcast<int>(MessageName.WndPlayer, 1);
        }
    }
}
