/// UIRankingSystemMgr.cs
using UnityEngine;
using GameData;
using Debug = XTool.XDebug;
using RankingSystem;
using warprotocol;
using PVPSystem;
using GameTool;

namespace RankingSystem
{
    /// <summary>
    /// Turns server ranking replies into the shared PvpUserRanking list on GameManager and passes
    /// results to the UIRankingSystem given to Init. The Send methods issue the requests. Replies
    /// come back through onMessageSuccessCallback, which picks the matching InitPvpRankingInfo
    /// overload by command and then calls InitAllRanking. Each overload clears the list, copies the
    /// entries into UIArenaRankingData, and hands one entry to InitPlayerInfo, chosen by the entry
    /// count. Arena start-combat replies go to ShowEnemyTeamUI instead.
    /// </summary>
    public class UIRankingSystemMgr : GameBehaviour
    {

        /// <summary>
        /// Set only by Init. The ranking handlers call it without a null check, so Init must run
        /// before any ranking reply arrives.
        /// </summary>
        private UIRankingSystem rankingSys;

        public UIRankingSystemMgr()
        {

        }
        //初始化排行
        public void Init(UIRankingSystem rankUI)
        {
            rankingSys = rankUI;

        }

        /// <summary>
        /// Rebuilds the shared list in the server's order and keeps each entry's own rank. If the
        /// reply is null, the previous list is left as it was.
        /// </summary>
        public void InitPvpRankingInfo(SCArenaRankInfo rankinfo)
        {
            if(rankinfo==null)
            {
                return;
            }

            GameManager.Instance.PVPBaseData.PvpUserRanking.Clear();

            foreach (var playerInfo in rankinfo.oneplayerinfo)
            {
                Debug.Log("Ranking Name :" + playerInfo.name + ",num:" + playerInfo.rank + ",battle:" + playerInfo.combat);
                UIArenaRankingData userInfo = new UIArenaRankingData();
                userInfo.Uid = playerInfo.id;
                userInfo.Name = playerInfo.name;
                userInfo.Lv = playerInfo.lv;
                userInfo.IconId = playerInfo.resid;
                userInfo.Ranking = playerInfo.rank;
                userInfo.BattleNum = playerInfo.combat;
                userInfo.UnionName = playerInfo.armyname;

                GameManager.Instance.PVPBaseData.PvpUserRanking.Add(userInfo);
            }
            // With exactly 51 entries, the 51st (index 50) goes to InitPlayerInfo and is then
            // removed, leaving 50 rows. With any other count, InitPlayerInfo is not called.
            if (rankinfo.oneplayerinfo.Count == 51)
            {
                rankingSys.InitPlayerInfo(GameManager.Instance.PVPBaseData.PvpUserRanking[50]);
                GameManager.Instance.PVPBaseData.PvpUserRanking.RemoveAt(50);

            }

        }

        public void InitPvpRankingInfo(SCAllHeroComabtRankInfo rankinfo)
        {
            if (rankinfo == null)
            {
                return;
            }

            GameManager.Instance.PVPBaseData.PvpUserRanking.Clear();

            foreach (var playerInfo in rankinfo.oneplayerinfo)
            {
                Debug.Log("Ranking Name :" + playerInfo.name + ",num:" + playerInfo.rank + ",battle:" + playerInfo.combat);
                UIArenaRankingData userInfo = new UIArenaRankingData();
                userInfo.Uid = playerInfo.id;
                userInfo.Name = playerInfo.name;
                userInfo.Lv = playerInfo.lv;
                userInfo.IconId = playerInfo.resid;
                userInfo.Ranking = playerInfo.rank;
                userInfo.BattleNum = playerInfo.combat;
                userInfo.UnionName = playerInfo.armyname;

                GameManager.Instance.PVPBaseData.PvpUserRanking.Add(userInfo);
            }
            // Same 51-entry split as the arena list. With between 1 and 50 entries, the last one
            // is passed to InitPlayerInfo but stays in the list. For example, 20 entries show
            // index 19 and keep all 20 rows. With 0 entries, nothing is passed.
            if (rankinfo.oneplayerinfo.Count == 51)
            {
                rankingSys.InitPlayerInfo(GameManager.Instance.PVPBaseData.PvpUserRanking[50]);
                GameManager.Instance.PVPBaseData.PvpUserRanking.RemoveAt(50);
            }
            else if(rankinfo.oneplayerinfo.Count <51 && rankinfo.oneplayerinfo.Count > 0)
            {
                rankingSys.InitPlayerInfo(GameManager.Instance.PVPBaseData.PvpUserRanking[rankinfo.oneplayerinfo.Count-1]);
            }
        }

