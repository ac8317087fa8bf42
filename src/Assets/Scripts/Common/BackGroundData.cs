/// <summary>
/// 加载界面背景图与提示文字
/// </summary>
public class BackGroundData
{
    public string Name;
    public string Info;
}
