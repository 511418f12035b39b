/*
 * Defines a protobuf-net message with eleven optional unsigned scalar fields and one repeated
 * bytes field, at tags 1 to 12. protobuf-net reads the attributes to serialize and deserialize the
 * class, which holds only plain backing fields and a slot for unknown fields. A zero scalar is not
 * written, and an absent field reads back as zero, so a receiver cannot tell an explicit zero from
 * a missing field.
 */
namespace CppMsg {

    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    
    /// <summary>
    /// The contract name only labels the message type. In the encoded bytes each member is found by
    /// its tag number, so changing a tag breaks compatibility with peers, while renaming a property
    /// does not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CppMsgAction2")]
    public class CppMsgAction2 : IExtensible
    {
        /// <summary>
        /// TwosComplement on a uint gives a plain varint: 5 takes one byte, 300 takes two, and
        /// values near uint.MaxValue take five.
        /// </summary>
        private uint _dwTimeStamp;
        /// <summary>
        /// Because the declared default is zero, a zero value is not written, and a message without
        /// tag 1 leaves the field at its initial zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dwTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwTimeStamp
        {
            get { return _dwTimeStamp; }
            set { _dwTimeStamp = value; }
        }
        private uint _idNpc;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"idNpc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idNpc
        {
            get { return _idNpc; }
            set { _idNpc = value; }
        }
        private uint _idUser;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"idUser", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idUser
        {
            get { return _idUser; }
            set { _idUser = value; }
        }
        private uint _usDir;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"usDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usDir
        {
            get { return _usDir; }
            set { _usDir = value; }
        }
        private uint _usAction;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"usAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAction
        {
            get { return _usAction; }
            set { _usAction = value; }
        }
        private uint _idTarget;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"idTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idTarget
        {
            get { return _idTarget; }
            set { _idTarget = value; }
        }
        private uint _dwData;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dwData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwData
        {
            get { return _dwData; }
            set { _dwData = value; }
        }
        private uint _usTargetPosX;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"usTargetPosX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usTargetPosX
        {
            get { return _usTargetPosX; }
            set { _usTargetPosX = value; }
        }
        private uint _usTargetPosY;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"usTargetPosY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usTargetPosY
        {
            get { return _usTargetPosY; }
            set { _usTargetPosY = value; }
        }
        /// <summary>
        /// Repeated bytes at tag 10: each array is written as its own length-prefixed entry, and an
        /// empty list writes nothing. The list has no setter, so protobuf-net adds decoded entries
        /// to this existing instance. Merging into an object that already holds entries appends to
        /// them rather than replacing them.
        /// </summary>
        private readonly List<byte[]> _szBuf = new List<byte[]>();
        [global::ProtoBuf.ProtoMember(10, Name=@"szBuf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> szBuf
        {
            get { return _szBuf; }
        }

        private uint _usPosX;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"usPosX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usPosX
        {
            get { return _usPosX; }
            set { _usPosX = value; }
        }
        private uint _usPosy;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"usPosy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usPosy
        {
            get { return _usPosy; }
            set { _usPosy = value; }
        }
        /// <summary>
        /// Holds tags protobuf-net does not recognise during a read, so they are written back out
        /// when the object is serialized again.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Extensible.GetExtensionObject creates the store only when createIfMissing is true. It
        /// takes the field by ref, so a newly created store is kept for later calls.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
