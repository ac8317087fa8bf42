/*
 * Defines a protobuf-net contract in which each PBChapterProperty row holds a required ID and two
 * optional strings, Reward and Star. PBChapter carries these rows in the repeated ChapterList,
 * keeping them in stream order.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChapterProperty")]
        public class PBChapterProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID is required and always written. Reward and Star start as "" to match
            /// DefaultValue(""), so they are omitted while empty.
            /// </summary>
            private int _ID;
            private string _Reward = @"";
            private string _Star = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Reward
            {
                get { return _Reward; }
                set { _Reward = value; }
            }
            /// <summary>
            /// Star is a string here, so its text is kept unparsed; its key is (3 &lt;&lt; 3) | 2 =
            /// 26.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Star", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Star
            {
                get { return _Star; }
                set { _Star = value; }
            }
            /// <summary>
            /// Fields from the stream numbered other than 1 to 3 land here and are written back on
            /// re-serialization.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChapter")]
        public class PBChapter : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly list that rows are added to during deserialization. Merging into an
            /// existing PBChapter therefore appends to its rows.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBChapterProperty> _ChapterList = new global::System.Collections.Generic.List<PBChapterProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"ChapterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBChapterProperty> ChapterList => _ChapterList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
