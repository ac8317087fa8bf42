/*
 * Defines a protobuf-net message pair. PBMethodbProperty holds one entry with a consume string, an
 * int icon and a Name string, and PBMethodb wraps a repeated list of those entries under tag 1.
 * Reading a PBMethodb fills MethodbList with one PBMethodbProperty per encoded sub-message, in
 * stream order, and writing emits them the same way. Both types keep unrecognised fields in an
 * extension store, so those fields survive a read-then-write round trip.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMethodbProperty")]
        public class PBMethodbProperty : global::ProtoBuf.IExtensible
        {

            private string _consume = @"";
            private int _icon = default(int);
            private string _Name = @"";

            /// <summary>
            /// This field is optional with a default of empty string. While consume equals "", the
            /// writer omits it, and a reader that finds no tag 1 leaves it at its "" initializer.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consume", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string consume
            {
                get { return _consume; }
                set { _consume = value; }
            }
            /// <summary>
            /// TwosComplement writes icon as a plain varint. A value of 5 becomes key byte 0x10
            /// then 0x05, a value of 0 is skipped as the default, and any negative value costs ten
            /// bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int icon
            {
                get { return _icon; }
                set { _icon = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMethodb")]
        public class PBMethodb : global::ProtoBuf.IExtensible
        {
            private readonly global::System.Collections.Generic.List<PBMethodbProperty> _MethodbList = new global::System.Collections.Generic.List<PBMethodbProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"MethodbList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBMethodbProperty> MethodbList => _MethodbList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
