/*
 * Runs the arena screen. It routes button clicks by GameObject name to panel switches, model
 * preparation and network requests, then applies successful server replies to the model and view.
 * Init must run before any click or reply, because every handler uses the stored view and model.
 * Each request is sent right after a LoadNetWork call. The matching reply case in
 * onMessageSuccessCallback refreshes the panel that the click opened. Prices for shop refreshes
 * and extra challenges come from rows of the local consumption table, picked by the next purchase
 * count. Paid actions go through a warning dialog before the request is sent.
 */
using UnityEngine;
using warprotocol;
using GameData;
using System;
using Common.Audio;
using RechargeSystem;

namespace PVPSystem {
    public class UIPVPControl : GameBehaviour,IPVPControl {
        /// <summary>
        /// Both references are set by Init and cleared in OnDestroy.
        /// </summary>
        private UIPVPView view;
        private IPVPModel model;
        
        void OnDestroy()
        {
            // Dropping the references here means any handler that runs after destruction would
            // throw on the null view or model.
            view = null;
            model = null;
        }
        public void Init(UIPVPView v, IPVPModel m)
        { 
            view = v;
            model = m;
            // The model is initialised right away, so its data is ready before the first button or
            // reply is handled.
            model.Init();
        }
        public void OnButtonCallback(GameObject go) {
            GameManager.Instance.AudioManager.PlaySoundEffect( AudioName.menu_click1 );
            // Cases match the clicked object's name exactly. A name with no case only plays the
            // click sound.
            switch (go.name) {
                case "btnSet":
                    // Hides the arena screen, then opens the team panel under the first UIRoot in
                    // pvp mode. This object is passed as mainObject.
                    NGUITools.SetActive(gameObject,false);
                    GameObject teamPanel = GameTool.Tool.LoadPrefab("Prefabs/TeamPanel/TeamPanel",UIRoot.list[0].transform);
                    UIHeroPartyView partyView = teamPanel.GetComponent<UIHeroPartyView>();
                    partyView.InitAddPartyUIView(HeroPartyUIView.AddPartyPvp);
                    partyView.mainObject = this.gameObject;
                    break;
                case "btnReturn":
                    // This return sound plays on top of the click sound played above.
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Return);
                    UIPVPHelp.Instance.LoadMainScreenPanel();
                    break;
                case "btnBuy":
                    SendArenaBuyBattleCountCmd();
                    break;
                case "btnRefresh":
                    // The refresh button is disabled as soon as the new opponent list is
                    // requested. Nothing in this class turns it back on.
                    SendArenaPlayerListCmd(false);
                    view.ActiveButton(go.name,false);
                    break;
                case "btnHelp":
                    // Ranking help data must be loaded before the help panel is shown. The
                    // exchange case below loads it too, along with the score items.
                    model.InitPvpRankingHelpBaseInfo();
                    view.ShowViewPanel("HelpPanel");
                    break;
                case "btnInfo":
                    // The panel opens first and the report is then requested. The REPORT reply
                    // refreshes the panel with the data.
                    view.ShowViewPanel("BattleReport");
                    SendArenaBattleReportCmd();
                    break;
                case "btnRanking":
                    view.ShowViewPanel("RankingPanel");
                    SendArenaRankingCmd();
                    break;
                case "btnShop":
                    // The shop shows data the model already holds, so no request is sent when it
                    // opens.
                    model.InitShopItemData();
                    view.ShowViewPanel("ShopPanel");
                    break;
                case "btnExchange":
                    model.InitPvpRankingHelpBaseInfo();
                    model.InitScoreItemBaseData();
                    view.ShowViewPanel("ScorePanel");
                    break;
                case "AddCoins":
                    // The static buyType is set before the convert panel is shown. On confirm, the
                    // hero UI is redrawn.
                    DiamondConvertUIScene.buyType = 1;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true)._confirmHandler = () =>
                    {
                        view.UpdataHeroUI();
                    };
                    break;
                case "AddFoods":
                    DiamondConvertUIScene.buyType = 6;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true)._confirmHandler = () =>
                    {
                        view.UpdataHeroUI();
                    };
                    break;
                case "AddGems":
                    // Opens the recharge panel with a freshly loaded main city object as its
                    // return panel. It then closes the shop panel and destroys this arena object.
                    RechargeUIControl ctl = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeUIControl>();
                    GameObject mainCityManarge = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge,null);
			        ctl.SetReturnPanel(mainCityManarge);
                    view.CloseShopPanel();
                    Destroy(this.gameObject);
                    break;
            }
        }

        //战功兑换
        public void SendArenaScoreGetCmd(UIArenaScoreData scoredata)
        {
            // The chosen reward is stored first, so the SCORE_BUY success reply can add it through
            // AddScoreItemData.
            model.SetScoreItemData(scoredata);
            LoadNetWork(false,false);
            GameManager.Instance.NetworkManager.SendARenaScoreExchageReq(scoredata.ID);
        }

        //战报记录
        public void SendArenaBattleReportCmd()
        {
            LoadNetWork(false,false);
            GameManager.Instance.NetworkManager.SendARenabattleReportReq();
        }

        //查看敌人信息
        public void SendArenaEnemyInfoCmd(int uid,int ranking)
        {
            // This reuses the start-battle request with 1 as the last argument, where the real
            // battle sends 0. LoadNetWork gets true as its first argument, unlike the other
            // requests.
            LoadNetWork(true,false);
            GameManager.Instance.NetworkManager.SendARenaStartBattleReq(uid,ranking,1);
        }

        //开始pvp战斗
			public void SendArenaBattleStartCmd(UIPVPEnemyData data)
        {
				// The checks run in order: no remaining challenges, then an empty formation. Each
				// one shows an error prompt under this transform and returns without sending.
				if(GameManager.Instance.PVPBaseData.PvpBattleNum == 0)
				{
					GameObject prefab = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt",transform);
					prefab.GetComponent<ErrorPromptControl>().initErrorControl(view.gameObject,ErrorType.warning,ERRNO.CE_PVPBATTLE_NUM_NO_ENOUGH);
					return ;
				}

				if (GameManager.Instance.PVPBaseData.HeroPos.Count == 0)
				{
					GameObject prefab = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt",transform);
					prefab.GetComponent<ErrorPromptControl>().initErrorControl(view.gameObject,ErrorType.warning,ERRNO.EMRI_MINE_NO_BATTLE_HERO);
					return ;
				}
			
            // The profiler level starts before the request is sent.
            ChannelManager.Instance.profilerTool.StartLevel("ArenaBattle");
            LoadNetWork(false,false);
            GameManager.Instance.NetworkManager.SendARenaStartBattleReq(data.Uid,data.Ranking,0);
        }

        //请求进入pvp图
        public void SendArenaPlayerListCmd(bool isDefault)
        {
            LoadNetWork(false,false);
            // isDefault is passed straight to the request. The refresh button passes false.
            GameManager.Instance.NetworkManager.SendARenaPlayerListReq(isDefault);
        }
        //pvp排行榜
        public void SendArenaRankingCmd()
        {
            LoadNetWork(false,false);
            GameManager.Instance.NetworkManager.SendARenaRankingReq();
        }
        //pvp刷新商店
        public void SendArenaRefreshShopCmd()
        {
            int payDiamon = 0;
            GameData.PBConsumptionProperty data = null;
            int freeNum = GameManager.Instance.UserInfo.arenashopfreeflushnum;
            // For a free refresh, data stays null and the price stays 0.
            if(model.IsShopFreeUpdata())
            {
            
            }
            else
            {
                // The row is picked by the next refresh number, ShopRefreshNum+1. For example,
                // with 10 rows, ShopRefreshNum 3 looks up row ID 4. ShopRefreshNum 12 gives 13,
                // which is past the count, so the last row is used.
                if(GameManager.Instance.PVPBaseData.ShopRefreshNum+1 > GameManager.Instance.LocalPBConsumption.ConsumptionList.Count)
                {
                    data = GameManager.Instance.LocalPBConsumption.ConsumptionList[GameManager.Instance.LocalPBConsumption.ConsumptionList.Count-1];
                }
                else
                {
                    data = GameManager.Instance.LocalPBConsumption.ConsumptionList.Find(a=>a.ID == GameManager.Instance.PVPBaseData.ShopRefreshNum+1);
                }
            }
            
            // If Find matched no row, the price stays 0 and the refresh is sent without a dialog.
            if(data != null)
            {
                payDiamon = data.Shop;
            }
            string strInfo;
            
            if(payDiamon == 0)
            {
                strInfo = LanguageMgr.Get (R.Strings.txtPvpShopAskBuy);;
            }
            else
            {
                if(GameManager.Instance.UserInfo.diamond < payDiamon)
                {
                    strInfo = LanguageMgr.Get (R.Strings.txtDiamonNoEnough);;
                }
                else
                {
                    strInfo = string.Format(LanguageMgr.Get (R.Strings.txtPayDiamonAsk),payDiamon);
                }
            }
            
            Action sureAction = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect( AudioName.menu_click1 );
                LoadNetWork(false,false);
                GameManager.Instance.NetworkManager.SendARenaRefreshShopReq();
                ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtPVPShopUpdate),payDiamon*1.0f);
            };
            Action option = ()=>{
                GameManager.Instance.AudioManager.PlaySoundEffect( AudioName.menu_click1 );
            };
            
            // A free refresh is sent at once. If diamonds are short, a one-button warning appears.
            // Otherwise a two-button confirm runs sureAction, which sends the request and records
            // the diamond spend.
            if(payDiamon == 0)
            {
                LoadNetWork(false,false);
                GameManager.Instance.NetworkManager.SendARenaRefreshShopReq();
            }
            else
            {
                if(GameManager.Instance.UserInfo.diamond < payDiamon)
                {
                    GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle),LanguageMgr.Get(R.Strings.btnOK),strInfo,option);
                }
                else
                {
                    GameTool.Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle),LanguageMgr.Get(R.Strings.btnNo),LanguageMgr.Get(R.Strings.btnOK),strInfo,option,sureAction);
                }
            }
        }

        //pvp商店购买
        public void SendArenaShopBuyCmd(UIArenaShopData shopData)
        {
            // Honors are checked against the price before the buy frame opens. If short, only a
            // warning is shown.
            if(GameManager.Instance.PVPBaseData.PvpHonors < shopData.Price)
            {
                string strInfo  = LanguageMgr.Get (R.Strings.txtPvpHonorsNoEnough);
                Action option = ()=>{
                    GameManager.Instance.AudioManager.PlaySoundEffect( AudioName.menu_click1 );
                };
                GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle),LanguageMgr.Get(R.Strings.btnOK),strInfo,option);
                return;
            }

            // This runs only when the view calls back from the buy frame. The item is stored
            // first, so the SHOP_BUY reply can add it through LoadBuyShopItem.
            Action<UIArenaShopData> action = (UIArenaShopData data)=>
            {
                model.SetBuyShopItem(data);
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendARenaShopBuyReq(data.Pos);
            };
            view.OpenBuyFrame(shopData,action);
        }

        //pvp购买挑战次数
        public void SendArenaBuyBattleCountCmd()
        {
            int payDiamon = 0;
            // The next purchase number is capped at 14. For example, buyPvpBattleNum 20 looks up
            // row ID 14, the same row as buyPvpBattleNum 13.
            int newBuybatNum = Mathf.Min(GameManager.Instance.PVPBaseData.buyPvpBattleNum+1,14);
            GameData.PBConsumptionProperty data = GameManager.Instance.LocalPBConsumption.ConsumptionList.Find(a=>a.ID==newBuybatNum);
            if(data != null)
            {
                // The price comes from the row's Dekaron column. With no matching row, it stays 0.
                payDiamon = data.Dekaron;
            }
            string strInfo;
            
            if(payDiamon == 0)
            {
                strInfo = LanguageMgr.Get (R.Strings.txtPvpShopAskBuy);
            }
            else
            {
                if(GameManager.Instance.UserInfo.diamond < payDiamon)
                {
                    strInfo = LanguageMgr.Get (R.Strings.txtDiamonNoEnough);
                }
                else
                {
                    strInfo = string.Format(LanguageMgr.Get (R.Strings.txtPayDiamonAsk),payDiamon);
                }
            }

            Action sureAction = () =>
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect( AudioName.menu_click1 );
                    LoadNetWork(false,false);
                    GameManager.Instance.NetworkManager.SendARenaBuyBattleNumReq();
                    ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtPVPBuyNum),payDiamon);
                };
            Action option = ()=>{
                GameManager.Instance.AudioManager.PlaySoundEffect( AudioName.menu_click1 );
            };
            // Unlike a shop refresh, a free challenge purchase still asks for confirmation with
            // the two-button dialog.
            if (payDiamon == 0) {
                    GameTool.Tool.CreateWarnTwoView (LanguageMgr.Get (R.Strings.warnTitle), LanguageMgr.Get (R.Strings.btnNo), LanguageMgr.Get (R.Strings.btnOK), strInfo, option, sureAction);
            } else {
                if (GameManager.Instance.UserInfo.diamond < payDiamon) {
                    GameTool.Tool.CreateWarnView (LanguageMgr.Get (R.Strings.warnTitle), LanguageMgr.Get (R.Strings.btnOK), strInfo, option);
                } else {
                    GameTool.Tool.CreateWarnTwoView (LanguageMgr.Get (R.Strings.warnTitle), LanguageMgr.Get (R.Strings.btnNo), LanguageMgr.Get (R.Strings.btnOK), strInfo, option, sureAction);
                }
            }
        }

        protected override void onMessageSuccessCallback (SCPackage packet)
        {
            // Cases are chosen by the request command echoed in the reply header. Commands with no
            // case are ignored.
            switch (packet.head.cmd) {

                case CS_CMD.CS_REQ_CMD_ARENA_RANK_REQ:
                    model.InitPvpRankingInfo(packet.body.arenaop.rankinfo);
                    view.RefreshViewPanel("RankingPanel");
                    break;
                case CS_CMD.CS_REQ_CMD_ARENA_SCORE_BUY_REQ:
                    // The reward stored by SendArenaScoreGetCmd is added, then the score list is
                    // rebuilt before the panel redraws.
                    model.AddScoreItemData();
                    model.InitScoreItemBaseData();
                    view.RefreshViewPanel("ScorePanel");
                    break;
                case CS_CMD.CS_REQ_CMD_ARENA_SHOP_BUY_REQ:
                    // The item stored by SendArenaShopBuyCmd's action is added, then the shop data
                    // is rebuilt for the panel.
                    model.AddItem(model.LoadBuyShopItem());
                    model.InitShopItemData();
                    view.RefreshViewPanel("ShopPanel");
                    break;
                case CS_CMD.CS_REQ_CMD_ARENA_SHOP_FLUSH_REQ:
                    model.SetArenaShopItemData(packet.body.arenaop.shopinfo);
                    model.InitShopItemData();
                    view.RefreshViewPanel("ShopPanel");
                    break;
                case CS_CMD.CS_REQ_CMD_ARENA_REPORT_REQ:
                    model.SetArenaReportInfo(packet.body.arenaop.reportinfo);
                    view.RefreshViewPanel("BattleReport");
                    break;
                case CS_CMD.CS_REQ_CMD_ARENA_BUY_CHALLENGE_NUM_REQ:
                    // The buy button is disabled once the count is updated.
                    model.SetBattleCount();
                    view.ActiveButton("btnBuy",false);
                    break;
                case CS_CMD.CS_REQ_CMD_ARENA_PLAYER_LIST_REQ:
                    // Only the view is refreshed here. There is no model call in this case.
                    view.UpdataPVPUser();
                    view.UpdataHeroUI();
                    break;
                case CS_CMD.CS_REQ_CMD_ARENA_START_COMBAT_REQ:
                    // The combat data goes to the model only. No view refresh follows in this
                    // case.
                    model.InitArenaBattleData(packet.body.arenaop.startcombat);
					break;
                default: break;
            }
        }

        protected override void onMessageFailCallback (CS_CMD CS_CMD)
        {
            switch (CS_CMD) {
                case CS_CMD.CS_REQ_CMD_ARENA_START_COMBAT_REQ:
                    break;
                case CS_CMD.CS_REQ_CMD_ARENA_PLAYER_LIST_REQ:
                    break;
                case CS_CMD.CS_REQ_CMD_ARENA_BUY_CHALLENGE_NUM_REQ:
                    break;
                default: break;
            }
        }
    }
}
