/*
 * Defines the protobuf-net message pair for the towerRank table: PBtowerRank wraps a list of
 * PBtowerRankProperty rows, and each row holds only a required integer id. Each class keeps fields
 * with undeclared tags in its own extension object, so that data is written out again when the
 * object is reserialized.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBtowerRankProperty")]
        public class PBtowerRankProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// The only declared column. Because it is required, it is always written, even when it
            /// is 0.
            /// </summary>
            private int _id;

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBtowerRank")]
        public class PBtowerRank : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Has no setter, so deserialization adds rows into this existing list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBtowerRankProperty> _towerRankList = new global::System.Collections.Generic.List<PBtowerRankProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"towerRankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBtowerRankProperty> towerRankList => _towerRankList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
