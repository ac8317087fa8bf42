// Stand-in for UnityEngine.Time: a fixed step per frame (EngineLoop.FrameTime), so runs repeat exactly; one
// FixedUpdate a frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)EngineLoop.time; } }
        public static float deltaTime { get { return EngineLoop.FrameTime * EngineLoop.timeScale; } }
        public static float unscaledDeltaTime { get { return EngineLoop.FrameTime; } }
        public static float realtimeSinceStartup { get { return (float)EngineLoop.realtime; } }
        public static float fixedDeltaTime { get { return EngineLoop.FrameTime; } }
        public static int frameCount { get { return EngineLoop.frameCount; } }
        public static float timeScale { get { return EngineLoop.timeScale; } set { EngineLoop.timeScale = value; } }
    }
}
