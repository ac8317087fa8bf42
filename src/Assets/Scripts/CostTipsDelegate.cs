/// <summary>
/// 消费提示框按钮回调，参数为“不再提示”勾选状态
/// </summary>
public delegate void CostTipsDelegate(bool isShowTips);
