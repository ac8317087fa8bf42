// Stand-in for UnityEngine.Application: paths, platform and level loading (EngineLoop runs the load on the next frame).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // src/Assets of the repo: $UNITY_DATA_PATH, else found by walking up to the folder that holds Game.sln.
        public static string dataPath
        {
            get
            {
                if (EngineLoop.DataPath == null)
                    EngineLoop.DataPath = Environment.GetEnvironmentVariable("UNITY_DATA_PATH")
                        ?? FindRepo(Path.GetDirectoryName(typeof(Application).Assembly.Location))
                        ?? FindRepo(Environment.CurrentDirectory)
                        ?? Path.Combine(Environment.CurrentDirectory, "Assets");
                return EngineLoop.DataPath;
            }
        }

        static string FindRepo(string dir)
        {
            for (; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
                if (File.Exists(Path.Combine(dir, "Game.sln"))) return Path.Combine(dir, "src", "Assets");
            return null;
        }

        // A folder of the run: $UNITY_PERSISTENT_DATA_PATH, else a fresh folder under the temp folder.
        public static string persistentDataPath
        {
            get
            {
                if (EngineLoop.PersistentDataPath == null)
                    EngineLoop.PersistentDataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
                        ?? Path.Combine(Path.GetTempPath(), "unity-player-" + Environment.ProcessId);
                Directory.CreateDirectory(EngineLoop.PersistentDataPath);
                return EngineLoop.PersistentDataPath;
            }
        }

        /// <summary>
        /// Always dataPath plus "/StreamingAssets" here, even while platform reports Android, where
        /// Unity gives a path inside the apk instead.
        /// </summary>
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static RuntimePlatform platform { get { return EngineLoop.Platform; } }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Always local-network reachable here, unlike Unity, which reports the device's current
        /// connection.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name) { EngineLoop.QueueLoad(name, false); }
        public static void LoadLevel(int index) { LoadLevel(EngineLoop.SceneNames[index]); }
        public static AsyncOperation LoadLevelAsync(string levelName) { return EngineLoop.QueueLoad(levelName, true); }
        public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(EngineLoop.SceneNames[index]); }
        public static void Quit() { EngineLoop.QuitRequested = true; }
        /// <summary>
        /// Only records the URL for the host, unlike Unity, which opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { EngineLoop.OpenedURL = url; }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, WP8Player = 18
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
}
