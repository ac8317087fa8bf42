/*
 * Builds the data behind the recharge page and draws gift entries. RechargePageManager turns the
 * recharge table into ChannelData entries, skipping rows whose display is 0 and marking owned
 * items by type. It then copies them into a caller's list for RechargeUIControl, which sits on the
 * same GameObject. When the server pushes a finished payment, the matching entry is marked owned
 * and RechargeUIControl redraws that one item. RechargeGifItem tints a gift's name and frame by
 * quality, reading the fields of RechargeGiftData.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;

namespace RechargeSystem {
    public class RechargeGifItem : MonoBehaviour {
        [SerializeField]
        UILabel name;
        [SerializeField]
        UILabel num;
        [SerializeField]
        UISprite icon;
        [SerializeField]
        UISprite mask;

        /// <summary>
        /// 初始化UI
        /// </summary>
        public void InitUI(RechargeGiftData gif) {
            Color color = Color.white;
            // Qualities 1 to 4 each pick a tint from 0–255 channel values divided by 255; for
            // example, 3 gives (0, 194/255, 1). Any other quality keeps white.
            switch (gif.Quality) {
                case 1:
                    color = new Color(244f / 255f, 243f / 255f, 220f / 255f);
                    break;
                case 2:
                    color = new Color(210f / 255f, 1f, 0f);
                    break;
                case 3:
                    color = new Color(0f, 194f / 255f, 1f);
                    break;
                case 4:
                    color = new Color(224f / 255f, 115f / 255f, 0f);
                    break;
                default:
                    break;
            }
            name.text = gif.Name;
            name.color = color;
            // For example, Num 5 shows "x5". The icon sprite name is the Icon number as text.
            num.text = "x" + gif.Num;
            mask.spriteName = "changehead_icon_baijie";
            mask.color = color;
            icon.spriteName = gif.Icon.ToString();
        }
    }

    /// <summary>
    /// 礼物数据
    /// </summary>
    public class RechargeGiftData {
        public int Id {
            get;
            set;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name {
            get;
            set;
        }
        /// <summary>
        /// 品质
        /// </summary>
        public int Quality {
            get;
            set;
        }
        /// <summary>
        /// 图标
        /// </summary>
        public int Icon {
            get;
            set;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public int Num {
            get;
            set;
        }
    }


    public class RechargePageManager : GameBehaviour {
        RechargeUIControl mUIControl;
        List<ChannelSystem.ChannelData> localMoneyDataList;

        void Awake() {
            mUIControl = GetComponent<RechargeUIControl>();
        }
        void OnDestroy() {
            mUIControl = null;
            if (localMoneyDataList != null) {
                localMoneyDataList.Clear();
            }
            localMoneyDataList = null;
        }

        /// <summary>
        /// Rebuilds the list from scratch on each call. For example, rows with display 1, 0 and 1
        /// yield two entries.
        /// </summary>
        public void InitPayData() {
            List<PBRechargeProperty> temp = GameManager.Instance.LocalPBRecharge.RechargeList;
            localMoneyDataList = new List<ChannelSystem.ChannelData>();
            ChannelSystem.ChannelData data = null;
            //过滤掉display为0的数据
            for (int i = 0; i < temp.Count; i++) {
                if (temp[i].display == 0) {
                    continue;
                }
                data = new ChannelSystem.ChannelData();
                data.ID = temp[i].ID;
                data.Name = temp[i].Name;
                data.Diamon = temp[i].Goods;
                data.Give = temp[i].Goods2;
                data.DefaultPrice = temp[i].DefaultPrice;
                data.NewPrice = temp[i].NewPrice;
                data.Icon = temp[i].Icon.ToString();
                data.Type = temp[i].Type;
                data.ProductId = temp[i].productid;
                data.PayUrl = temp[i].payurl;
                data.VipExp = temp[i].Exp;
                // Type 4 is owned when its ID is in the first-recharge list, type 1 when monthCard
                // is above 0, and type 2 when isBuyLongCard is set. Other types leave isHave at
                // ChannelData's default.
                if (data.Type == 4) {
                    data.isHave = GameManager.Instance.FristRechargeInfo.FindIndex(a => a == data.ID) >= 0 ? true : false;
                } else if (data.Type == 1) {
                    data.isHave = GameManager.Instance.UserInfo.monthCard > 0 ? true : false;
                } else if (data.Type == 2) {
                    data.isHave = GameManager.Instance.UserInfo.isBuyLongCard;
                }
                localMoneyDataList.Add(data);

                XTool.XDebug.Log(data.ToString());
            }
        }

        /// <summary>
        /// InitPayData must run first, or the source list is null and AddRange throws. The caller's
        /// list is cleared and receives the same entry references, so later isHave changes show
        /// through it. Returns this for chaining.
        /// </summary>
        public RechargePageManager LoadPayDataList(ref List<ChannelSystem.ChannelData> DataList) {
            DataList.Clear();
            DataList.AddRange(localMoneyDataList);
            return this;
        }

        private void RefreshItemUI(int itemid) {
            // An ID not in the list is ignored.
            var index = localMoneyDataList.FindIndex(a => a.ID == itemid);
            if (index >= 0) {
                localMoneyDataList[index].isHave = true;
                mUIControl.RefreshAllUI(localMoneyDataList[index]);
            }
        }

        protected override void onMessageSuccessCallback(NET_MSG_NAME name, warprotocol.SCPackage packet) {
            // Dispatches on the packet's command rather than the message name. Only the pay-finish
            // push is handled.
            warprotocol.CS_CMD CS_CMD = packet.head.cmd;
            switch (CS_CMD) {
                case warprotocol.CS_CMD.CS_REQ_CMD_PAY_FINISH_PUSH:
                    Debug.Log("充值成功:" + packet.body.payrsq.finishpush.payid + "," + packet.body.payrsq.finishpush.diamond);
                    RefreshItemUI(packet.body.payrsq.finishpush.payid);
                    break;
            }
        }
        protected override void onMessageFailCallback(warprotocol.CS_CMD CS_CMD) {
            XTool.XDebug.LogError("消息回调失败: 没有对应消息名");
        }

    }

}
