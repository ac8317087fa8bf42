/*
 * Carries two int amounts and an optional nested SCRobReport as a protobuf-net message with tags 1
 * to 3. SCRobOp nests it under tag 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCRobFinishCombat")]
	public class SCRobFinishCombat : IExtensible
	{
		private int _money = 0;
		private int _foods = 0;
		private SCRobReport _robreport = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int money
		{
			get
			{
				return this._money;
			}
			set
			{
				this._money = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "foods", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int foods
		{
			get
			{
				return this._foods;
			}
			set
			{
				this._foods = value;
			}
		}

		/// <summary>
		/// A null report is the default and is left off the wire. When present, it is written as a
		/// length-prefixed nested message.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "robreport", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCRobReport robreport
		{
			get
			{
				return this._robreport;
			}
			set
			{
				this._robreport = value;
			}
		}

		/// <summary>
		/// Unknown tags received here are held in a lazily made extension object and written back
		/// out.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
