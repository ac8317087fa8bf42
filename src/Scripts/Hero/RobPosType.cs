/// <summary>
/// 上阵阵型类型(CSPlayerPos.postype)：进攻阵型、防守阵型
/// </summary>
public enum RobPosType
{
    RPT_ATK = 0,
    RPT_DEF = 1
}
