/*
 * Defines the body of a client-to-server packet as a protobuf-net contract. The body is a set of
 * optional nested request messages, each under its own field number and each null by default. A
 * sender fills one or more members and serializes the object, and only the non-null members reach
 * the wire. On decoding, a member whose field is absent stays null and one that is present becomes
 * a new instance, so readers tell which requests arrived by testing members for null. Fields the
 * contract does not recognise go to the extension object instead of being discarded, and the class
 * itself does not limit how many members may be set.
 */
using System;
using ProtoBuf;

namespace warprotocol
{
  /// <summary>
  /// The contract Name is the message name protobuf-net uses for schema purposes. The encoded bytes
  /// carry only field numbers, never this name or the property names, so renaming a property does
  /// not change the wire format.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPackageBody")]
  public class CSPackageBody : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null backing field means the request is absent. The explicit null start value matches
    /// DefaultValue(null), so a new body and a decoded body without field 1 are in the same state.
    /// </summary>
    private warprotocol.CSUserRegisterReq _userRegisterReq = null;
    /// <summary>
    /// A nested message with DataFormat.Default is written length-delimited. For field 1 that is
    /// the key byte 0x0A, computed as (1&lt;&lt;3)|2, then a varint length, then the nested bytes.
    /// An instance with nothing set inside is still written, as 0x0A 0x00, and decodes to a
    /// non-null empty object. A null member writes no bytes at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userRegisterReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSUserRegisterReq userRegisterReq
    {
      get { return _userRegisterReq; }
      // The setter stores the given reference with no copy or check. Assigning null drops the
      // field from the next serialization.
      set { _userRegisterReq = value; }
    }

    private warprotocol.CSActorListReq _actorListReq = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actorListReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSActorListReq actorListReq
    {
      get { return _actorListReq; }
      set { _actorListReq = value; }
    }

    private warprotocol.CSHeroOpReq _heroOpReq = null;
    /// <summary>
    /// Tag numbers need not be contiguous; this one comes right after 2. The number, not the
    /// declaration order, identifies the field on the wire, so changing it breaks decoding by any
    /// peer that still uses the old number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"heroOpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSHeroOpReq heroOpReq
    {
      get { return _heroOpReq; }
      set { _heroOpReq = value; }
    }

    private warprotocol.CSSoldierOpReq _soldierOpReq = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"soldierOpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSSoldierOpReq soldierOpReq
    {
      get { return _soldierOpReq; }
      set { _soldierOpReq = value; }
    }

    private warprotocol.CSMailOpReq _mailOpReq = null;
    /// <summary>
    /// If the same field number appears twice in one stream, protobuf rules merge the second nested
    /// message into the instance already read instead of replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mailOpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSMailOpReq mailOpReq
    {
      get { return _mailOpReq; }
      set { _mailOpReq = value; }
    }

    private warprotocol.CSChatOpReq _chatOpReq = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"chatOpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSChatOpReq chatOpReq
    {
      get { return _chatOpReq; }
      set { _chatOpReq = value; }
    }

    private warprotocol.CSKeyCode _keycode = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"keycode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSKeyCode keycode
    {
      // The getter returns the stored instance itself. Changes made through it alter what this
      // body will serialize next.
      get { return _keycode; }
      set { _keycode = value; }
    }

    private warprotocol.CSUserGetSvrListReq _userSvrListReq = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"userSvrListReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSUserGetSvrListReq userSvrListReq
    {
      get { return _userSvrListReq; }
      set { _userSvrListReq = value; }
    }

    private warprotocol.CSGMTool _gmtool = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"gmtool", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSGMTool gmtool
    {
      get { return _gmtool; }
      set { _gmtool = value; }
    }

    private warprotocol.CSGetOnlineNumReq _getonlinenumreq = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"getonlinenumreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSGetOnlineNumReq getonlinenumreq
    {
      get { return _getonlinenumreq; }
      set { _getonlinenumreq = value; }
    }

    private warprotocol.CSCopyOpReq _copyOpReq = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"copyOpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSCopyOpReq copyOpReq
    {
      get { return _copyOpReq; }
      set { _copyOpReq = value; }
    }

    private warprotocol.CSCityOpReq _cityOpReq = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"cityOpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSCityOpReq cityOpReq
    {
      get { return _cityOpReq; }
      set { _cityOpReq = value; }
    }

    private warprotocol.CSItemOpReq _itemopreq = null;
    /// <summary>
    /// Field 14 gives the key (14&lt;&lt;3)|2 = 114, or 0x72, which still fits in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"itemopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSItemOpReq itemopreq
    {
      get { return _itemopreq; }
      set { _itemopreq = value; }
    }

    private warprotocol.CSArenaOpReq _arenaopreq = null;
    /// <summary>
    /// Field 15 gives the key (15&lt;&lt;3)|2 = 122, or 0x7A. This is the largest field number
    /// whose length-delimited key fits in a single byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"arenaopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSArenaOpReq arenaopreq
    {
      get { return _arenaopreq; }
      set { _arenaopreq = value; }
    }

