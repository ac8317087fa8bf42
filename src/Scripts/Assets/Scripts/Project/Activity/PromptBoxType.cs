/// <summary>
/// 提示框（PromptBox.Set 的排序层）：单个按钮
/// </summary>
public static class PromptBoxType
{
    public const int ONLYONE = 2;
}