        public void InitPvpRankingInfo(SCEmperorSysInfo rankinfo)
        {
            if (rankinfo == null)
            {
                return;
            }

            GameManager.Instance.PVPBaseData.PvpUserRanking.Clear();
            Debug.Log("Ranking Count :" + rankinfo.emperorinfo.Count);
            // Sorts the packet's own list in place by maxpower, highest first. Ranks are then
            // assigned by position from 1, and any rank sent by the server is ignored.
            rankinfo.emperorinfo.Sort((a, b) => {

                return b.maxpower.CompareTo(a.maxpower);
            });
            int index = 1;
            foreach (var playerInfo in rankinfo.emperorinfo)
            {
                UIArenaRankingData userInfo = new UIArenaRankingData();
                userInfo.Uid = playerInfo.uid;
                userInfo.Name = playerInfo.name;
                userInfo.Lv = playerInfo.level;
                userInfo.IconId = playerInfo.res;
                userInfo.Ranking = index++;
                userInfo.BattleNum = playerInfo.maxpower;
                // Looks up the office text by rank. For example, rank 3 uses
                // LocalPBkingranDictionary[3].Office if that key exists, and the localized
                // no-office text otherwise.
                userInfo.UnionName = GameManager.Instance.LocalPBkingranDictionary.ContainsKey(userInfo.Ranking) ? GameManager.Instance.LocalPBkingranDictionary[userInfo.Ranking].Office : LanguageMgr.Get(R.Strings.txtKingJobNone);
                    
                GameManager.Instance.PVPBaseData.PvpUserRanking.Add(userInfo);
                // index has already been incremented, so the logged index is one more than this
                // entry's Ranking.
                Debug.Log(string.Format("Ranking Name :{0},damage:{1} ,index:{2} ", playerInfo.name, playerInfo.maxpower, index));

            }
            // With 11 entries, index 10 goes to InitPlayerInfo and is removed, leaving 10 rows.
            // Because the list was sorted first, this is the entry with the lowest maxpower, not
            // necessarily the last one received.
            if (rankinfo.emperorinfo.Count == 11)
            {
                rankingSys.InitPlayerInfo(GameManager.Instance.PVPBaseData.PvpUserRanking[10]);
                GameManager.Instance.PVPBaseData.PvpUserRanking.RemoveAt(10);

            }
            else if (rankinfo.emperorinfo.Count < 11)
            {
                // With fewer entries, the current user is found by uid and stays in the list if
                // present.
                var ranking = GameManager.Instance.PVPBaseData.PvpUserRanking.Find(a => a.Uid == GameManager.Instance.UserInfo.uid);
                if (ranking != null)
                {
                    rankingSys.InitPlayerInfo(ranking);
                }
                else
                {
                    // If the user is not listed, a placeholder built from UserInfo is shown, with
                    // Ranking 0 and BattleNum 0. It is not added to the list.
                    UIArenaRankingData userInfo = new UIArenaRankingData();
                    userInfo.Uid = GameManager.Instance.UserInfo.uid;
                    userInfo.Name = GameManager.Instance.UserInfo.name;
                    userInfo.Lv = GameManager.Instance.UserInfo.lv;
                    userInfo.IconId = GameManager.Instance.UserInfo.iconId;
                    userInfo.Ranking = 0;
                    userInfo.BattleNum = 0;
                    userInfo.UnionName = LanguageMgr.Get(R.Strings.txtKingJobNone);
                    rankingSys.InitPlayerInfo(userInfo);
                 }
            }
        }

        public  void InitArenaBattleData(warprotocol.SCArenaStartInfo startInfo)
        {
            // Only replies with a nonzero reqtype reach the enemy-team UI. Unlike the ranking
            // paths, this one checks rankingSys for null.
            if(startInfo.reqtype!=0)
            {
                if(rankingSys!=null)
                {
                    rankingSys.ShowEnemyTeamUI(startInfo);
                }

            }
        }

        public  void SendArenaRankingCmd()
        {
            // Each request calls LoadNetWork(true) before sending. Only the unsubscribe below
            // passes false.
            LoadNetWork(true);
            GameManager.Instance.NetworkManager.SendARenaRankingReq();
        }
        public void SendTotalHeroBatRankingCmd()
        {
            LoadNetWork(true);
            GameManager.Instance.NetworkManager.SendTotalHeroBattleRankingReq();
        }
        public  void SendKingRakingCmd()
        {
            LoadNetWork(true);
            GameManager.Instance.NetworkManager.SendGetRankingListInfoReq();
        }
        public void SendKingRakingQuitCmd()
        {
            LoadNetWork(false);
            GameManager.Instance.NetworkManager.SendCancelRankingListSubscibeReq();
        }
        public  void SendArenaEnemyInfoCmd(int uid,int ranking)
        {
            LoadNetWork(true);
            // The reply is handled by the ARENA_START_COMBAT case in onMessageSuccessCallback.
            GameManager.Instance.NetworkManager.SendARenaStartBattleReq(uid, ranking,1);
        }

        /// <summary>
        /// The list must be filled before InitAllRanking runs, so each ranking case calls
        /// InitPvpRankingInfo first.
        /// </summary>
        protected override void onMessageSuccessCallback(SCPackage packet)
        {
            switch (packet.head.cmd)
            {
                case CS_CMD.CS_REQ_CMD_ARENA_RANK_REQ:
                    InitPvpRankingInfo(packet.body.arenaop.rankinfo);
                    rankingSys.InitAllRanking();
                    break;

                case CS_CMD.CS_REQ_CMD_RANK_TYPE_REQ:
                    InitPvpRankingInfo(packet.body.arenaop.allherocombat);
                    rankingSys.InitAllRanking();
                    break;
                case CS_CMD.CS_REQ_CMD_EMPEROR_INFO_REQ:
                    // The emperor reply first sends the cancel-subscription request, then fills
                    // the list.
                    SendKingRakingQuitCmd();
                    InitPvpRankingInfo(packet.body.emperorinfo.emperorsysinfo);
                    rankingSys.InitAllRanking();
                    break;
                case CS_CMD.CS_REQ_CMD_ARENA_START_COMBAT_REQ:
                    InitArenaBattleData(packet.body.arenaop.startcombat);
                    break;
            }
        }

        protected override void onMessageFailCallback(CS_CMD CS_CMD)
        {
            // Every failure is ignored: the one listed command does nothing, and other commands
            // match no case.
            switch (CS_CMD)
            {
                case CS_CMD.CS_REQ_CMD_ARENA_PLAYER_LIST_REQ:
                    break;

            }
        }

    }

}
