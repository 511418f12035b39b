// Contracts of the messages the native core and the C# side exchange that the AOTDataConfig type
// table names and no other file holds. Each carries only the fields the project's code uses,
// numbered from 1; a contract that only the table names is empty.
namespace CppMsg
{
    /// <summary>
    /// Serializable lets .NET formatters copy the class and plays no part in the protobuf bytes;
    /// the wire carries only field tags, never this Name, so renaming a class leaves the native
    /// peer unaffected while renumbering a tag does not.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgBattleLevAttrib")]
    public class CppMsgBattleLevAttrib : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds the fields protobuf-net finds no member for; since this contract declares none,
        /// every field the peer sends ends up here, kept in order and written out again if the same
        /// instance is serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so only code going through IExtensible, such as
        /// protobuf-net itself, reaches it.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // With createIfMissing false and nothing stored yet this returns null; with true it
            // creates the buffer in extensionObject on first use and returns that same buffer
            // afterwards.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Another memberless contract: deserializing it succeeds for any well-formed body and yields
    /// an instance whose only content is the extension buffer.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgBattleLevList_t")]
    public class CppMsgBattleLevList_t : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Stays null until protobuf-net meets an unrecognised field while reading, so an instance
        /// made with new serializes to zero bytes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same shape as CppMsgBattleLevList_t but a separate type; which of the two a body becomes
    /// depends only on the type registered for its message id on the receiving side.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgBattleLevListEx_t")]
    public class CppMsgBattleLevListEx_t : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Filled only by reading; nothing in C# writes into it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two unsigned fields, idAccount (tag 1) and dwData (tag 2); each is written only when
    /// nonzero, so a connect message with both zero serializes to an empty body and
    /// CppMsgSender.Send hands the core a length of 0.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgConnect")]
    public class CppMsgConnect : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A body without tag 1 leaves this at 0, the same as an explicit 0, so a reader cannot
        /// tell the two apart.
        /// </summary>
        private uint _idAccount;
        private uint _dwData;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// TwosComplement on a uint is a plain varint: 300 goes out as key 0x08 then 0xAC 0x02,
        /// three bytes in all; the largest uint needs five value bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"idAccount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idAccount
        {
            get { return _idAccount; }
            set { _idAccount = value; }
        }
        /// <summary>
        /// Key 0x10 (2 &lt;&lt; 3 | 0); the DefaultValue attribute makes protobuf-net skip the
        /// field when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dwData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwData
        {
            get { return _dwData; }
            set { _dwData = value; }
        }
        /// <summary>
        /// An extra tag the peer adds to this message, say tag 3, is kept in extensionObject rather
        /// than dropped.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless: its fields stay raw in the extension buffer, and reading any of them as a value
    /// takes a ProtoMember carrying the peer's tag number.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgContactPerson")]
    public class CppMsgContactPerson : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless like CppMsgContactPerson; the two are distinct types, each with its own extension
    /// buffer.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgContactPersonInfo")]
    public class CppMsgContactPersonInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Receives every field of a body read as this type.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Eight fields in tags 1 to 8: six unsigned numbers as varints and two byte arrays, szName and
    /// szFriendRemark, as length-delimited blobs whose text encoding is left to the code that reads
    /// them.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgFriend")]
    public class CppMsgFriend : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each uint backing field starts at 0, and a field the peer omits reads back as 0.
        /// </summary>
        private uint _ucOnlineFlag;
        private uint _ucLevel;
        private uint _ucBox;
        private uint _ucAction;
        private uint _idFriend;
        private uint _dwLookFace;
        /// <summary>
        /// Byte-array fields stay null when their tag is absent and become a zero-length array when
        /// the peer sends the tag empty, so readers can meet both.
        /// </summary>
        private byte[] _szName;
        private byte[] _szFriendRemark;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tag 1 varint (key 0x08); as with every uint here, 0 is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ucOnlineFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucOnlineFlag
        {
            get { return _ucOnlineFlag; }
            set { _ucOnlineFlag = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ucLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucLevel
        {
            get { return _ucLevel; }
            set { _ucLevel = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ucBox", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucBox
        {
            get { return _ucBox; }
            set { _ucBox = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ucAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucAction
        {
            get { return _ucAction; }
            set { _ucAction = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"idFriend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idFriend
        {
            get { return _idFriend; }
            set { _idFriend = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dwLookFace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwLookFace
        {
            get { return _dwLookFace; }
            set { _dwLookFace = value; }
        }
        /// <summary>
        /// Tag 7 with wire type 2 gives key 7 &lt;&lt; 3 | 2 = 58 (0x3A), then the byte count and
        /// the bytes as given; no string conversion happens in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] szName
        {
            get { return _szName; }
            set { _szName = value; }
        }
        /// <summary>
        /// A null szFriendRemark equals DefaultValue(null) and is skipped on write; a zero-length
        /// array is not null and goes out as key 0x42 with length 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"szFriendRemark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] szFriendRemark
        {
            get { return _szFriendRemark; }
            set { _szFriendRemark = value; }
        }
        /// <summary>
        /// Unknown tags beyond 8 sent for a friend land in extensionObject and survive a
        /// read-then-write of the same instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Separate from CppMsgFriend and memberless; a body read as this type keeps all its fields in
    /// extensionObject.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgFriendInfo")]
    public class CppMsgFriendInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless; CppGuiEventHandler.Handle passes control id, event type and strings straight to
    /// LogicCppInterface.HandleGuiEvent without building this type.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgGuiEvent")]
    public class CppMsgGuiEvent : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless: an instance made in C# and serialized gives an empty body.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgIntInfo")]
    public class CppMsgIntInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless and distinct from CppMsgST_ITEMATTRIB; which one a body is read as rests only on
    /// the type registered for its message id.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgItemAttrib")]
    public class CppMsgItemAttrib : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// No key or value members are declared, so both halves of a pair stay in the extension buffer.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgKeyBytesPair")]
    public class CppMsgKeyBytesPair : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless like CppMsgKeyBytesPair; a pair read as this type yields no readable key or
    /// value.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgKeyValuePair")]
    public class CppMsgKeyValuePair : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless, so any pairs nested inside are not turned into CppMsgKeyValuePair objects; their
    /// bytes stay raw in the extension buffer.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgKeyValuePairInfos")]
    public class CppMsgKeyValuePairInfos : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless: a handler given this type learns only that the message arrived.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgKickOff")]
    public class CppMsgKickOff : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless; the body's fields, if any, are reachable only through the extension buffer.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgLoadScene")]
    public class CppMsgLoadScene : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A page of messages: nPageNo (signed), usIndex and usAmount, then tMessages as repeated
    /// embedded records. usAmount is its own field and nothing here ties it to tMessages.Count, so
    /// a sender sets both.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgMessageList")]
    public class CppMsgMessageList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// nPageNo is an int with TwosComplement: -1 is sign-extended and goes out as a ten-byte
        /// varint, so the peer reads tag 1 as a signed 32-bit field.
        /// </summary>
        private int _nPageNo;
        private uint _usIndex;
        private uint _usAmount;
        /// <summary>
        /// Readonly and created here, so tMessages is never null; protobuf-net adds decoded entries
        /// to this list in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CppMsgMessageList_Message_t> _tMessages = new global::System.Collections.Generic.List<CppMsgMessageList_Message_t>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPageNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nPageNo
        {
            get { return _nPageNo; }
            set { _nPageNo = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"usIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usIndex
        {
            get { return _usIndex; }
            set { _usIndex = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"usAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAmount
        {
            get { return _usAmount; }
            set { _usAmount = value; }
        }
        /// <summary>
        /// An empty list writes nothing; each entry is its own tag-4 record (key 0x22) carrying the
        /// entry's byte length, then its fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"tMessages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CppMsgMessageList_Message_t> tMessages
        {
            // Getter only: protobuf-net fills the existing list, and merging into an instance that
            // already holds entries appends rather than replaces.
            get { return _tMessages; }
        }
        /// <summary>
        /// Tags beyond 4 in a message page are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One entry of CppMsgMessageList.tMessages: idUser, szWords and szName as raw bytes, and
    /// nAddition as a signed int.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgMessageList_Message_t")]
    public class CppMsgMessageList_Message_t : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Reads as 0 when the entry carries no tag 1.
        /// </summary>
        private uint _idUser;
        private byte[] _szWords;
        private byte[] _szName;
        private int _nAddition;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"idUser", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idUser
        {
            get { return _idUser; }
            set { _idUser = value; }
        }
        /// <summary>
        /// Held as bytes, not a string, so whatever bytes the peer sends pass through unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szWords", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] szWords
        {
            get { return _szWords; }
            set { _szWords = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] szName
        {
            get { return _szName; }
            set { _szName = value; }
        }
        /// <summary>
        /// Like nPageNo, int32 on the wire; a negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nAddition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nAddition
        {
            get { return _nAddition; }
            set { _nAddition = value; }
        }
        /// <summary>
        /// An entry's unknown tags stay with that entry's own extension buffer, not the page's.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Nine unsigned fields in tags 1 to 9, numbered in declaration order; tag numbers, not names,
    /// decide how the peer pairs them with its own fields.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgMsgAction")]
    public class CppMsgMsgAction : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All nine start at 0 and a 0 is not written, so a message setting only usAction and
        /// idUser sends just those two tags.
        /// </summary>
        private uint _usData2;
        private uint _usAction;
        private uint _unDir;
        private uint _idUser;
        private uint _idTarget;
        private uint _idNpc;
        /// <summary>
        /// A plain unsigned number; no conversion to a date happens in this class.
        /// </summary>
        private uint _dwTimeStamp;
        private uint _unPosY;
        private uint _dwData;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"usData2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usData2
        {
            get { return _usData2; }
            set { _usData2 = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"usAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAction
        {
            get { return _usAction; }
            set { _usAction = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint unDir
        {
            get { return _unDir; }
            set { _unDir = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"idUser", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idUser
        {
            get { return _idUser; }
            set { _idUser = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"idTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idTarget
        {
            get { return _idTarget; }
            set { _idTarget = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"idNpc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idNpc
        {
            get { return _idNpc; }
            set { _idNpc = value; }
        }
        /// <summary>
        /// Keys stay one byte up to tag 15: tag 7 with wire type 0 is 0x38.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dwTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwTimeStamp
        {
            get { return _dwTimeStamp; }
            set { _dwTimeStamp = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"unPosY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint unPosY
        {
            get { return _unPosY; }
            set { _unPosY = value; }
        }
        /// <summary>
        /// Tag 9 key is 0x48 (9 &lt;&lt; 3).
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dwData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwData
        {
            get { return _dwData; }
            set { _dwData = value; }
        }
        /// <summary>
        /// Tags beyond 9 sent with an action are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A dwData number plus a repeated list of byte buffers; per CppMsgId it carries names sent to
    /// the game server and a booth's header, so what each buffer position means is set by the code
    /// on each side.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgName")]
    public class CppMsgName : global::ProtoBuf.IExtensible
    {
        private uint _dwData;
        /// <summary>
        /// Readonly, never null; entries keep their wire order, which is the only thing telling one
        /// buffer from the next.
        /// </summary>
        private readonly global::System.Collections.Generic.List<byte[]> _szBufs = new global::System.Collections.Generic.List<byte[]>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwData
        {
            get { return _dwData; }
            set { _dwData = value; }
        }
        /// <summary>
        /// Each entry is a separate tag-2 record (key 0x12); a zero-length entry is still a record,
        /// so positions do not shift when a buffer is empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"szBufs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<byte[]> szBufs
        {
            get { return _szBufs; }
        }
        /// <summary>
        /// Tags beyond 2 in a name message are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    // A pet of the hero holding a post (a counsellor): its id and the post's name, none when it leaves the post.
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgOfficialEud")]
    public class CppMsgOfficialEud : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Reads as 0 when the peer omits tag 1.
        /// </summary>
        private uint _idEudemon;
        /// <summary>
        /// Null when tag 2 is absent and a zero-length array when sent empty; code testing for no
        /// post name can meet either.
        /// </summary>
        private byte[] _szName;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"idEudemon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idEudemon
        {
            get { return _idEudemon; }
            set { _idEudemon = value; }
        }
        /// <summary>
        /// Tag 2 with wire type 2, key 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] szName
        {
            get { return _szName; }
            set { _szName = value; }
        }
        /// <summary>
        /// Tags beyond 2 for a posted pet are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless; every field of the package body lives in the extension buffer.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgPackage")]
    public class CppMsgPackage : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless: serializing a new instance gives zero bytes.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgPartner")]
    public class CppMsgPartner : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless and unrelated in code to CppMsgPartner; each keeps its own extension buffer.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgPartnerInfo_t")]
    public class CppMsgPartnerInfo_t : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One bound passport: its name as a protobuf string and its state as an enum number. The list
    /// of them arrives as CppMsgPassportInfoList.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgPassportInfo")]
    public class CppMsgPassportInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as the empty string to match its DefaultValue, so an absent tag 1 reads as empty,
        /// never null, and an empty name is not written.
        /// </summary>
        private string _passportName = "";
        /// <summary>
        /// Starts at PassportState_Enable, also the DefaultValue: Enable (0) is never put on the
        /// wire and an absent tag 2 reads back as Enable, so only PassportState_UnValid (1) appears
        /// as bytes.
        /// </summary>
        private PassportState _state = PassportState.PassportState_Enable;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Strings are UTF-8 on the wire: a ten-character ASCII name gives key 0x0A, length 10,
        /// then ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"passportName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string passportName
        {
            get { return _passportName; }
            set { _passportName = value; }
        }
        /// <summary>
        /// The enum is written as its number under tag 2 (key 0x10): UnValid becomes 0x10 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(PassportState.PassportState_Enable)]
        public PassportState state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Only the numbers cross the wire, so they must match the peer's values; renaming a member
        /// changes nothing on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"PassportState")]
        public enum PassportState
        {
            PassportState_Enable = 0,
            PassportState_UnValid = 1,
        }
        /// <summary>
        /// Tags beyond 2 on a passport record are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wrapper for the repeated passport records; CppMsgReceiver decodes it only when msgHandlerMgr
    /// gives a type for its id, otherwise it logs the id and drops the bytes.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgPassportInfoList")]
    public class CppMsgPassportInfoList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null; a list with no passports arrives as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CppMsgPassportInfo> _infos = new global::System.Collections.Generic.List<CppMsgPassportInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Each passport is one tag-1 record (key 0x0A) whose body is a CppMsgPassportInfo; an
        /// empty list is an empty message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CppMsgPassportInfo> infos
        {
            // Getter only: decoded passports are added to this existing list in wire order.
            get { return _infos; }
        }
        /// <summary>
        /// Tags beyond 1 in the list message are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless; a body read as this type yields no query values.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgQueryInfo")]
    public class CppMsgQueryInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless: its fields stay in the extension buffer.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgRoleSelect")]
    public class CppMsgRoleSelect : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless; a new instance serializes to an empty body.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgSchoolMember")]
    public class CppMsgSchoolMember : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless, so a server body read as this type exposes nothing but the extension buffer.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgServerInfo")]
    public class CppMsgServerInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless and separate from CppMsgItemAttrib.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgST_ITEMATTRIB")]
    public class CppMsgST_ITEMATTRIB : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless: member details in such a body are kept only as raw fields.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgST_MEMBERINFO")]
    public class CppMsgST_MEMBERINFO : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless; it and CppMsgST_MsgPackageItemInfo share a shape but not a type.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgST_MsgPackageEudInfo")]
    public class CppMsgST_MsgPackageEudInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless: every field read stays in the extension buffer.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgST_MsgPackageItemInfo")]
    public class CppMsgST_MsgPackageItemInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One type and value pair inside CppMsgSynProfferAttrib.setProfferAttribs: usAttributeType
    /// unsigned, nAttributeData signed.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgST_SYNPROFFERATTRIB")]
    public class CppMsgST_SYNPROFFERATTRIB : global::ProtoBuf.IExtensible
    {
        private uint _usAttributeType;
        /// <summary>
        /// As int32 with TwosComplement, -5 becomes a ten-byte varint while 5 takes one byte.
        /// </summary>
        private int _nAttributeData;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"usAttributeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAttributeType
        {
            get { return _usAttributeType; }
            set { _usAttributeType = value; }
        }
        /// <summary>
        /// Tag 2 key 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nAttributeData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nAttributeData
        {
            get { return _nAttributeData; }
            set { _nAttributeData = value; }
        }
        /// <summary>
        /// Tags beyond 2 in a pair are kept with that pair.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A repeated list of strings under tag 1, each written as a UTF-8 record in list order.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgStrInfo")]
    public class CppMsgStrInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _infos = new global::System.Collections.Generic.List<string>();
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Each entry is its own record (key 0x0A); an empty string entry is still a record of
        /// length 0, so the number of entries survives a round trip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> infos
        {
            // Getter only: decoded strings are added to this list.
            get { return _infos; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// usAction, idTarget and a repeated list of byte buffers under tag 3; what each buffer
    /// position means rests with the code on each side.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgSyndicate")]
    public class CppMsgSyndicate : global::ProtoBuf.IExtensible
    {
        private uint _usAction;
        private uint _idTarget;
        /// <summary>
        /// Readonly, never null, filled in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<byte[]> _szBufs = new global::System.Collections.Generic.List<byte[]>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"usAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAction
        {
            get { return _usAction; }
            set { _usAction = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"idTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idTarget
        {
            get { return _idTarget; }
            set { _idTarget = value; }
        }
        /// <summary>
        /// Each buffer is a tag-3 record, key 0x1A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"szBufs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<byte[]> szBufs
        {
            get { return _szBufs; }
        }
        /// <summary>
        /// Tags beyond 3 in a syndicate message are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Twenty-seven fields in tags 1 to 27: twenty-two unsigned 32-bit numbers, szLeader as raw
    /// bytes, two signed ints, a signed 64-bit fund and an unsigned 64-bit mask.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgSyndicateAttributeInfo")]
    public class CppMsgSyndicateAttributeInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each unsigned backing field starts at 0 and is left at 0 when the peer omits its tag.
        /// </summary>
        private uint _usRank;
        private uint _usMantle;
        private uint _usAltarUnlockMask;
        private uint _ucSynRank;
        private uint _ucSynEudExist;
        private uint _ucMemorialLev;
        private uint _ucMemberTitle;
        private uint _ucLevel;
        private uint _ucAltarLev;
        private uint _idAltarEudCnnMonsterType;
        /// <summary>
        /// Null when tag 11 is absent, a zero-length array when sent empty.
        /// </summary>
        private byte[] _szLeader;
        private uint _idSyndicate;
        private uint _dwEarth;
        private uint _dwExpSpar;
        private uint _dwFire;
        private uint _dwGodFieldCrystal;
        private uint _dwSyndicateFamer;
        private uint _dwSyndicatePopulation;
        private uint _dwSynEmoney;
        private uint _dwWater;
        private uint _dwWind;
        private uint _idOriginalSyn;
        private long _n64SyndicateFund;
        private int _nDesignation;
        private int _nProffer;
        private ulong _u64SacredTitleMask;
        private uint _ucReqSynEudType;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"usRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usRank
        {
            get { return _usRank; }
            set { _usRank = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"usMantle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usMantle
        {
            get { return _usMantle; }
            set { _usMantle = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"usAltarUnlockMask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAltarUnlockMask
        {
            get { return _usAltarUnlockMask; }
            set { _usAltarUnlockMask = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ucSynRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucSynRank
        {
            get { return _ucSynRank; }
            set { _ucSynRank = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ucSynEudExist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucSynEudExist
        {
            get { return _ucSynEudExist; }
            set { _ucSynEudExist = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ucMemorialLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMemorialLev
        {
            get { return _ucMemorialLev; }
            set { _ucMemorialLev = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ucMemberTitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMemberTitle
        {
            get { return _ucMemberTitle; }
            set { _ucMemberTitle = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ucLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucLevel
        {
            get { return _ucLevel; }
            set { _ucLevel = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ucAltarLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucAltarLev
        {
            get { return _ucAltarLev; }
            set { _ucAltarLev = value; }
        }
        /// <summary>
        /// Tag 10, key 0x50.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"idAltarEudCnnMonsterType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idAltarEudCnnMonsterType
        {
            get { return _idAltarEudCnnMonsterType; }
            set { _idAltarEudCnnMonsterType = value; }
        }
        /// <summary>
        /// Tag 11 with wire type 2, key 11 &lt;&lt; 3 | 2 = 90 (0x5A).
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"szLeader", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] szLeader
        {
            get { return _szLeader; }
            set { _szLeader = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"idSyndicate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idSyndicate
        {
            get { return _idSyndicate; }
            set { _idSyndicate = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"dwEarth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwEarth
        {
            get { return _dwEarth; }
            set { _dwEarth = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"dwExpSpar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwExpSpar
        {
            get { return _dwExpSpar; }
            set { _dwExpSpar = value; }
        }
        /// <summary>
        /// Tag 15 is the last with a one-byte key: 15 &lt;&lt; 3 = 120 (0x78).
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"dwFire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwFire
        {
            get { return _dwFire; }
            set { _dwFire = value; }
        }
        /// <summary>
        /// From tag 16 the key needs two bytes: 16 &lt;&lt; 3 = 128 goes out as 0x80 0x01, so each
        /// set field from here on costs one more byte than those above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"dwGodFieldCrystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwGodFieldCrystal
        {
            get { return _dwGodFieldCrystal; }
            set { _dwGodFieldCrystal = value; }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"dwSyndicateFamer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwSyndicateFamer
        {
            get { return _dwSyndicateFamer; }
            set { _dwSyndicateFamer = value; }
        }
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"dwSyndicatePopulation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwSyndicatePopulation
        {
            get { return _dwSyndicatePopulation; }
            set { _dwSyndicatePopulation = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"dwSynEmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwSynEmoney
        {
            get { return _dwSynEmoney; }
            set { _dwSynEmoney = value; }
        }
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"dwWater", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwWater
        {
            get { return _dwWater; }
            set { _dwWater = value; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"dwWind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwWind
        {
            get { return _dwWind; }
            set { _dwWind = value; }
        }
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"idOriginalSyn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idOriginalSyn
        {
            get { return _idOriginalSyn; }
            set { _idOriginalSyn = value; }
        }
        /// <summary>
        /// As int64, a negative fund takes ten varint bytes, and a fund of 1,000,000 takes three.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"n64SyndicateFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long n64SyndicateFund
        {
            get { return _n64SyndicateFund; }
            set { _n64SyndicateFund = value; }
        }
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"nDesignation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nDesignation
        {
            get { return _nDesignation; }
            set { _nDesignation = value; }
        }
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"nProffer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nProffer
        {
            get { return _nProffer; }
            set { _nProffer = value; }
        }
        /// <summary>
        /// As a uint64 varint, a mask with only bit 0 set is one byte and one with bit 63 set is
        /// ten, since each byte carries seven bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"u64SacredTitleMask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u64SacredTitleMask
        {
            get { return _u64SacredTitleMask; }
            set { _u64SacredTitleMask = value; }
        }
        /// <summary>
        /// protobuf-net writes members in tag order, so tag 27 goes out last whatever the
        /// declaration order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"ucReqSynEudType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucReqSynEudType
        {
            get { return _ucReqSynEudType; }
            set { _ucReqSynEudType = value; }
        }
        /// <summary>
        /// Tags beyond 27 in the attribute message are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Twelve fields: six unsigned, sPk as a short, three signed ints, and szName and szMate as raw
    /// bytes.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgSynMemberInfo")]
    public class CppMsgSynMemberInfo : global::ProtoBuf.IExtensible
    {
        private uint _usRank;
        private uint _usChallengePos;
        private uint _ucProfession;
        private uint _ucNobilityRank;
        private uint _ucLevel;
        /// <summary>
        /// sPk is a short sent as a two's-complement varint: -1 is sign-extended and takes ten
        /// bytes, while 100 takes one.
        /// </summary>
        private short _sPk;
        private int _nTotalProfferSort;
        private int _nEudProfferSort;
        private byte[] _szName;
        private byte[] _szMate;
        private uint _dwLookFace;
        private int _nStatus;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"usRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usRank
        {
            get { return _usRank; }
            set { _usRank = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"usChallengePos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usChallengePos
        {
            get { return _usChallengePos; }
            set { _usChallengePos = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ucProfession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucProfession
        {
            get { return _ucProfession; }
            set { _ucProfession = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ucNobilityRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucNobilityRank
        {
            get { return _ucNobilityRank; }
            set { _ucNobilityRank = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ucLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucLevel
        {
            get { return _ucLevel; }
            set { _ucLevel = value; }
        }
        /// <summary>
        /// Tag 6 key 0x30.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sPk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(short))]
        public short sPk
        {
            get { return _sPk; }
            set { _sPk = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nTotalProfferSort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nTotalProfferSort
        {
            get { return _nTotalProfferSort; }
            set { _nTotalProfferSort = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nEudProfferSort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nEudProfferSort
        {
            get { return _nEudProfferSort; }
            set { _nEudProfferSort = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] szName
        {
            get { return _szName; }
            set { _szName = value; }
        }
        /// <summary>
        /// Tag 10 with wire type 2, key 0x52; null when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"szMate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] szMate
        {
            get { return _szMate; }
            set { _szMate = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"dwLookFace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwLookFace
        {
            get { return _dwLookFace; }
            set { _dwLookFace = value; }
        }
        /// <summary>
        /// Signed like the proffer sort fields, so a negative status costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nStatus
        {
            get { return _nStatus; }
            set { _nStatus = value; }
        }
        /// <summary>
        /// Tags beyond 12 for a member are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A user id and the list of type and value pairs for it, each an embedded
    /// CppMsgST_SYNPROFFERATTRIB.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgSynProfferAttrib")]
    public class CppMsgSynProfferAttrib : global::ProtoBuf.IExtensible
    {
        private uint _idUser;
        /// <summary>
        /// Readonly and never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CppMsgST_SYNPROFFERATTRIB> _setProfferAttribs = new global::System.Collections.Generic.List<CppMsgST_SYNPROFFERATTRIB>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"idUser", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idUser
        {
            get { return _idUser; }
            set { _idUser = value; }
        }
        /// <summary>
        /// Each pair is a tag-2 record (key 0x12); a pair with both values 0 writes no inner fields
        /// and goes out as 0x12 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"setProfferAttribs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CppMsgST_SYNPROFFERATTRIB> setProfferAttribs
        {
            get { return _setProfferAttribs; }
        }
        /// <summary>
        /// Tags beyond 2 are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A chat line: text style, the channel in unTxtAttribute, time, look face, words colour, and
    /// repeated byte buffers.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgTalk")]
    public class CppMsgTalk : global::ProtoBuf.IExtensible
    {
        private uint _unTxtStyle;
        /// <summary>
        /// Carries the server channel that ChatLogic.GetClientChannelBySvrChannel maps: 2004
        /// becomes Syndicate, 2001 and 2110 both become Private, and any number outside
        /// ServerChatChannelType falls to World.
        /// </summary>
        private uint _unTxtAttribute;
        private uint _dwTime;
        private uint _dwLookFace;
        /// <summary>
        /// A plain unsigned number; no colour conversion happens in this class.
        /// </summary>
        private uint _dwWordsColor;
        private readonly global::System.Collections.Generic.List<byte[]> _szBufs = new global::System.Collections.Generic.List<byte[]>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unTxtStyle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint unTxtStyle
        {
            get { return _unTxtStyle; }
            set { _unTxtStyle = value; }
        }
        /// <summary>
        /// A channel such as 2001 needs two varint bytes (0xD1 0x0F), so with its key the field
        /// costs three bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unTxtAttribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint unTxtAttribute
        {
            get { return _unTxtAttribute; }
            set { _unTxtAttribute = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwTime
        {
            get { return _dwTime; }
            set { _dwTime = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwLookFace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwLookFace
        {
            get { return _dwLookFace; }
            set { _dwLookFace = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dwWordsColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwWordsColor
        {
            get { return _dwWordsColor; }
            set { _dwWordsColor = value; }
        }
        /// <summary>
        /// Repeated bytes under tag 6 (key 0x32), one record per buffer in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"szBufs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<byte[]> szBufs
        {
            get { return _szBufs; }
        }
        /// <summary>
        /// Tags beyond 6 in a talk message are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The hero's profession, level, VIP level and look face, which per CppMsgId come from the game
    /// server at login.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CppMsgUserInfo")]
    public class CppMsgUserInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 0 and stays 0 when the peer omits the tag.
        /// </summary>
        private uint _ucProfession;
        private uint _ucLevel;
        private uint _dwVipLevel;
        private uint _dwLookFace;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ucProfession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucProfession
        {
            get { return _ucProfession; }
            set { _ucProfession = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ucLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucLevel
        {
            get { return _ucLevel; }
            set { _ucLevel = value; }
        }
        /// <summary>
        /// A dwVipLevel of 0 is not sent and reads back as 0, so a zero level and an absent field
        /// look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwVipLevel
        {
            get { return _dwVipLevel; }
            set { _dwVipLevel = value; }
        }
        /// <summary>
        /// Tag 4 key 0x20.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwLookFace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwLookFace
        {
            get { return _dwLookFace; }
            set { _dwLookFace = value; }
        }
        /// <summary>
        /// Tags beyond 4 in the user info are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
