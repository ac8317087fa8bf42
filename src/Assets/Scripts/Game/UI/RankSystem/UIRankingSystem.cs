/*
 * Runs the ranking panel. It finds the recycling list and the header labels, wires the close and
 * tab buttons, and creates a UIRankingSystemMgr that sends ranking requests. Each tab click
 * highlights its button, relabels two column headers, records the current tab, sends that tab's
 * request and replaces actionHead, the callback rows invoke when an avatar is clicked.
 * InitAllRanking rebuilds the list from GameManager.Instance.PVPBaseData.PvpUserRanking, and
 * ItemInitCallBack fills each bound row using the current actionHead. InitPlayerInfo fills the
 * player's own row, and ShowEnemyTeamUI opens the enemy team panel for a start message.
 */
using System;
using System.Collections.Generic;
using PVPSystem;
using UnityEngine;

namespace RankingSystem
{
    public class UIRankingSystem :MonoBehaviour
    {
        /// <summary>
        /// Which tab is selected. RankingNone means no tab, and InitAllRanking does nothing in that
        /// state.
        /// </summary>
        enum BtForceUI : byte
        {
            RankingNone = 0,
            RankingArean = 1,            //竞技场
            RankingTotalHeroBattle = 2,     //英雄战斗力
            RankingKing = 3,                //世界boss排名
        }

        private GameObject btnClose;
        private UIRankingScrollView rankParent;
        private UIScrollView scrollView;
        /// <summary>
        /// Handed to each row when the row is bound. Rows bound earlier keep the delegate they
        /// received until they are bound again.
        /// </summary>
        private Action<UIArenaRankingData> actionHead;
        private UIRankingSystemMgr rankingMgr;

        private UILabel userRankingLv;
        private UILabel userLv;
        private UILabel userName;
        private UILabel userUnion;
        private UILabel userBattleNum;
        private UILabel txtRankingBattle;
        private UILabel txtRankingUnion;
        private UISprite userIcon;
        /// <summary>
        /// Sprite of the highlighted tab; it gets the unselected sprite name back when another tab
        /// is chosen.
        /// </summary>
        private UISprite curButton = null;

        private BtForceUI curForceUI = BtForceUI.RankingNone;

        void Awake()
        {
            // The list component and its scroll view are found through fixed child paths under
            // this panel.
            rankParent = transform.Find("FramePanel/Content/SV/Scroll View/LoopCache").GetComponent<UIRankingScrollView>();
            scrollView = NGUITools.FindInParents<UIScrollView>(rankParent.gameObject);
            btnClose = transform.Find("FramePanel/Top/btnClose").gameObject;

            //点击事件
            UIEventListener.Get(btnClose).onClick = (GameObject go) =>
            {
                // The close button destroys the whole panel at once, and OnDestroy then clears the
                // cached references.
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                DestroyImmediate(gameObject);
            };

            // Default avatar action for the arena tab: it logs the uid and asks the manager for
            // that opponent's info. The lambda reads rankingMgr when clicked, so it still works
            // even though the manager is created further down.
            actionHead = data =>
            {
                XTool.XDebug.Log("Arena Uid :" + data.Uid);
                rankingMgr.SendArenaEnemyInfoCmd(data.Uid, data.Ranking);
            };

            // Arena is selected before the manager sends its first request, matching the arena
            // button that InitDefaultUI highlights.
            curForceUI = BtForceUI.RankingArean;

            // The manager is given this panel through Init before any request is sent.
            rankingMgr = gameObject.AddComponent<UIRankingSystemMgr>();
            rankingMgr.Init(this);
            rankingMgr.SendArenaRankingCmd();
            InitDefaultUI();
        }


