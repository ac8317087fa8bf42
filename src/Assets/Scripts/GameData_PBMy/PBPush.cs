/*
 * Declares protobuf-net message PBPushProperty, which holds only a required int ID at tag 1.
 * PBPush lists any number of them as repeated tag 1 in PushList. Decoding appends one
 * PBPushProperty per sub-message in stream order, and unknown fields are kept in each object's
 * extension store.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPushProperty")]
        public class PBPushProperty : global::ProtoBuf.IExtensible
        {

            private int _ID;

            /// <summary>
            /// Because ID is required, it is written even when 0, so no entry's body is ever empty.
            /// For example, ID 3 encodes as 0x0A 0x02 0x08 0x03 inside PushList.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPush")]
        public class PBPush : global::ProtoBuf.IExtensible
        {
            private readonly global::System.Collections.Generic.List<PBPushProperty> _PushList = new global::System.Collections.Generic.List<PBPushProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"PushList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBPushProperty> PushList => _PushList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
