/*
 * Shows one ranking row. Awake caches the child labels and sprites and hooks the avatar click.
 * InitUI fills those widgets from a UIArenaRankingData entry and stores the callback that the
 * click later invokes with that entry. The scroll view reuses one row for many entries, so InitUI
 * runs again each time the row is bound to a new index.
 */
using System;
using PVPSystem;
using UnityEngine;

namespace RankingSystem
{
    /// <summary>
    /// 单个Cell
    /// </summary>
    public class UIRankingItem : MonoBehaviour
    {
        /// <summary>
        /// Set by UIRankingScrollView when it creates the row; the scroll view reads its
        /// visibility, size and position to lay out and recycle rows.
        /// </summary>
        public UIWidget widget;
        /// <summary>
        /// Position of ItemData in the scroll view's data list; set to -1 while the row waits in
        /// the pool.
        /// </summary>
        public int index;
        public UIArenaRankingData ItemData;

        /// <summary>
        /// Awake does not look this sprite up, so it comes from the serialized reference on the
        /// prefab.
        /// </summary>
        [SerializeField] 
        UISprite sprRanking;
        UILabel txtName;
        UILabel txtLv;
        UILabel txtBattleNum;
        UILabel txtRanking;
        UILabel txtUnionName;
        UISprite sprIcon;
        UISprite sprBG;

        private Action<UIArenaRankingData> actionHead;
        
        void Awake()
        {
            // A placeholder entry, so a click that arrives before InitUI still passes a non-null
            // object to the callback.
            ItemData = new UIArenaRankingData();
            txtName = transform.Find("UserHead/Name").GetComponent<UILabel>();
            txtLv = transform.Find("UserHead/Lv").GetComponent<UILabel>();
            txtBattleNum = transform.Find("BattleNum").GetComponent<UILabel>();
            txtRanking = transform.Find("txtLV").GetComponent<UILabel>();
            txtUnionName = transform.Find("UnionName").GetComponent<UILabel>();
            sprIcon = transform.Find("UserHead/Icon").GetComponent<UISprite>();
            sprBG = transform.GetComponent<UISprite>();

            // The click is attached to the avatar's parent node. It reads ItemData and actionHead
            // when the click happens, so rebinding through InitUI changes what a later click
            // reports.
            UIEventListener.Get(sprIcon.transform.parent.gameObject).onClick = a =>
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
            txtLv.text = $"Lv {itemDataStc.Lv}";
            txtBattleNum.text = itemDataStc.BattleNum.ToString();
            txtRanking.text = $"{itemDataStc.Ranking}";
            // A null or empty union name falls back to the localized no-union text.
            txtUnionName.text = string.IsNullOrEmpty(itemDataStc.UnionName) ? LanguageMgr.Get(R.Strings.txtRankingNoUnion) : itemDataStc.UnionName; 
            sprIcon.spriteName = itemDataStc.IconId.ToString();
            // Default background name, kept for every rank not handled by the switch below.
            string sprBGName = "23037";


            // Ranks 1, 2 and 3 hide the numeric label, show sprRanking with a per-rank sprite and
            // override the background. For example, rank 2 takes its own pair of names, while rank
            // 10 keeps the text label and the default background.
            if (itemDataStc.Ranking < 4)
            {
                string sprName = string.Empty;
                switch (itemDataStc.Ranking)
                {
                    case 1:
                        sprName = "23044";
                        sprBGName = "23034";
                        break;
                    case 2:
                        sprName = "23045";
                        sprBGName = "23035";
                        break;
                    case 3:
                        sprName = "23046";
                        sprBGName = "23036";
                        break;
                }

                txtRanking.gameObject.SetActive(false);
                sprRanking.gameObject.SetActive(true);
                sprRanking.spriteName = sprName;
            }
            else
            {
                txtRanking.gameObject.SetActive(true);
                sprRanking.gameObject.SetActive(false);
            }
            sprBG.spriteName = sprBGName;
        }

        /// <summary>
        /// Drops cached widget, data and callback references when the row is destroyed.
        /// </summary>
        void OnDestroy()
        {
            sprRanking = null;
            txtName = null;
            txtLv = null;
            txtBattleNum = null;
            txtRanking = null;
            sprIcon = null;
            actionHead = null;
            txtUnionName = null;
            sprBG = null;

            widget = null;
            ItemData = null;
        }
    }
}
