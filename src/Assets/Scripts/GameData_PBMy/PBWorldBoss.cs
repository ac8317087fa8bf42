/*
 * Declares a protobuf-net message pair: PBWorldBoss holds the repeated field WorldBossList, and
 * each PBWorldBossProperty carries a required int ID, optional ints NpcID and Type, and optional
 * strings AtkReward, Name and Reward. The wire format records field numbers 1 to 6 and not
 * property names, so renaming a property leaves stored data readable while renumbering one does
 * not.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWorldBossProperty")]
        public class PBWorldBossProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID is required and always written; the other five are omitted while they hold their
            /// zero or empty default.
            /// </summary>
            private int _ID;
            private string _AtkReward = @"";
            private string _Name = @"";
            private int _NpcID = default(int);
            private string _Reward = @"";
            private int _Type = default(int);

            /// <summary>
            /// The tag byte for field 1 as a varint is (1 &lt;&lt; 3) | 0 = 0x08, so ID = 150
            /// encodes as 0x08 0x96 0x01.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Field 2 is a string with tag (2 &lt;&lt; 3) | 2 = 0x12; AtkReward = "" writes
            /// nothing.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AtkReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string AtkReward
            {
                get { return _AtkReward; }
                set { _AtkReward = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            /// <summary>
            /// NpcID uses field 4 as a varint with tag 0x20. Under TwosComplement a negative NpcID
            /// takes ten bytes, because it is not zigzag-encoded.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"NpcID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int NpcID
            {
                get { return _NpcID; }
                set { _NpcID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Reward
            {
                get { return _Reward; }
                set { _Reward = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Type
            {
                get { return _Type; }
                set { _Type = value; }
            }
            /// <summary>
            /// Lazily created store for fields this contract does not declare.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWorldBoss")]
        public class PBWorldBoss : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Deserializing into an instance that already has entries adds to them instead of
            /// replacing them.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBWorldBossProperty> _WorldBossList = new global::System.Collections.Generic.List<PBWorldBossProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"WorldBossList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBWorldBossProperty> WorldBossList => _WorldBossList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
