/*
 * Rebuilds a ranking list on every Init. Old items are destroyed first. Then one itemPrefab child
 * is added per data entry, given its index and data, stacked downward and handed to the optional
 * callback. itemPrefab must be assigned before Init is called.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PVPSystem
{
    /// <summary>
    /// 竞技场排行榜列表：每条数据一个 itemPrefab 实例，自上而下排列
    /// </summary>
    public class RankingScrollView : MonoBehaviour
    {
        public delegate void DelegateHandler(UIArenaRankingItem item);

        [HideInInspector] public GameObject itemPrefab;
        public float space = 0.0f;

        private readonly List<UIArenaRankingItem> items = new List<UIArenaRankingItem>();

        /// <summary>
        /// 按数据重建列表；datasList 为 null 时清空
        /// </summary>
        public void Init(List<UIArenaRankingData> datasList, DelegateHandler onItemInitCallback)
        {
            // Items already destroyed elsewhere compare equal to null under Unity's overloaded
            // operator, so they are skipped.
            foreach (UIArenaRankingItem old in items)
            {
                if (old != null)
                {
                    Destroy(old.gameObject);
                }
            }
            items.Clear();
            if (datasList == null)
            {
                return;
            }
            float y = 0;
            for (int i = 0; i < datasList.Count; i++)
            {
                GameObject go = NGUITools.AddChild(gameObject, itemPrefab);
                UIArenaRankingItem item = go.GetComponent<UIArenaRankingItem>();
                item.widget = go.GetComponent<UIWidget>();
                item.index = i;
                item.ItemData = datasList[i];
                go.transform.localPosition = new Vector3(0, y, 0);
                // Each item sits below the previous one by that item's own widget height plus
                // space; for example, heights of 80 with space 10 place items at y 0, -90 and
                // -180.
                y -= item.widget.height + space;
                items.Add(item);
                if (onItemInitCallback != null)
                {
                    // Called only after index, data and position are set, so the callback sees a
                    // filled-in item.
                    onItemInitCallback(item);
                }
            }
        }
    }
}
