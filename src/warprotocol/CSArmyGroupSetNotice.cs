/*
 * Protobuf-net message holding one string, str, as field 1; it is carried as field 6 of
 * CSArmyGroupOpReq.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSArmyGroupSetNotice")]
	public class CSArmyGroupSetNotice : IExtensible
	{
		private string _str = string.Empty;
		private IExtension extensionObject;

		/// <summary>
		/// An empty str matches DefaultValue("") and is not written, so the message then has no
		/// payload at all.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "str", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string str
		{
			get
			{
				return this._str;
			}
			set
			{
				this._str = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