    private warprotocol.CSHouseOpReq _houseopreq = null;
    /// <summary>
    /// From field 16 on, the key needs two varint bytes. (16&lt;&lt;3)|2 = 130 is written as 0x82
    /// 0x01, so each member from here on costs one extra byte of overhead when it is set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"houseopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSHouseOpReq houseopreq
    {
      get { return _houseopreq; }
      set { _houseopreq = value; }
    }

    private warprotocol.CSRobOpReq _robopreq = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"robopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSRobOpReq robopreq
    {
      get { return _robopreq; }
      set { _robopreq = value; }
    }

    private warprotocol.CSTeamOpReq _teamopreq = null;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"teamopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSTeamOpReq teamopreq
    {
      get { return _teamopreq; }
      set { _teamopreq = value; }
    }

    private warprotocol.CSFriendOpReq _friendopreq = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"friendopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSFriendOpReq friendopreq
    {
      get { return _friendopreq; }
      set { _friendopreq = value; }
    }

    private warprotocol.CSArmyGroupOpReq _armygroupopreq = null;
    /// <summary>
    /// Field 20 gives the key (20&lt;&lt;3)|2 = 162, sent as the varint 0xA2 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"armygroupopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSArmyGroupOpReq armygroupopreq
    {
      get { return _armygroupopreq; }
      set { _armygroupopreq = value; }
    }

    private warprotocol.CSSkillOpReq _skillopreq = null;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"skillopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSSkillOpReq skillopreq
    {
      get { return _skillopreq; }
      set { _skillopreq = value; }
    }

    private warprotocol.CSShopOpReq _shopopreq = null;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"shopopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSShopOpReq shopopreq
    {
      get { return _shopopreq; }
      set { _shopopreq = value; }
    }

    private warprotocol.CSQuestOpReq _questopreq = null;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"questopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSQuestOpReq questopreq
    {
      get { return _questopreq; }
      set { _questopreq = value; }
    }

    private warprotocol.CSActivityReq _activityopreq = null;
    /// <summary>
    /// Field 24 gives the key (24&lt;&lt;3)|2 = 194, which encodes as 0xC2 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"activityopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSActivityReq activityopreq
    {
      get { return _activityopreq; }
      set { _activityopreq = value; }
    }

    private warprotocol.CSPointReq _pointreq = null;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"pointreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSPointReq pointreq
    {
      get { return _pointreq; }
      set { _pointreq = value; }
    }

    private warprotocol.CSTravelReq _travelreq = null;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"travelreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSTravelReq travelreq
    {
      get { return _travelreq; }
      set { _travelreq = value; }
    }

    private warprotocol.CSBossOpReq _bossreq = null;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"bossreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSBossOpReq bossreq
    {
      get { return _bossreq; }
      set { _bossreq = value; }
    }

    private warprotocol.CSLawOpReq _lawreq = null;
    /// <summary>
    /// Every member keeps the same pattern of a null default and an optional length-delimited
    /// message. Adding another request means a new field number not used elsewhere in this
    /// contract, on both sender and receiver.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"lawreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSLawOpReq lawreq
    {
      get { return _lawreq; }
      set { _lawreq = value; }
    }

    private warprotocol.CSShareReq _sharereq = null;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"sharereq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSShareReq sharereq
    {
      get { return _sharereq; }
      set { _sharereq = value; }
    }

    private warprotocol.CSAuctionReq _auctionreq = null;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"auctionreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSAuctionReq auctionreq
    {
      get { return _auctionreq; }
      set { _auctionreq = value; }
    }

    private warprotocol.CSQuestionReq _questionreq = null;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"questionreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSQuestionReq questionreq
    {
      get { return _questionreq; }
      set { _questionreq = value; }
    }

    private warprotocol.CSEmperor _emperorreq = null;
    /// <summary>
    /// The property name emperorreq is what the getter and setter expose. Only the number 32
    /// matters for decoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"emperorreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSEmperor emperorreq
    {
      get { return _emperorreq; }
      set { _emperorreq = value; }
    }

    private warprotocol.CSHeroConvertReq _heroconvertreq = null;
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"heroconvertreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSHeroConvertReq heroconvertreq
    {
      get { return _heroconvertreq; }
      set { _heroconvertreq = value; }
    }

    private warprotocol.CSServerMng _servermnginfo = null;
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"servermnginfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSServerMng servermnginfo
    {
      get { return _servermnginfo; }
      set { _servermnginfo = value; }
    }

    private warprotocol.CSCityBossReq _citybossreq = null;
    /// <summary>
    /// The highest tag here, 35, gives the key (35&lt;&lt;3)|2 = 282. As a varint that is 0x9A
    /// 0x02, because 282 - 256 = 26 = 0x1A with the continuation bit set, followed by 282&gt;&gt;7
    /// = 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"citybossreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.CSCityBossReq citybossreq
    {
      get { return _citybossreq; }
      set { _citybossreq = value; }
    }
    /// <summary>
    /// Stores fields read from the wire whose numbers match no member here. Serializing the same
    /// object again writes them back out. The store stays null until something asks for it with
    /// createIfMissing true.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an IExtensible
    /// reference, which is how protobuf-net calls it. With createIfMissing false it returns null
    /// when nothing is stored. With true it allocates the store on first use and saves it through
    /// the ref argument.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
