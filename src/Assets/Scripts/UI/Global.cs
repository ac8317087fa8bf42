/*
 * Static UI helpers for finding children by name or slash path, turning seconds into time text,
 * and picking an index by weight. FindChild and FindChildSafety share FindTransform, which first
 * walks the path down from the parent. If that fails it retries the same path from each descendant
 * in depth-first order, and only then falls back to Transform.Find.
 */
using UnityEngine;

/// <summary>
/// 公共方法
/// </summary>
public static class Global
{
    /// <summary>
    /// 在层级中按名称（或路径）查找子节点
    /// </summary>
    public static GameObject FindChild(Transform parent, string name)
    {
        Transform child = FindTransform(parent, name);
        return child != null ? child.gameObject : null;
    }

    public static T FindChild<T>(Transform parent, string name) where T : Component
    {
        Transform child = FindTransform(parent, name);
        return child != null ? child.GetComponent<T>() : null;
    }

    /// <summary>
    /// 查找子节点的组件，没有则添加
    /// </summary>
    public static T FindChildSafety<T>(Transform parent, string name) where T : Component
    {
        Transform child = FindTransform(parent, name);
        if (child == null)
        {
            // When no node matches, nothing is added and null is returned, so a component is only
            // ever added to a node that already exists.
            return null;
        }
        T component = child.GetComponent<T>();
        return component != null ? component : child.gameObject.AddComponent<T>();
    }

    static Transform FindTransform(Transform parent, string name)
    {
        // "A/B" becomes the segments A and B; a plain name becomes a one-segment path.
        string[] path = name.Split('/');
        Transform child = FindExisting(parent, path);
        return child != null ? child : parent.Find(name);
    }

    // 只在已有的节点中查找：先按路径从本节点找，再依次在各子孙节点下找
    static Transform FindExisting(Transform parent, string[] path)
    {
        Transform node = parent;
        // The walk stops as soon as a segment has no child with that name, leaving node null.
        for (int i = 0; i < path.Length && node != null; i++)
        {
            node = ChildNamed(node, path[i]);
        }
        if (node != null)
        {
            return node;
        }
        // The recursion lets a path start at any depth. For example, "B/C" is found under
        // parent→X→B→C even though B is not a direct child of parent; the first match in
        // depth-first order wins.
        for (int i = 0; i < parent.childCount; i++)
        {
            node = FindExisting(parent.GetChild(i), path);
            if (node != null)
            {
                return node;
            }
        }
        return null;
    }

    static Transform ChildNamed(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            // Among several children with the same name, the one with the lowest index is
            // returned.
            if (parent.GetChild(i).name == name)
            {
                return parent.GetChild(i);
            }
        }
        return null;
    }

    /// <summary>
    /// 秒数转为时间文本，满一天时带天数
    /// </summary>
    public static string GetDateTime(int seconds)
    {
        // Example: 90061 seconds gives days 1 and a remainder of 3661, which formats to 01:01:01,
        // so the result is "1天01:01:01".
        int days = seconds / 86400;
        string time = GetCommonTime(seconds % 86400);
        return days > 0 ? days + "天" + time : time;
    }

    /// <summary>
    /// 秒数转为 时:分:秒
    /// </summary>
    public static string GetCommonTime(int seconds)
    {
        // Hours are not capped at 24, so 360000 seconds gives "100:00:00"; D2 only pads to at
        // least two digits.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
    }

    /// <summary>
    /// 按权重随机取下标
    /// </summary>
    public static int WeightRandomPos(int[] weights)
    {
        int total = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            total += weights[i];
        }
        // The integer form of Random.Range leaves out the maximum, so value lies in [0, total).
        // Example: weights {1, 3} give total 4; a value of 0 picks index 0, and values 1 to 3 pick
        // index 1.
        int value = Random.Range(0, total);
        for (int i = 0; i < weights.Length; i++)
        {
            value -= weights[i];
            if (value < 0)
            {
                return i;
            }
        }
        // Reached when no subtraction drops below zero. For example, when every weight is zero the
        // range is empty, value is 0, and the last index is returned.
        return weights.Length - 1;
    }
}
