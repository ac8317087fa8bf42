public partial class Item
{
    // 资源类道具 id（与 ExtraHelper.PutItem 一致：1 金币，2 钻石，5 经验，6 粮食，8 荣誉）
    public const int AWARD_COIN_0 = 1;
    public const int AWARD_COIN_10 = 2;
    public const int AWARD_COIN_1 = 3;
    public const int AWARD_COIN_2 = 5;
    public const int AWARD_COIN_3 = 6;
    public const int AWARD_COIN_4 = 8;

    // 节日道具 id 区间
    public const int ITEM_SHENGRI_JILIAO = 120201;
    public const int ITEM_XINYUE_HUAQIAN = 120210;
}
