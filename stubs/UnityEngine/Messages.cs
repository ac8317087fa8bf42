// Part of the engine stand-in: finds and calls script messages (Awake, Update, SendMessage targets, Invoke) by
// name, as Unity does: any visibility, the most derived class first. An exception is logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static MethodInfo[] Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            found = new MethodInfo[0];
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                List<MethodInfo> ms = new List<MethodInfo>();
                foreach (MethodInfo m in t.GetMethods(Declared))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) ms.Add(m);
                if (ms.Count > 0) { found = ms.ToArray(); break; }
            }
            cache[(type, name)] = found;
            return found;
        }

        internal static bool Has(Type type, string name) { return Find(type, name).Length > 0; }

        // The method to call: with one parameter that takes the value, else without parameters.
        internal static MethodInfo Pick(Type type, string name, object value, bool hasValue)
        {
            MethodInfo none = null, one = null;
            foreach (MethodInfo m in Find(type, name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) none = m;
                else if (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)) one = m;
            }
            return hasValue ? one ?? none : none ?? one;
        }

        internal static bool Call(MonoBehaviour target, string name) { return Call(target, name, null, false); }

        internal static bool Call(MonoBehaviour target, string name, object value, bool hasValue)
        {
            MethodInfo m = Pick(target.GetType(), name, value, hasValue);
            if (m == null) return false;
            try
            {
                object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
                object result = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                if (result is IEnumerator routine && target.go.Live) target.StartCoroutine(routine);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return true;
        }

        // SendMessage: every script of the object that has the method, enabled or not.
        internal static bool Send(GameObject go, string name, object value)
        {
            if (go.destroyed || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) any |= Call(mb, name, value, value != null);
            return any;
        }
    }

    internal sealed class Invocation
    {
        static readonly List<Invocation> all = new List<Invocation>();
        MonoBehaviour owner;
        string method;
        double next;
        float rate;
        int frame;
        bool cancelled;

        internal static void Add(MonoBehaviour owner, string method, float time, float rate)
        {
            all.Add(new Invocation { owner = owner, method = method, next = EngineLoop.time + time, rate = rate, frame = EngineLoop.frameCount });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            foreach (Invocation i in all)
                if (i.owner == (object)owner && (method == null || i.method == method)) i.cancelled = true;
        }

        internal static bool Pending(MonoBehaviour owner, string method)
        {
            foreach (Invocation i in all)
                if (!i.cancelled && i.owner == (object)owner && (method == null || i.method == method)) return true;
            return false;
        }

        internal static void Run()
        {
            foreach (Invocation i in all.ToArray())
            {
                if (i.cancelled || !i.owner || EngineLoop.frameCount <= i.frame || EngineLoop.time < i.next) continue;
                if (i.rate < 0f) i.cancelled = true;
                else i.next = Math.Max(i.next + i.rate, EngineLoop.time);
                if (!Messages.Call(i.owner, i.method))
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
            all.RemoveAll(i => i.cancelled || !i.owner);
        }
    }
}
