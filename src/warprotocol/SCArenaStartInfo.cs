/*
 * A protobuf message combining a player id, a request type, hero, soldier and position lists, and
 * two optional nested messages for skill and law data. Scalars are varints that are skipped when
 * they are 0, lists are get-only and filled in place during decoding, and the nested messages stay
 * null unless their field arrives.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArenaStartInfo")]
	public class SCArenaStartInfo : IExtensible
	{
		private int _playerid = 0;
		private int _reqtype = 0;
		private readonly List<OneHero> _herolist = new List<OneHero>();
		private readonly List<OneSoldier> _soldierlist = new List<OneSoldier>();
		/// <summary>
		/// Null by default; DefaultValue(null) keeps an unset skillinfo off the wire, so readers
		/// must check for null before use.
		/// </summary>
		private SCSkillInfo _skillinfo = null;
		private readonly List<OnePos> _onepos = new List<OnePos>();
		private SCPlayerLawInfo _lawinfo = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "playerid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int playerid
		{
			get
			{
				return this._playerid;
			}
			set
			{
				this._playerid = value;
			}
		}

		/// <summary>
		/// Under TwosComplement, reqtype = -1 costs ten varint bytes, while a small positive value
		/// such as 2 takes one.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "reqtype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int reqtype
		{
			get
			{
				return this._reqtype;
			}
			set
			{
				this._reqtype = value;
			}
		}

		[ProtoMember(3, Name = "herolist", DataFormat = DataFormat.Default)]
		public List<OneHero> herolist
		{
			get
			{
				return this._herolist;
			}
		}

		[ProtoMember(4, Name = "soldierlist", DataFormat = DataFormat.Default)]
		public List<OneSoldier> soldierlist
		{
			get
			{
				return this._soldierlist;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "skillinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCSkillInfo skillinfo
		{
			get
			{
				return this._skillinfo;
			}
			set
			{
				this._skillinfo = value;
			}
		}

		/// <summary>
		/// Field 6 repeats a length-prefixed OnePos per item, with key byte 0x32 before each one.
		/// </summary>
		[ProtoMember(6, Name = "onepos", DataFormat = DataFormat.Default)]
		public List<OnePos> onepos
		{
			get
			{
				return this._onepos;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "lawinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCPlayerLawInfo lawinfo
		{
			get
			{
				return this._lawinfo;
			}
			set
			{
				this._lawinfo = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
