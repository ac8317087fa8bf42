/*
 * Holds a single optional flushtype as a signed varint under tag 1, omitted when zero, so a flush
 * type of 0 cannot be told apart from none.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSRobFlush")]
	public class CSRobFlush : IExtensible
	{
		private int _flushtype = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "flushtype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int flushtype
		{
			get
			{
				return this._flushtype;
			}
			set
			{
				this._flushtype = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
