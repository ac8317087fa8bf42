/*
 * Declares a protobuf-net message pair: PBchannel holds the repeated field channelList, and each
 * PBchannelProperty carries only a required int ID.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBchannelProperty")]
        public class PBchannelProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Because IsRequired is set, every entry writes its ID even when it is 0. Each record
            /// therefore costs at least two bytes inside its own length-delimited wrapper.
            /// </summary>
            private int _ID;

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Unknown fields from incoming data are kept here and written back on serialize.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBchannel")]
        public class PBchannel : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// List order matches wire order, and nothing prevents the same ID from appearing
            /// twice.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBchannelProperty> _channelList = new global::System.Collections.Generic.List<PBchannelProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"channelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBchannelProperty> channelList => _channelList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
