/*
 * Holds a protobuf-net message: a repeated list of rows, each with a required Id, two optional
 * strings and an optional int. PBSignin owns the row list, and each PBSigninProperty maps field
 * numbers 1 to 4 to its members. Any value equal to its default is left off the wire and restored
 * from the field initializer when read. Unknown fields are kept in each object's extension store.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSigninProperty")]
        public class PBSigninProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Id is required, so it is written even when 0. Item and ShareReward fall back to "",
            /// and Month to 0, when they are missing.
            /// </summary>
            private int _Id;
            private string _Item = @"";
            private int _Month = default(int);
            private string _ShareReward = @"";

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Id
            {
                get { return _Id; }
                set { _Id = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Item
            {
                get { return _Item; }
                set { _Item = value; }
            }
            /// <summary>
            /// Month is a varint under tag 0x18. A value of 12, for instance, is encoded as 0x18
            /// 0x0C.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Month
            {
                get { return _Month; }
                set { _Month = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ShareReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string ShareReward
            {
                get { return _ShareReward; }
                set { _ShareReward = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSignin")]
        public class PBSignin : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Deserialization adds rows to this list through the read-only property. Merging a
            /// second payload into the same PBSignin appends its rows after the existing ones.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBSigninProperty> _SigninList = new global::System.Collections.Generic.List<PBSigninProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"SigninList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBSigninProperty> SigninList => _SigninList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
