/*
 * Displays one row of the arena ranking list: name, level, BattleNum value, rank and head icon.
 * Awake caches the child widgets and makes the icon clickable. InitUI stores the row's data and
 * head-click action, fills the labels, and for ranks below 4 replaces the rank text with a sprite
 * chosen by rank. Clicking the icon plays a sound and passes the stored data to the action.
 */
using System;
using UnityEngine;

namespace PVPSystem
{
    public class UIArenaRankingItem : MonoBehaviour
    {
        [SerializeField]
        private UISprite sprRanking;
        public UIWidget widget;
        public int index;
        private UILabel txtName;
        private UILabel txtLv;
        private UILabel txtBattleNum;
        private UILabel txtRanking;
        private UISprite sprIcon;
        public UIArenaRankingData ItemData;
        private Action<UIArenaRankingData> actionHead;

        private void Awake()
        {
            // Starts with an empty data object, so a click before InitUI still passes a non-null
            // value.
            ItemData = new UIArenaRankingData();
            txtName = transform.Find("UserHead/Name").GetComponent<UILabel>();
            txtLv = transform.Find("UserHead/Lv").GetComponent<UILabel>();
            txtBattleNum = transform.Find("UserHead/Num").GetComponent<UILabel>();
            txtRanking = transform.Find("txtLV").GetComponent<UILabel>();
            sprIcon = transform.Find("UserHead/Icon").GetComponent<UISprite>();
            // The handler reads ItemData and actionHead at click time, so a later InitUI on a
            // reused row changes what a click reports.
            UIEventListener.Get(sprIcon.gameObject).onClick = a =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                if (actionHead != null)
                {
                    actionHead(ItemData);
                }
            };
        }

        public void InitUI(UIArenaRankingData itemDataStc, Action<UIArenaRankingData> action)
        {
            ItemData = itemDataStc;
            actionHead = action;
            txtName.text = itemDataStc.Name;
            // For example, Lv 35 shows "Lv 35".
            txtLv.text = string.Format("Lv {0}", itemDataStc.Lv.ToString());
            txtBattleNum.text = itemDataStc.BattleNum.ToString();
            txtRanking.text = string.Format("{0}", itemDataStc.Ranking);
            sprIcon.spriteName = itemDataStc.IconId.ToString();
            // Ranks below 4 also include 0 and negative values. These match no case, so the sprite
            // name stays empty while the text label is still hidden.
            if (itemDataStc.Ranking < 4)
            {
                string spriteImgName = string.Empty;
                switch (itemDataStc.Ranking)
                {
                    case 1:
                        spriteImgName = "200583";
                        break;
                    case 2:
                        spriteImgName = "200584";
                        break;
                    case 3:
                        spriteImgName = "200585";
                        break;
                }
                // Both objects are switched in each branch, because a reused row may still show
                // the other style.
                txtRanking.gameObject.SetActive(false);
                sprRanking.gameObject.SetActive(true);
                sprRanking.spriteName = spriteImgName;
            }
            else
            {
                txtRanking.gameObject.SetActive(true);
                sprRanking.gameObject.SetActive(false);
            }
        }

        private void OnDestroy()
        {
            sprRanking = null;
            txtName = null;
            txtLv = null;
            txtBattleNum = null;
            txtRanking = null;
            sprIcon = null;
            actionHead = null;
        }
    }
}
