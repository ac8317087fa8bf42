/*
 * Contract for the formation data model. Party, luck and hero-list observers register with it, and
 * views are attached through InitAddPartyUIView. Callers read hero lists, battle counts, enemy
 * soldier masks and hot-point data through ref parameters or return values. The remaining Init
 * methods set the data up for each kind of battle.
 */
using System.Collections.Generic;

/// <summary>
/// 阵型数据
/// </summary>
public interface IHeroPartyModel
{
    void Init();
    void InitAddPartyUIView(HeroPartyUIView view, int uid = 0);

    void RegisterObserver(IHeroPartyObserve o);
    void UnRegisterObserver(IHeroPartyObserve o);
    void RegisterObserver(IHeroLuckObserver o);
    void UnRegisterObserver(IHeroLuckObserver o);
    void RegisterObserver(IHeroListObserver o);

    void LoadAllHeroList(ref List<UIHeroPartyData> list);
    void LoadAddHeroList(ref List<UIHeroPartyData> list);
    void LoadAddHeroBattleCount(ref int value);
    void LoadMaxAddHeroCount(ref int value);
    Dictionary<int, int> LoadEnemySoldierMask();
    void InitTodayHotPointData(UITodayHotPointData list);
    void LoadTodayHotPointData(ref UITodayHotPointData list);

    void InitOneKeyHero();
    void InitOneKeyHeroByHotPoint();
    void InitFbBattleData();
    void InitUnionBossBattleData(int boosId, int hp);
    void InitWorldBossBattleData();
}
