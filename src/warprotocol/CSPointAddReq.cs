/*
 * Sends two repeated lists, OneLeftHero entries under tag 1 and OnePos entries under tag 2, and
 * writes each element as its own length-prefixed nested message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace warprotocol
{
	[Serializable]
	[ProtoContract(Name = "CSPointAddReq")]
	public class CSPointAddReq : IExtensible
	{
		/// <summary>
		/// Both lists are created once and never replaced; callers fill them through the getters.
		/// </summary>
		private readonly List<OneLeftHero> _onelefthero = new List<OneLeftHero>();
		private readonly List<OnePos> _onepos = new List<OnePos>();
		private IExtension extensionObject;

		[ProtoMember(1, Name = "onelefthero", DataFormat = DataFormat.Default)]
		public List<OneLeftHero> onelefthero
		{
			get
			{
				return this._onelefthero;
			}
		}

		[ProtoMember(2, Name = "onepos", DataFormat = DataFormat.Default)]
		public List<OnePos> onepos
		{
			get
			{
				return this._onepos;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
