/*
 * Defines the protobuf-net schema for an equipment table. PBEquip wraps a repeated PBEquipList of
 * PBEquipProperty rows, each with a required integer ID and nine optional columns at tags 2 to 10.
 * Deserializing fills the list in wire order. Each row writes only its ID plus the members that
 * differ from their defaults. Both types keep unknown tags in extension objects so those tags are
 * written back unchanged.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBEquipProperty")]
        public class PBEquipProperty : global::ProtoBuf.IExtensible
        {

            private int _ID;
            private int _Attack = default(int);
            /// <summary>
            /// Condition here is an int at tag 3, whereas PBCityProperty.Condition is a string at
            /// tag 4. The same name carries a different type and tag in each contract.
            /// </summary>
            private int _Condition = default(int);
            private string _Consumption = @"";
            private int _Defense = default(int);
            private int _Intelligence = default(int);
            private string _Name = @"";
            private int _Output = default(int);
            private string _Prop = @"";
            private string _Resources = @"";

            /// <summary>
            /// Required tag 1 is always written, so a row with every member at its default
            /// serializes to exactly 08 00.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Attack, Defense and Intelligence are independent varints. An Attack of 100 is
            /// written as 10 64, and 0 is left out.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Attack
            {
                get { return _Attack; }
                set { _Attack = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Condition
            {
                get { return _Condition; }
                set { _Condition = value; }
            }
            /// <summary>
            /// Consumption, Prop and Resources are raw strings whose content is not parsed or
            /// validated by this contract.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Consumption", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Consumption
            {
                get { return _Consumption; }
                set { _Consumption = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Defense
            {
                get { return _Defense; }
                set { _Defense = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Intelligence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Intelligence
            {
                get { return _Intelligence; }
                set { _Intelligence = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            /// <summary>
            /// Non-zero values are written as a varint with key (8 &lt;&lt; 3) | 0 = 64. A 0 is
            /// skipped and reads back as 0.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Output", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Output
            {
                get { return _Output; }
                set { _Output = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Prop
            {
                get { return _Prop; }
                set { _Prop = value; }
            }
            /// <summary>
            /// The key for this string is (10 &lt;&lt; 3) | 2 = 82, i.e. 0x52, followed by the
            /// UTF-8 byte length and the text.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Resources", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Resources
            {
                get { return _Resources; }
                set { _Resources = value; }
            }
            /// <summary>
            /// Unknown-field store, created lazily the first time protobuf-net asks for it with
            /// createIfMissing set.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBEquip")]
        public class PBEquip : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and never null. Deserializing appends each tag-1 entry in wire order, so
            /// reuse an instance only after clearing it.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBEquipProperty> _PBEquipList = new global::System.Collections.Generic.List<PBEquipProperty>();
            /// <summary>
            /// Each row is written as key 0x0A, then its byte length, then the row's own fields. An
            /// empty list contributes no bytes at all.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name=@"PBEquipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBEquipProperty> PBEquipList => _PBEquipList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
