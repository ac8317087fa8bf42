/*
 * Holds one report record as a flat protobuf-net message of nine optional fields, tags 1 to 9:
 * eight ints and one string. It nests no other message itself. SCRobFinishCombat carries one
 * report and SCRobInfo carries lists of them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCRobReport")]
	public class SCRobReport : IExtensible
	{
		/// <summary>
		/// Each backing field starts at its property's DefaultValue, so a fresh instance serializes
		/// to no bytes for these members.
		/// </summary>
		private int _rivaluid = 0;
		private string _name = string.Empty;
		private int _lv = 0;
		private int _myselflv = 0;
		private int _rivalres = 0;
		private int _result = 0;
		private int _money = 0;
		private int _foods = 0;
		private int _itime = 0;
		private IExtension extensionObject;

		/// <summary>
		/// Tags 1 to 9 fix the wire layout. Renumbering or reusing a tag changes how data already
		/// encoded is read.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "rivaluid", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(4, IsRequired = false, Name = "myselflv", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int myselflv
		{
			get
			{
				return this._myselflv;
			}
			set
			{
				this._myselflv = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "rivalres", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int rivalres
		{
			get
			{
				return this._rivalres;
			}
			set
			{
				this._rivalres = value;
			}
		}

		/// <summary>
		/// Any int is accepted and stored as given, since no range is checked here. Like every
		/// default, 0 is omitted on the wire.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name = "result", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int result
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

		[ProtoMember(7, IsRequired = false, Name = "money", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int money
		{
			get
			{
				return this._money;
			}
			set
			{
				this._money = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "foods", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int foods
		{
			get
			{
				return this._foods;
			}
			set
			{
				this._foods = value;
			}
		}

		[ProtoMember(9, IsRequired = false, Name = "itime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int itime
		{
			get
			{
				return this._itime;
			}
			set
			{
				this._itime = value;
			}
		}

		/// <summary>
		/// Unknown tags go into a lazily created extension object so they are written back
		/// unchanged.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
