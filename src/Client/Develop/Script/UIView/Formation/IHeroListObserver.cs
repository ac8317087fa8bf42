/// <summary>
/// 英雄列表观察者
/// </summary>
public interface IHeroListObserver
{
    /// <summary>
    /// Views implementing this register through IHeroPartyModel.RegisterObserver.
    /// </summary>
    void UpdataHeroListUI();
}
