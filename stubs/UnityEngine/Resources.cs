// Stand-in for UnityEngine.Resources and TextAsset. A text asset is read from src/Assets/Resources/<path>.<ext>;
// a prefab or a piece of art that the repo does not hold is a blank placeholder (Blank.cs), the same object each time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".xml", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml", ".fnt" };
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance;
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                Object text = Cached("text:" + path, () => ReadText(path));
                if (text != null || type == typeof(TextAsset)) return text;
            }
            if (type.IsAssignableFrom(typeof(GameObject))) return Prefab(path);
            if (typeof(Component).IsAssignableFrom(type)) return Prefab(path).GetComponent(type);
            if (type == typeof(Texture)) type = typeof(Texture2D);
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            return Cached(type.FullName + ":" + path, () =>
            {
                Object art = (Object)Activator.CreateInstance(type);
                art.name = path.Substring(path.LastIndexOf('/') + 1);
                return art;
            });
        }

        static GameObject Prefab(string path) { return (GameObject)Cached("prefab:" + path, () => Blank.MakePrefab(path)); }

        static Object Cached(string key, Func<Object> make)
        {
            if (!loaded.TryGetValue(key, out Object o))
            {
                o = make();
                if (o != null) loaded[key] = o;
            }
            return o;
        }

        static TextAsset ReadText(string path)
        {
            foreach (string ext in textExtensions)
            {
                string file = Path.Combine(Application.dataPath, "Resources", path + ext);
                if (File.Exists(file))
                    return new TextAsset(File.ReadAllBytes(file)) { name = path.Substring(path.LastIndexOf('/') + 1) };
            }
            return null;
        }

        /// <summary>
        /// Frees nothing here: the returned operation is already done, and every cached asset stays
        /// in the loaded table. Unity unloads assets that nothing uses.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
        /// <summary>
        /// The body is empty, so the asset stays cached and a later Load of its path returns the
        /// same object; Unity frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> found = new List<Object>(EngineLoop.FindInScene(type, true));
            foreach (Object o in loaded.Values)
            {
                if (o is GameObject prefab)
                {
                    foreach (Component c in prefab.InChildren(typeof(Component), true))
                        if (type.IsInstanceOfType(c)) found.Add(c);
                }
                if (type.IsInstanceOfType(o)) found.Add(o);
            }
            return found.ToArray();
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
        internal TextAsset(byte[] data) { this.data = data; }

        public byte[] bytes { get { return data; } }

        public string text
        {
            get
            {
                int bom = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, bom, data.Length - bom);
            }
        }

        public override string ToString() { return text; }
    }
}
