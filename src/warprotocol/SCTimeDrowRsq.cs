/*
 * Holds one optional OneDrowRank (tag 1) and a repeated list of the same type (tag 2). The two are
 * independent, and nothing here requires the single entry to also appear in the list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCTimeDrowRsq")]
	public class SCTimeDrowRsq : IExtensible
	{
		private OneDrowRank _myselfrank = null;
		private readonly List<OneDrowRank> _rankinfo = new List<OneDrowRank>();
		private IExtension extensionObject;

		/// <summary>
		/// This is null by default and left off the wire while null.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "myselfrank", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public OneDrowRank myselfrank
		{
			get
			{
				return this._myselfrank;
			}
			set
			{
				this._myselfrank = value;
			}
		}

		[ProtoMember(2, Name = "rankinfo", DataFormat = DataFormat.Default)]
		public List<OneDrowRank> rankinfo
		{
			get
			{
				return this._rankinfo;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
