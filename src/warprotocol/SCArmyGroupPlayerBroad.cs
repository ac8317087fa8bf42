/*
 * A one-field protobuf message holding a playerid; SCArmyGroupOp uses it for both tplayerbroad and
 * leavebroad.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArmyGroupPlayerBroad")]
	public class SCArmyGroupPlayerBroad : IExtensible
	{
		private int _playerid = 0;
		private IExtension extensionObject;

		/// <summary>
		/// playerid = 0 writes nothing, so the encoded message is zero bytes long.
		/// </summary>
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
