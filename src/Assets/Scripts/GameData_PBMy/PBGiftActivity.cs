/*
 * Describes a gift-activity table for protobuf-net to read and write. PBGiftActivity is the root
 * message, holding PBGiftActivityProperty entries as the repeated field on tag 1. Each entry has a
 * required int id and optional cost, describe, icon, item and type values. Cost and item are kept
 * as plain strings and icon and type as ints; defaults of "" and 0 are omitted on write and
 * restored by the field initializers on read.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGiftActivityProperty")]
        public class PBGiftActivityProperty : global::ProtoBuf.IExtensible
        {

            private int _id;
            private string _cost = @"";
            private string _describe = @"";
            private int _icon = default(int);
            private string _item = @"";
            private int _type = default(int);

            /// <summary>
            /// Required, so id is written even when it is 0. An id of 0 and a missing id therefore
            /// cannot be told apart from the object alone, only from the bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// cost is raw text with an empty default. A cost of "" writes nothing, while any other
            /// value costs its key 0x12, a length byte for short text, and the UTF-8 bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string cost
            {
                get { return _cost; }
                set { _cost = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string describe
            {
                get { return _describe; }
                set { _describe = value; }
            }
            /// <summary>
            /// Unlike the string Icon in the item table, icon here is an int on tag 4. An icon of 0
            /// is treated as absent and skipped.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int icon
            {
                get { return _icon; }
                set { _icon = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string item
            {
                get { return _item; }
                set { _item = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGiftActivity")]
        public class PBGiftActivity : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Entries are added in the order they appear in the stream. Reading twice into the
            /// same instance doubles the list, because the readonly list is appended to rather than
            /// replaced.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBGiftActivityProperty> _GiftActivityList = new global::System.Collections.Generic.List<PBGiftActivityProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"GiftActivityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBGiftActivityProperty> GiftActivityList => _GiftActivityList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
