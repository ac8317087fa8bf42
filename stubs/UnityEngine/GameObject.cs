// Stand-in for UnityEngine.GameObject: a named node with its components, in the scene or in a prefab (an asset:
// outside the scene, no life cycle until instantiated). See Blank.cs for the blank-placeholder rules.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool selfActive = true;
        internal bool asset;
        internal bool keepOnLoad;
        internal bool blank;
        string tagName = "Untagged";
        int layerIndex;

        public GameObject() : this("New Game Object", false) { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            objectName = name;
            this.asset = asset;
            tr = new Transform();
            tr.go = this;
            components.Add(tr);
            if (!asset) EngineLoop.roots.Add(this);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy { get { return selfActive && (tr.parentT == null || tr.parentT.go.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        /// <summary>
        /// Any string is kept as a tag here, and CompareTag and the tag searches below just match
        /// it; Unity reports an error when a tag that is not defined in the project is set,
        /// compared or searched for.
        /// </summary>
        public string tag { get { return tagName; } set { tagName = value; } }
        /// <summary>
        /// Any int is kept as the layer here, while Unity accepts only 0 to 31 and reports an error
        /// for other values.
        /// </summary>
        public int layer { get { return layerIndex; } set { layerIndex = value; } }
        public bool CompareTag(string tag) { return tagName == tag; }

        // In the scene (not a prefab), active in the hierarchy, not destroyed: its behaviours run.
        internal bool Live { get { return !destroyed && activeInHierarchy && !tr.root.go.asset; } }

        public void SetActive(bool value)
        {
            if (destroyed || value == selfActive) return;
            bool was = Live;
            selfActive = value;
            EngineLoop.LiveChanged(this, was);
        }

        public Component AddComponent(Type componentType) { return EngineLoop.AddComponent(this, componentType); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            // On a blank object, a missing component that Blank.CanAdd allows is created and
            // returned here, whereas Unity's GetComponent never adds a component and gives null.
            if (c == null && blank && Blank.CanAdd(type)) c = AddComponent(type);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component[] GetComponents(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            return found.ToArray();
        }

        public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (Component c in InChildren(type, includeInactive)) return c;
            // As in GetComponent, a blank object with no match gets the component added, here on
            // itself and not on a child, where Unity gives null.
            if (blank && Blank.CanAdd(type)) return AddComponent(type);
            return null;
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return new List<Component>(InChildren(type, includeInactive)).ToArray(); }
        public T[] GetComponentsInChildren<T>() { return Cast<T>(GetComponentsInChildren(typeof(T), false)); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = tr; t != null; t = t.parentT)
            {
                if (!t.go.activeInHierarchy) continue;
                Component c = t.go.FindComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        internal IEnumerable<Component> InChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (Component c in components.ToArray())
                if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            foreach (Transform child in tr.children.ToArray())
            {
                if (!includeInactive && !child.go.selfActive) continue;
                foreach (Component c in child.go.InChildren(type, includeInactive)) yield return c;
            }
        }

        static T[] Cast<T>(Component[] found)
        {
            T[] result = new T[found.Length];
            for (int i = 0; i < found.Length; i++) result[i] = (T)(object)found[i];
            return result;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        bool Broadcast(string methodName, object parameter)
        {
            bool any = Messages.Send(this, methodName, parameter);
            foreach (Transform child in tr.children.ToArray())
                if (child.go.activeInHierarchy) any |= child.go.Broadcast(methodName, parameter);
            return any;
        }

        // Find: a name anywhere among the active objects of the scene, or a path "a/b/c" from any active object named
        // as its first part ("/a/b/c": from a root).
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            if (slash < 0 && name.StartsWith("/"))
            {
                foreach (GameObject root in EngineLoop.roots.ToArray())
                    if (root.activeInHierarchy && !root.destroyed && root.name == path) return root;
                return null;
            }
            if (slash >= 0)
            {
                string first = path.Substring(0, slash);
                foreach (GameObject root in name.StartsWith("/") ? EngineLoop.roots.ToArray() : EngineLoop.SceneObjects(false))
                {
                    if (!root.activeInHierarchy || root.destroyed || root.name != first) continue;
                    Transform t = root.tr.Find(path.Substring(slash + 1));
                    if (t != null && t.go.activeInHierarchy) return t.go;
                }
                return null;
            }
            foreach (GameObject go in EngineLoop.SceneObjects(false))
                if (go.name == name) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in EngineLoop.SceneObjects(false))
                if (go.tagName == tag) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in EngineLoop.SceneObjects(false))
                if (go.tagName == tag) found.Add(go);
            return found.ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
