/*
 * Declares protobuf-net message PBNoticeProperty with two optional strings, Name at tag 1 and Txt
 * at tag 2. PBNotice holds any number of them as repeated tag 1 in NoticeList. Decoding appends
 * one PBNoticeProperty per sub-message in stream order. Each object keeps unrecognised fields in
 * its extension store, so they are written back.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNoticeProperty")]
        public class PBNoticeProperty : global::ProtoBuf.IExtensible
        {

            private string _Name = @"";
            private string _Txt = @"";

            /// <summary>
            /// Neither member is required, so a notice with both strings empty encodes as a
            /// zero-length body. In NoticeList it still appears as key 0x0A followed by length
            /// 0x00, and it reads back as an entry.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Txt", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Txt
            {
                get { return _Txt; }
                set { _Txt = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNotice")]
        public class PBNotice : global::ProtoBuf.IExtensible
        {
            private readonly global::System.Collections.Generic.List<PBNoticeProperty> _NoticeList = new global::System.Collections.Generic.List<PBNoticeProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"NoticeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBNoticeProperty> NoticeList => _NoticeList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
