/*
 * Defines protobuf-net message contracts built around two wrappers: CSCopyOpReq carries up to
 * eight optional sub-messages under tags 1 to 8, and SCCopyOp carries three under tags 1 to 3. A
 * sender sets the sub-messages it wants and leaves the rest null; the serializer writes only the
 * non-null ones, so the receiver learns which were sent by testing each property against null. The
 * leaf messages hold varint integers that are omitted when zero, and three of them hold repeated
 * lists that exist from construction and are filled in place. Every class keeps an extension
 * object for tags it does not declare.
 */
using System.Collections.Generic;
using UnityEngine;

namespace warprotocol {
    /// <summary>
    /// The one contract here with a required field: pos is always written, so even a zero pos costs
    /// two bytes, 0x08 0x00, whereas an optional zero field costs none.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CopyItemPos")]
    public class CopyItemPos : global::ProtoBuf.IExtensible
    {
      private int _pos;
      private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// No DefaultValue attribute accompanies IsRequired = true, so the serializer has no value
        /// it may skip and emits this field for every instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Four optional varints under tags 1 to 4 followed by a repeated CopyItemPos list under tag 5;
    /// fields equal to zero are dropped, so an instance with only id set to 7 and an empty list
    /// encodes as 0x08 0x07.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSFinishCopyCombat")]
    public class CSFinishCopyCombat : global::ProtoBuf.IExtensible
    {
      private int _id = default(int);
      private int _star = default(int);
      private int _randnum = default(int);
      private int _sign = default(int);
      private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Read-only and allocated with the object, so itempos is never null; callers add
        /// CopyItemPos entries to it, and the serializer appends decoded entries to this same list
        /// instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CopyItemPos> _itempos = new global::System.Collections.Generic.List<CopyItemPos>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        /// <summary>
        /// Tags 3 and 4 are independent optional varints; the class does not compute or check
        /// either value, it only carries what the caller sets.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"randnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int randnum
        {
            get { return _randnum; }
            set { _randnum = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        /// <summary>
        /// Tag 5, key byte 0x2A, one length-delimited record per element in list order. Because
        /// CopyItemPos.pos is required, even an element with pos 0 is non-empty: it is written as
        /// 0x2A 0x02 0x08 0x00, and three such elements take twelve bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"itempos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CopyItemPos> itempos
        {
            get { return _itempos; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSBuyAttNum")]
    public class CSBuyAttNum : global::ProtoBuf.IExtensible
    {
      private int _id;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Three optional varint fields; setting id to 1, heroid to 0 and type to 2 encodes as 0x08
    /// 0x01 0x18 0x02, the zero heroid leaving no bytes at tag 2.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSBindHero")]
    public class CSBindHero : global::ProtoBuf.IExtensible
    {
      private int _id;
      private int _heroid;
      private int _type;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSOpenPack")]
    public class CSOpenPack : global::ProtoBuf.IExtensible
    {
      private int _id;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Holds only the repeated onecopyid list under tag 1, so an instance with an empty list
    /// serializes to zero bytes. Inside CSCopyOpReq it still shows up: a non-null but empty
    /// bindcollect is written as 0x2A 0x00, which a receiver decodes to a non-null object, unlike a
    /// null one that writes nothing.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSBindCollect")]
    public class CSBindCollect : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Created with the object and filled in place, so onecopyid is never null and decoded
        /// entries are appended here.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneCopyId> _onecopyid = new global::System.Collections.Generic.List<OneCopyId>();
        [global::ProtoBuf.ProtoMember(1, Name=@"onecopyid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneCopyId> onecopyid
        {
            get { return _onecopyid; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Two optional varints; a starnum of 3 with type 0 encodes as 0x10 0x03, tag 2's key byte
    /// being 0x10.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSStarReward")]
    public class CSStarReward : global::ProtoBuf.IExtensible
    {
      private int _type;
      private int _starnum;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"starnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int starnum
        {
            get { return _starnum; }
            set { _starnum = value; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Single optional varint under tag 1; a num of 0 is indistinguishable on the wire from a
    /// message where num was never set.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSBuyFoods")]
    public class CSBuyFoods : global::ProtoBuf.IExtensible
    {
      private int _num;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Five optional varints under tags 1 to 5, each skipped when 0. Because they use plain varint
    /// rather than zigzag encoding, an hp of -1 costs ten bytes after its key, while an hp of 1
    /// costs one.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSAttMonsterCombat")]
    public class CSAttMonsterCombat : global::ProtoBuf.IExtensible
    {
      private int _combattype;
      private int _playerid;
      private int _hp;
      private int _randnum;
      private int _sign;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"combattype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int combattype
        {
            get { return _combattype; }
            set { _combattype = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"randnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int randnum
        {
            get { return _randnum; }
            set { _randnum = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Wrapper with eight optional sub-messages under tags 1 to 8, each starting null and written
    /// only when set. Nothing in the class limits how many are set at once; if two are non-null
    /// both are serialized and a receiver sees both. A fully null instance encodes to zero bytes.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSCopyOpReq")]
    public class CSCopyOpReq : global::ProtoBuf.IExtensible
    {
      private CSFinishCopyCombat _finishcopycombat = null;
      private CSBuyAttNum _buyattnum = null;
      private CSBindHero _bindhero = null;
      private CSOpenPack _openpack = null;
      private CSBindCollect _bindcollect = null;
      private CSStarReward _starreward = null;
      private CSBuyFoods _buyfoods = null;
      /// <summary>
      /// Declared without an initializer, but as a reference field it starts null exactly like the
      /// seven fields before it, so attfinish is absent until set.
      /// </summary>
      private CSAttMonsterCombat _attfinish;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tag 1, key byte 0x0A, written as a length-delimited nested message: a CSFinishCopyCombat
        /// with only id 7 set becomes 0x0A 0x02 0x08 0x07. A null value is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"finishcopycombat", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFinishCopyCombat finishcopycombat
        {
            get { return _finishcopycombat; }
            set { _finishcopycombat = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyattnum", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBuyAttNum buyattnum
        {
            get { return _buyattnum; }
            set { _buyattnum = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bindhero", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBindHero bindhero
        {
            get { return _bindhero; }
            set { _bindhero = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"openpack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSOpenPack openpack
        {
            get { return _openpack; }
            set { _openpack = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bindcollect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBindCollect bindcollect
        {
            get { return _bindcollect; }
            set { _bindcollect = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"starreward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSStarReward starreward
        {
            get { return _starreward; }
            set { _starreward = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"buyfoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBuyFoods buyfoods
        {
            get { return _buyfoods; }
            set { _buyfoods = value; }
        }
        /// <summary>
        /// Tag 8 gives key byte 0x42, that is (8 &lt;&lt; 3) | 2; tags up to 15 fit in a single key
        /// byte, so members numbered above 15 take two-byte keys.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"attfinish", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSAttMonsterCombat attfinish
        {
            get { return _attfinish; }
            set { _attfinish = value; }
        }
    
        /// <summary>
        /// Same lazy extension store as the other contracts; it also preserves undeclared tags,
        /// such as a tag 9 found in decoded data.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Single optional varint; this pos is a separate field from CopyItemPos.pos and, unlike that
    /// one, is skipped when 0.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"SCCopyOpenPack")]
    public class SCCopyOpenPack : global::ProtoBuf.IExtensible
    {
      private int _pos;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"SCCopyBindCollect")]
    public class SCCopyBindCollect : global::ProtoBuf.IExtensible
    {
      private int _num;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Combines a varint num, a repeated OneItem list under tag 2 and an optional nested
    /// SCMonsterInfo under tag 3; num 0, an empty list and a null monsterinfo all write nothing, so
    /// such an instance encodes to zero bytes.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"SCCopyFinsih")]
    public class SCCopyFinsih : global::ProtoBuf.IExtensible
    {
      private int _num;
      private SCMonsterInfo _monsterinfo = null;
      private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Never null; the serializer appends each decoded OneItem here, and callers read or add
        /// entries in place.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneItem> _oneitem = new global::System.Collections.Generic.List<OneItem>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name=@"oneitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneItem> oneitem
        {
            get { return _oneitem; }
        }
        /// <summary>
        /// Nested message under tag 3, key byte 0x1A; stays null after decoding when the data has
        /// no tag 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"monsterinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SCMonsterInfo monsterinfo
        {
            get { return _monsterinfo; }
            set { _monsterinfo = value; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Wrapper with three optional sub-messages under tags 1 to 3; as with CSCopyOpReq, each is
    /// written only when non-null, and a non-null but empty one is written as its key followed by a
    /// zero length, such as 0x0A 0x00 for copyopenpack.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"SCCopyOp")]
    public class SCCopyOp : global::ProtoBuf.IExtensible
    {
      private SCCopyOpenPack _copyopenpack = null;
      private SCCopyBindCollect _bindcollect = null;
      private SCCopyFinsih _copyfinish = null;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"copyopenpack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SCCopyOpenPack copyopenpack
        {
            get { return _copyopenpack; }
            set { _copyopenpack = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bindcollect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SCCopyBindCollect bindcollect
        {
            get { return _bindcollect; }
            set { _bindcollect = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"copyfinish", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SCCopyFinsih copyfinish
        {
            get { return _copyfinish; }
            set { _copyfinish = value; }
        }
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
