/*
 * Maps the PBStrongReward message for protobuf-net: an outer object holding StrongRewardList,
 * whose PBStrongRewardProperty records each carry a required id, an item string and optional ints
 * max, min and type. Reading fills the list one record at a time, and writing emits the list's
 * records in order.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBStrongRewardProperty")]
        public class PBStrongRewardProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Backs the required id, which is written on every record, even at 0, as key 08
            /// followed by its varint.
            /// </summary>
            private int _id;
            private string _item = @"";
            private int _max = default(int);
            private int _min = default(int);
            private int _type = default(int);

            /// <summary>
            /// Tags 1 to 5 identify members on the wire, so moving properties around in source
            /// changes nothing, but changing a number breaks existing data.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// An item left at "" equals DefaultValue and is not written; on read its absence
            /// leaves the "" initializer.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string item
            {
                get { return _item; }
                set { _item = value; }
            }
            /// <summary>
            /// Nothing here relates max to min. A record with min above max decodes as stored, and
            /// an absent max or min reads as 0.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int max
            {
                get { return _max; }
                set { _max = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int min
            {
                get { return _min; }
                set { _min = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            /// <summary>
            /// Stores members with tags not declared above, created on demand, so they survive a
            /// read followed by a write.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBStrongReward")]
        public class PBStrongReward : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Never null and get-only. protobuf-net appends to it while reading, so merging data
            /// into a filled instance keeps the old records and adds the new ones.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBStrongRewardProperty> _StrongRewardList = new global::System.Collections.Generic.List<PBStrongRewardProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"StrongRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBStrongRewardProperty> StrongRewardList => _StrongRewardList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
