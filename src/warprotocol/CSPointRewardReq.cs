/*
 * Requests a point reward with two optional signed varints, pointid under tag 1 and armyid under
 * tag 2, each omitted while zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSPointRewardReq")]
	public class CSPointRewardReq : IExtensible
	{
		private int _pointid = 0;
		/// <summary>
		/// An armyid of zero is never transmitted, so the receiver reads back 0 whether or not it
		/// was set.
		/// </summary>
		private int _armyid = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "pointid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int pointid
		{
			get
			{
				return this._pointid;
			}
			set
			{
				this._pointid = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "armyid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int armyid
		{
			get
			{
				return this._armyid;
			}
			set
			{
				this._armyid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
