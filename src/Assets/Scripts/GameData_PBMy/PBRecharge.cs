/*
 * Describes one protobuf-net message that carries a list of PBRechargeProperty rows, and the row
 * type itself, with fourteen numbered fields. Eleven of these fields are ints encoded as varints,
 * and four are strings. ID is always written. Every other field is skipped when it equals its
 * default, 0 or "", and a missing field reads back as that same default because the field
 * initializers match the DefaultValue attributes. Unknown fields are kept through the extension
 * object, and PBRecharge collects the rows in RechargeList.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRechargeProperty")]
        public class PBRechargeProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Required field 1, so it is encoded even at zero. For example, ID 300 becomes 0x08
            /// 0xAC 0x02: the tag, then a two-byte varint.
            /// </summary>
            private int _ID;
            /// <summary>
            /// These initializers must stay equal to the DefaultValue attributes below. If they
            /// differ, a value skipped on write because it equals the attribute would read back as
            /// the initializer instead.
            /// </summary>
            private int _DefaultPrice = default(int);
            private int _display = default(int);
            private int _Exp = default(int);
            private int _Goods = default(int);
            private int _Goods2 = default(int);
            private int _Icon = default(int);
            private string _Name = @"";
            private int _NewPrice = default(int);
            private string _payurl = @"";
            private string _payurl2 = @"";
            private string _productid = @"";
            private string _productid2 = @"";
            private int _Type = default(int);

            /// <summary>
            /// Field numbers 1 to 14 fix the wire layout. The order in which the fields are
            /// declared has no effect on encoding, but renumbering a member makes existing data
            /// decode into the wrong property.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// TwosComplement writes a plain varint. DefaultPrice 5 costs two bytes (tag 0x10, then
            /// 0x05), a value of 0 costs none, and any negative value takes ten bytes after the
            /// tag.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DefaultPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int DefaultPrice
            {
                get { return _DefaultPrice; }
                set { _DefaultPrice = value; }
            }
            /// <summary>
            /// The lowercase name here is the schema field name and is kept as written. The wire
            /// still uses only the number 3.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"display", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int display
            {
                get { return _display; }
                set { _display = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Exp
            {
                get { return _Exp; }
                set { _Exp = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Goods", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Goods
            {
                get { return _Goods; }
                set { _Goods = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Goods2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Goods2
            {
                get { return _Goods2; }
                set { _Goods2 = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"NewPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int NewPrice
            {
                get { return _NewPrice; }
                set { _NewPrice = value; }
            }
            /// <summary>
            /// Strings are length-delimited: field 10 gets the tag 0x52, then a varint byte length,
            /// then the UTF-8 bytes. A null value is skipped on write and so reads back as "".
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"payurl", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string payurl
            {
                get { return _payurl; }
                set { _payurl = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"payurl2", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string payurl2
            {
                get { return _payurl2; }
                set { _payurl2 = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"productid", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string productid
            {
                get { return _productid; }
                set { _productid = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"productid2", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string productid2
            {
                get { return _productid2; }
                set { _productid2 = value; }
            }
            /// <summary>
            /// Field 14 still fits in a one-byte tag, 0x70, because tags for field numbers up to 15
            /// need only one byte.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Type
            {
                get { return _Type; }
                set { _Type = value; }
            }
            /// <summary>
            /// Holds fields that arrive with numbers other than 1 to 14. They are written back out
            /// on serialize, so data from a schema with extra fields is not lost when this type
            /// re-saves it.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRecharge")]
        public class PBRecharge : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Each row is written as its own length-prefixed entry under tag 0x0A. An empty list
            /// writes nothing and reads back as an empty, non-null list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBRechargeProperty> _RechargeList = new global::System.Collections.Generic.List<PBRechargeProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"RechargeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBRechargeProperty> RechargeList => _RechargeList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
