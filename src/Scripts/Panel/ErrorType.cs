/// <summary>
/// 错误提示类型：warning 关闭提示，error 关闭后重新载入游戏
/// </summary>
public enum ErrorType
{
    warning,
    error,
}
