/*
 * Shows the arena score rewards: the player's PvpScores total, a vertical list of UIArenaScoreItem
 * entries and a button that calls a supplied action. Init builds one entry per data item and
 * stores that action. RefreshUI reinitializes the built entries with new data, in order. Closing
 * destroys the window, and Awake plays the click sound when the window starts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PVPSystem
{
    public class UIArenaScore : MonoBehaviour
    {
        [SerializeField]
        private GameObject itemPrefab;
        private UILabel txtScore;
        private GameObject btnSee;
        private GameObject btnClose;
        private UIScrollView scrollView;
        private Action actionSee;
        /// <summary>
        /// Holds the built entries in list order, so RefreshUI can reuse them.
        /// </summary>
        private BetterList<UIArenaScoreItem> itemList = new BetterList<UIArenaScoreItem>();

        private void Awake()
        {
            btnClose = transform.Find("FramePanel/BG/Close").gameObject;
            btnSee = transform.Find("FramePanel/BG/btnSee").gameObject;
            scrollView = transform.Find("FramePanel/Widget/Scroll View").GetComponent<UIScrollView>();
            txtScore = transform.Find("FramePanel/BG/txtScore").GetComponent<UILabel>();
            txtScore.text = GameManager.Instance.PVPBaseData.PvpScores.ToString();
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            UIEventListener.Get(btnClose).onClick = go =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                Destroy(gameObject);
            };
            UIEventListener.Get(btnSee).onClick = go =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                if (actionSee != null)
                {
                    actionSee();
                }
            };
        }

        public UIArenaScore Init(List<UIArenaScoreData> itemData, Action<UIArenaScoreData> action, Action actionSee)
        {
            // Clear only empties the tracking list; entries created earlier are not destroyed and
            // stay in the scroll view.
            itemList.Clear();
            this.actionSee = actionSee;
            for (int i = 0; i < itemData.Count; i++)
            {
                GameObject obj = NGUITools.AddChild(scrollView.gameObject, itemPrefab);
                // Entries go down 130 units apart, starting at y 130: entry 0 at 130 and entry 2
                // at -130.
                obj.transform.localPosition = new Vector3(0f, 130 + i * -130, 0f);
                obj.SetActive(true);
                // UIArenaScoreItem.Init returns its own component, so the result is stored
                // directly.
                UIArenaScoreItem item = obj.GetComponent<UIArenaScoreItem>().Init(itemData[i], action);
                obj = null;
                itemList.Add(item);
            }
            return this;
        }

        public UIArenaScore RefreshUI(List<UIArenaScoreData> itemData, Action<UIArenaScoreData> action)
        {
            // The loop runs over the built entries, so itemData needs at least itemList.size
            // elements; any extra data items get no entry.
            for (int i = 0; i < itemList.size; i++)
            {
                itemList[i].Init(itemData[i], action);
            }
            return this;
        }

        private void OnDestroy()
        {
            itemPrefab = null;
            btnClose = null;
            txtScore = null;
            btnSee = null;
            scrollView = null;
            actionSee = null;
            for (int i = 0; i < itemList.size; i++)
            {
                itemList[i] = null;
            }
            itemList.Release();
            itemList = null;
        }
    }
}
