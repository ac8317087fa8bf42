/*
 * Protobuf-net message with two int fields, playerid (1) and jobid (2), carried as field 5 of
 * CSArmyGroupOpReq.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSArmyGroupChange")]
	public class CSArmyGroupChange : IExtensible
	{
		/// <summary>
		/// Both fields start at 0, which is also their DefaultValue, so a new instance encodes to
		/// nothing until one is set.
		/// </summary>
		private int _playerid = 0;
		private int _jobid = 0;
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
		/// jobid is an independent field; setting it does not touch playerid.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "jobid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int jobid
		{
			get
			{
				return this._jobid;
			}
			set
			{
				this._jobid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
