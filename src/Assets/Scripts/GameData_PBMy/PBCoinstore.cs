/*
 * Describes a coin store table for protobuf-net. PBCoinstore wraps a repeated CoinstoreList of
 * PBCoinstoreProperty entries, each with two string columns and one integer. Unlike the other row
 * types in this document, nothing here is required, so an entry with every member at its default
 * serializes to zero bytes. Unknown fields pass through each type's extension object.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCoinstoreProperty")]
        public class PBCoinstoreProperty : global::ProtoBuf.IExtensible
        {

            private string _ItemID = @"";
            /// <summary>
            /// Price is kept as a string, so the serializer neither checks it nor converts it to a
            /// number.
            /// </summary>
            private string _Price = @"";
            private int _type = default(int);

            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string ItemID
            {
                get { return _ItemID; }
                set { _ItemID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Price
            {
                get { return _Price; }
                set { _Price = value; }
            }
            /// <summary>
            /// The property is named type in lower case, and its wire name matches. A type of 0 is
            /// omitted on write and reads back as 0.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCoinstore")]
        public class PBCoinstore : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and pre-created, so CoinstoreList is never null. Deserializing into a used
            /// instance appends to what is already there.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBCoinstoreProperty> _CoinstoreList = new global::System.Collections.Generic.List<PBCoinstoreProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"CoinstoreList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBCoinstoreProperty> CoinstoreList => _CoinstoreList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
