/// <summary>
/// 副本类型（PassData.type / PassUIScene.passType）
/// </summary>
public static class Const
{
    /// <summary>
    /// Plain int constants, so they compare directly with integer type fields.
    /// </summary>
    public const int ONE_WORLD_ENUM = 1;
    public const int WORLD_UNDERWORLD_ENUM = 2;
    public const int NETWORK_COPY_ENUM = 3;
}
