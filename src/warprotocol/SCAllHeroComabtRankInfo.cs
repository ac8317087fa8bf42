/*
 * Protobuf message holding a repeated list of OnePlayerInfo at tag 1, with each element written as
 * its own length-prefixed entry. The list exists from construction, so an empty message yields an
 * empty list rather than null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCAllHeroComabtRankInfo")]
	public class SCAllHeroComabtRankInfo : IExtensible
	{
		private readonly List<OnePlayerInfo> _oneplayerinfo = new List<OnePlayerInfo>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "oneplayerinfo", DataFormat = DataFormat.Default)]
		public List<OnePlayerInfo> oneplayerinfo
		{
			get
			{
				return this._oneplayerinfo;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
