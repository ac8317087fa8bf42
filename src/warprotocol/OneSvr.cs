/*
 * Protobuf message holding svrid and uin as optional int fields at tags 1 and 2, serialized by
 * protobuf-net from the attributes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneSvr")]
	public class OneSvr : IExtensible
	{
		private int _svrid = 0;
		private int _uin = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "svrid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int svrid
		{
			get
			{
				return this._svrid;
			}
			set
			{
				this._svrid = value;
			}
		}

		/// <summary>
		/// uin is a signed int; a value of 0 is the default and is not sent.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "uin", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int uin
		{
			get
			{
				return this._uin;
			}
			set
			{
				this._uin = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
