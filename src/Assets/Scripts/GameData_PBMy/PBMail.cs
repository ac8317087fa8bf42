/*
 * Describes a mail table for protobuf-net to read and write. PBMail is the root message, holding
 * PBMailProperty entries as the repeated field on tag 1. Each entry carries only an optional
 * reward string. Because that entry has no required member, an entry with an empty reward encodes
 * as an empty sub-message yet still counts as one list element.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMailProperty")]
        public class PBMailProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Starts as "" to match its DefaultValue. A mail read without a reward field therefore
            /// holds "" and writes back as zero bytes of its own.
            /// </summary>
            private string _reward = @"";

            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string reward
            {
                get { return _reward; }
                set { _reward = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMail")]
        public class PBMail : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Each element goes out as key 0x0A plus a length. An entry with an empty reward is
            /// just 0A 00, and reading it back adds one element to the list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBMailProperty> _MailList = new global::System.Collections.Generic.List<PBMailProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"MailList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBMailProperty> MailList => _MailList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
