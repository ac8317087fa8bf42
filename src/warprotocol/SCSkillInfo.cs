/*
 * Carries a single repeated list of OneLv under tag 1, and SCRobStartCombat nests it as its
 * optional skillinfo. The getter-only list is filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "SCSkillInfo")]
	public class SCSkillInfo : IExtensible
	{
		private readonly List<OneLv> _onelv = new List<OneLv>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "onelv", DataFormat = DataFormat.Default)]
		public List<OneLv> onelv
		{
			get
			{
				return this._onelv;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
