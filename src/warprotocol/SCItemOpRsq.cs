/*
 * Wraps two optional sub-messages in one protobuf-net message: SCItemInfoReturn under tag 1 and
 * SCItemRandItem under tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCItemOpRsq")]
	public class SCItemOpRsq : IExtensible
	{
		private SCItemInfoReturn _iteminforeturn = null;
		/// <summary>
		/// Null by default and omitted when null. When set, its payload is the repeated OneItem
		/// list of SCItemRandItem, written length-delimited with key byte 0x12.
		/// </summary>
		private SCItemRandItem _randitem = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "iteminforeturn", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCItemInfoReturn iteminforeturn
		{
			get
			{
				return this._iteminforeturn;
			}
			set
			{
				this._iteminforeturn = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "randitem", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCItemRandItem randitem
		{
			get
			{
				return this._randitem;
			}
			set
			{
				this._randitem = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
