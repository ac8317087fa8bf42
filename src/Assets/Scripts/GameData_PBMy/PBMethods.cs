/*
 * Describes protobuf-net message PBMethodsProperty, one row of eight optional fields (six ints and
 * two strings) under tags 1 to 8. PBMethods carries any number of such rows as repeated tag 1.
 * Reading a PBMethods appends one PBMethodsProperty to MethodsList per encoded row, keeping stream
 * order, and writing emits each row as its own length-prefixed sub-message. Unknown tags met while
 * reading are held in each object's extension store and written back out.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMethodsProperty")]
        public class PBMethodsProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// Every int here, like attack, starts at 0 and is declared with DefaultValue 0. A zero
            /// stat is therefore never written and reads back as 0 through the same initializer, so
            /// the wire cannot tell an explicit 0 from an absent field.
            /// </summary>
            private int _attack = default(int);
            private string _consume = @"";
            private int _defense = default(int);
            private int _Hp = default(int);
            private int _inte = default(int);
            private int _Lv = default(int);
            private string _Name = @"";
            private int _number = default(int);

            /// <summary>
            /// Tag numbers, not property names, identify members on the wire. Renaming attack
            /// leaves stored data intact, but changing its tag 1 makes old data land in a different
            /// member or be kept only as an unknown field.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int attack
            {
                get { return _attack; }
                set { _attack = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"consume", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string consume
            {
                get { return _consume; }
                set { _consume = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int defense
            {
                get { return _defense; }
                set { _defense = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Hp
            {
                get { return _Hp; }
                set { _Hp = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"inte", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int inte
            {
                get { return _inte; }
                set { _inte = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Lv
            {
                get { return _Lv; }
                set { _Lv = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            /// <summary>
            /// The number field at tag 8 uses key byte 0x40 (8 &lt;&lt; 3, wire type 0). A value of
            /// 300 follows as the varint bytes 0xAC 0x02.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int number
            {
                get { return _number; }
                set { _number = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMethods")]
        public class PBMethods : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The list is created once and exposed without a setter, so protobuf-net adds decoded
            /// rows to this same instance. Deserializing into a PBMethods that already has rows
            /// appends to them rather than replacing them.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBMethodsProperty> _MethodsList = new global::System.Collections.Generic.List<PBMethodsProperty>();
            [global::ProtoBuf.ProtoMember(1, Name=@"MethodsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBMethodsProperty> MethodsList => _MethodsList;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
