/*
 * Defines six protobuf-net message contracts that protobuf-net's serializer turns into
 * protocol-buffer bytes and back. Each property is matched to the wire only by the tag number in
 * its ProtoMember attribute. Every single value except szName is a uint written as a plain varint
 * and left out when it is zero, so a reader cannot tell a missing field from an explicit zero.
 * Repeated values live in getter-only lists that deserialization fills in place, and
 * CppMsgEudemonAttrib nests CppMsgST_EudemonAttribInfo items as sub-messages. Each class keeps an
 * extension object so that fields it does not declare survive a read-and-write round trip.
 */
namespace CppMsg {
    /// <summary>
    /// Holds three uint fields at tags 1 to 3. If all three are zero and no unknown fields are
    /// carried, the instance serializes to an empty byte stream, because every field equals its
    /// default and is skipped.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CppMsgQueryBuiFriend")]
    public class CppMsgQueryBuiFriend : global::ProtoBuf.IExtensible
    {
        private uint _usAction;
        private uint _idTarget;
        private uint _idSubUser;
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so writing the
        /// instance back out reproduces them. It stays null until protobuf-net asks for it with
        /// createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor when reading. Every
        /// field therefore starts at zero or null and keeps that value when its tag is absent from
        /// the input.
        /// </summary>
        public CppMsgQueryBuiFriend() {}
        
        /// <summary>
        /// Tag 1 with TwosComplement writes a plain varint. For example, usAction = 5 encodes as
        /// the key byte 0x08 (tag 1 shifted left three bits, wire type 0) followed by 0x05.
        /// Changing the tag number breaks compatibility with any peer that uses the old number,
        /// while renaming the property leaves the bytes unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"usAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAction
        {
            get { return _usAction; }
            set { _usAction = value; }
        }
        /// <summary>
        /// Any uint value fits, but the varint length grows with the value: 300 takes two bytes
        /// (0xAC 0x02), and values of 2^31 or more take five.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"idTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idTarget
        {
            get { return _idTarget; }
            set { _idTarget = value; }
        }
        /// <summary>
        /// Tags 1 to 15 get a one-byte key, so each field of this message costs one key byte plus
        /// its varint.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"idSubUser", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idSubUser
        {
            get { return _idSubUser; }
            set { _idSubUser = value; }
        }
        /// <summary>
        /// This explicit interface implementation can be reached only through an IExtensible
        /// reference. It passes the private field by ref so protobuf-net's helper can create the
        /// store on first need and assign it back into this instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries four uint fields at tags 1 to 4 and a byte-array field at tag 5. That field's
    /// backing store is declared lower down, beside its property, and is serialized by its tag like
    /// the others.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CppMsgResumePlayer")]
    public class CppMsgResumePlayer : global::ProtoBuf.IExtensible
    {
        private uint _idAccount;
        private uint _usLevel;
        private uint _usProfession;
        private uint _ucCanRegisterDragonride;
        private global::ProtoBuf.IExtension extensionObject;

