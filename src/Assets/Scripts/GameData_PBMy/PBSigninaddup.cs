/*
 * Maps a protobuf-net message whose rows each have a required Id, an optional integer Addupid and
 * an optional string Item. PBSigninaddup gathers those rows in SigninaddupList in the order they
 * appear on the wire. Defaults of 0 and "" are omitted on write and restored on read, and
 * undeclared fields are kept in each object's extension store.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSigninaddupProperty")]
        public class PBSigninaddupProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Required field 1, so it is always written, even as 0x08 0x00 when Id is 0.
            /// </summary>
            private int _Id;
            private int _Addupid = default(int);
            private string _Item = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Id
            {
                get { return _Id; }
                set { _Id = value; }
            }
            /// <summary>
            /// Addupid uses tag 0x10. A value of 0 writes nothing, and any nonzero value writes the
            /// tag plus its varint.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Addupid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Addupid
            {
                get { return _Addupid; }
                set { _Addupid = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Item
            {
                get { return _Item; }
                set { _Item = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSigninaddup")]
        public class PBSigninaddup : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list cannot be swapped out. Deserialization fills it with Add, so it is never
            /// null, even for an empty payload.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBSigninaddupProperty> _SigninaddupList = new global::System.Collections.Generic.List<PBSigninaddupProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"SigninaddupList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBSigninaddupProperty> SigninaddupList => _SigninaddupList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
