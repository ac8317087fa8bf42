/*
 * Holds a hero id and a flag integer as one repeated entry of SCHouseInfo.pos.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCHousePos")]
	public class SCHousePos : IExtensible
	{
		private int _heroid = 0;
		/// <summary>
		/// A plain int with no range set by the code. A 0 flag matches the default, so it is
		/// skipped on write and reads back as 0.
		/// </summary>
		private int _flag = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "heroid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int heroid
		{
			get
			{
				return this._heroid;
			}
			set
			{
				this._heroid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "flag", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int flag
		{
			get
			{
				return this._flag;
			}
			set
			{
				this._flag = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
