/*
 * Fills one row of the arena help list with a ranking label and one reward icon for each entry in
 * the row's item map. Awake caches the label, so Init must run after Awake. Each Init call adds
 * new children and does not remove ones added earlier.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PVPSystem
{
    public class UIArenaHelpItem : MonoBehaviour
    {
        /// <summary>
        /// Found in Awake by the child name "txtRanking".
        /// </summary>
        private UILabel txtRanking;

        /// <summary>
        /// Template that is cloned once for each reward entry; it is assigned in the inspector.
        /// </summary>
        [SerializeField]
        private GameObject itemPrefab;

        void Awake()
        {
            txtRanking = transform.Find("txtRanking").GetComponent<UILabel>();
        }

        public void Init(UIArenaRankingHelpData ItemData )
        {
            // Ranks below 4 use the localized single-rank format with RankingMax. Otherwise a
            // range is shown: min 4 and max 10 give "4-10".
            txtRanking.text = ItemData.RankingMax<4 ? string.Format(LanguageMgr.Get(R.Strings.txtArenaItemInfo), ItemData.RankingMax) : string.Format("{0}-{1}", ItemData.RankingMin, ItemData.RankingMax);
            string icon = string.Empty;
            int width = 0;
            int height = 0;
            int x = 0;
            // Each map entry becomes one icon. The key selects the sprite name and pixel size, and
            // the value is shown as the count.
            foreach (KeyValuePair<int, int> item in ItemData.ItemDataMap)
            {
                if (item.Key == 1)
                {
                    icon = "201057";
                    width = 32;
                    height = 36;
                }
                else if (item.Key == 2)
                {
                    icon = "201058";
                    width = 39;
                    height = 34;
                }
                else if (item.Key == 6)
                {
                    icon = "201059";
                    width = 26;
                    height = 42;
                }
                GameObject changeItem = NGUITools.AddChild(gameObject, itemPrefab);
                // Icons are spaced 96 units apart starting at -96, so entries 0, 1 and 2 land at x
                // = -96, 0 and 96.
                changeItem.transform.localPosition = new Vector3(-96 + x * 96, 0, 0);
                // Each clone is activated explicitly, whatever the active state of the template.
                changeItem.SetActive(true);
                UISprite itemIcon = changeItem.GetComponent<UISprite>();
                itemIcon.spriteName = icon;
                itemIcon.width = width;
                itemIcon.height = height;
                changeItem.transform.Find("Num").GetComponent<UILabel>().text = item.Value.ToString();

                x++;
                changeItem = null;
                itemIcon = null;
            }
        }
        void OnDestroy()
        {
            txtRanking = null;
            itemPrefab = null;
        }
    }
}
