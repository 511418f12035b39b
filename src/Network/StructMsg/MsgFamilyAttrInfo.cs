/*
 * Registers at message id 2053 and copies the family name and id into the hero's data when a
 * set-family-info action arrives.
 */
using ProtoBuf;

namespace Network.StructMsg
{
	public class MsgFamilyAttrInfo
	{
		private enum action
		{
			actionFamilyAttrNone,
			actionSetFamilyInfo,
			actionSetEnemyID,
			actionSetAllyID
		}

		public static void RegisterHandler()
		{
			MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsg.CppMsgFamilyAttrInfo>(2053, HandleStructMsg);
		}

		private static void HandleStructMsg(CppMsg.CppMsgFamilyAttrInfo msg)
		{
			GameManager instance = Singleton<GameManager>.Instance;
			// Only actionSetFamilyInfo (1) is handled; the enemy and ally actions are ignored.
			if (msg.usAction == (uint)action.actionSetFamilyInfo)
			{
				// An empty szName clears the stored family name to an empty string.
				instance.heroDataPool.m_strFamilyName = (msg.szName.Count > 0 ? StringEncodingConvert.GetUniStr(msg.szName[0]) : "");
				instance.heroDataPool.m_idFamily = msg.idFamily;
			}
		}
	}
}
