// Part of the engine stand-in: blank placeholders for the prefabs and art that are not in the repo (shared/DESIGN.md).
// 1. Resources.Load of a prefab gives a blank prefab named after the last part of its path, carrying the script
//    class of that name if the program has one.
// 2. Below a blank (and only there) Transform.Find and GetComponent(InChildren) make what they are asked for.
// 3. A script on a blank gets its inspector references before Awake: each null public or [SerializeField] field
//    of type GameObject or a component gets a blank child named after the field (carrying that component).
// Nothing here names a class, path or field of the game.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Blank
    {
        static readonly Dictionary<string, Type> scripts = new Dictionary<string, Type>();
        static int assembliesSeen;
        static readonly List<Type> filling = new List<Type>();

        internal static GameObject MakePrefab(string path)
        {
            string last = path.Substring(path.LastIndexOf('/') + 1);
            GameObject go = new GameObject(last, true) { blank = true };
            Type script = Script(last);
            EngineLoop.suspended++;
            try
            {
                if (script != null) go.AddComponent(script);
                EngineLoop.PrefabBuilder?.Invoke(path, go);
            }
            catch (Exception e) { Debug.LogException(e); }
            finally { EngineLoop.suspended--; }
            FillTree(go);
            return go;
        }

        static Type Script(string name)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (!scripts.ContainsKey(name) && assemblies.Length != assembliesSeen)
            {
                assembliesSeen = assemblies.Length;
                string engine = typeof(Object).Assembly.GetName().Name;
                foreach (Assembly a in assemblies)
                {
                    if (a.IsDynamic || Array.Find(a.GetReferencedAssemblies(), n => n.Name == engine) == null) continue;
                    Type[] types;
                    try { types = a.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type t in types)
                        if (t != null && typeof(MonoBehaviour).IsAssignableFrom(t) && CanAdd(t) && !scripts.ContainsKey(t.Name)) scripts[t.Name] = t;
                }
            }
            scripts.TryGetValue(name, out Type found);
            return found;
        }

        internal static bool CanAdd(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t != typeof(Transform)
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour)
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        internal static Transform Child(Transform parent, string name)
        {
            GameObject go = new GameObject(name) { blank = true };
            go.layer = parent.go.layer;
            go.tr.SetParent(parent, false);
            return go.tr;
        }

        // Rule 3 for what was made while the engine held Awake back (a scene being built, a prefab being filled).
        internal static void FillTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (go.blank && !(c is Transform)) FillReferences(c);
            foreach (Transform child in go.tr.children.ToArray())
                FillTree(child.go);
        }

        internal static void FillReferences(Component c)
        {
            Type type = c.GetType();
            if (filling.Contains(type) || filling.Count > 6) return;
            filling.Add(type);
            try
            {
                foreach (FieldInfo f in Serialization.Fields(type))
                {
                    Type t = f.FieldType;
                    if (f.Name.StartsWith("<") || f.IsDefined(typeof(HideInInspector), false) || f.GetValue(c) != null) continue;
                    if (t != typeof(GameObject) && !typeof(Transform).IsAssignableFrom(t) && !(CanAdd(t) && !filling.Contains(t))) continue;
                    if (c.destroyed) return;
                    // A reference back to a script that an ancestor carries points at it, as a prefab's would.
                    Component owner = null;
                    if (t != typeof(GameObject) && !typeof(Transform).IsAssignableFrom(t))
                        for (Transform p = c.transform.parentT; p != null && owner == null; p = p.parentT) owner = p.go.FindComponent(t);
                    if (owner != null)
                    {
                        f.SetValue(c, owner);
                        continue;
                    }
                    Transform child = c.transform.Find(f.Name) ?? Child(c.transform, f.Name);
                    object value = t == typeof(GameObject) ? child.go : t.IsAssignableFrom(typeof(Transform)) ? child : (object)child.go.GetComponent(t);
                    if (value != null) f.SetValue(c, value);
                }
            }
            finally
            {
                filling.RemoveAt(filling.Count - 1);
            }
        }
    }
}
