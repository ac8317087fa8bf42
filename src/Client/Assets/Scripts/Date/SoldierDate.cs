/*
 * Defines two protobuf-net contracts: SCSoldierOp optionally carries an SCSoldierStudy under tag
 * 1, and SCSoldierStudy holds a repeated list of OneStudy entries under its own tag 1. The list is
 * created with the object and filled in place during deserialization, so it is never null, while a
 * null soldierstudy is left off the wire entirely.
 */
using System.Collections.Generic;
using UnityEngine;
//武将研究交互
namespace warprotocol{
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"SCSoldierStudy")]
    public class SCSoldierStudy : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Read-only, so callers add OneStudy entries rather than assign a list; an empty list
        /// writes nothing, making an empty SCSoldierStudy zero bytes long.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneStudy> _onestudy = new global::System.Collections.Generic.List<OneStudy>();
        [global::ProtoBuf.ProtoMember(1, Name=@"onestudy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneStudy> onestudy
        {
            get { return _onestudy; }
        }
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"SCSoldierOp")]
    public class SCSoldierOp : global::ProtoBuf.IExtensible
    {
      private warprotocol.SCSoldierStudy _soldierstudy = null;
      private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"soldierstudy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public warprotocol.SCSoldierStudy soldierstudy
        {
            get { return _soldierstudy; }
            set { _soldierstudy = value; }
        }
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
