/*
 * Defines a protobuf-net message with a list of PBSkillProperty rows. Each row has seventeen
 * numbered fields: a required int ID, one float, three strings and twelve more ints. PBSkill
 * exposes the rows as PBSkillList. Each row's members are written only when they differ from 0, 0f
 * or "", and read back as those defaults when absent. Fields outside 1 to 17 are held in each
 * object's extension store, so a read-then-write cycle keeps them.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillProperty")]
        public class PBSkillProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID is field 1 and required, so it is encoded even at zero, unlike every other member
            /// of this row.
            /// </summary>
            private int _ID;
            /// <summary>
            /// The initializer of 0f matches the DefaultValue, so an Alone of 0 is skipped on write
            /// and an absent field reads back as 0.
            /// </summary>
            private float _Alone = default(float);
            private int _Anger = default(int);
            private string _Consumption = @"";
            private string _Description = @"";
            private int _Duration = default(int);
            private int _effects = default(int);
            private int _Lv = default(int);
            private string _Name = @"";
            private int _Open = default(int);
            private int _Percent = default(int);
            private int _Public = default(int);
            private int _Range = default(int);
            private int _SkillSound = default(int);
            private int _Skilltype = default(int);
            private int _Time = default(int);
            private int _Type = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// A float is written as a fixed 32-bit value. Field 2 gets the tag 0x15, followed by
            /// four little-endian bytes whatever the value. For example, 0.5 still takes five bytes
            /// in total.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(float))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Alone", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float Alone
            {
                get { return _Alone; }
                set { _Alone = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Anger
            {
                get { return _Anger; }
                set { _Anger = value; }
            }
            /// <summary>
            /// Field 4 is length-delimited with tag 0x22. A null Consumption is not written and
            /// reads back as "".
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Consumption", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Consumption
            {
                get { return _Consumption; }
                set { _Consumption = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }
            /// <summary>
            /// Every int member from here on is a plain varint. Small non-negative values such as
            /// 30 take one byte after the tag, while negatives take ten.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Duration
            {
                get { return _Duration; }
                set { _Duration = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"effects", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int effects
            {
                get { return _effects; }
                set { _effects = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Lv
            {
                get { return _Lv; }
                set { _Lv = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Open
            {
                get { return _Open; }
                set { _Open = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Percent
            {
                get { return _Percent; }
                set { _Percent = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Public", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Public
            {
                get { return _Public; }
                set { _Public = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"Range", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Range
            {
                get { return _Range; }
                set { _Range = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"SkillSound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int SkillSound
            {
                get { return _SkillSound; }
                set { _SkillSound = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Skilltype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Skilltype
            {
                get { return _Skilltype; }
                set { _Skilltype = value; }
            }
            /// <summary>
            /// Field numbers 16 and up need a two-byte tag: Time's tag 128 is encoded as 0x80 0x01.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Time
            {
                get { return _Time; }
                set { _Time = value; }
            }
            /// <summary>
            /// Field 17's tag 136 is encoded as 0x88 0x01. Any member given a number above 15 pays
            /// this extra tag byte.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Type
            {
                get { return _Type; }
                set { _Type = value; }
            }
            /// <summary>
            /// Keeps fields that arrive with numbers other than 1 to 17, and writes them back on
            /// serialize so newer data is preserved.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkill")]
        public class PBSkill : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The wire name here is PBSkillList rather than following the XList pattern of the
            /// sibling messages. Only field number 1 matters for decoding, and rows are appended to
            /// this one list instance.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBSkillProperty> _PBSkillList = new global::System.Collections.Generic.List<PBSkillProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"PBSkillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBSkillProperty> PBSkillList => _PBSkillList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
