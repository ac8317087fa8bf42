/*
 * Declares a set of protobuf-net message contracts. Each class binds its private backing fields to
 * numbered wire fields through ProtoMember tags, and the serializer reads and writes by those tag
 * numbers, so renaming a property is harmless but changing a tag breaks data already encoded.
 * Integer fields are varints with a DefaultValue of zero, which lets the serializer leave a zero
 * off the wire and restore it from the field's starting value. CSPlayerPos is the one class here
 * that nests another, holding a repeated list of OnePos. Every class keeps an extension object for
 * incoming tags it does not declare.
 */
using System.Collections.Generic;
using UnityEngine;

namespace warprotocol {
    /// <summary>
    /// Three independent varint fields under tags 1 to 3; an instance with all three at zero
    /// serializes to an empty byte sequence, since each field matches its default and is skipped.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSCityUpLv")]
    public class CSCityUpLv : global::ProtoBuf.IExtensible
    {
      private int _flag;
      private int _type;
      private int _uptype;
      /// <summary>
      /// Stays null until the serializer calls GetExtensionObject with createIfMissing true, which
      /// happens when decoded data contains a tag this class does not declare; those unknown fields
      /// are held here so that serializing the object again writes them back out.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tag 1, varint: a flag of 300 is written as key byte 0x08 then 0xAC 0x02, while a flag of
        /// 0 equals the declared default and produces no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int uptype
        {
            get { return _uptype; }
            set { _uptype = value; }
        }
      
        /// <summary>
        /// Gives the serializer the lazily created extension store; passing the field by ref lets
        /// the library allocate it into extensionObject on first need instead of on every
        /// construction.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Encodes byte-for-byte like CSCityUpLvSpeed, CSCityUpLvFinish, CSPlayerRes and CSNewGuide for
    /// an equal value, because each declares only tag 1 as a varint; nothing in the bytes says
    /// which class produced them, so the reader must already know the type.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSCityCollect")]
    public class CSCityCollect : global::ProtoBuf.IExtensible
    {
      private int _type;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// One entry of CSPlayerPos.onepos pairing pos with heroid; both are plain varints rather than
    /// zigzag, so a negative value still round-trips but costs ten bytes on the wire.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"OnePos")]
    public class OnePos : global::ProtoBuf.IExtensible
    {
      private int _pos;
      private int _heroid;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSPlayerPos")]
    public class CSPlayerPos : global::ProtoBuf.IExtensible
    {
      private int _combat;
      /// <summary>
      /// The explicit default(int) initializer gives the same starting value of 0 as the fields
      /// with no initializer.
      /// </summary>
      private int _postype = default(int);
      private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Created with the object and never replaced, so onepos is never null and callers fill it
        /// with Add; protobuf-net appends decoded entries into this same list, so deserializing
        /// into an already filled instance adds to what is there.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OnePos> _onepos = new global::System.Collections.Generic.List<OnePos>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"combat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int combat
        {
            get { return _combat; }
            set { _combat = value; }
        }
        /// <summary>
        /// Repeated sub-message under tag 2: each OnePos becomes its own length-delimited record
        /// with key byte 0x12, in list order. A single entry with pos 2 and heroid 0 is written as
        /// 0x12 0x02 0x08 0x02, since the zero heroid is skipped; an empty list writes nothing and
        /// duplicate entries are kept.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"onepos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OnePos> onepos
        {
            get { return _onepos; }
        }
        /// <summary>
        /// Tag 3, key byte 0x18: a postype of 5 adds the bytes 0x18 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"postype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int postype
        {
            get { return _postype; }
            set { _postype = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSCityUpLvSpeed")]
    public class CSCityUpLvSpeed : global::ProtoBuf.IExtensible
    {
      private int _type;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Three varint fields; setflag and pos start at an explicit zero that equals their
    /// DefaultValue, so leaving either unset and setting it to 0 produce the same bytes.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSCitySetDef")]
    public class CSCitySetDef : global::ProtoBuf.IExtensible
    {
      private int _setflag = default(int);
      private int _pos = default(int);
      private int _id;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"setflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int setflag
        {
            get { return _setflag; }
            set { _setflag = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// Tag 3, key byte 0x18; like the other two fields it is skipped when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSCityUpLvFinish")]
    public class CSCityUpLvFinish : global::ProtoBuf.IExtensible
    {
      private int _type;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    [global::ProtoBuf.ProtoContract(Name=@"CSPlayerRes")]
    public class CSPlayerRes : global::ProtoBuf.IExtensible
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
  
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSPlayerName")]
    public class CSPlayerName : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Starts as an empty string so the getter does not return null on a fresh object; that value
      /// matches the DefaultValue below, so an empty name is not written and a message without tag
      /// 1 decodes back to an empty name.
      /// </summary>
      private string _name = "";
      private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tag 1, length-delimited UTF-8: a name of "ab" is written as 0x0A 0x02 0x61 0x62, the
        /// second byte being the byte count rather than the character count.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSNewGuide")]
    public class CSNewGuide : global::ProtoBuf.IExtensible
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
    
}
