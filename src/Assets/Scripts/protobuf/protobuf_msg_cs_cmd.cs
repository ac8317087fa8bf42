/*
 * Defines the numeric command codes for client-server messages, as one protobuf-net enum whose
 * members each pair a name with a fixed integer. The codes fall into numbered bands that follow
 * the name prefixes: server list and account entries near 10000, gameplay features from 10000 to
 * 11350, and GM entries from 20000. The suffixes REQ, PUSH, BROADCAST and BROAD are part of the
 * names and stay exactly as written. No type here holds state or calls anything, so the only rule
 * to keep is that a value, once in use, keeps the same number.
 */
namespace warprotocol{
  
  /// <summary>
  /// The ProtoContract name sets the enum's name in a generated schema. On the protobuf wire an
  /// enum field carries only its integer, so renaming a member leaves encoded data unchanged.
  /// Renumbering one breaks agreement with any peer built from the old numbers. Members are listed
  /// in strictly ascending value order with no duplicate values; C# accepts duplicate enum values,
  /// so a new code has to be checked by hand against this list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CS_CMD")]
  public enum CS_CMD {
    /// <summary>
    /// Server list and recommendation codes occupy 9970–9971 and 9980–9989, below the account codes
    /// at 9990. No member uses 9972 through 9979. A member added there would still sort correctly,
    /// because the numbers already run upward through the list.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_SET_RECOMMEND_SERVER_REQ", Value=9970)]
    CS_REQ_CMD_SERVER_SET_RECOMMEND_SERVER_REQ = 9970,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_GET_RECOMMEND_SERVER_REQ", Value=9971)]
    CS_REQ_CMD_SERVER_GET_RECOMMEND_SERVER_REQ = 9971,
    /// <summary>
    /// As a protobuf varint, 9980 (binary 10 0110 1111 1100, 14 bits) encodes in two bytes, since
    /// two varint bytes hold up to 16383. Every code from 9970 to 11350 therefore costs two bytes
    /// when written as an enum field.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_LIST_AVAILABLE_REQ", Value=9980)]
    CS_REQ_CMD_SERVER_LIST_AVAILABLE_REQ = 9980,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_GM_LIST_ALL_REQ", Value=9981)]
    CS_REQ_CMD_SERVER_GM_LIST_ALL_REQ = 9981,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_GM_UPDATE_REQ", Value=9982)]
    CS_REQ_CMD_SERVER_GM_UPDATE_REQ = 9982,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_GM_ADD_REQ", Value=9983)]
    CS_REQ_CMD_SERVER_GM_ADD_REQ = 9983,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_GM_DEL_REQ", Value=9984)]
    CS_REQ_CMD_SERVER_GM_DEL_REQ = 9984,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_GET_ABOARD_REQ", Value=9985)]
    CS_REQ_CMD_SERVER_GET_ABOARD_REQ = 9985,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_SET_ABOARD_REQ", Value=9986)]
    CS_REQ_CMD_SERVER_SET_ABOARD_REQ = 9986,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_GET_UPDATE_ADDRESS_REQ", Value=9987)]
    CS_REQ_CMD_SERVER_GET_UPDATE_ADDRESS_REQ = 9987,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_SET_UPDATE_ADDRESS_REQ", Value=9988)]
    CS_REQ_CMD_SERVER_SET_UPDATE_ADDRESS_REQ = 9988,
    /// <summary>
    /// The spelling of this member and of its attribute name are used as they stand. Both strings
    /// must stay identical so that the C# name and the schema name agree.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMS_SERRVER_ALL_INFO_REQ", Value=9989)]
    CS_REQ_CMS_SERRVER_ALL_INFO_REQ = 9989,
    /// <summary>
    /// Account codes run 9990 to 9993 with no gaps. After them, no member uses 9994 through 9997,
    /// and server selection picks up again at 9998.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACCOUNT_LOGIN_REQ", Value=9990)]
    CS_REQ_CMD_ACCOUNT_LOGIN_REQ = 9990,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACCOUNT_BIND_REQ", Value=9991)]
    CS_REQ_CMD_ACCOUNT_BIND_REQ = 9991,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACCOUNT_REGISTER_REQ", Value=9992)]
    CS_REQ_CMD_ACCOUNT_REGISTER_REQ = 9992,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACCOUNT_REG_REQ", Value=9993)]
    CS_REQ_CMD_ACCOUNT_REG_REQ = 9993,
    /// <summary>
    /// 9998 and 9999 lead straight into 10000, so this pair and the block after it form one
    /// unbroken run from 9998 to 10027.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHOSE_SVR", Value=9998)]
    CS_REQ_CMD_CHOSE_SVR = 9998,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_BEFORE_CHOSE_SVR", Value=9999)]
    CS_REQ_CMD_BEFORE_CHOSE_SVR = 9999,
    /// <summary>
    /// From 10000 the codes run without a gap to 10027. The entries cover actor, city, currency,
    /// guide and purchase actions, with a new number for each. A code added here needs the next
    /// free value after 10027, or it must go into the gap at 10028–10029.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SVRLIST", Value=10000)]
    CS_REQ_CMD_SVRLIST = 10000,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACTORLIST", Value=10001)]
    CS_REQ_CMD_ACTORLIST = 10001,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SET_NAME", Value=10002)]
    CS_REQ_CMD_SET_NAME = 10002,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SET_HEADRESOURCE", Value=10003)]
    CS_REQ_CMD_SET_HEADRESOURCE = 10003,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ADD_HP", Value=10004)]
    CS_REQ_CMD_ADD_HP = 10004,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHANGE_POSITION", Value=10005)]
    CS_REQ_CMD_CHANGE_POSITION = 10005,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CITY_UP_LV_REQ", Value=10006)]
    CS_REQ_CMD_CITY_UP_LV_REQ = 10006,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CITY_COLLECT_REQ", Value=10007)]
    CS_REQ_CMD_CITY_COLLECT_REQ = 10007,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CITY_SPEED_REQ", Value=10008)]
    CS_REQ_CMD_CITY_SPEED_REQ = 10008,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CITY_SET_DEF_REQ", Value=10009)]
    CS_REQ_CMD_CITY_SET_DEF_REQ = 10009,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CITY_UP_FINISH_REQ", Value=10010)]
    CS_REQ_CMD_CITY_UP_FINISH_REQ = 10010,
    /// <summary>
    /// In C#, casting an int from incoming data to CS_CMD never throws, even if the number is not
    /// listed here. Code that turns a raw number into this enum must check it, for example with
    /// Enum.IsDefined, before trusting the name.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ADD_MONEY_REQ", Value=10011)]
    CS_REQ_CMD_ADD_MONEY_REQ = 10011,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EAT_ADD_HP_REQ", Value=10012)]
    CS_REQ_CMD_EAT_ADD_HP_REQ = 10012,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIST_PAY_REQ", Value=10013)]
    CS_REQ_CMD_FRIST_PAY_REQ = 10013,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_NEW_GUIDE_REQ", Value=10014)]
    CS_REQ_CMD_NEW_GUIDE_REQ = 10014,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COMBAT_SYNC_REQ", Value=10015)]
    CS_REQ_CMD_COMBAT_SYNC_REQ = 10015,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FUNCTION_GUIDE_REQ", Value=10016)]
    CS_REQ_CMD_FUNCTION_GUIDE_REQ = 10016,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ADD_DIAMOND_REQ", Value=10017)]
    CS_REQ_CMD_ADD_DIAMOND_REQ = 10017,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FUND_BUY_REQ", Value=10018)]
    CS_REQ_CMD_FUND_BUY_REQ = 10018,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FUND_GET_REQ", Value=10019)]
    CS_REQ_CMD_FUND_GET_REQ = 10019,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SKILL_UP_LV_REQ", Value=10020)]
    CS_REQ_CMD_SKILL_UP_LV_REQ = 10020,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACTIVE_GET_REQ", Value=10021)]
    CS_REQ_CMD_ACTIVE_GET_REQ = 10021,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_NOWTIME_REQ", Value=10022)]
    CS_REQ_CMD_NOWTIME_REQ = 10022,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COIN_1_REQ", Value=10023)]
    CS_REQ_CMD_COIN_1_REQ = 10023,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_VIP_GIFT_REQ", Value=10024)]
    CS_REQ_CMD_VIP_GIFT_REQ = 10024,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_BUY_GROWTH_PLAN_REQ", Value=10025)]
    CS_REQ_CMD_BUY_GROWTH_PLAN_REQ = 10025,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WISH_REQ", Value=10026)]
    CS_REQ_CMD_WISH_REQ = 10026,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WISH_REWARD_REQ", Value=10027)]
    CS_REQ_CMD_WISH_REWARD_REQ = 10027,
    /// <summary>
    /// The codes jump from 10027 to 10030. The three entries here (10030–10032) form their own
    /// small run, and no member uses 10028 or 10029.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_ACT_REQ", Value=10030)]
    CS_REQ_CMD_SERVER_ACT_REQ = 10030,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACT_BUY_REQ", Value=10031)]
    CS_REQ_CMD_ACT_BUY_REQ = 10031,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SYNC_SER_ACT_REQ", Value=10032)]
    CS_REQ_CMD_SYNC_SER_ACT_REQ = 10032,
    /// <summary>
    /// This single entry at 10036 sits alone. No member uses 10033 through 10035 or 10037 through
    /// 10042, and the next run starts at 10043.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HEATBEAT", Value=10036)]
    CS_REQ_CMD_HEATBEAT = 10036,
    /// <summary>
    /// Codes 10043 to 10045 run unbroken, and nothing else is assigned until 10050.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_REGISTE", Value=10043)]
    CS_REQ_CMD_REGISTE = 10043,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_VERIFY", Value=10044)]
    CS_REQ_CMD_VERIFY = 10044,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_RAND_NAME_REQ", Value=10045)]
    CS_REQ_CMD_RAND_NAME_REQ = 10045,
    /// <summary>
    /// Item codes take 10050 to 10053. The value 10060 that follows stands alone, and no member
    /// uses 10054 through 10059.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ITEM_USE", Value=10050)]
    CS_REQ_CMD_ITEM_USE = 10050,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ITEM_OPEN", Value=10051)]
    CS_REQ_CMD_ITEM_OPEN = 10051,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ITEM_SELL", Value=10052)]
    CS_REQ_CMD_ITEM_SELL = 10052,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ITEM_BUY", Value=10053)]
    CS_REQ_CMD_ITEM_BUY = 10053,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GET_MONTH_CARD", Value=10060)]
    CS_REQ_CMD_GET_MONTH_CARD = 10060,
    /// <summary>
    /// Hero codes take 10080 to 10086 without gaps. They are followed by soldier codes at 10100 to
    /// 10102, and no member uses 10087 through 10099.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_UP_TITLE", Value=10080)]
    CS_REQ_CMD_HERO_UP_TITLE = 10080,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_UP_STAR", Value=10081)]
    CS_REQ_CMD_HERO_UP_STAR = 10081,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_EQUIP_MIN_UP", Value=10082)]
    CS_REQ_CMD_HERO_EQUIP_MIN_UP = 10082,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_EQUIP_MAX_UP", Value=10083)]
    CS_REQ_CMD_HERO_EQUIP_MAX_UP = 10083,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_SKILL_ADD_POINT", Value=10084)]
    CS_REQ_CMD_HERO_SKILL_ADD_POINT = 10084,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_UPDATE_SOLDIER", Value=10085)]
    CS_REQ_CMD_HERO_UPDATE_SOLDIER = 10085,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_SKILL_RESET", Value=10086)]
    CS_REQ_CMD_HERO_SKILL_RESET = 10086,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SOLDIER_STUDY", Value=10100)]
    CS_REQ_CMD_SOLDIER_STUDY = 10100,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SOLDIER_UP", Value=10101)]
    CS_REQ_CMD_SOLDIER_UP = 10101,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SOLDIER_UP_FINISH", Value=10102)]
    CS_REQ_CMD_SOLDIER_UP_FINISH = 10102,
    /// <summary>
    /// From 10111, codes run unbroken to 10131. COPY takes 10111–10116, MONSTER 10117–10119, ARENA
    /// 10120–10128, RANK 10129 and COIN_SHOP 10130–10131. The run is 21 codes in all, and no member
    /// uses 10103 through 10110.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COPY_FINISH_COMBAT", Value=10111)]
    CS_REQ_CMD_COPY_FINISH_COMBAT = 10111,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COPY_BUY_ATT_NUM", Value=10112)]
    CS_REQ_CMD_COPY_BUY_ATT_NUM = 10112,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COPY_BIND_HERO", Value=10113)]
    CS_REQ_CMD_COPY_BIND_HERO = 10113,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COPY_OPEN_PACK", Value=10114)]
    CS_REQ_CMD_COPY_OPEN_PACK = 10114,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COPY_BIND_COLLECT", Value=10115)]
    CS_REQ_CMD_COPY_BIND_COLLECT = 10115,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COPY_STAR_REWARD", Value=10116)]
    CS_REQ_CMD_COPY_STAR_REWARD = 10116,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MONSTER_FINISH_COMBAT", Value=10117)]
    CS_REQ_CMD_MONSTER_FINISH_COMBAT = 10117,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MONSTER_INFO_SHARE_REQ", Value=10118)]
    CS_REQ_CMD_MONSTER_INFO_SHARE_REQ = 10118,
    /// <summary>
    /// A member ending in PUSH sits inside the same numbered band as the REQ members beside it.
    /// Request and push codes share one number space, and the suffix is the only thing that marks
    /// which is which.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MONSTER_INFO_SHARE_PUSH", Value=10119)]
    CS_REQ_CMD_MONSTER_INFO_SHARE_PUSH = 10119,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARENA_PLAYER_LIST_REQ", Value=10120)]
    CS_REQ_CMD_ARENA_PLAYER_LIST_REQ = 10120,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARENA_SHOP_BUY_REQ", Value=10121)]
    CS_REQ_CMD_ARENA_SHOP_BUY_REQ = 10121,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARENA_SCORE_BUY_REQ", Value=10122)]
    CS_REQ_CMD_ARENA_SCORE_BUY_REQ = 10122,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARENA_RANK_REQ", Value=10123)]
    CS_REQ_CMD_ARENA_RANK_REQ = 10123,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARENA_REPORT_REQ", Value=10124)]
    CS_REQ_CMD_ARENA_REPORT_REQ = 10124,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARENA_START_COMBAT_REQ", Value=10125)]
    CS_REQ_CMD_ARENA_START_COMBAT_REQ = 10125,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARENA_FINISH_COMBAT_REQ", Value=10126)]
    CS_REQ_CMD_ARENA_FINISH_COMBAT_REQ = 10126,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARENA_SHOP_FLUSH_REQ", Value=10127)]
    CS_REQ_CMD_ARENA_SHOP_FLUSH_REQ = 10127,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARENA_BUY_CHALLENGE_NUM_REQ", Value=10128)]
    CS_REQ_CMD_ARENA_BUY_CHALLENGE_NUM_REQ = 10128,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_RANK_TYPE_REQ", Value=10129)]
    CS_REQ_CMD_RANK_TYPE_REQ = 10129,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COIN_SHOP_BUY_REQ", Value=10130)]
    CS_REQ_CMD_COIN_SHOP_BUY_REQ = 10130,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COIN_SHOP_FLUSH_REQ", Value=10131)]
    CS_REQ_CMD_COIN_SHOP_FLUSH_REQ = 10131,
    /// <summary>
    /// HOUSE and TIME_DROW entries are interleaved within 10140–10146. The numbers follow list
    /// order, not grouping by prefix, so a value cannot be found from its prefix alone.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HOUSE_BUY_REQ", Value=10140)]
    CS_REQ_CMD_HOUSE_BUY_REQ = 10140,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HOUSE_FLUSH_REQ", Value=10141)]
    CS_REQ_CMD_HOUSE_FLUSH_REQ = 10141,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TIME_DROW_REQ", Value=10142)]
    CS_REQ_CMD_TIME_DROW_REQ = 10142,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TIME_DROW_INFO_REQ", Value=10143)]
    CS_REQ_CMD_TIME_DROW_INFO_REQ = 10143,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HOUSE_SHARE_REQ", Value=10144)]
    CS_REQ_CMD_HOUSE_SHARE_REQ = 10144,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HOUSE_SHARE_BROADCAST", Value=10145)]
    CS_REQ_CMD_HOUSE_SHARE_BROADCAST = 10145,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HOUSE_GETSHARE_REQ", Value=10146)]
    CS_REQ_CMD_HOUSE_GETSHARE_REQ = 10146,
    /// <summary>
    /// ROB codes take 10150 to 10158. No member uses 10159, and the TEAM band starts at 10160.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ROB_SIGN_SET_REQ", Value=10150)]
    CS_REQ_CMD_ROB_SIGN_SET_REQ = 10150,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ROB_FLUSH_REQ", Value=10151)]
    CS_REQ_CMD_ROB_FLUSH_REQ = 10151,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ROB_POS_SET_REQ", Value=10152)]
    CS_REQ_CMD_ROB_POS_SET_REQ = 10152,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ROB_PLAYER_LIST_REQ", Value=10153)]
    CS_REQ_CMD_ROB_PLAYER_LIST_REQ = 10153,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ROB_START_COMBAT_REQ", Value=10154)]
    CS_REQ_CMD_ROB_START_COMBAT_REQ = 10154,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ROB_FINISH_COMBAT_REQ", Value=10155)]
    CS_REQ_CMD_ROB_FINISH_COMBAT_REQ = 10155,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ROB_CITY_REWARD_REQ", Value=10156)]
    CS_REQ_CMD_ROB_CITY_REWARD_REQ = 10156,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ROB_CHECK_RIVAL_SAFE_TIME_REQ", Value=10157)]
    CS_REQ_CMD_ROB_CHECK_RIVAL_SAFE_TIME_REQ = 10157,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ROB_AUTO_ADD_NUM_REQ", Value=10158)]
    CS_REQ_CMD_ROB_AUTO_ADD_NUM_REQ = 10158,
    /// <summary>
    /// TEAM codes fill every value from 10160 to 10191, 32 members in all, mixing REQ, PUSH and
    /// BROADCAST suffixes. Related entries are not always adjacent: CHANGE_POS_ASK_REQ is 10180
    /// while CHANGE_POS_ASK_PUSH is 10189. Adding a TEAM code means using 10192 to 10199 or moving
    /// outside the band.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_CREATE_ROOM_REQ", Value=10160)]
    CS_REQ_CMD_TEAM_CREATE_ROOM_REQ = 10160,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_AUTO_MATCH_REQ", Value=10161)]
    CS_REQ_CMD_TEAM_AUTO_MATCH_REQ = 10161,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_FINISH_MATCH_PUSH", Value=10162)]
    CS_REQ_CMD_TEAM_FINISH_MATCH_PUSH = 10162,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_INVITE_REQ", Value=10163)]
    CS_REQ_CMD_TEAM_INVITE_REQ = 10163,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_INVITE_PUSH", Value=10164)]
    CS_REQ_CMD_TEAM_INVITE_PUSH = 10164,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_INVITE_ASK_REQ", Value=10165)]
    CS_REQ_CMD_TEAM_INVITE_ASK_REQ = 10165,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_INVITE_ASK_PUSH", Value=10166)]
    CS_REQ_CMD_TEAM_INVITE_ASK_PUSH = 10166,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_IN_ROOM_REQ", Value=10167)]
    CS_REQ_CMD_TEAM_IN_ROOM_REQ = 10167,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_IN_ROOM_BROADCAST", Value=10168)]
    CS_REQ_CMD_TEAM_IN_ROOM_BROADCAST = 10168,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_SET_HERO_REQ", Value=10169)]
    CS_REQ_CMD_TEAM_SET_HERO_REQ = 10169,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_SET_HERO_BROADCAST", Value=10170)]
    CS_REQ_CMD_TEAM_SET_HERO_BROADCAST = 10170,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_READY_REQ", Value=10171)]
    CS_REQ_CMD_TEAM_READY_REQ = 10171,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_READY_BROADCAST", Value=10172)]
    CS_REQ_CMD_TEAM_READY_BROADCAST = 10172,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_SET_ROOM_PASSWORD_REQ", Value=10173)]
    CS_REQ_CMD_TEAM_SET_ROOM_PASSWORD_REQ = 10173,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_OWNER_T_PLAYER_REQ", Value=10174)]
    CS_REQ_CMD_TEAM_OWNER_T_PLAYER_REQ = 10174,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_T_PLAYER_BROADCAST", Value=10175)]
    CS_REQ_CMD_TEAM_T_PLAYER_BROADCAST = 10175,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_LEAVE_ROOM_REQ", Value=10176)]
    CS_REQ_CMD_TEAM_LEAVE_ROOM_REQ = 10176,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_LEAVE_ROOM_BROADCAST", Value=10177)]
    CS_REQ_CMD_TEAM_LEAVE_ROOM_BROADCAST = 10177,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_CHANGE_POS_REQ", Value=10178)]
    CS_REQ_CMD_TEAM_CHANGE_POS_REQ = 10178,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_CHANGE_POS_PUSH", Value=10179)]
    CS_REQ_CMD_TEAM_CHANGE_POS_PUSH = 10179,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_CHANGE_POS_ASK_REQ", Value=10180)]
    CS_REQ_CMD_TEAM_CHANGE_POS_ASK_REQ = 10180,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_CHANGE_POS_BROADCAST", Value=10181)]
    CS_REQ_CMD_TEAM_CHANGE_POS_BROADCAST = 10181,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_START_COMBAT_REQ", Value=10182)]
    CS_REQ_CMD_TEAM_START_COMBAT_REQ = 10182,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_FINISH_COMBAT_REQ", Value=10183)]
    CS_REQ_CMD_TEAM_FINISH_COMBAT_REQ = 10183,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_ADD_ROOM_REQ", Value=10184)]
    CS_REQ_CMD_TEAM_ADD_ROOM_REQ = 10184,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_FLUSH_INFO_REQ", Value=10185)]
    CS_REQ_CMD_TEAM_FLUSH_INFO_REQ = 10185,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_START_COMBAT_BROADCAST", Value=10186)]
    CS_REQ_CMD_TEAM_START_COMBAT_BROADCAST = 10186,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_FINISH_COMBAT_BROADCAST", Value=10187)]
    CS_REQ_CMD_TEAM_FINISH_COMBAT_BROADCAST = 10187,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_ROOM_CLOSE_BROADCAST", Value=10188)]
    CS_REQ_CMD_TEAM_ROOM_CLOSE_BROADCAST = 10188,
    /// <summary>
    /// This push code sits at 10189, nine places after the ask request at 10180. Pairing codes by
    /// arithmetic offset would not hold across this band.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_CHANGE_POS_ASK_PUSH", Value=10189)]
    CS_REQ_CMD_TEAM_CHANGE_POS_ASK_PUSH = 10189,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_AUTO_MATCH_CANCEL_REQ", Value=10190)]
    CS_REQ_CMD_TEAM_AUTO_MATCH_CANCEL_REQ = 10190,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TEAM_ROOM_INFO_PUSH", Value=10191)]
    CS_REQ_CMD_TEAM_ROOM_INFO_PUSH = 10191,
    /// <summary>
    /// FRIEND codes take 10200 to 10211 without gaps, with REQ and PUSH members interleaved. No
    /// member uses 10212 through 10219, and sign-in and share codes start at 10220.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_ADD_REQ", Value=10200)]
    CS_REQ_CMD_FRIEND_ADD_REQ = 10200,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_ADD_PUSH", Value=10201)]
    CS_REQ_CMD_FRIEND_ADD_PUSH = 10201,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_ADD_ASK_REQ", Value=10202)]
    CS_REQ_CMD_FRIEND_ADD_ASK_REQ = 10202,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_ADD_ASK_PUSH", Value=10203)]
    CS_REQ_CMD_FRIEND_ADD_ASK_PUSH = 10203,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_LIST_REQ", Value=10204)]
    CS_REQ_CMD_FRIEND_LIST_REQ = 10204,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_FLUSH_REQ", Value=10205)]
    CS_REQ_CMD_FRIEND_FLUSH_REQ = 10205,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_SEND_FOODS_REQ", Value=10206)]
    CS_REQ_CMD_FRIEND_SEND_FOODS_REQ = 10206,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_LIST_OFFLINE_REQ", Value=10207)]
    CS_REQ_CMD_FRIEND_LIST_OFFLINE_REQ = 10207,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_DEL_REQ", Value=10208)]
    CS_REQ_CMD_FRIEND_DEL_REQ = 10208,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_FIND_NAME_REQ", Value=10209)]
    CS_REQ_CMD_FRIEND_FIND_NAME_REQ = 10209,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_CODE_REQ", Value=10210)]
    CS_REQ_CMD_FRIEND_CODE_REQ = 10210,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FRIEND_DEL_BROAD_REQ", Value=10211)]
    CS_REQ_CMD_FRIEND_DEL_BROAD_REQ = 10211,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_IN_REQ", Value=10220)]
    CS_REQ_CMD_SIGN_IN_REQ = 10220,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_IN_TOTAL_GET_REQ", Value=10221)]
    CS_REQ_CMD_SIGN_IN_TOTAL_GET_REQ = 10221,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SHARE_REWARD_REQ", Value=10222)]
    CS_REQ_CMD_SHARE_REWARD_REQ = 10222,
    /// <summary>
    /// ARMY codes fill every value from 10230 to 10257, 28 members in all. The ARMY_GROUP,
    /// ARMY_SHOP and ARMY prefixes are mixed, and BROAD and PUSH members sit between the REQ
    /// members.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_LIST_REQ", Value=10230)]
    CS_REQ_CMD_ARMY_GROUP_LIST_REQ = 10230,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_INFO_REQ", Value=10231)]
    CS_REQ_CMD_ARMY_GROUP_INFO_REQ = 10231,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_CREATE_REQ", Value=10232)]
    CS_REQ_CMD_ARMY_GROUP_CREATE_REQ = 10232,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_APPLY_REQ", Value=10233)]
    CS_REQ_CMD_ARMY_GROUP_APPLY_REQ = 10233,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_CHANGE_REQ", Value=10234)]
    CS_REQ_CMD_ARMY_GROUP_CHANGE_REQ = 10234,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_T_REQ", Value=10235)]
    CS_REQ_CMD_ARMY_GROUP_T_REQ = 10235,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_ASK_REQ", Value=10236)]
    CS_REQ_CMD_ARMY_GROUP_ASK_REQ = 10236,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_DEL_REQ", Value=10237)]
    CS_REQ_CMD_ARMY_GROUP_DEL_REQ = 10237,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_LEAVE_REQ", Value=10238)]
    CS_REQ_CMD_ARMY_GROUP_LEAVE_REQ = 10238,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_SET_NOTICE_REQ", Value=10239)]
    CS_REQ_CMD_ARMY_GROUP_SET_NOTICE_REQ = 10239,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_APPLY_BROAD", Value=10240)]
    CS_REQ_CMD_ARMY_GROUP_APPLY_BROAD = 10240,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_CREATE_BROAD", Value=10241)]
    CS_REQ_CMD_ARMY_GROUP_CREATE_BROAD = 10241,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_T_BROAD", Value=10242)]
    CS_REQ_CMD_ARMY_GROUP_T_BROAD = 10242,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_ENTER_BROAD", Value=10243)]
    CS_REQ_CMD_ARMY_GROUP_ENTER_BROAD = 10243,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_LEAVE_BROAD", Value=10244)]
    CS_REQ_CMD_ARMY_GROUP_LEAVE_BROAD = 10244,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_SET_NOTICE_BROAD", Value=10245)]
    CS_REQ_CMD_ARMY_GROUP_SET_NOTICE_BROAD = 10245,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_IN_PUSH", Value=10246)]
    CS_REQ_CMD_ARMY_GROUP_IN_PUSH = 10246,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_T_PUSH", Value=10247)]
    CS_REQ_CMD_ARMY_GROUP_T_PUSH = 10247,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_NO_APPLY_BROAD", Value=10248)]
    CS_REQ_CMD_ARMY_GROUP_NO_APPLY_BROAD = 10248,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_FIND_REQ", Value=10249)]
    CS_REQ_CMD_ARMY_GROUP_FIND_REQ = 10249,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_ACTIVE_REQ", Value=10250)]
    CS_REQ_CMD_ARMY_GROUP_ACTIVE_REQ = 10250,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_EXP_REQ", Value=10251)]
    CS_REQ_CMD_ARMY_GROUP_EXP_REQ = 10251,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_SHOP_BUY_REQ", Value=10252)]
    CS_REQ_CMD_ARMY_SHOP_BUY_REQ = 10252,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_SHOP_FLUSH_REQ", Value=10253)]
    CS_REQ_CMD_ARMY_SHOP_FLUSH_REQ = 10253,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_START_BOSS_REQ", Value=10254)]
    CS_REQ_CMD_ARMY_START_BOSS_REQ = 10254,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_REPORT_REQ", Value=10255)]
    CS_REQ_CMD_ARMY_REPORT_REQ = 10255,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_TECH_UP_REQ", Value=10256)]
    CS_REQ_CMD_ARMY_GROUP_TECH_UP_REQ = 10256,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ARMY_GROUP_TECH_UP_BROAD", Value=10257)]
    CS_REQ_CMD_ARMY_GROUP_TECH_UP_BROAD = 10257,
    /// <summary>
    /// QUEST codes use 10260 to 10262 and then 10269, skipping 10263 through 10268. ACTIVITY codes
    /// follow straight after at 10270 to 10272.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_LIST_REQ", Value=10260)]
    CS_REQ_CMD_QUEST_LIST_REQ = 10260,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_GET_REWARD_REQ", Value=10261)]
    CS_REQ_CMD_QUEST_GET_REWARD_REQ = 10261,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_FINISH_PUSH", Value=10262)]
    CS_REQ_CMD_QUEST_FINISH_PUSH = 10262,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_TABLE_REQ", Value=10269)]
    CS_REQ_CMD_QUEST_TABLE_REQ = 10269,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACTIVITY_GET_REQ", Value=10270)]
    CS_REQ_CMD_ACTIVITY_GET_REQ = 10270,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACTIVITY_TODAY_REQ", Value=10271)]
    CS_REQ_CMD_ACTIVITY_TODAY_REQ = 10271,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACTIVITY_ONLINE_REQ", Value=10272)]
    CS_REQ_CMD_ACTIVITY_ONLINE_REQ = 10272,
    /// <summary>
    /// 10280 and 10291 are lone entries. No member uses 10273 through 10279 or 10281 through 10290.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_PAY_FINISH_PUSH", Value=10280)]
    CS_REQ_CMD_PAY_FINISH_PUSH = 10280,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_KEY_CODE_REQ", Value=10291)]
    CS_REQ_CMD_KEY_CODE_REQ = 10291,
    /// <summary>
    /// MAIL codes take 10300 to 10304, and TRAVEL codes take 10320 to 10322. No member uses 10305
    /// through 10319 or 10323 through 10399.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MAIL_LIST_REQ", Value=10300)]
    CS_REQ_CMD_MAIL_LIST_REQ = 10300,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MAIL_DELETE_REQ", Value=10301)]
    CS_REQ_CMD_MAIL_DELETE_REQ = 10301,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MAIL_COLLECT_REQ", Value=10302)]
    CS_REQ_CMD_MAIL_COLLECT_REQ = 10302,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MAIL_PUSH_REQ", Value=10303)]
    CS_REQ_CMD_MAIL_PUSH_REQ = 10303,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MAIL_READ_REQ", Value=10304)]
    CS_REQ_CMD_MAIL_READ_REQ = 10304,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TRAVEL_FLUSH_REQ", Value=10320)]
    CS_REQ_CMD_TRAVEL_FLUSH_REQ = 10320,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TRAVEL_START_REQ", Value=10321)]
    CS_REQ_CMD_TRAVEL_START_REQ = 10321,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TRAVEL_REWARD_REQ", Value=10322)]
    CS_REQ_CMD_TRAVEL_REWARD_REQ = 10322,
    /// <summary>
    /// CHAT and related push codes run unbroken from 10400 to 10405. After them the codes jump to
    /// 10500, leaving 10406 through 10499 unassigned.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHAT_TALK_REQ", Value=10400)]
    CS_REQ_CMD_CHAT_TALK_REQ = 10400,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHAT_PUSH_REQ", Value=10401)]
    CS_REQ_CMD_CHAT_PUSH_REQ = 10401,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_PAY_PUSH_REQ", Value=10402)]
    CS_REQ_CMD_PAY_PUSH_REQ = 10402,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SETHONOR_PUSH_REQ", Value=10403)]
    CS_REQ_CMD_SETHONOR_PUSH_REQ = 10403,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ONLINE_NUM_REQ", Value=10404)]
    CS_REQ_CMD_ONLINE_NUM_REQ = 10404,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_BROADCAST_PUSH_REQ", Value=10405)]
    CS_REQ_CMD_BROADCAST_PUSH_REQ = 10405,
    /// <summary>
    /// The 10500 band splits into runs of three: 10500–10502 and 10510–10512, then a single entry
    /// at 10520. Within each run the numbers climb by one, but between runs they climb by ten.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ", Value=10500)]
    CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ = 10500,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_REWARD_REQ", Value=10501)]
    CS_REQ_CMD_QUEST_REWARD_REQ = 10501,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ACHIEVEMENT_PUSH_REQ", Value=10502)]
    CS_REQ_CMD_QUEST_ACHIEVEMENT_PUSH_REQ = 10502,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ", Value=10510)]
    CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ = 10510,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ANNIVERSARY_SET_REQ", Value=10511)]
    CS_REQ_CMD_QUEST_ANNIVERSARY_SET_REQ = 10511,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ANNIVERSARY_PUSH_REQ", Value=10512)]
    CS_REQ_CMD_QUEST_ANNIVERSARY_PUSH_REQ = 10512,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ACTIVITY_LIST_REQ", Value=10520)]
    CS_REQ_CMD_QUEST_ACTIVITY_LIST_REQ = 10520,
    /// <summary>
    /// POINT codes take 10600 to 10610 without gaps. Related POINT BROAD codes follow far off at
    /// 10800 to 10809, then a single code at 10900, so one feature's codes are spread over three
    /// separate ranges.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_ADD_POINT_REQ", Value=10600)]
    CS_REQ_CMD_POINT_ADD_POINT_REQ = 10600,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_ALL_POINT_INFO_REQ", Value=10601)]
    CS_REQ_CMD_POINT_ALL_POINT_INFO_REQ = 10601,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_ONE_INFO_REQ", Value=10602)]
    CS_REQ_CMD_POINT_ONE_INFO_REQ = 10602,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_START_COMBAT_REQ", Value=10603)]
    CS_REQ_CMD_POINT_START_COMBAT_REQ = 10603,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_FINISH_COMBAT_REQ", Value=10604)]
    CS_REQ_CMD_POINT_FINISH_COMBAT_REQ = 10604,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_GET_REWARD_REQ", Value=10605)]
    CS_REQ_CMD_POINT_GET_REWARD_REQ = 10605,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_LOOK_REPORT_LIST_REQ", Value=10606)]
    CS_REQ_CMD_POINT_LOOK_REPORT_LIST_REQ = 10606,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_CANCEL_REQ", Value=10607)]
    CS_REQ_CMD_POINT_CANCEL_REQ = 10607,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_MARCH_REQ", Value=10608)]
    CS_REQ_CMD_POINT_MARCH_REQ = 10608,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_WIN_REQ", Value=10609)]
    CS_REQ_CMD_POINT_WIN_REQ = 10609,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_REPORT_SHARE_REQ", Value=10610)]
    CS_REQ_CMD_POINT_REPORT_SHARE_REQ = 10610,
    /// <summary>
    /// The BROAD entries for POINT fill 10800 through 10809, ten members. No member uses 10611
    /// through 10799 or 10810 through 10899.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_ONE_ROLE_MOVE_BROAD", Value=10800)]
    CS_REQ_CMD_POINT_ONE_ROLE_MOVE_BROAD = 10800,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_START_COMBAT_BROAD", Value=10801)]
    CS_REQ_CMD_POINT_START_COMBAT_BROAD = 10801,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_FINISH_COMBAT_BROAD", Value=10802)]
    CS_REQ_CMD_POINT_FINISH_COMBAT_BROAD = 10802,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_START_MARCH_BROAD", Value=10803)]
    CS_REQ_CMD_POINT_START_MARCH_BROAD = 10803,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_FINISH_MARCH_BROAD", Value=10804)]
    CS_REQ_CMD_POINT_FINISH_MARCH_BROAD = 10804,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_CANCEL_BROAD", Value=10805)]
    CS_REQ_CMD_POINT_CANCEL_BROAD = 10805,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_ADD_ARMY_FALG_BROAD", Value=10806)]
    CS_REQ_CMD_POINT_ADD_ARMY_FALG_BROAD = 10806,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_START_BROAD", Value=10807)]
    CS_REQ_CMD_POINT_START_BROAD = 10807,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_FINISH_BROAD", Value=10808)]
    CS_REQ_CMD_POINT_FINISH_BROAD = 10808,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_NOW_PLAYER_NUM_BROAD", Value=10809)]
    CS_REQ_CMD_POINT_NOW_PLAYER_NUM_BROAD = 10809,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_POINT_LOOK_COMBAT_REQ", Value=10900)]
    CS_REQ_CMD_POINT_LOOK_COMBAT_REQ = 10900,
    /// <summary>
    /// WORLD_BOSS codes run from 11100 to 11110 but skip 11107. A new WORLD_BOSS entry could take
    /// 11107 without breaking the ascending order of the list.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WORLD_BOSS_GET_INFO_REQ", Value=11100)]
    CS_REQ_CMD_WORLD_BOSS_GET_INFO_REQ = 11100,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WORLD_BOSS_START_COMBAT_REQ", Value=11101)]
    CS_REQ_CMD_WORLD_BOSS_START_COMBAT_REQ = 11101,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WORLD_BOSS_FINISH_COMBAT_REQ", Value=11102)]
    CS_REQ_CMD_WORLD_BOSS_FINISH_COMBAT_REQ = 11102,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WORLD_BOSS_SELF_RANK_INFO_REQ", Value=11103)]
    CS_REQ_CMD_WORLD_BOSS_SELF_RANK_INFO_REQ = 11103,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WORLD_BOSS_GROUP_RANK_INFO_REQ", Value=11104)]
    CS_REQ_CMD_WORLD_BOSS_GROUP_RANK_INFO_REQ = 11104,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WORLD_BOSS_REARD_INFO_REQ", Value=11105)]
    CS_REQ_CMD_WORLD_BOSS_REARD_INFO_REQ = 11105,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WORLD_BOSS_ADD_BUFF_TIMES_REQ", Value=11106)]
    CS_REQ_CMD_WORLD_BOSS_ADD_BUFF_TIMES_REQ = 11106,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WORLD_BOSS_GET_SMALL_BOSS_REWARD", Value=11108)]
    CS_REQ_CMD_WORLD_BOSS_GET_SMALL_BOSS_REWARD = 11108,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WORLD_BOSS_BUY_ATT_BOSS_TIMES", Value=11109)]
    CS_REQ_CMD_WORLD_BOSS_BUY_ATT_BOSS_TIMES = 11109,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WORLD_BOSS_BIG_BOSS_DIE", Value=11110)]
    CS_REQ_CMD_WORLD_BOSS_BIG_BOSS_DIE = 11110,
    /// <summary>
    /// From 11200 to 11350, the codes come in small groups spaced by about ten. These are a lone
    /// 11200, LAW at 11210–11211, AUCTION and BIDDER at 11300–11303 and EMPEROR at 11310–11319,
    /// then single codes at 11330, 11340 and 11350.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_PUSH_BROADCAST_MSG_REQ", Value=11200)]
    CS_REQ_CMD_PUSH_BROADCAST_MSG_REQ = 11200,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_LAW_UP_LV_REQ", Value=11210)]
    CS_REQ_CMD_LAW_UP_LV_REQ = 11210,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_LAW_BREAK_REQ", Value=11211)]
    CS_REQ_CMD_LAW_BREAK_REQ = 11211,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_AUCTION_BROADCAST", Value=11300)]
    CS_REQ_CMD_AUCTION_BROADCAST = 11300,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_AUCTION_REQ", Value=11301)]
    CS_REQ_CMD_AUCTION_REQ = 11301,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_BIDDER_REQ", Value=11302)]
    CS_REQ_CMD_BIDDER_REQ = 11302,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_AUCTION_CANCEL_REQ", Value=11303)]
    CS_REQ_CMD_AUCTION_CANCEL_REQ = 11303,
    /// <summary>
    /// EMPEROR codes fill every value from 11310 to 11319, ten members, and the QUESTION codes
    /// continue straight on at 11320. The names are used as written and must match their attribute
    /// strings exactly.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EMPEROR_INFO_REQ", Value=11310)]
    CS_REQ_CMD_EMPEROR_INFO_REQ = 11310,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EMPEROR_KNOEES_REQ", Value=11311)]
    CS_REQ_CMD_EMPEROR_KNOEES_REQ = 11311,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EMPEROR_GET_PRIZE_REQ", Value=11312)]
    CS_REQ_CMD_EMPEROR_GET_PRIZE_REQ = 11312,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EMPEROR_BROAD_REQ", Value=11313)]
    CS_REQ_CMD_EMPEROR_BROAD_REQ = 11313,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EMPEROR_SEND_PRIZE_REQ", Value=11314)]
    CS_REQ_CMD_EMPEROR_SEND_PRIZE_REQ = 11314,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EMPEROR_NEW_PRIZE_REQ", Value=11315)]
    CS_REQ_CMD_EMPEROR_NEW_PRIZE_REQ = 11315,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EMPEROR_BATTLE_END_REQ", Value=11316)]
    CS_REQ_CMD_EMPEROR_BATTLE_END_REQ = 11316,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EMPEROR_SUBSCRIBE_CANCLE_REQ", Value=11317)]
    CS_REQ_CMD_EMPEROR_SUBSCRIBE_CANCLE_REQ = 11317,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EMPEROR_ON_OFF_BROAD", Value=11318)]
    CS_REQ_CMD_EMPEROR_ON_OFF_BROAD = 11318,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EMPEROR_GET_PRIZETIMES_REQ", Value=11319)]
    CS_REQ_CMD_EMPEROR_GET_PRIZETIMES_REQ = 11319,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUESTION_ANSWER_REQ", Value=11320)]
    CS_REQ_CMD_QUESTION_ANSWER_REQ = 11320,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_BOX_QUESTION_ANSWER_REQ", Value=11321)]
    CS_REQ_CMD_BOX_QUESTION_ANSWER_REQ = 11321,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_CONVERY_REQ", Value=11330)]
    CS_REQ_CMD_HERO_CONVERY_REQ = 11330,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WELFARE_GET_REQ", Value=11340)]
    CS_REQ_CMD_WELFARE_GET_REQ = 11340,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CITY_BOSS_COMBAT_REQ", Value=11350)]
    CS_REQ_CMD_CITY_BOSS_COMBAT_REQ = 11350,
    /// <summary>
    /// GM codes fill every value from 20000 to 20017, 18 members. They start well above the
    /// gameplay bands, which end at 11350. As a protobuf varint, 20000 needs 15 bits and so encodes
    /// in three bytes, one more than any code below 16384.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_LOGIN", Value=20000)]
    CS_REQ_CMD_GM_LOGIN = 20000,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_CMD", Value=20001)]
    CS_REQ_CMD_GM_CMD = 20001,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_PLAYER_DATA_INFO", Value=20002)]
    CS_REQ_CMD_GM_PLAYER_DATA_INFO = 20002,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_SEND_ONE_PLAYER_MAIL", Value=20003)]
    CS_REQ_CMD_GM_SEND_ONE_PLAYER_MAIL = 20003,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_SEND_MORE_PLAYER_MAIL", Value=20004)]
    CS_REQ_CMD_GM_SEND_MORE_PLAYER_MAIL = 20004,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_SEND_ONR_SERVER_MAIL", Value=20005)]
    CS_REQ_CMD_GM_SEND_ONR_SERVER_MAIL = 20005,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_SEND_ALL_SERVER_MAIL", Value=20006)]
    CS_REQ_CMD_GM_SEND_ALL_SERVER_MAIL = 20006,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_GET_SERVER_LIST_INFO", Value=20007)]
    CS_REQ_CMD_GM_GET_SERVER_LIST_INFO = 20007,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_CMD_SEAL_REQ", Value=20008)]
    CS_REQ_CMD_GM_CMD_SEAL_REQ = 20008,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_CMD_FINISH_QUEST_REQ", Value=20009)]
    CS_REQ_CMD_GM_CMD_FINISH_QUEST_REQ = 20009,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_CMD_DEL_MEMORY_REQ", Value=20010)]
    CS_REQ_CMD_GM_CMD_DEL_MEMORY_REQ = 20010,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_CMD_PUSH_BROADCAST_REQ", Value=20011)]
    CS_REQ_CMD_GM_CMD_PUSH_BROADCAST_REQ = 20011,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_CMD_SET_NEW_GUIDE_REQ", Value=20012)]
    CS_REQ_CMD_GM_CMD_SET_NEW_GUIDE_REQ = 20012,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_ACTIVE_GET_REQ", Value=20013)]
    CS_REQ_CMD_GM_ACTIVE_GET_REQ = 20013,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_ACTIVE_SET_REQ", Value=20014)]
    CS_REQ_CMD_GM_ACTIVE_SET_REQ = 20014,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_ACTIVE_ADD_REQ", Value=20015)]
    CS_REQ_CMD_GM_ACTIVE_ADD_REQ = 20015,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_ACTIVE_DEL_REQ", Value=20016)]
    CS_REQ_CMD_GM_ACTIVE_DEL_REQ = 20016,
    /// <summary>
    /// The last member has no trailing comma. Appending another code after 20017 means adding a
    /// comma here first, or the enum will not compile.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_ACTIVE_COPY_REQ", Value=20017)]
    CS_REQ_CMD_GM_ACTIVE_COPY_REQ = 20017
  }
  
}
