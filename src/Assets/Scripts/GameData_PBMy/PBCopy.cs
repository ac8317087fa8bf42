/*
 * Declares the protobuf-net contract for a table of copy records. PBCopy holds a repeated CopyList
 * of PBCopyProperty rows, and each row carries one required integer ID plus thirty-five optional
 * integer and string columns at tags 2 to 36. Reading bytes into PBCopy fills CopyList row by row
 * in wire order. Writing emits each row as a nested message and skips any member equal to its
 * default. Several columns with plural names, such as GoodsIDs, are plain strings that the
 * contract stores as raw text and never splits or checks. Unknown tags are carried in extension
 * objects on both types.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
    namespace GameData
    {

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCopyProperty")]
        public class PBCopyProperty : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// _ID lacks an initializer because the required ID is written regardless of its value.
            /// The remaining fields start at the same values their DefaultValue attributes declare.
            /// </summary>
            private int _ID;
            private int _Attnumber = default(int);
            private string _Backgroud = @"";
            private string _BonustipChances = @"";
            private string _BonustipNum = @"";
            private string _Bonustips = @"";
            private string _CityIcon = @"";
            private int _CopyExp = default(int);
            private int _CopyOpen = default(int);
            private string _Description = @"";
            private string _FirstFixedResour = @"";
            private int _GeneralExp = default(int);
            private int _GeneralFeats = default(int);
            private string _GoodsChanceWeights = @"";
            private string _GoodsIDs = @"";
            private string _Hold = @"";
            private int _IsCanDefend = default(int);
            private int _LvLimit = default(int);
            private string _MilitarySkillIDs = @"";
            private string _Name = @"";
            private string _NPCGeneralIDs = @"";
            private int _ObtainPropNum = default(int);
            private string _OpenBackIDs = @"";
            private int _Order = default(int);
            private int _Plot = default(int);
            private string _Pos = @"";
            private int _ProductionCycle = default(int);
            private int _ProductionNum = default(int);
            private int _ResetAttDiamond = default(int);
            private string _Resources = @"";
            private int _skillLV = default(int);
            private string _skillVI = @"";
            private int _SoldierSkilled = default(int);
            private string _TDIDs = @"";
            private int _Type = default(int);
            private int _UseFood = default(int);

            /// <summary>
            /// Required field 1 is written even when it is 0, so every serialized row contains at
            /// least the two bytes 08 00 for it.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Zero is the DefaultValue and is not written, so a row that never sets Attnumber and
            /// one that sets it to 0 serialize identically.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Attnumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Attnumber
            {
                get { return _Attnumber; }
                set { _Attnumber = value; }
            }
            /// <summary>
            /// The Name attribute only affects text-based naming. The binary format uses tag 3
            /// alone, so renaming this property would not change stored bytes.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Backgroud", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Backgroud
            {
                get { return _Backgroud; }
                set { _Backgroud = value; }
            }
            /// <summary>
            /// BonustipChances, BonustipNum and Bonustips are three independent strings. Nothing in
            /// this contract ties their contents or lengths together, so a row may hold one without
            /// the others.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"BonustipChances", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string BonustipChances
            {
                get { return _BonustipChances; }
                set { _BonustipChances = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"BonustipNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string BonustipNum
            {
                get { return _BonustipNum; }
                set { _BonustipNum = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Bonustips", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Bonustips
            {
                get { return _Bonustips; }
                set { _Bonustips = value; }
            }
            /// <summary>
            /// The key byte for this string is (7 &lt;&lt; 3) | 2 = 58. A 5-character ASCII value
            /// therefore costs 1 + 1 + 5 = 7 bytes on the wire.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"CityIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string CityIcon
            {
                get { return _CityIcon; }
                set { _CityIcon = value; }
            }
            /// <summary>
            /// The integer key for tag 8 is (8 &lt;&lt; 3) | 0 = 64. A value of 300 encodes as the
            /// varint AC 02, so the member takes three bytes in total.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"CopyExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int CopyExp
            {
                get { return _CopyExp; }
                set { _CopyExp = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"CopyOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int CopyOpen
            {
                get { return _CopyOpen; }
                set { _CopyOpen = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }
            /// <summary>
            /// Stored as raw text with the member name as it stands. An empty value is treated
            /// exactly like an unset one and is not written.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"FirstFixedResour", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string FirstFixedResour
            {
                get { return _FirstFixedResour; }
                set { _FirstFixedResour = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"GeneralExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int GeneralExp
            {
                get { return _GeneralExp; }
                set { _GeneralExp = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"GeneralFeats", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int GeneralFeats
            {
                get { return _GeneralFeats; }
                set { _GeneralFeats = value; }
            }
            /// <summary>
            /// GoodsChanceWeights and GoodsIDs are separate strings, and nothing here checks that
            /// they hold matching entries or the same count.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"GoodsChanceWeights", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string GoodsChanceWeights
            {
                get { return _GoodsChanceWeights; }
                set { _GoodsChanceWeights = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"GoodsIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string GoodsIDs
            {
                get { return _GoodsIDs; }
                set { _GoodsIDs = value; }
            }
            /// <summary>
            /// From tag 16 on, each key needs two varint bytes: (16 &lt;&lt; 3) | 2 = 130 encodes
            /// as 82 01. Every member from here down costs one byte more of overhead than those
            /// above.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"Hold", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Hold
            {
                get { return _Hold; }
                set { _Hold = value; }
            }
            /// <summary>
            /// Stored as an int rather than a bool, so any value round-trips unchanged. Only 0 is
            /// omitted on write, and the contract does not restrict it to 0 or 1.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"IsCanDefend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int IsCanDefend
            {
                get { return _IsCanDefend; }
                set { _IsCanDefend = value; }
            }
            /// <summary>
            /// Negative values are accepted, but as TwosComplement varints they cost ten bytes
            /// each; for example, -1 becomes FF FF FF FF FF FF FF FF FF 01.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"LvLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int LvLimit
            {
                get { return _LvLimit; }
                set { _LvLimit = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"MilitarySkillIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string MilitarySkillIDs
            {
                get { return _MilitarySkillIDs; }
                set { _MilitarySkillIDs = value; }
            }
            /// <summary>
            /// A null assigned through the setter is not written. On reading the data back into a
            /// fresh instance, the property is left at its "" initializer.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"NPCGeneralIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string NPCGeneralIDs
            {
                get { return _NPCGeneralIDs; }
                set { _NPCGeneralIDs = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"ObtainPropNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ObtainPropNum
            {
                get { return _ObtainPropNum; }
                set { _ObtainPropNum = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"OpenBackIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string OpenBackIDs
            {
                get { return _OpenBackIDs; }
                set { _OpenBackIDs = value; }
            }
            /// <summary>
            /// Order is only serialized data. The contract does not sort CopyList by it, and rows
            /// keep the order they had on the wire.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"Order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Order
            {
                get { return _Order; }
                set { _Order = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"Plot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Plot
            {
                get { return _Plot; }
                set { _Plot = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"Pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Pos
            {
                get { return _Pos; }
                set { _Pos = value; }
            }
            /// <summary>
            /// ProductionCycle and ProductionNum are independent ints. No relation between them is
            /// enforced here, and a 0 in either is indistinguishable from absent.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"ProductionCycle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ProductionCycle
            {
                get { return _ProductionCycle; }
                set { _ProductionCycle = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"ProductionNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ProductionNum
            {
                get { return _ProductionNum; }
                set { _ProductionNum = value; }
            }
            /// <summary>
            /// Any int round-trips here, including negatives at the ten-byte varint cost. The
            /// contract sets no lower or upper bound.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"ResetAttDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ResetAttDiamond
            {
                get { return _ResetAttDiamond; }
                set { _ResetAttDiamond = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"Resources", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Resources
            {
                get { return _Resources; }
                set { _Resources = value; }
            }
            /// <summary>
            /// skillLV is an int at tag 31 while skillVI at tag 32 is a string, so despite the
            /// similar names their values are not interchangeable.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"skillLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int skillLV
            {
                get { return _skillLV; }
                set { _skillLV = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"skillVI", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string skillVI
            {
                get { return _skillVI; }
                set { _skillVI = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"SoldierSkilled", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int SoldierSkilled
            {
                get { return _SoldierSkilled; }
                set { _SoldierSkilled = value; }
            }
            /// <summary>
            /// Held as one string, so whatever separator the content uses is not interpreted here.
            /// An empty string and a missing field both read back as "".
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"TDIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string TDIDs
            {
                get { return _TDIDs; }
                set { _TDIDs = value; }
            }
            /// <summary>
            /// The integer key for tag 35 is (35 &lt;&lt; 3) | 0 = 280, written as 98 02, so even a
            /// small Type costs three bytes when non-zero.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int Type
            {
                get { return _Type; }
                set { _Type = value; }
            }
            /// <summary>
            /// UseFood at tag 36 is the highest member. New columns need unused numbers above it,
            /// because reusing a tag would make old data decode into the wrong property.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(int))]
            [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"UseFood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int UseFood
            {
                get { return _UseFood; }
                set { _UseFood = value; }
            }
            /// <summary>
            /// Collects fields whose tags are not listed above, so a row written with extra columns
            /// keeps them when it is read and written again.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// Explicit interface implementation, so the store is reachable only through
            /// IExtensible and is not a public member of the row.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCopy")]
        public class PBCopy : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Created once with the object and has no setter, so callers replace the contents with
            /// Clear and Add rather than assigning a new list.
            /// </summary>
            private readonly global::System.Collections.Generic.List<PBCopyProperty> _CopyList = new global::System.Collections.Generic.List<PBCopyProperty>();
            /// <summary>
            /// Serialized as repeated field 1 with each row length-prefixed. For a row holding only
            /// ID 0, the entry is 0A 02 08 00.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name=@"CopyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<GameData.PBCopyProperty> CopyList => _CopyList;

            /// <summary>
            /// Unknown-field store for the wrapper itself, separate from the per-row stores.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
