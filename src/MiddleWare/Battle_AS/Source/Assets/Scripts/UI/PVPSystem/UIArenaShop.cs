/*
 * Runs the arena shop window. It shows the honor count, lays out shop entries in a four-column
 * grid, and has chained setters for the refresh button, the close button and the refresh cost
 * label. Init always adds new entries. RefreshUI updates the honor count, reinitializes the
 * entries already built in order, and adds new ones for any extra data. Closing hides the window
 * instead of destroying it, then calls the close action, so the same instance and its entries stay
 * for reuse. Awake must run before these methods, since they use the objects it looks up.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace PVPSystem
{
    public class UIArenaShop : MonoBehaviour
    {
        /// <summary>
        /// Holds the refresh cost display, which is hidden when a refresh costs nothing.
        /// </summary>
        [SerializeField]
        private GameObject refreshObj;
        [SerializeField]
        private UIArenaShopItem itemPrefab;
        private GameObject btnRefresh;
        private GameObject btnClose;
        private UILabel txtHonorNum;
        private GameObject widgetParent;
        private Action actionClose;
        private Action actionRefresh;
        /// <summary>
        /// Keeps the built entries in grid order, so RefreshUI can reuse them by index.
        /// </summary>
        private BetterList<UIArenaShopItem> itemList = new BetterList<UIArenaShopItem>();

        private void Awake()
        {
            btnClose = transform.Find("FramePanel/FramePanel/btnReturn").gameObject;
            btnRefresh = transform.Find("FramePanel/FramePanel/btnRefresh").gameObject;
            txtHonorNum = transform.Find("FramePanel/FramePanel/score/Num").GetComponent<UILabel>();
            widgetParent = transform.Find("FramePanel/FramePanel/widget").gameObject;
            txtHonorNum.text = GameManager.Instance.PVPBaseData.PvpHonors.ToString();
            // Both actions are read at click time, so the Set...Event methods can be called at any
            // point after Awake.
            UIEventListener.Get(btnRefresh).onClick = go =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                if (actionRefresh != null)
                {
                    actionRefresh();
                }
            };
            UIEventListener.Get(btnClose).onClick = go =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Return);
                // The window is hidden before the close action runs.
                gameObject.SetActive(false);
                if (actionClose != null)
                {
                    actionClose();
                }
            };
        }

        /// <summary>
        /// Entry i goes to column i % 4 and row i / 4. For example, entry 5 is column 1, row 1,
        /// placed at x -345 + 230 = -115 and y 97 - 207 = -110.
        /// </summary>
        public UIArenaShop Init(List<UIArenaShopData> itemData, Action<UIArenaShopData> action)
        {
            int x = 0, y = 0;
            for (int i = 0, imax = itemData.Count; i < imax; i++)
            {
                x = i % 4; y = i / 4;
                UIArenaShopItem item = NGUITools.AddChild(widgetParent, itemPrefab.gameObject).GetComponent<UIArenaShopItem>();
                item.transform.localPosition = new Vector3(-345 + x * 230, 97 + y * -207, 0f);
                item.gameObject.SetActive(true);
                // The currency sprite follows the entry's Type.
                item.Init(itemData[i], action).SetBuyImageUI(itemData[i].Type);
                itemList.Add(item);
            }
            return this;
        }

        public UIArenaShop RefreshUI(List<UIArenaShopData> itemData, Action<UIArenaShopData> action)
        {
            txtHonorNum.text = GameManager.Instance.PVPBaseData.PvpHonors.ToString();
            // Null or empty data leaves the existing entries untouched; the honor label has
            // already been updated above.
            if (itemData == null || itemData.Count == 0)
            {
                return this;
            }
            // With no entries built yet, this hands over to Init, which builds all of them.
            if (itemList.size == 0)
            {
                Init(itemData, action);
            }
            else
            {
                int x = 0, y = 0;
                for (int i = 0; i < itemData.Count; i++)
                {
                    // Existing entries past itemData.Count are left as they were.
                    if (i < itemList.size)
                    {
                        itemList[i].Init(itemData[i], action).SetBuyImageUI(itemData[i].Type);
                    }
                    else
                    {
                        x = i % 4; y = i / 4;
                        UIArenaShopItem item = NGUITools.AddChild(widgetParent, itemPrefab.gameObject).GetComponent<UIArenaShopItem>();
                        item.transform.localPosition = new Vector3(-345 + x * 230, 97 + y * -207, 0f);
                        item.gameObject.SetActive(true);
                        item.Init(itemData[i], action).SetBuyImageUI(itemData[i].Type);
                        itemList.Add(item);
                    }
                }
            }
            return this;
        }

        public UIArenaShop SetButtonRefreshEvent(Action action)
        {
            actionRefresh = action;
            return this;
        }

        public UIArenaShop SetButtonCloseEvent(Action action)
        {
            actionClose = action;
            return this;
        }

        /// <summary>
        /// A value of 0 shows the free-refresh text with spacing 1 and hides the cost display. Any
        /// other value shows the paid text with spacing 10 and writes that value, for example 50,
        /// into the cost label.
        /// </summary>
        public UIArenaShop SetRefreshDataUI(int value)
        {
            if (value == 0)
            {
                UILabel lb = btnRefresh.transform.GetComponentInChildren<UILabel>();
                lb.text = LanguageMgr.Get(R.Strings.btnFreeFlush);
                lb.spacingX = 1;
                refreshObj.SetActive(false);
            }
            else
            {
                UILabel lb = btnRefresh.transform.GetComponentInChildren<UILabel>();
                lb.text = LanguageMgr.Get(R.Strings.btnFlush);
                lb.spacingX = 10;
                refreshObj.SetActive(true);
                refreshObj.transform.GetComponentInChildren<UILabel>().text = value.ToString();
            }
            return this;
        }

        private void OnDestroy()
        {
            btnClose = null;
            btnRefresh = null;
            txtHonorNum = null;
            widgetParent = null;
            itemPrefab = null;
            actionClose = null;
            actionRefresh = null;
            refreshObj = null;
            // Each slot is cleared before the list is released.
            for (int i = 0; i < itemList.size; i++)
            {
                itemList[i] = null;
            }
            itemList.Release();
            itemList = null;
        }
    }
}
