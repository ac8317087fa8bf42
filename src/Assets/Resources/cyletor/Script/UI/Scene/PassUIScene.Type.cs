public partial class PassUIScene
{
    /// <summary>
    /// 副本类型（passType）
    /// </summary>
    public enum Type
    {
        LevelCopy = 1,
        Cateran = 2,
        IndependenceCopy = 3,
    }
}

/// <summary>
/// 功能指引步骤
/// </summary>
public static class ModelFuncControlGuide
{
    public const int GateLineKey = 0;
}
