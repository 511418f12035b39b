// Contracts of the app server's messages that the AOTDataConfig type table names. Each carries only
// the fields the project's code uses, numbered from 1; a contract or enum that only the table
// names is empty.
namespace NetMsg
{
    /// <summary>
    /// Describes the app server's protobuf messages as classes that protobuf-net reads and writes.
    /// Each ProtoMember number is the field's tag on the wire, so changing one breaks the exchange
    /// with the server, while renaming a property does not. Every class keeps the fields it does
    /// not declare in its private extensionObject, which it hands to Extensible.GetExtensionObject,
    /// so those fields survive a read and are written out again. Single fields pair an initializer
    /// with an equal DefaultValue, and repeated fields are getter-only lists. ErrorMsg and the
    /// other contracts holding only a nested enum declare no member, so every field they receive
    /// lands in extensionObject.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ErrorMsg")]
    public class ErrorMsg : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"ErrCode")]
        public enum ErrCode
        {
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A consignee record with phone, name, id and addr, nested whole in the real add, modify and
    /// query messages below. The client checks no lengths here. The add reply's returnCode members
    /// are named after these fields.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"IntegralConsigneeReal")]
    public class IntegralConsigneeReal : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each initializer must equal the DefaultValue on its property. protobuf-net leaves a
        /// value equal to DefaultValue off the wire, and a reader whose field is absent keeps its
        /// initializer, so a mismatch would make an omitted value read back wrong. Here a phone of
        /// "" is never sent and reads back as "".
        /// </summary>
        private string _phone = "";
        private string _name = "";
        private long _id;
        private string _addr = "";
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tag 1 with Default format for a string means UTF-8 bytes after a length. Phone "123"
        /// becomes key 0x0A, length 0x03 and three bytes, five in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"phone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// TwosComplement writes id as a plain varint after key 0x18. Id 300 takes two bytes, 0xAC
        /// 0x02, and any negative id takes ten because its sign fills all 64 bits. An id of 0
        /// equals the DefaultValue and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Tag 4 and length-delimited, so its key byte is 0x22. A key is the tag shifted left three
        /// bits plus the wire type, here (4 &lt;&lt; 3) + 2 = 34.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string addr
        {
            get { return _addr; }
            set { _addr = value; }
        }
        /// <summary>
        /// protobuf-net calls this with createIfMissing true when a read meets a tag the class does
        /// not declare, and stores those bytes in extensionObject. It calls it with false when
        /// writing, where a null extensionObject means there is nothing extra to add. Without this
        /// interface, unknown fields would be skipped on read and lost.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A virtual-goods consignee, nested in the virtual add, modify and query messages. Its id is
    /// tag 4 here but tag 3 in IntegralConsigneeReal, so code copying between the two must go by
    /// property, never by tag.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"IntegralConsigneeVirtual")]
    public class IntegralConsigneeVirtual : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The ints start at 0, equal to their DefaultValue, so a server_id or region_id of 0 is
        /// never sent and an absent one reads as 0. A reader cannot tell 0 from missing.
        /// </summary>
        private int _server_id;
        private int _region_id;
        private string _passport_account = "";
        private long _id;
        private int _game_type;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// server_id 5 costs two bytes, key 0x08 and value 0x05. Values of 128 and above take a
        /// second value byte, since each varint byte carries seven bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"region_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int region_id
        {
            get { return _region_id; }
            set { _region_id = value; }
        }
        /// <summary>
        /// passport_account is tag 3 and length-delimited; an empty account is left out like the
        /// other empty strings.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"passport_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string passport_account
        {
            get { return _passport_account; }
            set { _passport_account = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// game_type is tag 5, so its key is 0x28 for a varint; a game_type of 0 is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"game_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int game_type
        {
            get { return _game_type; }
            set { _game_type = value; }
        }
        /// <summary>
        /// The same extension hook every contract here carries; it is what keeps fields unknown to
        /// this class through a read and a write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One item of a points-shop page, carried in MsgQueryIntegralShopItemS2C.items; every field is
    /// a varint. System.Serializable on these classes concerns .NET serialisers only and has no
    /// bearing on the protobuf bytes.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"IntegralShopItem")]
    public class IntegralShopItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All four start at 0. An item whose four values are all 0 serialises to zero bytes, yet
        /// inside the reply's list it still counts as an entry, written as 0x0A 0x00.
        /// </summary>
        private int _type;
        private int _remainCount;
        private int _integral;
        private long _idItem;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"remainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remainCount
        {
            get { return _remainCount; }
            set { _remainCount = value; }
        }
        /// <summary>
        /// integral 1000 is varint 0xE8 0x07 after key 0x18, three bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int integral
        {
            get { return _integral; }
            set { _integral = value; }
        }
        /// <summary>
        /// idItem is 64-bit. A value of 2^40 needs 41 bits and so six varint bytes, and it reads
        /// back into the long unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"idItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long idItem
        {
            get { return _idItem; }
            set { _idItem = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One login entry, carried in MsgQueryLoginRecordS2C.records: server name, time, IP text,
    /// device kind and device model, at tags 1 to 5.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"LoginRecord")]
    public class LoginRecord : global::ProtoBuf.IExtensible
    {
        private string _ServerName = "";
        /// <summary>
        /// LoginTime is a uint varint. A value of 0 is not sent, and values of 2^28 and above take
        /// five bytes, the most a uint needs.
        /// </summary>
        private uint _LoginTime;
        private string _LoginIp = "";
        /// <summary>
        /// LoginDevice is a signed int under TwosComplement. Values 0 to 127 take one byte, while a
        /// negative value would take ten.
        /// </summary>
        private int _LoginDevice;
        private string _DeviceModel = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ServerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ServerName
        {
            get { return _ServerName; }
            set { _ServerName = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"LoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint LoginTime
        {
            get { return _LoginTime; }
            set { _LoginTime = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"LoginIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string LoginIp
        {
            get { return _LoginIp; }
            set { _LoginIp = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"LoginDevice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int LoginDevice
        {
            get { return _LoginDevice; }
            set { _LoginDevice = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"DeviceModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string DeviceModel
        {
            get { return _DeviceModel; }
            set { _DeviceModel = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries one IntegralConsigneeReal to add. MsgAddIntegralConsigneeRealS2C has the same field
    /// at tag 1 plus a returnCode at tag 2.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgAddIntegralConsigneeRealC2S")]
    public class MsgAddIntegralConsigneeRealC2S : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// With no initializer, a new message holds null here. DefaultValue(null) leaves a null
        /// record off the wire, so sending this unset gives the server no record at all.
        /// </summary>
        private IntegralConsigneeReal _consigneddInfo;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// A nested message is length-delimited: key 0x0A, the inner byte count, then the record's
        /// own fields. A record holding only name "ab" is 0x12 0x02 'a' 'b', four bytes, so the
        /// whole message is six.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consigneddInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IntegralConsigneeReal consigneddInfo
        {
            get { return _consigneddInfo; }
            set { _consigneddInfo = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The add reply carries the record back at tag 1 and the result at tag 2; consigneddInfo stays
    /// null when tag 1 is absent.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgAddIntegralConsigneeRealS2C")]
    public class MsgAddIntegralConsigneeRealS2C : global::ProtoBuf.IExtensible
    {
        private IntegralConsigneeReal _consigneddInfo;
        /// <summary>
        /// Success is 0 and also the DefaultValue. A successful reply therefore carries no tag 2,
        /// and a reply lacking tag 2 reads as Success.
        /// </summary>
        private returnCode _rtCode = returnCode.Success;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consigneddInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IntegralConsigneeReal consigneddInfo
        {
            get { return _consigneddInfo; }
            set { _consigneddInfo = value; }
        }
        /// <summary>
        /// rtCode is written as the enum's number after key 0x10. NameMoreThanMaxLen, for one, goes
        /// out as 0x10 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rtCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(returnCode.Success)]
        public returnCode rtCode
        {
            get { return _rtCode; }
            set { _rtCode = value; }
        }
        /// <summary>
        /// protobuf-net matches received numbers to these members, so each number must equal the
        /// server's; renaming a member changes nothing on the wire. The four codes after Success
        /// are named after phone, name, count and addr.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"returnCode")]
        public enum returnCode
        {
            Success = 0,
            PhoneMoreThanMaxLen = 1,
            NameMoreThanMaxLen = 2,
            CountMoreThanMaxLen = 3,
            AddrMoreThanMaxLen = 4,
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The virtual counterpart of the add request, carrying one IntegralConsigneeVirtual at tag 1
    /// with the same null-when-unset rule.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgAddIntegralConsigneeVirtualC2S")]
    public class MsgAddIntegralConsigneeVirtualC2S : global::ProtoBuf.IExtensible
    {
        private IntegralConsigneeVirtual _consigneddInfo;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consigneddInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IntegralConsigneeVirtual consigneddInfo
        {
            get { return _consigneddInfo; }
            set { _consigneddInfo = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The virtual add reply. Its returnCode is a separate enum from the real one, so the same
    /// number means different things: 1 is PhoneMoreThanMaxLen in the real reply and
    /// TwoConsigneeAccountNotRepeat here.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgAddIntegralConsigneeVirtualS2C")]
    public class MsgAddIntegralConsigneeVirtualS2C : global::ProtoBuf.IExtensible
    {
        private IntegralConsigneeVirtual _consigneddInfo;
        private returnCode _rtCode = returnCode.Success;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consigneddInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IntegralConsigneeVirtual consigneddInfo
        {
            get { return _consigneddInfo; }
            set { _consigneddInfo = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rtCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(returnCode.Success)]
        public returnCode rtCode
        {
            get { return _rtCode; }
            set { _rtCode = value; }
        }
        /// <summary>
        /// Codes for the virtual add, matched by number. Success, 0, is the default and is never
        /// sent.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"returnCode")]
        public enum returnCode
        {
            Success = 0,
            TwoConsigneeAccountNotRepeat = 1,
            ServerMoreThanMaxLen = 2,
            RegionMoreThanMaxLen = 3,
            AccountMoreThanMaxLen = 4,
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no field, so it serialises to zero bytes unless extensionObject holds fields kept
    /// from an earlier read.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgClearLogonLockC2S")]
    public class MsgClearLogonLockC2S : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Reading this reply yields an object with no declared data. Whatever its bytes hold is
    /// reachable only through the extension object.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgClearLogonLockS2C")]
    public class MsgClearLogonLockS2C : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"ErrCode")]
        public enum ErrCode
        {
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two nested enums, DialogType and OptType, both without members, and no property of either
    /// type; protobuf-net keeps this message's fields only as extension data.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgDialogBox")]
    public class MsgDialogBox : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"DialogType")]
        public enum DialogType
        {
        }
        [global::ProtoBuf.ProtoContract(Name=@"OptType")]
        public enum OptType
        {
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// An exchange request: type at tag 1, itemId at tag 2 and consigneeId at tag 3, all varints.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgExchangeIntegralItemC2S")]
    public class MsgExchangeIntegralItemC2S : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The values start at 0, so an exchange sent with consigneeId unset simply omits tag 3,
        /// and the server reads 0 there.
        /// </summary>
        private int _type;
        private long _itemId;
        private long _consigneeId;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// itemId is a long, as IntegralShopItem.idItem is, so one copies into the other without
        /// narrowing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"consigneeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long consigneeId
        {
            get { return _consigneeId; }
            set { _consigneeId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The exchange reply holds only rtCode at tag 1. A successful reply is zero bytes long, since
    /// Success is the default.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgExchangeIntegralItemS2C")]
    public class MsgExchangeIntegralItemS2C : global::ProtoBuf.IExtensible
    {
        private returnCode _rtCode = returnCode.Success;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rtCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(returnCode.Success)]
        public returnCode rtCode
        {
            get { return _rtCode; }
            set { _rtCode = value; }
        }
        /// <summary>
        /// Exchange results by number. ConsigneeNotExisted is 3 here, while the modify replies'
        /// ConsigneeNotExist is 1 in their own enums, so results cannot be compared across these
        /// enums by number.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"returnCode")]
        public enum returnCode
        {
            Success = 0,
            NotEnoughIntegral = 1,
            ExchangeIsSoldOut = 2,
            ConsigneeNotExisted = 3,
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Three varints: totalIntegral as a long at tag 1, actionType and integral as ints at tags 2
    /// and 3.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgIntegralChange")]
    public class MsgIntegralChange : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All three start at 0 and are then omitted. An integral of -50 would take ten bytes for
        /// its value, as TwosComplement sign-extends negatives to 64 bits before the varint.
        /// </summary>
        private long _totalIntegral;
        private int _actionType;
        private int _integral;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"totalIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long totalIntegral
        {
            get { return _totalIntegral; }
            set { _totalIntegral = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int actionType
        {
            get { return _actionType; }
            set { _actionType = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int integral
        {
            get { return _integral; }
            set { _integral = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Like the other field-less requests, a new instance writes nothing.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgLockGameC2S")]
    public class MsgLockGameC2S : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Its ReturnCode enum has no members and no property uses it.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgLockGameS2C")]
    public class MsgLockGameS2C : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"ReturnCode")]
        public enum ReturnCode
        {
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries the edited IntegralConsigneeReal at tag 1, in the same layout as the add request.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgModifyIntegralConsigneeRealC2S")]
    public class MsgModifyIntegralConsigneeRealC2S : global::ProtoBuf.IExtensible
    {
        private IntegralConsigneeReal _consigneddInfo;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consigneddInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IntegralConsigneeReal consigneddInfo
        {
            get { return _consigneddInfo; }
            set { _consigneddInfo = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The modify reply mirrors the add reply's layout, with the record at tag 1 and the result at
    /// tag 2, but has its own returnCode enum.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgModifyIntegralConsigneeRealS2C")]
    public class MsgModifyIntegralConsigneeRealS2C : global::ProtoBuf.IExtensible
    {
        private IntegralConsigneeReal _consigneddInfo;
        private returnCode _rtCode = returnCode.Success;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consigneddInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IntegralConsigneeReal consigneddInfo
        {
            get { return _consigneddInfo; }
            set { _consigneddInfo = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rtCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(returnCode.Success)]
        public returnCode rtCode
        {
            get { return _rtCode; }
            set { _rtCode = value; }
        }
        /// <summary>
        /// Modify results are 0 Success, 1 ConsigneeNotExist and 2 ConsigneeInvalid. The virtual
        /// modify reply has its own enum with the same three numbers and names.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"returnCode")]
        public enum returnCode
        {
            Success = 0,
            ConsigneeNotExist = 1,
            ConsigneeInvalid = 2,
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries an edited IntegralConsigneeVirtual at tag 1.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgModifyIntegralConsigneeVirtualC2S")]
    public class MsgModifyIntegralConsigneeVirtualC2S : global::ProtoBuf.IExtensible
    {
        private IntegralConsigneeVirtual _consigneddInfo;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consigneddInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IntegralConsigneeVirtual consigneddInfo
        {
            get { return _consigneddInfo; }
            set { _consigneddInfo = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The virtual modify reply, laid out as the real one: the record at tag 1 and rtCode at tag 2,
    /// absent when Success.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgModifyIntegralConsigneeVirtualS2C")]
    public class MsgModifyIntegralConsigneeVirtualS2C : global::ProtoBuf.IExtensible
    {
        private IntegralConsigneeVirtual _consigneddInfo;
        private returnCode _rtCode = returnCode.Success;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consigneddInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IntegralConsigneeVirtual consigneddInfo
        {
            get { return _consigneddInfo; }
            set { _consigneddInfo = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rtCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(returnCode.Success)]
        public returnCode rtCode
        {
            get { return _rtCode; }
            set { _rtCode = value; }
        }
        [global::ProtoBuf.ProtoContract(Name=@"returnCode")]
        public enum returnCode
        {
            Success = 0,
            ConsigneeNotExist = 1,
            ConsigneeInvalid = 2,
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds a single NotifyInfo at tag 1; when tag 1 is absent, notify stays null.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgNewNotifyS2C")]
    public class MsgNewNotifyS2C : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The explicit null equals both the field's natural value and DefaultValue(null), so a
        /// null notify is simply not written.
        /// </summary>
        private NotifyInfo _notify = null;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notify", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public NotifyInfo notify
        {
            get { return _notify; }
            set { _notify = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Lists passports at tag 1; MsgNotifysInfoS2C is the matching reply by name.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgNotifysInfoC2S")]
    public class MsgNotifysInfoC2S : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and getter-only because protobuf-net adds each received entry to this existing
        /// list. Reading into an object whose list already holds items appends to them rather than
        /// replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _passports = new global::System.Collections.Generic.List<string>();
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Each passport goes out as its own tag-1 entry: "a" and "bc" become 0x0A 0x01 'a' 0x0A
        /// 0x02 'b' 'c', seven bytes. An empty list writes nothing, and a repeated field takes no
        /// DefaultValue.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"passports", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> passports
        {
            get { return _passports; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two lists of nested messages: notifys at tag 1 and secureNotifys at tag 2.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgNotifysInfoS2C")]
    public class MsgNotifysInfoS2C : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each list fills in arrival order. Entries of the two kinds may be interleaved on the
        /// wire and still sort into their own lists by tag.
        /// </summary>
        private readonly global::System.Collections.Generic.List<NotifyInfo> _notifys = new global::System.Collections.Generic.List<NotifyInfo>();
        private readonly global::System.Collections.Generic.List<SecureNotifyInfo> _secureNotifys = new global::System.Collections.Generic.List<SecureNotifyInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, Name=@"notifys", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<NotifyInfo> notifys
        {
            get { return _notifys; }
        }
        [global::ProtoBuf.ProtoMember(2, Name=@"secureNotifys", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SecureNotifyInfo> secureNotifys
        {
            get { return _secureNotifys; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// No fields; its reply by name, MsgPassportExamS2C, holds only an empty ErrCode enum.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgPassportExamC2S")]
    public class MsgPassportExamC2S : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Every field of this reply goes to extension data, since it declares no member.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgPassportExamS2C")]
    public class MsgPassportExamS2C : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"ErrCode")]
        public enum ErrCode
        {
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Names the passport whose token is asked for at tag 1; the reply echoes a passport at tag 3.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryAuthTokenC2S")]
    public class MsgQueryAuthTokenC2S : global::ProtoBuf.IExtensible
    {
        private string _passport = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"passport", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string passport
        {
            get { return _passport; }
            set { _passport = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The token reply: token at tag 1, rtCode at tag 2 and passport at tag 3.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryAuthTokenS2C")]
    public class MsgQueryAuthTokenS2C : global::ProtoBuf.IExtensible
    {
        private string _token = "";
        /// <summary>
        /// Ok is 0 and also the DefaultValue, so a reply without tag 2 reads as Ok. If tag 1 is
        /// also absent, token reads as "".
        /// </summary>
        private ReturnCode _rtCode = ReturnCode.Ok;
        private string _passport = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rtCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ReturnCode.Ok)]
        public ReturnCode rtCode
        {
            get { return _rtCode; }
            set { _rtCode = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"passport", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string passport
        {
            get { return _passport; }
            set { _passport = value; }
        }
        /// <summary>
        /// Token query results matched by number, 0 Ok through 6 AccountNotExist. A new member must
        /// take the server's number, since a number the server never sends is never matched.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ReturnCode")]
        public enum ReturnCode
        {
            Ok = 0,
            Unknown = 1,
            PasswordNotMatch = 2,
            PasswordFreezed = 3,
            PasswordFree = 4,
            InvalidPassport = 5,
            AccountNotExist = 6,
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has no C2S or S2C suffix and carries only a list of IntegralConsigneeReal at tag 1, each
    /// entry a length-delimited record.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryIntegralConsigneeReal")]
    public class MsgQueryIntegralConsigneeReal : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An empty list writes no bytes, so an empty result is a zero-length message and reads
        /// back as an empty list, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<IntegralConsigneeReal> _consigneddInfo = new global::System.Collections.Generic.List<IntegralConsigneeReal>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, Name=@"consigneddInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IntegralConsigneeReal> consigneddInfo
        {
            get { return _consigneddInfo; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The virtual twin of the consignee query, with IntegralConsigneeVirtual entries at tag 1.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryIntegralConsigneeVirtual")]
    public class MsgQueryIntegralConsigneeVirtual : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<IntegralConsigneeVirtual> _consigneddInfo = new global::System.Collections.Generic.List<IntegralConsigneeVirtual>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, Name=@"consigneddInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IntegralConsigneeVirtual> consigneddInfo
        {
            get { return _consigneddInfo; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A paged shop query, with pageIndex at tag 1 and countPerPage at tag 2.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryIntegralShopItemC2S")]
    public class MsgQueryIntegralShopItemC2S : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// pageIndex 0 is the default and is not sent. pageIndex 0 with countPerPage 10 serialises
        /// to just 0x10 0x0A, two bytes.
        /// </summary>
        private int _pageIndex;
        private int _countPerPage;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pageIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"countPerPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int countPerPage
        {
            get { return _countPerPage; }
            set { _countPerPage = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The shop page reply: items at tag 1, totalPage at 2 and pageIndex at 3. pageIndex is tag 1
    /// in the request but tag 3 here.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryIntegralShopItemS2C")]
    public class MsgQueryIntegralShopItemS2C : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<IntegralShopItem> _items = new global::System.Collections.Generic.List<IntegralShopItem>();
        /// <summary>
        /// totalPage and pageIndex start at 0 and are omitted when 0. A reply with no items and no
        /// page data is zero bytes and reads as an empty page 0 of 0 pages.
        /// </summary>
        private int _totalPage;
        private int _pageIndex;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IntegralShopItem> items
        {
            get { return _items; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int totalPage
        {
            get { return _totalPage; }
            set { _totalPage = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pageIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less request; serialises to nothing.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryLockStatusC2S")]
    public class MsgQueryLockStatusC2S : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The nested LockStatus enum has no members and backs no property, so this reply exposes no
    /// status of its own.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryLockStatusS2C")]
    public class MsgQueryLockStatusS2C : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"LockStatus")]
        public enum LockStatus
        {
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A login-record query: subType, passportName, logChannel and lastLogTime at tags 1 to 4.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryLoginRecordC2S")]
    public class MsgQueryLoginRecordC2S : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// subType starts at RECORD_TYPE_QUERY_LOGIN, which is 0 and the DefaultValue, so only
        /// RECORD_TODAY_INIT or RECORD_FETCH_HISTORY put tag 1 on the wire. RECORD_FETCH_HISTORY
        /// goes out as 0x08 0x02.
        /// </summary>
        private RecordType _subType = RecordType.RECORD_TYPE_QUERY_LOGIN;
        private string _passportName = "";
        private int _logChannel;
        private uint _lastLogTime;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(RecordType.RECORD_TYPE_QUERY_LOGIN)]
        public RecordType subType
        {
            get { return _subType; }
            set { _subType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"passportName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string passportName
        {
            get { return _passportName; }
            set { _passportName = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"logChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int logChannel
        {
            get { return _logChannel; }
            set { _logChannel = value; }
        }
        /// <summary>
        /// lastLogTime is a uint varint at tag 4. Zero is left out, so a request with lastLogTime 0
        /// and one without it are the same bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lastLogTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lastLogTime
        {
            get { return _lastLogTime; }
            set { _lastLogTime = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The login-record reply. passportName is tag 1 and subType tag 3 here, while the request has
    /// them at 2 and 1, so a request's tags cannot be reused for its reply.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryLoginRecordS2C")]
    public class MsgQueryLoginRecordS2C : global::ProtoBuf.IExtensible
    {
        private string _passportName = "";
        private int _logChannel;
        private RecordType _subType = RecordType.RECORD_TYPE_QUERY_LOGIN;
        /// <summary>
        /// records, at tag 4, gathers LoginRecord entries in arrival order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LoginRecord> _records = new global::System.Collections.Generic.List<LoginRecord>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"passportName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string passportName
        {
            get { return _passportName; }
            set { _passportName = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"logChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int logChannel
        {
            get { return _logChannel; }
            set { _logChannel = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(RecordType.RECORD_TYPE_QUERY_LOGIN)]
        public RecordType subType
        {
            get { return _subType; }
            set { _subType = value; }
        }
        [global::ProtoBuf.ProtoMember(4, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LoginRecord> records
        {
            get { return _records; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less request; a new instance writes zero bytes.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryRoleInfoC2S")]
    public class MsgQueryRoleInfoC2S : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The role-info reply declares nothing, not even an enum, so every field it receives goes to
    /// extensionObject.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgQueryRoleInfoS2C")]
    public class MsgQueryRoleInfoS2C : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds one SecureNotifyInfo at tag 1, left null when absent.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgSecureNotifyS2C")]
    public class MsgSecureNotifyS2C : global::ProtoBuf.IExtensible
    {
        private SecureNotifyInfo _notify = null;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notify", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SecureNotifyInfo notify
        {
            get { return _notify; }
            set { _notify = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Sends a token with its passport: token at tag 1 and passport at tag 2, unlike the token
    /// reply, where passport is tag 3.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgSetAuthTokenC2S")]
    public class MsgSetAuthTokenC2S : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Empty strings are not written, so a request with token "" and passport "" is zero bytes.
        /// </summary>
        private string _token = "";
        private string _passport = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"passport", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string passport
        {
            get { return _passport; }
            set { _passport = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less request, like the lock, unlock and clear-lock requests around it.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgSetLogonLockC2S")]
    public class MsgSetLogonLockC2S : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Its ErrCode enum is empty and unused, so this reply's content is reachable only as extension
    /// data.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgSetLogonLockS2C")]
    public class MsgSetLogonLockS2C : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"ErrCode")]
        public enum ErrCode
        {
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Device info: deviceOS and deviceModel strings at tags 1 and 2.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgSynDeviceInfo")]
    public class MsgSynDeviceInfo : global::ProtoBuf.IExtensible
    {
        private string _deviceOS = "";
        private string _deviceModel = "";
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Strings go out as UTF-8, and the length prefix counts bytes, not characters. A model "é"
        /// is key 0x0A, length 0x02 and two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"deviceOS", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceOS
        {
            get { return _deviceOS; }
            set { _deviceOS = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"deviceModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceModel
        {
            get { return _deviceModel; }
            set { _deviceModel = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds one long total at tag 1; a total of 0 is not sent.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgTotalIntegral")]
    public class MsgTotalIntegral : global::ProtoBuf.IExtensible
    {
        private long _totalIntegral;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// totalIntegral is a long. Positive values up to 2^63 - 1 take at most nine varint bytes,
        /// and negatives take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"totalIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long totalIntegral
        {
            get { return _totalIntegral; }
            set { _totalIntegral = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less request; an instance writes nothing.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgUnlockGameC2S")]
    public class MsgUnlockGameC2S : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Its ReturnCode enum is empty and unused by any property.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"MsgUnlockGameS2C")]
    public class MsgUnlockGameS2C : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"ReturnCode")]
        public enum ReturnCode
        {
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A notice: time at tag 1, title at 2 and content at 3. It is nested in MsgNewNotifyS2C and
    /// listed in MsgNotifysInfoS2C.notifys.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"NotifyInfo")]
    public class NotifyInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// time is a uint varint, absent when 0; title and content are absent when empty.
        /// </summary>
        private uint _time;
        private string _title = "";
        private string _content = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint time
        {
            get { return _time; }
            set { _time = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The record kinds both login-record messages use for subType. The number crosses the wire,
    /// not the name, and 0 is the value an absent subType reads as.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RecordType")]
    public enum RecordType
    {
        RECORD_TYPE_QUERY_LOGIN = 0,
        RECORD_TODAY_INIT = 1,
        RECORD_FETCH_HISTORY = 2,
    }

    /// <summary>
    /// A security notice: time, passport, notifyType and param at tags 1 to 4. It is nested in
    /// MsgSecureNotifyS2C and listed in MsgNotifysInfoS2C.secureNotifys.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"SecureNotifyInfo")]
    public class SecureNotifyInfo : global::ProtoBuf.IExtensible
    {
        private uint _time;
        private string _passport = "";
        /// <summary>
        /// notifyType is a plain int, not an enum, so any number the server sends reads back
        /// unchanged, with no member mapping.
        /// </summary>
        private int _notifyType;
        private string _param = "";
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint time
        {
            get { return _time; }
            set { _time = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"passport", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string passport
        {
            get { return _passport; }
            set { _passport = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"notifyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int notifyType
        {
            get { return _notifyType; }
            set { _notifyType = value; }
        }
        /// <summary>
        /// param is a string at tag 4; an empty param is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param
        {
            get { return _param; }
            set { _param = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
