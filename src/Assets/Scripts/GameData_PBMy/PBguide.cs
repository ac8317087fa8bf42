/*
 * Declares a protobuf-net message pair: PBguide holds the repeated field guideList, and each
 * PBguideProperty carries a required int ID, optional strings content and Guide, and an optional
 * int spareID.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBguideProperty")]
        public class PBguideProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// The strings start empty and spareID starts at 0, matching each DefaultValue, so
            /// skipped fields read back as those values.
            /// </summary>
            private int _ID;
            private string _content = @"";
            private string _Guide = @"";
            private int _spareID = default(int);

            /// <summary>
            /// ID is required, so it is written even when 0 and every record carries field 1.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// content is field 2 with tag 0x12; a three-character ASCII string writes 0x12 0x03
            /// followed by three bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string content
            {
                get { return _content; }
                set { _content = value; }
            }
            /// <summary>
            /// The property Guide differs from the list guideList only by case. Guide is field 3 of
            /// each record, with tag 0x1A.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Guide", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Guide
            {
                get { return _Guide; }
                set { _Guide = value; }
            }
            /// <summary>
            /// spareID = 0 is omitted, and no code here links it to the ID of another record.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"spareID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int spareID
            {
                get { return _spareID; }
                set { _spareID = value; }
            }
            /// <summary>
            /// Unknown fields are kept here for rewrite.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBguide")]
        public class PBguide : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list is never null, and an empty guideList writes nothing.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBguideProperty> _guideList = new global::System.Collections.Generic.List<PBguideProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"guideList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBguideProperty> guideList => _guideList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
