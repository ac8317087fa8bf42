/*
 * Declares a protobuf-net message pair: PBchatSpecial1 holds the repeated field chatSpecial1List,
 * and each PBchatSpecial1Property wraps one optional string, strictly.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBchatSpecial1Property")]
        public class PBchatSpecial1Property : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Initialized to empty to match DefaultValue, so a record whose strictly was skipped
            /// reads back as empty.
            /// </summary>
            private string _strictly = @"";

            /// <summary>
            /// Field 1 has tag 0x0A. An entry with strictly empty serializes to a zero-length
            /// message, yet it still appears in the list as one element.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"strictly", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string strictly
            {
                get { return _strictly; }
                set { _strictly = value; }
            }
            /// <summary>
            /// Store for fields this contract does not declare, created on demand.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBchatSpecial1")]
        public class PBchatSpecial1 : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// An empty list writes no bytes, and deserializing such data leaves the list empty
            /// rather than null.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBchatSpecial1Property> _chatSpecial1List = new global::System.Collections.Generic.List<PBchatSpecial1Property>();
            [global::ProtoBuf.ProtoMember(1, Name=@"chatSpecial1List", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBchatSpecial1Property> chatSpecial1List => _chatSpecial1List;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
