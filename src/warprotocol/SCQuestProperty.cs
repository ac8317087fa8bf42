/*
 * Holds one quest entry as a protobuf-net message of eight optional fields, tags 1 to 8. The
 * serializer reads and writes it through the public properties, and the private fields only back
 * them. Every backing field starts at the value its DefaultValue names, so a new instance writes
 * nothing for members left untouched.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCQuestProperty")]
	public class SCQuestProperty : IExtensible
	{
		/// <summary>
		/// Each initial value matches its property's DefaultValue, so a field absent from the wire
		/// leaves the same value as one sent at its default.
		/// </summary>
		private int _id = 0;
		private int _type = 0;
		private string _Description = string.Empty;
		private int _condval = 0;
		private string _icon = string.Empty;
		private string _reward = string.Empty;
		private int _Startime = 0;
		private int _Endtime = 0;
		private IExtension extensionObject;

		/// <summary>
		/// Tag numbers, not names, identify fields on the wire. TwosComplement writes an int as a
		/// plain varint, so a negative value takes ten bytes.
		/// </summary>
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

		[ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "Description", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				this._Description = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "condval", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int condval
		{
			get
			{
				return this._condval;
			}
			set
			{
				this._condval = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "icon", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string icon
		{
			get
			{
				return this._icon;
			}
			set
			{
				this._icon = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "reward", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string reward
		{
			get
			{
				return this._reward;
			}
			set
			{
				this._reward = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "Startime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int Startime
		{
			get
			{
				return this._Startime;
			}
			set
			{
				this._Startime = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "Endtime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int Endtime
		{
			get
			{
				return this._Endtime;
			}
			set
			{
				this._Endtime = value;
			}
		}

		/// <summary>
		/// Keeps fields whose tags this class does not declare, so they are written back out on the
		/// next serialize. The holder is made only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
