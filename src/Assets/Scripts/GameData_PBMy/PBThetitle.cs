/*
 * Describes PBThetitle for protobuf-net as an outer message with one repeated member,
 * PBThetitleList. Its PBThetitleProperty records pair a required ID with six optional int stats:
 * Attack, Defense, Feats, Intelligence, Lv and Output. Every member of a record is an int encoded
 * as a varint, so within a record the data is only tag and varint pairs. Each record as a whole is
 * written as a nested message under the outer tag 1.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBThetitleProperty")]
        public class PBThetitleProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID is required, so a record with ID 0 still writes 08 00 instead of omitting the
            /// tag.
            /// </summary>
            private int _ID;
            private int _Attack = default(int);
            private int _Defense = default(int);
            private int _Feats = default(int);
            private int _Intelligence = default(int);
            private int _Lv = default(int);
            private int _Output = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Each stat left at 0 equals its DefaultValue and is omitted. A record with ID 5 and
            /// all stats 0 encodes as just 08 05; setting Attack to 3 adds 10 03.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Attack
            {
                get { return _Attack; }
                set { _Attack = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Defense
            {
                get { return _Defense; }
                set { _Defense = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Feats", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Feats
            {
                get { return _Feats; }
                set { _Feats = value; }
            }
            /// <summary>
            /// Tags run 2 to 7 in declaration order. A new stat must take an unused number rather
            /// than shift these, or stored values land in the wrong property.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Intelligence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Intelligence
            {
                get { return _Intelligence; }
                set { _Intelligence = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Lv
            {
                get { return _Lv; }
                set { _Lv = value; }
            }
            /// <summary>
            /// An Output of -1 costs ten bytes, since TwosComplement sign-extends negative ints to
            /// 64 bits before varint encoding.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Output", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Output
            {
                get { return _Output; }
                set { _Output = value; }
            }
            /// <summary>
            /// Holds undeclared tags read from the data so they are written back out; protobuf-net
            /// creates it lazily.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBThetitle")]
        public class PBThetitle : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Created once and exposed without a setter, so PBThetitleList is never null.
            /// protobuf-net appends each decoded record, and duplicate IDs are all kept.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBThetitleProperty> _PBThetitleList = new global::System.Collections.Generic.List<PBThetitleProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"PBThetitleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBThetitleProperty> PBThetitleList => _PBThetitleList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
