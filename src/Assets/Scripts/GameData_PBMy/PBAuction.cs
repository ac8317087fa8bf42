/*
 * Defines a protobuf-net contract in which each PBAuctionProperty row has a required ID, an int
 * Range and a string Reward. A PBAuction container holds these rows, in stream order, in the
 * repeated AuctionList.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAuctionProperty")]
        public class PBAuctionProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID has no DefaultValue and is marked IsRequired, so it is always written. Range and
            /// Reward are dropped from the output while they equal 0 and "".
            /// </summary>
            private int _ID;
            private int _Range = default(int);
            private string _Reward = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Range is a varint: a value of 150 is written after key 0x10 as 0x96 0x01, and a
            /// negative value takes ten bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Range", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Range
            {
                get { return _Range; }
                set { _Range = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Reward
            {
                get { return _Reward; }
                set { _Reward = value; }
            }
            /// <summary>
            /// Holds any fields the stream carried with numbers outside 1 to 3, so they are written
            /// back out.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAuction")]
        public class PBAuction : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Getter-only readonly list. The serializer fills it by adding rows and never swaps it
            /// for a new list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBAuctionProperty> _AuctionList = new global::System.Collections.Generic.List<PBAuctionProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"AuctionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBAuctionProperty> AuctionList => _AuctionList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
