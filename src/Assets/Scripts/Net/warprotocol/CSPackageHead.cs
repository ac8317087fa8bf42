/*
 * Defines the client-to-server packet header as a protobuf-net contract, with a required command,
 * message id and sequence number and an optional uid.
 */
using System;
using ProtoBuf;

namespace warprotocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPackageHead")]
    public class CSPackageHead : global::ProtoBuf.IExtensible
    {
    
      private warprotocol.CS_CMD _cmd;
      /// <summary>
      /// IsRequired makes protobuf-net always write the field, even when its value is 0.
      /// TwosComplement sends the enum's int as a plain varint, so a negative value would take ten
      /// bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public warprotocol.CS_CMD cmd
      {
        get { return _cmd; }
        set { _cmd = value; }
      }
      private warprotocol.CS_MSGID _msgid;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public warprotocol.CS_MSGID msgid
      {
        get { return _msgid; }
        set { _msgid = value; }
      }
      private int _seq;
      /// <summary>
      /// For example, seq 300 is written as the key 0x18 followed by the varint 0xAC 0x02.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int seq
      {
        get { return _seq; }
        set { _seq = value; }
      }
      private int _uid = default(int);
      /// <summary>
      /// A uid of 0 is not written. On decoding, a missing field 4 also reads as 0, so 0 and absent
      /// cannot be told apart.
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
