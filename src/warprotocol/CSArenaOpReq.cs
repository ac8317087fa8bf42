/*
 * Protobuf-net envelope for arena operations, holding five optional sub-messages under field
 * numbers 1 to 5: getplayerlist, combatstartreq, combatfinishreq, shopbuy and scorebuy. Each
 * property is a plain get/set over a private field that starts null, and a null sub-message is
 * omitted when serialized. The setters accept any combination, so every non-null sub-message is
 * written in its own length-delimited field. Fields the class does not declare are kept in the
 * extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSArenaOpReq")]
	public class CSArenaOpReq : IExtensible
	{
		private CSArenaGetPlayerList _getplayerlist = null;
		private CSCombatStartReq _combatstartreq = null;
		private CSCombatFinishReq _combatfinishreq = null;
		private CSArenaShopBuy _shopbuy = null;
		private CSArenaScoreBuy _scorebuy = null;
		private IExtension extensionObject;

		/// <summary>
		/// Field numbers are the wire contract; renumbering one breaks decoding by any peer still
		/// using the old number.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "getplayerlist", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArenaGetPlayerList getplayerlist
		{
			get
			{
				return this._getplayerlist;
			}
			set
			{
				this._getplayerlist = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "combatstartreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSCombatStartReq combatstartreq
		{
			get
			{
				return this._combatstartreq;
			}
			set
			{
				this._combatstartreq = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "combatfinishreq", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSCombatFinishReq combatfinishreq
		{
			get
			{
				return this._combatfinishreq;
			}
			set
			{
				this._combatfinishreq = value;
			}
		}

		/// <summary>
		/// CSArenaShopBuy is the same type CSCityOpReq sends as its field 13, so a change to it
		/// affects both envelopes.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = "shopbuy", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArenaShopBuy shopbuy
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

		[ProtoMember(5, IsRequired = false, Name = "scorebuy", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSArenaScoreBuy scorebuy
		{
			get
			{
				return this._scorebuy;
			}
			set
			{
				this._scorebuy = value;
			}
		}

		/// <summary>
		/// Returns the unknown-field store, creating it on demand only when createIfMissing is
		/// true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
