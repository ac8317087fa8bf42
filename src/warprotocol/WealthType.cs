/*
 * Names three wire values, 1, 2 and 6. ProtoEnum fixes each number, so reordering the members
 * leaves the encoding unchanged.
 */
namespace warprotocol
{
  [global::ProtoBuf.ProtoContract(Name=@"WealthType")]
  public enum WealthType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"WEALTH_TYPE_GOLD", Value=1)]
    WEALTH_TYPE_GOLD = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"WEALTH_TYPE_DIAMOND", Value=2)]
    WEALTH_TYPE_DIAMOND = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"WEALTH_TYPE_FOOD", Value=6)]
    WEALTH_TYPE_FOOD = 6
  }
}
