#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRandNameProperty")]
        public class PBRandNameProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID is marked required, so the serializer writes it even when it is 0; an ID of 0
            /// goes out as the two bytes 0x08 0x00 instead of being left out.
            /// </summary>
            private int _ID;
            /// <summary>
            /// Each string starts as "", matching its DefaultValue. A field missing from the wire
            /// therefore reads back as "", and a value equal to "" is not written at all.
            /// </summary>
            private string _Name = @"";
            private string _Name1 = @"";
            private string _Name2 = @"";
            private string _Name3 = @"";
            private string _Name4 = @"";

            /// <summary>
            /// Only the number identifies the member on the wire. The Name text belongs to the
            /// schema, so renaming the C# property keeps old data readable, but changing the number
            /// does not.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name1", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name1
            {
                get { return _Name1; }
                set { _Name1 = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Name2", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name2
            {
                get { return _Name2; }
                set { _Name2 = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Name3", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name3
            {
                get { return _Name3; }
                set { _Name3 = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Name4", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name4
            {
                get { return _Name4; }
                set { _Name4 = value; }
            }
            /// <summary>
            /// Stores fields whose numbers this class does not declare. GetExtensionObject only
            /// creates the store when createIfMissing is true, so it stays null for messages that
            /// carry no such fields.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRandName")]
        public class PBRandName : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list is readonly and its property has no setter, so the deserializer adds to
            /// this same instance. Merging into an object that already holds rows appends to them
            /// rather than replacing them.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBRandNameProperty> _RandNameList = new global::System.Collections.Generic.List<PBRandNameProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"RandNameList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBRandNameProperty> RandNameList => _RandNameList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
