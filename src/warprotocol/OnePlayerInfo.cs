/*
 * Protobuf message with seven optional fields at tags 1 to 7: integer id, lv, resid, rank and
 * combat, plus the strings name and armyname. SCAllHeroComabtRankInfo carries a list of these.
 * protobuf-net serializes it from the attributes and omits values equal to 0 or the empty string.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OnePlayerInfo")]
	public class OnePlayerInfo : IExtensible
	{
		private int _id = 0;
		private string _name = string.Empty;
		private int _lv = 0;
		private int _resid = 0;
		private int _rank = 0;
		private int _combat = 0;
		/// <summary>
		/// The empty string is both the initial value and the declared default, so an empty
		/// armyname is never written and an absent one reads back empty.
		/// </summary>
		private string _armyname = string.Empty;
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

		[ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "lv", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int lv
		{
			get
			{
				return this._lv;
			}
			set
			{
				this._lv = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "resid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int resid
		{
			get
			{
				return this._resid;
			}
			set
			{
				this._resid = value;
			}
		}

		/// <summary>
		/// A rank of 0 cannot be told apart on the wire from no rank, since 0 is the default and is
		/// not sent.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "rank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int rank
		{
			get
			{
				return this._rank;
			}
			set
			{
				this._rank = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "combat", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int combat
		{
			get
			{
				return this._combat;
			}
			set
			{
				this._combat = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "armyname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string armyname
		{
			get
			{
				return this._armyname;
			}
			set
			{
				this._armyname = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
