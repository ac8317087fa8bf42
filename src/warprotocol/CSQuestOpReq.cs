/*
 * Offers two optional quest operations, getreward and activeget, as nested messages under tags 1
 * and 2. Each is null until set, a null one is not written, and a decoded message leaves absent
 * ones null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSQuestOpReq")]
	public class CSQuestOpReq : IExtensible
	{
		/// <summary>
		/// getreward carries a list, which may arrive empty.
		/// </summary>
		private CSQuestGetReward _getreward = null;
		private CSActiveGet _activeget = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "getreward", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSQuestGetReward getreward
		{
			get
			{
				return this._getreward;
			}
			set
			{
				this._getreward = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "activeget", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSActiveGet activeget
		{
			get
			{
				return this._activeget;
			}
			set
			{
				this._activeget = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
