/*
 * Static fields that carry scene-loading options across scene changes; NeedLoadScene starts as
 * SceneLoadName.Null.
 */
namespace SceneManager
{
    /// <summary>
    /// 跨场景的加载参数：加载界面要进入的场景，以及是否不显示加载界面
    /// </summary>
    public static class GlobalScene
    {
        public static SceneLoadName NeedLoadScene = SceneLoadName.Null;
        public static bool IsHideLoadingView;
    }
}
