/*
 * Registers a handler for message 2033 that takes no action on the messages it receives.
 */
using ProtoBuf;

namespace Network.StructMsg
{
	public class MsgFriendInfo
	{
		public class MsgStruct : StructMsgBase
		{
			public uint idFriend;

			public uint dwLook;

			public byte ucLevel;

			public byte ucProfession;

			public short sPk;

			public uint dwSynID_Rank;

			public byte[] szMate;

			public byte ucNobilityRank;

			public byte ucAction;

			public byte ucMemberTitle;

			public ushort usRank;

			public int nStatus;

			public ushort usChallengePos;
		}

		public static void RegisterHandler()
		{
			// This handler is registered on gameNetwork's manager with the local MsgStruct type,
			// not on CppMsgReceiver like the other handlers.
			Singleton<GameManager>.Instance.gameNetwork.msgHandlerMgr.RegisterDelegate<MsgStruct>(2033, HandleStructMsg);
		}

		/// <summary>
		/// The body is empty, so matching messages are received and dropped.
		/// </summary>
		private static void HandleStructMsg(MsgStruct msg)
		{
		}
	}
}
