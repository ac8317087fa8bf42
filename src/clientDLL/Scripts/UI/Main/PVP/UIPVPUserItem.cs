/*
 * Shows one opponent row: level, icon, name and rank from a UIPVPEnemyData. Taps on the battle
 * button or the icon play the click sound and pass that same data to callbacks supplied by the
 * list that creates the row.
 */
using System;
using UnityEngine;

namespace PVPSystem
{
	/// <summary>
	/// 用户信息的组件
	/// </summary>
	public class UIPVPUserItem : MonoBehaviour
	{
        public UILabel Lv;
        public UISprite Icon;
        public UILabel Name;
        public UILabel Ranking;
        public GameObject btnBattle;
        private UIPVPEnemyData enemyData;
        private Action<UIPVPEnemyData> action;
        private Action<UIPVPEnemyData> actionHead;

        /// <summary>
        /// Copied from the data so the owning list can find this row by player id.
        /// </summary>
        public int Uid;

        public void InitUI(UIPVPEnemyData data, Action<UIPVPEnemyData> actionL, Action<UIPVPEnemyData> actionHead)
        {
            enemyData = data;
            this.Lv.text = string.Format("{0}", data.Lv);
            this.Icon.spriteName = string.Format("{0}", data.IconId);
            this.Name.text = string.Format("{0}", data.Name);
            this.Ranking.text = string.Format("{0}", data.Ranking);
            this.Uid = data.Uid;
            this.action = actionL;
            this.actionHead = actionHead;
            // Handlers are assigned, not added, so a second InitUI call replaces the previous
            // ones; they read the fields at click time and use the latest data.
            UIEventListener.Get(this.btnBattle).onClick = delegate(GameObject go)
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                if (this.action != null)
                {
                    this.action(this.enemyData);
                }
            };
            UIEventListener.Get(this.Icon.gameObject).onClick = delegate(GameObject go)
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                if (this.actionHead != null)
                {
                    this.actionHead(this.enemyData);
                }
            };
        }
        #region 生命周期
        /// <summary>
        /// OnDestory生命周期，可用于回收资源
        /// </summary>
        void OnDestroy()
        {
            // Drops the callbacks and widget references so they are not held after the row is
            // destroyed.
            actionHead = null;
            action = null;
            btnBattle = null;
            Ranking = null;
            Name = null;
            Icon = null;
            Lv = null;
        }
        #endregion
    }
}
