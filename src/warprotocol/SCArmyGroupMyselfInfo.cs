/*
 * A protobuf message pairing an optional SCArmyGroupInfo with two OneMember lists, hasMember and
 * applyMember; SCArmyGroupOp carries it as myselfinfo.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCArmyGroupMyselfInfo")]
	public class SCArmyGroupMyselfInfo : IExtensible
	{
		private SCArmyGroupInfo _info = null;
		/// <summary>
		/// Both lists share one element type and differ only by field number, 2 versus 3, so
		/// swapping the numbers would swap their contents on decode.
		/// </summary>
		private readonly List<OneMember> _hasMember = new List<OneMember>();
		private readonly List<OneMember> _applyMember = new List<OneMember>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "info", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public SCArmyGroupInfo info
		{
			get
			{
				return this._info;
			}
			set
			{
				this._info = value;
			}
		}

		[ProtoMember(2, Name = "hasMember", DataFormat = DataFormat.Default)]
		public List<OneMember> hasMember
		{
			get
			{
				return this._hasMember;
			}
		}

		[ProtoMember(3, Name = "applyMember", DataFormat = DataFormat.Default)]
		public List<OneMember> applyMember
		{
			get
			{
				return this._applyMember;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
