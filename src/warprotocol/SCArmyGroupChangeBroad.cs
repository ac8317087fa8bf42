/*
 * A protobuf message with two varint fields, a playerid and an aftjob value, each left out of the
 * encoding when it is 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArmyGroupChangeBroad")]
	public class SCArmyGroupChangeBroad : IExtensible
	{
		private int _playerid = 0;
		private int _aftjob = 0;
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
		/// Field 2 gets key byte 0x10; renumbering it breaks any peer still expecting number 2,
		/// which would keep the value only as an unknown field.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "aftjob", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int aftjob
		{
			get
			{
				return this._aftjob;
			}
			set
			{
				this._aftjob = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