        private void InitDefaultUI()
        {
            var rankingLv = transform.Find("FramePanel/Content/bg/Top/RankingLv").GetComponent<UILabel>();
            var playerName = transform.Find("FramePanel/Content/bg/Top/PlayerName").GetComponent<UILabel>();
            txtRankingUnion = transform.Find("FramePanel/Content/bg/Top/UnionName").GetComponent<UILabel>();
            txtRankingBattle = transform.Find("FramePanel/Content/bg/Top/BattleNum").GetComponent<UILabel>();

            var mylv = transform.Find("FramePanel/Content/bg/MyRanking/BG/txt").GetComponent<UILabel>();
            userRankingLv = transform.Find("FramePanel/Content/bg/MyRanking/BG/lv").GetComponent<UILabel>();
            userLv = transform.Find("FramePanel/Content/bg/MyRanking/UserBG/lv").GetComponent<UILabel>();
            userName = transform.Find("FramePanel/Content/bg/MyRanking/UserBG/name").GetComponent<UILabel>();
            userUnion = transform.Find("FramePanel/Content/bg/MyRanking/UnionName").GetComponent<UILabel>();
            userBattleNum = transform.Find("FramePanel/Content/bg/MyRanking/BattleNum").GetComponent<UILabel>();
            userIcon = transform.Find("FramePanel/Content/bg/MyRanking/UserBG/icon").GetComponent<UISprite>();

            // These headers are localized once; the battle and union headers are rewritten by each
            // tab.
            rankingLv.text = LanguageMgr.Get(R.Strings.txtRankingLv);
            playerName.text = LanguageMgr.Get(R.Strings.txtRankingUserName);
            txtRankingUnion.text = LanguageMgr.Get(R.Strings.txtRankingUnion);
            txtRankingBattle.text = LanguageMgr.Get(R.Strings.txtRankingBattleNum);
            mylv.text = LanguageMgr.Get(R.Strings.txtRankingMyLv);



            var btnArean = transform.Find("FramePanel/Content/Left/btnArean").gameObject;
            btnArean.GetComponentInChildren<UILabel>().text = LanguageMgr.Get(R.Strings.btnRankingArean);
            // Arena starts highlighted with the selected sprite name; the other tab buttons keep
            // whatever sprite the prefab gives them.
            curButton = btnArean.GetComponent<UISprite>();
            curButton.spriteName = "23038";
            UIEventListener.Get(btnArean).onClick = go =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                // Clicking the tab already shown only plays the sound.
                if (curForceUI == BtForceUI.RankingArean)
                {
                    return;
                }
                if (curButton != null)
                {
                    curButton.spriteName = "23039";
                }
                curForceUI = BtForceUI.RankingArean;
                curButton = go.GetComponent<UISprite>();
                curButton.spriteName = "23038";
                txtRankingBattle.text = LanguageMgr.Get(R.Strings.txtRankingBattleNum);
                txtRankingUnion.text = LanguageMgr.Get(R.Strings.txtRankingUnion);
                // The arena tab rebuilds the list right away from the stored ranking list, then
                // requests fresh data.
                InitAllRanking();

                rankingMgr.SendArenaRankingCmd();
                // Set after InitAllRanking, yet rows are bound later, inside Validate, so they
                // still receive this delegate.
                actionHead = data =>
                {
                    XTool.XDebug.Log("Arena Uid :" + data.Uid);
                    rankingMgr.SendArenaEnemyInfoCmd(data.Uid, data.Ranking);
                };
            };


            var btnheroBattle = transform.Find("FramePanel/Content/Left/btnHero").gameObject;
            btnheroBattle.GetComponentInChildren<UILabel>().text = LanguageMgr.Get(R.Strings.btnRankingBattle);
            UIEventListener.Get(btnheroBattle).onClick = (go) =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                if (curForceUI == BtForceUI.RankingTotalHeroBattle)
                {
                    return;
                }

                if (curButton != null)
                {
                    curButton.spriteName = "23039";
                }

                curButton = go.GetComponent<UISprite>();
                curButton.spriteName = "23038";
                // The hero tab changes the battle header and keeps the union header.
                txtRankingBattle.text = LanguageMgr.Get(R.Strings.txtRankingAllBattleNum);
                txtRankingUnion.text = LanguageMgr.Get(R.Strings.txtRankingUnion);
                curForceUI = BtForceUI.RankingTotalHeroBattle;
                rankingMgr.SendTotalHeroBatRankingCmd();
                // An empty action, so avatar clicks on rows bound while this tab is active only
                // play the click sound.
                actionHead = data =>
                {
                };
            };


            var btnKingBoss = transform.Find("FramePanel/Content/Left/btnKing").gameObject;
            btnKingBoss.GetComponentInChildren<UILabel>().text = LanguageMgr.Get(R.Strings.txtKingRanking);
            UIEventListener.Get(btnKingBoss).onClick = (go) =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                if (curForceUI == BtForceUI.RankingKing)
                {
                    return;
                }

                if (curButton != null)
                {
                    curButton.spriteName = "23039";
                }

