/*
 * Holds the reward items, as an item-to-count map, for the ranking range from RankingMin to
 * RankingMax.
 */
using System.Collections.Generic;
namespace PVPSystem {
    public class UIArenaRankingHelpData {
        public Dictionary<int,int> ItemDataMap = new Dictionary<int, int>();

        public UIArenaRankingHelpData() { }

        public int RankingMin { get; set; }

        public int RankingMax { get; set; }
    }
}
