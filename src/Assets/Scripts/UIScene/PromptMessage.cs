/// <summary>
/// Groups fixed prompt strings for shortages of gold, diamonds, food and unit fragments, plus a
/// tower-removal confirmation.
/// </summary>
public class PromptMessage
{
	public const string GoldShortage = "金幣不足,請購買吧";

	public const string DiamondShortage = "鑽石不足,請儲值";

	public const string FoodShortage = "糧食不足,請購買吧";

	public const string ArmsChipShortage = "主公該兵種碎片還未積滿,可使用研究來獲得兵種碎片";

	public const string TowerClear = "主公確定要拆除當前防禦塔嗎";
}
