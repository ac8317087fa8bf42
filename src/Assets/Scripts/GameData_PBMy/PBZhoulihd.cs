/*
 * Declares a protobuf-net message pair: PBZhoulihd holds the repeated field ZhoulihdList, whose
 * PBZhoulihdProperty records carry a required int ID, a float discount, ints edtimea and optimea,
 * and a string Openinga. The ints travel as varints, while discount is sent as a fixed four-byte
 * value.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBZhoulihdProperty")]
        public class PBZhoulihdProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Each optional field's initializer matches its DefaultValue, so a skipped value reads
            /// back unchanged.
            /// </summary>
            private int _ID;
            private float _discount = default(float);
            private int _edtimea = default(int);
            private string _Openinga = @"";
            private int _optimea = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Field 2 uses FixedSize: the tag (2 &lt;&lt; 3) | 5 = 0x15 is followed by the four
            /// little-endian bytes of the IEEE single. So 0.5f costs five bytes and 0f costs none.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(float))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float discount
            {
                get { return _discount; }
                set { _discount = value; }
            }
            /// <summary>
            /// edtimea and optimea are independent ints; nothing here orders them or checks them
            /// against each other.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"edtimea", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int edtimea
            {
                get { return _edtimea; }
                set { _edtimea = value; }
            }
            /// <summary>
            /// Openinga is field 4 with tag 0x22, written as a length prefix and UTF-8 bytes unless
            /// it is empty.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Openinga", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Openinga
            {
                get { return _Openinga; }
                set { _Openinga = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"optimea", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int optimea
            {
                get { return _optimea; }
                set { _optimea = value; }
            }
            /// <summary>
            /// Extension store, created only on demand.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBZhoulihd")]
        public class PBZhoulihd : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list is getter-only, so callers can add or remove entries but cannot swap in
            /// another list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBZhoulihdProperty> _ZhoulihdList = new global::System.Collections.Generic.List<PBZhoulihdProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"ZhoulihdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBZhoulihdProperty> ZhoulihdList => _ZhoulihdList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
