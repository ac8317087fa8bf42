/*
 * Describes one gift activity entry with nine optional protobuf-net fields: four integers (id,
 * type, val, icon), three strings (item, cost, describe) and two integer times (Startime,
 * Endtime). Integers are varints and strings are length-delimited UTF-8, and each is skipped when
 * equal to its default. The item and cost strings are carried as opaque text that nothing in the
 * class parses, so their format is set by whoever fills and reads them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCGiftActivityProperty")]
	public class SCGiftActivityProperty : IExtensible
	{
		private int _id = 0;
		private int _type = 0;
		private int _val = 0;
		private int _icon = 0;
		/// <summary>
		/// The key byte for tag 5 is 0x2A, so a 12-byte UTF-8 item string is written as 0x2A 0x0C
		/// followed by the bytes.
		/// </summary>
		private string _item = string.Empty;
		private string _cost = string.Empty;
		private string _describe = string.Empty;
		/// <summary>
		/// Startime and Endtime are independent ints, and nothing checks that Startime comes before
		/// Endtime. A consumer comparing them must handle an inverted pair or zeros.
		/// </summary>
		private int _Startime = 0;
		private int _Endtime = 0;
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

		[ProtoMember(3, IsRequired = false, Name = "val", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int val
		{
			get
			{
				return this._val;
			}
			set
			{
				this._val = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "icon", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int icon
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

		[ProtoMember(5, IsRequired = false, Name = "item", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string item
		{
			get
			{
				return this._item;
			}
			set
			{
				this._item = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "cost", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string cost
		{
			get
			{
				return this._cost;
			}
			set
			{
				this._cost = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "describe", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string describe
		{
			get
			{
				return this._describe;
			}
			set
			{
				this._describe = value;
			}
		}

		/// <summary>
		/// Encoding is keyed by tag 8 (key byte 0x40), not by the property name, so renaming
		/// Startime does not change the bytes on the wire.
		/// </summary>
		[ProtoMember(8, IsRequired = false, Name = "Startime", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(9, IsRequired = false, Name = "Endtime", DataFormat = DataFormat.TwosComplement)]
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
