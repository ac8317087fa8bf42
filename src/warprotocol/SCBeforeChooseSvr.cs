/*
 * A protobuf message holding an optional OneSvr, an accountid string and an isbind integer, all
 * three optional on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCBeforeChooseSvr")]
	public class SCBeforeChooseSvr : IExtensible
	{
		/// <summary>
		/// Null unless field 1 arrives.
		/// </summary>
		private OneSvr _svr = null;
		/// <summary>
		/// accountid defaults to an empty string, which is omitted on encode, so an absent id and
		/// an empty id decode alike.
		/// </summary>
		private string _accountid = string.Empty;
		private int _isbind = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "svr", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public OneSvr svr
		{
			get
			{
				return this._svr;
			}
			set
			{
				this._svr = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "accountid", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string accountid
		{
			get
			{
				return this._accountid;
			}
			set
			{
				this._accountid = value;
			}
		}

		/// <summary>
		/// isbind = 1 encodes as key 0x18 then 0x01.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "isbind", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int isbind
		{
			get
			{
				return this._isbind;
			}
			set
			{
				this._isbind = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
