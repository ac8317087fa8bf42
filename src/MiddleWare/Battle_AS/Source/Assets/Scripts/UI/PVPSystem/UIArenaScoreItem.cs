/*
 * Renders one arena score-reward entry: the score needed, one icon per reward item, and a claim
 * button styled by whether the player's total reaches that need. Init adds the reward icons from
 * the serialized prefab, then sets the button's sprite, label gradient and colors. It also picks a
 * click handler: a reachable entry passes its data to the caller's action, and an unreachable one
 * only plays a sound. Entries with IsHad set hide the button and show the mask.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace PVPSystem
{
    public class UIArenaScoreItem : MonoBehaviour
    {
        [SerializeField]
        private Transform itemPrefab;
        [SerializeField]
        private GameObject sprMask;
        private UISprite btnGet;
        private UILabel txtInfo;
        private UIArenaScoreData ItemData;
        private Action<UIArenaScoreData> action;

        private void Awake()
        {
            btnGet = transform.Find("btnBuy").GetComponent<UISprite>();
            txtInfo = transform.Find("Info").GetComponent<UILabel>();
        }

        /// <summary>
        /// Returns this, so the caller can store the component straight from the call.
        /// </summary>
        public UIArenaScoreItem Init(UIArenaScoreData scoreData, Action<UIArenaScoreData> action)
        {
            txtInfo.text = string.Format(LanguageMgr.Get(R.Strings.txtArenaScoreTotal), scoreData.NeedScores);
            this.action = action;
            ItemData = scoreData;
            int count = 0;
            foreach (KeyValuePair<int,int> item in scoreData.ItemDataMap)
            {
                GameObject obj = NGUITools.AddChild(gameObject, itemPrefab.gameObject);
                // Icons run left to right 110 units apart, starting at x -336; the third icon sits
                // at -116.
                obj.transform.localPosition = new Vector3(-336 + count * 110, 0f, 0f);
                obj.SetActive(true);
                // The sprite name is built from the item key, so key 5 gives "Item_5". The amount
                // label shows "x" plus the value, for example "x20".
                obj.transform.GetComponent<UISprite>().spriteName = string.Format("Item_{0}", item.Key);
                obj.transform.GetComponentInChildren<UILabel>().text = string.Format("x{0}", item.Value);
                count++;
                obj = null;
            }
            // The entry is claimable when the need is at most the total: with a need of 500, a
            // total of 500 can claim and a total of 499 cannot.
            bool flag = scoreData.NeedScores <= scoreData.TotalScores;
            btnGet.spriteName = flag ? "200102" : "200104";
            UILabel wordLabel = btnGet.transform.Find("Name").GetComponent<UILabel>();
            wordLabel.applyGradient = flag;
            wordLabel.effectColor = flag ? new Color(0.5764706f, 0.3529412f, 0.14901961f, 0.7254902f) : new Color(0.3019608f, 0.3019608f, 0.3019608f, 0.7254902f);
            wordLabel.color = flag ? Color.white : new Color(0.80784315f, 0.80784315f, 0.80784315f, 1f);
            wordLabel = null;
            if (flag)
            {
                // The lambda captures scoreData from this call, so a later Init replaces the
                // handler with one that holds the new data.
                UIEventListener.Get(btnGet.gameObject).onClick = go =>
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(global::Common.Audio.AudioName.menu_click1);
                    if (action != null)
                    {
                        action(scoreData);
                    }
                };
            }
            else
            {
                UIEventListener.Get(btnGet.gameObject).onClick = go =>
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect(global::Common.Audio.AudioName.dianji2);
                };
            }
            // Checked after the handler is set, so an entry with IsHad set keeps a handler while
            // its button is hidden.
            if (scoreData.IsHad)
            {
                btnGet.gameObject.SetActive(false);
                sprMask.gameObject.SetActive(true);
            }
            return this;
        }


        private void OnDestroy()
        {
            itemPrefab = null;
            btnGet = null;
            txtInfo = null;
            ItemData = null;
            action = null;
            sprMask = null;
        }
    }
}
