/// <summary>
/// 提示框（PromptBox.Set 的排序层）：只有确定按钮
/// </summary>
public static class MessageBoxType
{
    public const int sure = 2;
}
