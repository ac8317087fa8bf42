/*
 * Protobuf-net message wrapping one optional CSGetInfoReq sub-message as field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSActorListReq")]
	public class CSActorListReq : IExtensible
	{
		/// <summary>
		/// Starts null, which matches DefaultValue(null), so an unset request serializes to no
		/// bytes at all for this field.
		/// </summary>
		private CSGetInfoReq _getinforeq = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "getinforeq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSGetInfoReq getinforeq
		{
			get
			{
				return this._getinforeq;
			}
			set
			{
				this._getinforeq = value;
			}
		}

		/// <summary>
		/// Stores fields this class does not declare, so they round-trip unchanged when the message
		/// is re-serialized.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
