#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace warprotocol {

    /// <summary>
    /// The contract name matches the C# type name, so the enum is called SC_ERRORID both in code
    /// and in the protobuf contract. The underlying type is the default int, and there is no Flags
    /// attribute, so each value is a single code, not a set of bits. OR-ing two codes gives no
    /// combined meaning: 6620 | 6621 equals 6621, which is just EMRI_WELFARE_OPEN_FAILED again. No
    /// member has the value 0. default(SC_ERRORID), a new array element and an unassigned field of
    /// this type all hold 0, which ToString prints as "0" and Enum.IsDefined reports as undefined.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SC_ERRORID")]
    public enum SC_ERRORID {

        /// <summary>
        /// This is the lowest value in the enum. Protobuf writes enum values as varints, and every
        /// value here lies between 128 and 16383, so each one takes exactly two bytes. For example,
        /// 6620 is 51 × 128 + 92. It is written as 0xDC (92 with the continuation bit set) followed
        /// by 0x33 (51).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_WELFARE_TIMES_FAILED", Value = 6620)]
        EMRI_WELFARE_TIMES_FAILED = 6620,
        
        /// <summary>
        /// The WELFARE pair uses 6620 and 6621. No member uses 6622 through 6629, so casting any of
        /// those numbers gives an unnamed value, not a neighbouring member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_WELFARE_OPEN_FAILED", Value = 6621)]
        EMRI_WELFARE_OPEN_FAILED = 6621,
        
        /// <summary>
        /// The BOX_QUESTION block is 6630 to 6632 with no holes. The similarly named QUESTION codes
        /// further down are the different numbers 7340 and 7341, so a comparison must name the
        /// exact member it means.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_BOX_QUESTION_ANSWER_FAILED", Value = 6630)]
        EMRI_BOX_QUESTION_ANSWER_FAILED = 6630,
        
        /// <summary>
        /// In every member here, the attribute's Name matches the identifier and its Value matches
        /// the assigned number, so the number on the wire and the number in C# agree. When a member
        /// is edited, both places need the same change to keep them from drifting apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_BOX_QUESTION_TIMES_FAILED", Value = 6631)]
        EMRI_BOX_QUESTION_TIMES_FAILED = 6631,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_BOX_QUESTION_OPEN_FAILED", Value = 6632)]
        EMRI_BOX_QUESTION_OPEN_FAILED = 6632,
        
        /// <summary>
        /// The EMPEROR block starts at 6638, two below the round 6640, and runs without holes to
        /// 6649, twelve members in all. The values 6633 through 6637 have no member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_BROADWORD_CONTANT_FAILED", Value = 6638)]
        EMRI_EMPEROR_BROADWORD_CONTANT_FAILED = 6638,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_ATTACK_HERO_FAILED", Value = 6639)]
        EMRI_EMPEROR_ATTACK_HERO_FAILED = 6639,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_OPEN_FAILED", Value = 6640)]
        EMRI_EMPEROR_OPEN_FAILED = 6640,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_CLOSE_FAILED", Value = 6641)]
        EMRI_EMPEROR_CLOSE_FAILED = 6641,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_SELF_EMPEROR_FAILED", Value = 6642)]
        EMRI_EMPEROR_SELF_EMPEROR_FAILED = 6642,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_WORSHIP_REPEATED_FAILED", Value = 6643)]
        EMRI_EMPEROR_WORSHIP_REPEATED_FAILED = 6643,
        
        /// <summary>
        /// A range test of 6638 &lt;= code &lt;= 6649 selects exactly the EMPEROR members, because
        /// the block has no holes and no other member falls inside that span.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_PRIZE_ID_WRONG_FAILED", Value = 6644)]
        EMRI_EMPEROR_PRIZE_ID_WRONG_FAILED = 6644,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_RIGHT_FAILED", Value = 6645)]
        EMRI_EMPEROR_RIGHT_FAILED = 6645,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_CLOD_TIME_FAILED", Value = 6646)]
        EMRI_EMPEROR_CLOD_TIME_FAILED = 6646,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_PRIZE_REPEATED_FAILED", Value = 6647)]
        EMRI_EMPEROR_PRIZE_REPEATED_FAILED = 6647,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_PRIZE_NONE_FAILED", Value = 6648)]
        EMRI_EMPEROR_PRIZE_NONE_FAILED = 6648,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EMPEROR_BROADWORD_TIMES_FAILED", Value = 6649)]
        EMRI_EMPEROR_BROADWORD_TIMES_FAILED = 6649,
        
        /// <summary>
        /// This member sits alone at 6650, right after the EMPEROR block. A range test for that
        /// block that uses 6650 as an inclusive upper end would also take in this member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ADD_CHANNEK_LIMIT", Value = 6650)]
        EMRI_ADD_CHANNEK_LIMIT = 6650,
        
        /// <summary>
        /// The values 6651 through 6668 have no member. The next five members run from 6669 to 6673
        /// with no holes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_FRIEND_CODE_LIMIT", Value = 6669)]
        EMRI_FRIEND_CODE_LIMIT = 6669,
        
        /// <summary>
        /// Of the five members from 6669 to 6673, the three with the BIND_CODE prefix take the last
        /// three values, 6671 to 6673.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LIST_DATA_EMPTY", Value = 6670)]
        EMRI_LIST_DATA_EMPTY = 6670,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_BIND_CODE_LIMIT", Value = 6671)]
        EMRI_BIND_CODE_LIMIT = 6671,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_BIND_CODE_MY_LIMIT", Value = 6672)]
        EMRI_BIND_CODE_MY_LIMIT = 6672,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_BIND_CODE_ON_EXIT", Value = 6673)]
        EMRI_BIND_CODE_ON_EXIT = 6673,
        
        /// <summary>
        /// The values 6680 through 6685 form an unbroken run of six. A number such as 6686 read
        /// from a message still converts to SC_ERRORID, because a C# enum cast does not check
        /// membership. Any lookup of text or behaviour per member therefore needs a fallback for
        /// unnamed numbers.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EXCEPTIONAL_DATA_ERROR", Value = 6680)]
        EMRI_EXCEPTIONAL_DATA_ERROR = 6680,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_MONSTER_ALREAY_DEAD_ERROR", Value = 6681)]
        EMRI_MONSTER_ALREAY_DEAD_ERROR = 6681,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_MONSTER_NO_INFO_ERROR", Value = 6682)]
        EMRI_MONSTER_NO_INFO_ERROR = 6682,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_NEED_ZIYUAN_NO_ENOUGH", Value = 6683)]
        EMRI_NEED_ZIYUAN_NO_ENOUGH = 6683,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_MONSTER_SHARE_CD_TIME", Value = 6684)]
        EMRI_MONSTER_SHARE_CD_TIME = 6684,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_MONSTER_ATT_NUM_NO_ENOUGH", Value = 6685)]
        EMRI_MONSTER_ATT_NUM_NO_ENOUGH = 6685,
        
        /// <summary>
        /// This member stands alone at 6690, and 6691 to 6699 are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_VIP_LV_LIMIT", Value = 6690)]
        EMRI_VIP_LV_LIMIT = 6690,
        
        /// <summary>
        /// The WORLD_BOSS_SYS block is 6700 to 6704, five consecutive codes. No member falls
        /// between 6705 and 6799, the widest empty span below 7000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_WORLD_BOSS_SYS_IS_NOT_OPEN", Value = 6700)]
        EMRI_WORLD_BOSS_SYS_IS_NOT_OPEN = 6700,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_WORLD_BOSS_SYS_HAVE_REWARD", Value = 6701)]
        EMRI_WORLD_BOSS_SYS_HAVE_REWARD = 6701,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_WORLD_BOSS_SYS_REWARD_NOT_VALID", Value = 6702)]
        EMRI_WORLD_BOSS_SYS_REWARD_NOT_VALID = 6702,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_WORLD_BOSS_SYS_BUY_TIMES_NOT_ENOUGH", Value = 6703)]
        EMRI_WORLD_BOSS_SYS_BUY_TIMES_NOT_ENOUGH = 6703,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_WORLD_BOSS_SYS_ATT_TIMES_NOT_ENOUGH", Value = 6704)]
        EMRI_WORLD_BOSS_SYS_ATT_TIMES_NOT_ENOUGH = 6704,
        
        /// <summary>
        /// The POINT block spans 6800 to 6814 but holds fourteen members, not fifteen, because 6810
        /// is not assigned. A received 6810 therefore prints as "6810" from ToString rather than as
        /// a name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_RAM_ERROR", Value = 6800)]
        EMRI_POINT_RAM_ERROR = 6800,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_PLAYER_NO_ERROR", Value = 6801)]
        EMRI_POINT_PLAYER_NO_ERROR = 6801,
        
        /// <summary>
        /// EMRI_POINT_BE_COMBAT_ING_1 and its _2 counterpart differ only in the suffix and take the
        /// adjacent values 6802 and 6803. Code that treats them alike has to test both values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_BE_COMBAT_ING_1", Value = 6802)]
        EMRI_POINT_BE_COMBAT_ING_1 = 6802,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_BE_COMBAT_ING_2", Value = 6803)]
        EMRI_POINT_BE_COMBAT_ING_2 = 6803,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_PLAYER_NO_CITY", Value = 6804)]
        EMRI_POINT_PLAYER_NO_CITY = 6804,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_PLAYER_NO_CITY_TYPE", Value = 6805)]
        EMRI_POINT_PLAYER_NO_CITY_TYPE = 6805,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_PLAYER_MOVE_POINT_FAIL", Value = 6806)]
        EMRI_POINT_PLAYER_MOVE_POINT_FAIL = 6806,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_NEED_ADD_ARMY", Value = 6807)]
        EMRI_POINT_NEED_ADD_ARMY = 6807,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_NO_REPORT_INFO", Value = 6808)]
        EMRI_POINT_NO_REPORT_INFO = 6808,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_REPORT_INFO_CREOSS_TIME", Value = 6809)]
        EMRI_POINT_REPORT_INFO_CREOSS_TIME = 6809,
        
        /// <summary>
        /// The POINT block resumes after the unassigned 6810 and runs 6811 to 6814. From here on, a
        /// member's offset from 6800 no longer equals its position in the block: 6811 has offset 11
        /// but is at index 10.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_ALREADY_MARCH_ING", Value = 6811)]
        EMRI_POINT_ALREADY_MARCH_ING = 6811,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_PLAYER_ARMY_NO_WIN_POINT", Value = 6812)]
        EMRI_POINT_PLAYER_ARMY_NO_WIN_POINT = 6812,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_WIN_POINT_GET_REWARD_CYCLLE", Value = 6813)]
        EMRI_POINT_WIN_POINT_GET_REWARD_CYCLLE = 6813,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_POINT_WIN_POINT_NO_OPEN", Value = 6814)]
        EMRI_POINT_WIN_POINT_NO_OPEN = 6814,
        
        /// <summary>
        /// The TRAVEL pair is 6820 and 6821. The values 6815 through 6819 and 6822 through 6829 are
        /// unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TRAVEL_NO_START_ERROR", Value = 6820)]
        EMRI_TRAVEL_NO_START_ERROR = 6820,
        
        /// <summary>
        /// No EMRI_TRAVEL_ERROR_2 or other numbered counterpart exists in this enum, so 6822 casts
        /// to an unnamed value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TRAVEL_ERROR_1", Value = 6821)]
        EMRI_TRAVEL_ERROR_1 = 6821,
        
        /// <summary>
        /// ACTIVITY takes 6830 to 6832, and PAY takes 6840 and 6841. Each block starts on a
        /// multiple of ten, with unused values between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ACTIVITY_CON_LIMIT", Value = 6830)]
        EMRI_ACTIVITY_CON_LIMIT = 6830,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ACTIVITY_NUM_LIMIT", Value = 6831)]
        EMRI_ACTIVITY_NUM_LIMIT = 6831,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ACTIVITY_TIME_LIMIT", Value = 6832)]
        EMRI_ACTIVITY_TIME_LIMIT = 6832,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_PAY_ALREADY_FRIST_REWARD", Value = 6840)]
        EMRI_PAY_ALREADY_FRIST_REWARD = 6840,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_PAY_NO_PAY_NUM", Value = 6841)]
        EMRI_PAY_NO_PAY_NUM = 6841,
        
        /// <summary>
        /// The ARMY_GROUP block runs from 6850 to 6863 with no holes, fourteen members, so it
        /// crosses into the 6860s rather than stopping at 6859.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_RAM_LIST_NO_EXIST", Value = 6850)]
        EMRI_ARMY_GROUP_RAM_LIST_NO_EXIST = 6850,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_NO_EXIST", Value = 6851)]
        EMRI_ARMY_GROUP_NO_EXIST = 6851,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_PLAYER_LIMIT", Value = 6852)]
        EMRI_ARMY_GROUP_PLAYER_LIMIT = 6852,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_JOB_LIMIT", Value = 6853)]
        EMRI_ARMY_GROUP_JOB_LIMIT = 6853,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_ALREADY_IN_LIMIT", Value = 6854)]
        EMRI_ARMY_GROUP_ALREADY_IN_LIMIT = 6854,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_ALREADY_NO_ARMY_LIMIT", Value = 6855)]
        EMRI_ARMY_GROUP_ALREADY_NO_ARMY_LIMIT = 6855,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_ALREADY_ALREADY_IN_ARMY_LIMIT", Value = 6856)]
        EMRI_ARMY_GROUP_ALREADY_ALREADY_IN_ARMY_LIMIT = 6856,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_NO_APPLY_LIMIT", Value = 6857)]
        EMRI_ARMY_GROUP_NO_APPLY_LIMIT = 6857,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_BOSS_ALREADY_DEAD", Value = 6858)]
        EMRI_ARMY_GROUP_BOSS_ALREADY_DEAD = 6858,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_NAME_REPEART_LIMIT", Value = 6859)]
        EMRI_ARMY_GROUP_NAME_REPEART_LIMIT = 6859,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_ALREAY_HAS_ARMY", Value = 6860)]
        EMRI_ARMY_GROUP_ALREAY_HAS_ARMY = 6860,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_HAS_OTHER_MEMBER", Value = 6861)]
        EMRI_ARMY_GROUP_HAS_OTHER_MEMBER = 6861,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_SKILL_LV_MAX", Value = 6862)]
        EMRI_ARMY_GROUP_SKILL_LV_MAX = 6862,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ARMY_GROUP_SKILL_UNLOCK_FAILED", Value = 6863)]
        EMRI_ARMY_GROUP_SKILL_UNLOCK_FAILED = 6863,
        
        /// <summary>
        /// SIGN_IN uses 6870 and 6871, and the single EMRI_LV_LIMIT at 6880 follows. Nothing is
        /// assigned from 6881 to 6899.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SIGN_IN_TODAY_ALREADY_FINISH", Value = 6870)]
        EMRI_SIGN_IN_TODAY_ALREADY_FINISH = 6870,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SIGN_IN_GET_COM_LIMIT", Value = 6871)]
        EMRI_SIGN_IN_GET_COM_LIMIT = 6871,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LV_LIMIT", Value = 6880)]
        EMRI_LV_LIMIT = 6880,
        
        /// <summary>
        /// The QUEST codes are the three consecutive values 6900 to 6902, and 6903 to 6909 are
        /// unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_QUEST_START_NO_FINISH", Value = 6900)]
        EMRI_QUEST_START_NO_FINISH = 6900,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_QUEST_GET_REWARD_FINISH", Value = 6901)]
        EMRI_QUEST_GET_REWARD_FINISH = 6901,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_QUEST_NO_EXIST", Value = 6902)]
        EMRI_QUEST_NO_EXIST = 6902,
        
        /// <summary>
        /// The ITEM block from 6910 to 6913 is separate from EMRI_ITEM_NO_EXIST at 7130. These
        /// similarly named codes compare unequal, so handling one does not cover the other.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ITEM_NO_FIND_ERROR", Value = 6910)]
        EMRI_ITEM_NO_FIND_ERROR = 6910,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ITEM_NUM_NO_ENOUGH", Value = 6911)]
        EMRI_ITEM_NUM_NO_ENOUGH = 6911,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ITEM_OPEN_TYPE_ERROR", Value = 6912)]
        EMRI_ITEM_OPEN_TYPE_ERROR = 6912,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ITEM_NUM_LIMIT", Value = 6913)]
        EMRI_ITEM_NUM_LIMIT = 6913,
        
        /// <summary>
        /// The KEY_CODE block is the seven consecutive values 6930 to 6936, preceded by the unused
        /// 6914 through 6929.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_KEY_CODE_FAILL", Value = 6930)]
        EMRI_KEY_CODE_FAILL = 6930,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_KEY_CODE_USED", Value = 6931)]
        EMRI_KEY_CODE_USED = 6931,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_KEY_CODE_VOID", Value = 6932)]
        EMRI_KEY_CODE_VOID = 6932,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_KEY_CODE_PAST", Value = 6933)]
        EMRI_KEY_CODE_PAST = 6933,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_KEY_CODE_EARLY", Value = 6934)]
        EMRI_KEY_CODE_EARLY = 6934,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_KEY_CODE_SERVER", Value = 6935)]
        EMRI_KEY_CODE_SERVER = 6935,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_KEY_CODE_TYPE", Value = 6936)]
        EMRI_KEY_CODE_TYPE = 6936,
        
        /// <summary>
        /// The values 6970 and 6980 each stand alone. The ranges 6937 to 6969, 6971 to 6979 and
        /// 6981 to 6999 have no member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_RE_NAME_ERROR", Value = 6970)]
        EMRI_RE_NAME_ERROR = 6970,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LACK_FOODS", Value = 6980)]
        EMRI_LACK_FOODS = 6980,
        
        /// <summary>
        /// The value 7000 opens an unbroken run of fifteen members that ends at 7014.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CLIENT_PARA_INVALID", Value = 7000)]
        EMRI_CLIENT_PARA_INVALID = 7000,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LACK_COIN", Value = 7001)]
        EMRI_LACK_COIN = 7001,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LACK_GOLD", Value = 7002)]
        EMRI_LACK_GOLD = 7002,
        
        /// <summary>
        /// EMRI_LACK_COIN, EMRI_LACK_GOLD and EMRI_LACK_HP take 7001 to 7003, while EMRI_LACK_FOODS
        /// sits apart at 6980. A range test over 7001 to 7003 therefore does not include it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LACK_HP", Value = 7003)]
        EMRI_LACK_HP = 7003,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CD_TIME_LIMIT", Value = 7004)]
        EMRI_CD_TIME_LIMIT = 7004,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_PACK_FULL", Value = 7005)]
        EMRI_PACK_FULL = 7005,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LEVEL_NOT_ADMIT", Value = 7006)]
        EMRI_LEVEL_NOT_ADMIT = 7006,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_USER_LOCKED", Value = 7007)]
        EMRI_USER_LOCKED = 7007,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_USER_SHUTUP", Value = 7008)]
        EMRI_USER_SHUTUP = 7008,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_GRID_IS_FULL", Value = 7009)]
        EMRI_GRID_IS_FULL = 7009,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SOLDIER_NO_EXIST", Value = 7010)]
        EMRI_SOLDIER_NO_EXIST = 7010,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SOLDIER_UP_LV_NUM_LIMIT", Value = 7011)]
        EMRI_SOLDIER_UP_LV_NUM_LIMIT = 7011,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SOLDIER_UP_LV_NO_ING", Value = 7012)]
        EMRI_SOLDIER_UP_LV_NO_ING = 7012,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SOLDIER_UP_LV_CD_LIMIT", Value = 7013)]
        EMRI_SOLDIER_UP_LV_CD_LIMIT = 7013,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SOLDIER_UP_LV_SKILLEDVAL_NO_ENOUGH", Value = 7014)]
        EMRI_SOLDIER_UP_LV_SKILLEDVAL_NO_ENOUGH = 7014,
        
        /// <summary>
        /// After 7014 nothing is assigned until 7090, a span of 75 unused numbers. The HERO block
        /// then fills 7090 to 7099 exactly, so the value minus 7090 gives an index from 0 to 9.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HERO_NOT_EXIST", Value = 7090)]
        EMRI_HERO_NOT_EXIST = 7090,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HERO_TITLE_LIMIT", Value = 7091)]
        EMRI_HERO_TITLE_LIMIT = 7091,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HERO_TITLE_VAL_ENOUGH", Value = 7092)]
        EMRI_HERO_TITLE_VAL_ENOUGH = 7092,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HERO_EQUIP_MIN_LV_LIMIT", Value = 7093)]
        EMRI_HERO_EQUIP_MIN_LV_LIMIT = 7093,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HERO_EQUIP_MAX_LV_LIMIT", Value = 7094)]
        EMRI_HERO_EQUIP_MAX_LV_LIMIT = 7094,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HERO_STAR_LIMIT", Value = 7095)]
        EMRI_HERO_STAR_LIMIT = 7095,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HERO_SKILL_POINT_NO_ENOUGH", Value = 7096)]
        EMRI_HERO_SKILL_POINT_NO_ENOUGH = 7096,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HERO_TITLE_NO_ENOUGH", Value = 7097)]
        EMRI_HERO_TITLE_NO_ENOUGH = 7097,
        
        /// <summary>
        /// EMRI_HERO_LEVEL_NOT_ADMIT (7098) and EMRI_LEVEL_NOT_ADMIT (7006) are separate codes 92
        /// apart, and one does not stand in for the other.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HERO_LEVEL_NOT_ADMIT", Value = 7098)]
        EMRI_HERO_LEVEL_NOT_ADMIT = 7098,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HERO_CONVERT_LIMIT", Value = 7099)]
        EMRI_HERO_CONVERT_LIMIT = 7099,
        
        /// <summary>
        /// The values 7100 through 7109 have no member. The following run, 7110 to 7119, is
        /// complete with ten members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_EXCEED_BATTLE_LIMIT", Value = 7110)]
        EMRI_EXCEED_BATTLE_LIMIT = 7110,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_BATTLE_NOT_NEXT", Value = 7111)]
        EMRI_BATTLE_NOT_NEXT = 7111,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_NOT_ADMIT_RESET_ATTACK_TIMES", Value = 7112)]
        EMRI_NOT_ADMIT_RESET_ATTACK_TIMES = 7112,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_COPY_HERO_BIND_LIMIT", Value = 7113)]
        EMRI_COPY_HERO_BIND_LIMIT = 7113,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_COPY_BING_COLLECT_TIME_NO_ENOUGH", Value = 7114)]
        EMRI_COPY_BING_COLLECT_TIME_NO_ENOUGH = 7114,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_COPY_CONDTION_LIMIT", Value = 7115)]
        EMRI_COPY_CONDTION_LIMIT = 7115,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_COPY_BIND_HERO_NO_EXIST", Value = 7116)]
        EMRI_COPY_BIND_HERO_NO_EXIST = 7116,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HAVE_GET_FULL_STAR_REWARD", Value = 7117)]
        EMRI_HAVE_GET_FULL_STAR_REWARD = 7117,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_NOT_ENOUGH_STAR", Value = 7118)]
        EMRI_NOT_ENOUGH_STAR = 7118,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_NOT_ENOUGH_CLEAR_TIMES", Value = 7119)]
        EMRI_NOT_ENOUGH_CLEAR_TIMES = 7119,
        
        /// <summary>
        /// The CITY codes are 7120 to 7127, eight members. The values 7128 and 7129 are unused, and
        /// 7130 belongs to a single ITEM code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CITY_NO_EXIST", Value = 7120)]
        EMRI_CITY_NO_EXIST = 7120,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CITY_LV_LIMIT", Value = 7121)]
        EMRI_CITY_LV_LIMIT = 7121,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CITY_UP_ING", Value = 7122)]
        EMRI_CITY_UP_ING = 7122,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CITY_DEF_EXIST", Value = 7123)]
        EMRI_CITY_DEF_EXIST = 7123,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CITY_DEF_NO_EXIST", Value = 7124)]
        EMRI_CITY_DEF_NO_EXIST = 7124,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CITY_NO_UP", Value = 7125)]
        EMRI_CITY_NO_UP = 7125,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CITY_SET_RE_POS", Value = 7126)]
        EMRI_CITY_SET_RE_POS = 7126,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CITY_NO_GOODS_COLLECT", Value = 7127)]
        EMRI_CITY_NO_GOODS_COLLECT = 7127,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ITEM_NO_EXIST", Value = 7130)]
        EMRI_ITEM_NO_EXIST = 7130,
        
        /// <summary>
        /// The TEAM block is the longest unbroken run in the enum: eighteen members from 7140 to
        /// 7157, crossing from the 7140s into the 7150s.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_PLAYER_NO_EXIST", Value = 7140)]
        EMRI_TEAM_PLAYER_NO_EXIST = 7140,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_PLAYER_RAM_NO_EXIST", Value = 7141)]
        EMRI_TEAM_PLAYER_RAM_NO_EXIST = 7141,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_NO_EXIST", Value = 7142)]
        EMRI_TEAM_ROOM_NO_EXIST = 7142,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_RAM_NO_EXIST", Value = 7143)]
        EMRI_TEAM_ROOM_RAM_NO_EXIST = 7143,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_PASSWARD_ERROR", Value = 7144)]
        EMRI_TEAM_ROOM_PASSWARD_ERROR = 7144,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_MAX_PLAYER_LIMIT", Value = 7145)]
        EMRI_TEAM_ROOM_MAX_PLAYER_LIMIT = 7145,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_POS_MYSELF_LIMIT", Value = 7146)]
        EMRI_TEAM_ROOM_POS_MYSELF_LIMIT = 7146,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_ALREADY_ROOM_LIMIT", Value = 7147)]
        EMRI_TEAM_ROOM_ALREADY_ROOM_LIMIT = 7147,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_IN_ROOM_LIMIT", Value = 7148)]
        EMRI_TEAM_ROOM_IN_ROOM_LIMIT = 7148,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_RIVAL_IN_ROOM_LIMIT", Value = 7149)]
        EMRI_TEAM_ROOM_RIVAL_IN_ROOM_LIMIT = 7149,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_IN_ROOM_FAILED", Value = 7150)]
        EMRI_TEAM_ROOM_IN_ROOM_FAILED = 7150,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_NO_HERO_POS", Value = 7151)]
        EMRI_TEAM_ROOM_NO_HERO_POS = 7151,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_NO_CREATE_ROOM", Value = 7152)]
        EMRI_TEAM_ROOM_NO_CREATE_ROOM = 7152,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_NO_READY_ROOM", Value = 7153)]
        EMRI_TEAM_ROOM_NO_READY_ROOM = 7153,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_NO_HERO_LIMIT", Value = 7154)]
        EMRI_TEAM_ROOM_NO_HERO_LIMIT = 7154,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_COMBAT_STATE_LIMIT", Value = 7155)]
        EMRI_TEAM_ROOM_COMBAT_STATE_LIMIT = 7155,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_SET_HERO_FAIL", Value = 7156)]
        EMRI_TEAM_ROOM_SET_HERO_FAIL = 7156,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TEAM_ROOM_OPEN_TIME_LIMIT", Value = 7157)]
        EMRI_TEAM_ROOM_OPEN_TIME_LIMIT = 7157,
        
        /// <summary>
        /// Six consecutive values, 7170 to 7175, follow an unused stretch from 7158 through 7169.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_USER_ALREADY_REGISTER", Value = 7170)]
        EMRI_USER_ALREADY_REGISTER = 7170,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_USER_NOT_REGISTER", Value = 7171)]
        EMRI_USER_NOT_REGISTER = 7171,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_PASSWORD_DISMATCH", Value = 7172)]
        EMRI_PASSWORD_DISMATCH = 7172,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ONE_ACCOUNT_ONE_SVR", Value = 7173)]
        EMRI_ONE_ACCOUNT_ONE_SVR = 7173,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_HAVE_THIS_NAME", Value = 7174)]
        EMRI_HAVE_THIS_NAME = 7174,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_REACH_MAX_REG_NUM_PER_SVR", Value = 7175)]
        EMRI_REACH_MAX_REG_NUM_PER_SVR = 7175,
        
        /// <summary>
        /// This code stands alone at 7180, with 7176 to 7179 and 7181 to 7189 unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LAND_WAR_BADGE_TRADE_TYPE_ERROR", Value = 7180)]
        EMRI_LAND_WAR_BADGE_TRADE_TYPE_ERROR = 7180,
        
        /// <summary>
        /// The shop and purchase codes use 7190, 7191, 7193 and 7194. The value 7192 has no member,
        /// so a received 7192 stays unnamed between EMRI_BUY_NUM_INVALID and EMRI_ADD_HP_LIMIT.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SHOP_LIMIT_NUM_LIMIT", Value = 7190)]
        EMRI_SHOP_LIMIT_NUM_LIMIT = 7190,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_BUY_NUM_INVALID", Value = 7191)]
        EMRI_BUY_NUM_INVALID = 7191,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ADD_HP_LIMIT", Value = 7193)]
        EMRI_ADD_HP_LIMIT = 7193,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ADD_MONEY_LIMIT", Value = 7194)]
        EMRI_ADD_MONEY_LIMIT = 7194,
        
        /// <summary>
        /// From 7195 nothing is assigned until 7240. SPORT then takes nine consecutive values, 7240
        /// to 7248.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SPORT_HAVE_REWARD_HONOR", Value = 7240)]
        EMRI_SPORT_HAVE_REWARD_HONOR = 7240,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SPORT_BATTLE_TIMES_NOT_ENOUGH", Value = 7241)]
        EMRI_SPORT_BATTLE_TIMES_NOT_ENOUGH = 7241,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SPORT_BATTLE_NOT_START", Value = 7242)]
        EMRI_SPORT_BATTLE_NOT_START = 7242,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SPORT_ADD_BATTLE_TIMES_NOT_ENOUGH", Value = 7243)]
        EMRI_SPORT_ADD_BATTLE_TIMES_NOT_ENOUGH = 7243,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SPORT_ITEM_NOT_ENOUGH", Value = 7244)]
        EMRI_SPORT_ITEM_NOT_ENOUGH = 7244,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SPORT_HONOR_NOT_ENOUTH", Value = 7245)]
        EMRI_SPORT_HONOR_NOT_ENOUTH = 7245,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SPORT_HONOR_BUY_TIMES_NOT_ENOUTH", Value = 7246)]
        EMRI_SPORT_HONOR_BUY_TIMES_NOT_ENOUTH = 7246,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SPORT_HONOR_BUY_IN_CD", Value = 7247)]
        EMRI_SPORT_HONOR_BUY_IN_CD = 7247,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SPORT_RANK_CHANGE", Value = 7248)]
        EMRI_SPORT_RANK_CHANGE = 7248,
        
        /// <summary>
        /// ROB takes 7250 to 7258, nine members, with 7249 and 7259 unused on either side.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ROB_SET_POS_HERO_RE", Value = 7250)]
        EMRI_ROB_SET_POS_HERO_RE = 7250,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ROB_COMBAT_ING", Value = 7251)]
        EMRI_ROB_COMBAT_ING = 7251,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ROB_NO_ATT_ALL_CITYDEF", Value = 7252)]
        EMRI_ROB_NO_ATT_ALL_CITYDEF = 7252,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ROB_FREE_FLUSH_NUM_LIMIT", Value = 7253)]
        EMRI_ROB_FREE_FLUSH_NUM_LIMIT = 7253,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ROB_PLAYER_ONLINE", Value = 7254)]
        EMRI_ROB_PLAYER_ONLINE = 7254,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ROB_RIVAL_SAFE_ONLINE", Value = 7255)]
        EMRI_ROB_RIVAL_SAFE_ONLINE = 7255,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ROB_RIVAL_CITY_DEF_BE_ATT", Value = 7256)]
        EMRI_ROB_RIVAL_CITY_DEF_BE_ATT = 7256,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ROB_RIVAL_FRIEND_LIMIT", Value = 7257)]
        EMRI_ROB_RIVAL_FRIEND_LIMIT = 7257,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ROB_RIVAL_ARMY_LIMIT", Value = 7258)]
        EMRI_ROB_RIVAL_ARMY_LIMIT = 7258,
        
        /// <summary>
        /// The values 7260 to 7262 form a short run of three. The value 7270 stands alone after
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOGIN_MIN_CD", Value = 7260)]
        EMRI_LOGIN_MIN_CD = 7260,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_QZONE_PAY_FAILED", Value = 7261)]
        EMRI_LOAD_QZONE_PAY_FAILED = 7261,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_OP_TOO_FASE", Value = 7262)]
        EMRI_OP_TOO_FASE = 7262,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CLIENT_VER_NOT_SUPPORTED", Value = 7270)]
        EMRI_CLIENT_VER_NOT_SUPPORTED = 7270,
        
        /// <summary>
        /// The block starting at 7300 has two holes. The value 7303 is missing between
        /// EMRI_ALREADY_BLACK and EMRI_FRIEND_NUM_FULL, and 7312 is missing between
        /// EMRI_FRIEND_HAVE_RESCUE_BY_OTHER and EMRI_REQ_PLAYER_STATUS_NOT_MATE. The block
        /// therefore holds sixteen members across 7300 to 7317.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_YOU_IN_BLACK", Value = 7300)]
        EMRI_YOU_IN_BLACK = 7300,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ALREADY_FRIEND", Value = 7301)]
        EMRI_ALREADY_FRIEND = 7301,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ALREADY_BLACK", Value = 7302)]
        EMRI_ALREADY_BLACK = 7302,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_FRIEND_NUM_FULL", Value = 7304)]
        EMRI_FRIEND_NUM_FULL = 7304,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_DELETE_FUIN_NOT_EXIST", Value = 7305)]
        EMRI_DELETE_FUIN_NOT_EXIST = 7305,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_DELETE_BUIN_NOT_EXIST", Value = 7306)]
        EMRI_DELETE_BUIN_NOT_EXIST = 7306,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_BLACK_NUM_FULL", Value = 7307)]
        EMRI_BLACK_NUM_FULL = 7307,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CLIENT_MSG_ERROR", Value = 7308)]
        EMRI_CLIENT_MSG_ERROR = 7308,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CAN_NOT_ADD_SELF", Value = 7309)]
        EMRI_CAN_NOT_ADD_SELF = 7309,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_FRIEND_HAVE_ARREST_BY_OTHER", Value = 7310)]
        EMRI_FRIEND_HAVE_ARREST_BY_OTHER = 7310,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_FRIEND_HAVE_RESCUE_BY_OTHER", Value = 7311)]
        EMRI_FRIEND_HAVE_RESCUE_BY_OTHER = 7311,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_REQ_PLAYER_STATUS_NOT_MATE", Value = 7313)]
        EMRI_REQ_PLAYER_STATUS_NOT_MATE = 7313,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_WORKER_REACHED_NUM_LIMIT", Value = 7314)]
        EMRI_WORKER_REACHED_NUM_LIMIT = 7314,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CAN_NOT_DELETE_WORKING_FOR_SELF_FRIEND", Value = 7315)]
        EMRI_CAN_NOT_DELETE_WORKING_FOR_SELF_FRIEND = 7315,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_FRIEND_SEND_NUM_LIMIT", Value = 7316)]
        EMRI_FRIEND_SEND_NUM_LIMIT = 7316,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_FRIEND_ACCEPT_NUM_LIMIT", Value = 7317)]
        EMRI_FRIEND_ACCEPT_NUM_LIMIT = 7317,
        
        /// <summary>
        /// This is a single code at 7320, with 7318 and 7319 unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_PLAYER_NOT_ONLINE", Value = 7320)]
        EMRI_PLAYER_NOT_ONLINE = 7320,
        
        /// <summary>
        /// AUCTION uses 7330 to 7333, QUESTION uses 7340 and 7341, and CITY_BOSS uses 7350 and
        /// 7351. Each starts on a multiple of ten.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_AUCTION_FLUSH_FAILED", Value = 7330)]
        EMRI_AUCTION_FLUSH_FAILED = 7330,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_AUCTION_DIAMOND_FAILED", Value = 7331)]
        EMRI_AUCTION_DIAMOND_FAILED = 7331,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_AUCTION_BIDDER_FAILED", Value = 7332)]
        EMRI_AUCTION_BIDDER_FAILED = 7332,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_AUCTION_LEFTTIME_FAILED", Value = 7333)]
        EMRI_AUCTION_LEFTTIME_FAILED = 7333,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_QUESTION_TIMES_FAILED", Value = 7340)]
        EMRI_QUESTION_TIMES_FAILED = 7340,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_QUESTION_OPEN_FAILED", Value = 7341)]
        EMRI_QUESTION_OPEN_FAILED = 7341,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CITY_BOSS_TIME_FAILED", Value = 7350)]
        EMRI_CITY_BOSS_TIME_FAILED = 7350,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CITY_BOSS_POSITION_FAILED", Value = 7351)]
        EMRI_CITY_BOSS_POSITION_FAILED = 7351,
        
        /// <summary>
        /// After 7351 no member is assigned until 8001, leaving 649 unused numbers. The run starts
        /// at 8001, not 8000, so 8000 has no member, and it continues unbroken to 8014.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_HERO_INFO_FAILED", Value = 8001)]
        EMRI_LOAD_HERO_INFO_FAILED = 8001,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_SOLDIER_INFO_FAILED", Value = 8002)]
        EMRI_LOAD_SOLDIER_INFO_FAILED = 8002,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_EQUIP_INFO_FAILED", Value = 8003)]
        EMRI_LOAD_EQUIP_INFO_FAILED = 8003,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_SIGN_INFO_FAILED", Value = 8004)]
        EMRI_LOAD_SIGN_INFO_FAILED = 8004,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_ITEM_INFO_FAILED", Value = 8005)]
        EMRI_LOAD_ITEM_INFO_FAILED = 8005,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_ACCOUNT_INFO_FAILED", Value = 8006)]
        EMRI_LOAD_ACCOUNT_INFO_FAILED = 8006,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_QUEST_INFO_FAILED", Value = 8007)]
        EMRI_LOAD_QUEST_INFO_FAILED = 8007,
        
        /// <summary>
        /// Within the 8001 to 8014 run, the value minus 8000 gives the member's position counting
        /// from one. For example, this member is 8008, the eighth in the run.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_MAIL_INFO_FAILED", Value = 8008)]
        EMRI_LOAD_MAIL_INFO_FAILED = 8008,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_USER_INFO_FAILED", Value = 8009)]
        EMRI_LOAD_USER_INFO_FAILED = 8009,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_FRIEND_INFO_FAILED", Value = 8010)]
        EMRI_LOAD_FRIEND_INFO_FAILED = 8010,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_GET_HERO_INFO_FALIED", Value = 8011)]
        EMRI_GET_HERO_INFO_FALIED = 8011,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_REQ_NOT_EQUAL_RSP", Value = 8012)]
        EMRI_REQ_NOT_EQUAL_RSP = 8012,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_GET_HERO_STATUS_INFO_FALIED", Value = 8013)]
        EMRI_GET_HERO_STATUS_INFO_FALIED = 8013,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_LOAD_KEYCODE_INFO_FAILED", Value = 8014)]
        EMRI_LOAD_KEYCODE_INFO_FAILED = 8014,
        
        /// <summary>
        /// The value 8100 stands alone, with 8015 through 8099 unused before it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SAVE_FAILED", Value = 8100)]
        EMRI_SAVE_FAILED = 8100,
        
        /// <summary>
        /// The values 8200 to 8203 are four consecutive codes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_MULTI_LOGIN", Value = 8200)]
        EMRI_MULTI_LOGIN = 8200,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_QQLOGIN_CHECK_FAILED", Value = 8201)]
        EMRI_QQLOGIN_CHECK_FAILED = 8201,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SERVER_MAINTENANCE", Value = 8202)]
        EMRI_SERVER_MAINTENANCE = 8202,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ACCOUNT_CHECK_FAILED", Value = 8203)]
        EMRI_ACCOUNT_CHECK_FAILED = 8203,
        
        /// <summary>
        /// The last four members are scattered rather than consecutive: 8443, 8888, 9999 and 10000.
        /// The largest empty span in the enum, 1110 numbers, lies between 8888 and 9999.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_SYSTEM_ERROR", Value = 8443)]
        EMRI_SYSTEM_ERROR = 8443,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_TIME_OUT", Value = 8888)]
        EMRI_TIME_OUT = 8888,
        
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_CONFIG_ERROR", Value = 9999)]
        EMRI_CONFIG_ERROR = 9999,
        
        /// <summary>
        /// This is the highest value and the last member. It has no trailing comma, so a member
        /// appended after it needs a comma added here first. Its varint is 0x90 0x4E, since 10000
        /// is 78 × 128 + 16. Any new value up to 16383 would still take two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EMRI_ONLINE_NUM_IS_MAX", Value = 10000)]
        EMRI_ONLINE_NUM_IS_MAX = 10000
    }
    
}

#endregion
