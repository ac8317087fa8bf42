/*
 * Protobuf message pairing soldierid with typeid as optional int fields 1 and 2; protobuf-net
 * omits either one while it is 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneSoldier")]
	public class OneSoldier : IExtensible
	{
		private int _soldierid = 0;
		private int _typeid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "soldierid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int soldierid
		{
			get
			{
				return this._soldierid;
			}
			set
			{
				this._soldierid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "typeid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int typeid
		{
			get
			{
				return this._typeid;
			}
			set
			{
				this._typeid = value;
			}
		}

		/// <summary>
		/// Gives protobuf-net the store for unrecognised fields, created lazily and only when
		/// createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
