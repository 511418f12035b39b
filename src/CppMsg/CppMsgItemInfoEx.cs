/*
 * Defines the largest protobuf-net message here: thirty scalar fields at tags 1 to 30, two of them
 * signed, followed by a repeated bytes field at tag 31. Every scalar uses varint encoding with a
 * declared default of zero. protobuf-net leaves zero fields off the wire, and a reader fills
 * absent fields with zero. Tags 1 to 15 have one-byte keys and tags 16 to 31 have two-byte keys,
 * which adds size when many higher fields are non-zero. Unknown tags are kept in the extension
 * slot and written back on re-serialization.
 */
namespace CppMsg {

    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    /// <summary>
    /// Tag numbers, not the Name strings, identify each member in the encoded bytes. Tags must stay
    /// unique and unchanged for existing peers to decode this message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CppMsgItemInfoEx")]
    public class CppMsgItemInfoEx : IExtensible
    {
        /// <summary>
        /// A message carrying only id = 1 encodes as two bytes: key 0x08, from (1 &lt;&lt; 3) | 0,
        /// followed by the value 0x01.
        /// </summary>
        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _idOwner;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"idOwner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idOwner
        {
            get { return _idOwner; }
            set { _idOwner = value; }
        }
        /// <summary>
        /// After decoding, a price of 0 looks the same as an omitted price, because zero is the
        /// declared default.
        /// </summary>
        private uint _dwPrice;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwPrice
        {
            get { return _dwPrice; }
            set { _dwPrice = value; }
        }
        private uint _dwType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dwType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwType
        {
            get { return _dwType; }
            set { _dwType = value; }
        }
        /// <summary>
        /// usAmount and usAmountLimit are stored separately, and this class enforces no relation
        /// between them.
        /// </summary>
        private uint _usAmount;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"usAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAmount
        {
            get { return _usAmount; }
            set { _usAmount = value; }
        }
        private uint _usAmountLimit;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"usAmountLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAmountLimit
        {
            get { return _usAmountLimit; }
            set { _usAmountLimit = value; }
        }
        /// <summary>
        /// Values below 128 encode in a single byte after the one-byte key, so a small value keeps
        /// this field to two bytes in total.
        /// </summary>
        private uint _ucAction;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ucAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucAction
        {
            get { return _ucAction; }
            set { _ucAction = value; }
        }
        private uint _ucStatus;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ucStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucStatus
        {
            get { return _ucStatus; }
            set { _ucStatus = value; }
        }
        private uint _ucPosition;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ucPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucPosition
        {
            get { return _ucPosition; }
            set { _ucPosition = value; }
        }
        private uint _ucGem1;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ucGem1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGem1
        {
            get { return _ucGem1; }
            set { _ucGem1 = value; }
        }
        private uint _ucGem2;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ucGem2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGem2
        {
            get { return _ucGem2; }
            set { _ucGem2 = value; }
        }
        private uint _ucMagic1;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ucMagic1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMagic1
        {
            get { return _ucMagic1; }
            set { _ucMagic1 = value; }
        }
        private uint _ucMagic2;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"ucMagic2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMagic2
        {
            get { return _ucMagic2; }
            set { _ucMagic2 = value; }
        }
        private uint _ucMagic3;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"ucMagic3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMagic3
        {
            get { return _ucMagic3; }
            set { _ucMagic3 = value; }
        }
        /// <summary>
        /// nData is signed and uses TwosComplement: -1 becomes ten value bytes plus a one-byte key,
        /// eleven bytes in all, whereas 1 takes two bytes.
        /// </summary>
        private int _nData;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"nData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nData
        {
            get { return _nData; }
            set { _nData = value; }
        }
        /// <summary>
        /// From tag 16 onward keys take two bytes, since (16 &lt;&lt; 3) | 0 = 128 is above 127, so
        /// m_dwLocked = 1 costs three bytes in total.
        /// </summary>
        private uint _m_dwLocked;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"m_dwLocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint m_dwLocked
        {
            get { return _m_dwLocked; }
            set { _m_dwLocked = value; }
        }
        private uint _dwWarGhostExp;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"dwWarGhostExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwWarGhostExp
        {
            get { return _dwWarGhostExp; }
            set { _dwWarGhostExp = value; }
        }
        private uint _dwGemAtkType;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"dwGemAtkType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwGemAtkType
        {
            get { return _dwGemAtkType; }
            set { _dwGemAtkType = value; }
        }
        /// <summary>
        /// Stored as a raw 32-bit unsigned value; this class attaches no unit to it.
        /// </summary>
        private uint _dwAvaliableTime;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"dwAvaliableTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwAvaliableTime
        {
            get { return _dwAvaliableTime; }
            set { _dwAvaliableTime = value; }
        }
        /// <summary>
        /// The four values at tags 20 to 23 are separate scalars, not a list, so each one is
        /// omitted on its own when it is zero.
        /// </summary>
        private uint _ucEudemonAttack1;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"ucEudemonAttack1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucEudemonAttack1
        {
            get { return _ucEudemonAttack1; }
            set { _ucEudemonAttack1 = value; }
        }
        private uint _ucEudemonAttack2;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"ucEudemonAttack2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucEudemonAttack2
        {
            get { return _ucEudemonAttack2; }
            set { _ucEudemonAttack2 = value; }
        }
        private uint _ucEudemonAttack3;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"ucEudemonAttack3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucEudemonAttack3
        {
            get { return _ucEudemonAttack3; }
            set { _ucEudemonAttack3 = value; }
        }
        private uint _ucEudemonAttack4;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"ucEudemonAttack4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucEudemonAttack4
        {
            get { return _ucEudemonAttack4; }
            set { _ucEudemonAttack4 = value; }
        }
        private uint _ucSpecialEffect;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"ucSpecialEffect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucSpecialEffect
        {
            get { return _ucSpecialEffect; }
            set { _ucSpecialEffect = value; }
        }
        /// <summary>
        /// Written as one varint of the whole 32-bit value, so a value with the top bit set, such
        /// as 0x80000000, takes five bytes.
        /// </summary>
        private uint _dwFlag;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"dwFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwFlag
        {
            get { return _dwFlag; }
            set { _dwFlag = value; }
        }
        /// <summary>
        /// The three gem fields use tags 10, 11 and 26. The key for ucGem3 therefore costs two
        /// bytes, while the keys for the first two cost one.
        /// </summary>
        private uint _ucGem3;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"ucGem3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGem3
        {
            get { return _ucGem3; }
            set { _ucGem3 = value; }
        }
        private uint _dwProgress;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"dwProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwProgress
        {
            get { return _dwProgress; }
            set { _dwProgress = value; }
        }
        /// <summary>
        /// The second signed field has the same ten-byte cost for negative values as nData, plus a
        /// two-byte key because tag 28 is above 15.
        /// </summary>
        private int _nExtraAddi;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"nExtraAddi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nExtraAddi
        {
            get { return _nExtraAddi; }
            set { _nExtraAddi = value; }
        }
        private uint _unActiveTime;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"unActiveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint unActiveTime
        {
            get { return _unActiveTime; }
            set { _unActiveTime = value; }
        }
        /// <summary>
        /// This is the last scalar before the repeated field. A new scalar needs a tag not used
        /// here, and tag 31 is already taken by szBuf.
        /// </summary>
        private uint _dwDataEx;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"dwDataEx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwDataEx
        {
            get { return _dwDataEx; }
            set { _dwDataEx = value; }
        }
        /// <summary>
        /// Repeated bytes at tag 31, the highest tag. Each entry is written as the key (31 &lt;&lt;
        /// 3) | 2 = 250, which needs two bytes, then a length prefix, then the array bytes. Decoded
        /// entries are appended to this get-only list.
        /// </summary>
        private readonly List<byte[]> _szBuf = new List<byte[]>();
        [global::ProtoBuf.ProtoMember(31, Name=@"szBuf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> szBuf
        {
            get { return _szBuf; }
        }

        /// <summary>
        /// Keeps tags this contract does not declare, so a read followed by a write preserves them.
        /// It is created on demand through GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so callers reach it through IExtensible,
        /// not through the class's public members. The ref argument lets the helper store a newly
        /// created extension in this instance.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
