/*
 * Arena controller contract: Init receives the PVP view and model, OnButtonCallback receives a
 * GameObject, and the Send…Cmd methods cover player list, battle start, enemy info, shop refresh,
 * shop purchase and score.
 */
using UnityEngine;
using warprotocol;

namespace PVPSystem
{
    public interface IPVPControl
    {
        void Init(UIPVPView v, IPVPModel m);
        void OnButtonCallback(GameObject go);
        void SendArenaPlayerListCmd(bool isDefault);
        void SendArenaBattleStartCmd(UIPVPEnemyData data);
        void SendArenaEnemyInfoCmd(int uid, int ranking);
        void SendArenaRefreshShopCmd();
        void SendArenaShopBuyCmd(UIArenaShopData data);
        void SendArenaScoreGetCmd(UIArenaScoreData scoredata);
    }
}
