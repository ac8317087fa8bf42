/*
 * Defines a protobuf-net contract in which PBArmylogProperty holds a required ID plus optional
 * Description, icon and type, and PBArmylog collects such rows in the repeated ArmylogList. Rows
 * keep stream order. Nothing here checks that ID values are unique, so duplicates decode as
 * separate rows.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArmylogProperty")]
        public class PBArmylogProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// ID carries IsRequired on its ProtoMember, so it is emitted even when 0. The three
            /// optional fields below are skipped while they hold 0 or "".
            /// </summary>
            private int _ID;
            private string _Description = @"";
            /// <summary>
            /// icon is an int in this contract; for example, icon = 5 is written as key (3 &lt;&lt;
            /// 3) | 0 = 24 and then the byte 0x05.
            /// </summary>
            private int _icon = default(int);
            private int _type = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int icon
            {
                get { return _icon; }
                set { _icon = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            /// <summary>
            /// Receives unknown fields from the stream, so a row that is read and rewritten keeps
            /// them.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArmylog")]
        public class PBArmylog : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly, so the list instance never changes. A PBArmylog built with new starts with
            /// an empty list, not null.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBArmylogProperty> _ArmylogList = new global::System.Collections.Generic.List<PBArmylogProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"ArmylogList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBArmylogProperty> ArmylogList => _ArmylogList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
