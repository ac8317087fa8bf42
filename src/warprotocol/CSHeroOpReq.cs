/*
 * Groups seven optional hero sub-requests, each a nested message under tags 1 to 7. Every slot
 * starts null and a null slot is not serialized, so a sender fills the slots it needs and a
 * receiver finds the rest null. Nothing in this class checks how many slots are filled.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSHeroOpReq")]
	public class CSHeroOpReq : IExtensible
	{
		/// <summary>
		/// Each backing field maps to one tag below; reordering the fields is harmless, but
		/// changing a ProtoMember number breaks compatibility with peers.
		/// </summary>
		private CSHeroEquipMinUp _equipminup = null;
		private CSHeroEquipMaxUp _equipmaxup = null;
		private CSHeroUpStar _upstar = null;
		private CSHeroSkillPoint _skillpoint = null;
		private CSHeroSkillReset _skillreset = null;
		private CSHeroUpdateSoldier _updatesoldier = null;
		private CSHeroUpTheTitle _uptitle = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "equipminup", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSHeroEquipMinUp equipminup
		{
			get
			{
				return this._equipminup;
			}
			set
			{
				this._equipminup = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "equipmaxup", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSHeroEquipMaxUp equipmaxup
		{
			get
			{
				return this._equipmaxup;
			}
			set
			{
				this._equipmaxup = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "upstar", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSHeroUpStar upstar
		{
			get
			{
				return this._upstar;
			}
			set
			{
				this._upstar = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "skillpoint", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSHeroSkillPoint skillpoint
		{
			get
			{
				return this._skillpoint;
			}
			set
			{
				this._skillpoint = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "skillreset", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSHeroSkillReset skillreset
		{
			get
			{
				return this._skillreset;
			}
			set
			{
				this._skillreset = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "updatesoldier", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSHeroUpdateSoldier updatesoldier
		{
			get
			{
				return this._updatesoldier;
			}
			set
			{
				this._updatesoldier = value;
			}
		}

		/// <summary>
		/// The property name uptitle differs from the type name CSHeroUpTheTitle; only tag 7
		/// matters for the binary encoding.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name = "uptitle", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public CSHeroUpTheTitle uptitle
		{
			get
			{
				return this._uptitle;
			}
			set
			{
				this._uptitle = value;
			}
		}

		/// <summary>
		/// Explicit interface implementation, so it is reached through IExtensible rather than
		/// directly on the class.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
