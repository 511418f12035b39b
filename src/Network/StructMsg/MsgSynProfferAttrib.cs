/*
 * Copies the hero's syndicate contribution values from a list of typed entries into GameManager's
 * heroAttribute, then notifies listeners with the user id. Messages for any other user are
 * ignored.
 */
using System;
using Protocol;
using Network.StructMsg;
using CppMsg;

namespace Network.StructMsg
{
    public class MsgSynProfferAttrib
    {
        /// <summary>
        /// 注册消息处理器
        /// </summary>
        public static void RegisterHandler()
        {
            MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsg.CppMsgSynProfferAttrib>((ushort)CppInterface.CppMsgId._CppMsg_SYNPROFFERATTRIB, HandleStructMsg);
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="pStructMsg"></param>
        /// <param name="nLen"></param>
        private static void HandleStructMsg(CppMsgSynProfferAttrib msg)
        {
            // Checked before anything is read, so another user's values never reach the hero's
            // attributes.
            if (Singleton<GameManager>.Instance.heroDataPool.HeroUserId != msg.idUser)
                return;
            GameManager gm = Singleton<GameManager>.Instance;

            for (int i = 0; i < msg.setProfferAttribs.Count; ++i)
            {
                var prof = msg.setProfferAttribs[i];
                // Types are matched as offsets from two base codes. The battle base plus 0 to 3
                // sets battle, money, euduation and eudemon, and the emoney base plus 0 or 1 sets
                // emoney and build. Unknown types are skipped, and if a type appears twice the
                // later entry wins.
                if (prof.usAttributeType == (uint)Msgsynprofferattrib.Eatyprofferattrib.nattributetypeprofferbattle)
                    gm.heroAttribute.nProfferBattle = prof.nAttributeData;
                else if (prof.usAttributeType == (uint)Msgsynprofferattrib.Eatyprofferattrib.nattributetypeprofferbattle + 1)
                    gm.heroAttribute.nProfferMoney = prof.nAttributeData;
                else if (prof.usAttributeType == (uint)Msgsynprofferattrib.Eatyprofferattrib.nattributetypeprofferbattle + 2)
                    gm.heroAttribute.nProfferEuduation = prof.nAttributeData;
                else if (prof.usAttributeType == (uint)Msgsynprofferattrib.Eatyprofferattrib.nattributetypeprofferbattle + 3)
                    gm.heroAttribute.nProfferEudemon = prof.nAttributeData;
                else if (prof.usAttributeType == (uint)Msgsynprofferattrib.Eatyprofferattrib.nattributetypeemoneyprofferbattle)
                    gm.heroAttribute.nProfferEmoney = prof.nAttributeData;
                else if (prof.usAttributeType == (uint)Msgsynprofferattrib.Eatyprofferattrib.nattributetypeemoneyprofferbattle + 1)
                    gm.heroAttribute.nProfferBuild = prof.nAttributeData;
            }

            // Broadcast once after the whole list, even when no entry matched or the list was
            // empty.
            MessageHelper.Broadcast<UInt32>(MessageName.SynProfferAttribReceived, msg.idUser);
        }
    }
}
