/*
 * Declares protobuf-net message PBOnlineGiftProperty, a required int id plus optional item and
 * reward strings and an optional int spacetime. PBOnlineGift wraps any number of them as repeated
 * tag 1 in OnlineGiftList. Reading appends one PBOnlineGiftProperty per sub-message in stream
 * order. Each object keeps unknown tags in its extension store and writes them back out.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBOnlineGiftProperty")]
        public class PBOnlineGiftProperty : global::ProtoBuf.IExtensible
        {

            private int _id;
            private string _item = @"";
            private string _reward = @"";
            private int _spacetime = default(int);

            /// <summary>
            /// Because id is required, its key 0x08 and its value are written every time, even for
            /// 0.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// item and reward are plain strings on the wire. Any structure inside them is not
            /// parsed here and is left to callers.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string item
            {
                get { return _item; }
                set { _item = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string reward
            {
                get { return _reward; }
                set { _reward = value; }
            }
            /// <summary>
            /// spacetime is a plain varint: 60 is written as key 0x20 then 0x3C, 0 is not written,
            /// and a negative value takes ten bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"spacetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int spacetime
            {
                get { return _spacetime; }
                set { _spacetime = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBOnlineGift")]
        public class PBOnlineGift : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list has no setter and is filled in place during deserialization, so merging
            /// into an existing PBOnlineGift appends entries.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBOnlineGiftProperty> _OnlineGiftList = new global::System.Collections.Generic.List<PBOnlineGiftProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"OnlineGiftList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBOnlineGiftProperty> OnlineGiftList => _OnlineGiftList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
