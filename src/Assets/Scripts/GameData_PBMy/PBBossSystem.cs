/*
 * Defines a protobuf-net contract in which PBBossSystemProperty holds a required ID, two int
 * members close and open, and a string describe. PBBossSystem lists those rows under repeated
 * field 1. protobuf-net writes members in field-number order, so describe (3) is emitted between
 * close (2) and open (4).
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBossSystemProperty")]
        public class PBBossSystemProperty : global::ProtoBuf.IExtensible
        {

            private int _ID;
            /// <summary>
            /// close and open start at 0 to match their DefaultValue attributes. A value of 0 is
            /// therefore never written, and it comes back as 0 when the field is absent.
            /// </summary>
            private int _close = default(int);
            private string _describe = @"";
            private int _open = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"close", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int close
            {
                get { return _close; }
                set { _close = value; }
            }
            /// <summary>
            /// describe is field 3 with wire type 2, so its key is (3 &lt;&lt; 3) | 2 = 26,
            /// followed by its UTF-8 length and bytes. An empty string is skipped.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string describe
            {
                get { return _describe; }
                set { _describe = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int open
            {
                get { return _open; }
                set { _open = value; }
            }
            /// <summary>
            /// Keeps unknown fields from the stream so the row can be rewritten without losing
            /// them. It is created only on a call with createIfMissing set.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBossSystem")]
        public class PBBossSystem : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly list instance. Deserialization appends PBBossSystemProperty rows to it in
            /// stream order, and an empty stream leaves it empty rather than null.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBBossSystemProperty> _BossSystemList = new global::System.Collections.Generic.List<PBBossSystemProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"BossSystemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBBossSystemProperty> BossSystemList => _BossSystemList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
