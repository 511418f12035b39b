/*
 * Sends family queries under the SEPT message id and handles one kind of reply, the name-set
 * action. That reply writes the family name and id into the hero's data, or only the name onto the
 * viewed player dummy, and then tells the player window to refresh.
 */
using ProtoBuf;

namespace Network.StructMsg
{
	public class MsgFamily
	{
		/// <summary>
		/// Numbering jumps from 13 to 15, so QueryName is 15 and NameSet is 16.
		/// </summary>
		private enum action
		{
			actionFamilyNone,
			actionFamilySet,
			actionFamilyJoinApply,
			actionFamilyApplyAgree,
			actionFamilyJoinInvite,
			actionFamilyInviteAgree,
			actionFamilyLeave,
			actionFamilyKickOut,
			actionFamilyDimiss,
			actionFamilyQueryFamilyInfo,
			actionFamilyQueryAttr,
			actionFamilyQueryMemberList,
			actionFamilySetMemberList,
			actionFamilyQueryMemberInfo,
			actionFamilyQueryName = 15,
			actionFamilyNameSet,
			actionFamilyQueryPrivateInfo,
			actionFamilyMemberJoin,
			actionFamilyMemberLeave,
			actionFamilyQueryAnnounce,
			actionFamilyDemise,
			actionFamilyDonateMoney,
			actionFamilySetMemberInfo,
			actionFamilyJoinMapChallenge,
			actionFamilyQueryMapChallenge,
			actionFamilySetMapChallengeLetter,
			actionFamilyQueryMapList,
			actionFamilyQueryPrizeInfo,
			actionFamilyAwardPrize,
			actionFamilyAwardExp,
			actionFamilyAwardSucc,
			actionFamilyMapOccupyCancle,
			actionFamilyMapChallengeExist,
			actionFamilyTruceApply
		}

		public static void RegisterHandler()
		{
			MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsg.CppMsgFamily>((int)CppInterface.CppMsgId._CppMsg_GameServer_SEPT, HandleStructMsg);
		}

		/// <summary>
		/// The raw action 10 equals actionFamilyQueryAttr by the enum's order. The target is the
		/// hero's own user id and dwData is 0.
		/// </summary>
		public static void QueryMyFamilyInfo()
		{
			CppMsg.CppMsgFamily cppMsgFamily = new CppMsg.CppMsgFamily();
			cppMsgFamily.usAction = 10u;
			cppMsgFamily.dwData = 0u;
			GameManager instance = Singleton<GameManager>.Instance;
			cppMsgFamily.idTarget = (uint)instance.heroDataPool.HeroUserId;
			MySingleton<CppInterface.CppMsgSender>.Instance.Send(cppMsgFamily, CppInterface.CppMsgId._CppMsg_GameServer_SEPT);
		}

		/// <summary>
		/// dwData carries the family id and idTarget carries the player, under action 15.
		/// </summary>
		public static void QueryFamilyInfoName(uint idPlayer, uint idFamily)
		{
			CppMsg.CppMsgFamily cppMsgFamily = new CppMsg.CppMsgFamily();
			cppMsgFamily.usAction = (uint)action.actionFamilyQueryName;
			cppMsgFamily.dwData = idFamily;
			cppMsgFamily.idTarget = idPlayer;
			MySingleton<CppInterface.CppMsgSender>.Instance.Send(cppMsgFamily, CppInterface.CppMsgId._CppMsg_GameServer_SEPT);
		}

		/// <summary>
		/// Only actionFamilyNameSet (16) is handled; every other action is ignored.
		/// </summary>
		private static void HandleStructMsg(CppMsg.CppMsgFamily msg)
		{
			GameManager instance = Singleton<GameManager>.Instance;
			switch (msg.usAction)
			{
			case (uint)action.actionFamilyNameSet:
			{
				string text = "";
				// An empty szBuf leaves the name as an empty string.
				if (msg.szBuf.Count > 0)
				{
					text = StringEncodingConvert.GetUniStr(msg.szBuf[0]);
				}
				// The hero is checked first. If idTarget matches neither the hero nor the dummy,
				// nothing is stored, but the broadcast still goes out.
				if (instance.heroDataPool.HeroUserId == msg.idTarget)
				{
					instance.heroDataPool.m_strFamilyName = text;
					instance.heroDataPool.m_idFamily = msg.dwData;
				}
				else if (instance.heroDataPool.PlayerDummy.m_id == msg.idTarget)
				{
					instance.heroDataPool.PlayerDummy.m_strFaimlyName = text;
				}
				MessageHelper.Broadcast(MessageName.WndPlayer, 1);
				break;
			}
			}
		}
	}
}
