/*
 * Declares the protobuf-net contract for PBTherion, a message carrying a repeated TherionList of
 * PBTherionProperty records, each just a required int id and an optional reward string.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTherionProperty")]
        public class PBTherionProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Required tag 1 is written even at 0, so every encoded record includes key 08 and the
            /// id's varint.
            /// </summary>
            private int _id;
            /// <summary>
            /// Left at "", reward is skipped on write. A record with only a small id is then two
            /// bytes, e.g. id 7 as 08 07.
            /// </summary>
            private string _reward = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string reward
            {
                get { return _reward; }
                set { _reward = value; }
            }
            /// <summary>
            /// Keeps members with undeclared tags and is created when protobuf-net asks with
            /// createIfMissing true.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTherion")]
        public class PBTherion : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and filled by appending, so TherionList is never null and keeps records in
            /// wire order, duplicates included.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBTherionProperty> _TherionList = new global::System.Collections.Generic.List<PBTherionProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"TherionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBTherionProperty> TherionList => _TherionList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
