/// <summary>
/// 仓库（上阵格子）观察者
/// </summary>
public interface IHeroStorageObserver
{
    /// <summary>
    /// Single callback. Implementers refresh the slot view when it fires.
    /// </summary>
    void UpdataStorageUI();
}
