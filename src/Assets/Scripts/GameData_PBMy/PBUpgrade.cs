/*
 * Defines the protobuf-net contract for PBUpgrade, whose PBUpgradeList repeats PBUpgradeProperty
 * records. Each record has a required ID, optional ints Gameplayer, Generals, Legionlv, TraLv and
 * Tranum, and optional strings TraName and TraOpDisPatch. protobuf-net drives both directions from
 * the attributes. On read it creates the outer message, decodes each nested record and appends it.
 * On write it emits the records in list order, leaving out optional members that equal their
 * defaults.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUpgradeProperty")]
        public class PBUpgradeProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID is required, so it is written for every record, including ID 0.
            /// </summary>
            private int _ID;
            private int _Gameplayer = default(int);
            private int _Generals = default(int);
            private int _Legionlv = default(int);
            private int _TraLv = default(int);
            private string _TraName = @"";
            private int _Tranum = default(int);
            private string _TraOpDisPatch = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Gameplayer at tag 2 as a varint has key 10; a value of 5 writes 10 05, and 0 writes
            /// nothing.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Gameplayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Gameplayer
            {
                get { return _Gameplayer; }
                set { _Gameplayer = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Generals", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Generals
            {
                get { return _Generals; }
                set { _Generals = value; }
            }
            /// <summary>
            /// Legionlv uses tag 4, key 20. Its DefaultValue and initializer are both 0, so an
            /// absent value and a written 0 read the same.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Legionlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Legionlv
            {
                get { return _Legionlv; }
                set { _Legionlv = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"TraLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int TraLv
            {
                get { return _TraLv; }
                set { _TraLv = value; }
            }
            /// <summary>
            /// TraName is length-prefixed UTF-8 under tag 6 and is omitted when "". The initializer
            /// supplies "" when the tag is missing.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"TraName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string TraName
            {
                get { return _TraName; }
                set { _TraName = value; }
            }
            /// <summary>
            /// Tranum is a plain varint. 300 takes two bytes (AC 02), while -1 is sign-extended and
            /// takes ten.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Tranum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Tranum
            {
                get { return _Tranum; }
                set { _Tranum = value; }
            }
            /// <summary>
            /// TraOpDisPatch uses tag 8, length-delimited, key 42. Renaming the property leaves
            /// stored data readable because only the number is on the wire.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"TraOpDisPatch", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string TraOpDisPatch
            {
                get { return _TraOpDisPatch; }
                set { _TraOpDisPatch = value; }
            }
            /// <summary>
            /// Keeps undeclared tags read from the data and writes them back; protobuf-net creates
            /// it lazily.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUpgrade")]
        public class PBUpgrade : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Never null and get-only. Deserializing into a filled instance adds records rather
            /// than replacing them, and duplicate IDs all stay.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBUpgradeProperty> _PBUpgradeList = new global::System.Collections.Generic.List<PBUpgradeProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"PBUpgradeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBUpgradeProperty> PBUpgradeList => _PBUpgradeList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
