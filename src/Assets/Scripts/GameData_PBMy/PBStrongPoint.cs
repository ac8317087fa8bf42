/*
 * Holds the protobuf-net contracts for PBStrongPoint, a message whose only member is
 * StrongPointList. That list repeats PBStrongPointProperty records, each with a required int id
 * and optional armycycle, name, reward, rewardcycle and type values. protobuf-net builds the
 * objects from the attributes alone: it constructs the outer message, then decodes each record and
 * appends it to the list.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBStrongPointProperty")]
        public class PBStrongPointProperty : global::ProtoBuf.IExtensible
        {

            private int _id;
            private int _armycycle = default(int);
            private string _name = @"";
            private string _reward = @"";
            private int _rewardcycle = default(int);
            private int _type = default(int);

            /// <summary>
            /// TwosComplement writes ints as plain varints. 300 becomes the two bytes AC 02, while
            /// a negative value such as -1 is sign-extended and takes ten bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// DefaultValue 0 matches the field initializer, so an armycycle of 0 is not written at
            /// all and decodes back as 0 from that initializer.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armycycle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int armycycle
            {
                get { return _armycycle; }
                set { _armycycle = value; }
            }
            /// <summary>
            /// Strings go on the wire as length-prefixed UTF-8. A value of "" matches DefaultValue
            /// and is omitted, so an absent name reads as "".
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string reward
            {
                get { return _reward; }
                set { _reward = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rewardcycle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int rewardcycle
            {
                get { return _rewardcycle; }
                set { _rewardcycle = value; }
            }
            /// <summary>
            /// type is optional like the rest, so a record that never sets it reads as 0, the same
            /// as one written with 0.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            /// <summary>
            /// Keeps members with undeclared tags so they are written back out unchanged;
            /// protobuf-net creates it only when createIfMissing is true.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBStrongPoint")]
        public class PBStrongPoint : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Decoded records land here in the order they appear in the data. Nothing indexes them
            /// by id, so a lookup means scanning the list, and two records with the same id both
            /// stay.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBStrongPointProperty> _StrongPointList = new global::System.Collections.Generic.List<PBStrongPointProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"StrongPointList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBStrongPointProperty> StrongPointList => _StrongPointList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
