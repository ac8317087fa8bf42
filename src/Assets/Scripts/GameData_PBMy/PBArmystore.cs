/*
 * Defines a protobuf-net contract for a table whose rows, PBArmystoreProperty, carry only two
 * optional strings, ItemID and Price. The container PBArmystore lists those rows as repeated field
 * 1.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArmystoreProperty")]
        public class PBArmystoreProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Both members are strings, so any number they hold stays as text. "" is omitted on
            /// write because it equals DefaultValue(""), and an absent field reads back as "".
            /// </summary>
            private string _ItemID = @"";
            private string _Price = @"";

            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string ItemID
            {
                get { return _ItemID; }
                set { _ItemID = value; }
            }
            /// <summary>
            /// Price is field 2 with wire type 2, so its key is (2 &lt;&lt; 3) | 2 = 18, ahead of
            /// its length and UTF-8 bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Price
            {
                get { return _Price; }
                set { _Price = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArmystore")]
        public class PBArmystore : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Each decoded row is added to this readonly list in stream order. Merging into an
            /// existing PBArmystore appends to its rows.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBArmystoreProperty> _ArmystoreList = new global::System.Collections.Generic.List<PBArmystoreProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"ArmystoreList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBArmystoreProperty> ArmystoreList => _ArmystoreList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
