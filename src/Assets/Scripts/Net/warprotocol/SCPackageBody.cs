/*
 * Defines the body of a server-to-client packet as a protobuf-net contract. It mirrors the client
 * body: a set of optional nested messages, each null by default and each under its own field
 * number. When the server serializes, only the members it set are written. On the client, each
 * member whose field arrived becomes a new instance and every other member stays null, so handlers
 * branch on which members are non-null. Unknown field numbers are held in the extension object, so
 * decoding does not fail on them and they are written back if the body is serialized again.
 */
using System;
using ProtoBuf;

namespace warprotocol
{
  /// <summary>
  /// The contract Name is only the message name. The wire bytes carry field numbers, so property
  /// names such as those below can differ from the peer's names without affecting decoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPackageBody")]
  public class SCPackageBody : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null backing field means the field is absent. The null start value matches
    /// DefaultValue(null), so a new body and a decoded body without field 1 look the same.
    /// </summary>
    private warprotocol.SCLoginVerify _userVerify = null;
    /// <summary>
    /// Field 1 is written length-delimited with the key byte 0x0A, computed as (1&lt;&lt;3)|2, then
    /// a varint length and the nested bytes. An empty but non-null instance is still sent, as 0x0A
    /// 0x00, and decodes as a non-null object with default contents.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userVerify", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCLoginVerify userVerify
    {
      get { return _userVerify; }
      // The setter keeps the reference as given, with no copy or validation. Assigning null
      // removes the field from the next serialization.
      set { _userVerify = value; }
    }

    private warprotocol.SCActorList _actorList = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actorList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCActorList actorList
    {
      // The getter hands back the stored instance itself, so edits through it change this body's
      // contents.
      get { return _actorList; }
      set { _actorList = value; }
    }

    private warprotocol.SCSoldierOp _soldierop = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"soldierop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCSoldierOp soldierop
    {
      get { return _soldierop; }
      set { _soldierop = value; }
    }

    private warprotocol.SCChatPush _chatpush = null;
    /// <summary>
    /// The numbers here are assigned independently of the client body. Field 4 in this contract and
    /// field 4 in the client body carry different message types.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"chatpush", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCChatPush chatpush
    {
      get { return _chatpush; }
      set { _chatpush = value; }
    }

    private warprotocol.SCSvrList _getSvrList = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"getSvrList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCSvrList getSvrList
    {
      get { return _getSvrList; }
      set { _getSvrList = value; }
    }

    private warprotocol.SCBeforeChooseSvr _beforechoosesvr = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"beforechoosesvr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCBeforeChooseSvr beforechoosesvr
    {
      get { return _beforechoosesvr; }
      set { _beforechoosesvr = value; }
    }

    private warprotocol.SCCopyOp _copyop = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"copyop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCCopyOp copyop
    {
      get { return _copyop; }
      set { _copyop = value; }
    }

    private warprotocol.SCCityOp _cityOpReq = null;
    /// <summary>
    /// The property name and the type name differ here. Decoding depends only on field number 8 and
    /// the SCCityOp type, not on the name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cityOpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCCityOp cityOpReq
    {
      get { return _cityOpReq; }
      set { _cityOpReq = value; }
    }

    private warprotocol.SCArenaOp _arenaop = null;
    /// <summary>
    /// A field that occurs twice in one stream has its second nested message merged into the first
    /// instance by protobuf rules, not replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"arenaop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCArenaOp arenaop
    {
      get { return _arenaop; }
      set { _arenaop = value; }
    }

    private warprotocol.SCRobOp _robopreq = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"robopreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCRobOp robopreq
    {
      get { return _robopreq; }
      set { _robopreq = value; }
    }

    private warprotocol.SCTeamOp _teamoprsq = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"teamoprsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCTeamOp teamoprsq
    {
      get { return _teamoprsq; }
      set { _teamoprsq = value; }
    }

    private warprotocol.SCFriendOp _friendoprsq = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"friendoprsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCFriendOp friendoprsq
    {
      get { return _friendoprsq; }
      set { _friendoprsq = value; }
    }

    private warprotocol.SCArmyGroupOp _armygrouprsq = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"armygrouprsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCArmyGroupOp armygrouprsq
    {
      get { return _armygrouprsq; }
      set { _armygrouprsq = value; }
    }

    private warprotocol.SCMailOp _mailrsp = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"mailrsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCMailOp mailrsp
    {
      get { return _mailrsp; }
      set { _mailrsp = value; }
    }

    private warprotocol.SCQuestOpRsq _questoprsq = null;
    /// <summary>
    /// Field 15 gives the key (15&lt;&lt;3)|2 = 122, or 0x7A, which is the last length-delimited
    /// key that fits in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"questoprsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCQuestOpRsq questoprsq
    {
      get { return _questoprsq; }
      set { _questoprsq = value; }
    }

