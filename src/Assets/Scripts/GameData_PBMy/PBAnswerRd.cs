/*
 * Declares protobuf-net contracts for PBAnswerRdProperty rows, each a required id, an optional int
 * CorrectN and an optional reward string, collected in PBAnswerRd's repeated list under tag 1.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAnswerRdProperty")]
        public class PBAnswerRdProperty : global::ProtoBuf.IExtensible
        {

            private int _id;
            private int _CorrectN = default(int);
            /// <summary>
            /// A deserialized row missing reward holds an empty string, not null, matching its
            /// DefaultValue attribute.
            /// </summary>
            private string _reward = @"";

            /// <summary>
            /// Required, so id is written even when 0, while CorrectN and reward are skipped when
            /// they equal their defaults.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// CorrectN uses varint encoding, so negative values take ten bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CorrectN", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int CorrectN
            {
                get { return _CorrectN; }
                set { _CorrectN = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string reward
            {
                get { return _reward; }
                set { _reward = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// Fields with unknown tags are kept in extensionObject, created on demand when
            /// createIfMissing is true, so they survive a read and write.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAnswerRd")]
        public class PBAnswerRd : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Get-only and never null; rows are appended to this single list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBAnswerRdProperty> _AnswerRdList = new global::System.Collections.Generic.List<PBAnswerRdProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"AnswerRdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBAnswerRdProperty> AnswerRdList => _AnswerRdList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
