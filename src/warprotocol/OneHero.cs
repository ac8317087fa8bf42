/*
 * Describes one hero: eight integers at tags 1 to 7 and 10, and two repeated lists, OneHeroSkill
 * at tag 8 and OneHeroEquip at tag 9. Every integer starts at 0 and is left out while it stays 0,
 * and both lists exist from construction, so decoding fills them by appending entries.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "OneHero")]
	public class OneHero : IExtensible
	{
		private int _id = 0;
		/// <summary>
		/// exp is a signed 32-bit int written as a plain varint; 1000 encodes as the two bytes 232
		/// and 7.
		/// </summary>
		private int _exp = 0;
		private int _starid = 0;
		private int _titleid = 0;
		private int _titlelv = 0;
		private int _titleval = 0;
		private int _soldiertypeid = 0;
		/// <summary>
		/// Because the field is readonly, the list can only be changed in place by adding, removing
		/// or clearing; each entry is its own tag 8 record with key byte 66.
		/// </summary>
		private readonly List<OneHeroSkill> _heroskill = new List<OneHeroSkill>();
		/// <summary>
		/// Follows the same pattern as heroskill, with each entry under tag 9 and key byte 74.
		/// </summary>
		private readonly List<OneHeroEquip> _heroequip = new List<OneHeroEquip>();
		private int _convertnum = 0;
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

		[ProtoMember(2, IsRequired = false, Name = "exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "starid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int starid
		{
			get
			{
				return this._starid;
			}
			set
			{
				this._starid = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "titleid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int titleid
		{
			get
			{
				return this._titleid;
			}
			set
			{
				this._titleid = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "titlelv", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int titlelv
		{
			get
			{
				return this._titlelv;
			}
			set
			{
				this._titlelv = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "titleval", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int titleval
		{
			get
			{
				return this._titleval;
			}
			set
			{
				this._titleval = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "soldiertypeid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int soldiertypeid
		{
			get
			{
				return this._soldiertypeid;
			}
			set
			{
				this._soldiertypeid = value;
			}
		}

		[ProtoMember(8, Name = "heroskill", DataFormat = DataFormat.Default)]
		public List<OneHeroSkill> heroskill
		{
			get
			{
				return this._heroskill;
			}
		}

		[ProtoMember(9, Name = "heroequip", DataFormat = DataFormat.Default)]
		public List<OneHeroEquip> heroequip
		{
			get
			{
				return this._heroequip;
			}
		}

		/// <summary>
		/// convertnum takes tag 10, after the two list tags; its key, (10 &lt;&lt; 3) | 0 = 80,
		/// still fits in one byte.
		/// </summary>
		[ProtoMember(10, IsRequired = false, Name = "convertnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int convertnum
		{
			get
			{
				return this._convertnum;
			}
			set
			{
				this._convertnum = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
