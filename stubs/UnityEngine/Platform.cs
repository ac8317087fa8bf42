// Stand-ins for UnityEngine.UnityException, the Android bridge (AndroidJavaClass, AndroidJavaObject: there is no
// Java VM here, so making one throws, as off Android) and AssetBundle (Unity's packed asset files can't be read here).
using System;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw new UnityException("AndroidJavaObject is not supported on this platform: " + className); }
        internal AndroidJavaObject() { }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw new UnityException("AndroidJavaClass is not supported on this platform: " + className); }
    }

    public class AssetBundle : Object
    {
        /// <summary>
        /// Always logs and returns null here, whatever the bytes; Unity loads a valid bundle.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
            return null;
        }

        public Object LoadAsset(string name, Type type) { return null; }
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }
}
