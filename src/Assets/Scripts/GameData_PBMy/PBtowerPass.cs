/*
 * Defines the protobuf-net message pair for the towerPass table: PBtowerPass wraps a list of
 * PBtowerPassProperty rows. Each row has a required integer id, an optional coordinates string,
 * and optional integer X and Y values. Deserialization fills the container's list row by row. Each
 * class keeps unrecognised fields in its own extension object, so they are written out again on
 * reserialize.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBtowerPassProperty")]
        public class PBtowerPassProperty : global::ProtoBuf.IExtensible
        {

            private int _id;
            /// <summary>
            /// Kept as raw text with a default of "". This class does not parse it or relate it to
            /// X and Y.
            /// </summary>
            private string _coordinates = @"";
            /// <summary>
            /// X and Y default to 0. Because of DefaultValue(default(int)), a value of 0 is not
            /// written, and an absent tag reads back as 0.
            /// </summary>
            private int _X = default(int);
            private int _Y = default(int);

            /// <summary>
            /// Required tag 1, so the id is always serialized. TwosComplement writes it as a plain
            /// varint.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"coordinates", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string coordinates
            {
                get { return _coordinates; }
                set { _coordinates = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int X
            {
                get { return _X; }
                set { _X = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Y
            {
                get { return _Y; }
                set { _Y = value; }
            }
            /// <summary>
            /// Created on demand to keep fields with unknown tags, so they survive when the data is
            /// serialized again.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBtowerPass")]
        public class PBtowerPass : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly with a getter only, so protobuf-net appends deserialized rows into this
            /// instance's list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBtowerPassProperty> _towerPassList = new global::System.Collections.Generic.List<PBtowerPassProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"towerPassList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBtowerPassProperty> towerPassList => _towerPassList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
