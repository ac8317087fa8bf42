/*
 * Protobuf message with three optional int fields, questionid, questionanswer and boxplace, at
 * tags 1 to 3, serialized by protobuf-net from the attributes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneQuestionRecord")]
	public class OneQuestionRecord : IExtensible
	{
		private int _questionid = 0;
		private int _questionanswer = 0;
		private int _boxplace = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "questionid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int questionid
		{
			get
			{
				return this._questionid;
			}
			set
			{
				this._questionid = value;
			}
		}

		/// <summary>
		/// questionanswer uses 0 as its default, so an answer value of 0 is not written and reads
		/// back the same as an absent field.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "questionanswer", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int questionanswer
		{
			get
			{
				return this._questionanswer;
			}
			set
			{
				this._questionanswer = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "boxplace", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int boxplace
		{
			get
			{
				return this._boxplace;
			}
			set
			{
				this._boxplace = value;
			}
		}

		/// <summary>
		/// Returns the unknown-field store, creating it only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
