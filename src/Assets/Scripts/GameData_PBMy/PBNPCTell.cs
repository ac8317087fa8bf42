/*
 * Declares protobuf-net message PBNPCTellProperty, which pairs a required int id at tag 1 with an
 * optional txt string at tag 2. PBNPCTell carries any number of those pairs as repeated tag 1.
 * Reading a PBNPCTell appends one PBNPCTellProperty per encoded sub-message to NPCTellList in
 * stream order. Each object holds unknown fields in its extension store for rewriting.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNPCTellProperty")]
        public class PBNPCTellProperty : global::ProtoBuf.IExtensible
        {

            private int _id;
            private string _txt = @"";

            /// <summary>
            /// Because id is required, it is always written, 0 included. As a result, a record with
            /// empty txt still encodes to a non-empty body.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"txt", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string txt
            {
                get { return _txt; }
                set { _txt = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNPCTell")]
        public class PBNPCTell : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Nothing here indexes by id, so two entries with the same id both stay in the list,
            /// in stream order.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBNPCTellProperty> _NPCTellList = new global::System.Collections.Generic.List<PBNPCTellProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"NPCTellList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBNPCTellProperty> NPCTellList => _NPCTellList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
