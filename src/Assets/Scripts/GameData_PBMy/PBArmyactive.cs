/*
 * Defines a protobuf-net contract in which PBArmyactiveProperty is a row of five optional members
 * (cost, item, levels, num, type) and PBArmyactive gathers such rows in the repeated
 * ArmyactiveList. No member is marked required. A row whose values all equal their defaults is
 * therefore written as an empty sub-message, which is just the list key 0x0A and a zero length.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArmyactiveProperty")]
        public class PBArmyactiveProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// cost and item are kept as raw text: nothing here parses them, and an absent field
            /// reads back as the initial empty string.
            /// </summary>
            private string _cost = @"";
            private string _item = @"";
            /// <summary>
            /// levels, num and type start at 0 to match DefaultValue(default(int)), so 0 is left
            /// out on write and restored by the initializer on read. For example, num = 3 is
            /// written as key (4 &lt;&lt; 3) | 0 = 32, then 0x03.
            /// </summary>
            private int _levels = default(int);
            private int _num = default(int);
            private int _type = default(int);

            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string cost
            {
                get { return _cost; }
                set { _cost = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string item
            {
                get { return _item; }
                set { _item = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"levels", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int levels
            {
                get { return _levels; }
                set { _levels = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int num
            {
                get { return _num; }
                set { _num = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// Explicit IExtensible member that gives protobuf-net the extensionObject slot. Fields
            /// numbered other than 1 to 5 are kept there across a read and re-write.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArmyactive")]
        public class PBArmyactive : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly list exposed without a setter, so deserialization adds rows to this
            /// instance in stream order.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBArmyactiveProperty> _ArmyactiveList = new global::System.Collections.Generic.List<PBArmyactiveProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"ArmyactiveList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBArmyactiveProperty> ArmyactiveList => _ArmyactiveList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
