/*
 * Converts each incoming friend message into one shared MsgStruct and routes it by action code.
 * Friend info and online changes go to friendData, and enemy additions and online changes go to
 * enemyData.
 */
using ProtoBuf;

namespace Network.StructMsg
{
	public class MsgFriend
	{
		public class MsgStruct : StructMsgBase
		{
			public uint idFriend;

			public uint dwLookFace;

			public byte ucAction;

			public byte ucOnlineFlag;

			public byte ucLevel;

			public byte ucLevel22222;

			public byte ucSell;

			public byte ucBox;

			public string szName;

			public string szFriendRemark;

			public int nStatus;
		}

		public enum actionType
		{
			_FRIEND_ONLINE = 12,
			_FRIEND_OFFLINE = 13,
			_FRIEND_BREAK = 14,
			_FRIEND_GETINFO = 15,
			_ENEMY_ONLINE = 16,
			_ENEMY_OFFLINE = 17,
			_ENEMY_DEL = 18,
			_ENEMY_ADD = 19,
			_FRIEND_REFUSE = 21,
			_FRIEND_MODIFY_REMARK = 22
		}

		/// <summary>
		/// One instance is reused for every message and overwritten field by field. ucLevel22222,
		/// ucSell and nStatus are never assigned in this file, so they keep whatever they already
		/// held.
		/// </summary>
		private static MsgStruct msg = new MsgStruct();

		public static void RegisterHandler()
		{
			MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsg.CppMsgFriend>(1019, HandleStructMsg);
		}

		private static void HandleStructMsg(CppMsg.CppMsgFriend msgprotobuf)
		{
			// Any exception is logged with its stack trace and not rethrown.
			try
			{
				GameManager instance = Singleton<GameManager>.Instance;
				msg.idFriend = msgprotobuf.idFriend;
				msg.dwLookFace = msgprotobuf.dwLookFace;
				// Casting to byte keeps the low 8 bits in an unchecked context; for example, 300
				// becomes 44.
				msg.ucAction = (byte)msgprotobuf.ucAction;
				msg.ucOnlineFlag = (byte)msgprotobuf.ucOnlineFlag;
				msg.ucLevel = (byte)msgprotobuf.ucLevel;
				msg.ucBox = (byte)msgprotobuf.ucBox;
				msg.szName = StringEncodingConvert.GetUniStr(msgprotobuf.szName);
				msg.szFriendRemark = StringEncodingConvert.GetUniStr(msgprotobuf.szFriendRemark);
				// _FRIEND_BREAK, _ENEMY_DEL, _FRIEND_REFUSE, _FRIEND_MODIFY_REMARK and any other
				// code fall through with no effect.
				if (msg.ucAction == (int)actionType._FRIEND_GETINFO)
				{
					instance.friendData.AddData(msg);
				}
				else if (msg.ucAction == (int)actionType._FRIEND_ONLINE || msg.ucAction == (int)actionType._FRIEND_OFFLINE)
				{
					instance.friendData.UpdateOnlineFlag(msg);
				}
				else if (msg.ucAction == (int)actionType._ENEMY_ADD)
				{
					instance.enemyData.AddData(msg);
				}
				else if (msg.ucAction == (int)actionType._ENEMY_ONLINE)
				{
					// Enemy updates pass the online state as an argument, while the friend update
					// gets only msg.
					instance.enemyData.UpdateOnlineFlag(msg, true);
				}
				else if (msg.ucAction == (int)actionType._ENEMY_OFFLINE)
				{
					instance.enemyData.UpdateOnlineFlag(msg, false);
				}
			}
			catch (System.Exception ex)
			{
				LogModule.Error("MsgFriend HandleStructMsg, Exception:{0}, StackTrace:{1}", ex.Message, ex.StackTrace);
			}
		}
	}
}
