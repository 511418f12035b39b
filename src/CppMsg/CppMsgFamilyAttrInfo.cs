/*
 * Defines a protobuf-net message that mixes unsigned and signed scalar fields with three repeated
 * fields: two of byte arrays and one of unsigned integers. Tags run from 1 to 17 but are declared
 * out of order, with tag 17 placed between tags 7 and 8. protobuf-net orders members by tag
 * number, not by declaration order, so where a member sits in the class does not change the
 * encoded bytes. Zero scalars are omitted on write, and unrecognised tags survive a read-write
 * round trip through the extension slot.
 */
namespace CppMsg {

    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CppMsgFamilyAttrInfo")]
    public class CppMsgFamilyAttrInfo : IExtensible
    {
        private uint _usAction;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"usAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAction
        {
            get { return _usAction; }
            set { _usAction = value; }
        }
        private uint _idFamily;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"idFamily", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idFamily
        {
            get { return _idFamily; }
            set { _idFamily = value; }
        }
        /// <summary>
        /// Repeated bytes at tag 3: each element is one length-prefixed entry, so a list with two
        /// arrays produces two tag-3 records. Decoding appends to this list because it has no
        /// setter.
        /// </summary>
        private readonly List<byte[]> _szName = new List<byte[]>();
        [global::ProtoBuf.ProtoMember(3, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> szName
        {
            get { return _szName; }
        }
        private uint _usRank;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"usRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usRank
        {
            get { return _usRank; }
            set { _usRank = value; }
        }
        /// <summary>
        /// Same layout as szName, at tag 5. The two lists are independent and may hold different
        /// counts.
        /// </summary>
        private readonly List<byte[]> _szLeader = new List<byte[]>();
        [global::ProtoBuf.ProtoMember(5, Name=@"szLeader", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> szLeader
        {
            get { return _szLeader; }
        }
        /// <summary>
        /// dwMoneyHi and dwMoneyLo are two independent 32-bit fields on the wire. Nothing in this
        /// class combines them or keeps them consistent.
        /// </summary>
        private uint _dwMoneyHi;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dwMoneyHi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwMoneyHi
        {
            get { return _dwMoneyHi; }
            set { _dwMoneyHi = value; }
        }
        private uint _dwMoneyLo;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dwMoneyLo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwMoneyLo
        {
            get { return _dwMoneyLo; }
            set { _dwMoneyLo = value; }
        }
        /// <summary>
        /// Repeated uint at tag 17 without IsPacked, so each value is written as its own tagged
        /// varint. Each key costs two bytes, since (17 &lt;&lt; 3) | 0 = 136 is above 127, so three
        /// IDs cost six key bytes plus their values.
        /// </summary>
        private readonly List<uint> _dwID = new List<uint>();
        [global::ProtoBuf.ProtoMember(17, Name=@"dwID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> dwID
        {
            get { return _dwID; }
        }

        /// <summary>
        /// Signed fields here use TwosComplement, not ZigZag, so a negative value such as -5 takes
        /// ten bytes on the wire.
        /// </summary>
        private int _nRepute;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nRepute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nRepute
        {
            get { return _nRepute; }
            set { _nRepute = value; }
        }
        private int _nAmount;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nAmount
        {
            get { return _nAmount; }
            set { _nAmount = value; }
        }
        private uint _idChallengeMap;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"idChallengeMap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idChallengeMap
        {
            get { return _idChallengeMap; }
            set { _idChallengeMap = value; }
        }
        private uint _idOccupyMap;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"idOccupyMap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idOccupyMap
        {
            get { return _idOccupyMap; }
            set { _idOccupyMap = value; }
        }
        private int _nChallengers;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nChallengers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nChallengers
        {
            get { return _nChallengers; }
            set { _nChallengers = value; }
        }
        private int _nStarTower;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"nStarTower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nStarTower
        {
            get { return _nStarTower; }
            set { _nStarTower = value; }
        }
        private uint _usUserRank;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"usUserRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usUserRank
        {
            get { return _usUserRank; }
            set { _usUserRank = value; }
        }
        private int _nUserProffer;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"nUserProffer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nUserProffer
        {
            get { return _nUserProffer; }
            set { _nUserProffer = value; }
        }
        /// <summary>
        /// Tag 16 is the first tag that needs a two-byte key: (16 &lt;&lt; 3) | 0 = 128, one past
        /// the single-byte limit of 127.
        /// </summary>
        private uint _idFamily1;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"idFamily1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idFamily1
        {
            get { return _idFamily1; }
            set { _idFamily1 = value; }
        }
        /// <summary>
        /// Stores unknown tags from a read so they are written back unchanged. It is created on
        /// demand through GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
