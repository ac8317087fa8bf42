#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBErrorCodeProperty")]
        public class PBErrorCodeProperty : global::ProtoBuf.IExtensible
        {

            private int _ID;
            private string _text = @"";

            /// <summary>
            /// IsRequired makes ID go out on every write, even when it is 0. With tag 1 and varint
            /// encoding, an ID of 5 is written as the two bytes 08 05.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string text
            {
                get { return _text; }
                set { _text = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBErrorCode")]
        public class PBErrorCode : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list is readonly and created up front, so it is never null; an empty list writes
            /// no bytes at all.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBErrorCodeProperty> _ErrorCodeList = new global::System.Collections.Generic.List<PBErrorCodeProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"ErrorCodeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBErrorCodeProperty> ErrorCodeList => _ErrorCodeList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
