/*
 * A protobuf message whose only field is a repeated list of OneReportInfo, each item written as
 * its own length-prefixed entry under field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArenaReportInfo")]
	public class SCArenaReportInfo : IExtensible
	{
		private readonly List<OneReportInfo> _onereportinfo = new List<OneReportInfo>();
		/// <summary>
		/// Store for unknown fields under IExtensible; it stays null until an extension is
		/// requested with createIfMissing set to true.
		/// </summary>
		private IExtension extensionObject;

		[ProtoMember(1, Name = "onereportinfo", DataFormat = DataFormat.Default)]
		public List<OneReportInfo> onereportinfo
		{
			get
			{
				return this._onereportinfo;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
