#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArenarankProperty")]
        public class PBArenarankProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Each field initializer matches its DefaultValue attribute. protobuf-net skips
            /// writing a member equal to that default, so the reader must get the same value back
            /// when the field is absent. For example, CrankingDown = 0 writes nothing and reads
            /// back as 0.
            /// </summary>
            private int _CrankingDown = default(int);
            private int _CrankingUp = default(int);
            private string _Creward = @"";

            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"CrankingDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int CrankingDown
            {
                get { return _CrankingDown; }
                set { _CrankingDown = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CrankingUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int CrankingUp
            {
                get { return _CrankingUp; }
                set { _CrankingUp = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Creward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Creward
            {
                get { return _Creward; }
                set { _Creward = value; }
            }
            /// <summary>
            /// Holds fields from the stream whose numbers match no ProtoMember here, so they
            /// survive a read and re-write. Extensible.GetExtensionObject creates it only when
            /// createIfMissing is true.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArenarank")]
        public class PBArenarank : global::ProtoBuf.IExtensible
        {
            private readonly global::System.Collections.Generic.List<PBArenarankProperty> _ArenarankList = new global::System.Collections.Generic.List<PBArenarankProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"ArenarankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBArenarankProperty> ArenarankList => _ArenarankList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
