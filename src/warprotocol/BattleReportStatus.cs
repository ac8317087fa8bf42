/*
 * Wire enum for a battle report's outcome, with WIN sent as 0 and LOSE as 1.
 */
namespace warprotocol
{
  [global::ProtoBuf.ProtoContract(Name=@"BattleReportStatus")]
  public enum BattleReportStatus
  {
    [global::ProtoBuf.ProtoEnum(Name=@"WIN", Value=0)]
    WIN = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"LOSE", Value=1)]
    LOSE = 1
  }
}
