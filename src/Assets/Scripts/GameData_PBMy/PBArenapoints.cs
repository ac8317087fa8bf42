/*
 * Declares protobuf-net contracts for PBArenapointsProperty rows, each a required ID, an optional
 * int Integral and an optional Reward string, held in PBArenapoints' repeated list under tag 1.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArenapointsProperty")]
        public class PBArenapointsProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Only _ID lacks an initializer; being required it is written even when 0, so a
            /// serialized row always carries an ID.
            /// </summary>
            private int _ID;
            private int _Integral = default(int);
            private string _Reward = @"";

            /// <summary>
            /// Reordering properties is harmless because each is bound by its tag number; changing
            /// a tag breaks reading stored data.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Integral defaults to 0 and, like Reward's empty string, is left off the wire when
            /// equal to that default.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Integral
            {
                get { return _Integral; }
                set { _Integral = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Reward
            {
                get { return _Reward; }
                set { _Reward = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// Fields with unknown tags are kept in extensionObject, created on demand when
            /// createIfMissing is true.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArenapoints")]
        public class PBArenapoints : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Get-only and never null; deserialization appends rows to this one list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBArenapointsProperty> _ArenapointsList = new global::System.Collections.Generic.List<PBArenapointsProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"ArenapointsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBArenapointsProperty> ArenapointsList => _ArenapointsList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
