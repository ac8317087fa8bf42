#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBStrongOpenProperty")]
        public class PBStrongOpenProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Backs id, the only member marked IsRequired, so protobuf-net writes tag 1 even when
            /// it holds 0, unlike the optional members below.
            /// </summary>
            private int _id;
            private int _edtime = default(int);
            /// <summary>
            /// Each optional initializer equals its DefaultValue attribute. protobuf-net skips a
            /// value equal to DefaultValue on write and keeps the initializer when the tag is
            /// absent on read. If this initializer became "x" while DefaultValue stayed "", setting
            /// icon to "" would not be written and would read back as "x".
            /// </summary>
            private string _icon = @"";
            private string _name = @"";
            private string _openlimit = @"";
            private int _optime = default(int);

            /// <summary>
            /// The first ProtoMember argument is the wire tag, and stored data depends on tags 1 to
            /// 6 as assigned. Renaming a property keeps data readable; renumbering or reusing a tag
            /// misreads it.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"edtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int edtime
            {
                get { return _edtime; }
                set { _edtime = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string icon
            {
                get { return _icon; }
                set { _icon = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"openlimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string openlimit
            {
                get { return _openlimit; }
                set { _openlimit = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"optime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int optime
            {
                get { return _optime; }
                set { _optime = value; }
            }
            /// <summary>
            /// Holds members whose tags this contract does not declare. protobuf-net creates it on
            /// demand through createIfMissing, so unknown data that is read is kept and written
            /// back out.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBStrongOpen")]
        public class PBStrongOpen : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and created at construction, so StrongOpenList is never null and has no
            /// setter. protobuf-net appends each decoded record, so reading into an instance that
            /// already has records adds to them and keeps duplicate ids.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBStrongOpenProperty> _StrongOpenList = new global::System.Collections.Generic.List<PBStrongOpenProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"StrongOpenList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBStrongOpenProperty> StrongOpenList => _StrongOpenList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
