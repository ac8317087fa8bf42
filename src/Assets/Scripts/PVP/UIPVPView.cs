/*
 * Drives the arena main screen as the view of a model/control pair that it creates on its own
 * GameObject. Awake adds UIPVPModel and UIPVPControl components, registers this view as the
 * model's observer and sends the first opponent-list request. It then binds labels found by fixed
 * hierarchy paths and fills them from GameManager.Instance's UserInfo and PVPBaseData. Every
 * button click is forwarded to control.OnButtonCallback, and Start hands this view and the model
 * to the control. The public Updata*, ShowViewPanel, RefreshViewPanel and ActiveButton methods
 * redraw from that shared data.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using System;
using Common.Audio;

namespace PVPSystem
{
    public class UIPVPView : MonoBehaviour, IPVPObserve
    {
        /// <summary>
        /// Both are created as components on this GameObject in InitMVC. ClearAll sets them to
        /// null, so nothing may use them after OnDestroy.
        /// </summary>
        private IPVPModel model;
        private IPVPControl control;

        private Transform cacheTransform;

        #region Path
        /// <summary>
        /// Hierarchy paths relative to this transform, resolved in InitDefaultUI and InitButton. If
        /// a node is renamed or moved, Find returns null and the chained GetComponent call throws.
        /// </summary>
        private string gold_Path = "FramePanel/TopPanel/Coins/";
        private string food_Path = "FramePanel/TopPanel/Foods/";
        private string Diamon_Path = "FramePanel/TopPanel/Gems/";
        private string userBattle_Path = "FramePanel/MainPanel/Up/UserHead/Battle/Num";
        private string userLv_Path = "FramePanel/MainPanel/Up/UserHead/Lv";
        private string userRanking_Path = "FramePanel/MainPanel/Up/UserHead/Ranking/Num";
        private string userName_Path = "FramePanel/MainPanel/Up/UserHead/Name";
        private string userIcon_Path = "FramePanel/MainPanel/Up/UserHead/Icon";
        private string userBattleNum_Path = "FramePanel/MainPanel/Right/Remaining/Num";
        private string btnShop_Path = "FramePanel/MainPanel/Up/btnShop";
        private string btnExchange_Path = "FramePanel/MainPanel/Up/btnExchange";
        private string btnInfo_Path = "FramePanel/MainPanel/Up/btnInfo";
        private string btnRanking_Path = "FramePanel/MainPanel/Up/btnRanking";
        private string btnHelp_Path = "FramePanel/MainPanel/Up/btnHelp";
        private string btnReturn_Path = "FramePanel/MainPanel/btnReturn";
        private string btnChangeTeam_Path = "FramePanel/MainPanel/Left/btnSet";
        private string btnBattleNumBuy_Path = "FramePanel/MainPanel/Right/btnBuy";
        private string btnRefresh_Path = "FramePanel/MainPanel/Right/btnRefresh";
        private string addHeroParent_Path = "FramePanel/MainPanel/Left/Widget";
        private string pvpUserParent_Path = "FramePanel/MainPanel/Right/PvPUser";
        #endregion

        #region Transform
        /// <summary>
        /// Parents for the generated hero icons and for the pre-placed opponent rows.
        /// </summary>
        private Transform addHeroParent;
        private Transform pvpUserParent;
        #endregion

        #region UI
        private UILabel txtGold;
        private UILabel txtFood;
        private UILabel txtDiamon;
        private UILabel txtUserBattle;  //战力 TotalBattleNum
        private UILabel txtUserRanking;
        private UILabel txtRemainingBattle;
        private UISprite btnRefresh;
        private UISprite btnBattleBuy;

        /// <summary>
        /// Template cloned for each hero icon in UpdataAddHeroUI.
        /// </summary>
        [SerializeField]
        private Transform addHeroItem;

        /// <summary>
        /// Sub-panels loaded under the first UIRoot. ShowViewPanel reuses them while they exist,
        /// except the score panel, which it loads again on every call.
        /// </summary>
        private GameObject battleReport;
        private GameObject helpPanel;
        private GameObject rankingPanel;
        private GameObject scorePanel;
        private GameObject shopPanel;
        /// <summary>
        /// Hidden while the shop is open and shown again by the shop's close action.
        /// </summary>
        private GameObject mainPanel;

        private UITexture BGImage;
        #endregion

        /// <summary>
        /// Hero icon sprites in grid order; UpdataAddHeroUI reuses, trims or extends this list.
        /// </summary>
        private BetterList<UISprite> AddHeroList = new BetterList<UISprite>();
        /// <summary>
        /// Opponent rows collected once from pvpUserParent; UpdataPVPUser fills them by index.
        /// </summary>
        private BetterList<UIPVPUserItem> PVPUserList = new BetterList<UIPVPUserItem>();

        void Awake()
        {
       
            // Must run first, because the command below and every later step use control and
            // model.
            InitMVC();
            control.SendArenaPlayerListCmd(false);  //第一次push不走Noti直接刷新界面
            // InitDefaultUI sets pvpUserParent, addHeroParent and the labels that the next two
            // calls write to, so this order is required.
            InitDefaultUI();
            InitPlayerUI();
            UpdataAddHeroUI();
        }
        void Start()
        {
            // The control receives the view and the model only here, after Awake has already sent
            // the first list request through it.
            control.Init(this, model);
            // Runs the guide setup 0.1 s after Start rather than immediately.
            LeanTween.delayedCall(0.1f, () =>
            {
                NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
            });

        }

        /// <summary>
        /// 刷新UI
        /// </summary>
        public void UpdataHeroUI()
        {
            // Reads rank and remaining battles from PVPBaseData, and power and currencies from
            // UserInfo. It caches nothing, so it can be called after any data change.
            txtUserRanking.text = string.Format("{0}", GameManager.Instance.PVPBaseData.NewRanking);
            txtUserBattle.text = string.Format("{0}", GameManager.Instance.UserInfo.totalBattleNum);
            txtRemainingBattle.text = string.Format("{0}", GameManager.Instance.PVPBaseData.PvpBattleNum);

            txtDiamon.text = string.Format("{0}", GameManager.Instance.UserInfo.diamond);
            txtGold.text = string.Format("{0}", GameManager.Instance.UserInfo.gold);
            txtFood.text = string.Format("{0}", GameManager.Instance.UserInfo.food);
        }

        /// <summary>
        /// 更新玩家信息
        /// </summary>
        public void UpdataPVPUser()
        {
            // Expects PVPUserList to hold at least as many rows as this list has entries. Row i
            // shows list[i], and rows beyond the list keep their previous content.
            List<UIPVPEnemyData> list = GameManager.Instance.PVPBaseData.PvpUserInfoList;

            for (int i = 0, max = list.Count; i < max; i++)
            {
                // Each row gets two callbacks: one starts a battle with that opponent, the other
                // requests the opponent's details by uid and rank.
                Action<UIPVPEnemyData> battleLog = delegate(UIPVPEnemyData data)
                {
                    XTool.XDebug.Log("Arena Uid :" + data.Uid, true, 0);
                    control.SendArenaBattleStartCmd(data);
                };
                Action<UIPVPEnemyData> battialInfo = delegate(UIPVPEnemyData data)
                {
                    XTool.XDebug.Log("Arena Uid :" + data.Uid, true, 0);
                    control.SendArenaEnemyInfoCmd(data.Uid, data.Ranking);
                };
                PVPUserList[i].InitUI(list[i], battleLog, battialInfo);
            }
        }

        /// <summary>
        /// 更新武将头像
        /// </summary>
        public void UpdataAddHeroUI()
        {
            // With no hero positions, the existing icons are left as they are.
            if (GameManager.Instance.PVPBaseData.HeroPos.Count == 0)
            {
                return;
            }
            Dictionary<int, warprotocol.SCHeroPos> heroDic = GameManager.Instance.PVPBaseData.HeroPos;
            // Keys are copied in the dictionary's enumeration order, and that order decides each
            // hero's grid slot.
            BetterList<int> IDlist = new BetterList<int>();
            foreach (KeyValuePair<int, warprotocol.SCHeroPos> item in heroDic)
            {
                IDlist.Add(item.Key);
            }
            int x = 0; int y = 0;
            // The first build creates one icon per hero. Later calls fit the existing icons to the
            // new hero count.
            if (AddHeroList.size == 0)
            {
                for (int i = 0, max = IDlist.size; i < max; i++)
                {
                    PBGeneralsProperty generalsProp = GameManager.Instance.LocalPBGeneralsDictionary[IDlist[i]];
                    // Grid of three columns: slot i goes to column i % 3 and row i / 3, spaced 114
                    // across and 105 down. For example, i = 4 gives (0, -5).
                    x = i % 3;
                    y = i / 3;

                    GameObject HeroItemObj = NGUITools.AddChild(addHeroParent.gameObject, addHeroItem.gameObject);
                    HeroItemObj.transform.localPosition = new Vector3(-114 + x * 114f, 100 + y * -105, 0);

                    UISprite heroItem = HeroItemObj.GetComponent<UISprite>();
                    heroItem.spriteName = string.Format("{0}", generalsProp.Resources);
                    HeroItemObj.SetActive(true);
                    AddHeroList.Add(heroItem);
                }
            }
            else
            {
                // Extra icons are destroyed from the end backwards so the remaining indices stay
                // valid. With 5 icons and 3 heroes, indices 4 and 3 are removed.
                for (int i = AddHeroList.size - 1; i >= IDlist.size; i--)
                {
                    Destroy(AddHeroList[i].gameObject);
                    AddHeroList.RemoveAt(i);
                   
                }
                for (int i = 0, max = IDlist.size; i < max; i++)
                {
                    PBGeneralsProperty generalsProp = GameManager.Instance.LocalPBGeneralsDictionary[IDlist[i]];
                    x = i % 3;
                    y = i / 3;
                    // Existing icons only get a new sprite; missing ones are created at their grid
                    // position.
                    if (i < AddHeroList.size)
                    {
                        AddHeroList[i].spriteName = string.Format("{0}", generalsProp.Resources);
                    }
                    else
                    {
                        GameObject HeroItemObj = NGUITools.AddChild(addHeroParent.gameObject, addHeroItem.gameObject);
                        HeroItemObj.transform.localPosition = new Vector3(-114 + x * 114f, 100 + y * -105, 0);

                        UISprite heroItem = HeroItemObj.GetComponent<UISprite>();
                        heroItem.spriteName = string.Format("{0}", generalsProp.Resources);
                        HeroItemObj.SetActive(true);

                        AddHeroList.Add(heroItem);
                    }
                }
            }
            // The temporary id list is released once the icons are built.
            IDlist.Release();
            // Power is read again here, so a team update also refreshes the power label.
            txtUserBattle.text = string.Format("{0}", GameManager.Instance.UserInfo.totalBattleNum);
        }

        /// <summary>
        /// 显示敌人队伍
        /// </summary>
        /// <param name="startInfo"></param>
        public void ShowEnemyTeamUI(warprotocol.SCArenaStartInfo startInfo)
        {
            // Looks up the player first in the current challenge list and then in the ranking
            // list. If neither list has the player id, no panel opens.
            List<UIPVPEnemyData> pvpUserList = GameManager.Instance.PVPBaseData.PvpUserInfoList;
            UIPVPEnemyData _data = pvpUserList.Find(a =>
            {
                return a.Uid == startInfo.playerid;
            });
            if (_data != null)
            {
                GameObject enemyTeamGo = GameTool.Tool.LoadPrefab("Prefabs/ArenaPanel/EnemyTeamPanel",UIRoot.list[0].transform);
                UIEnemyTeamPanel enemyTeam = enemyTeamGo.GetComponent<UIEnemyTeamPanel>();
                enemyTeam.InitUI(_data, startInfo);
            }
            else
            {
                List<UIArenaRankingData> rankingUserList = GameManager.Instance.PVPBaseData.PvpUserRanking;
                UIArenaRankingData Data = rankingUserList.Find(a =>
                {
                    return a.Uid == startInfo.playerid;
                });
                if (Data != null)
                {
                    // Ranking entries are a different type, so the fields the panel needs are
                    // copied into a new UIPVPEnemyData.
                    _data = new UIPVPEnemyData();
                    _data.Lv = Data.Lv;
                    _data.Name = Data.Name;
                    _data.Ranking = Data.Ranking;
                    _data.IconId = Data.IconId;
                    _data.BattleNum = Data.BattleNum;
                    XTool.XDebug.Log("battle num :"+_data.BattleNum, true, 0);
                    GameObject enemyTeamGo = GameTool.Tool.LoadPrefab("Prefabs/ArenaPanel/EnemyTeamPanel",UIRoot.list[0].transform);
                    UIEnemyTeamPanel enemyTeam = enemyTeamGo.GetComponent<UIEnemyTeamPanel>();
                    enemyTeam.InitUI(_data, startInfo);
                }
            }
           
        }

        private void InitMVC()
        {
            // Model and control are added at runtime as components, so they are destroyed together
            // with this GameObject.
            model = gameObject.AddComponent<UIPVPModel>();
            control = gameObject.AddComponent<UIPVPControl>();

            // Registering lets the model notify this view through IPVPObserve; OnDestroy undoes
            // it.
            model.RegisterObserver(this);
        }

        private void InitDefaultUI()
        {
            // Root for every path lookup below and in InitButton.
            cacheTransform = transform;

            BGImage = cacheTransform.Find("BackGround").GetComponent<UITexture>();

            PBUser userInfo = GameManager.Instance.UserInfo;

            mainPanel = cacheTransform.Find("FramePanel/MainPanel").gameObject;

            txtGold = cacheTransform.Find(gold_Path + "NumLabel").GetComponent<UILabel>();
            txtGold.text = string.Format("{0}", userInfo.gold);

            txtFood = cacheTransform.Find(food_Path + "NumLabel").GetComponent<UILabel>();
            txtFood.text = string.Format("{0}", userInfo.food);

            txtDiamon = cacheTransform.Find(Diamon_Path + "NumLabel").GetComponent<UILabel>();
            txtDiamon.text = string.Format("{0}", userInfo.diamond);
            cacheTransform.Find(userIcon_Path).GetComponent<UISprite>().spriteName = string.Format("{0}", userInfo.iconId);

            cacheTransform.Find(userName_Path).GetComponent<UILabel>().text = string.Format("{0}", userInfo.name);

            cacheTransform.Find(userLv_Path).GetComponent<UILabel>().text = string.Format("Lv{0}", userInfo.lv);

            txtUserRanking = cacheTransform.Find(userRanking_Path).GetComponent<UILabel>();
            txtUserRanking.text = string.Format("{0}", GameManager.Instance.PVPBaseData.NewRanking);

            txtUserBattle = cacheTransform.Find(userBattle_Path).GetComponent<UILabel>();
            txtUserBattle.text = string.Format("{0}", userInfo.totalBattleNum);

            txtRemainingBattle = cacheTransform.Find(userBattleNum_Path).GetComponent<UILabel>();
            txtRemainingBattle.text = string.Format("{0}", GameManager.Instance.PVPBaseData.PvpBattleNum);

            #region 
            addHeroParent = cacheTransform.Find(addHeroParent_Path);

            pvpUserParent = cacheTransform.Find(pvpUserParent_Path);

            btnBattleBuy = cacheTransform.Find(btnBattleNumBuy_Path).GetComponent<UISprite>();
            btnRefresh = cacheTransform.Find(btnRefresh_Path).GetComponent<UISprite>(); 
            #endregion

            #region Button
            InitButton();
            // The buy-battles button is enabled only when no battles remain: PvpBattleNum 0
            // enables it, and 3 disables it.
            ActiveButton("btnBuy", GameManager.Instance.PVPBaseData.PvpBattleNum > 0 ? false : true);
            #endregion
        }

        /// <summary>
        /// 初始化玩家信息
        /// </summary>
        private void InitPlayerUI()
        {
            // Rows come from pre-placed children in hierarchy order. This GetComponentsInChildren
            // overload skips inactive children.
            UIPVPUserItem[] userItems = pvpUserParent.GetComponentsInChildren<UIPVPUserItem>();
            for (int i = 0; i < userItems.Length; i++)
            {
                PVPUserList.Add(userItems[i]);
            }
            UpdataPVPUser();
        }

       
        private void InitButton()
        {
            // Every button shares one handler, which passes the clicked GameObject on to the
            // control.
            UIEventListener.Get(btnBattleBuy.gameObject).onClick = OnButtonCallback;
            UIEventListener.Get(cacheTransform.Find(btnShop_Path).gameObject).onClick = OnButtonCallback;
            UIEventListener.Get(cacheTransform.Find(btnExchange_Path).gameObject).onClick = OnButtonCallback;
            UIEventListener.Get(cacheTransform.Find(btnInfo_Path).gameObject).onClick = OnButtonCallback;
            UIEventListener.Get(cacheTransform.Find(btnRanking_Path).gameObject).onClick = OnButtonCallback;
            UIEventListener.Get(cacheTransform.Find(btnHelp_Path).gameObject).onClick = OnButtonCallback;
            UIEventListener.Get(cacheTransform.Find(btnReturn_Path).gameObject).onClick = OnButtonCallback;
            UIEventListener.Get(cacheTransform.Find(btnChangeTeam_Path).gameObject).onClick = OnButtonCallback;
            UIEventListener.Get(btnRefresh.gameObject).onClick = OnButtonCallback;
            UIEventListener.Get(cacheTransform.Find(gold_Path + "AddCoins").gameObject).onClick = OnButtonCallback;
            UIEventListener.Get(cacheTransform.Find(food_Path + "AddFoods").gameObject).onClick = OnButtonCallback;

            GameObject addGems_obj = cacheTransform.Find(Diamon_Path + "AddGems").gameObject;
            // The gem purchase button is shown and wired only when the const parameter with key 64
            // is at least 1. Otherwise it stays hidden and gets no handler here.
            bool isShow = GameManager.Instance.LocalPBConstParaProperty[64].num >= 1 ? true : false;
            addGems_obj.SetActive(isShow);
            if (isShow)
            {
                UIEventListener.Get(addGems_obj).onClick = OnButtonCallback;
            }
        }

        private void OnButtonCallback(GameObject go)
        {
            control.OnButtonCallback(go);
        }

        /// <summary>
        /// Sprite 背景图
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isShow"></param>
        public void ActiveButton(string name, bool isShow)
        {
            // Only "btnRefresh" and "btnBuy" are handled; any other name does nothing.
            switch (name)
            {
                case "btnRefresh":
                    // Turning the collider off blocks clicks. The sprite and label colours switch
                    // between the active look and the greyed look.
                    btnRefresh.gameObject.GetComponent<Collider>().enabled = isShow;
                    btnRefresh.spriteName = isShow ? "200102" : "200104";
                    UILabel txtRefresh = btnRefresh.transform.GetComponentInChildren<UILabel>();

                    #region 图片字体颜色
                    //Gradient ：渐变
                    //EffectColor：效果底色
                    //Color：字体颜色
                    #endregion
                    txtRefresh.applyGradient = isShow;
                    // Enabled text has a brown outline and a white fill. Disabled text has a grey
                    // outline and a light grey fill, both at 185/255 outline alpha.
                    txtRefresh.effectColor = isShow ? new Color(147f / 255, 90f / 255, 38f / 255, 185f / 255) : new Color(77f / 255, 77f / 255, 77f / 255, 185f / 255);
                    txtRefresh.color = isShow ? Color.white : new Color(206f / 255, 206f / 255, 206f / 255, 1f);
                    if (!isShow)
                    {
                        // A disabled refresh button turns itself back on one second later through
                        // ResetRefreshButton. That method is invoked by name, so renaming it
                        // breaks this step.
                        Invoke("ResetRefreshButton", 1f);
                    }
                    txtRefresh = null;
                    break;
                case "btnBuy":
                    if (isShow)
                    {
                        UIEventListener.Get(btnBattleBuy.gameObject).onClick = OnButtonCallback;
                    }
                    else
                    {
                        // A disabled buy button stays clickable but only plays a click sound and
                        // never reaches the control.
                        UIEventListener.Get(btnBattleBuy.gameObject).onClick = (GameObject go) =>
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
                        };
                    }
                    // Uses the same active and greyed sprite and label styling as the refresh
                    // button.
                    btnBattleBuy.spriteName = isShow ? "200102" : "200104";
                    UILabel txtLabel = btnBattleBuy.transform.GetComponentInChildren<UILabel>();
                    txtLabel.applyGradient = isShow;
                    txtLabel.effectColor = isShow ? new Color(147f / 255, 90f / 255, 38f / 255, 185f / 255) : new Color(77f / 255, 77f / 255, 77f / 255, 185f / 255);
                    txtLabel.color = isShow ? Color.white : new Color(206f / 255, 206f / 255, 206f / 255, 1f);
                    txtLabel = null;
                    break;
            }
        }

        /// <summary>
        /// Restores the enabled refresh-button look that ActiveButton sets; the two must stay in
        /// sync.
        /// </summary>
        private void ResetRefreshButton()
        {
            btnRefresh.gameObject.GetComponent<Collider>().enabled = true;
            btnRefresh.spriteName = "200102";
            UILabel txtRefresh = btnRefresh.transform.GetComponentInChildren<UILabel>();
            txtRefresh.applyGradient = true;
            txtRefresh.effectColor = new Color(147f / 255, 90f / 255, 38f / 255, 185f / 255);
            txtRefresh.color = Color.white;
        }

        /// <summary>
        /// 打开面板
        /// </summary>
        /// <param name="name"></param>
        public void ShowViewPanel(string name)
        {
            // Unknown names do nothing.
            switch (name)
            {
                case "BattleReport":
                    #region
                    // Cached panels are loaded once under the first UIRoot; after that they are
                    // only reactivated and refreshed.
                    if (battleReport == null)
                    {
                        battleReport = GameTool.Tool.LoadPrefab("Prefabs/ArenaPanel/BattleReport", UIRoot.list[0].transform);
                    }
                    battleReport.SetActive(true);
                    battleReport.GetComponent<UIBattleReport>().RefreshUI(GameManager.Instance.PVPBaseData.BattleReportList);
                    #endregion
                    break;
                case "HelpPanel":
                    #region
                    if (helpPanel == null)
                    {
                        helpPanel = GameTool.Tool.LoadPrefab("Prefabs/ArenaPanel/HelpPanel", UIRoot.list[0].transform);
                    }
                    helpPanel.SetActive(true);
                    helpPanel.GetComponent<UIArenaHelpPanel>().Init(model.LoadRankingHelpData());
                    #endregion
                    break;
                case "RankingPanel":
                    #region 
                    if (rankingPanel == null)
                    {
                        rankingPanel = GameTool.Tool.LoadPrefab("Prefabs/ArenaPanel/RankingPanel", UIRoot.list[0].transform);
                    }
                    // Clicking a ranking entry requests that player's details, just as an opponent
                    // row's info callback does.
                    Action<UIArenaRankingData> battialInfo = delegate(UIArenaRankingData data)
                    {
                        XTool.XDebug.Log("Arena Uid :" + data.Uid, true, 0);
                        control.SendArenaEnemyInfoCmd(data.Uid, data.Ranking);
                    };
                    rankingPanel.SetActive(true);
                    rankingPanel.GetComponent<UIArenaRanking>().InitAllItem(GameManager.Instance.PVPBaseData.PvpUserRanking, battialInfo);
                    #endregion
                    break;
                case "ScorePanel":
                    #region 
                    // Loaded on every call without a cache check. It also gets a callback that
                    // opens the help panel.
                    scorePanel = GameTool.Tool.LoadPrefab("Prefabs/ArenaPanel/ScorePanel", UIRoot.list[0].transform);
                    Action<UIArenaScoreData> getScore = delegate(UIArenaScoreData data)
                    {
                        control.SendArenaScoreGetCmd(data);
                    };
                    Action InitHelp = delegate()
                    {
                        this.ShowViewPanel("HelpPanel");
                    };
                    scorePanel.GetComponent<UIArenaScore>().Init(model.LoadScoreItemData(), getScore, InitHelp);
                    #endregion
                    break;
                case "ShopPanel":
                    #region 
                    if (shopPanel == null)
                    {
                        shopPanel = GameTool.Tool.LoadPrefab("Prefabs/ArenaPanel/ShopPanel", UIRoot.list[0].transform);
                    }
                    // The main panel is hidden while the shop is shown; the close action turns it
                    // back on.
                    mainPanel.SetActive(false);
                    shopPanel.SetActive(true);
                    Action<UIArenaShopData> actionBuy = delegate(UIArenaShopData itemData)
                    {
                        control.SendArenaShopBuyCmd(itemData);
                    };
                    Action actionRefresh = delegate()
                    {
                        control.SendArenaRefreshShopCmd();
                    };
                    Action actionClose = delegate()
                    {
                        mainPanel.SetActive(true);
                    };
                    // Diamond cost shown for the next shop refresh. It stays 0 when the model
                    // reports a free refresh.
                    int dia = 0;
                    if (model.IsShopFreeUpdata())
                    {

                    }
                    else
                    {
                        PBConsumptionProperty _prop = null;
                        // Uses the consumption entry whose ID equals the next refresh count, and
                        // the last entry once the count runs past the list. With 5 entries,
                        // ShopRefreshNum 5 uses the fifth entry and ShopRefreshNum 2 uses ID 3.
                        if (GameManager.Instance.PVPBaseData.ShopRefreshNum + 1 > GameManager.Instance.LocalPBConsumption.ConsumptionList.Count)
                        {
                            _prop = GameManager.Instance.LocalPBConsumption.ConsumptionList[GameManager.Instance.LocalPBConsumption.ConsumptionList.Count - 1];
                        }
                        else
                        {
                            _prop = GameManager.Instance.LocalPBConsumption.ConsumptionList.Find(a =>
                            {
                                return a.ID == GameManager.Instance.PVPBaseData.ShopRefreshNum + 1;
                            });
                        }
                        // If no entry has the matching ID, the cost stays 0.
                        if (_prop != null)
                            dia = _prop.Shop;
                    }
                    // The shop setup calls are chained on the UIArenaShop component.
                    shopPanel.GetComponent<UIArenaShop>()
                        .RefreshUI(model.LoadShopItemDataList(), actionBuy)
                        .SetButtonRefreshEvent(actionRefresh)
                        .SetButtonCloseEvent(actionClose)
                        .SetRefreshDataUI(dia);
                    #endregion
                    break;
            }
        }

        /// <summary>
        /// Builds a purchase dialog for one shop item. Buy closes the dialog and then calls
        /// actionbuy with the item; Close only closes it.
        /// </summary>
        public void OpenBuyFrame(UIArenaShopData itemData, Action<UIArenaShopData> actionbuy)
        {
            // Parented under this view rather than under UIRoot like the panels.
            var buybox = GameTool.Tool.LoadPrefab("Prefabs/ArenaPanel/ShopBuyBox", this.transform);
            var moneyFrame = Global.FindChild(buybox.transform, "StoreBuyFrame");
            var name = Global.FindChild<UILabel>(moneyFrame.transform, "Label_Name");
            var des = Global.FindChild<UILabel>(moneyFrame.transform, "Des");
            var num = Global.FindChild<UILabel>(moneyFrame.transform, "Label_Prop");
            var icon = Global.FindChild<UISprite>(moneyFrame.transform, "Sprite_Icon");
            // The description comes from the local item table by item ID. The count and the name
            // are coloured by the item's quality.
            var proData = GameManager.Instance.LocalPBItemDictionary[itemData.ID];
            des.text = proData.Description;
            num.text = itemData.Num.ToString();
            num.color = ExtraHelper.GetPropQuality(itemData.ID);
            var iconName = ExtraHelper.GetIconById(itemData.ID);
            // The result of GetIconById is used as [0] for the sprite name and [1] for the display
            // name, which is shown in brackets.
            name.text = "【" + iconName[1] + "】";
            name.color = ExtraHelper.GetPropQuality(itemData.ID);
            icon.spriteName = iconName[0];
            UIEventListener.Get(moneyFrame.transform.Find("CloseBtn").gameObject).onClick = delegate
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                Destroy(buybox);
            };
            // The dialog is destroyed before the buy callback runs.
            UIEventListener.Get(moneyFrame.transform.Find("Button_Buy").gameObject).onClick = delegate
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                Destroy(buybox);
                if (actionbuy != null) { actionbuy(itemData); }
            };
        }

        /// <summary>
        /// 刷新指定界面
        /// </summary>
        /// <param name="name"></param>
        public void RefreshViewPanel(string name)
        {
            // Refreshes a panel only if it exists and is active; hidden or never-opened panels are
            // skipped.
            switch (name)
            {
                case "BattleReport":
                    #region
                    if (battleReport == null || !battleReport.activeSelf)
                    {
                        return;
                    }
                    battleReport.GetComponent<UIBattleReport>().RefreshUI(GameManager.Instance.PVPBaseData.BattleReportList);
                    #endregion
                    break;
                // The help panel needs no refresh.
                case "HelpPanel":
                    break;
                case "RankingPanel":
                    #region
                    if (rankingPanel == null || !rankingPanel.activeSelf)
                    {
                        return;
                    }
                    Action<UIArenaRankingData> battialInfo = delegate(UIArenaRankingData data)
                    {
                        XTool.XDebug.Log("Arena Uid :" + data.Uid, true, 0);
                        control.SendArenaEnemyInfoCmd(data.Uid, data.Ranking);
                    };
                    rankingPanel.GetComponent<UIArenaRanking>().InitAllItem(GameManager.Instance.PVPBaseData.PvpUserRanking, battialInfo);
                    #endregion
                    break;
                case "ScorePanel":
                    #region 
                    if (scorePanel == null || !scorePanel.activeSelf)
                    {
                        return;
                    }
                    Action<UIArenaScoreData> getScore = delegate(UIArenaScoreData data)
                    {
                        control.SendArenaScoreGetCmd(data);
                    };
                    scorePanel.GetComponent<UIArenaScore>().RefreshUI(model.LoadScoreItemData(), getScore);
                    #endregion
                    break;
                case "ShopPanel":
                    #region 
                    if (shopPanel == null || !shopPanel.activeSelf)
                    {
                        return;
                    }
                    // Rebuilds the shop list and the refresh cost with the same rules used when
                    // the shop opens.
                    Action<UIArenaShopData> actionBuy = delegate(UIArenaShopData itemData)
                    {
                        control.SendArenaShopBuyCmd(itemData);
                    };

                    int dia = 0;
                    if (model.IsShopFreeUpdata())
                    {

                    }
                    else
                    {
                        PBConsumptionProperty _prop = null;
                        if (GameManager.Instance.PVPBaseData.ShopRefreshNum + 1 > GameManager.Instance.LocalPBConsumption.ConsumptionList.Count)
                        {
                            _prop = GameManager.Instance.LocalPBConsumption.ConsumptionList[GameManager.Instance.LocalPBConsumption.ConsumptionList.Count - 1];
                        }
                        else
                        {
                            _prop = GameManager.Instance.LocalPBConsumption.ConsumptionList.Find(a =>
                            {
                                return a.ID == GameManager.Instance.PVPBaseData.ShopRefreshNum + 1;
                            });
                        }
                        if (_prop != null)
                            dia = _prop.Shop;
                    }
                    // Unlike ShowViewPanel, this does not bind the refresh and close events again;
                    // the ones set when the shop opened stay in place.
                    shopPanel.GetComponent<UIArenaShop>()
                        .RefreshUI(model.LoadShopItemDataList(), actionBuy)
                        .SetRefreshDataUI(dia);
                    #endregion
                    break;
            }
        }

        /// <summary>
        /// Once destroyed, the panel fails Unity's null check, so the next
        /// ShowViewPanel("ShopPanel") loads a new one.
        /// </summary>
        public void CloseShopPanel()
        {
            if (shopPanel != null)
            {
                Destroy(shopPanel);
            }
        }

        void OnDestroy()
        {
            // Unregisters while model is still set, because ClearAll sets it to null next.
            model.UnRegisterObserver(this);
            ClearAll();
            // Asks Unity to unload assets that nothing references any more, after this screen's
            // objects are released.
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// 销毁资源
        /// </summary>
        private void ClearAll()
        {
            // Drops every cached reference, path and list, so the destroyed view keeps nothing
            // alive.
            model = null;
            control = null;
            
            gold_Path = null;
            food_Path = null;
            Diamon_Path = null;
            userBattle_Path = null;
            userLv_Path = null;
            userRanking_Path = null;
            userName_Path = null;
            userIcon_Path = null;
            userBattleNum_Path = null;
            btnBattleBuy = null;
            btnShop_Path = null;
            btnExchange_Path = null;
            btnInfo_Path = null;
            btnRanking_Path = null;
            btnHelp_Path = null;
            btnReturn_Path = null;
            btnChangeTeam_Path = null;
            btnBattleNumBuy_Path = null;
            btnRefresh_Path = null;
            btnRefresh = null;
            addHeroParent_Path = null;
            pvpUserParent_Path = null;

            cacheTransform = null;
            addHeroParent = null;
            pvpUserParent = null;

            txtUserBattle = null;
            txtUserRanking = null;
            txtRemainingBattle = null;

            battleReport = null;
            helpPanel = null;
            rankingPanel = null;
            scorePanel = null;
            shopPanel = null;
            addHeroItem = null;

            mainPanel = null;
            txtDiamon = null;
            txtGold = null;
            txtFood = null;

            BGImage = null;

            // Entries are set to null before Release empties each BetterList.
            for (int i = 0; i < AddHeroList.size; i++)
            {
                AddHeroList[i] = null;
            }
            AddHeroList.Release();
            AddHeroList = null;

            for (int i = 0; i < PVPUserList.size; i++)
            {
                PVPUserList[i] = null;
            }
            PVPUserList.Release();
            PVPUserList = null;
        }
    }
}
