// Part of the engine stand-in: Object.Instantiate. A copy of the hierarchy with the kept fields of each script
// (Serialization.cs), references inside the hierarchy pointing at the copies; Awake and OnEnable run when the
// copy is active in the scene. A copy of a blank stays blank.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.go;
            if (!(original is GameObject) && !(original is Component)) return CopyAsset(original);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy;
            EngineLoop.suspended++;
            try
            {
                copy = CopyTree(src, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (!(pair.Key is Component from) || from is Transform) continue;
                    Serialization.CopyFields(from, pair.Value, map, 0);
                    Serialization.InitDefaults(pair.Value);
                    if (from is Behaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
                }
                copy.name = src.name + "(Clone)";
                if (parent != null)
                {
                    copy.tr.SetParent(parent, false);
                    if (worldPositionStays) { copy.tr.position = src.tr.position; copy.tr.rotation = src.tr.rotation; }
                }
                else if (src.tr.parentT != null)
                {
                    copy.tr.position = src.tr.position;
                    copy.tr.rotation = src.tr.rotation;
                }
                if (position.HasValue) { copy.tr.position = position.Value; copy.tr.rotation = rotation; }
            }
            finally
            {
                EngineLoop.suspended--;
            }
            if (copy.Live) EngineLoop.Activate(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name) { blank = src.blank, selfActive = src.selfActive, tag = src.tag, layer = src.layer };
            map[src] = go;
            map[src.tr] = go.tr;
            go.tr.localPosition = src.tr.localPosition;
            go.tr.localRotation = src.tr.localRotation;
            go.tr.localScale = src.tr.localScale;
            foreach (Component c in src.components.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                made.go = go;
                go.components.Add(made);
                if (made is MonoBehaviour mb) EngineLoop.Register(mb);
                map[c] = made;
            }
            foreach (Transform child in src.tr.children.ToArray())
                if (!child.destroyed) CopyTree(child.go, map).tr.SetParent(go.tr, false);
            return go;
        }

        static Object CopyAsset(Object original)
        {
            Object made = (Object)Activator.CreateInstance(original.GetType(), true);
            Serialization.CopyFields(original, made, new Dictionary<Object, Object>(), 0);
            made.name = original.name + "(Clone)";
            return made;
        }
    }
}
