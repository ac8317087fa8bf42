/*
 * Pairs a hero identifier with a soldier type as two optional signed varints under tags 1 and 2;
 * CSHeroOpReq carries it in its updatesoldier slot.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSHeroUpdateSoldier")]
	public class CSHeroUpdateSoldier : IExtensible
	{
		private int _heroid = 0;
		/// <summary>
		/// Zero is the default and is omitted, so a soldier type of 0 cannot be sent explicitly.
		/// </summary>
		private int _soldiertype = 0;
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

		[ProtoMember(2, IsRequired = false, Name = "soldiertype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int soldiertype
		{
			get
			{
				return this._soldiertype;
			}
			set
			{
				this._soldiertype = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
