/*
 * Defines protobuf-net message contracts with no logic of their own: each property only reads or
 * writes its backing field, and the ProtoMember tag numbers decide the wire layout.
 * CppMsgEudInfo_ST is a flat record of 47 optional fields. CppMsgEudPackage carries scalar values
 * plus a repeated list of those records. CppMsgItem is a flat set of 17 uint fields.
 * CppMsgUserAttrib carries a repeated list of CppMsgST_UserAttribStruct type/data pairs. Each
 * class keeps unknown wire fields in a lazily created extension object, so they survive a read
 * followed by a rewrite.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace CppMsg
{
    /// <summary>
    /// One record of 47 optional fields, tagged 1 to 47 in declaration order. Every numeric field
    /// starts at zero and szName starts at null. protobuf-net leaves out members equal to their
    /// DefaultValue, so a freshly constructed record serializes to zero bytes, and a field missing
    /// from the wire reads back as zero. Records travel inside CppMsgEudPackage.setEudInfo, each as
    /// its own length-delimited entry.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CppMsgEudInfo_ST")]
    public class CppMsgEudInfo_ST : IExtensible
    {
        /// <summary>
        /// Backing fields change only through the matching property setters, which store the value
        /// with no range check, so any uint from 0 to 4294967295 is accepted.
        /// </summary>
        private uint _idItem;
        private uint _idItemType;
        private uint _usPhyAtkMin;
        private uint _usPhyAtkMax;
        private uint _usMgcAtkMin;
        private uint _usMgcAtkMax;
        private uint _usPhyDef;
        private uint _usMgcDef;
        private uint _dwLife;
        private uint _dwMaxLife;
        private uint _usFidelity;
        private uint _ucRebornTimes;
        /// <summary>
        /// _i64Exp and _i64GodStrength are the only signed 64-bit fields in this record; every
        /// other numeric field is a uint.
        /// </summary>
        private long _i64Exp;
        private uint _ucExpType;
        private uint _ucLevel;
        private uint _ucFlag;
        private uint _ucRebornAble;
        private uint _usLuck;
        private uint _ucDamageType;
        private uint _ucTalent1;
        private uint _ucTalent2;
        private uint _ucTalent3;
        private uint _ucTalent4;
        private uint _ucTalent5;
        private uint _usInitLife;
        private uint _usInitDef;
        private uint _usInitPhy;
        private uint _usInitMgc;
        private uint _dwCardId;
        private uint _dwStarLev;
        private uint _dwHatchRemainTime;
        private uint _usRebornTimesAdd;
        private uint _usCinnabar;
        private uint _dwSpecialFlag;
        private uint _ucGodExpType;
        private uint _ucGod;
        private uint _ucGodLev;
        private long _i64GodStrength;
        private uint _dwMajorAttr;
        private uint _ucMinorAttr1;
        private uint _ucMinorAttr2;
        private uint _ucPanacea;
        private uint _usGodStep;
        private uint _usBeastSoul;
        /// <summary>
        /// _szName is the only reference-typed data field here; it stays null unless szName is
        /// assigned or the field arrives on the wire.
        /// </summary>
        private byte[] _szName;
        private uint _m_dwSpecialFlag2;
        private uint _dwLook;
        /// <summary>
        /// Stays null until protobuf-net meets a tag this class does not declare, or until
        /// GetExtensionObject is called with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// protobuf-net creates each record through this parameterless constructor and then assigns
        /// only the fields present on the wire; the rest keep their zero or null start values.
        /// </summary>
        public CppMsgEudInfo_ST(){}


        /// <summary>
        /// Tag 1 with TwosComplement is written as a plain varint after the one-byte key 0x08,
        /// which is (1 &lt;&lt; 3) | 0. For example, idItem = 300 becomes 0x08 0xAC 0x02, and
        /// idItem = 0 is left out entirely because it equals the DefaultValue.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"idItem", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idItem
        {
            get { return _idItem; }
            // The setter accepts any value without checks and raises no change notification, like
            // every other setter in these contracts.
            set { _idItem = value; }
        }

        [ProtoMember(2, IsRequired = false, Name=@"idItemType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idItemType
        {
            get { return _idItemType; }
            set { _idItemType = value; }
        }

        [ProtoMember(3, IsRequired = false, Name=@"usPhyAtkMin", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usPhyAtkMin
        {
            get { return _usPhyAtkMin; }
            set { _usPhyAtkMin = value; }
        }

        [ProtoMember(4, IsRequired = false, Name=@"usPhyAtkMax", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usPhyAtkMax
        {
            get { return _usPhyAtkMax; }
            set { _usPhyAtkMax = value; }
        }

        [ProtoMember(5, IsRequired = false, Name=@"usMgcAtkMin", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usMgcAtkMin
        {
            get { return _usMgcAtkMin; }
            set { _usMgcAtkMin = value; }
        }

        [ProtoMember(6, IsRequired = false, Name=@"usMgcAtkMax", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usMgcAtkMax
        {
            get { return _usMgcAtkMax; }
            set { _usMgcAtkMax = value; }
        }

        [ProtoMember(7, IsRequired = false, Name=@"usPhyDef", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usPhyDef
        {
            get { return _usPhyDef; }
            set { _usPhyDef = value; }
        }

        [ProtoMember(8, IsRequired = false, Name=@"usMgcDef", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usMgcDef
        {
            get { return _usMgcDef; }
            set { _usMgcDef = value; }
        }

        /// <summary>
        /// dwLife and dwMaxLife are independent properties; nothing in this class keeps dwLife at
        /// or below dwMaxLife.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name=@"dwLife", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwLife
        {
            get { return _dwLife; }
            set { _dwLife = value; }
        }

        [ProtoMember(10, IsRequired = false, Name=@"dwMaxLife", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwMaxLife
        {
            get { return _dwMaxLife; }
            set { _dwMaxLife = value; }
        }

        [ProtoMember(11, IsRequired = false, Name=@"usFidelity", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usFidelity
        {
            get { return _usFidelity; }
            set { _usFidelity = value; }
        }

        [ProtoMember(12, IsRequired = false, Name=@"ucRebornTimes", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucRebornTimes
        {
            get { return _ucRebornTimes; }
            set { _ucRebornTimes = value; }
        }

        /// <summary>
        /// Under TwosComplement a negative long is written as its 64-bit pattern in varint form. So
        /// i64Exp = -1 costs ten bytes after its key 0x68, which is (13 &lt;&lt; 3) | 0, while a
        /// small positive value such as 5 takes one byte.
        /// </summary>
        [ProtoMember(13, IsRequired = false, Name=@"i64Exp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long i64Exp
        {
            get { return _i64Exp; }
            set { _i64Exp = value; }
        }

        [ProtoMember(14, IsRequired = false, Name=@"ucExpType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucExpType
        {
            get { return _ucExpType; }
            set { _ucExpType = value; }
        }

        [ProtoMember(15, IsRequired = false, Name=@"ucLevel", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucLevel
        {
            get { return _ucLevel; }
            set { _ucLevel = value; }
        }

        /// <summary>
        /// Tag 16 is the first tag whose key needs two bytes: (16 &lt;&lt; 3) | 0 = 128, written as
        /// the varint 0x80 0x01. Every field from here on costs one key byte more than tags 1 to
        /// 15.
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name=@"ucFlag", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucFlag
        {
            get { return _ucFlag; }
            set { _ucFlag = value; }
        }

        [ProtoMember(17, IsRequired = false, Name=@"ucRebornAble", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucRebornAble
        {
            get { return _ucRebornAble; }
            set { _ucRebornAble = value; }
        }

        [ProtoMember(18, IsRequired = false, Name=@"usLuck", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usLuck
        {
            get { return _usLuck; }
            set { _usLuck = value; }
        }

        [ProtoMember(19, IsRequired = false, Name=@"ucDamageType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucDamageType
        {
            get { return _ucDamageType; }
            set { _ucDamageType = value; }
        }

        /// <summary>
        /// ucTalent1 to ucTalent5 use consecutive tags 20 to 24 as five separate members rather
        /// than one repeated field, so each is written or skipped on its own depending on whether
        /// it is zero.
        /// </summary>
        [ProtoMember(20, IsRequired = false, Name=@"ucTalent1", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucTalent1
        {
            get { return _ucTalent1; }
            set { _ucTalent1 = value; }
        }

        [ProtoMember(21, IsRequired = false, Name=@"ucTalent2", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucTalent2
        {
            get { return _ucTalent2; }
            set { _ucTalent2 = value; }
        }

        [ProtoMember(22, IsRequired = false, Name=@"ucTalent3", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucTalent3
        {
            get { return _ucTalent3; }
            set { _ucTalent3 = value; }
        }

        [ProtoMember(23, IsRequired = false, Name=@"ucTalent4", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucTalent4
        {
            get { return _ucTalent4; }
            set { _ucTalent4 = value; }
        }

        [ProtoMember(24, IsRequired = false, Name=@"ucTalent5", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucTalent5
        {
            get { return _ucTalent5; }
            set { _ucTalent5 = value; }
        }

        [ProtoMember(25, IsRequired = false, Name=@"usInitLife", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usInitLife
        {
            get { return _usInitLife; }
            set { _usInitLife = value; }
        }

        [ProtoMember(26, IsRequired = false, Name=@"usInitDef", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usInitDef
        {
            get { return _usInitDef; }
            set { _usInitDef = value; }
        }

        [ProtoMember(27, IsRequired = false, Name=@"usInitPhy", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usInitPhy
        {
            get { return _usInitPhy; }
            set { _usInitPhy = value; }
        }

        [ProtoMember(28, IsRequired = false, Name=@"usInitMgc", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usInitMgc
        {
            get { return _usInitMgc; }
            set { _usInitMgc = value; }
        }

        [ProtoMember(29, IsRequired = false, Name=@"dwCardId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwCardId
        {
            get { return _dwCardId; }
            set { _dwCardId = value; }
        }

        [ProtoMember(30, IsRequired = false, Name=@"dwStarLev", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwStarLev
        {
            get { return _dwStarLev; }
            set { _dwStarLev = value; }
        }

        [ProtoMember(31, IsRequired = false, Name=@"dwHatchRemainTime", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwHatchRemainTime
        {
            get { return _dwHatchRemainTime; }
            set { _dwHatchRemainTime = value; }
        }

        [ProtoMember(32, IsRequired = false, Name=@"usRebornTimesAdd", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usRebornTimesAdd
        {
            get { return _usRebornTimesAdd; }
            set { _usRebornTimesAdd = value; }
        }

        [ProtoMember(33, IsRequired = false, Name=@"usCinnabar", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usCinnabar
        {
            get { return _usCinnabar; }
            set { _usCinnabar = value; }
        }

        [ProtoMember(34, IsRequired = false, Name=@"dwSpecialFlag", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwSpecialFlag
        {
            get { return _dwSpecialFlag; }
            set { _dwSpecialFlag = value; }
        }

        [ProtoMember(35, IsRequired = false, Name=@"ucGodExpType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGodExpType
        {
            get { return _ucGodExpType; }
            set { _ucGodExpType = value; }
        }

        [ProtoMember(36, IsRequired = false, Name=@"ucGod", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGod
        {
            get { return _ucGod; }
            set { _ucGod = value; }
        }

        [ProtoMember(37, IsRequired = false, Name=@"ucGodLev", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGodLev
        {
            get { return _ucGodLev; }
            set { _ucGodLev = value; }
        }

        /// <summary>
        /// Follows the same signed encoding as i64Exp, so a negative value takes ten bytes. Its key
        /// is (38 &lt;&lt; 3) | 0 = 304, written as 0xB0 0x02.
        /// </summary>
        [ProtoMember(38, IsRequired = false, Name=@"i64GodStrength", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long i64GodStrength
        {
            get { return _i64GodStrength; }
            set { _i64GodStrength = value; }
        }

        [ProtoMember(39, IsRequired = false, Name=@"dwMajorAttr", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwMajorAttr
        {
            get { return _dwMajorAttr; }
            set { _dwMajorAttr = value; }
        }

        [ProtoMember(40, IsRequired = false, Name=@"ucMinorAttr1", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMinorAttr1
        {
            get { return _ucMinorAttr1; }
            set { _ucMinorAttr1 = value; }
        }

        [ProtoMember(41, IsRequired = false, Name=@"ucMinorAttr2", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMinorAttr2
        {
            get { return _ucMinorAttr2; }
            set { _ucMinorAttr2 = value; }
        }

        [ProtoMember(42, IsRequired = false, Name=@"ucPanacea", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucPanacea
        {
            get { return _ucPanacea; }
            set { _ucPanacea = value; }
        }

        [ProtoMember(43, IsRequired = false, Name=@"usGodStep", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usGodStep
        {
            get { return _usGodStep; }
            set { _usGodStep = value; }
        }

        [ProtoMember(44, IsRequired = false, Name=@"usBeastSoul", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usBeastSoul
        {
            get { return _usBeastSoul; }
            set { _usBeastSoul = value; }
        }

        /// <summary>
        /// DataFormat.Default on a byte array gives a length-delimited field: key (45 &lt;&lt; 3) |
        /// 2 = 362, written 0xEA 0x02, then the byte count as a varint, then the raw bytes. The
        /// property stores and returns the array reference it is given and does no text decoding. A
        /// null value is skipped because it matches DefaultValue(null).
        /// </summary>
        [ProtoMember(45, IsRequired = false, Name=@"szName", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] szName
        {
            get { return _szName; }
            set { _szName = value; }
        }

        /// <summary>
        /// m_dwSpecialFlag2 at tag 46 and dwSpecialFlag at tag 34 are stored separately; neither
        /// property combines with or derives from the other.
        /// </summary>
        [ProtoMember(46, IsRequired = false, Name=@"m_dwSpecialFlag2", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint m_dwSpecialFlag2
        {
            get { return _m_dwSpecialFlag2; }
            set { _m_dwSpecialFlag2 = value; }
        }

        /// <summary>
        /// dwLook holds the highest tag, 47. A member added to this contract needs an unused tag,
        /// and reusing or renumbering an existing tag would make a peer read the bytes as a
        /// different field.
        /// </summary>
        [ProtoMember(47, IsRequired = false, Name=@"dwLook", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwLook
        {
            get { return _dwLook; }
            set { _dwLook = value; }
        }
        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls.
        /// Extensible.GetExtensionObject returns the stored extension if there is one. If the field
        /// is null and createIfMissing is true, it creates an extension and stores it through the
        /// ref parameter; otherwise it returns null. Because the implementation is explicit,
        /// callers reach it only through an IExtensible reference.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Message that pairs a list of CppMsgEudInfo_ST records with a set of scalar values. As in the
    /// record type, each scalar defaults to zero and is omitted from the wire when it is zero.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CppMsgEudPackage")]
    public class CppMsgEudPackage : IExtensible
    {
        private uint _id;
        private uint _idOwnerPlayer;
        /// <summary>
        /// _iPageIndex is the only signed field in the package. With TwosComplement, a negative
        /// page index such as -1 is sign-extended to 64 bits and written as a ten-byte varint.
        /// </summary>
        private int _iPageIndex;
        private uint _ucAction;
        private uint _ucType;
        private uint _dwData;
        /// <summary>
        /// _usSize is stored exactly as given, and nothing in this class sets it from
        /// setEudInfo.Count, so the two can differ unless the caller sets both.
        /// </summary>
        private uint _usSize;
        /// <summary>
        /// Created once per object and marked readonly, so the reference never changes and a new
        /// package always starts with an empty, non-null list.
        /// </summary>
        private readonly List<CppMsg.CppMsgEudInfo_ST> _setEudInfo = new List<CppMsg.CppMsgEudInfo_ST>();
        private uint _idItem;
        private IExtension extensionObject;

        public CppMsgEudPackage(){}


        /// <summary>
        /// An id of 0 is not written at all, so on the wire it cannot be told apart from an absent
        /// id; both read back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(2, IsRequired = false, Name=@"idOwnerPlayer", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idOwnerPlayer
        {
            get { return _idOwnerPlayer; }
            set { _idOwnerPlayer = value; }
        }

        [ProtoMember(3, IsRequired = false, Name=@"iPageIndex", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iPageIndex
        {
            get { return _iPageIndex; }
            set { _iPageIndex = value; }
        }

        [ProtoMember(4, IsRequired = false, Name=@"ucAction", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucAction
        {
            get { return _ucAction; }
            set { _ucAction = value; }
        }

        [ProtoMember(5, IsRequired = false, Name=@"ucType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucType
        {
            get { return _ucType; }
            set { _ucType = value; }
        }

        [ProtoMember(6, IsRequired = false, Name=@"dwData", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwData
        {
            get { return _dwData; }
            set { _dwData = value; }
        }

        [ProtoMember(7, IsRequired = false, Name=@"usSize", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usSize
        {
            get { return _usSize; }
            set { _usSize = value; }
        }

        /// <summary>
        /// Getter only, so protobuf-net reads by calling Add on this existing list, one
        /// CppMsgEudInfo_ST per tag-8 entry. Merging wire data into an instance that already holds
        /// records therefore appends rather than replaces; clear the list before reusing an
        /// instance for a fresh read. An empty list writes nothing. Each element is written as key
        /// 0x42, which is (8 &lt;&lt; 3) | 2, then its length, then the record's own bytes.
        /// </summary>
        [ProtoMember(8, Name=@"setEudInfo", DataFormat = DataFormat.Default)]
        public List<CppMsg.CppMsgEudInfo_ST> setEudInfo
        {
            get { return _setEudInfo; }
        }

        /// <summary>
        /// Declared after the list but tagged 9. protobuf-net writes members in tag order, so
        /// idItem follows every setEudInfo entry on the wire.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name=@"idItem", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idItem
        {
            get { return _idItem; }
            set { _idItem = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Flat message of 17 optional uint fields with tags 1 to 17 and no nested records or lists.
    /// Only non-zero fields take space on the wire; a zero field is left off and reads back as
    /// zero.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CppMsgItem")]
    public class CppMsgItem : IExtensible
    {
        private uint _id;
        private uint _dwData;
        /// <summary>
        /// _usPosY has tag 3 and _usPosX has tag 4, so Y is written before X on the wire. Code that
        /// maps these fields elsewhere must go by tag, not by declaration or name order.
        /// </summary>
        private uint _usPosY;
        private uint _usPosX;
        private uint _u4UsedTimes;
        private uint _u8UpLevNum;
        private uint _u20ExpPrecent;
        private uint _usAction;
        private uint _usFlag;
        private uint _nData1;
        private uint _idTarget;
        private uint _usBuyItemNumber;
        private uint _ucBuyItemWay;
        private uint _ucPayType;
        /// <summary>
        /// _nPrice is a uint like the other fields here, so it cannot hold a negative value, and a
        /// value of 0 is not sent.
        /// </summary>
        private uint _nPrice;
        private uint _usApplyPosX;
        private uint _usApplyPosY;
        private IExtension extensionObject;

        public CppMsgItem(){}


        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(2, IsRequired = false, Name=@"dwData", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwData
        {
            get { return _dwData; }
            set { _dwData = value; }
        }

        [ProtoMember(3, IsRequired = false, Name=@"usPosY", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usPosY
        {
            get { return _usPosY; }
            set { _usPosY = value; }
        }

        [ProtoMember(4, IsRequired = false, Name=@"usPosX", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usPosX
        {
            get { return _usPosX; }
            set { _usPosX = value; }
        }

        [ProtoMember(5, IsRequired = false, Name=@"u4UsedTimes", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u4UsedTimes
        {
            get { return _u4UsedTimes; }
            set { _u4UsedTimes = value; }
        }

        [ProtoMember(6, IsRequired = false, Name=@"u8UpLevNum", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u8UpLevNum
        {
            get { return _u8UpLevNum; }
            set { _u8UpLevNum = value; }
        }

        [ProtoMember(7, IsRequired = false, Name=@"u20ExpPrecent", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u20ExpPrecent
        {
            get { return _u20ExpPrecent; }
            set { _u20ExpPrecent = value; }
        }

        [ProtoMember(8, IsRequired = false, Name=@"usAction", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usAction
        {
            get { return _usAction; }
            set { _usAction = value; }
        }

        [ProtoMember(9, IsRequired = false, Name=@"usFlag", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usFlag
        {
            get { return _usFlag; }
            set { _usFlag = value; }
        }

        [ProtoMember(10, IsRequired = false, Name=@"nData1", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nData1
        {
            get { return _nData1; }
            set { _nData1 = value; }
        }

        [ProtoMember(11, IsRequired = false, Name=@"idTarget", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idTarget
        {
            get { return _idTarget; }
            set { _idTarget = value; }
        }

        [ProtoMember(12, IsRequired = false, Name=@"usBuyItemNumber", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usBuyItemNumber
        {
            get { return _usBuyItemNumber; }
            set { _usBuyItemNumber = value; }
        }

        [ProtoMember(13, IsRequired = false, Name=@"ucBuyItemWay", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucBuyItemWay
        {
            get { return _ucBuyItemWay; }
            set { _ucBuyItemWay = value; }
        }

        [ProtoMember(14, IsRequired = false, Name=@"ucPayType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucPayType
        {
            get { return _ucPayType; }
            set { _ucPayType = value; }
        }

        [ProtoMember(15, IsRequired = false, Name=@"nPrice", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nPrice
        {
            get { return _nPrice; }
            set { _nPrice = value; }
        }

        [ProtoMember(16, IsRequired = false, Name=@"usApplyPosX", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usApplyPosX
        {
            get { return _usApplyPosX; }
            set { _usApplyPosX = value; }
        }

        [ProtoMember(17, IsRequired = false, Name=@"usApplyPosY", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usApplyPosY
        {
            get { return _usApplyPosY; }
            set { _usApplyPosY = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pair message with dwType at tag 1 and dwData at tag 2, both uint varints omitted when zero.
    /// A pair with both values zero serializes to zero bytes. Inside CppMsgUserAttrib.aUserAttrib
    /// it still appears as its own two-byte entry: key 0x1A, then length 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CppMsgST_UserAttribStruct")]
    public class CppMsgST_UserAttribStruct : IExtensible
    {
        private uint _dwType;
        private uint _dwData;
        private IExtension extensionObject;

        public CppMsgST_UserAttribStruct(){}


        [ProtoMember(1, IsRequired = false, Name=@"dwType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwType
        {
            get { return _dwType; }
            set { _dwType = value; }
        }

        [ProtoMember(2, IsRequired = false, Name=@"dwData", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwData
        {
            get { return _dwData; }
            set { _dwData = value; }
        }
        /// <summary>
        /// Same lazy extension lookup as the other contracts in this namespace; the extension stays
        /// null until one is needed.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Message holding a user id, a separate count value and a repeated list of
    /// CppMsgST_UserAttribStruct pairs; all scalars are omitted when zero.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CppMsgUserAttrib")]
    public class CppMsgUserAttrib : IExtensible
    {
        private uint _idUser;
        /// <summary>
        /// _dwAttributeNum is independent of aUserAttrib.Count; the class never updates one from
        /// the other, so a sender sets both and a reader cannot assume they match.
        /// </summary>
        private uint _dwAttributeNum;
        /// <summary>
        /// Readonly and created with the object, so aUserAttrib is never null and a new instance
        /// starts empty.
        /// </summary>
        private readonly List<CppMsg.CppMsgST_UserAttribStruct> _aUserAttrib = new List<CppMsg.CppMsgST_UserAttribStruct>();
        private IExtension extensionObject;

        public CppMsgUserAttrib(){}


        [ProtoMember(1, IsRequired = false, Name=@"idUser", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idUser
        {
            get { return _idUser; }
            set { _idUser = value; }
        }

        [ProtoMember(2, IsRequired = false, Name=@"dwAttributeNum", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwAttributeNum
        {
            get { return _dwAttributeNum; }
            set { _dwAttributeNum = value; }
        }

        /// <summary>
        /// Getter-only repeated field at tag 3. Each pair is written as key 0x1A, its length and
        /// its bytes, and reading appends to the existing list through Add. For example, pairs (1,
        /// 5) and (2, 0) produce 0x1A 0x04 0x08 0x01 0x10 0x05 followed by 0x1A 0x02 0x08 0x02,
        /// because the zero dwData in the second pair is dropped.
        /// </summary>
        [ProtoMember(3, Name=@"aUserAttrib", DataFormat = DataFormat.Default)]
        public List<CppMsg.CppMsgST_UserAttribStruct> aUserAttrib
        {
            get { return _aUserAttrib; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
