/*
 * Serves as one protobuf message with six optional sub-message slots, tags 1 to 6, each backed by
 * a field that starts out null. A slot left null is not written, so a sender fills the slot or
 * slots it needs and the receiver checks each property for null; nothing in the class limits how
 * many slots are set at once.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSRobOpReq")]
	public class CSRobOpReq : IExtensible
	{
		private CSRobPlayerList _playerlist = null;
		private CSRobCombat _combat = null;
		private CSRobPosSet _posset = null;
		private CSRobFlush _robflush = null;
		private CSRobSetSign _setsign = null;
		private CSRobCityDefReward _citydefreward = null;
		private IExtension extensionObject;

		/// <summary>
		/// A sub-message at tag 1 goes on the wire as key byte 10, from (1 &lt;&lt; 3) | 2, then a
		/// length and the nested bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "playerlist", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSRobPlayerList playerlist
		{
			get
			{
				return this._playerlist;
			}
			set
			{
				this._playerlist = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "combat", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSRobCombat combat
		{
			get
			{
				return this._combat;
			}
			set
			{
				this._combat = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "posset", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSRobPosSet posset
		{
			get
			{
				return this._posset;
			}
			set
			{
				this._posset = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "robflush", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSRobFlush robflush
		{
			get
			{
				return this._robflush;
			}
			set
			{
				this._robflush = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "setsign", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSRobSetSign setsign
		{
			get
			{
				return this._setsign;
			}
			set
			{
				this._setsign = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "citydefreward", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSRobCityDefReward citydefreward
		{
			get
			{
				return this._citydefreward;
			}
			set
			{
				this._citydefreward = value;
			}
		}

		/// <summary>
		/// Fields met while reading that this contract does not declare are kept in
		/// extensionObject, which is created only when asked for with createIfMissing true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
