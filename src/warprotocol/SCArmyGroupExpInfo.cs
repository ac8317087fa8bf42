/*
 * A one-field protobuf message holding an exp integer as field 1; an exp of 0 produces an empty
 * message, and decoding an empty message yields exp 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArmyGroupExpInfo")]
	public class SCArmyGroupExpInfo : IExtensible
	{
		private int _exp = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
