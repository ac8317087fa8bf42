/*
 * Combines two repeated lists, OneEventId at tag 1 and OneHeroId at tag 2, with an integer
 * starttime at tag 3. Both lists are readonly and built with the object, so reading appends
 * entries to them; an empty list and a starttime of 0 each add nothing to the encoding.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneEvent")]
	public class OneEvent : IExtensible
	{
		private readonly List<OneEventId> _oneeventid = new List<OneEventId>();
		private readonly List<OneHeroId> _oneheroid = new List<OneHeroId>();
		private int _starttime = 0;
		private IExtension extensionObject;

		[ProtoMember(1, Name = "oneeventid", DataFormat = DataFormat.Default)]
		public List<OneEventId> oneeventid
		{
			get
			{
				return this._oneeventid;
			}
		}

		[ProtoMember(2, Name = "oneheroid", DataFormat = DataFormat.Default)]
		public List<OneHeroId> oneheroid
		{
			get
			{
				return this._oneheroid;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "starttime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int starttime
		{
			get
			{
				return this._starttime;
			}
			set
			{
				this._starttime = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
