/*
 * Defines the protobuf-net contracts for PBTravel: the outer message holds TravelList, and each
 * PBTravelProperty record carries a required ID, optional int CD, icon and LV, and optional Name
 * and reward strings. All encoding comes from the attributes. protobuf-net creates the outer
 * object, decodes each nested record and appends it to TravelList.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTravelProperty")]
        public class PBTravelProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID is the only required member and is written even when 0.
            /// </summary>
            private int _ID;
            private int _CD = default(int);
            private int _icon = default(int);
            private int _LV = default(int);
            private string _Name = @"";
            private string _reward = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// With TwosComplement, CD = 300 encodes as key 10 followed by varint AC 02. A CD of 0
            /// is omitted because it equals DefaultValue.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int CD
            {
                get { return _CD; }
                set { _CD = value; }
            }
            /// <summary>
            /// icon is an int here, encoded as a varint under tag 3. Turning it into a string would
            /// change the tag's wire type, and existing data would no longer read into it.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int icon
            {
                get { return _icon; }
                set { _icon = value; }
            }
            /// <summary>
            /// LV is stored as given; nothing bounds it, so negative levels decode as stored and
            /// cost ten bytes each.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"LV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int LV
            {
                get { return _LV; }
                set { _LV = value; }
            }
            /// <summary>
            /// Name keeps "" when absent because the initializer matches DefaultValue. The Name
            /// argument in ProtoMember is only the schema name; the wire uses tag 5.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string reward
            {
                get { return _reward; }
                set { _reward = value; }
            }
            /// <summary>
            /// Stores unknown tags from the data so they round-trip; created only when requested.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTravel")]
        public class PBTravel : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Never null and get-only. Reading into an instance that already holds records appends
            /// rather than replaces.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBTravelProperty> _TravelList = new global::System.Collections.Generic.List<PBTravelProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"TravelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBTravelProperty> TravelList => _TravelList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
