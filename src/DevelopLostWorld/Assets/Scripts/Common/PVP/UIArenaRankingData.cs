/*
 * Holds one row of the arena ranking list: a player's id, level, combat value, icon, rank, name
 * and union name.
 */
namespace PVPSystem {
    public class UIArenaRankingData {
        public UIArenaRankingData() { }

        public int Uid { get; set; }

        public int Lv { get; set; }

        public int BattleNum { get; set; }

        public int IconId { get; set; }

        public int Ranking { get; set; }
        //角色名字
        public string Name{ get; set; }

        public string UnionName { get; set; }
    }
}
