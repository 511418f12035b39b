/*
 * Defines a small protobuf-net message with three unsigned fields, one signed field and a repeated
 * bytes field at tags 1 to 5. Zero scalars are left off the wire, and unknown tags are kept in the
 * extension slot so they survive re-serialization.
 */
namespace CppMsg {

    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CppMsgFamily")]
    public class CppMsgFamily : IExtensible
    {
        private uint _usAction;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"usAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAction
        {
            get { return _usAction; }
            set { _usAction = value; }
        }
        private uint _idTarget;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"idTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idTarget
        {
            get { return _idTarget; }
            set { _idTarget = value; }
        }
        private uint _dwData;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dwData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwData
        {
            get { return _dwData; }
            set { _dwData = value; }
        }
        /// <summary>
        /// This is the only signed field. With TwosComplement, a negative value such as -1 is
        /// sign-extended and written as a ten-byte varint, while small positive values stay one
        /// byte.
        /// </summary>
        private int _nRank;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nRank
        {
            get { return _nRank;}
            set { _nRank = value; }
        }
        /// <summary>
        /// Tag 5 repeats: each byte array becomes a separate entry, and decoded entries are
        /// appended to this get-only list.
        /// </summary>
        private readonly List<byte[]> _szBuf = new List<byte[]>();
        [global::ProtoBuf.ProtoMember(5, Name=@"szBuf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> szBuf
        {
            get { return _szBuf; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
