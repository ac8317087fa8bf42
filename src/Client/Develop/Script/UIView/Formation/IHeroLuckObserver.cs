/// <summary>
/// 技能、幸运值观察者
/// </summary>
public interface IHeroLuckObserver
{
    /// <summary>
    /// Views implementing this register through IHeroPartyModel.RegisterObserver.
    /// </summary>
    void UpdataLuckUI();
}
