/*
 * Pairs a name string with an integer flag, as one repeated entry of SCBossReward.status,
 * serialized by protobuf-net.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCBossRewardStatus")]
	public class SCBossRewardStatus : IExtensible
	{
		private string _name = string.Empty;
		/// <summary>
		/// Encoded as a plain two's-complement varint, so a negative flag takes ten bytes on the
		/// wire. Zero matches the default and is omitted, so it reads back as 0.
		/// </summary>
		private int _flag = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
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
