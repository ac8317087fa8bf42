/// <summary>
/// 上阵格子的拖放行为（上阵、下阵）
/// </summary>
public interface IHeroItemBehavior
{
    void Execute();
}
