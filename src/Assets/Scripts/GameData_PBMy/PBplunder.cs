/*
 * Defines two unrelated protobuf-net tables. PBplunderreward is a repeated tag-1 list of rows with
 * an ID, a reward string and a CD int, and PBplunder is a repeated tag-1 list of rows with an ID,
 * a Type int, a position string and X/Y floats. In each row only ID is required, and optional
 * fields at their default are left off the wire and come back as 0, 0f or "". Decoding adds rows
 * to the wrapper's existing list in encoded order, and tags a class doesn't declare are kept in
 * its extension buffer.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBplunderrewardProperty")]
        public class PBplunderrewardProperty : global::ProtoBuf.IExtensible
        {
            
            /// <summary>
            /// ID is required and written even when 0, and nothing here rejects two rows with the
            /// same ID.
            /// </summary>
            private int _ID;
            /// <summary>
            /// reward is stored verbatim as a length-prefixed UTF-8 string; nothing here parses it,
            /// and an empty value is not written.
            /// </summary>
            private string _reward = @"";
            /// <summary>
            /// A CD of 0 is omitted on write, and a missing tag 3 reads back as 0, so 0 and absent
            /// look the same after decoding.
            /// </summary>
            private int _CD = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string reward
            {
                get { return _reward; }
                set { _reward = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"CD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int CD
            {
                get { return _CD; }
                set { _CD = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBplunderreward")]
        public class PBplunderreward : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// This list is readonly and has no setter, so protobuf-net appends decoded rows to
            /// this instance; it is never null, only empty.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBplunderrewardProperty> _plunderrewardList = new global::System.Collections.Generic.List<PBplunderrewardProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"plunderrewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBplunderrewardProperty> plunderrewardList => _plunderrewardList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBplunderProperty")]
        public class PBplunderProperty : global::ProtoBuf.IExtensible
        {

            private int _ID;
            private int _Type = default(int);
            /// <summary>
            /// position and the X/Y floats are separate fields, and this class neither derives one
            /// from the other nor keeps them consistent.
            /// </summary>
            private string _position = @"";
            private float _X = default(float);
            private float _Y = default(float);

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
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string position
            {
                get { return _position; }
                set { _position = value; }
            }
            /// <summary>
            /// FixedSize writes X as a 4-byte little-endian float, so 0.5f and 1000f cost the same
            /// 4 bytes; an X of exactly 0 matches DefaultValue(0f) and is not written.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(float))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float X
            {
                get { return _X; }
                set { _X = value; }
            }
            /// <summary>
            /// Y is encoded the same way as X at tag 5, and a missing Y reads back as 0f.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(float))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float Y
            {
                get { return _Y; }
                set { _Y = value; }
            }
            /// <summary>
            /// Unknown tags on a plunder row are buffered here, and the buffer is created only on
            /// demand.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBplunder")]
        public class PBplunder : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// This list is filled in place like plunderrewardList; rows keep their encoded order
            /// and duplicate IDs are kept.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBplunderProperty> _plunderList = new global::System.Collections.Generic.List<PBplunderProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"plunderList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBplunderProperty> plunderList => _plunderList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
