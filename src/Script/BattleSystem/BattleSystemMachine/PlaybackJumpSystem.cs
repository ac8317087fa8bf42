/// <summary>
/// 战报录像从哪里打开，播放结束后跳回哪里
/// </summary>
public enum PlaybackJumpSystem
{
    Chat,
    BattlefieldReport,
    Stronghold
}
