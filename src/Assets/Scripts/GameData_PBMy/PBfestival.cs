/*
 * Declares a protobuf-net message pair: PBfestival holds the repeated field festivalList, and each
 * PBfestivalProperty has a required int id plus optional ints end, icon and star. Every field is a
 * varint, so small non-negative values take one byte after the tag.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBfestivalProperty")]
        public class PBfestivalProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// id has no DefaultValue because it is required and always written; the other three
            /// are skipped while they hold 0.
            /// </summary>
            private int _id;
            private int _end = default(int);
            private int _icon = default(int);
            private int _star = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// end is field 2 with tag 0x10: end = 7 writes 0x10 0x07, while end = -1 writes the
            /// tag plus ten bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int end
            {
                get { return _end; }
                set { _end = value; }
            }
            /// <summary>
            /// icon = 0 and an icon absent from the data both read back as 0, so the two cannot be
            /// told apart here.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int icon
            {
                get { return _icon; }
                set { _icon = value; }
            }
            /// <summary>
            /// star is field 4 with tag 0x20; values 0 to 127 fit in one byte after it.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int star
            {
                get { return _star; }
                set { _star = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBfestival")]
        public class PBfestival : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Entries arrive in wire order and are added to whatever the list already holds.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBfestivalProperty> _festivalList = new global::System.Collections.Generic.List<PBfestivalProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"festivalList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBfestivalProperty> festivalList => _festivalList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
