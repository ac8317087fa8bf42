#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCityProperty")]
        public class PBCityProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// _ID has no initializer because ID is required and is always written. A fresh
            /// instance still starts at 0.
            /// </summary>
            private int _ID;
            /// <summary>
            /// Optional integer backing fields start at default(int), which matches their
            /// DefaultValue attributes, so an untouched member equals its default and is left off
            /// the wire.
            /// </summary>
            private int _CD = default(int);
            /// <summary>
            /// String backing fields start as "" rather than null, which matches DefaultValue("")
            /// on each string property. An unset string is omitted when writing and reads back as
            /// "" when absent.
            /// </summary>
            private string _CityDescription = @"";
            private string _Condition = @"";
            private string _Consume = @"";
            private int _Corps = default(int);
            private int _Exp = default(int);
            private int _IsUp = default(int);
            private string _Open = @"";
            private int _Produce = default(int);
            private int _Rank = default(int);
            private int _Td = default(int);
            private int _Time = default(int);
            private int _Type = default(int);
            private int _Unlock = default(int);

            /// <summary>
            /// ID is field 1 and marked required, so protobuf-net writes it even when it is 0. As a
            /// varint with tag 1 its key byte is 0x08, so an ID of 150 encodes as 08 96 01.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Because of DefaultValue(0), a CD of 0 is skipped on write and a missing field 2
            /// leaves 0 on read, so 0 and absent cannot be told apart.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int CD
            {
                get { return _CD; }
                set { _CD = value; }
            }
            /// <summary>
            /// String members use wire type 2 (length-delimited UTF-8). For tag 3 the key byte is
            /// (3 &lt;&lt; 3) | 2 = 26, followed by the byte length and then the text.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"CityDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string CityDescription
            {
                get { return _CityDescription; }
                set { _CityDescription = value; }
            }
            /// <summary>
            /// Condition is stored as is, and this contract does no parsing or validation of its
            /// content.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Condition
            {
                get { return _Condition; }
                set { _Condition = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Consume", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Consume
            {
                get { return _Consume; }
                set { _Consume = value; }
            }
            /// <summary>
            /// TwosComplement means a plain varint: small non-negative values take one or two
            /// bytes, but any negative value is sign-extended and always costs ten bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Corps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Corps
            {
                get { return _Corps; }
                set { _Corps = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Exp
            {
                get { return _Exp; }
                set { _Exp = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"IsUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int IsUp
            {
                get { return _IsUp; }
                set { _IsUp = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Open", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Open
            {
                get { return _Open; }
                set { _Open = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Produce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Produce
            {
                get { return _Produce; }
                set { _Produce = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Rank
            {
                get { return _Rank; }
                set { _Rank = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Td", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Td
            {
                get { return _Td; }
                set { _Td = value; }
            }
            /// <summary>
            /// Field numbers, not property names, identify members on the wire. Renumbering Time or
            /// any other member breaks existing data, while renaming the property does not.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Time
            {
                get { return _Time; }
                set { _Time = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Type
            {
                get { return _Type; }
                set { _Type = value; }
            }
            /// <summary>
            /// Tag 15 is the highest number whose varint key still fits in one byte: (15 &lt;&lt;
            /// 3) | 0 = 120, i.e. 0x78. A member at tag 16 would need a two-byte key.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Unlock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Unlock
            {
                get { return _Unlock; }
                set { _Unlock = value; }
            }
            /// <summary>
            /// Holds fields read from the wire that match no ProtoMember here, so data carrying
            /// extra tags is kept and written back out rather than dropped.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// protobuf-net calls this during serialization and deserialization. With
            /// createIfMissing true the helper allocates the store on first need; otherwise the
            /// result may be null when nothing unknown was seen.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCity")]
        public class PBCity : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list is created once and is readonly. protobuf-net fills it by calling Add for
            /// each field-1 entry, so deserializing into an existing instance appends rows instead
            /// of replacing them.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBCityProperty> _CityList = new global::System.Collections.Generic.List<PBCityProperty>();
            /// <summary>
            /// Each PBCityProperty is written as its own length-delimited submessage with key 0x0A
            /// ((1 &lt;&lt; 3) | 2). An empty list writes nothing, and rows with duplicate IDs are
            /// kept as separate entries.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name=@"CityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBCityProperty> CityList => _CityList;

            /// <summary>
            /// Same unknown-field store as on the row type, but for the wrapper message itself.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
