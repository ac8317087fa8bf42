/*
 * Holds one score-exchange reward: its id, the score it needs, an item-to-count map and whether it
 * is already claimed.
 */
using System.Collections.Generic;
namespace PVPSystem {
    public class UIArenaScoreData {
        public Dictionary<int,int> ItemDataMap = new Dictionary<int, int>();
        public UIArenaScoreData() { }
        public int ID { get; set; }
        public int NeedScores { get; set; }
        public int TotalScores { get; set; }
        public bool IsHad { get; set; }
    }
}
