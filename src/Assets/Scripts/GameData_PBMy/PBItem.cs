/*
 * Describes an item table for protobuf-net to read and write. PBItem is the root message, and its
 * only field, tag 1, repeats PBItemProperty entries. Each entry holds a required int ID plus
 * optional texts (Description, Icon, Name, RewardID, Source) and ints (SellPrice, Type). Each
 * optional member is written only when it differs from its declared default of "" or 0. The
 * initializers put that same default back when a member is absent on read. Unknown tags are kept
 * in each object's extension storage and written out again.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBItemProperty")]
        public class PBItemProperty : global::ProtoBuf.IExtensible
        {

            private int _ID;
            private string _Description = @"";
            private string _Icon = @"";
            private string _Name = @"";
            private string _RewardID = @"";
            private int _SellPrice = default(int);
            private string _Source = @"";
            private int _Type = default(int);

            /// <summary>
            /// Always written because it is required. Its key is 0x08, and an ID of 300 encodes as
            /// 08 AC 02, since 300 needs two varint bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            /// <summary>
            /// RewardID is a string, not an int. Any list or number it contains stays unparsed text
            /// inside this class.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"RewardID", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string RewardID
            {
                get { return _RewardID; }
                set { _RewardID = value; }
            }
            /// <summary>
            /// A SellPrice of 0 is not written and reads back as 0. A negative price is allowed but
            /// costs a ten-byte varint.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"SellPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int SellPrice
            {
                get { return _SellPrice; }
                set { _SellPrice = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Source", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Source
            {
                get { return _Source; }
                set { _Source = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Type
            {
                get { return _Type; }
                set { _Type = value; }
            }
            /// <summary>
            /// Fields from tags this class does not know are parked here on read and emitted again
            /// on write, so they survive a round trip through this type.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBItem")]
        public class PBItem : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list is created once and never reassigned, so callers always get the same
            /// instance. Deserializing into a used PBItem adds entries after the old ones.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBItemProperty> _PBItemList = new global::System.Collections.Generic.List<PBItemProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"PBItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBItemProperty> PBItemList => _PBItemList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
