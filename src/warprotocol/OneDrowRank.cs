/*
 * Carries an integer rank at tag 1, a string name at tag 2 and an integer socreval at tag 3. Each
 * field starts at 0 or empty and is left out while it stays there, so an entry with rank 1, an
 * empty name and socreval 0 sends only the bytes 8 and 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneDrowRank")]
	public class OneDrowRank : IExtensible
	{
		private int _rank = 0;
		private string _name = string.Empty;
		private int _socreval = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "rank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int rank
		{
			get
			{
				return this._rank;
			}
			set
			{
				this._rank = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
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

		[ProtoMember(3, IsRequired = false, Name = "socreval", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int socreval
		{
			get
			{
				return this._socreval;
			}
			set
			{
				this._socreval = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
