namespace CppInterface
{
    /// <summary>
    /// Ids of the messages exchanged with the native core (CppMsgReceiver / CppMsgSender).
    /// </summary>
    public enum CppMsgId
    {
        // The bound passports (CppMsgPassportInfoList), from the core.
        _CppMsg_PASSPORTINFOLIST = 101,

        _CppMsg_GameServer_CONNECT = 1001,
        _CppMsg_GameServer_ACTION = 1002,
        _CppMsg_GameServer_TALK = 1003,
        _CppMsg_GameServer_SYNDICATE = 1004,
        _CppMsg_GameServer_SYNMEMBERINFO = 1005,
        _CppMsg_SYNDICATE = 1006,
        _CppMsg_MESSAGELIST = 1007,
        _CppMsg_SYNATTRIBUTEINFO = 1008,
        _CppMsg_SYNPROFFERATTRIB = 1009,
        _CppMsg_USERATTRIB = 1010,
        // The hero's user info (CppMsgUserInfo), from the game server at login.
        _CppMsg_USERINFO = 1011,
        // A player's info (CppMsgPlayer): the hero at login, or the player queried.
        _CppMsg_PLAYER = 1014,
        // Names sent to the game server (CppMsgName; dwData says what the name is for).
        _CppMsg_GameServer_NAME = 1015,
        // An item of the hero or of the player asked for (CppMsgItemInfo), from the game server.
        _CppMsg_ITEMINFO = 1024,
        // The second action message (CppMsgAction2), both ways: the hero's best battle level asked and answered.
        _CppMsg_GameServer_ACTION2 = 1070,
        // Arrays of values (CppMsgDataArray), both ways: the hero's talent attribute bonuses asked and answered.
        _CppMsg_GameServer_DATAARRAY = 1071,
        // The pet merge conditions (CppMsgDataArray: ucAction 9756 or 9809, nLong by eEudemonConditionIndex).
        _CppMsg_EUDEMON_REBUILD_CONDITION = 1030,
        // A pet of the hero taking or leaving a post (CppMsgOfficialEud).
        _CppMsg_OFFICIALEUD = 1031,
        _CppMsg_GameServer_EUDPACKAGE = 1117,
        _CppMsg_GameServer_SEPT = 2051,
        // Item queries to the game server (CppMsgItem): the market's booths.
        _CppMsg_GameServer_ITEM = 1060,
        // A booth's header (CppMsgName: booth number, owner's name), from the game server.
        _CppMsg_BOOTHNAME = 1061,
        // An item of a booth (CppMsgItemInfoEx), from the game server.
        _CppMsg_ITEMINFOEX = 1062,
    }
}
