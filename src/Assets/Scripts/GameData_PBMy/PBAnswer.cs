/*
 * Declares protobuf-net contracts for a table of PBAnswerProperty rows: a required int id, six
 * optional fields with tags 2 to 7, and PBAnswer holding the rows as a repeated list under tag 1.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAnswerProperty")]
        public class PBAnswerProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Unlike the other fields, _id has no initializer or DefaultValue; it starts at 0 and,
            /// being required, is always written.
            /// </summary>
            private int _id;
            /// <summary>
            /// String fields start as empty strings rather than null, so a row missing any of them
            /// still reads as empty.
            /// </summary>
            private string _answer = @"";
            private string _boxreward = @"";
            private int _correct = default(int);
            private string _creward = @"";
            private string _ereward = @"";
            private string _subject = @"";

            /// <summary>
            /// TwosComplement is plain varint encoding, so a negative id takes ten bytes on the
            /// wire.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// A DefaultValue of "" means an empty string is left out when serializing and comes
            /// back as empty when reading.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"answer", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string answer
            {
                get { return _answer; }
                set { _answer = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"boxreward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string boxreward
            {
                get { return _boxreward; }
                set { _boxreward = value; }
            }
            /// <summary>
            /// correct is the only optional int here; 0 is its default and is not written.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"correct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int correct
            {
                get { return _correct; }
                set { _correct = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"creward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string creward
            {
                get { return _creward; }
                set { _creward = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ereward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string ereward
            {
                get { return _ereward; }
                set { _ereward = value; }
            }
            /// <summary>
            /// Tags run 1 to 7 in declaration order; the number, not the Name, is what the wire
            /// carries, so changing one breaks reading of existing data.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"subject", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string subject
            {
                get { return _subject; }
                set { _subject = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// Fields with unknown tags are kept in extensionObject, created only when
            /// createIfMissing is true, so they survive a read and write.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAnswer")]
        public class PBAnswer : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and get-only, so AnswerList is never null and deserialization appends into
            /// it.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBAnswerProperty> _AnswerList = new global::System.Collections.Generic.List<PBAnswerProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"AnswerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBAnswerProperty> AnswerList => _AnswerList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
