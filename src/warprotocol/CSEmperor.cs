/*
 * Wraps two optional sub-messages, each embedded as a length-prefixed nested message under its
 * tag. Either, both or neither may be set, since a null member is not written, and a decoded
 * message leaves absent ones null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSEmperor")]
	public class CSEmperor : IExtensible
	{
		/// <summary>
		/// Null until assigned or decoded, so check it before dereferencing.
		/// </summary>
		private CSEmperorBroadReq _emperorbroad = null;
		private CSEmperorPrizeReq _emperorprize = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "emperorbroad", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSEmperorBroadReq emperorbroad
		{
			get
			{
				return this._emperorbroad;
			}
			set
			{
				this._emperorbroad = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "emperorprize", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSEmperorPrizeReq emperorprize
		{
			get
			{
				return this._emperorprize;
			}
			set
			{
				this._emperorprize = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
