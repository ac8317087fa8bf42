/*
 * Describes a combat request with six optional scalar fields and one repeated list of CSDesCityDef
 * nested messages, under tags 1 to 7. Scalars are skipped at their zero defaults, while the list
 * is written element by element and an empty list adds nothing. Field order in the class matches
 * the tag numbers, with the list at tag 5 between result and randnum.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSRobCombat")]
	public class CSRobCombat : IExtensible
	{
		private int _combattype = 0;
		private int _rivaluid = 0;
		private int _citytype = 0;
		/// <summary>
		/// Unsigned and written as a plain varint; a result of 0 is omitted.
		/// </summary>
		private uint _result = 0;
		/// <summary>
		/// Readonly and exposed through a getter only, so callers add entries instead of assigning
		/// a new list.
		/// </summary>
		private readonly List<CSDesCityDef> _citydef = new List<CSDesCityDef>();
		private int _randnum = 0;
		private int _sign = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "combattype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int combattype
		{
			get
			{
				return this._combattype;
			}
			set
			{
				this._combattype = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "rivaluid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int rivaluid
		{
			get
			{
				return this._rivaluid;
			}
			set
			{
				this._rivaluid = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "citytype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int citytype
		{
			get
			{
				return this._citytype;
			}
			set
			{
				this._citytype = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "result", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0U)]
		public uint result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}

		/// <summary>
		/// Repeated fields carry no DefaultValue; when the field is absent the list is simply
		/// empty.
		/// </summary>
		[ProtoMember(5, Name = "citydef", DataFormat = DataFormat.Default)]
		public List<CSDesCityDef> citydef
		{
			get
			{
				return this._citydef;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "randnum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int randnum
		{
			get
			{
				return this._randnum;
			}
			set
			{
				this._randnum = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "sign", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int sign
		{
			get
			{
				return this._sign;
			}
			set
			{
				this._sign = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
