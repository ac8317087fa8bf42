/*
 * Defines the protobuf-net contract for a PBArmsProperty row with 18 numbered members, and a
 * PBArms container whose PBArmsList carries any number of those rows as repeated field 1. Writing
 * emits each row as a length-delimited sub-message in list order, and reading adds rows back in
 * the same order. Every member except ID is optional and is dropped from the output while it
 * equals its DefaultValue, but ID is always emitted. Integer members use varint encoding and Speed
 * uses a four-byte fixed encoding.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArmsProperty")]
        public class PBArmsProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// _ID has no initializer and no DefaultValue because ID is marked IsRequired, so it is
            /// written even when 0. A row with ID 0 still emits the key byte 0x08 followed by 0x00.
            /// </summary>
            private int _ID;
            /// <summary>
            /// The remaining int fields start at 0, matching their DefaultValue(default(int))
            /// attributes. If an initializer and its attribute ever differ, a value equal to the
            /// attribute is skipped on write and then read back as the initializer.
            /// </summary>
            private int _Attack = default(int);
            private int _Attacktype = default(int);
            private int _Consumption = default(int);
            private int _Defense = default(int);
            private int _Distance = default(int);
            private int _Hp = default(int);
            /// <summary>
            /// String fields start as the empty string, matching DefaultValue(""), so an absent
            /// field reads back as "" rather than null.
            /// </summary>
            private string _Iconid = @"";
            private int _Increase = default(int);
            private int _ModelID = default(int);
            private string _Name = @"";
            private string _Priority = @"";
            private string _Restraint = @"";
            private float _Speed = default(float);
            private int _Type = default(int);
            private int _Chipnum = default(int);
            private int _Skilled = default(int);
            private int _Stagetime = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// TwosComplement writes the int as a plain varint: 300 becomes the bytes 0xAC 0x02.
            /// Any negative value, such as -1, is sign-extended and takes ten bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Attack
            {
                get { return _Attack; }
                set { _Attack = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Attacktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Attacktype
            {
                get { return _Attacktype; }
                set { _Attacktype = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Consumption", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Consumption
            {
                get { return _Consumption; }
                set { _Consumption = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Defense
            {
                get { return _Defense; }
                set { _Defense = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Distance
            {
                get { return _Distance; }
                set { _Distance = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Hp
            {
                get { return _Hp; }
                set { _Hp = value; }
            }
            /// <summary>
            /// Iconid is a string in this contract, so it uses wire type 2: the key is (8 &lt;&lt;
            /// 3) | 2 = 66, then the UTF-8 byte length, then the bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Iconid", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Iconid
            {
                get { return _Iconid; }
                set { _Iconid = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Increase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Increase
            {
                get { return _Increase; }
                set { _Increase = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ModelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ModelID
            {
                get { return _ModelID; }
                set { _ModelID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Priority", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Priority
            {
                get { return _Priority; }
                set { _Priority = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"Restraint", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Restraint
            {
                get { return _Restraint; }
                set { _Restraint = value; }
            }
            /// <summary>
            /// FixedSize makes Speed a 32-bit fixed field: the key is (14 &lt;&lt; 3) | 5 = 117,
            /// then exactly four bytes whatever the value. A value of 0 is not written at all
            /// because of the default rule.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(float))]
            [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float Speed
            {
                get { return _Speed; }
                set { _Speed = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Type
            {
                get { return _Type; }
                set { _Type = value; }
            }
            /// <summary>
            /// Field numbers from 16 upward no longer fit in a one-byte key. Chipnum's key is (16
            /// &lt;&lt; 3) | 0 = 128, written as the varint bytes 0x80 0x01.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"Chipnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Chipnum
            {
                get { return _Chipnum; }
                set { _Chipnum = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"Skilled", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Skilled
            {
                get { return _Skilled; }
                set { _Skilled = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"Stagetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Stagetime
            {
                get { return _Stagetime; }
                set { _Stagetime = value; }
            }
            /// <summary>
            /// Stores members read from the stream whose numbers fall outside 1 to 18, so they are
            /// kept when the row is serialized again. It stays null until a call passes
            /// createIfMissing as true.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// Implemented explicitly, so it can be reached only through an IExtensible reference,
            /// not through a PBArmsProperty variable.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArms")]
        public class PBArms : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and exposed by a getter only, so protobuf-net cannot replace the list and
            /// instead adds each decoded row to this instance. Deserializing into an existing
            /// PBArms therefore appends to the rows already present.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBArmsProperty> _PBArmsList = new global::System.Collections.Generic.List<PBArmsProperty>();
            /// <summary>
            /// Each element is written as its own field-1 entry with key 0x0A and a length prefix.
            /// An empty list writes nothing and reads back as an empty list, never null.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name=@"PBArmsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBArmsProperty> PBArmsList => _PBArmsList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
