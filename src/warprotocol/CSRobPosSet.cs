/*
 * Pairs an integer type at tag 1 with a repeated list of OnePos entries at tag 2; a type of 0
 * equals the default and is left off the wire.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSRobPosSet")]
	public class CSRobPosSet : IExtensible
	{
		private int _type = 0;
		/// <summary>
		/// The list is readonly and is never replaced, so callers add entries to it rather than
		/// assigning a new list.
		/// </summary>
		private readonly List<OnePos> _onepos = new List<OnePos>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		[ProtoMember(2, Name = "onepos", DataFormat = DataFormat.Default)]
		public List<OnePos> onepos
		{
			get
			{
				return this._onepos;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
