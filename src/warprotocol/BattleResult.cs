/*
 * Wire enum for a battle result, mapping WIN to 0 and LOSE to 1, so a zero on the wire decodes as
 * WIN.
 */
namespace warprotocol
{
  [global::ProtoBuf.ProtoContract(Name=@"BattleResult")]
  public enum BattleResult
  {
    [global::ProtoBuf.ProtoEnum(Name=@"WIN", Value=0)]
    WIN = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"LOSE", Value=1)]
    LOSE = 1
  }
}
