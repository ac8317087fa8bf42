/*
 * Displays one purchasable recharge entry and passes clicks on it to a purchase action. InitUI
 * fills in the name, both prices and the icon. It then uses Type to choose the info text, the
 * owned badge and whether a click passes the item on. A null entry leaves the row unchanged.
 */
using UnityEngine;
using System;

namespace ChannelSystem {
    public class RechargePayItem : MonoBehaviour {

        [SerializeField]
        UILabel txtName;
        [SerializeField]
        UILabel txtDefaultMoney;
        [SerializeField]
        UILabel txtNewMoney;
        [SerializeField]
        UILabel txtInfo;
        [SerializeField]
        UISprite imgIcon;
        [SerializeField]
        GameObject imgDiamon;
        [SerializeField]
        UISprite imgState;

        ChannelData itemData;
        private Action<ChannelData> action;

        public void InitUI(ChannelData data, Action<ChannelData> action) {
            if (data == null) {
                return;
            }
            itemData = data;
            txtName.text = data.Name;
            txtDefaultMoney.text = string.Format(LanguageMgr.Get(R.Strings.txtRechargeItemMoney), data.DefaultPrice);
            txtNewMoney.text = string.Format(LanguageMgr.Get(R.Strings.txtRechargeItemMoney), data.NewPrice);
            imgIcon.spriteName = data.Icon;
            // Types 1 and 2, like every type other than 4, show the owned badge when isHave is
            // true and drop the action, so an owned item cannot be bought again.
            if (data.Type == 1 || data.Type == 2) {/* 月卡、长期卡 */
                imgDiamon.SetActive(false);
                txtInfo.text = string.Format(LanguageMgr.Get(R.Strings.txtRechargeGetDiamon), data.Diamon);
                imgState.gameObject.SetActive(data.isHave);
                this.action = data.isHave ? null : action;
            } else if (data.Type == 4) {/* 首冲加倍 */
                // Type 4 shows the double-reward text only until the item is owned and keeps the
                // action either way. The diamond icon and badge are left as they were.
                txtInfo.text = data.isHave ? string.Empty : string.Format(LanguageMgr.Get(R.Strings.txtRechargeDoubleReward));
                this.action = action;
            } else {
                imgDiamon.SetActive(false);
                txtInfo.text = string.Empty;
                imgState.gameObject.SetActive(data.isHave);
                this.action = data.isHave ? null : action;
            }

            // Re-running InitUI replaces this handler. The handler reads this.action at click
            // time, and the sound plays even when there is no action.
            UIEventListener.Get(this.gameObject).onClick = delegate (GameObject go) {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                if (this.action != null) {
                    this.action(itemData);
                }
            };

        }

        void OnDestroy() {
            ClearAll();
        }

        private void ClearAll() {
            action = null;
            txtName = null;
            txtDefaultMoney = null;
            txtNewMoney = null;
            txtInfo = null;
            imgIcon = null;
            imgDiamon = null;
            imgState = null;
            itemData = null;
        }
    }
}
