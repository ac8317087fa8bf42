/*
 * Holds one recharge item's values as public, mutable fields with no logic; Channel receives it in
 * Pay and in InitPayData.
 */
namespace ChannelSystem
{
    /// <summary>
    /// 充值项(由充值表生成)
    /// </summary>
    public class ChannelData
    {
        public int ID;
        public string Name;
        public int Diamon;
        public int Give;
        public int DefaultPrice;
        public int NewPrice;
        public string Icon;
        public int Type;
        public string ProductId;
        public string PayUrl;
        public int VipExp;
        public bool isHave;
    }
}
