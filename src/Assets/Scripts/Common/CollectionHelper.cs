using System;
using System.Collections.Generic;

/// <summary>
/// 集合工具
/// </summary>
public static class CollectionHelper
{
    /// <summary>
    /// 稳定排序：before(a, b) 为真且 before(b, a) 为假时 a 排在 b 前
    /// </summary>
    public static void Sort<T>(List<T> list, Func<T, T, bool> before)
    {
        for (int i = 1; i < list.Count; i++)
        {
            T item = list[i];
            int j = i - 1;
            while (j >= 0 && before(item, list[j]) && !before(list[j], item))
            {
                list[j + 1] = list[j];
                j--;
            }
            list[j + 1] = item;
        }
    }
}
