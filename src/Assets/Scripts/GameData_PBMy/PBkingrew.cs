/*
 * Defines the protobuf-net message pair for the kingrew table: PBkingrew holds a list of
 * PBkingrewProperty rows, each with a required integer ID and three optional string columns. On
 * deserialize, protobuf-net fills the container's list one row at a time. Both classes keep any
 * field whose tag they do not declare in their own extension object, so that field is written back
 * out when the object is serialized again.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBkingrewProperty")]
        public class PBkingrewProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Backs the required tag-1 field. IsRequired makes protobuf-net always write it, so a
            /// row whose ID is 0 still carries its key on the wire.
            /// </summary>
            private int _ID;
            /// <summary>
            /// Starts as an empty string rather than null, so reading an unset column returns "".
            /// While it stays "", the DefaultValue("") attribute below lets the serializer leave it
            /// out of the output.
            /// </summary>
            private string _cost = @"";
            private string _ireward = @"";
            private string _reward = @"";

            /// <summary>
            /// TwosComplement encodes the int as a plain varint, so a negative ID takes ten bytes
            /// on the wire.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string cost
            {
                get { return _cost; }
                set { _cost = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ireward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string ireward
            {
                get { return _ireward; }
                set { _ireward = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string reward
            {
                get { return _reward; }
                set { _reward = value; }
            }
            /// <summary>
            /// Holds fields with tags this class does not declare, created on demand through
            /// GetExtensionObject, so unknown data survives a read followed by a write.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBkingrew")]
        public class PBkingrew : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and exposed without a setter, so protobuf-net adds deserialized rows into
            /// this existing list instead of replacing it.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBkingrewProperty> _kingrewList = new global::System.Collections.Generic.List<PBkingrewProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"kingrewList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBkingrewProperty> kingrewList => _kingrewList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
