/*
 * Declares a protobuf-net message pair: PBkingran holds the repeated field kingranList, and each
 * PBkingranProperty pairs a required int ID with two optional strings, Office and Privilege.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBkingranProperty")]
        public class PBkingranProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Office and Privilege start empty to match their DefaultValue, so an absent field and
            /// an empty string read back the same.
            /// </summary>
            private int _ID;
            private string _Office = @"";
            private string _Privilege = @"";

            /// <summary>
            /// ID is always written, so a record with ID = 0 and both strings empty is the two
            /// bytes 0x08 0x00, and its list entry is 0x0A 0x02 0x08 0x00.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Office", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Office
            {
                get { return _Office; }
                set { _Office = value; }
            }
            /// <summary>
            /// Privilege is field 3 with tag 0x1A, written as a length prefix and UTF-8 bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Privilege", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Privilege
            {
                get { return _Privilege; }
                set { _Privilege = value; }
            }
            /// <summary>
            /// Holds any fields beyond the three declared, created on first request.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBkingran")]
        public class PBkingran : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Records are kept in wire order with no uniqueness check on ID.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBkingranProperty> _kingranList = new global::System.Collections.Generic.List<PBkingranProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"kingranList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBkingranProperty> kingranList => _kingranList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
