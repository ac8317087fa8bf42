/*
 * Declares a protobuf-net message pair: PBVipGift holds the repeated field VipGiftList, and each
 * entry is a PBVipGiftProperty record of three ints and a string. Deserializing appends entries to
 * the existing list in wire order. Both classes keep unrecognised fields in an extension object,
 * so those fields survive a read and rewrite.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBVipGiftProperty")]
        public class PBVipGiftProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Each initializer equals the DefaultValue on its property. A value equal to that
            /// default is not written, and an absent field reads back as the initializer, so the
            /// two must change together.
            /// </summary>
            private int _Describe = default(int);
            private string _Item = @"";
            private int _Lv = default(int);
            private int _vipexp = default(int);

            /// <summary>
            /// Field 1 is a varint: Describe = 0 writes nothing, while Describe = 5 writes the two
            /// bytes 0x08 0x05. A negative value takes ten bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Describe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Describe
            {
                get { return _Describe; }
                set { _Describe = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Item
            {
                get { return _Item; }
                set { _Item = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Lv
            {
                get { return _Lv; }
                set { _Lv = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vipexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int vipexp
            {
                get { return _vipexp; }
                set { _vipexp = value; }
            }
            /// <summary>
            /// Holds unknown fields read from the wire; the ref helper creates it on first request,
            /// and only when createIfMissing is true.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBVipGift")]
        public class PBVipGift : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list is readonly and getter-only, so it is never null and protobuf-net fills
            /// this same instance. An empty list writes no bytes.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBVipGiftProperty> _VipGiftList = new global::System.Collections.Generic.List<PBVipGiftProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"VipGiftList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBVipGiftProperty> VipGiftList => _VipGiftList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
