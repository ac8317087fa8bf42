/*
 * Declares protobuf-net message contracts for team rooms and friends. They are plain classes whose
 * public properties are mapped to numbered protobuf fields by attributes, with no logic beyond
 * storing values. Three envelope types, CSTeamOpReq, SCTeamOp and CSFriendOpReq, each hold one
 * nullable sub-message per operation under its own field number. A caller sets the wanted property
 * and serializes the envelope, and after decoding, the non-null properties show which parts
 * arrived. Integer fields use plain varint encoding, repeated fields are get-only lists that the
 * serializer fills in place, and each class keeps an extension object so fields it does not
 * declare survive a round trip.
 */
namespace warprotocol
{
  /// <summary>
  /// The Name given to ProtoContract is not written to the wire; only the member tag numbers are.
  /// Renaming the class leaves the bytes unchanged, but renumbering a member breaks every peer that
  /// still uses the old numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamFinishCombatBroadcast")]
  public class SCTeamFinishCombatBroadcast : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Starts at 0 to match the DefaultValue attribute below, so protobuf-net omits a zero result
    /// when writing. A reader that never sees tag 1 also keeps 0, so "sent as zero" and "not sent"
    /// cannot be told apart.
    /// </summary>
    private int _result = default(int);
		/// <summary>
		/// Created eagerly and never replaced, because the property has no setter: protobuf-net
		/// decodes each element and adds it to this same list. The list is therefore never null.
		/// Deserializing into an instance that already holds items appends after them rather than
		/// clearing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<OneIndex> _oneindex = new global::System.Collections.Generic.List<OneIndex>();
    private int _discount = default(int);

    /// <summary>
    /// protobuf-net builds instances through this parameterless constructor before reading fields,
    /// so the field initializers above have already run and the list exists by the time elements
    /// are added.
    /// </summary>
    public SCTeamFinishCombatBroadcast() {}

    /// <summary>
    /// TwosComplement writes the int as a plain varint without zigzag. For example, result = 300 is
    /// written as key byte 0x08 followed by AC 02, while result = -1 is sign-extended to 64 bits
    /// and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Each list element is written as its own length-delimited record with key byte 0x12 (tag 2,
    /// wire type 2). An empty list writes nothing at all, which is also why no IsRequired or
    /// DefaultValue applies to it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"oneindex", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OneIndex> oneindex
    {
      get { return _oneindex; }
    }

