/*
 * Holds three separate protobuf-net tables, each a wrapper with a repeated tag-1 list of row
 * messages: PBLead of PBLeadProperty, PBTeam of PBTeamProperty and PBTeamFB of PBTeamFBProperty.
 * The wrappers don't refer to one another, so each is decoded from its own stream and filled
 * independently. Each row type has one required int at tag 1 (ID, RobotID or TeamID), and the rest
 * are optional and default to 0 or "". Each object keeps its own extension buffer, so tags it
 * doesn't declare are carried through a decode and re-encode.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBLeadProperty")]
        public class PBLeadProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID is required, so tag 1 is always emitted, including for an ID of 0; the other five
            /// fields are optional.
            /// </summary>
            private int _ID;
            /// <summary>
            /// The DefaultValue(0) rule leaves an LV of 0 off the wire, and it reads back as 0, the
            /// same as a row that never set it.
            /// </summary>
            private int _LV = default(int);
            /// <summary>
            /// Name, Icon and describe start as "", so decoded rows never hold null for an absent
            /// string; a null assigned through a setter is skipped when writing.
            /// </summary>
            private string _Name = @"";
            private int _key = default(int);
            private string _Icon = @"";
            private string _describe = @"";

            /// <summary>
            /// TwosComplement is a plain varint: an ID of 100 takes one byte and 1000 takes two,
            /// while a negative ID would take ten.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"LV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int LV
            {
                get { return _LV; }
                set { _LV = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            /// <summary>
            /// key is an int at tag 4, encoded as a varint like ID and skipped on write when it is
            /// 0.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int key
            {
                get { return _key; }
                set { _key = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string describe
            {
                get { return _describe; }
                set { _describe = value; }
            }
            /// <summary>
            /// This store for unknown tags on the row is created lazily; it stays null until
            /// protobuf-net asks for it with createIfMissing true.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBLead")]
        public class PBLead : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Because the property has no setter, protobuf-net fills this list in place; decoding
            /// into a non-empty PBLead appends rows after the existing ones.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBLeadProperty> _LeadList = new global::System.Collections.Generic.List<PBLeadProperty>();
            /// <summary>
            /// Rows keep their encoded order, and nothing here checks that IDs are unique, so rows
            /// with duplicate IDs are all kept; any lookup by ID is done by the code that reads
            /// LeadList.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name=@"LeadList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBLeadProperty> LeadList => _LeadList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamProperty")]
        public class PBTeamProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// RobotID is the required key for team rows and is written even when 0.
            /// </summary>
            private int _RobotID;
            private string _RobotName = @"";
            private int _RobotLV = default(int);
            /// <summary>
            /// HeroID, Herostar and HeroLV are independent optional ints. A star or level of 0 is
            /// omitted on write, so it reads back the same whether it was set to 0 or never set.
            /// </summary>
            private int _HeroID = default(int);
            private int _Herostar = default(int);
            private int _HeroLV = default(int);
            /// <summary>
            /// alias is an optional string at tag 7; like RobotName it defaults to "", and an empty
            /// alias is not written.
            /// </summary>
            private string _alias = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RobotID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int RobotID
            {
                get { return _RobotID; }
                set { _RobotID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"RobotName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string RobotName
            {
                get { return _RobotName; }
                set { _RobotName = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"RobotLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int RobotLV
            {
                get { return _RobotLV; }
                set { _RobotLV = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"HeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int HeroID
            {
                get { return _HeroID; }
                set { _HeroID = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Herostar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Herostar
            {
                get { return _Herostar; }
                set { _Herostar = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"HeroLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int HeroLV
            {
                get { return _HeroLV; }
                set { _HeroLV = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"alias", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string alias
            {
                get { return _alias; }
                set { _alias = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeam")]
        public class PBTeam : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// This is the same in-place, append-on-decode list as LeadList, and rows are not
            /// deduplicated by RobotID.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBTeamProperty> _TeamList = new global::System.Collections.Generic.List<PBTeamProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"TeamList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBTeamProperty> TeamList => _TeamList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamFBProperty")]
        public class PBTeamFBProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// TeamID is the only required member among the eighteen fields; the other five ints
            /// and all twelve strings are optional.
            /// </summary>
            private int _TeamID;
            private string _TeamName = @"";
            private int _TeamLV = default(int);
            private int _Teamnum = default(int);
            /// <summary>
            /// Unlike the int key in PBLeadProperty, TeamKey is a string, so it travels as a
            /// length-prefixed field and is omitted when empty.
            /// </summary>
            private string _TeamKey = @"";
            private int _TeamBo = default(int);
            /// <summary>
            /// TeamNPC and Tower are plain strings, and any list or format inside them is left to
            /// the code that reads them.
            /// </summary>
            private string _TeamNPC = @"";
            private string _Tower = @"";
            private string _Teamdescribe = @"";
            private string _Teamsound = @"";
            /// <summary>
            /// DropNumber is an int, while Teamrew, Teamweight and Teamweight2 are separate
            /// strings; nothing in this class checks that their contents agree with each other.
            /// </summary>
            private int _DropNumber = default(int);
            private string _Teamrew = @"";
            private string _Teamweight = @"";
            private string _TeamIcon = @"";
            /// <summary>
            /// Background is an int at tag 15, the last tag whose field key fits in one byte
            /// (15×8+0 = 120).
            /// </summary>
            private int _Background = default(int);
            private string _openlimit = @"";
            private string _Teamweight2 = @"";
            private string _cost = @"";

            /// <summary>
            /// TeamID uses the same varint encoding as the other ints, so values under 128 take one
            /// byte.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TeamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int TeamID
            {
                get { return _TeamID; }
                set { _TeamID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"TeamName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string TeamName
            {
                get { return _TeamName; }
                set { _TeamName = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"TeamLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int TeamLV
            {
                get { return _TeamLV; }
                set { _TeamLV = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Teamnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Teamnum
            {
                get { return _Teamnum; }
                set { _Teamnum = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"TeamKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string TeamKey
            {
                get { return _TeamKey; }
                set { _TeamKey = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"TeamBo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int TeamBo
            {
                get { return _TeamBo; }
                set { _TeamBo = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"TeamNPC", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string TeamNPC
            {
                get { return _TeamNPC; }
                set { _TeamNPC = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Tower", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Tower
            {
                get { return _Tower; }
                set { _Tower = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Teamdescribe", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Teamdescribe
            {
                get { return _Teamdescribe; }
                set { _Teamdescribe = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Teamsound", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Teamsound
            {
                get { return _Teamsound; }
                set { _Teamsound = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"DropNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int DropNumber
            {
                get { return _DropNumber; }
                set { _DropNumber = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Teamrew", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Teamrew
            {
                get { return _Teamrew; }
                set { _Teamrew = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"Teamweight", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Teamweight
            {
                get { return _Teamweight; }
                set { _Teamweight = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"TeamIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string TeamIcon
            {
                get { return _TeamIcon; }
                set { _TeamIcon = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Background", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Background
            {
                get { return _Background; }
                set { _Background = value; }
            }
            /// <summary>
            /// From tag 16 the field key no longer fits in one byte: for this string it is 16×8+2 =
            /// 130, which needs two varint bytes, one more than the tags up to 15.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"openlimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string openlimit
            {
                get { return _openlimit; }
                set { _openlimit = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"Teamweight2", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Teamweight2
            {
                get { return _Teamweight2; }
                set { _Teamweight2 = value; }
            }
            /// <summary>
            /// cost is tag 18, the highest here, so a new field needs an unused number such as 19
            /// for existing data to keep decoding into the right properties.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string cost
            {
                get { return _cost; }
                set { _cost = value; }
            }
            /// <summary>
            /// As on the other rows, unknown tags on a TeamFB row are buffered here and written
            /// back on re-encode.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamFB")]
        public class PBTeamFB : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The property has no setter, so decoding appends to this list; decode into a fresh
            /// PBTeamFB to keep old and new rows from mixing.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBTeamFBProperty> _TeamFBList = new global::System.Collections.Generic.List<PBTeamFBProperty>();
            /// <summary>
            /// Each TeamFB row is one length-delimited tag-1 element; an empty list writes nothing
            /// and reads back as empty, not null.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name=@"TeamFBList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBTeamFBProperty> TeamFBList => _TeamFBList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
