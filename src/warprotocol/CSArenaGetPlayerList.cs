/*
 * Protobuf-net message with a single int, type, as field number 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSArenaGetPlayerList")]
	public class CSArenaGetPlayerList : IExtensible
	{
		private int _type = 0;
		private IExtension extensionObject;

		/// <summary>
		/// TwosComplement writes a plain varint, so a negative type costs ten bytes; a value of 0
		/// equals DefaultValue and is left off the wire, and a receiver reads 0 from the
		/// initializer.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