                curButton = go.GetComponent<UISprite>();
                curButton.spriteName = "23038";
                // The boss tab relabels both columns, for damage and job.
                txtRankingBattle.text = LanguageMgr.Get(R.Strings.txtKingRankingDamage);
                txtRankingUnion.text = LanguageMgr.Get(R.Strings.txtKingJob);
                curForceUI = BtForceUI.RankingKing;
                rankingMgr.SendKingRakingCmd();
                actionHead = data =>
                {
                };

            };



            var btnnone2 = transform.Find("FramePanel/Content/Left/btnNone2").gameObject;
            // The fourth tab button is hidden, but its label is still set.
            btnnone2.SetActive(false);
            btnnone2.GetComponentInChildren<UILabel>().text = LanguageMgr.Get(R.Strings.btnRankingNone);
        }

        //初始化领取全部
        public void InitAllRanking()
        {
            // Every real tab rebuilds the same way, through InitAreanItem and the shared ranking
            // list.
            switch (curForceUI)
            {
                case BtForceUI.RankingArean:
                    InitAreanItem();
                    break;
                case BtForceUI.RankingTotalHeroBattle:
                    InitAreanItem();
                    break;
                case BtForceUI.RankingKing:
                    InitAreanItem();
                    break;
                default:
                    break;
            }
        }

        public void InitPlayerInfo(UIArenaRankingData data)
        {
            userLv.text = $"Lv {data.Lv}";
            userName.text = data.Name;
            // Rank 0 shows the localized no-rank text, and an empty union shows the no-union text.
            userRankingLv.text = data.Ranking == 0 ? LanguageMgr.Get(R.Strings.txtRankingNone) : data.Ranking.ToString();
            userUnion.text = string.IsNullOrEmpty(data.UnionName) ? LanguageMgr.Get(R.Strings.txtRankingNoUnion) : data.UnionName;
            userBattleNum.text = data.BattleNum.ToString();
            userIcon.spriteName = data.IconId.ToString();
        }

        private void InitAreanItem()
        {
            BetterList<GameObject> childList = new BetterList<GameObject>();
            // Init(null, null) empties the list's data and destroys its pooled rows, so Validate
            // stops producing rows while the old ones are removed.
            rankParent.Init(null, null);
            // Active children are gathered first and destroyed in a second loop, because
            // destroying inside the index loop would shift the remaining children. Inactive
            // children, the pooled rows, are skipped because Init already destroyed them.
            for (int i = 0, imax = rankParent.transform.childCount; i < imax; ++i)
            {
                GameObject go = rankParent.transform.GetChild(i).gameObject;

                if (NGUITools.GetActive(go))
                {
                    childList.Add(go);
                }
            }

            for (int i = 0, imax = childList.size; i < imax; ++i)
            {
                DestroyImmediate(childList[i]);
            }

            // The row prefab is loaded from Resources on each rebuild and set on the list before
            // Init, so new rows use it.
            GameObject giftItem = Resources.Load("Prefabs/RankSystem/RankingItem", typeof(GameObject)) as GameObject;
            rankParent.itemPrefab = giftItem;
            rankParent.Init(GameManager.Instance.PVPBaseData.PvpUserRanking, ItemInitCallBack);
            giftItem = null;

            childList.Release();
            // The clip offset and scroll view position are set to fixed values before
            // ResetPosition.
            scrollView.panel.clipOffset = new Vector2(0, -4);
            scrollView.transform.localPosition = new Vector3(0, 8, 0);
            scrollView.ResetPosition();
        }

        private void ItemInitCallBack(UIRankingItem item)
        {
            // InitItem has just set item.ItemData; InitUI displays it and attaches the current
            // actionHead.
            item.InitUI(item.ItemData, actionHead);
        }

        /// <summary>
        /// 显示敌人的队伍界面
        /// </summary>
        /// <param name="startInfo">战斗开始数据</param>
        public void ShowEnemyTeamUI(warprotocol.SCArenaStartInfo startInfo)
        {
            List<UIArenaRankingData> arenaRankingData = GameManager.Instance.PVPBaseData.PvpUserRanking;
            // Looks for the ranking entry whose Uid equals the start message's playerid; without a
            // match, no panel opens.
            var data = (arenaRankingData).Find(a => a.Uid == startInfo.playerid);
            if (data != null)
            {
                UIPVPEnemyData uiEnemyData = new UIPVPEnemyData();
                uiEnemyData.Lv = data.Lv;
                uiEnemyData.Name = data.Name;
                uiEnemyData.Ranking = data.Ranking;
                uiEnemyData.IconId = data.IconId;
                uiEnemyData.BattleNum = data.BattleNum;
                XTool.XDebug.Log("battle num :" + uiEnemyData.BattleNum);
                // The panel is loaded under the first UIRoot and receives the copied display data
                // together with the start message.
                var go = GameTool.Tool.LoadPrefab("Prefabs/ArenaPanel/EnemyTeamPanel", UIRoot.list[0].transform);
                var uiEnemyTeamPanel = go.GetComponent<UIEnemyTeamPanel>();
                uiEnemyTeamPanel.InitUI(uiEnemyData, startInfo);
            }
        }


        void OnDestroy()
        {
            // Clears cached widgets, the manager and the callback when the panel is destroyed.
            btnClose = null;
            scrollView = null;
            rankParent = null;

            actionHead = null;
            rankingMgr = null;
            userRankingLv = null;
            userLv = null;
            userName = null;
            userUnion = null;
            userBattleNum = null;
            userIcon = null;
            curButton = null;
            txtRankingBattle = null;
            txtRankingUnion = null;
        }
    }
}
