/*
 * Declares a protobuf-net message pair with the same shape as PBchatSpecial1 but its own contract
 * names: PBchatSpecial2 holds chatSpecial2List of PBchatSpecial2Property records, each with one
 * optional string, strictly.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBchatSpecial2Property")]
        public class PBchatSpecial2Property : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Starts as empty to match DefaultValue, so an absent field on the wire leaves it
            /// empty, not null.
            /// </summary>
            private string _strictly = @"";

            /// <summary>
            /// This type and PBchatSpecial1Property share a field layout, so bytes written by one
            /// parse as the other. Only the .NET type chosen at read time tells them apart.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"strictly", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string strictly
            {
                get { return _strictly; }
                set { _strictly = value; }
            }
            /// <summary>
            /// Extension object for unrecognised fields, created on first request.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBchatSpecial2")]
        public class PBchatSpecial2 : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The reference is readonly: protobuf-net fills this instance on read, appending after
            /// any entries already present.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBchatSpecial2Property> _chatSpecial2List = new global::System.Collections.Generic.List<PBchatSpecial2Property>();
            [global::ProtoBuf.ProtoMember(1, Name=@"chatSpecial2List", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBchatSpecial2Property> chatSpecial2List => _chatSpecial2List;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
