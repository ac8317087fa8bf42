// Part of the engine stand-in: which fields of a script Unity keeps (public or [SerializeField]; not static,
// readonly, [NonSerialized] or delegates), as Instantiate copies them and as a loaded object holds them
// (arrays and lists empty, [Serializable] classes made, strings "").
#pragma warning disable SYSLIB0050 // Unity's [Serializable] and [NonSerialized] decide here
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serialization
    {
        internal static readonly object Skip = new object();
        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static FieldInfo[] Fields(Type type)
        {
            if (cache.TryGetValue(type, out FieldInfo[] found)) return found;
            List<FieldInfo> fields = new List<FieldInfo>();
            // A field whose name starts with '<', as an auto-property's backing field does, is
            // kept here whatever its attributes. Unity keeps such a field only when it carries
            // [field: SerializeField].
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    if (!f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField), false) || f.Name.StartsWith("<")))
                        fields.Add(f);
            return cache[type] = fields.ToArray();
        }

        static bool PlainClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(t) && t.Namespace?.StartsWith("System") != true
                && t.GetConstructor(Declared & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null;
        }

        static bool ListType(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        // A copy of a kept value; references to objects of the copied hierarchy point at their copies.
        internal static object Copy(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type t = value.GetType();
            if (t.IsValueType || value is string) return value;
            if (value is Array a && a.Rank == 1)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Element(a.GetValue(i), map, depth), i);
                return copy;
            }
            // Each element goes back through Copy, so a list of lists or an array of arrays is
            // copied here too, unlike Unity, which does not serialize nested collections.
            if (ListType(t))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) copy.Add(Element(item, map, depth));
                return copy;
            }
            // Plain classes nest at most 7 levels deep here; a deeper value is skipped. Unity's
            // serializer goes 10 levels deep.
            if (!PlainClass(t) || depth > 7) return Skip;
            object made = Activator.CreateInstance(t, true);
            CopyFields(value, made, map, depth + 1);
            return made;
        }

        static object Element(object item, Dictionary<Object, Object> map, int depth)
        {
            object c = Copy(item, map, depth);
            return c == Skip ? null : c;
        }

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in Fields(from.GetType()))
            {
                object v = Copy(f.GetValue(from), map, depth);
                if (v != Skip) f.SetValue(to, v);
            }
        }

        internal static void InitDefaults(object target) { InitDefaults(target, 0); }

        static void InitDefaults(object target, int depth)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                if (f.GetValue(target) != null || f.Name.StartsWith("<")) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (ListType(t)) f.SetValue(target, Activator.CreateInstance(t));
                else if (PlainClass(t) && depth < 7)
                {
                    object made = Activator.CreateInstance(t, true);
                    InitDefaults(made, depth + 1);
                    f.SetValue(target, made);
                }
            }
        }
    }
}
