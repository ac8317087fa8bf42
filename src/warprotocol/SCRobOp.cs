/*
 * Bundles a repeated player list (tag 1) with four optional nested messages (tags 2 to 5), each
 * null until it is set or read from the wire. The code allows any mix of the four in one message.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCRobOp")]
	public class SCRobOp : IExtensible
	{
		/// <summary>
		/// The list is readonly and getter-only: entries are added in place, and it is never null
		/// even when no tag 1 arrives.
		/// </summary>
		private readonly List<SCRobPlayerListInfo> _playerlist = new List<SCRobPlayerListInfo>();
		private SCRobStartCombat _startcombat = null;
		private SCRobFinishCombat _finishcombat = null;
		private SCRobPlayerIdData _playeriddata = null;
		private OneNum _reward = null;
		private IExtension extensionObject;

		[ProtoMember(1, Name = "playerlist", DataFormat = DataFormat.Default)]
		public List<SCRobPlayerListInfo> playerlist
		{
			get
			{
				return this._playerlist;
			}
		}

		/// <summary>
		/// A null member matches its DefaultValue of null and is not written, so the receiver sees
		/// it as absent rather than empty.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "startcombat", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCRobStartCombat startcombat
		{
			get
			{
				return this._startcombat;
			}
			set
			{
				this._startcombat = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "finishcombat", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCRobFinishCombat finishcombat
		{
			get
			{
				return this._finishcombat;
			}
			set
			{
				this._finishcombat = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "playeriddata", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCRobPlayerIdData playeriddata
		{
			get
			{
				return this._playeriddata;
			}
			set
			{
				this._playeriddata = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "reward", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public OneNum reward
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
