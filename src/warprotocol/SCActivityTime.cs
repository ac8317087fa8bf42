/*
 * Protobuf message with id, begintime and endtime as optional int fields at tags 1 to 3; the
 * properties store values as given, without checking that endtime follows begintime.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCActivityTime")]
	public class SCActivityTime : IExtensible
	{
		private int _id = 0;
		/// <summary>
		/// A 0 here equals the default and is not sent, so a reader cannot tell an explicit 0 from
		/// an omitted time.
		/// </summary>
		private int _begintime = 0;
		private int _endtime = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "begintime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int begintime
		{
			get
			{
				return this._begintime;
			}
			set
			{
				this._begintime = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "endtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int endtime
		{
			get
			{
				return this._endtime;
			}
			set
			{
				this._endtime = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