        public CppMsgResumePlayer() {}
        
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"idAccount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idAccount
        {
            get { return _idAccount; }
            set { _idAccount = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"usLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usLevel
        {
            get { return _usLevel; }
            set { _usLevel = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"usProfession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usProfession
        {
            get { return _usProfession; }
            set { _usProfession = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"ucCanRegisterDragonride", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucCanRegisterDragonride
        {
            get { return _ucCanRegisterDragonride; }
            set { _ucCanRegisterDragonride = value; }
        }
        /// <summary>
        /// Starts null, and protobuf-net omits a null byte array. An unset value therefore produces
        /// no tag-5 field, and reading such a message leaves the property null rather than an empty
        /// array.
        /// </summary>
        private byte[] _szName;
        /// <summary>
        /// DataFormat.Default on a byte[] means a length-delimited field. Three bytes of content
        /// are written as key 0x2A (tag 5, wire type 2), then length 0x03, then the bytes, with no
        /// text encoding applied. The property stores and returns the array reference itself, so
        /// changing the array's contents after assigning it changes what gets serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] szName
        {
            get { return _szName; }
            set { _szName = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


    /// <summary>
    /// Holds thirty uint fields at tags 1 to 30, in declaration order, and one repeated byte-array
    /// field at tag 31. Only non-zero fields reach the wire, so an instance with few fields set
    /// serializes to few bytes.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CppMsgItemInfo")]
    public class CppMsgItemInfo : global::ProtoBuf.IExtensible
    {
        private uint _idOwner;
        private uint _id;
        private uint _dwType;
        private uint _usAmount;
        private uint _usAmountLimit;
        private uint _ucAction;
        private uint _ucStatus;
        private uint _ucPosition;
        private uint _ucGem1;
        private uint _ucGem2;
        private uint _ucMagic1;
        private uint _ucMagic2;
        private uint _ucMagic3;
        private uint _nData;
        private uint _dwLocked;
        private uint _dwWarGhostExp;
        private uint _dwGemAtkType;
        private uint _dwAvailabeTime;
        private uint _ucEudemonAttack1;
        private uint _ucEudemonAttack2;
        private uint _ucEudemonAttack3;
        private uint _ucEudemonAttack4;
        private uint _ucSpecialEffect;
        private uint _ucFlag;
        private uint _ucOperType;
        private uint _ucGem3;
        private uint _dwProgress;
        private uint _nExtraAddi;
        private uint _unActiveTime;
        private uint _dwGemAttr;
        /// <summary>
        /// This list is readonly and created here, so it is never null. Callers can add or clear
        /// items but cannot replace the list itself.
        /// </summary>
        private readonly global::System.Collections.Generic.List<byte[]> _szBufs = new global::System.Collections.Generic.List<byte[]>();
        private global::ProtoBuf.IExtension extensionObject;

        public CppMsgItemInfo() {}
        
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"idOwner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idOwner
        {
            get { return _idOwner; }
            set { _idOwner = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"dwType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwType
        {
            get { return _dwType; }
            set { _dwType = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"usAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAmount
        {
            get { return _usAmount; }
            set { _usAmount = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"usAmountLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAmountLimit
        {
            get { return _usAmountLimit; }
            set { _usAmountLimit = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"ucAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucAction
        {
            get { return _ucAction; }
            set { _ucAction = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"ucStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucStatus
        {
            get { return _ucStatus; }
            set { _ucStatus = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"ucPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucPosition
        {
            get { return _ucPosition; }
            set { _ucPosition = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"ucGem1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGem1
        {
            get { return _ucGem1; }
            set { _ucGem1 = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"ucGem2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGem2
        {
            get { return _ucGem2; }
            set { _ucGem2 = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"ucMagic1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMagic1
        {
            get { return _ucMagic1; }
            set { _ucMagic1 = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"ucMagic2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMagic2
        {
            get { return _ucMagic2; }
            set { _ucMagic2 = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"ucMagic3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMagic3
        {
            get { return _ucMagic3; }
            set { _ucMagic3 = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"nData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nData
        {
            get { return _nData; }
            set { _nData = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"dwLocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwLocked
        {
            get { return _dwLocked; }
            set { _dwLocked = value; }
        }
        /// <summary>
        /// From tag 16 onward each key needs two varint bytes. Tag 16 with wire type 0 gives 16
        /// &lt;&lt; 3 = 128, which is written as 0x80 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"dwWarGhostExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwWarGhostExp
        {
            get { return _dwWarGhostExp; }
            set { _dwWarGhostExp = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name=@"dwGemAtkType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwGemAtkType
        {
            get { return _dwGemAtkType; }
            set { _dwGemAtkType = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = false, Name=@"dwAvailabeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwAvailabeTime
        {
            get { return _dwAvailabeTime; }
            set { _dwAvailabeTime = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name=@"ucEudemonAttack1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucEudemonAttack1
        {
            get { return _ucEudemonAttack1; }
            set { _ucEudemonAttack1 = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(20, IsRequired = false, Name=@"ucEudemonAttack2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucEudemonAttack2
        {
            get { return _ucEudemonAttack2; }
            set { _ucEudemonAttack2 = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(21, IsRequired = false, Name=@"ucEudemonAttack3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucEudemonAttack3
        {
            get { return _ucEudemonAttack3; }
            set { _ucEudemonAttack3 = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(22, IsRequired = false, Name=@"ucEudemonAttack4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucEudemonAttack4
        {
            get { return _ucEudemonAttack4; }
            set { _ucEudemonAttack4 = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(23, IsRequired = false, Name=@"ucSpecialEffect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucSpecialEffect
        {
            get { return _ucSpecialEffect; }
            set { _ucSpecialEffect = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(24, IsRequired = false, Name=@"ucFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucFlag
        {
            get { return _ucFlag; }
            set { _ucFlag = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(25, IsRequired = false, Name=@"ucOperType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucOperType
        {
            get { return _ucOperType; }
            set { _ucOperType = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(26, IsRequired = false, Name=@"ucGem3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGem3
        {
            get { return _ucGem3; }
            set { _ucGem3 = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(27, IsRequired = false, Name=@"dwProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwProgress
        {
            get { return _dwProgress; }
            set { _dwProgress = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(28, IsRequired = false, Name=@"nExtraAddi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nExtraAddi
        {
            get { return _nExtraAddi; }
            set { _nExtraAddi = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(29, IsRequired = false, Name=@"unActiveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint unActiveTime
        {
            get { return _unActiveTime; }
            set { _unActiveTime = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(30, IsRequired = false, Name=@"dwGemAttr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwGemAttr
        {
            get { return _dwGemAttr; }
            set { _dwGemAttr = value; }
        }
        /// <summary>
        /// This field has no IsRequired or DefaultValue. Each array in the list becomes its own
        /// length-delimited tag-31 entry, in list order, and reading appends entries in the order
        /// they arrive. The key (31 &lt;&lt; 3) | 2 = 250 takes two bytes, 0xFA 0x01. An empty list
        /// writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(31, Name=@"szBufs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<byte[]> szBufs
            => _szBufs;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Groups seven repeated numeric lists at tags 3 to 9 with two uint fields at tags 1 and 2. The
    /// lists hold uint, ulong or long values, and each list is serialized independently of the
    /// others.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CppMsgDataArray")]
    public class CppMsgDataArray : global::ProtoBuf.IExtensible {
        /// <summary>
        /// All seven lists are readonly and created at construction, so none is ever null.
        /// protobuf-net fills them by adding items, so reading a message into an instance that
        /// already has entries appends to those entries rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _ucChar = new global::System.Collections.Generic.List<uint>();
        private readonly global::System.Collections.Generic.List<uint> _cChar = new global::System.Collections.Generic.List<uint>();
        private readonly global::System.Collections.Generic.List<uint> _usShort = new global::System.Collections.Generic.List<uint>();
        private readonly global::System.Collections.Generic.List<uint> _sShort = new global::System.Collections.Generic.List<uint>();
        private readonly global::System.Collections.Generic.List<ulong> _dwLong = new global::System.Collections.Generic.List<ulong>();
        private readonly global::System.Collections.Generic.List<long> _nLong = new global::System.Collections.Generic.List<long>();
        private readonly global::System.Collections.Generic.List<ulong> _u64Long = new global::System.Collections.Generic.List<ulong>();
        private uint _ucAction;
        /// <summary>
        /// This value is stored and serialized on its own under tag 2. The class does not tie it to
        /// the Count of any list, so code that reads it cannot rely on it matching a list length.
        /// </summary>
        private uint _ucAmout;
        private global::ProtoBuf.IExtension extensionObject;

        public CppMsgDataArray() { }

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"ucAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucAction {
            get { return _ucAction; }
            set { _ucAction = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"ucAmout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucAmout {
            get { return _ucAmout; }
            set { _ucAmout = value; }
        }
        /// <summary>
        /// This list is not marked IsPacked, so each element is written as its own tag-3 varint
        /// entry. For example, the list {1, 2} becomes 0x18 0x01 0x18 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"ucChar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> ucChar
            => _ucChar;

        [global::ProtoBuf.ProtoMemberAttribute(4, Name = @"cChar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> cChar
            => _cChar;

        [global::ProtoBuf.ProtoMemberAttribute(5, Name = @"usShort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> usShort
            => _usShort;

        [global::ProtoBuf.ProtoMemberAttribute(6, Name = @"sShort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> sShort
            => _sShort;

        /// <summary>
        /// ulong elements take up to ten varint bytes each; ulong.MaxValue needs all ten.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, Name = @"dwLong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> dwLong
            => _dwLong;

        /// <summary>
        /// These are signed longs. With TwosComplement a negative value is written as its 64-bit
        /// two's-complement varint, so -1 takes ten bytes, whereas a zigzag encoding would need
        /// one.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(8, Name = @"nLong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> nLong
            => _nLong;

        [global::ProtoBuf.ProtoMemberAttribute(9, Name = @"u64Long", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> u64Long
            => _u64Long;
        /// <summary>
        /// A tag that this class does not declare, such as 10, is kept in the extension store when
        /// read instead of being dropped.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


    /// <summary>
    /// Holds two uint fields at tags 1 and 2. It serves as the element type of
    /// CppMsgEudemonAttrib.setEudemonAttrib and is also a complete message, so it can be serialized
    /// on its own.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CppMsgST_EudemonAttribInfo")]
    public class CppMsgST_EudemonAttribInfo : global::ProtoBuf.IExtensible
    {
        private uint _dwType;
        private uint _dwData;
        private global::ProtoBuf.IExtension extensionObject;

        public CppMsgST_EudemonAttribInfo() {}
        
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"dwType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwType
        {
            get { return _dwType; }
            set { _dwType = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"dwData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwData
        {
            get { return _dwData; }
            set { _dwData = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries three uint fields and a list of nested entries, with each entry written as a
    /// length-delimited sub-message under tag 4. For example, an entry with dwType = 1 and dwData =
    /// 0 encodes as 0x22 0x02 0x08 0x01, because the zero dwData is left out.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CppMsgEudemonAttrib")]
    public class CppMsgEudemonAttrib : global::ProtoBuf.IExtensible
    {
        private uint _idUser;
        private uint _idEudemon;
        /// <summary>
        /// This value is serialized as its own tag-3 field and is not derived from
        /// setEudemonAttrib.Count. A message with three entries and this field left at zero still
        /// writes all three entries.
        /// </summary>
        private uint _dwAttributeNum;
        /// <summary>
        /// This list is readonly and never null. Entries go to the wire in list order and are
        /// appended in that same order when read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CppMsgST_EudemonAttribInfo> _setEudemonAttrib = new global::System.Collections.Generic.List<CppMsgST_EudemonAttribInfo>();
        private global::ProtoBuf.IExtension extensionObject;

        public CppMsgEudemonAttrib() {}
        
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"idUser", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idUser
        {
            get { return _idUser; }
            set { _idUser = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"idEudemon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idEudemon
        {
            get { return _idEudemon; }
            set { _idEudemon = value; }
        }
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"dwAttributeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwAttributeNum
        {
            get { return _dwAttributeNum; }
            set { _dwAttributeNum = value; }
        }
        /// <summary>
        /// DataFormat.Default on a list of messages length-prefixes each element. An entry whose
        /// two fields are both zero still appears, as 0x22 0x00, so empty entries keep their place
        /// in the list.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"setEudemonAttrib", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CppMsgST_EudemonAttribInfo> setEudemonAttrib
            => _setEudemonAttrib;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
