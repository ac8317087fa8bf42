/*
 * Declares a protobuf-net message pair: PBWorldReward holds the repeated field WorldRewardList of
 * PBWorldRewardProperty records, each with a required int ID, two optional ints BossDown and
 * BossUp, and an optional string Creward.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWorldRewardProperty")]
        public class PBWorldRewardProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// No code here relates BossDown to BossUp, so any pair of int values, in either order,
            /// round-trips unchanged.
            /// </summary>
            private int _ID;
            private int _BossDown = default(int);
            private int _BossUp = default(int);
            private string _Creward = @"";

            /// <summary>
            /// ID is required, so ID = 0 is still written as 0x08 0x00 and never dropped.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// BossDown is field 2 with tag 0x10. BossDown = 0 matches DefaultValue and is omitted,
            /// and on read an absent field leaves the initializer's 0.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"BossDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int BossDown
            {
                get { return _BossDown; }
                set { _BossDown = value; }
            }
            /// <summary>
            /// BossUp = 300 writes the tag 0x18 followed by the varint 0xAC 0x02.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"BossUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int BossUp
            {
                get { return _BossUp; }
                set { _BossUp = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Creward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Creward
            {
                get { return _Creward; }
                set { _Creward = value; }
            }
            /// <summary>
            /// Keeps unknown fields, so a reader that declares fewer fields does not lose them on
            /// rewrite.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWorldReward")]
        public class PBWorldReward : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Each entry is written as a separate length-delimited field 1 with tag 0x0A, so the
            /// list keeps its order on the wire.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBWorldRewardProperty> _WorldRewardList = new global::System.Collections.Generic.List<PBWorldRewardProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"WorldRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBWorldRewardProperty> WorldRewardList => _WorldRewardList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
