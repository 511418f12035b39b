/*
 * Declares a protobuf-net message contract holding 80 unsigned integers, one signed integer, a
 * repeated list of unsigned integers and a repeated list of byte arrays, each under its own field
 * number. Callers fill the properties and hand the object to protobuf-net's serializer, or receive
 * a filled instance from deserialization; no code here encodes anything itself. Each scalar
 * property wraps a private backing field that starts at zero, and the two lists are created with
 * the object and can't be replaced. Unknown fields met while reading are held in a lazily created
 * extension object, so they survive a read-then-write round trip.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CppMsg
{

    /// <summary>
    /// ProtoContract marks the class as a protobuf message, and its Name is what appears in
    /// generated schemas. Serializable separately allows the .NET runtime serializers to copy every
    /// private field, the two lists included. The class has no constructor or other logic, so a
    /// fresh instance reads as all zeros with two empty lists.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CppMsgPlayer")]
    public class CppMsgPlayer : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created once per instance and marked readonly, so the list is never null and
        /// protobuf-net, finding it already present, adds decoded elements to it rather than
        /// building a new one.
        /// </summary>
        private readonly global::System.Collections.Generic.List<byte[]> _szBuf = new global::System.Collections.Generic.List<byte[]>();
        /// <summary>
        /// Same pattern as the byte-array list: always allocated, never reassigned, filled in place
        /// by deserialization or by callers calling Add and Clear.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _dwStatus = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// Field 83 is the highest number in the contract even though it is declared first. Readers
        /// match fields by number, not by source position, so moving this member has no wire effect
        /// but renumbering it would. DataFormat.Default on byte[] gives a length-delimited field
        /// per element. For example, a 300-byte element costs a two-byte key (83 shifted left by
        /// three, plus wire type 2, is 666, which needs two varint bytes), a two-byte length prefix
        /// and 300 payload bytes, 304 in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(83, Name = @"szBuf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<byte[]> szBuf
        {
            // There is no setter, so clearing old data before reuse is the caller's job.
            // Deserializing into an existing instance appends to whatever elements are already
            // here instead of replacing them.
            get { return _szBuf; }
        }

        /// <summary>
        /// Every scalar backing field starts at default, which is 0 for uint and int. A value
        /// absent from the incoming data is never assigned, so it stays 0 after deserialization.
        /// </summary>
        private uint _id = default(uint);
        /// <summary>
        /// Field 1 with IsRequired false and a DefaultValue of 0 means protobuf-net writes nothing
        /// for this property while it holds 0. A reader therefore can't tell "set to 0" from "never
        /// set"; both decode as 0. TwosComplement on a uint is a plain varint: 5 takes one byte,
        /// 300 takes two, and uint.MaxValue takes five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            // The getter returns the stored value unchanged; no property in this class derives one
            // value from another.
            get { return _id; }
            // No range check or side effect, so any uint is accepted. Deserializing into an
            // instance that already holds data overwrites this field only when field 1 is present
            // in the input; otherwise the old value stays.
            set { _id = value; }
        }
        private uint _dwLookFace = default(uint);
        /// <summary>
        /// Fields 1 through 15 all get a one-byte key on the wire (15 shifted left by three is 120,
        /// under 128), so they are the cheapest numbers to spend on frequently set values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dwLookFace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwLookFace
        {
            // Returns the stored value unchanged; it doesn't read or affect dwRealLookFace or any
            // other field.
            get { return _dwLookFace; }
            set { _dwLookFace = value; }
        }
        private uint _dwRealLookFace = default(uint);
        /// <summary>
        /// Field 3 is stored independently of field 2; nothing in the class copies or compares the
        /// two properties.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dwRealLookFace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwRealLookFace
        {
            get { return _dwRealLookFace; }
            set { _dwRealLookFace = value; }
        }
        /// <summary>
        /// Field 4 is a repeated uint with no IsPacked setting, so protobuf-net writes each element
        /// as its own key plus varint. For example, the list {1, 200, 5} costs three one-byte keys
        /// plus 1 + 2 + 1 value bytes, seven bytes in all. Element order in the list is kept on the
        /// wire, and duplicates are written as many times as they appear.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"dwStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> dwStatus
        {
            // Getter-only like szBuf: a second deserialization into the same object adds more
            // elements after the existing ones, so reused instances accumulate status entries
            // until cleared.
            get { return _dwStatus; }
        }

        private uint _usStatuaryLife = default(uint);
        /// <summary>
        /// The property is declared as uint regardless of its name's prefix, so nothing here limits
        /// it to 16 bits. Setting 70000 is stored and written as a three-byte varint exactly like
        /// any other value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"usStatuaryLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usStatuaryLife
        {
            get { return _usStatuaryLife; }
            // No validation or change notification; the raw uint is kept as assigned.
            set { _usStatuaryLife = value; }
        }
        private uint _usStatuaryFrame = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"usStatuaryFrame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usStatuaryFrame
        {
            get { return _usStatuaryFrame; }
            set { _usStatuaryFrame = value; }
        }
        private uint _dwNpcData = default(uint);
        /// <summary>
        /// Fields 7 and 8 are independent uints. No code here links one to the other or checks them
        /// against each other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"dwNpcData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwNpcData
        {
            get { return _dwNpcData; }
            set { _dwNpcData = value; }
        }
        private uint _nNpcPos = default(uint);
        /// <summary>
        /// Whatever a value represents is left to the code that reads it; this class only stores
        /// and transports the number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"nNpcPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nNpcPos
        {
            get { return _nNpcPos; }
            set { _nNpcPos = value; }
        }
        private uint _usBattleLev = default(uint);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"usBattleLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usBattleLev
        {
            get { return _usBattleLev; }
            set { _usBattleLev = value; }
        }
        private uint _idSyn = default(uint);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"idSyn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idSyn
        {
            get { return _idSyn; }
            set { _idSyn = value; }
        }
        private uint _dwMonsterMaxLife = default(uint);
        /// <summary>
        /// Fields 11 and 15 are separate properties with no ordering check, so a message whose
        /// field 15 exceeds field 11 is stored and sent as it is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"dwMonsterMaxLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwMonsterMaxLife
        {
            get { return _dwMonsterMaxLife; }
            set { _dwMonsterMaxLife = value; }
        }
        private uint _dwArmorType = default(uint);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"dwArmorType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwArmorType
        {
            get { return _dwArmorType; }
            set { _dwArmorType = value; }
        }
        private uint _dwWeaponRType = default(uint);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"dwWeaponRType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwWeaponRType
        {
            get { return _dwWeaponRType; }
            set { _dwWeaponRType = value; }
        }
        private uint _dwMantleType = default(uint);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"dwMantleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwMantleType
        {
            get { return _dwMantleType; }
            set { _dwMantleType = value; }
        }
        private uint _dwMonsterLife = default(uint);
        /// <summary>
        /// Decoding sets only the fields present in the data, so a message carrying field 15
        /// without field 11 leaves field 11 at zero or at its previous value on a reused instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"dwMonsterLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwMonsterLife
        {
            get { return _dwMonsterLife; }
            set { _dwMonsterLife = value; }
        }
        private uint _dwMountType = default(uint);
        /// <summary>
        /// Field 16 is the first number that needs a two-byte key, because 16 shifted left by three
        /// is 128, which no longer fits one varint byte. Every field from here to 82 therefore
        /// costs one more byte than fields 1 to 15 whenever it is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"dwMountType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwMountType
        {
            get { return _dwMountType; }
            set { _dwMountType = value; }
        }
        private uint _dwMonsterLevel = default(uint);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"dwMonsterLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dwMonsterLevel
        {
            get { return _dwMonsterLevel; }
            set { _dwMonsterLevel = value; }
        }
        /// <summary>
        /// From field 18 onward the pattern repeats unchanged: an optional varint that defaults to
        /// zero and is omitted while zero.
        /// </summary>
        private uint _usHair = default(uint);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"usHair", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usHair
        {
            get { return _usHair; }
            set { _usHair = value; }
        }
        private uint _cLength = default(uint);
        /// <summary>
        /// Fields 19 and 20 are plain uints; any value the caller assigns is kept in full and
        /// encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"cLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint cLength
        {
            get { return _cLength; }
            set { _cLength = value; }
        }
        private uint _cFat = default(uint);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"cFat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint cFat
        {
            get { return _cFat; }
            set { _cFat = value; }
        }
        private uint _ucDir = default(uint);
        /// <summary>
        /// Declared as uint like its neighbours, so a value such as 300 is stored and sent as a
        /// two-byte varint with no narrowing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"ucDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucDir
        {
            get { return _ucDir; }
            set { _ucDir = value; }
        }
        private uint _ucRemainBeCoachTimes = default(uint);
        /// <summary>
        /// Fields 22 and 51 are separate values; the class keeps no relation between them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"ucRemainBeCoachTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucRemainBeCoachTimes
        {
            get { return _ucRemainBeCoachTimes; }
            set { _ucRemainBeCoachTimes = value; }
        }
        /// <summary>
        /// The only signed scalar in the contract, and its backing field also starts at 0.
        /// </summary>
        private int _nPose = default(int);
        /// <summary>
        /// TwosComplement on an int means negative values are sign-extended to 64 bits before
        /// varint encoding, so -1 costs ten bytes while 1 costs one. Switching this member to
        /// ZigZag would shrink negatives (-1 would become 1, one byte) but would change how
        /// existing data decodes, so the format must match on both ends.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"nPose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nPose
        {
            get { return _nPose; }
            // Negative numbers are accepted as they are; nothing here clamps the value to a range.
            set { _nPose = value; }
        }
        private uint _ucUserLevel = default(uint);
        /// <summary>
        /// Fields 24 and 25 are separate optional varints and are omitted while zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"ucUserLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucUserLevel
        {
            get { return _ucUserLevel; }
            set { _ucUserLevel = value; }
        }
        private uint _ucUserProfession = default(uint);
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"ucUserProfession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucUserProfession
        {
            get { return _ucUserProfession; }
            set { _ucUserProfession = value; }
        }
        private uint _ucReduceSpeedRate = default(uint);
        /// <summary>
        /// Stored as a plain uint; the class applies no percentage bound or any other range, so
        /// even values above 100 are kept.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"ucReduceSpeedRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucReduceSpeedRate
        {
            get { return _ucReduceSpeedRate; }
            set { _ucReduceSpeedRate = value; }
        }
        private uint _ucTutorLevel = default(uint);
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"ucTutorLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucTutorLevel
        {
            get { return _ucTutorLevel; }
            set { _ucTutorLevel = value; }
        }
        private uint _ucMercenaryRank = default(uint);
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"ucMercenaryRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMercenaryRank
        {
            get { return _ucMercenaryRank; }
            set { _ucMercenaryRank = value; }
        }
        private uint _ucNobilityRank = default(uint);
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"ucNobilityRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucNobilityRank
        {
            get { return _ucNobilityRank; }
            set { _ucNobilityRank = value; }
        }
        private uint _idMonsterType = default(uint);
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"idMonsterType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idMonsterType
        {
            get { return _idMonsterType; }
            set { _idMonsterType = value; }
        }
        private uint _ucType = default(uint);
        /// <summary>
        /// Field 31 is a single optional uint like its neighbours, and no code here switches on it
        /// or changes other fields based on it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"ucType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucType
        {
            get { return _ucType; }
            set { _ucType = value; }
        }
        private uint _ucTeamStatus = default(uint);
        /// <summary>
        /// Fields 32 and 33 are independent; setting one never updates the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"ucTeamStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucTeamStatus
        {
            get { return _ucTeamStatus; }
            set { _ucTeamStatus = value; }
        }
        private uint _ucTeamMemberAmount = default(uint);
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"ucTeamMemberAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucTeamMemberAmount
        {
            get { return _ucTeamMemberAmount; }
            set { _ucTeamMemberAmount = value; }
        }
        private uint _ucHistorySort = default(uint);
        /// <summary>
        /// Fields 34 through 39 are six separate properties. Each is written only when non-zero, so
        /// a message may carry any subset of them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = @"ucHistorySort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucHistorySort
        {
            get { return _ucHistorySort; }
            set { _ucHistorySort = value; }
        }
        private uint _ucCurrentSort = default(uint);
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = @"ucCurrentSort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucCurrentSort
        {
            get { return _ucCurrentSort; }
            set { _ucCurrentSort = value; }
        }
        private uint _ucHistorySort_W = default(uint);
        /// <summary>
        /// Property names are passed as Name for schema purposes only. The wire identifies this
        /// value solely by 36, so renaming the C# member keeps compatibility while renumbering
        /// breaks it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = @"ucHistorySort_W", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucHistorySort_W
        {
            get { return _ucHistorySort_W; }
            set { _ucHistorySort_W = value; }
        }
        private uint _ucCurrentSort_W = default(uint);
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"ucCurrentSort_W", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucCurrentSort_W
        {
            get { return _ucCurrentSort_W; }
            set { _ucCurrentSort_W = value; }
        }
        private uint _ucHistorySort_P = default(uint);
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name = @"ucHistorySort_P", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucHistorySort_P
        {
            get { return _ucHistorySort_P; }
            set { _ucHistorySort_P = value; }
        }
        private uint _ucCurrentSort_P = default(uint);
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = @"ucCurrentSort_P", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucCurrentSort_P
        {
            get { return _ucCurrentSort_P; }
            set { _ucCurrentSort_P = value; }
        }
        private uint _ucMemberTitle = default(uint);
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name = @"ucMemberTitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucMemberTitle
        {
            get { return _ucMemberTitle; }
            set { _ucMemberTitle = value; }
        }
        private uint _idBusinessType = default(uint);
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name = @"idBusinessType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idBusinessType
        {
            get { return _idBusinessType; }
            set { _idBusinessType = value; }
        }
        private uint _usRoleType = default(uint);
        /// <summary>
        /// Stored as a uint regardless of name, with no narrowing to a smaller width.
        /// </summary>
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name = @"usRoleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usRoleType
        {
            get { return _usRoleType; }
            set { _usRoleType = value; }
        }
        private uint _usTotalTimeLife = default(uint);
        /// <summary>
        /// Fields 43 and 44 are stored side by side with no check between them; whatever pair the
        /// sender writes is what the receiver gets.
        /// </summary>
        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name = @"usTotalTimeLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usTotalTimeLife
        {
            get { return _usTotalTimeLife; }
            set { _usTotalTimeLife = value; }
        }
        private uint _usLapseTimeLife = default(uint);
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name = @"usLapseTimeLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usLapseTimeLife
        {
            get { return _usLapseTimeLife; }
            set { _usLapseTimeLife = value; }
        }
        private uint _idFamily = default(uint);
        /// <summary>
        /// Fields 10, 45 and 73 are separate identifiers and none is derived from another here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name = @"idFamily", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idFamily
        {
            get { return _idFamily; }
            set { _idFamily = value; }
        }
        private uint _idMonsterOwner = default(uint);
        /// <summary>
        /// Each of these id-style fields is held only as a number; this class doesn't look anything
        /// up with it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name = @"idMonsterOwner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idMonsterOwner
        {
            get { return _idMonsterOwner; }
            set { _idMonsterOwner = value; }
        }
        private uint _usFamilyRank = default(uint);
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name = @"usFamilyRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usFamilyRank
        {
            get { return _usFamilyRank; }
            set { _usFamilyRank = value; }
        }
        private uint _usMonsterStyle = default(uint);
        [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name = @"usMonsterStyle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usMonsterStyle
        {
            get { return _usMonsterStyle; }
            set { _usMonsterStyle = value; }
        }
        private uint _usSynRank = default(uint);
        [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name = @"usSynRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usSynRank
        {
            get { return _usSynRank; }
            set { _usSynRank = value; }
        }
        private uint _usFlag = default(uint);
        /// <summary>
        /// A single uint with no bit handling in this class; callers combine or test bits
        /// themselves.
        /// </summary>
        [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name = @"usFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usFlag
        {
            get { return _usFlag; }
            set { _usFlag = value; }
        }
        private uint _ucCoachTimes = default(uint);
        [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name = @"ucCoachTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucCoachTimes
        {
            get { return _ucCoachTimes; }
            set { _ucCoachTimes = value; }
        }
        private uint _ucSpecialData = default(uint);
        [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name = @"ucSpecialData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucSpecialData
        {
            get { return _ucSpecialData; }
            set { _ucSpecialData = value; }
        }
        private uint _ucWingLevel = default(uint);
        /// <summary>
        /// Each field from here on follows the same optional-uint pattern, omitted from the output
        /// while it holds 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name = @"ucWingLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucWingLevel
        {
            get { return _ucWingLevel; }
            set { _ucWingLevel = value; }
        }
        private uint _ucStingExternal = default(uint);
        [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name = @"ucStingExternal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucStingExternal
        {
            get { return _ucStingExternal; }
            set { _ucStingExternal = value; }
        }
        private uint _ucFireBall = default(uint);
        [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name = @"ucFireBall", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucFireBall
        {
            get { return _ucFireBall; }
            set { _ucFireBall = value; }
        }
        private uint _ucCommonLevChallengeSort = default(uint);
        [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name = @"ucCommonLevChallengeSort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucCommonLevChallengeSort
        {
            get { return _ucCommonLevChallengeSort; }
            set { _ucCommonLevChallengeSort = value; }
        }
        private uint _ucProfLevChallengeSort = default(uint);
        [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name = @"ucProfLevChallengeSort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucProfLevChallengeSort
        {
            get { return _ucProfLevChallengeSort; }
            set { _ucProfLevChallengeSort = value; }
        }
        private uint _ucLevChallengeOver30 = default(uint);
        /// <summary>
        /// Like the other fields, field 58 is sent only when non-zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name = @"ucLevChallengeOver30", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucLevChallengeOver30
        {
            get { return _ucLevChallengeOver30; }
            set { _ucLevChallengeOver30 = value; }
        }
        private uint _ucGod = default(uint);
        [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name = @"ucGod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGod
        {
            get { return _ucGod; }
            set { _ucGod = value; }
        }
        private uint _ucGodLev = default(uint);
        [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name = @"ucGodLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGodLev
        {
            get { return _ucGodLev; }
            set { _ucGodLev = value; }
        }
        private uint _ucFlySpeed = default(uint);
        [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name = @"ucFlySpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucFlySpeed
        {
            get { return _ucFlySpeed; }
            set { _ucFlySpeed = value; }
        }
        private uint _ucSynCoat = default(uint);
        [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name = @"ucSynCoat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucSynCoat
        {
            get { return _ucSynCoat; }
            set { _ucSynCoat = value; }
        }
        private uint _ucDemonLev = default(uint);
        [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name = @"ucDemonLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucDemonLev
        {
            get { return _ucDemonLev; }
            set { _ucDemonLev = value; }
        }
        private uint _idMate = default(uint);
        /// <summary>
        /// Fields 64 and 65 are separate ids; assigning one leaves the other untouched.
        /// </summary>
        [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name = @"idMate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idMate
        {
            get { return _idMate; }
            set { _idMate = value; }
        }
        private uint _idFarBounder = default(uint);
        [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name = @"idFarBounder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idFarBounder
        {
            get { return _idFarBounder; }
            set { _idFarBounder = value; }
        }
        private uint _sBodyTypePower = default(uint);
        [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name = @"sBodyTypePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint sBodyTypePower
        {
            get { return _sBodyTypePower; }
            set { _sBodyTypePower = value; }
        }
        private uint _usMountStarLev = default(uint);
        [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name = @"usMountStarLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint usMountStarLev
        {
            get { return _usMountStarLev; }
            set { _usMountStarLev = value; }
        }
        private uint _idDriver = default(uint);
        /// <summary>
        /// Fields 68, 69 and 70 are independent uints, and no consistency between them is enforced
        /// here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name = @"idDriver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idDriver
        {
            get { return _idDriver; }
            set { _idDriver = value; }
        }
        private uint _ucPassengerPos = default(uint);
        [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name = @"ucPassengerPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucPassengerPos
        {
            get { return _ucPassengerPos; }
            set { _ucPassengerPos = value; }
        }
        private uint _ucDriverType = default(uint);
        [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name = @"ucDriverType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucDriverType
        {
            get { return _ucDriverType; }
            set { _ucDriverType = value; }
        }
        private uint _idCountry = default(uint);
        /// <summary>
        /// Fields 71 and 72 are plain uints; uint.MaxValue in either would take five varint bytes
        /// plus the two-byte key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name = @"idCountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idCountry
        {
            get { return _idCountry; }
            set { _idCountry = value; }
        }
        private uint _idServer = default(uint);
        [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name = @"idServer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idServer
        {
            get { return _idServer; }
            set { _idServer = value; }
        }
        private uint _idGameSrvSyn = default(uint);
        [global::ProtoBuf.ProtoMember(73, IsRequired = false, Name = @"idGameSrvSyn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idGameSrvSyn
        {
            get { return _idGameSrvSyn; }
            set { _idGameSrvSyn = value; }
        }
        private uint _ucGmCoat = default(uint);
        [global::ProtoBuf.ProtoMember(74, IsRequired = false, Name = @"ucGmCoat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucGmCoat
        {
            get { return _ucGmCoat; }
            set { _ucGmCoat = value; }
        }
        private uint _ucRingLev = default(uint);
        [global::ProtoBuf.ProtoMember(75, IsRequired = false, Name = @"ucRingLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucRingLev
        {
            get { return _ucRingLev; }
            set { _ucRingLev = value; }
        }
        private uint _ucSpiriteCall = default(uint);
        [global::ProtoBuf.ProtoMember(76, IsRequired = false, Name = @"ucSpiriteCall", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucSpiriteCall
        {
            get { return _ucSpiriteCall; }
            set { _ucSpiriteCall = value; }
        }
        private uint _ucRingEffectLev = default(uint);
        [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name = @"ucRingEffectLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ucRingEffectLev
        {
            get { return _ucRingEffectLev; }
            set { _ucRingEffectLev = value; }
        }
        private uint _idSupremeVipCoatID = default(uint);
        /// <summary>
        /// Fields 78, 79 and 80 are separate optional uints, each omitted while zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(78, IsRequired = false, Name = @"idSupremeVipCoatID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idSupremeVipCoatID
        {
            get { return _idSupremeVipCoatID; }
            set { _idSupremeVipCoatID = value; }
        }
        private uint _idSupremeVipEffectID = default(uint);
        [global::ProtoBuf.ProtoMember(79, IsRequired = false, Name = @"idSupremeVipEffectID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idSupremeVipEffectID
        {
            get { return _idSupremeVipEffectID; }
            set { _idSupremeVipEffectID = value; }
        }
        private uint _idSupremeVipMirageID = default(uint);
        [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name = @"idSupremeVipMirageID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idSupremeVipMirageID
        {
            get { return _idSupremeVipMirageID; }
            set { _idSupremeVipMirageID = value; }
        }
        private uint _idCarry = default(uint);
        /// <summary>
        /// Fields 81 and 82 are independent and the last scalars; any new member needs a number not
        /// used here, and 84 is the next free one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(81, IsRequired = false, Name = @"idCarry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idCarry
        {
            get { return _idCarry; }
            set { _idCarry = value; }
        }
        private uint _idCarryType = default(uint);
        /// <summary>
        /// Field 82 is the highest scalar tag; only szBuf at 83 is numbered higher.
        /// </summary>
        [global::ProtoBuf.ProtoMember(82, IsRequired = false, Name = @"idCarryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint idCarryType
        {
            get { return _idCarryType; }
            // Returns the stored value unchanged, matching every other scalar getter in the class.
            set { _idCarryType = value; }
        }
        /// <summary>
        /// Stays null until protobuf-net needs somewhere to put fields whose numbers aren't
        /// declared above. It then holds their raw data so that writing the object again re-emits
        /// them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference, which
        /// is how protobuf-net calls it. Passing the field by ref lets the library create the
        /// extension store on first use when createIfMissing is true. When it is false and no
        /// unknown data has been seen, no object is created and the field stays null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }



}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
