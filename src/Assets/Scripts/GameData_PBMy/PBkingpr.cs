/*
 * Declares a protobuf-net message pair: PBkingpr holds the repeated field kingprList, and each
 * PBkingprProperty has a required int ID, an optional string Description and an optional int
 * Privileged.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBkingprProperty")]
        public class PBkingprProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// The initializers for Description and Privileged match their DefaultValue attributes.
            /// Changing one without the other would make a value equal to the attribute vanish on
            /// write and read back as the initializer.
            /// </summary>
            private int _ID;
            private string _Description = @"";
            private int _Privileged = default(int);

            /// <summary>
            /// ID = 1 encodes as 0x08 0x01 inside its record.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Description is field 2, and the empty string is skipped.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }
            /// <summary>
            /// Privileged is field 3 with tag 0x18, written as a varint; any non-zero value,
            /// including a negative one, is written.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Privileged", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Privileged
            {
                get { return _Privileged; }
                set { _Privileged = value; }
            }
            /// <summary>
            /// Lazily created extension store.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBkingpr")]
        public class PBkingpr : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Serializing writes each entry as 0x0A, then a length, then the record's bytes.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBkingprProperty> _kingprList = new global::System.Collections.Generic.List<PBkingprProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"kingprList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBkingprProperty> kingprList => _kingprList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
