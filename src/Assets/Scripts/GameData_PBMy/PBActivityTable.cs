/*
 * Declares protobuf-net contracts for a table whose rows are PBActivityTableProperty entries, each
 * a required id (tag 1) and optional num (tag 2), kept in PBActivityTable's repeated list under
 * tag 1.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBActivityTableProperty")]
        public class PBActivityTableProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// _id has no DefaultValue because the field is required, so it is written even when 0.
            /// </summary>
            private int _id;
            private int _num = default(int);

            /// <summary>
            /// The wire carries the tag number, not the Name, so renaming a property keeps existing
            /// data readable while changing a tag does not.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int num
            {
                get { return _num; }
                set { _num = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// Each class keeps fields it does not recognize in extensionObject, created on demand
            /// when createIfMissing is true.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBActivityTable")]
        public class PBActivityTable : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Get-only and never null; deserialization appends rows to this one list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBActivityTableProperty> _ActivityTableList = new global::System.Collections.Generic.List<PBActivityTableProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"ActivityTableList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBActivityTableProperty> ActivityTableList => _ActivityTableList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
