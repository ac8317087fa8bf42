/*
 * Defines protobuf-net message PBMonsterProperty, a flat record with a required int ID at tag 1
 * followed by seventeen optional members at tags 2 to 18: twelve ints, two floats and three
 * strings. PBMonster wraps any number of those records as repeated tag 1 in MonsterList. Decoding
 * a PBMonster builds one PBMonsterProperty per length-prefixed sub-message and appends it to
 * MonsterList in stream order, and encoding reverses that. Each object lazily keeps unknown fields
 * in its own extension store, so they are emitted again on write.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMonsterProperty")]
        public class PBMonsterProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// _ID has no initializer and no DefaultValue, so it starts at 0. Because its property
            /// is required, it is written even when 0.
            /// </summary>
            private int _ID;
            private int _ArmsNum = default(int);
            private int _ArmsType = default(int);
            private int _Attack = default(int);
            private int _AttType = default(int);
            private string _DeadSound = @"";
            private int _Defense = default(int);
            private int _Distance = default(int);
            private int _Gq = default(int);
            private int _HP = default(int);
            private int _Intelligence = default(int);
            private int _ModelID = default(int);
            private string _MonsterName = @"";
            private float _Probability = default(float);
            private int _Resources = default(int);
            private string _SkillID = @"";
            private float _Speed = default(float);
            private int _TeamSkill = default(int);

            /// <summary>
            /// IsRequired = true makes the writer always emit tag 1 (key byte 0x08). A record with
            /// ID 0 still produces this field, unlike the optional members below, which vanish at
            /// their defaults.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// The optional ints from here on use TwosComplement, meaning plain varints. Small
            /// positive values take one or two bytes, but a negative value such as -1 is
            /// sign-extended to 64 bits and takes ten.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ArmsNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ArmsNum
            {
                get { return _ArmsNum; }
                set { _ArmsNum = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ArmsType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ArmsType
            {
                get { return _ArmsType; }
                set { _ArmsType = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Attack
            {
                get { return _Attack; }
                set { _Attack = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"AttType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int AttType
            {
                get { return _AttType; }
                set { _AttType = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"DeadSound", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string DeadSound
            {
                get { return _DeadSound; }
                set { _DeadSound = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Defense
            {
                get { return _Defense; }
                set { _Defense = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Distance
            {
                get { return _Distance; }
                set { _Distance = value; }
            }
            /// <summary>
            /// Gq is an optional varint at tag 9 with key byte 0x48. Like the other ints, it is
            /// skipped when 0.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Gq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Gq
            {
                get { return _Gq; }
                set { _Gq = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int HP
            {
                get { return _HP; }
                set { _HP = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Intelligence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Intelligence
            {
                get { return _Intelligence; }
                set { _Intelligence = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ModelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ModelID
            {
                get { return _ModelID; }
                set { _ModelID = value; }
            }
            /// <summary>
            /// MonsterName, like DeadSound and SkillID, defaults to "" and is omitted while empty.
            /// A non-empty value is written as key, byte length and UTF-8 bytes, so "ab" at tag 13
            /// becomes 0x6A 0x02 0x61 0x62.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"MonsterName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string MonsterName
            {
                get { return _MonsterName; }
                set { _MonsterName = value; }
            }
            /// <summary>
            /// Floats are always a fixed 4-byte little-endian value on the wire, and tag 14 with
            /// wire type 5 gives key byte 0x75 (117). A Probability equal to 0 matches the
            /// DefaultValue and is not written.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(float))]
            [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Probability", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float Probability
            {
                get { return _Probability; }
                set { _Probability = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Resources", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Resources
            {
                get { return _Resources; }
                set { _Resources = value; }
            }
            /// <summary>
            /// SkillID at tag 16 is the first member whose key needs two bytes. Since 16 &lt;&lt; 3
            /// | 2 = 130 exceeds 127, the key is written as 0x82 0x01.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string SkillID
            {
                get { return _SkillID; }
                set { _SkillID = value; }
            }
            /// <summary>
            /// Speed at tag 17 likewise takes a two-byte key (17 &lt;&lt; 3 | 5 = 141, written 0x8D
            /// 0x01) before its four float bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(float))]
            [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"Speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float Speed
            {
                get { return _Speed; }
                set { _Speed = value; }
            }
            /// <summary>
            /// TeamSkill closes the record at tag 18. A new member needs an unused tag such as 19,
            /// because reusing or shifting numbers would misread stored data.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"TeamSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int TeamSkill
            {
                get { return _TeamSkill; }
                set { _TeamSkill = value; }
            }
            /// <summary>
            /// This field holds data whose tags this class does not know. It stays null until
            /// protobuf-net asks for it with createIfMissing true while reading such a field.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMonster")]
        public class PBMonster : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list is readonly and getter-only, so deserialization adds records into this
            /// existing list. Merging into a PBMonster that already has records appends to them,
            /// and nothing here checks ID for duplicates.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBMonsterProperty> _MonsterList = new global::System.Collections.Generic.List<PBMonsterProperty>();
            /// <summary>
            /// An empty MonsterList writes no bytes at all, and reading a stream without tag 1
            /// leaves the list empty rather than null.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name=@"MonsterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBMonsterProperty> MonsterList => _MonsterList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
