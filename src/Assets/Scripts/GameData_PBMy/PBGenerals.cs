/*
 * Describes a table of general records for protobuf-net to read and write. PBGenerals is the root
 * message, and its only field, tag 1, repeats PBGeneralsProperty entries. Each entry holds a
 * required int ID plus forty-five optional stats and texts on tags 2 to 46. Ints go out as
 * varints, the two floats as fixed four-byte values and strings as length-prefixed UTF-8. An
 * optional member equal to its declared default is left out of the stream and reads back as that
 * same default, because every backing field starts at it. Unknown tags are kept per object, so a
 * read-then-write round trip preserves them.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        /// <summary>
        /// On the wire only tag numbers and wire types identify members. Renaming this class or a
        /// property leaves existing data readable, but changing a tag number or a DataFormat does
        /// not.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGeneralsProperty")]
        public class PBGeneralsProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID has no initializer because it is required and always written; a new instance
            /// holds 0 until it is set or read.
            /// </summary>
            private int _ID;
            /// <summary>
            /// Each optional int starts at default(int), matching its DefaultValue(0) attribute. A
            /// member skipped on write because it was 0 therefore reads back as 0.
            /// </summary>
            private int _Armor = default(int);
            private int _Arms = default(int);
            private int _Attack = default(int);
            private int _Attribute = default(int);
            /// <summary>
            /// String fields start as the empty string rather than null. A record read from a
            /// stream that omits DeadSound still yields "" for it.
            /// </summary>
            private string _DeadSound = @"";
            private int _Defense = default(int);
            private string _Description = @"";
            private int _Distance = default(int);
            private string _Fate = @"";
            private string _Fateskills = @"";
            private string _GeneralsSoul = @"";
            private string _Grade = @"";
            private int _Helmet = default(int);
            private int _Hp = default(int);
            private int _Intelligence = default(int);
            private int _ModelID = default(int);
            private int _Mount = default(int);
            private string _Name = @"";
            private int _Price = default(int);
            /// <summary>
            /// Probability and Speed are the only float members; both default to 0f.
            /// </summary>
            private float _Probability = default(float);
            private int _quality = default(int);
            private int _Resources = default(int);
            private int _Risingstar = default(int);
            private int _Risingstarcap = default(int);
            private string _Skill = @"";
            private string _Sound = @"";
            private float _Speed = default(float);
            private int _Star = default(int);
            private int _TeamSkill = default(int);
            private int _Thetitle = default(int);
            private int _Type = default(int);
            private int _Upperlimit = default(int);
            private int _Weapon = default(int);
            private int _ZS1Attack = default(int);
            private string _ZS1Cost = @"";
            private int _ZS1Defense = default(int);
            private string _ZS1Grade = @"";
            private int _ZS1Hp = default(int);
            private int _ZS1Intelligence = default(int);
            private int _ZS1ModelID = default(int);
            private string _ZS1name = @"";
            private int _ZS1Resources = default(int);
            private int _ZS1Risingstarcap = default(int);
            private string _ZS1Skill = @"";
            private int _ZS1Upperlimit = default(int);

            /// <summary>
            /// Tag 1 with varint wire type gives the key byte (1&lt;&lt;3)|0 = 0x08. An ID of 1001
            /// is written as 08 E9 07: the low seven bits, 105, are sent with the continuation bit
            /// set, then 1001&gt;&gt;7 = 7.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Because its DefaultValue is 0, an Armor of 0 is not written at all. A record whose
            /// stats are all zero costs only its ID bytes plus any non-empty strings.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Armor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Armor
            {
                get { return _Armor; }
                set { _Armor = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Arms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Arms
            {
                get { return _Arms; }
                set { _Arms = value; }
            }
            /// <summary>
            /// TwosComplement writes a negative int as a ten-byte varint, so an Attack of -1 costs
            /// ten bytes plus its key. Nothing here limits these ints to non-negative values.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Attack
            {
                get { return _Attack; }
                set { _Attack = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Attribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Attribute
            {
                get { return _Attribute; }
                set { _Attribute = value; }
            }
            /// <summary>
            /// An empty DeadSound matches the declared default and is skipped on write. Any other
            /// text goes out under key 0x32, which is (6&lt;&lt;3)|2, followed by its UTF-8 byte
            /// length and the bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"DeadSound", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string DeadSound
            {
                get { return _DeadSound; }
                set { _DeadSound = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Defense
            {
                get { return _Defense; }
                set { _Defense = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Distance
            {
                get { return _Distance; }
                set { _Distance = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Fate", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Fate
            {
                get { return _Fate; }
                set { _Fate = value; }
            }
            /// <summary>
            /// Fateskills, like every string member here, is stored as raw text; this class neither
            /// splits nor checks its contents.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Fateskills", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Fateskills
            {
                get { return _Fateskills; }
                set { _Fateskills = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"GeneralsSoul", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string GeneralsSoul
            {
                get { return _GeneralsSoul; }
                set { _GeneralsSoul = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"Grade", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Grade
            {
                get { return _Grade; }
                set { _Grade = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Helmet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Helmet
            {
                get { return _Helmet; }
                set { _Helmet = value; }
            }
            /// <summary>
            /// Hp sits on tag 15, the highest tag whose key still fits in one byte: (15&lt;&lt;3)|0
            /// = 120.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Hp
            {
                get { return _Hp; }
                set { _Hp = value; }
            }
            /// <summary>
            /// From tag 16 onward the key takes two varint bytes. Intelligence's key is
            /// (16&lt;&lt;3)|0 = 128, written as 80 01, so every member from here on costs one
            /// extra byte per written value.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"Intelligence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Intelligence
            {
                get { return _Intelligence; }
                set { _Intelligence = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"ModelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ModelID
            {
                get { return _ModelID; }
                set { _ModelID = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"Mount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Mount
            {
                get { return _Mount; }
                set { _Mount = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Price
            {
                get { return _Price; }
                set { _Price = value; }
            }
            /// <summary>
            /// FixedSize sends this float as wire type 5 with exactly four bytes. Its key is
            /// (21&lt;&lt;3)|5 = 173, encoded as AD 01. A value of 0f equals the DefaultValue and
            /// is skipped.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(float))]
            [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"Probability", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float Probability
            {
                get { return _Probability; }
                set { _Probability = value; }
            }
            /// <summary>
            /// The lower-case name is used as it stands in both the property and the contract Name.
            /// Renaming it would change neither the tag nor the bytes on the wire.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int quality
            {
                get { return _quality; }
                set { _quality = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"Resources", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Resources
            {
                get { return _Resources; }
                set { _Resources = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"Risingstar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Risingstar
            {
                get { return _Risingstar; }
                set { _Risingstar = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"Risingstarcap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Risingstarcap
            {
                get { return _Risingstarcap; }
                set { _Risingstarcap = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"Skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Skill
            {
                get { return _Skill; }
                set { _Skill = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"Sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Sound
            {
                get { return _Sound; }
                set { _Sound = value; }
            }
            /// <summary>
            /// Speed uses the same four-byte fixed encoding as Probability and keeps only float
            /// precision. A value such as 1.1 reads back as the nearest float, not exactly 1.1.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(float))]
            [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"Speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float Speed
            {
                get { return _Speed; }
                set { _Speed = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"Star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Star
            {
                get { return _Star; }
                set { _Star = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"TeamSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int TeamSkill
            {
                get { return _TeamSkill; }
                set { _TeamSkill = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"Thetitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Thetitle
            {
                get { return _Thetitle; }
                set { _Thetitle = value; }
            }
            /// <summary>
            /// Type is a plain int on the wire, not an enum, so whatever number the data holds is
            /// accepted unchanged.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Type
            {
                get { return _Type; }
                set { _Type = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"Upperlimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Upperlimit
            {
                get { return _Upperlimit; }
                set { _Upperlimit = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"Weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Weapon
            {
                get { return _Weapon; }
                set { _Weapon = value; }
            }
            /// <summary>
            /// The ZS1-prefixed members on tags 35 to 46 are separate fields from the unprefixed
            /// ones with similar names. Setting one never changes the other.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"ZS1Attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ZS1Attack
            {
                get { return _ZS1Attack; }
                set { _ZS1Attack = value; }
            }
            /// <summary>
            /// ZS1Cost is held as a string, unlike Price; no parsing of its text happens in this
            /// class.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"ZS1Cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string ZS1Cost
            {
                get { return _ZS1Cost; }
                set { _ZS1Cost = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"ZS1Defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ZS1Defense
            {
                get { return _ZS1Defense; }
                set { _ZS1Defense = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"ZS1Grade", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string ZS1Grade
            {
                get { return _ZS1Grade; }
                set { _ZS1Grade = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"ZS1Hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ZS1Hp
            {
                get { return _ZS1Hp; }
                set { _ZS1Hp = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"ZS1Intelligence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ZS1Intelligence
            {
                get { return _ZS1Intelligence; }
                set { _ZS1Intelligence = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"ZS1ModelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ZS1ModelID
            {
                get { return _ZS1ModelID; }
                set { _ZS1ModelID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"ZS1name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string ZS1name
            {
                get { return _ZS1name; }
                set { _ZS1name = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"ZS1Resources", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ZS1Resources
            {
                get { return _ZS1Resources; }
                set { _ZS1Resources = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"ZS1Risingstarcap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ZS1Risingstarcap
            {
                get { return _ZS1Risingstarcap; }
                set { _ZS1Risingstarcap = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"ZS1Skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string ZS1Skill
            {
                get { return _ZS1Skill; }
                set { _ZS1Skill = value; }
            }
            /// <summary>
            /// Tag 46 is the highest tag in use. A new member needs an unused number, because
            /// reusing a tag would make old data land in the wrong property.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"ZS1Upperlimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ZS1Upperlimit
            {
                get { return _ZS1Upperlimit; }
                set { _ZS1Upperlimit = value; }
            }
            /// <summary>
            /// Holds fields whose tags this class does not declare, created only when needed.
            /// protobuf-net fills it while reading and writes it back on the next serialize, so
            /// fields from a wider schema survive a round trip.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// This is an explicit interface member, reachable only through an IExtensible
            /// reference. With createIfMissing false it returns the existing store, or null if none
            /// was ever made.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        /// <summary>
        /// Root message for the generals table. Reading a stream into it yields one
        /// PBGeneralsProperty per encoded entry, in stream order, including repeated IDs, because
        /// nothing here checks that IDs are unique.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGenerals")]
        public class PBGenerals : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and created with the object, so the list is never null. Deserializing into
            /// an existing instance appends to the entries it already holds instead of replacing
            /// them.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBGeneralsProperty> _PBGeneralsList = new global::System.Collections.Generic.List<PBGeneralsProperty>();
            /// <summary>
            /// Each element is written under tag 1 as a length-prefixed sub-message: key 0x0A, then
            /// the entry's byte length, then its fields. An empty list writes nothing.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name=@"PBGeneralsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBGeneralsProperty> PBGeneralsList => _PBGeneralsList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
