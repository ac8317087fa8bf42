/*
 * Protobuf-net envelope for army group operations with eight optional sub-messages, numbered 1 to
 * 8: create, apply, ask, tplayer, change, setnotice, active and shopbuy. Every backing field
 * starts null and each property is a plain get/set, so a sender fills in the sub-messages it needs
 * and leaves the rest null. Null sub-messages are omitted on the wire, while each non-null one is
 * written length-delimited under its own number. Nothing in the class limits how many are set at
 * once. Unknown fields from the wire are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSArmyGroupOpReq")]
	public class CSArmyGroupOpReq : IExtensible
	{
		/// <summary>
		/// These eight fields are the only state besides the extension object; the properties read
		/// and write them directly with no checks.
		/// </summary>
		private CSArmyGroupCreate _create = null;
		private CSArmuGroupApply _apply = null;
		private CSArmyGroupAsk _ask = null;
		private CSArmyGroupTPlayer _tplayer = null;
		private CSArmyGroupChange _change = null;
		private CSArmyGroupSetNotice _setnotice = null;
		private CSArmyGroupActive _active = null;
		private CSArmyGroupShopBuy _shopbuy = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "create", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArmyGroupCreate create
		{
			get
			{
				return this._create;
			}
			set
			{
				this._create = value;
			}
		}

		/// <summary>
		/// The apply member uses the type CSArmuGroupApply as named.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "apply", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArmuGroupApply apply
		{
			get
			{
				return this._apply;
			}
			set
			{
				this._apply = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "ask", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArmyGroupAsk ask
		{
			get
			{
				return this._ask;
			}
			set
			{
				this._ask = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "tplayer", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArmyGroupTPlayer tplayer
		{
			get
			{
				return this._tplayer;
			}
			set
			{
				this._tplayer = value;
			}
		}

		/// <summary>
		/// change carries a CSArmyGroupChange, which holds playerid and jobid.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "change", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArmyGroupChange change
		{
			get
			{
				return this._change;
			}
			set
			{
				this._change = value;
			}
		}

		/// <summary>
		/// setnotice carries a CSArmyGroupSetNotice, whose only field is the string str.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name = "setnotice", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArmyGroupSetNotice setnotice
		{
			get
			{
				return this._setnotice;
			}
			set
			{
				this._setnotice = value;
			}
		}

		/// <summary>
		/// active carries the four-int CSArmyGroupActive message.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name = "active", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArmyGroupActive active
		{
			get
			{
				return this._active;
			}
			set
			{
				this._active = value;
			}
		}

		/// <summary>
		/// CSArmyGroupShopBuy is a separate type from the CSArenaShopBuy used by the arena and city
		/// envelopes.
		/// </summary>
		[ProtoMember(8, IsRequired = false, Name = "shopbuy", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArmyGroupShopBuy shopbuy
		{
			get
			{
				return this._shopbuy;
			}
			set
			{
				this._shopbuy = value;
			}
		}

		/// <summary>
		/// Creates the unknown-field store lazily, only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
