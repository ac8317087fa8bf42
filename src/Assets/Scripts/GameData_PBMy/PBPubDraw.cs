/*
 * Maps a draw configuration table onto protobuf-net contracts. PBPubDraw carries a repeated tag-1
 * list of PBPubDrawProperty rows, and each row has a required ID, four optional ints and six
 * optional strings. The three GeneralsId and Weight string fields sit at tags 5–6, 8–9 and 10–11,
 * with Time at tag 7 between the first set and the second. The classes only store and encode
 * values; no string is split or checked here, and tags a class doesn't declare are kept in its
 * extension buffer.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPubDrawProperty")]
        public class PBPubDrawProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID is the one required member, so tag 1 is always emitted, even when the value is 0.
            /// </summary>
            private int _ID;
            private int _Type = default(int);
            private int _Diamonds = default(int);
            private int _Pos = default(int);
            /// <summary>
            /// The "" starting values match the DefaultValue("") attributes, so an absent string
            /// reads back as "" rather than null and an empty one isn't written; a null assigned
            /// through a setter is simply skipped on write.
            /// </summary>
            private string _GeneralsId = @"";
            private string _Weight = @"";
            private int _Time = default(int);
            private string _GeneralsId2 = @"";
            private string _Weight2 = @"";
            private string _GeneralsId3 = @"";
            private string _Weight3 = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Type
            {
                get { return _Type; }
                set { _Type = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Diamonds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Diamonds
            {
                get { return _Diamonds; }
                set { _Diamonds = value; }
            }
            /// <summary>
            /// Pos is a twos-complement varint like the other ints: values 0–127 take one byte,
            /// while a negative Pos expands to ten bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Pos
            {
                get { return _Pos; }
                set { _Pos = value; }
            }
            /// <summary>
            /// Strings are written length-prefixed as UTF-8 and pass through unchanged, so any
            /// format inside GeneralsId or Weight is left to the code that reads them.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"GeneralsId", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string GeneralsId
            {
                get { return _GeneralsId; }
                set { _GeneralsId = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Weight", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Weight
            {
                get { return _Weight; }
                set { _Weight = value; }
            }
            /// <summary>
            /// Time sits at tag 7 between Weight and GeneralsId2. The tag, not the declaration
            /// order, identifies a field on the wire, so moving this property is harmless but
            /// renumbering it is not.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Time
            {
                get { return _Time; }
                set { _Time = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"GeneralsId2", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string GeneralsId2
            {
                get { return _GeneralsId2; }
                set { _GeneralsId2 = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Weight2", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Weight2
            {
                get { return _Weight2; }
                set { _Weight2 = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"GeneralsId3", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string GeneralsId3
            {
                get { return _GeneralsId3; }
                set { _GeneralsId3 = value; }
            }
            /// <summary>
            /// Weight3 closes tags 1–11, so a new field needs an unused number such as 12 to keep
            /// existing data decoding into the right properties.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Weight3", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Weight3
            {
                get { return _Weight3; }
                set { _Weight3 = value; }
            }
            /// <summary>
            /// This buffer of unknown tags on the row is created only when protobuf-net asks with
            /// createIfMissing true, and it is re-emitted on encode.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPubDraw")]
        public class PBPubDraw : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// This readonly list has no setter, so decoding appends rows to this same instance in
            /// encoded order. Decoding into a PBPubDraw that already has rows keeps the old ones,
            /// and duplicate IDs are not rejected.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBPubDrawProperty> _PubDrawList = new global::System.Collections.Generic.List<PBPubDrawProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"PubDrawList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            //招募配置
            public global::System.Collections.Generic.List<GameData.PBPubDrawProperty> PubDrawList => _PubDrawList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
