/*
 * Defines the protobuf-net message SCPackage with an optional head as field 1 and an optional body
 * as field 2, both null unless set. It also implements IExtensible, so fields protobuf-net does
 * not recognise can be kept alongside the known ones.
 */
using System;
using ProtoBuf;


namespace warprotocol { 
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPackage")]
  public class SCPackage : global::ProtoBuf.IExtensible
  {
    private SCPackageHead _head;
    private warprotocol.SCPackageBody _body = null;
    private global::ProtoBuf.IExtension extensionObject;
    public SCPackage() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SCPackageHead head
    {
      get { return _head; }
      set { _head = value; }
    }
    /// <summary>
    /// Field 2 is where the body is read and written; renumbering it breaks compatibility with data
    /// already encoded with it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCPackageBody body
    {
      get { return _body; }
      set { _body = value; }
    }
    /// <summary>
    /// The extension store is created on demand only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
