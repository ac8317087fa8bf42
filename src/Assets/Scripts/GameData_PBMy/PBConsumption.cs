#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConsumptionProperty")]
        public class PBConsumptionProperty : global::ProtoBuf.IExtensible
        {
            
            /// <summary>
            /// ID is the only required member, so tag 1 is written for every row even when the
            /// value is 0; every other field is skipped when it holds its default.
            /// </summary>
            private int _ID;
            private int _Shop = default(int);
            private int _Dekaron = default(int);
            /// <summary>
            /// Strings start as "" rather than null to match their DefaultValue(""), so a row with
            /// no tag 4 reads back as an empty string, and an empty robcost is not written.
            /// </summary>
            private string _robcost = @"";
            private int _Tracost = default(int);
            private int _Bignum = default(int);
            private int _Smallnum = default(int);
            private int _Buffnum = default(int);
            private int _StoryNum = default(int);
            private int _WonNum = default(int);
            private int _Change = default(int);
            
            /// <summary>
            /// TwosComplement writes the int as a plain varint: 5 takes one byte, 300 takes two,
            /// and any negative value takes ten.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// With IsRequired false and DefaultValue 0, a Shop of 0 is left off the wire, and a
            /// missing tag 2 leaves the initializer's 0, so 0 and absent cannot be told apart after
            /// decoding.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Shop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Shop
            {
                get { return _Shop; }
                set { _Shop = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Dekaron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Dekaron
            {
                get { return _Dekaron; }
                set { _Dekaron = value; }
            }
            /// <summary>
            /// DataFormat.Default stores robcost as a length-prefixed UTF-8 string; the text is
            /// kept as given and nothing here parses it.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"robcost", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string robcost
            {
                get { return _robcost; }
                set { _robcost = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Tracost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Tracost
            {
                get { return _Tracost; }
                set { _Tracost = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Bignum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Bignum
            {
                get { return _Bignum; }
                set { _Bignum = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Smallnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Smallnum
            {
                get { return _Smallnum; }
                set { _Smallnum = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Buffnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Buffnum
            {
                get { return _Buffnum; }
                set { _Buffnum = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"StoryNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int StoryNum
            {
                get { return _StoryNum; }
                set { _StoryNum = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"WonNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int WonNum
            {
                get { return _WonNum; }
                set { _WonNum = value; }
            }
            /// <summary>
            /// Tag numbers, not property names, identify fields on the wire. Renaming is harmless,
            /// but renumbering or reusing tags 1–11 makes existing data decode into the wrong
            /// fields.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Change
            {
                get { return _Change; }
                set { _Change = value; }
            }
            /// <summary>
            /// Holds fields whose tags this class doesn't declare. Extensible.GetExtensionObject
            /// creates it only when createIfMissing is true, so it stays null for rows with no
            /// unknown data.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConsumption")]
        public class PBConsumption : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and exposed without a setter, so protobuf-net fills this same list;
            /// decoding into an instance that already holds rows appends to them instead of
            /// replacing them.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBConsumptionProperty> _ConsumptionList = new global::System.Collections.Generic.List<PBConsumptionProperty>();
            /// <summary>
            /// Each row is written as its own length-delimited tag-1 element in list order; an
            /// empty list writes nothing and decodes back to an empty list, never null.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name=@"ConsumptionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            //消费配置列表
            public global::System.Collections.Generic.List<GameData.PBConsumptionProperty> ConsumptionList => _ConsumptionList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
