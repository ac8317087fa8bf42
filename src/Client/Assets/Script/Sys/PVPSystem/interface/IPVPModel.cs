/*
 * Arena model contract. Observers register and unregister through IPVPObserve. Set and Init
 * methods take protocol messages for start, report, shop and rank info, or UI items. Load methods
 * return shop, score and ranking help lists and the item set for purchase. IsShopFreeUpdata
 * returns a bool about the shop.
 */
using System.Collections.Generic;
using UnityEngine;
using warprotocol;

namespace PVPSystem
{
    public interface IPVPModel
    {
        void Init();

        void RegisterObserver(IPVPObserve o);
        void UnRegisterObserver(IPVPObserve o);

        void InitArenaBattleData(SCArenaStartInfo startInfo);
        void SetBattleCount();
        void SetArenaReportInfo(SCArenaReportInfo reportInfo);
        void SetArenaShopItemData(SCArenaShopInfo shopData);
        List<UIArenaShopData> LoadShopItemDataList();
        void InitShopItemData();
        void SetBuyShopItem(UIArenaShopData itemData);
        UIArenaShopData LoadBuyShopItem();
        void AddItem(UIArenaShopData itemData);
        void InitScoreItemBaseData();
        List<UIArenaScoreData> LoadScoreItemData();
        void SetScoreItemData(UIArenaScoreData data);
        void AddScoreItemData();

        void InitPvpRankingInfo(SCArenaRankInfo rankinfo);
        void InitPvpRankingHelpBaseInfo();
        List<UIArenaRankingHelpData> LoadRankingHelpData();
        bool IsShopFreeUpdata();
    }
}
