/*
 * Builds a fixed table that maps message, config and nested enum types to consecutive integer
 * numbers, held by a protobuf-net TypeModel subclass. One static dictionary stores the table, and
 * the static constructor fills it before any member of the class is first used, so every read sees
 * all 143 entries. Numbers run from 0 to 142 with no gaps. CppMsg types come first, then
 * DataConfig, then NetMsg, each group in roughly alphabetical order. A type that is not in the
 * table has no number: the dictionary indexer throws KeyNotFoundException for it, while
 * TryGetValue returns false.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class AOTDataConfig : TypeModel
{
	//! 预生成的接口类所对应的类型编号.
	private static readonly Dictionary<Type , int> knownTypes = new Dictionary<Type, int>( 143 );
	
	/// <summary>
	/// Runs once per application domain, before the class is first accessed, so no lookup can see a
	/// half-filled table. Dictionary.Add throws ArgumentException when a type is added twice. An
	/// exception here becomes a TypeInitializationException on every later use of the class, so
	/// each type must appear exactly once. A new type would take the next free number, 143, and the
	/// initial capacity of 143 would then no longer prevent a resize.
	/// </summary>
	static AOTDataConfig()
	{		
		// Numbering starts at zero and rises by one per line, so line order is number order.
		// Inserting a type in the middle of the list shifts the number of every type after it.
		knownTypes.Add(typeof(CppMsg.CppMsgAction2), 0 );
		knownTypes.Add(typeof(CppMsg.CppMsgBattleLevAttrib), 1 );
		knownTypes.Add(typeof(CppMsg.CppMsgBattleLevList_t), 2 );
		knownTypes.Add(typeof(CppMsg.CppMsgBattleLevListEx_t), 3 );
		knownTypes.Add(typeof(CppMsg.CppMsgConnect), 4 );
		knownTypes.Add(typeof(CppMsg.CppMsgContactPerson), 5 );
		knownTypes.Add(typeof(CppMsg.CppMsgContactPersonInfo), 6 );
		knownTypes.Add(typeof(CppMsg.CppMsgDataArray), 7 );
		knownTypes.Add(typeof(CppMsg.CppMsgEudemonAttrib), 8 );
		knownTypes.Add(typeof(CppMsg.CppMsgEudInfo_ST), 9 );
		knownTypes.Add(typeof(CppMsg.CppMsgEudPackage), 10 );
		knownTypes.Add(typeof(CppMsg.CppMsgFamily), 11 );
		knownTypes.Add(typeof(CppMsg.CppMsgFamilyAttrInfo), 12 );
		knownTypes.Add(typeof(CppMsg.CppMsgFriend), 13 );
		knownTypes.Add(typeof(CppMsg.CppMsgFriendInfo), 14 );
		knownTypes.Add(typeof(CppMsg.CppMsgGuiEvent), 15 );
		knownTypes.Add(typeof(CppMsg.CppMsgIntInfo), 16 );
		knownTypes.Add(typeof(CppMsg.CppMsgItem), 17 );
		knownTypes.Add(typeof(CppMsg.CppMsgItemAttrib), 18 );
		knownTypes.Add(typeof(CppMsg.CppMsgItemInfo), 19 );
		knownTypes.Add(typeof(CppMsg.CppMsgItemInfoEx), 20 );
		knownTypes.Add(typeof(CppMsg.CppMsgKeyBytesPair), 21 );
		knownTypes.Add(typeof(CppMsg.CppMsgKeyValuePair), 22 );
		knownTypes.Add(typeof(CppMsg.CppMsgKeyValuePairInfos), 23 );
		knownTypes.Add(typeof(CppMsg.CppMsgKickOff), 24 );
		knownTypes.Add(typeof(CppMsg.CppMsgLoadScene), 25 );
		knownTypes.Add(typeof(CppMsg.CppMsgMessageList), 26 );
		knownTypes.Add(typeof(CppMsg.CppMsgMessageList_Message_t), 27 );
		knownTypes.Add(typeof(CppMsg.CppMsgMsgAction), 28 );
		knownTypes.Add(typeof(CppMsg.CppMsgName), 29 );
		knownTypes.Add(typeof(CppMsg.CppMsgOfficialEud), 30 );
		knownTypes.Add(typeof(CppMsg.CppMsgPackage), 31 );
		knownTypes.Add(typeof(CppMsg.CppMsgPartner), 32 );
		knownTypes.Add(typeof(CppMsg.CppMsgPartnerInfo_t), 33 );
		knownTypes.Add(typeof(CppMsg.CppMsgPassportInfo), 34 );
		// Nested types such as this enum get their own number, 35, separate from the number 34
		// given to the enclosing CppMsgPassportInfo on the line above.
		knownTypes.Add(typeof(CppMsg.CppMsgPassportInfo.PassportState), 35 );
		knownTypes.Add(typeof(CppMsg.CppMsgPassportInfoList), 36 );
		knownTypes.Add(typeof(CppMsg.CppMsgPlayer), 37 );
		knownTypes.Add(typeof(CppMsg.CppMsgQueryBuiFriend), 38 );
		knownTypes.Add(typeof(CppMsg.CppMsgQueryInfo), 39 );
		knownTypes.Add(typeof(CppMsg.CppMsgResumePlayer), 40 );
		knownTypes.Add(typeof(CppMsg.CppMsgRoleSelect), 41 );
		knownTypes.Add(typeof(CppMsg.CppMsgSchoolMember), 42 );
		knownTypes.Add(typeof(CppMsg.CppMsgServerInfo), 43 );
		knownTypes.Add(typeof(CppMsg.CppMsgST_EudemonAttribInfo), 44 );
		knownTypes.Add(typeof(CppMsg.CppMsgST_ITEMATTRIB), 45 );
		knownTypes.Add(typeof(CppMsg.CppMsgST_MEMBERINFO), 46 );
		knownTypes.Add(typeof(CppMsg.CppMsgST_MsgPackageEudInfo), 47 );
		knownTypes.Add(typeof(CppMsg.CppMsgST_MsgPackageItemInfo), 48 );
		knownTypes.Add(typeof(CppMsg.CppMsgST_SYNPROFFERATTRIB), 49 );
		knownTypes.Add(typeof(CppMsg.CppMsgST_UserAttribStruct), 50 );
		knownTypes.Add(typeof(CppMsg.CppMsgStrInfo), 51 );
		knownTypes.Add(typeof(CppMsg.CppMsgSyndicate), 52 );
		knownTypes.Add(typeof(CppMsg.CppMsgSyndicateAttributeInfo), 53 );
		knownTypes.Add(typeof(CppMsg.CppMsgSynMemberInfo), 54 );
		knownTypes.Add(typeof(CppMsg.CppMsgSynProfferAttrib), 55 );
		knownTypes.Add(typeof(CppMsg.CppMsgTalk), 56 );
		knownTypes.Add(typeof(CppMsg.CppMsgUserAttrib), 57 );
		knownTypes.Add(typeof(CppMsg.CppMsgUserInfo), 58 );
		// DataConfig types start at 59, right after the last CppMsg number, 58. Each record type
		// is followed by its Array type, for example Audio at 59 and AudioArray at 60, through
		// SynRankDefArray at 78.
		knownTypes.Add(typeof(DataConfig.Audio), 59 );
		knownTypes.Add(typeof(DataConfig.AudioArray), 60 );
		knownTypes.Add(typeof(DataConfig.CommonConfig), 61 );
		knownTypes.Add(typeof(DataConfig.CommonConfigArray), 62 );
		knownTypes.Add(typeof(DataConfig.GameMainCharacterPositionConfig), 63 );
		knownTypes.Add(typeof(DataConfig.GameMainCharacterPositionConfigArray), 64 );
		knownTypes.Add(typeof(DataConfig.Item), 65 );
		knownTypes.Add(typeof(DataConfig.ItemArray), 66 );
		knownTypes.Add(typeof(DataConfig.ItemType), 67 );
		knownTypes.Add(typeof(DataConfig.ItemTypeArray), 68 );
		knownTypes.Add(typeof(DataConfig.ProfessionalName), 69 );
		knownTypes.Add(typeof(DataConfig.ProfessionalNameArray), 70 );
		knownTypes.Add(typeof(DataConfig.SafetyCheckItemDef), 71 );
		knownTypes.Add(typeof(DataConfig.SafetyCheckItemDefArray), 72 );
		knownTypes.Add(typeof(DataConfig.Scene), 73 );
		knownTypes.Add(typeof(DataConfig.SceneArray), 74 );
		knownTypes.Add(typeof(DataConfig.StrDef), 75 );
		knownTypes.Add(typeof(DataConfig.StrDefArray), 76 );
		knownTypes.Add(typeof(DataConfig.SynRankDef), 77 );
		knownTypes.Add(typeof(DataConfig.SynRankDefArray), 78 );
		// NetMsg types take 79 through 142. Request and reply types sit side by side, and a
		// reply's nested code enum follows the reply, for example MsgClearLogonLockC2S at 91,
		// MsgClearLogonLockS2C at 92 and its ErrCode at 93.
		knownTypes.Add(typeof(NetMsg.ErrorMsg), 79 );
		knownTypes.Add(typeof(NetMsg.ErrorMsg.ErrCode), 80 );
		knownTypes.Add(typeof(NetMsg.IntegralConsigneeReal), 81 );
		knownTypes.Add(typeof(NetMsg.IntegralConsigneeVirtual), 82 );
		knownTypes.Add(typeof(NetMsg.IntegralShopItem), 83 );
		knownTypes.Add(typeof(NetMsg.LoginRecord), 84 );
		knownTypes.Add(typeof(NetMsg.MsgAddIntegralConsigneeRealC2S), 85 );
		knownTypes.Add(typeof(NetMsg.MsgAddIntegralConsigneeRealS2C), 86 );
		// Nested enums named returnCode, ReturnCode and ErrCode each count as a separate key
		// because they belong to different enclosing types. Here, for example, 87 and 90 are two
		// distinct entries.
		knownTypes.Add(typeof(NetMsg.MsgAddIntegralConsigneeRealS2C.returnCode), 87 );
		knownTypes.Add(typeof(NetMsg.MsgAddIntegralConsigneeVirtualC2S), 88 );
		knownTypes.Add(typeof(NetMsg.MsgAddIntegralConsigneeVirtualS2C), 89 );
		knownTypes.Add(typeof(NetMsg.MsgAddIntegralConsigneeVirtualS2C.returnCode), 90 );
		knownTypes.Add(typeof(NetMsg.MsgClearLogonLockC2S), 91 );
		knownTypes.Add(typeof(NetMsg.MsgClearLogonLockS2C), 92 );
		knownTypes.Add(typeof(NetMsg.MsgClearLogonLockS2C.ErrCode), 93 );
		knownTypes.Add(typeof(NetMsg.MsgDialogBox), 94 );
		knownTypes.Add(typeof(NetMsg.MsgDialogBox.DialogType), 95 );
		knownTypes.Add(typeof(NetMsg.MsgDialogBox.OptType), 96 );
		knownTypes.Add(typeof(NetMsg.MsgExchangeIntegralItemC2S), 97 );
		knownTypes.Add(typeof(NetMsg.MsgExchangeIntegralItemS2C), 98 );
		knownTypes.Add(typeof(NetMsg.MsgExchangeIntegralItemS2C.returnCode), 99 );
		knownTypes.Add(typeof(NetMsg.MsgIntegralChange), 100 );
		knownTypes.Add(typeof(NetMsg.MsgLockGameC2S), 101 );
		knownTypes.Add(typeof(NetMsg.MsgLockGameS2C), 102 );
		knownTypes.Add(typeof(NetMsg.MsgLockGameS2C.ReturnCode), 103 );
		knownTypes.Add(typeof(NetMsg.MsgModifyIntegralConsigneeRealC2S), 104 );
		knownTypes.Add(typeof(NetMsg.MsgModifyIntegralConsigneeRealS2C), 105 );
		knownTypes.Add(typeof(NetMsg.MsgModifyIntegralConsigneeRealS2C.returnCode), 106 );
		knownTypes.Add(typeof(NetMsg.MsgModifyIntegralConsigneeVirtualC2S), 107 );
		knownTypes.Add(typeof(NetMsg.MsgModifyIntegralConsigneeVirtualS2C), 108 );
		knownTypes.Add(typeof(NetMsg.MsgModifyIntegralConsigneeVirtualS2C.returnCode), 109 );
		knownTypes.Add(typeof(NetMsg.MsgNewNotifyS2C), 110 );
		knownTypes.Add(typeof(NetMsg.MsgNotifysInfoC2S), 111 );
		knownTypes.Add(typeof(NetMsg.MsgNotifysInfoS2C), 112 );
		knownTypes.Add(typeof(NetMsg.MsgPassportExamC2S), 113 );
		knownTypes.Add(typeof(NetMsg.MsgPassportExamS2C), 114 );
		knownTypes.Add(typeof(NetMsg.MsgPassportExamS2C.ErrCode), 115 );
		knownTypes.Add(typeof(NetMsg.MsgQueryAuthTokenC2S), 116 );
		knownTypes.Add(typeof(NetMsg.MsgQueryAuthTokenS2C), 117 );
		knownTypes.Add(typeof(NetMsg.MsgQueryAuthTokenS2C.ReturnCode), 118 );
		knownTypes.Add(typeof(NetMsg.MsgQueryIntegralConsigneeReal), 119 );
		knownTypes.Add(typeof(NetMsg.MsgQueryIntegralConsigneeVirtual), 120 );
		knownTypes.Add(typeof(NetMsg.MsgQueryIntegralShopItemC2S), 121 );
		knownTypes.Add(typeof(NetMsg.MsgQueryIntegralShopItemS2C), 122 );
		knownTypes.Add(typeof(NetMsg.MsgQueryLockStatusC2S), 123 );
		knownTypes.Add(typeof(NetMsg.MsgQueryLockStatusS2C), 124 );
		knownTypes.Add(typeof(NetMsg.MsgQueryLockStatusS2C.LockStatus), 125 );
		knownTypes.Add(typeof(NetMsg.MsgQueryLoginRecordC2S), 126 );
		knownTypes.Add(typeof(NetMsg.MsgQueryLoginRecordS2C), 127 );
		knownTypes.Add(typeof(NetMsg.MsgQueryRoleInfoC2S), 128 );
		knownTypes.Add(typeof(NetMsg.MsgQueryRoleInfoS2C), 129 );
		knownTypes.Add(typeof(NetMsg.MsgSecureNotifyS2C), 130 );
		knownTypes.Add(typeof(NetMsg.MsgSetAuthTokenC2S), 131 );
		knownTypes.Add(typeof(NetMsg.MsgSetLogonLockC2S), 132 );
		knownTypes.Add(typeof(NetMsg.MsgSetLogonLockS2C), 133 );
		knownTypes.Add(typeof(NetMsg.MsgSetLogonLockS2C.ErrCode), 134 );
		knownTypes.Add(typeof(NetMsg.MsgSynDeviceInfo), 135 );
		knownTypes.Add(typeof(NetMsg.MsgTotalIntegral), 136 );
		knownTypes.Add(typeof(NetMsg.MsgUnlockGameC2S), 137 );
		knownTypes.Add(typeof(NetMsg.MsgUnlockGameS2C), 138 );
		knownTypes.Add(typeof(NetMsg.MsgUnlockGameS2C.ReturnCode), 139 );
		knownTypes.Add(typeof(NetMsg.NotifyInfo), 140 );
		knownTypes.Add(typeof(NetMsg.RecordType), 141 );
		// Last entry, number 142. With numbers 0 through 142 the table holds 143 types, which
		// equals the capacity passed to the dictionary, so filling it needs no resize.
		knownTypes.Add(typeof(NetMsg.SecureNotifyInfo), 142 );
	}
}
