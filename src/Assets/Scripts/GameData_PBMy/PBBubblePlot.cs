/*
 * Defines a protobuf-net contract in which each PBBubblePlotProperty row has a required int id and
 * three optional strings, delay, des and pos. These rows are held in the repeated BubblePlotList
 * of PBBubblePlot. delay and pos are plain strings, and this class keeps their text unparsed.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBubblePlotProperty")]
        public class PBBubblePlotProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// id is required, so it is written even when 0. A row with id 0 and all strings empty
            /// encodes as just the two bytes 0x08 0x00.
            /// </summary>
            private int _id;
            /// <summary>
            /// The three strings start as "" to match DefaultValue(""), so empty text is not
            /// written and an absent field reads back as "".
            /// </summary>
            private string _delay = @"";
            private string _des = @"";
            private string _pos = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"delay", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string delay
            {
                get { return _delay; }
                set { _delay = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"des", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string des
            {
                get { return _des; }
                set { _des = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string pos
            {
                get { return _pos; }
                set { _pos = value; }
            }
            /// <summary>
            /// Unknown fields from the stream are parked here and written back when the row is
            /// serialized again.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBubblePlot")]
        public class PBBubblePlot : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Getter-only list that protobuf-net fills by adding rows. An empty stream leaves it
            /// empty, not null.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBBubblePlotProperty> _BubblePlotList = new global::System.Collections.Generic.List<PBBubblePlotProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"BubblePlotList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBBubblePlotProperty> BubblePlotList => _BubblePlotList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
