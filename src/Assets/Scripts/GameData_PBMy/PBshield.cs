/*
 * Defines the protobuf-net message pair for the shield table: PBshield wraps a list of
 * PBshieldProperty rows, and each row carries one optional name string. On deserialize, the
 * container's list is filled row by row. Each class keeps fields with undeclared tags in its own
 * extension object, so they are written out again when it is reserialized.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBshieldProperty")]
        public class PBshieldProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Defaults to "" rather than null. Because of DefaultValue(""), a row with an empty
            /// name is serialized with no fields at all.
            /// </summary>
            private string _name = @"";

            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBshield")]
        public class PBshield : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Has no setter, so deserialization adds rows into this same list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBshieldProperty> _shieldList = new global::System.Collections.Generic.List<PBshieldProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"shieldList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBshieldProperty> shieldList => _shieldList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
