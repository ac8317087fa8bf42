#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBActiveProperty")]
        public class PBActiveProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Fields start at the defaults their DefaultValue attributes name, so an absent field
            /// reads as 0 or an empty string, and a value equal to the default is not written.
            /// </summary>
            private int _num = default(int);
            private string _reward = @"";

            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int num
            {
                get { return _num; }
                set { _num = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string reward
            {
                get { return _reward; }
                set { _reward = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// Fields with unknown tags are kept here, created only when createIfMissing is true.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBActive")]
        public class PBActive : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list is created once and exposed get-only, so it is never null and
            /// deserialization adds rows to it in place.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBActiveProperty> _ActiveList = new global::System.Collections.Generic.List<PBActiveProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"ActiveList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBActiveProperty> ActiveList => _ActiveList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
