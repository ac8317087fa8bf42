/*
 * Declares the protobuf-net contracts for PBVip, an outer message whose VipList repeats
 * PBVipProperty records. Each record has a required Id, an optional Content string, optional ints
 * Lv and type, and an optional float Num. protobuf-net decodes each nested record from the
 * attributes and appends it, and it skips optional members equal to their defaults on write.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBVipProperty")]
        public class PBVipProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Id is required, so it is always written, as key 08 followed by its varint.
            /// </summary>
            private int _Id;
            private string _Content = @"";
            private int _Lv = default(int);
            private float _Num = default(float);
            private int _type = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Id
            {
                get { return _Id; }
                set { _Id = value; }
            }
            /// <summary>
            /// Content falls back to "" when the tag is absent, because the initializer matches
            /// DefaultValue.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Content
            {
                get { return _Content; }
                set { _Content = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Lv
            {
                get { return _Lv; }
                set { _Lv = value; }
            }
            /// <summary>
            /// FixedSize writes Num as four little-endian bytes under the 32-bit wire type. Num =
            /// 1.5f encodes as key 25 then 00 00 C0 3F, and 0 is omitted.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(float))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float Num
            {
                get { return _Num; }
                set { _Num = value; }
            }
            /// <summary>
            /// type is a varint under tag 5. Nothing restricts its range, and a negative value
            /// takes ten bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            /// <summary>
            /// Holds members with tags not declared above, created only when createIfMissing is
            /// true, so they survive a round trip.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBVip")]
        public class PBVip : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and created up front, so VipList is never null. protobuf-net appends
            /// records in wire order and keeps duplicates by Id.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBVipProperty> _VipList = new global::System.Collections.Generic.List<PBVipProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"VipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBVipProperty> VipList => _VipList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
