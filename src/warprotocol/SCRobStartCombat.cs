/*
 * Groups an int, two repeated lists and two optional nested messages (tags 1 to 5) into one
 * protobuf-net message. SCRobOp holds it under tag 2.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCRobStartCombat")]
	public class SCRobStartCombat : IExtensible
	{
		private int _citydeflv = 0;
		/// <summary>
		/// Both lists exist from construction and grow by Add or by deserialization. An empty list
		/// writes no bytes.
		/// </summary>
		private readonly List<OneHero> _herolist = new List<OneHero>();
		private readonly List<OneSoldier> _soldierlist = new List<OneSoldier>();
		/// <summary>
		/// This stays null until set. A null member is skipped when writing and stays null when its
		/// tag is absent.
		/// </summary>
		private SCSkillInfo _skillinfo = null;
		private SCPlayerLawInfo _lawinfo = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "citydeflv", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int citydeflv
		{
			get
			{
				return this._citydeflv;
			}
			set
			{
				this._citydeflv = value;
			}
		}

		[ProtoMember(2, Name = "herolist", DataFormat = DataFormat.Default)]
		public List<OneHero> herolist
		{
			get
			{
				return this._herolist;
			}
		}

		[ProtoMember(3, Name = "soldierlist", DataFormat = DataFormat.Default)]
		public List<OneSoldier> soldierlist
		{
			get
			{
				return this._soldierlist;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "skillinfo", DataFormat = DataFormat.Default)]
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

		[ProtoMember(5, IsRequired = false, Name = "lawinfo", DataFormat = DataFormat.Default)]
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

		/// <summary>
		/// Unknown fields are kept here so a read and rewrite does not drop them.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
