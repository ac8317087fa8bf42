/*
 * A protobuf record of an itype code, attname and defname strings, a result code and an itime
 * integer, stored as the repeated reportpsq items of SCArmyGroupOp.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArmyGroupReport")]
	public class SCArmyGroupReport : IExtensible
	{
		private int _itype = 0;
		/// <summary>
		/// attname and defname start empty, not null, and an empty value is skipped on encode, so a
		/// decoded report has no null names unless a caller sets one.
		/// </summary>
		private string _attname = string.Empty;
		private string _defname = string.Empty;
		private int _result = 0;
		private int _itime = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "itype", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int itype
		{
			get
			{
				return this._itype;
			}
			set
			{
				this._itype = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "attname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string attname
		{
			get
			{
				return this._attname;
			}
			set
			{
				this._attname = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "defname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string defname
		{
			get
			{
				return this._defname;
			}
			set
			{
				this._defname = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "result", DataFormat = DataFormat.TwosComplement)]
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

		/// <summary>
		/// itime is a signed 32-bit int, so it holds at most 2147483647; negative values take ten
		/// bytes as varints.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "itime", DataFormat = DataFormat.TwosComplement)]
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
