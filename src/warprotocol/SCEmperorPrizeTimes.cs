/*
 * Holds two integer counts, normalprize and diamondprize, as optional varint fields, and sits in
 * tag 3 of SCEmperor.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCEmperorPrizeTimes")]
	public class SCEmperorPrizeTimes : IExtensible
	{
		/// <summary>
		/// Independent of diamondprize, since nothing here relates the two counts. A 0 in either
		/// field is omitted and reads back as 0.
		/// </summary>
		private int _normalprize = 0;
		private int _diamondprize = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "normalprize", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int normalprize
		{
			get
			{
				return this._normalprize;
			}
			set
			{
				this._normalprize = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "diamondprize", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int diamondprize
		{
			get
			{
				return this._diamondprize;
			}
			set
			{
				this._diamondprize = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
