/*
 * Defines the protobuf-net message CSPackage with an optional head as field 1 and an optional body
 * as field 2, both null unless set. It also implements IExtensible, so protobuf-net can store
 * fields it does not recognise.
 */
using ProtoBuf;
using System;

namespace warprotocol { 
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPackage")]
  public class CSPackage : global::ProtoBuf.IExtensible
  {
    private CSPackageHead _head;
    private CSPackageBody _body;
    private global::ProtoBuf.IExtension extensionObject;
    public CSPackage() {}

    /// <summary>
    /// The field numbers, not the property names, are written on the wire, so changing 1 or 2
    /// breaks compatibility with data already encoded with them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSPackageHead head
    {
      get { return _head; }
      set { _head = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSPackageBody body
    {
      get { return _body; }
      set { _body = value; }
    }
    /// <summary>
    /// protobuf-net keeps unrecognised fields in extensionObject, creating it when createIfMissing
    /// is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
