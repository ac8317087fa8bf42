/*
 * Holds one challengeable opponent, built by UIPVPHelp.SetPvpPlayerList from a player-list entry.
 * BattleNum comes from that entry's combat field.
 */
namespace PVPSystem {
    public class UIPVPEnemyData {
        public UIPVPEnemyData() { }

        public int Uid { get; set; }

        public int Lv { get; set; }

        public string Name { get; set; }

        public int IconId { get; set; }
        //排名
        public int Ranking { get; set; }

        public int BattleNum { get; set; }

        /// <summary>
        /// SetPvpPlayerList logs this line once for each opponent it adds.
        /// </summary>
        public override string ToString() {
            string basedata = string.Format("Uid:{0},Name:{1},Lv:{2},IconId:{3},Ranking:{4},buyPvpBattleNum:{5}", Uid, Name, Lv, IconId, Ranking, BattleNum);
            return basedata;
        }
    }
}
