/*
 * Maps a protobuf-net message made of a repeated list of PBRobotProperty rows. Each row has a
 * required integer ID and ten optional fields: two ints and eight strings. On deserialize, PBRobot
 * fills RobotList in wire order. Each row gets its scalar values from the numbered members, with
 * "" or 0 for any that are absent. Fields the schema here does not know are held in each object's
 * extension store and written back on serialize.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRobotProperty")]
        public class PBRobotProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Field 1 is required, so a row with ID 0 is still encoded instead of left out.
            /// </summary>
            private int _ID;
            private string _Hero1 = @"";
            private string _Hero2 = @"";
            private string _Hero3 = @"";
            private string _Hero4 = @"";
            /// <summary>
            /// HeroID is declared as a string and so is encoded length-delimited. Changing it to an
            /// int would stop existing data from decoding, because the wire type stored for field 6
            /// would no longer match.
            /// </summary>
            private string _HeroID = @"";
            private int _Icon = default(int);
            private int _Lv = default(int);
            private string _name = @"";
            private string _Tower = @"";
            private string _Warning = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Hero1", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Hero1
            {
                get { return _Hero1; }
                set { _Hero1 = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Hero2", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Hero2
            {
                get { return _Hero2; }
                set { _Hero2 = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Hero3", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Hero3
            {
                get { return _Hero3; }
                set { _Hero3 = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Hero4", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Hero4
            {
                get { return _Hero4; }
                set { _Hero4 = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"HeroID", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string HeroID
            {
                get { return _HeroID; }
                set { _HeroID = value; }
            }
            /// <summary>
            /// Icon and Lv are varints with an implicit default of 0. A row with Lv 0 writes no
            /// bytes for field 8, and reading it back gives 0 from the initializer.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Lv
            {
                get { return _Lv; }
                set { _Lv = value; }
            }
            /// <summary>
            /// The property keeps its lowercase name as it stands. Field 9 is written with the tag
            /// 0x4A, then the length and the text.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Tower", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Tower
            {
                get { return _Tower; }
                set { _Tower = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Warning", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Warning
            {
                get { return _Warning; }
                set { _Warning = value; }
            }
            /// <summary>
            /// Lazily created store for fields this class does not declare;
            /// Extensible.GetExtensionObject allocates it only when createIfMissing is true.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRobot")]
        public class PBRobot : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Repeated field 1 is filled through the getter only. The list object is created once
            /// with its owner and never replaced, so any reference taken to it stays valid after
            /// later merges, which append rows.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBRobotProperty> _RobotList = new global::System.Collections.Generic.List<PBRobotProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"RobotList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBRobotProperty> RobotList => _RobotList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
