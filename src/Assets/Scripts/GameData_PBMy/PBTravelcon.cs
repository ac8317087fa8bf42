/*
 * Maps PBTravelcon for protobuf-net as an outer message whose TravelconList repeats
 * PBTravelconProperty records. Each record has a required ID, optional ints condition, condval and
 * icon, and optional strings addtype, boxdes, describe and item. protobuf-net decodes each nested
 * record from the attributes and appends it to the list, so list order follows the data. Optional
 * members equal to their defaults are skipped on write and keep their initializers on read.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTravelconProperty")]
        public class PBTravelconProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Required, so tag 1 is always written; ID 0 appears on the wire as 08 00.
            /// </summary>
            private int _ID;
            private string _addtype = @"";
            private string _boxdes = @"";
            private int _condition = default(int);
            private int _condval = default(int);
            private string _describe = @"";
            private int _icon = default(int);
            private string _item = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// addtype and the other string members start as "". protobuf-net does not write a null
            /// member, so a null assigned here reads back as "".
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"addtype", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string addtype
            {
                get { return _addtype; }
                set { _addtype = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"boxdes", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string boxdes
            {
                get { return _boxdes; }
                set { _boxdes = value; }
            }
            /// <summary>
            /// condition and condval are separate ints to protobuf-net. Nothing here checks one
            /// against the other, and each is omitted when 0.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int condition
            {
                get { return _condition; }
                set { _condition = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"condval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int condval
            {
                get { return _condval; }
                set { _condval = value; }
            }
            /// <summary>
            /// A describe of "ab" is written as key 32, length 02, then bytes 61 62. Tag 6 with the
            /// length-delimited wire type gives the key 32.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string describe
            {
                get { return _describe; }
                set { _describe = value; }
            }
            /// <summary>
            /// icon uses tag 7 as a varint, so its key byte is 38; a 0 icon writes nothing.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int icon
            {
                get { return _icon; }
                set { _icon = value; }
            }
            /// <summary>
            /// item under tag 8 is length-delimited, key 42, and is skipped when "".
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string item
            {
                get { return _item; }
                set { _item = value; }
            }
            /// <summary>
            /// Holds members with undeclared tags; protobuf-net creates it only when
            /// createIfMissing is true, and it is written back on serialize.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTravelcon")]
        public class PBTravelcon : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and built at construction, so TravelconList is never null. protobuf-net
            /// appends each record and keeps duplicate IDs.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBTravelconProperty> _TravelconList = new global::System.Collections.Generic.List<PBTravelconProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"TravelconList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBTravelconProperty> TravelconList => _TravelconList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
