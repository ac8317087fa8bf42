/*
 * Declares protobuf-net message PBPlotProperty, a required int ID with optional Dialogue, Effect
 * and Icon strings and an optional int Type. PBPlot carries any number of those records as
 * repeated tag 1 in PlotList. Decoding appends one PBPlotProperty per length-prefixed sub-message
 * in stream order. Each object keeps unknown fields in its extension store, so a read-then-write
 * keeps them.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPlotProperty")]
        public class PBPlotProperty : global::ProtoBuf.IExtensible
        {

            private int _ID;
            private string _Dialogue = @"";
            private string _Effect = @"";
            private string _Icon = @"";
            private int _Type = default(int);

            /// <summary>
            /// ID is always written because it is required: ID 7 becomes 0x08 0x07, and ID 0
            /// becomes 0x08 0x00.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Dialogue", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Dialogue
            {
                get { return _Dialogue; }
                set { _Dialogue = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Effect
            {
                get { return _Effect; }
                set { _Effect = value; }
            }
            /// <summary>
            /// Icon here is a string at tag 4 (key 0x22), not an int. An empty Icon is skipped,
            /// like Dialogue and Effect.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }
            /// <summary>
            /// Type is stored as a raw int with default 0, so a record without tag 5 and one with
            /// Type 0 read back the same.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Type
            {
                get { return _Type; }
                set { _Type = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPlot")]
        public class PBPlot : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// PlotList keeps stream order, and no sorting by ID happens here.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBPlotProperty> _PlotList = new global::System.Collections.Generic.List<PBPlotProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"PlotList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBPlotProperty> PlotList => _PlotList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
