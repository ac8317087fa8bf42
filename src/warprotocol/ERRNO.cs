// The error numbers that the screens show through ErrorPromptControl (global namespace, as its callers name it):
// SC_SUCCESS is a packet head's errno when the server answers without error; CE_* are the client's own checks.
// Each value is a key of the error-code table (GameManager.LocalPBErrorCode) that holds its text.
[global::ProtoBuf.ProtoContract(Name=@"ERRNO")]
public enum ERRNO
{
  [global::ProtoBuf.ProtoEnum(Name=@"SC_SUCCESS", Value=0)]
  SC_SUCCESS = 0,
  [global::ProtoBuf.ProtoEnum(Name=@"CE_POSITION_SET", Value=1)]
  CE_POSITION_SET = 1,
  [global::ProtoBuf.ProtoEnum(Name=@"CE_NOT_ENOUGH_ATTACKTIME", Value=2)]
  CE_NOT_ENOUGH_ATTACKTIME = 2,
  [global::ProtoBuf.ProtoEnum(Name=@"CE_PVPBATTLE_NUM_NO_ENOUGH", Value=3)]
  CE_PVPBATTLE_NUM_NO_ENOUGH = 3,
  [global::ProtoBuf.ProtoEnum(Name=@"CE_WORLD_BOSS_DIE", Value=4)]
  CE_WORLD_BOSS_DIE = 4,
  [global::ProtoBuf.ProtoEnum(Name=@"EMRI_MINE_NO_BATTLE_HERO", Value=5)]
  EMRI_MINE_NO_BATTLE_HERO = 5
}
