/*
 * Defines the protobuf-net message pair for the shop table: PBshop holds a list of PBshopProperty
 * rows. Each row is keyed by a required integer id and has three optional string columns plus an
 * optional integer type. The serializer fills the container's list row by row. Each class keeps
 * fields with undeclared tags in its own extension object, so that data is written out again on
 * reserialize.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBshopProperty")]
        public class PBshopProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Backs the required tag-1 key. It is always serialized, even when it is 0.
            /// </summary>
            private int _id;
            /// <summary>
            /// discount, item and price are held as raw text and start as "". This class does not
            /// parse them, so any numeric meaning is left to the code that reads them.
            /// </summary>
            private string _discount = @"";
            private string _item = @"";
            private string _price = @"";
            /// <summary>
            /// Starts at 0. Because of DefaultValue(default(int)), a type of 0 is not written, and
            /// a row read without tag 5 comes back with type 0.
            /// </summary>
            private int _type = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string discount
            {
                get { return _discount; }
                set { _discount = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string item
            {
                get { return _item; }
                set { _item = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string price
            {
                get { return _price; }
                set { _price = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            /// <summary>
            /// Stores fields with tags not declared above, so data added to the schema later is
            /// kept through a read-then-write cycle.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBshop")]
        public class PBshop : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Exposed without a setter, so protobuf-net adds deserialized rows to this existing
            /// list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBshopProperty> _shopList = new global::System.Collections.Generic.List<PBshopProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"shopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBshopProperty> shopList => _shopList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
