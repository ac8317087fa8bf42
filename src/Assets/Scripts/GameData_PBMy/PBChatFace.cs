/*
 * Defines a protobuf-net contract for a list of key and value string pairs: PBChatFaceProperty is
 * one pair, and PBChatFace holds the pairs in the repeated ChatFaceList. The list keeps stream
 * order, and nothing here rejects a repeated key.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChatFaceProperty")]
        public class PBChatFaceProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Both strings start as "" to match DefaultValue(""), so an empty key or value is not
            /// written and reads back as "".
            /// </summary>
            private string _key = @"";
            private string _value = @"";

            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string key
            {
                get { return _key; }
                set { _key = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string value
            {
                get { return _value; }
                // Inside this setter, value is the contextual keyword for the incoming argument,
                // not the property named value, so the assignment stores the new text in _value.
                set { _value = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChatFace")]
        public class PBChatFace : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly list that decoded pairs are added to in order.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBChatFaceProperty> _ChatFaceList = new global::System.Collections.Generic.List<PBChatFaceProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"ChatFaceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBChatFaceProperty> ChatFaceList => _ChatFaceList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
