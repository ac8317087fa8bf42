/*
 * Declares a protobuf-net message pair: PBWeekReward holds the repeated field WeekRewardList of
 * PBWeekRewardProperty records, each an int id and a string item.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWeekRewardProperty")]
        public class PBWeekRewardProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// _id has no initializer or DefaultValue because id is required and written on every
            /// serialize, so id = 0 still costs the two bytes 0x08 0x00.
            /// </summary>
            private int _id;
            private string _item = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// Field 2 is a length-prefixed UTF-8 string; the empty string matches DefaultValue and
            /// is skipped on write.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string item
            {
                get { return _item; }
                set { _item = value; }
            }
            /// <summary>
            /// Extension store for unrecognised fields, created only on request.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWeekReward")]
        public class PBWeekReward : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Nothing checks id for uniqueness, so entries sharing an id both stay in the list in
            /// the order they were read.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBWeekRewardProperty> _WeekRewardList = new global::System.Collections.Generic.List<PBWeekRewardProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"WeekRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBWeekRewardProperty> WeekRewardList => _WeekRewardList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
