/*
 * Holds one arena shop slot: the item's name, id, count and honor price, plus a slot position, an
 * ownership flag and a type.
 */
namespace PVPSystem {
    public class UIArenaShopData {
        public UIArenaShopData() { }
        //物品名字
        public string Name { get; set; }

        //物品特殊ID
        public int ID { get; set; }

        //购买初始数量
        public int Num { get; set; }

        //物品金额
        public int Price { get; set; }

        public int Pos { get; set; }
        //是否拥有数据
        public bool NoHad { get; set; }

        public int Type { get; set; }
    }
}