    private warprotocol.SCItemOpRsq _itemoprsq = null;
    /// <summary>
    /// Field 16 needs a two-byte key: (16&lt;&lt;3)|2 = 130 is written as 0x82 0x01. Every member
    /// from here on adds that extra byte when present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"itemoprsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCItemOpRsq itemoprsq
    {
      get { return _itemoprsq; }
      set { _itemoprsq = value; }
    }

    private warprotocol.SCActivityOpRsq _activityrsq = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"activityrsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCActivityOpRsq activityrsq
    {
      get { return _activityrsq; }
      set { _activityrsq = value; }
    }

    private warprotocol.SCPayOpRsq _payrsq = null;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"payrsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCPayOpRsq payrsq
    {
      get { return _payrsq; }
      set { _payrsq = value; }
    }

    private warprotocol.SCKeyOpRsq _keyoprsq = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"keyoprsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCKeyOpRsq keyoprsq
    {
      get { return _keyoprsq; }
      set { _keyoprsq = value; }
    }

    private warprotocol.SCPointRsq _pointrsq = null;
    /// <summary>
    /// Field 20 gives the key (20&lt;&lt;3)|2 = 162, sent as 0xA2 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"pointrsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCPointRsq pointrsq
    {
      get { return _pointrsq; }
      set { _pointrsq = value; }
    }

    private warprotocol.SCTravelRsq _travelrsq = null;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"travelrsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCTravelRsq travelrsq
    {
      get { return _travelrsq; }
      set { _travelrsq = value; }
    }

    private warprotocol.SCBossOpRsq _bossrsq = null;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"bossrsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCBossOpRsq bossrsq
    {
      get { return _bossrsq; }
      set { _bossrsq = value; }
    }

    private warprotocol.SCPushMsgRsq _pushmsgrsq = null;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"pushmsgrsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCPushMsgRsq pushmsgrsq
    {
      get { return _pushmsgrsq; }
      set { _pushmsgrsq = value; }
    }

    private warprotocol.SCQuest _questtable = null;
    /// <summary>
    /// Each member uses the same null-default, length-delimited pattern. A new response needs a
    /// field number not yet used in this contract, on both server and client.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"questtable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCQuest questtable
    {
      get { return _questtable; }
      set { _questtable = value; }
    }

    private warprotocol.SCTimeDrowRsq _timedrowrsq = null;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"timedrowrsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCTimeDrowRsq timedrowrsq
    {
      get { return _timedrowrsq; }
      set { _timedrowrsq = value; }
    }

    private warprotocol.SCShareRsp _sharersp = null;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"sharersp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCShareRsp sharersp
    {
      get { return _sharersp; }
      set { _sharersp = value; }
    }

    private warprotocol.SCAuctionRsp _auctionrsp = null;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"auctionrsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCAuctionRsp auctionrsp
    {
      get { return _auctionrsp; }
      set { _auctionrsp = value; }
    }

    private warprotocol.SCEmperor _emperorinfo = null;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"emperorinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCEmperor emperorinfo
    {
      get { return _emperorinfo; }
      set { _emperorinfo = value; }
    }

    private warprotocol.SCBoxQuestionRsp _boxqurstionrsp = null;
    /// <summary>
    /// The property name is used exactly as it stands. Only the number 29 and the type
    /// SCBoxQuestionRsp matter for decoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"boxqurstionrsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCBoxQuestionRsp boxqurstionrsp
    {
      get { return _boxqurstionrsp; }
      set { _boxqurstionrsp = value; }
    }

    private warprotocol.SCWelfareRsp _welfarersp = null;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"welfarersp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCWelfareRsp welfarersp
    {
      get { return _welfarersp; }
      set { _welfarersp = value; }
    }

    private warprotocol.SCServerMng _servermnginfo = null;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"servermnginfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCServerMng servermnginfo
    {
      get { return _servermnginfo; }
      set { _servermnginfo = value; }
    }

    private warprotocol.SCCityBossRsp _citybossrsp = null;
    /// <summary>
    /// Field 32 gives the key (32&lt;&lt;3)|2 = 258, written as 0x82 0x02 because 258 - 256 = 2
    /// plus the continuation bit gives 0x82, and 258&gt;&gt;7 = 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"citybossrsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCCityBossRsp citybossrsp
    {
      get { return _citybossrsp; }
      set { _citybossrsp = value; }
    }

    private warprotocol.SCGMInfoRsp _gmrsp = null;
    /// <summary>
    /// Field 33 is the highest number in this contract. Its key (33&lt;&lt;3)|2 = 266 encodes as
    /// 0x8A 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"gmrsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public warprotocol.SCGMInfoRsp gmrsp
    {
      get { return _gmrsp; }
      set { _gmrsp = value; }
    }
    /// <summary>
    /// Stores fields from the wire that no member here declares. It stays null until protobuf-net
    /// asks for it with createIfMissing true.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, reached through IExtensible by protobuf-net.
    /// With createIfMissing false it returns null when nothing is stored; with true it creates the
    /// store and saves it through the ref argument.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }  
}
