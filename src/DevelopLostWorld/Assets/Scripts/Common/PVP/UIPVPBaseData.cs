/*
 * Holds the player's arena state, shared through GameManager.Instance.PVPBaseData. This covers
 * counters, rankings, the report, score and shop lists, the opponent list and the hero formation.
 * UIPVPHelp fills it from server messages, and UIPVPControl reads it before it sends challenge and
 * purchase requests.
 */
using UnityEngine;
using System.Collections.Generic;
using warprotocol;

namespace PVPSystem {
    public class UIPVPBaseData {
        public UIPVPBaseData() { }

        /// <summary>
        /// Both values are copied from the player-list reply: nowrank and oldbestrank.
        /// </summary>
        public int NewRanking { get; set; }
        public int OldRanking { get; set; }

        //战功
        public int PvpScores { get; set; }

        //荣誉
        public int PvpHonors { get; set; }

        //挑战的次数
        public int PvpBattleNum { get; set; }
        //已经挑战的次数
        public int PvpBattleEndNum { get; set; }
        //刷新次数
        public int ShopRefreshNum { get; set; }

        //买挑战的次数
        public int buyPvpBattleNum { get; set; }

        //战报列表
        public List<OneReportInfo> BattleReportList = new List<OneReportInfo>();

        //已兑换战功列表
        public List<OneScore> HaveChangeScoreList = new List<OneScore>();

        //商店列表
        public List<OneArenaStore> ShopDataList = new List<OneArenaStore>();

        //可挑战用户信息
        public List<UIPVPEnemyData> PvpUserInfoList = new List<UIPVPEnemyData>(5);

        /// <summary>
        /// Nothing shown in these files fills or reads this list.
        /// </summary>
        public List<UIArenaRankingData> PvpUserRanking = new List<UIArenaRankingData>();

        //布阵的英雄列表
			public Dictionary<int,SCHeroPos> HeroPos = new Dictionary<int, SCHeroPos>(9);
        /// <summary>
        /// The debug summary that UIPVPHelp logs after each SetPvpBaseData call. It leaves out the
        /// rankings, the lists and the used-challenge count.
        /// </summary>
        public override string ToString() {
            string basedata = string.Format("Ranking:{0},PvpScores:{1},PvpHonors:{2},PvpBattleNum:{3},ShopRefreshNum:{4},buyPvpBattleNum:{5}", NewRanking, PvpScores, PvpHonors, PvpBattleNum, ShopRefreshNum, buyPvpBattleNum);
            return basedata;
        }
    }
}