    /// <summary>
    /// Tag 3 gives key byte 0x18 for this varint. Tags 1 to 3 are all used in this class, so any
    /// new field needs a number outside them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int discount
    {
      get { return _discount; }
      set { _discount = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net meets a field number this class does not declare, or until a
    /// caller asks for it with createIfMissing set to true. The unknown data is kept here so that
    /// re-serializing writes it back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it is reachable only through an IExtensible reference.
    /// It passes the field by ref so the shared helper can create and store the extension lazily.
    /// With createIfMissing false it returns whatever is stored, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Carries a single varint under tag 1. An instance whose roomid is 0 and that holds no extension
  /// data serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SCTeamRoomCloseBroadcast")]
  public class SCTeamRoomCloseBroadcast : global::ProtoBuf.IExtensible
  {

    private int _roomid = default(int);

    public SCTeamRoomCloseBroadcast() {}

    /// <summary>
    /// Same encoding rule as the other int fields: 0 is not written, and negative ids take ten
    /// bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"roomid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int roomid
    {
      get { return _roomid; }
      set { _roomid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Envelope with sixteen optional sub-message properties under tags 1 to 16. Nothing in the class
  /// makes them exclusive: every non-null property is written under its own tag, and null ones are
  /// left out entirely.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSTeamOpReq")]
  public class CSTeamOpReq: global::ProtoBuf.IExtensible {

    /// <summary>
    /// Has no initializer, unlike the fields after it, but a reference field starts null either
    /// way, so it behaves the same as its siblings.
    /// </summary>
    private CSTeamCreateRoomReq _creareroomreq;
    private CSTeamAutoMatchReq _automatchreq = null;
    private CSTeamInviteReq _invitereq = null;
    private CSTeamInviteAskReq _inviteaskreq = null;
    private CSTeamInRoomReq _inroomreq = null;
    private CSTeamSetHeroReq _setheroreq = null;
    private CSTeamReadyReq _readyreq = null;
    private CSTeamSetRoomPasswardReq _setpasswardreq = null;
    private CSTeamOwnerTPlayerReq _tplayerreq = null;
    private CSTeamLeaveRoomReq _leaveroomreq = null;
    private CSTeamChangePosReq _changeposreq = null;
    private CSTeamChangePosAskReq _changeposaskreq = null;
    private CSTeamStartCombatReq _startcombatreq = null;
    private CSTeamFinishCombatReq _finishcombatreq = null;
    private CSTeamAddRoomReq _addroomreq = null;
    private CSTeamAutoMatchCancelReq _automatchcancelreq = null;
    /// <summary>
    /// DataFormat.Default on a class-typed member writes it as a length-prefixed nested message.
    /// Here that is key byte 0x0A (tag 1, wire type 2), then the byte length, then the
    /// sub-message's own fields. DefaultValue(null) matches the field's starting value.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"creareroomreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamCreateRoomReq creareroomreq
    {
      get { return _creareroomreq; }
      set { _creareroomreq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"automatchreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamAutoMatchReq automatchreq
    {
      get { return _automatchreq; }
      set { _automatchreq = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"invitereq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamInviteReq invitereq
    {
      get { return _invitereq; }
      set { _invitereq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"inviteaskreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamInviteAskReq inviteaskreq
    {
      get { return _inviteaskreq; }
      set { _inviteaskreq = value; }
    }

    /// <summary>
    /// Each sub-message serializes independently, including its own extension object. Unknown
    /// fields inside a nested part are kept on that part, not on this envelope.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"inroomreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamInRoomReq inroomreq
    {
      get { return _inroomreq; }
      set { _inroomreq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"setheroreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamSetHeroReq setheroreq
    {
      get { return _setheroreq; }
      set { _setheroreq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"readyreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamReadyReq readyreq
    {
      get { return _readyreq; }
      set { _readyreq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"setpasswardreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamSetRoomPasswardReq setpasswardreq
    {
      get { return _setpasswardreq; }
      set { _setpasswardreq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"tplayerreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamOwnerTPlayerReq tplayerreq
    {
      get { return _tplayerreq; }
      set { _tplayerreq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"leaveroomreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamLeaveRoomReq leaveroomreq
    {
      get { return _leaveroomreq; }
      set { _leaveroomreq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"changeposreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamChangePosReq changeposreq
    {
      get { return _changeposreq; }
      set { _changeposreq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"changeposaskreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamChangePosAskReq changeposaskreq
    {
      get { return _changeposaskreq; }
      set { _changeposaskreq = value; }
    }

    /// <summary>
    /// Setting a property to a fresh, empty instance still writes the tag with length 0. After
    /// decoding, that property is then non-null though all of its fields hold defaults, unlike a
    /// property left null, which writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"startcombatreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamStartCombatReq startcombatreq
    {
      get { return _startcombatreq; }
      set { _startcombatreq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"finishcombatreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamFinishCombatReq finishcombatreq
    {
      get { return _finishcombatreq; }
      set { _finishcombatreq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"addroomreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamAddRoomReq addroomreq
    {
      get { return _addroomreq; }
      set { _addroomreq = value; }
    }

    /// <summary>
    /// Tag 16 is the first that needs a two-byte key: (16 &lt;&lt; 3) | 2 = 130, encoded as 0x82
    /// 0x01. Tags 1 to 15 fit in one byte, so this member costs one extra byte whenever it is
    /// present.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"automatchcancelreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSTeamAutoMatchCancelReq automatchcancelreq
    {
      get { return _automatchcancelreq; }
      set { _automatchcancelreq = value; }
    }
    /// <summary>
    /// This extension object belongs to the envelope instance alone. It is separate from any
    /// extension data held inside the sub-messages it references.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Envelope with seventeen optional sub-message properties under tags 1 to 17. As with
  /// CSTeamOpReq, any number of them may be non-null at once, and only the non-null ones reach the
  /// wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SCTeamOp")]
  public class SCTeamOp : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// All seventeen backing fields start null. After deserialization, only those whose tags
    /// appeared in the input are non-null, which is how a reader can tell which parts a message
    /// carried.
    /// </summary>
    private SCTeamCreateRoomRsq _creareroomrsq= null;
    private SCTeamMatchRoomPush _matchroompush= null;
    private SCTeamInvitePush _invitepush = null;
    private SCTeamInviteAskPush _inviteaskrsq = null;
    private SCTeamInRoomRsq _inroomrsq = null;
    private SCTeamInRoomBroadcast _inroombroad = null;
    private SCTeamSetHeroBroadcast _setherobroad = null;
    private SCTeamReadyRsq _readyrsq = null;
    private SCTeamTPlayerBroadcast _tplayerbroad = null;
    private SCTeamLeaveRoomBroadcast _leavevroad = null;
    private SCTeamChangePosPush _changepospush = null;
    private SCTeamChangePosBroadcast _changeposbroad = null;
    private SCTeamFlushInfoRsq _flushinforsq = null;
    private SCTeamStartCombatBroadcast _startcombatbroad = null;
    private SCTeamFinishCombatBroadcast _finishcombatbroad = null;
    private SCTeamRoomCloseBroadcast _roomclosebroad = null;
    private SCTeamChangePosAskPush _nochangepospush = null;
    /// <summary>
    /// Each Name string repeats the property name rather than the type name. Schema output will
    /// therefore show names such as creareroomrsq and inviteaskrsq, while the wire itself uses only
    /// the tag numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"creareroomrsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamCreateRoomRsq creareroomrsq
    {
      get { return _creareroomrsq; }
      set { _creareroomrsq = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"matchroompush", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamMatchRoomPush matchroompush
    {
      get { return _matchroompush; }
      set { _matchroompush = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"invitepush", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamInvitePush invitepush
    {
      get { return _invitepush; }
      set { _invitepush = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"inviteaskrsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamInviteAskPush inviteaskrsq
    {
      get { return _inviteaskrsq; }
      set { _inviteaskrsq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"inroomrsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamInRoomRsq inroomrsq
    {
      get { return _inroomrsq; }
      set { _inroomrsq = value; }
    }

    /// <summary>
    /// A property's declared type fixes how its bytes are decoded. Two tags may hold different
    /// classes even if their names look alike, and a payload is only read correctly when it lands
    /// under the tag whose type matches its layout.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"inroombroad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamInRoomBroadcast inroombroad
    {
      get { return _inroombroad; }
      set { _inroombroad = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"setherobroad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamSetHeroBroadcast setherobroad
    {
      get { return _setherobroad; }
      set { _setherobroad = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"readyrsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamReadyRsq readyrsq
    {
      get { return _readyrsq; }
      set { _readyrsq = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"tplayerbroad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamTPlayerBroadcast tplayerbroad
    {
      get { return _tplayerbroad; }
      set { _tplayerbroad = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"leavevroad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamLeaveRoomBroadcast leavevroad
    {
      get { return _leavevroad; }
      set { _leavevroad = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"changepospush", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamChangePosPush changepospush
    {
      get { return _changepospush; }
      set { _changepospush = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"changeposbroad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamChangePosBroadcast changeposbroad
    {
      get { return _changeposbroad; }
      set { _changeposbroad = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"flushinforsq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamFlushInfoRsq flushinforsq
    {
      get { return _flushinforsq; }
      set { _flushinforsq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"startcombatbroad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamStartCombatBroadcast startcombatbroad
    {
      get { return _startcombatbroad; }
      set { _startcombatbroad = value; }
    }

    /// <summary>
    /// The nested SCTeamFinishCombatBroadcast brings its own list and int fields. When this
    /// property is null, neither its result nor its oneindex entries are written.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"finishcombatbroad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamFinishCombatBroadcast finishcombatbroad
    {
      get { return _finishcombatbroad; }
      set { _finishcombatbroad = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"roomclosebroad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamRoomCloseBroadcast roomclosebroad
    {
      get { return _roomclosebroad; }
      set { _roomclosebroad = value; }
    }

    /// <summary>
    /// Tag 17 also takes a two-byte key: (17 &lt;&lt; 3) | 2 = 138, encoded as 0x8A 0x01. The
    /// property name and its declared type differ here, but decoding follows the type alone.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name=@"nochangepospush", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  SCTeamChangePosAskPush nochangepospush
    {
      get { return _nochangepospush; }
      set { _nochangepospush = value; }
    }
    /// <summary>
    /// The extension object is created on demand by the helper below. A message whose fields are
    /// all declared here keeps it null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds one varint under tag 1. With beinviter left at 0 nothing is written for it, so the
  /// message body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSFriendAddReq")]
  public class CSFriendAddReq : global::ProtoBuf.IExtensible
  {
    private int _beinviter = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"beinviter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int beinviter
    {
      get { return _beinviter; }
      set { _beinviter = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Two independent varint fields under tags 1 and 2. When both are 0 the encoded message is
  /// empty, and the receiver reads 0 for each.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSFriendAddAskReq")]
  public class CSFriendAddAskReq : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Stores whatever int it is given; no range or set of allowed values is checked in this class,
    /// so any meaning of particular askflag values lives outside it.
    /// </summary>
    private int _askflag = default(int);
    private int _inviter = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"askflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int askflag
    {
      get { return _askflag; }
      set { _askflag = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"inviter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int inviter
    {
      get { return _inviter; }
      set { _inviter = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Carries only a repeated field, so an empty list and an absent field encode identically, as
  /// zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSFriendListReq")]
  public class CSFriendListReq : global::ProtoBuf.IExtensible
  {
		/// <summary>
		/// Read-only and filled in place by protobuf-net, like the other list fields here: the
		/// property exposes this one instance for callers to add to before serializing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<OneId> _oneid = new global::System.Collections.Generic.List<OneId>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"oneid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OneId> oneid
    {
      get { return _oneid; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds one varint under tag 1. A friendid of 0 is omitted on the wire and reads back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSFriendDel")]
  public class CSFriendDel : global::ProtoBuf.IExtensible
  {

    private int _friendid = default(int);

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"friendid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int friendid
    {
      get { return _friendid; }
      set { _friendid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// The string is written length-prefixed as UTF-8 under key byte 0x0A. For example, name = "ab"
  /// encodes as 0A 02 61 62.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSFriendFindName")]
  public class CSFriendFindName : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// The initializer matches the DefaultValue attribute, so a fresh instance and one decoded
    /// without tag 1 hold the same value, and that value is not written when serializing.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds a single varint uid under tag 1; the zero-omission and ten-byte negative rules apply as
  /// for the other int fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSFriendCode")]
  public class CSFriendCode : global::ProtoBuf.IExtensible
  {

    private int _uid = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Same single-int layout as CSFriendCode and CSFriendDel. Only the class type, not the bytes,
  /// tells these messages apart, so a reader must know which one to expect.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSFriendSendItem")]
  public class CSFriendSendItem : global::ProtoBuf.IExtensible
  {

    private int _frienduid = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"frienduid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int frienduid
    {
      get { return _frienduid; }
      set { _frienduid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Envelope with seven optional friend sub-requests under tags 1 to 7. As with the team envelope,
  /// each non-null property is written and null ones are skipped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSFriendOpReq")]
  public class CSFriendOpReq : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// None of these seven fields has an initializer; as references they start null, matching the
    /// DefaultValue(null) on each property.
    /// </summary>
    private CSFriendAddReq _addreq;
    private CSFriendAddAskReq _addaskreq;
    private CSFriendListReq _listreq;
    private CSFriendDel _frienddel;
    private CSFriendFindName _findname;
    private CSFriendCode _code;
    private CSFriendSendItem _senditem;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"addreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSFriendAddReq addreq
    {
      get { return _addreq; }
      set { _addreq = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"addaskreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSFriendAddAskReq addaskreq
    {
      get { return _addaskreq; }
      set { _addaskreq = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"listreq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSFriendListReq listreq
    {
      get { return _listreq; }
      set { _listreq = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"frienddel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSFriendDel frienddel
    {
      get { return _frienddel; }
      set { _frienddel = value; }
    }
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"findname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSFriendFindName findname
    {
      get { return _findname; }
      set { _findname = value; }
    }
    /// <summary>
    /// A sub-message with every field at its default still writes key 0x32 (tag 6, wire type 2) and
    /// a zero length. The reader then sees a non-null code, unlike a property left null.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSFriendCode code
    {
      get { return _code; }
      set { _code = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"senditem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  CSFriendSendItem senditem
    {
      get { return _senditem; }
      set { _senditem = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Wraps one nested OneFriend under tag 1. A null inviter writes nothing, leaving an empty
  /// message that decodes with inviter null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SCFriendAddPush")]
  public class SCFriendAddPush : global::ProtoBuf.IExtensible
  {

    private OneFriend _inviter;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"inviter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  OneFriend inviter
    {
      get { return _inviter; }
      set { _inviter = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Same wire layout as SCFriendPlayerListRsq and SCFriendFindName below: one repeated OneFriend
  /// under tag 1. Bytes produced by any of the three decode into either of the others.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SCFriendListRsq")]
  public class SCFriendListRsq : global::ProtoBuf.IExtensible
  {
		/// <summary>
		/// Decoded OneFriend entries are appended here in the order they appear on the wire, and
		/// that order is kept.
		/// </summary>
		private readonly global::System.Collections.Generic.List<OneFriend> _onefriend = new global::System.Collections.Generic.List<OneFriend>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"onefriend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OneFriend> onefriend
    {
      get { return _onefriend; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Separate type from SCFriendListRsq with identical fields. Callers choose which class to decode
  /// into; the bytes themselves do not say which one was meant.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SCFriendPlayerListRsq")]
  public class SCFriendPlayerListRsq : global::ProtoBuf.IExtensible
  {
		private readonly global::System.Collections.Generic.List<OneFriend> _onefriend = new global::System.Collections.Generic.List<OneFriend>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"onefriend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OneFriend> onefriend
    {
      get { return _onefriend; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Pairs a varint result under tag 1 with an optional nested OneFriend under tag 2. Either can be
  /// absent: a result of 0 is not written, and a null beinviter writes nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SCFriendAddResult")]
  public class SCFriendAddResult : global::ProtoBuf.IExtensible
  {

    private int _result = default(int);
    /// <summary>
    /// Initialized to null explicitly, which a reference field would be anyway; it stays null after
    /// decoding unless tag 2 was present.
    /// </summary>
    private OneFriend _beinviter = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"beinviter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public  OneFriend beinviter
    {
      get { return _beinviter; }
      set { _beinviter = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Third class with the single repeated OneFriend layout under tag 1. Its extension object below
  /// works as in every other class in this namespace.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SCFriendFindName")]
  public class SCFriendFindName : global::ProtoBuf.IExtensible
  {
		private readonly global::System.Collections.Generic.List<OneFriend> _onefriend = new global::System.Collections.Generic.List<OneFriend>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"onefriend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OneFriend> onefriend
    {
      get { return _onefriend; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Delegates to the shared protobuf-net helper with this instance's own field. Each message
    /// object therefore owns its extension data, and nothing is shared between instances.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
