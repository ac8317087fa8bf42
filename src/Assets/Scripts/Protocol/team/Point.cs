/*
 * Defines protobuf-net message contracts in the warprotocol namespace for point, march, role,
 * combat and report data, each class mapping its properties to numbered wire fields. Small records
 * (OnePoint, OneMarch, OneRole, OneRoleCombatData, OnePointReport) are nested inside the
 * SC-prefixed messages. SCPointInfoRsq carries lists of points and marches, the start and finish
 * broadcasts carry a single point or march, and SCPointStartCombat and SCPointLookCombat each
 * carry two OneRoleCombatData blocks. The classes hold no logic: protobuf-net reads the
 * attributes, creates instances, sets scalar properties and appends to the getter-only lists.
 * Every class implements IExtensible, so fields with tags it does not declare are kept per
 * instance rather than dropped.
 */
namespace warprotocol{
	using ProtoBuf;
	using System.Collections.Generic;
	
	/// <summary>
	/// Point record nested in SCPointInfoRsq.onepoint and in the finishpoint or startpoint members
	/// of several broadcasts. The Name given to ProtoContract only labels the contract; the wire
	/// carries tag numbers, so the tags, not property or contract names, must stay fixed for both
	/// sides to decode the same bytes.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"OnePoint")]
	public class OnePoint : ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backing fields start at the CLR default, so a point whose message omits tag 1 reads back
		/// with pointid 0, the same as one sent with 0; the two cases cannot be told apart.
		/// </summary>
		private int _pointid = default(int);
		/// <summary>
		/// IsRequired = false together with DefaultValue(0) lets protobuf-net skip writing this
		/// field when it is 0. TwosComplement writes the int as a plain varint: small non-negative
		/// values take one or two bytes, while any negative value is sign-extended and takes ten
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pointid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pointid
		{
			get { return _pointid; }
			set { _pointid = value; }
		}
		private int _armyid = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyid
		{
			get { return _armyid; }
			set { _armyid = value; }
		}
		private int _attnum = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int attnum
		{
			get { return _attnum; }
			set { _attnum = value; }
		}
		/// <summary>
		/// defnum is a separate int; nothing in this class ties it to the number of entries in
		/// defoneid.
		/// </summary>
		private int _defnum = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"defnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defnum
		{
			get { return _defnum; }
			set { _defnum = value; }
		}
		/// <summary>
		/// The list is readonly and exposed through a getter only, so protobuf-net fills it by
		/// calling Add on the existing instance. Deserializing into an object that already holds
		/// entries therefore appends to them instead of replacing them. Repeated fields carry no
		/// DefaultValue, and an empty list writes nothing.
		/// </summary>
		private readonly List<OneId> _defoneid = new List<OneId>();
		[global::ProtoBuf.ProtoMember(5, Name=@"defoneid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OneId> defoneid
		{
			get { return _defoneid; }
		}

		/// <summary>
		/// Tag 6 follows the list at tag 5. A new field must take an unused tag above 6, because
		/// reusing or renumbering a tag makes peers with different layouts misread each other.
		/// </summary>
		private int _attarmyid = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"attarmyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int attarmyid
		{
			get { return _attarmyid; }
			set { _attarmyid = value; }
		}
		/// <summary>
		/// Holds fields read with tags this class does not declare. It stays null until
		/// protobuf-net asks for it with createIfMissing true, and the stored bytes are written
		/// back on serialization, so relaying an object keeps fields from a wider schema.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so it is reachable only through an IExtensible reference, which
		/// is how protobuf-net calls it.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// March record used in SCPointInfoRsq.onmarch and SCPointStartMarchBroad.onemarch. Its
	/// startpoint and finishpoint are plain ints, unlike the OnePoint-typed members with the same
	/// names on the broadcast messages, so code handling both must not mix them up.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"OneMarch")]
	public class OneMarch : ProtoBuf.IExtensible
	{
		/// <summary>
		/// uid is tag 1 here, but tag 3 in OneRole and tag 2 in SCPointFinishMarchBroad and
		/// SCPointCancelBroad. A shared name gives no shared position on the wire.
		/// </summary>
		private int _uid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private int _armyid = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyid
		{
			get { return _armyid; }
			set { _armyid = value; }
		}
		private int _startpoint = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"startpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int startpoint
		{
			get { return _startpoint; }
			set { _startpoint = value; }
		}
		private int _finishpoint = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"finishpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int finishpoint
		{
			get { return _finishpoint; }
			set { _finishpoint = value; }
		}
		/// <summary>
		/// gotime and nowtime are independent ints that both default to 0; the class does not check
		/// how one relates to the other.
		/// </summary>
		private int _gotime = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gotime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gotime
		{
			get { return _gotime; }
			set { _gotime = value; }
		}
		private int _nowtime = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nowtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nowtime
		{
			get { return _nowtime; }
			set { _nowtime = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Role record with ten tagged fields, reused as SCPointOnePoint.onerole entries, as
	/// OneRoleCombatData.playerinfo and as both sides of OnePointReport. Its two string fields are
	/// the only string members in this file.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"OneRole")]
	public class OneRole : ProtoBuf.IExtensible
	{
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _res = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int res
		{
			get { return _res; }
			set { _res = value; }
		}
		private int _uid = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private int _lv = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _armyid = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"armyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyid
		{
			get { return _armyid; }
			set { _armyid = value; }
		}
		/// <summary>
		/// The field is initialised, so a message that omits tag 6 leaves name non-null.
		/// DataFormat.Default for a string means length-prefixed UTF-8 bytes on the wire.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _armyname = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"armyname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string armyname
		{
			get { return _armyname; }
			set { _armyname = value; }
		}
		/// <summary>
		/// gotime here is tag 8, while OneMarch uses tag 5 for its gotime. Tags are scoped to each
		/// message, so matching names across classes share nothing on the wire.
		/// </summary>
		private int _gotime = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gotime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gotime
		{
			get { return _gotime; }
			set { _gotime = value; }
		}
		/// <summary>
		/// state is an int with no enum attached, so any value the sender writes is stored
		/// unchanged, including values no client code handles.
		/// </summary>
		private int _state = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _lefttime = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"lefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lefttime
		{
			get { return _lefttime; }
			set { _lefttime = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Combat setup for one side: hero, soldier, position and tech lists plus single skill, player
	/// and law sub-messages. SCPointStartCombat and SCPointLookCombat each hold two of these, one
	/// under the att prefix and one under def.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"OneRoleCombatData")]
	public class OneRoleCombatData : ProtoBuf.IExtensible
	{
		private readonly List<OneHero> _herolist = new List<OneHero>();
		[global::ProtoBuf.ProtoMember(1, Name=@"herolist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OneHero> herolist
		{
			get { return _herolist; }
		}
		private readonly List<OneSoldier> _soldierlist = new List<OneSoldier>();
		[global::ProtoBuf.ProtoMember(2, Name=@"soldierlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OneSoldier> soldierlist
		{
			get { return _soldierlist; }
		}
		/// <summary>
		/// Unlike the lists, this member is not pre-created. It holds default(SCSkillInfo) until
		/// tag 3 is read, and then protobuf-net builds the nested message from its length-prefixed
		/// bytes.
		/// </summary>
		private SCSkillInfo _skillinfo = default(SCSkillInfo);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skillinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(SCSkillInfo))]
		public SCSkillInfo skillinfo
		{
			get { return _skillinfo; }
			set { _skillinfo = value; }
		}
		/// <summary>
		/// OneRole is a class, so playerinfo is null when tag 4 is absent. Code that reads
		/// playerinfo.uid or any other member must check for null first.
		/// </summary>
		private OneRole _playerinfo = default(OneRole);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OneRole))]
		public OneRole playerinfo
		{
			get { return _playerinfo; }
			set { _playerinfo = value; }
		}
		/// <summary>
		/// For a repeated message field each element is written as its own tag 5 entry, so the
		/// elements keep the order in which they were sent.
		/// </summary>
		private readonly List<OnePos> _onepos = new List<OnePos>();
		[global::ProtoBuf.ProtoMember(5, Name=@"onepos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OnePos> onepos
		{
			get { return _onepos; }
		}

		private SCPlayerLawInfo _lawinfo = default(SCPlayerLawInfo);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lawinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(SCPlayerLawInfo))]
		public SCPlayerLawInfo lawinfo
		{
			get { return _lawinfo; }
			set { _lawinfo = value; }
		}

		private readonly List<OneTechVal> _armytech = new List<OneTechVal>();
		[global::ProtoBuf.ProtoMember(7, Name=@"armytech", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OneTechVal> armytech
		{
			get { return _armytech; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Carries the point list, the march list and four ints in one message. Properties are declared
	/// in a different order from their tags: the lists at 4 and 5 come first, while lefttime is 1.
	/// protobuf-net orders fields by tag, so declaration order has no effect on the bytes.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPointInfoRsq")]
	public class SCPointInfoRsq : ProtoBuf.IExtensible
	{
		/// <summary>
		/// An empty onepoint list writes nothing, so a receiver cannot tell an empty list from one
		/// the sender never filled; both read back with Count 0.
		/// </summary>
		private readonly List<OnePoint> _onepoint = new List<OnePoint>();
		[global::ProtoBuf.ProtoMember(4, Name=@"onepoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OnePoint> onepoint
		{
			get { return _onepoint; }
		}

		/// <summary>
		/// Each onmarch entry is a whole OneMarch message. Nothing in this class resolves its int
		/// startpoint and finishpoint against the onepoint list.
		/// </summary>
		private readonly List<OneMarch> _onmarch = new List<OneMarch>();
		[global::ProtoBuf.ProtoMember(5, Name=@"onmarch", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OneMarch> onmarch
		{
			get { return _onmarch; }
		}

		private int _lefttime = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lefttime
		{
			get { return _lefttime; }
			set { _lefttime = value; }
		}

		private int _actionval = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actionval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int actionval
		{
			get { return _actionval; }
			set { _actionval = value; }
		}
		private int _armyval = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"armyval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyval
		{
			get { return _armyval; }
			set { _armyval = value; }
		}

		/// <summary>
		/// num takes tag 6, after the two lists, so a field added to this message needs tag 7 or
		/// above.
		/// </summary>
		private int _num = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Wraps a single repeated OneRole field at tag 1. An instance with no roles and no retained
	/// unknown fields serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPointOnePoint")]
	public class SCPointOnePoint : ProtoBuf.IExtensible
	{
		private readonly List<OneRole> _onerole = new List<OneRole>();
		[global::ProtoBuf.ProtoMember(1, Name=@"onerole", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OneRole> onerole
		{
			get { return _onerole; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	/// <summary>
	/// Pairs two OneRoleCombatData blocks with two OneLeftHero lists, alternating att and def
	/// across tags 1 to 4. The combat data members are null until their tags are read, while the
	/// two lists always exist and start empty.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPointStartCombat")]
	public class SCPointStartCombat : ProtoBuf.IExtensible
	{
		private OneRoleCombatData _attcombatdata = default(OneRoleCombatData);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attcombatdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OneRoleCombatData))]
		public OneRoleCombatData attcombatdata
		{
			get { return _attcombatdata; }
			set { _attcombatdata = value; }
		}

		/// <summary>
		/// Getter-only, so the only way to empty this list on a reused instance is Clear; there is
		/// no setter to assign a new list.
		/// </summary>
		private readonly List<OneLeftHero> _attonelefthero = new List<OneLeftHero>();
		[global::ProtoBuf.ProtoMember(2, Name=@"attonelefthero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OneLeftHero> attonelefthero
		{
			get { return _attonelefthero; }
		}

		private OneRoleCombatData _defcombatdata = default(OneRoleCombatData);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"defcombatdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OneRoleCombatData))]
		public OneRoleCombatData defcombatdata
		{
			get { return _defcombatdata; }
			set { _defcombatdata = value; }
		}

		private readonly List<OneLeftHero> _defonelefthero = new List<OneLeftHero>();
		[global::ProtoBuf.ProtoMember(4, Name=@"defonelefthero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OneLeftHero> defonelefthero
		{
			get { return _defonelefthero; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	/// <summary>
	/// Three ints naming a point and two uids, at the same tags 1 to 3 as SCPointFinishCombatBroad.
	/// Bytes of that message would parse as this one, with tags 4 and 5 kept in the extension
	/// object, because the bytes do not name their type; the caller must choose the right class.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPointStartCombatBroad")]
	public class SCPointStartCombatBroad : ProtoBuf.IExtensible
	{
		private int _pointid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pointid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pointid
		{
			get { return _pointid; }
			set { _pointid = value; }
		}
		private int _defuid = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defuid
		{
			get { return _defuid; }
			set { _defuid = value; }
		}
		private int _attuid = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int attuid
		{
			get { return _attuid; }
			set { _attuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Adds result at tag 4 and an updated OnePoint at tag 5 to the start-combat fields.
	/// finishpoint is null when the sender omits it.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPointFinishCombatBroad")]
	public class SCPointFinishCombatBroad : ProtoBuf.IExtensible
	{
		private int _pointid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pointid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pointid
		{
			get { return _pointid; }
			set { _pointid = value; }
		}
		private int _defuid = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defuid
		{
			get { return _defuid; }
			set { _defuid = value; }
		}
		private int _attuid = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int attuid
		{
			get { return _attuid; }
			set { _attuid = value; }
		}
		/// <summary>
		/// result is a bare int. With DefaultValue 0, a result of 0 is not written, and an omitted
		/// field reads back as 0.
		/// </summary>
		private int _result = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}

		private OnePoint _finishpoint = default(OnePoint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"finishpoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OnePoint))]
		public OnePoint finishpoint
		{
			get { return _finishpoint; }
			set { _finishpoint = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	/// <summary>
	/// Sends one OneMarch and one OnePoint. Either may be null after deserialization if its tag was
	/// missing from the message.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPointStartMarchBroad")]
	public class SCPointStartMarchBroad : ProtoBuf.IExtensible
	{
		private OneMarch _onemarch = default(OneMarch);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"onemarch", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OneMarch))]
		public OneMarch onemarch
		{
			get { return _onemarch; }
			set { _onemarch = value; }
		}

		private OnePoint _startpoint = default(OnePoint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"startpoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OnePoint))]
		public OnePoint startpoint
		{
			get { return _startpoint; }
			set { _startpoint = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Here result is tag 1 and finishpoint tag 3, whereas SCPointFinishCombatBroad puts result at
	/// 4 and finishpoint at 5, so the two cannot be read with each other's layout.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPointFinishMarchBroad")]
	public class SCPointFinishMarchBroad : ProtoBuf.IExtensible
	{
		private int _result = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private int _uid = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}

		private OnePoint _finishpoint = default(OnePoint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"finishpoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OnePoint))]
		public OnePoint finishpoint
		{
			get { return _finishpoint; }
			set { _finishpoint = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Shares pointid, uid and finishpoint with the finish broadcasts and adds canceltype at tag 4.
	/// canceltype is an int with no enum, so unknown values are kept as read.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPointCancelBroad")]
	public class SCPointCancelBroad : ProtoBuf.IExtensible
	{
		private int _pointid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pointid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pointid
		{
			get { return _pointid; }
			set { _pointid = value; }
		}
		private int _uid = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}

		private OnePoint _finishpoint = default(OnePoint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"finishpoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OnePoint))]
		public OnePoint finishpoint
		{
			get { return _finishpoint; }
			set { _finishpoint = value; }
		}

		private int _canceltype = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"canceltype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int canceltype
		{
			get { return _canceltype; }
			set { _canceltype = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Report entry holding two OneRole records and an int result. definfo is tag 2 and attinfo tag
	/// 3, the reverse of the att-first order in the combat messages, so code that maps by position
	/// rather than by name would swap the sides.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"OnePointReport")]
	public class OnePointReport : ProtoBuf.IExtensible
	{
		private int _videoid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"videoid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int videoid
		{
			get { return _videoid; }
			set { _videoid = value; }
		}
		private OneRole _definfo = default(OneRole);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"definfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OneRole))]
		public OneRole definfo
		{
			get { return _definfo; }
			set { _definfo = value; }
		}
		private OneRole _attinfo = default(OneRole);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OneRole))]
		public OneRole attinfo
		{
			get { return _attinfo; }
			set { _attinfo = value; }
		}

		private int _result = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Holds only a repeated OnePointReport at tag 1. Entries arrive in the order they were
	/// written, and an empty list sends no bytes for this field.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPointReportRsq")]
	public class SCPointReportRsq : ProtoBuf.IExtensible
	{
		private readonly List<OnePointReport> _onereport = new List<OnePointReport>();
		[global::ProtoBuf.ProtoMember(1, Name=@"onereport", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OnePointReport> onereport
		{
			get { return _onereport; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	/// <summary>
	/// Carries the same kinds of data as SCPointStartCombat plus a leading result, but with a
	/// different layout. Tag 1 is a message there and an int here, and the hero lists move from
	/// tags 2 and 4 to tags 4 and 5, so the two messages are not interchangeable.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPointLookCombat")]
	public class SCPointLookCombat : ProtoBuf.IExtensible
	{
		private int _result = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private OneRoleCombatData _attcombatdata = default(OneRoleCombatData);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attcombatdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OneRoleCombatData))]
		public OneRoleCombatData attcombatdata
		{
			get { return _attcombatdata; }
			set { _attcombatdata = value; }
		}
		private OneRoleCombatData _defcombatdata = default(OneRoleCombatData);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"defcombatdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(OneRoleCombatData))]
		public OneRoleCombatData defcombatdata
		{
			get { return _defcombatdata; }
			set { _defcombatdata = value; }
		}
		/// <summary>
		/// These lists hold OneLeftHero like the onelefthero lists on SCPointStartCombat, but under
		/// different names and tags (4 and 5 here, 2 and 4 there). Code copying between the two
		/// messages has to map them by name.
		/// </summary>
		private readonly List<OneLeftHero> _attoneherostart = new List<OneLeftHero>();
		[global::ProtoBuf.ProtoMember(4, Name=@"attoneherostart", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OneLeftHero> attoneherostart
		{
			get { return _attoneherostart; }
		}

		private readonly List<OneLeftHero> _defoneherostart = new List<OneLeftHero>();
		[global::ProtoBuf.ProtoMember(5, Name=@"defoneherostart", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OneLeftHero> defoneherostart
		{
			get { return _defoneherostart; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
