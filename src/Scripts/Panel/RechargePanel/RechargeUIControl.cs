/*
 * Builds the recharge panel. Awake adds a RechargePageManager, wires the close and VIP buttons,
 * then loads the pay entries and spawns one RechargeItem prefab per entry in a two-column grid
 * keyed by entry ID. Buying goes through the channel's Pay only when constant parameter 64 is at
 * least 1; otherwise a warning dialog opens. After a finished payment the page manager calls
 * RefreshAllUI to redraw that one item. SetReturnPanel names the panel to restore or hide when
 * this one closes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ChannelSystem;

namespace RechargeSystem {
    public class RechargeUIControl : MonoBehaviour {
        [SerializeField]
        GameObject mainObject;

        RechargePageManager mPageMgr;

        string return_path = "FramePanel/Top/btnClose";
        string btnVip_path = "FramePanel/Content/Top/btnTeQuan";
        string sv_path = "FramePanel/Content/sv/Scroll View";
        string txtVipDay_path = "FramePanel/Content/Top/VIPDay";
        // 记录付款列表信息
        Dictionary<int, RechargePayItem> allItemMap = new Dictionary<int, RechargePayItem>();
        GameObject payParent;
        UILabel txtVipLv;

        void Awake() {
            if (mPageMgr == null) {
                mPageMgr = gameObject.AddComponent<RechargePageManager>();
            }
            InitDefault();
            InitPayUI();
        }

        void Start() {
            // Removes an inactive TeamPanel(Clone) under the first UIRoot; an active one stays.
            Transform panelObj = UIRoot.list[0].transform.Find("TeamPanel(Clone)");
            if (panelObj != null && !panelObj.gameObject.activeInHierarchy) {
                Destroy(panelObj.gameObject);
            }

        }

        void OnDestroy() {
            ClearAll();

            Resources.UnloadUnusedAssets();
        }
        private void ClearAll() {
            mainObject = null;
            mPageMgr = null;
            return_path = null;
            btnVip_path = null;
            sv_path = null;
            txtVipLv = null;
            allItemMap.Clear();
            allItemMap = null;
            payParent = null;
        }

        private void InitDefault() {
            txtVipLv = transform.Find(txtVipDay_path).GetComponent<UILabel>();
            txtVipLv.text = GameManager.Instance.UserInfo.vipLv.ToString();

            payParent = transform.Find(sv_path).gameObject;

            // Re-activates the panel given to SetReturnPanel, if any, before destroying this
            // panel.
            UIEventListener.Get(transform.Find(return_path).gameObject).onClick = delegate (GameObject obj) {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                if (mainObject != null) {
                    mainObject.SetActive(true);
                }
                Destroy(this.gameObject);
            };

            UIEventListener.Get(transform.Find(btnVip_path).gameObject).onClick = delegate (GameObject obj) {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);

                // Reuses an existing VIPManager under the UIRoot or loads a new one. It hides the
                // return panel unless that panel is VIPManager itself.
                GameObject newsPanel = Global.FindChild(UIRoot.list[0].transform, "VIPManager");
                if (newsPanel == null) {
                    newsPanel = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.VIPManager], UIRoot.list[0].transform);
                    newsPanel.name = "VIPManager";
                }

                if (mainObject != null && mainObject.name != "VIPManager") {
                    mainObject.SetActive(false);
                }
                Destroy(this.gameObject);
            };
        }

        private void InitPayUI() {
            mPageMgr.InitPayData();
            List<ChannelData> MoneyDataList = new List<ChannelData>();
            mPageMgr.LoadPayDataList(ref MoneyDataList);

            Action<ChannelData> action = delegate (ChannelData payItem) {
                // Read at click time, so a change to the parameter applies without rebuilding the
                // list.
                bool isOpen = (int)GameManager.Instance.LocalPBConstParaProperty[64].num >= 1 ? true : false;
                if (isOpen) {
                    ChannelManager.Instance.mChannel.Pay(payItem);
                } else {
                    GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle),
                        LanguageMgr.Get(R.Strings.btnOK),
                        LanguageMgr.Get(R.Strings.txtRechargeIsnotOpen),
                        null);
                }
                Debug.Log(string.Format("isOpen:{0}", isOpen));
            };

            int x = 0; int y = 0;
            GameObject recharge_normalitem = (GameObject)Resources.Load("Prefabs/Recharge/RechargeItem");
            for (int i = 0, max = MoneyDataList.Count; i < max; i++) {
                // Index i goes to column i % 2 and row i / 2. For example, i = 3 gives column 1
                // and row 1, so localPosition (222, 0), and i = 0 gives (-222, 125).
                x = i % 2;
                y = i / 2;
                GameObject item1 = NGUITools.AddChild(payParent, recharge_normalitem);
                item1.transform.localPosition = new Vector3(-222 + x * 444, 125 - y * 125, 0);
                item1.GetComponent<RechargePayItem>().InitUI(MoneyDataList[i], action);
                allItemMap.Add(MoneyDataList[i].ID, item1.GetComponent<RechargePayItem>());
            }

        }
        /// <summary>
        /// Entries not created by InitPayUI are ignored. The VIP label is refreshed, and the item
        /// is re-initialised with an action that calls Pay directly without the parameter 64 check.
        /// </summary>
        public void RefreshAllUI(ChannelData itemdata) {
            if (itemdata == null) {
                return;
            }
            if (!allItemMap.ContainsKey(itemdata.ID)) {
                return;
            }
            txtVipLv.text = GameManager.Instance.UserInfo.vipLv.ToString();
            Action<ChannelData> action = delegate (ChannelData payItem) {
                ChannelManager.Instance.mChannel.Pay(payItem);
            };
            allItemMap[itemdata.ID].InitUI(itemdata, action);
        }

        /// <summary>
        /// Returns this for chaining. The click handlers read mainObject when clicked, so setting
        /// it after Awake is enough.
        /// </summary>
        public RechargeUIControl SetReturnPanel(GameObject panel) {
            mainObject = panel;
            return this;
        }
    }

}
