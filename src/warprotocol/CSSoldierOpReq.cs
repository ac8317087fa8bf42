/*
 * Groups three optional sub-messages at tags 1, 2 and 3, each null until assigned and omitted from
 * the wire while null. A receiver learns which ones were sent by null checks on soldierup,
 * soldierupfinish and soldierstudy; the class itself lets any mix of them be set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSSoldierOpReq")]
	public class CSSoldierOpReq : IExtensible
	{
		private CSSoldierUp _soldierup = null;
		private CSSoldierUpFinish _soldierupfinish = null;
		private CSSoldierStudy _soldierstudy = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "soldierup", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSSoldierUp soldierup
		{
			get
			{
				return this._soldierup;
			}
			set
			{
				this._soldierup = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "soldierupfinish", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSSoldierUpFinish soldierupfinish
		{
			get
			{
				return this._soldierupfinish;
			}
			set
			{
				this._soldierupfinish = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "soldierstudy", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSSoldierStudy soldierstudy
		{
			get
			{
				return this._soldierstudy;
			}
			set
			{
				this._soldierstudy = value;
			}
		}

		/// <summary>
		/// Returns the lazily created store for fields this contract does not declare, so they
		/// survive a read and write cycle.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
