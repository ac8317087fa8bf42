/*
 * Defines the server-to-client packet header as a protobuf-net contract. It carries the same
 * CS_CMD command enum as the client header, plus a required int errno and an optional seq and uid.
 */
using System;
using ProtoBuf;

namespace warprotocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPackageHead")]
  public class SCPackageHead : global::ProtoBuf.IExtensible
  {
    private warprotocol.CS_CMD _cmd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public warprotocol.CS_CMD cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private int _errno;
    /// <summary>
    /// Because errno is required, it is always written, including a value of 0, as a varint of the
    /// int. A negative value would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"errno", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int errno
    {
      get { return _errno; }
      set { _errno = value; }
    }
    private int _seq = default(int);
    /// <summary>
    /// Unlike the client header, seq is optional here. A seq of 0 is left off the wire and decodes
    /// as 0, which is the same result as never setting it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private int _uid = default(int);
    /// <summary>
    /// A uid of 0 is also omitted and reads back as 0 when field 4 is absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
