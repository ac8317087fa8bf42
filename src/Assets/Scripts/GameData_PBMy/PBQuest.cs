/*
 * Declares protobuf-net message PBQuestProperty, a required int id at tag 1 followed by eleven
 * optional members at tags 2 to 12: six ints and five strings. PBQuest carries any number of those
 * records as repeated tag 1 in QuestList. Reading a PBQuest appends one PBQuestProperty per
 * length-prefixed sub-message in stream order, and writing emits each in turn. Each object keeps
 * unrecognised tags in its own extension store, so they survive a round trip.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBQuestProperty")]
        public class PBQuestProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// _id starts at 0 with no DefaultValue. The required flag on its property makes the
            /// writer emit it whatever its value.
            /// </summary>
            private int _id;
            private int _condval = default(int);
            private string _Description = @"";
            private int _Endtime = default(int);
            private int _gametype = default(int);
            private string _icon = @"";
            private string _Interface = @"";
            private int _lv = default(int);
            private string _Questname = @"";
            private string _reward = @"";
            private int _Startime = default(int);
            private int _type = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// condval and the other optional ints skip their field at 0, so a reader cannot tell
            /// an explicit 0 from an absent tag.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"condval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int condval
            {
                get { return _condval; }
                set { _condval = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }
            /// <summary>
            /// Endtime and Startime are 32-bit ints written as varints, and any value of 2^28 or
            /// more, such as 300000000, needs five bytes. Nothing here checks Endtime against
            /// Startime.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Endtime
            {
                get { return _Endtime; }
                set { _Endtime = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gametype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int gametype
            {
                get { return _gametype; }
                set { _gametype = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string icon
            {
                get { return _icon; }
                set { _icon = value; }
            }
            /// <summary>
            /// Interface is a string at tag 7 (key 0x3A) and is omitted while empty.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Interface", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Interface
            {
                get { return _Interface; }
                set { _Interface = value; }
            }
            /// <summary>
            /// lv is lowercase and sits at tag 8. It is a separate member from Lv in
            /// PBMethodsProperty, and the two types share no code.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int lv
            {
                get { return _lv; }
                set { _lv = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Questname", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Questname
            {
                get { return _Questname; }
                set { _Questname = value; }
            }
            /// <summary>
            /// reward is kept as one opaque string at tag 10 (key 0x52). It is not split or checked
            /// here.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string reward
            {
                get { return _reward; }
                set { _reward = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Startime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Startime
            {
                get { return _Startime; }
                set { _Startime = value; }
            }
            /// <summary>
            /// type at tag 12 (key 0x60) is the last tag in use. New members need tag 13 or higher,
            /// because reusing a number would let old data fill the wrong member.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            /// <summary>
            /// This field lazily holds data whose tags this class does not declare, so
            /// re-serializing the object writes that data back.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBQuest")]
        public class PBQuest : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// There is no setter, so protobuf-net fills the list in place. Deserializing into an
            /// existing PBQuest appends to QuestList instead of replacing it.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBQuestProperty> _QuestList = new global::System.Collections.Generic.List<PBQuestProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"QuestList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBQuestProperty> QuestList => _QuestList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
