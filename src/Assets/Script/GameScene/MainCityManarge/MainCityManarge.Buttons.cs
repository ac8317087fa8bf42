/*
 * Handles clicks from the main-city screen in one method, ClickButton, which picks a reaction from
 * the clicked GameObject's name and sometimes its parent's name. Each call first plays a sound,
 * hides open building Handle menus, and closes whichever bottom-bar group (MeleePlayGroup,
 * ActivityGroup or MenuBtnGroup) is open. Only when none of those groups is closed does it go on
 * to the plot pictures, the resource tooltips or the large name switch. The switch opens panels
 * and prefabs, sends network requests after LoadNetWork, or fills shared fields such as
 * buildingTypeText, upgradeConsume, isConsume and PBCityProperty before opening a confirmation
 * dialog whose callback runs later. Panels built here, such as WeChatShareUI, DoubleRebateUI and
 * CashGiftBagUI, wire their own buttons back to ClickButton, so the same method also handles
 * clicks inside them.
 */
using Common.Audio;
using GameData;
using GameTool;
using PVPSystem;
using RechargeSystem;
using System;
using System.Collections.Generic;
using UnityEngine;
using warprotocol;
public partial class MainCityManarge : GameBehaviour
{
    /// <summary>
    /// Click callback given to UIEventListener.onClick; go is the object clicked. The bottom-group
    /// step reads go.transform.parent.name on every call, so go must have a parent transform.
    /// Several cases return early, which skips the rest of the handler but not the sound and menu
    /// steps already done above.
    /// </summary>
    public void ClickButton(GameObject go)
    {

        if (go.name == "MainCity"||go.name=="Barracks"|| go.name == "CityDefence"||go.name=="Pub"||go.name=="Shop"||go.name=="ArmyGroup"||go.name=="WillPlatform")
        {
            // These building names get the building sound here. GoldOre and Granary are not in
            // this list, so they fall into the next branch and get the click sound, then play the
            // building sound again inside their own switch cases.
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_building);
        }
        else if(go.name != "CloseBtn" && go.name != "DiamondUpgradeAffirmBtn" && go.name != "CoinUpgradeBtn" && go.name != "MainCityUpgradeBtn" && go.name != "GranaryUpgradeBtn" && go.name != "BarracksUpgradeBtn" && go.name != "CityDefenceUpgradeBtn" && go.name != "GoldOreUpgradeBtn" && go.name!= "MenuBtn" && go.name != "GoldOreHarvestBtn"&&go.name != "GranaryHarvestBtn"&& go.transform.parent.name != "CenterScrollView" || (go.name == "FoodState" || go.name == "MoneyState" || go.name == "ArmsState" || go.name == "CardState"))
        {
            // Because && binds tighter than ||, the click sound plays in two cases: the name is
            // none of the listed close, upgrade, harvest and menu buttons and the parent is not
            // CenterScrollView, or the name is one of the four State labels. For example, CloseBtn
            // plays nothing here but plays Close01 in its case, and MenuBtn plays menu_turn in its
            // case.
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
        }

        // Menus stay as they are when the clicked object has a Handle child that is already
        // showing, so tapping a building whose menu is open does not hide it first. Any other
        // click switches off every active entry of the Handle array.
        if (go.transform.Find("Handle") == null || !go.transform.Find("Handle").gameObject.activeSelf)
        {
            for (int i = 0; i < Handle.Length; i++)
            {
                // Only active entries are switched off; inactive ones are not touched.
                if (Handle[i].gameObject.activeSelf)
                {
                    Handle[i].SetActive(false);
                }
            }
        }
      

        // This is the first branch of an else-if chain, so a click that closes a group does
        // nothing more. For example, tapping a building while MeleePlayGroup is open only closes
        // the group. Clicks whose parent is MeleePlayGroup itself are excluded, and the IsInvoking
        // guard keeps a second repeating close animation from being scheduled while one is already
        // running.
        if (go.transform.parent.name != "MeleePlayGroup" && !IsInvoking("MeleePlayGroupCloseAnim") && BottomGroup.Find("MeleePlayGroup").gameObject.activeSelf)
        {
            // Starts at once and repeats every 0.005 seconds; this method only starts the
            // animation and does not cancel it.
            InvokeRepeating("MeleePlayGroupCloseAnim", 0.0f, 0.005f);
        }
        else if (go.transform.parent.name != "ActivityGroup" && !IsInvoking("ActivityGroupCloseAnim") && !go.transform.parent.name.Contains("CashGiftBagUI") && BottomGroup.Find("ActivityGroup").gameObject.activeSelf)
        {
            // ActivityGroup is closed the same way, but clicks whose parent name contains
            // CashGiftBagUI pass through. The gift-bag panel's CloseBtn and OkCDkeyBtn are direct
            // children of that panel, so they reach the switch even while ActivityGroup is open.
            InvokeRepeating("ActivityGroupCloseAnim", 0.0f, 0.005f);
        }
        else if (go.transform.parent.name != "MenuBtnGroup" && BottomGroup.Find("MenuBtnGroup").gameObject.activeSelf)
        {
            // Unlike the two groups above, this branch has no IsInvoking guard;
            // HideMenuBtnGroupState is called directly for any click from outside MenuBtnGroup
            // while the group is active.
            HideMenuBtnGroupState();
        }
        else if (go.name.Contains("PlotPicture"))
        {
            // PlotPicture4 ends the plot guide by scaling PlotGuideUI. Every other PlotPicture
            // name fades the picture itself and its introduction text.
            if (go.name == "PlotPicture4")
            {
                // The enabled state of the TweenScale shows whether the end has already started.
                // Only the first click schedules OnPlotGuideEnd 0.3 seconds later; repeated clicks
                // find the tween enabled and schedule nothing.
                if (!PlotGuideUI.GetComponent<TweenScale>().enabled)
                {
                    Invoke("OnPlotGuideEnd", 0.3f);
                }
                PlotGuideUI.GetComponent<TweenScale>().enabled = true;
            }
            else
            {
                // Both the picture and its PlotIntroduceText child need a TweenAlpha component,
                // and the child must exist, or these lines throw.
                go.GetComponent<TweenAlpha>().enabled = true;
                go.transform.Find("PlotIntroduceText").GetComponent<TweenAlpha>().enabled = true;
            }
        }
        else if (go.name == "AddSafeTimes")
        {
            // Because this branch comes before the switch, an AddSafeTimes click is handled here:
            // a prompt is shown, the ShopManager prefab is loaded under this object, and then the
            // static OpenUIPrefabName is set.
            UpgradeAffirmUIText("支付暫未開啟");
            LoadPrefab(RESOURCES_LOAD_PREFABS.ShopManager , this.gameObject );
            ShopManager.OpenUIPrefabName = RESOURCES_LOAD_PREFABS.AddSafeTimes;
        }
        else
        {
            if (go.name.Contains("ActiveProblemSolving"))
            {
                // The box number is whatever follows the prefix in the name. For example,
                // "ActiveProblemSolving3" becomes "3" and then 3. The rest of the name must be a
                // plain integer, or int.Parse throws. There is no return afterwards, so execution
                // goes on to the tooltip check and the switch, and neither of them matches such a
                // name.
                int currentBoxNumber = int.Parse(go.name.Replace("ActiveProblemSolving",string.Empty));
                // SetVisible returns the scene object, and boxPos is set on it after the panel is
                // made visible.
                BoxAnswerUIScene scene =  UIManager.Instance.SetVisible<BoxAnswerUIScene>("Panel_BoxAnswer", true, false);
                scene.boxPos = currentBoxNumber;
            }

            // The State labels work as a toggle for a tooltip. The first click creates
            // ContentDescribe with the label's hidden DescribeText, and the next click destroys
            // it. Both paths return, so these names never reach the switch.
            if (go.name == "FoodState" || go.name == "MoneyState" || go.name == "ArmsState" || go.name == "CardState" || go.name == "LifelongCardState")
            {
                int contentLength = go.transform.Find("DescribeText").GetComponent<UILabel>().text.Length;

                // An empty DescribeText means there is nothing to show: no tooltip is created and
                // an open one is not closed.
                if (contentLength == 0) return;
                // After Destroy, Unity's overloaded == reports the destroyed object as null, so a
                // later click builds a fresh tooltip even though the field is not cleared.
                if (ContentDescribe == null)
                {
                    // The tooltip is parented under TopPanel/UserInfo of the object tagged
                    // MainCityManarge, not under the clicked label.
                    ContentDescribe = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.ContentDescribe], GameObject.FindGameObjectWithTag("MainCityManarge").transform.Find("TopPanel/UserInfo")).transform;
                    ContentDescribe.name = "ContentDescribe";
                    // The clicked label's own local coordinates are copied, shifted 50 units to
                    // the right.
                    ContentDescribe.localPosition = new Vector2(go.transform.localPosition.x + 50, go.transform.localPosition.y);
                    ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().text = go.transform.Find("DescribeText").GetComponent<UILabel>().text;

                    // Only text shorter than 12 characters resizes the tooltip; longer text keeps
                    // the width from the prefab.
                    if (contentLength < 12)
                    {
                        // This width is replaced two lines below. With 5 characters, the label is
                        // first set to 125 and then both the label and the sprite are set to 30 +
                        // 125 = 155.
                        ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().width = contentLength * 25;

                        UISprite contentPanelUISprite = ContentDescribe.Find("ContentDescribeText/Base").GetComponent<UISprite>();
                        int uiSpriteWIdth = 30 + contentLength * 25;
                        ContentDescribe.Find("ContentDescribeText").GetComponent<UILabel>().width = uiSpriteWIdth;
                        contentPanelUISprite.width = uiSpriteWIdth;
                    }
                }
                else
                {
                    Destroy(ContentDescribe.gameObject);
                }
                return;
            }

            // Names with no case here do nothing beyond the sound, menu and group handling above.
            switch (go.name)
            {
                case "PayBtn":
                    // The recharge panel goes under the first UIRoot. A MainCityManarge prefab is
                    // loaded with no parent and passed as the panel's return target.
                    RechargeSystem.RechargeUIControl panel_Recharge1 = Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeSystem.RechargeUIControl>();
                    GameObject mainCityCanvas = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge , null);
                    panel_Recharge1.SetReturnPanel(mainCityCanvas);
                    break;
                case "BidBtn":
                    // Network cases call LoadNetWork before sending. The switch only sends the
                    // request and does not wait for the reply.
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendGetBidInfoReq();
                    break;

                case "AnnouncementBtn"://公告
                    // The panel is kept in the NoticePanelUI field and parented under this object.
                    NoticePanelUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.NoticePanelUI], transform);
                    break;

                case "ArenaRankingBtn"://竞技榜
                    Tool.LoadPrefab("Prefabs/RankSystem/RankingSystemPanel", UIRoot.list[0].transform);
                    break;
                case "GoWeChatShareBtn":
                    // GoWeChatShareBtn is wired to ClickButton when WeChatShareBtn builds
                    // WeChatShareUI. When lastsharetime equals 1, a message box is shown and the
                    // share panel stays open.
                    if (GameManager.Instance.UserInfo.lastsharetime == 1)
                    {
                        PromptBox promptBox = Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], GameObject.FindGameObjectWithTag("MainCityManarge").transform).GetComponent<PromptBox>();
                        promptBox.Set("你已經分享過了", 3, 30, true);
                    }
                    else
                    {
                        // After WeChatShare is called, the share panel is destroyed; the field
                        // still points at the destroyed object.
                        WeChatShare("分享內容");
                        Destroy(WeChatShareUI);
                    }
                    break;
                case "WeChatShareBtn"://微信分享
                    // The panel's CloseBtn and GoWeChatShareBtn are routed back into this handler,
                    // so closing the panel and sharing both come through the CloseBtn and
                    // GoWeChatShareBtn cases.
                    WeChatShareUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.WeChatShareUI], transform);
                    UIEventListener.Get(WeChatShareUI.transform.Find("CloseBtn").gameObject).onClick=ClickButton;
                    UIEventListener.Get(WeChatShareUI.transform.Find("FramePanel/Content/GoWeChatShareBtn").gameObject).onClick = ClickButton;
                    DateTime date = Tool.GetTime(GameManager.Instance.NowTime);
                    // The reward row is chosen by the day of the year of the server time. For
                    // example, 1 February gives 32, so LocalPBSigninictionary must have an entry
                    // for each day number that can occur, from 1 to 366.
                    int index = date.DayOfYear;
                    // ShareReward holds entries separated by '|', each as id:num. For example,
                    // "1001:5|1002:10" gives two rewards: item 1001 ×5 and item 1002 ×10. Each
                    // part must hold two integers, or int.Parse throws.
                    string[] shareRewards = GameManager.Instance.LocalPBSigninictionary[index].ShareReward.Split('|');
                    for (int i = 0; i < shareRewards.Length; i++)
                    {
                        OneItem item = new OneItem();
                        item.id = int.Parse(shareRewards[i].Split(':')[0]);
                        item.num = int.Parse(shareRewards[i].Split(':')[1]);
                        // The item id must be a key of LocalPBItemDictionary so that its icon and
                        // name can be shown.
                        PBItemProperty itemProperty = GameManager.Instance.LocalPBItemDictionary[item.id] as PBItemProperty;

                        // Reward i fills child i of Rewards, so the Rewards node needs at least as
                        // many children as there are entries in ShareReward.
                        WeChatShareUI.transform.Find("FramePanel/Content/Rewards").GetChild(i).GetComponent<UISprite>().spriteName = itemProperty.Icon;
                        WeChatShareUI.transform.Find("FramePanel/Content/Rewards").GetChild(i).Find("NameText").GetComponent<UILabel>().text = itemProperty.Name;
                        WeChatShareUI.transform.Find("FramePanel/Content/Rewards").GetChild(i).Find("NumText").GetComponent<UILabel>().text = item.num.ToString();
                    }
                    break;
                case "GoPayBtn"://去支付
                    // Same as PayBtn, but the double-rebate panel this button lives in is also
                    // destroyed after the recharge panel opens.
                    RechargeSystem.RechargeUIControl panel_Recharge3 = Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeSystem.RechargeUIControl>();
                    GameObject mainCityCanvas1 = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge , null);
                    panel_Recharge3.SetReturnPanel(mainCityCanvas1);
                    Destroy(DoubleRebateUI);
                    break;
                case "DoubleRebateBtn"://双倍返利
                    // GoPayBtn inside the rebate panel is routed back here, which is how the
                    // GoPayBtn case above is reached.
                    DoubleRebateUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.DoubleRebateUI], transform);
                    UIEventListener.Get(DoubleRebateUI.transform.Find("Content/GoPayBtn").gameObject).onClick = ClickButton;
                    break;
                case "MainCityGround":
                    // Refreshes the barracks NewMessage badge. It is shown only when the player
                    // level reaches BarracksOpenLevle, BarracksUpgradeBar is inactive and
                    // BZListUIScene.CanStage() returns true; in any other case it is hidden.
                    if (GameManager.Instance.UserInfo.lv >= BarracksOpenLevle && !Barracks.transform.Find("BarracksUpgradeBar").gameObject.activeSelf && BZListUIScene.CanStage())
                    {
                        Barracks.transform.Find("NewMessage").gameObject.SetActive(true);
                    }else
                    {
                        Barracks.transform.Find("NewMessage").gameObject.SetActive(false);
                    }
                    break;
                case "ActivityBtn":
                    // Opens the group only when it is closed. The ActivityBtn collider is disabled
                    // before the open animation starts, so further taps on it are ignored; this
                    // case does not enable it again.
                    if (!BottomGroup.Find("ActivityGroup").gameObject.activeSelf)
                    {
                        BottomGroup.Find("ActivityGroup").gameObject.SetActive(true);
                        BottomGroup.Find("leftBtn/ActivityBtn").GetComponent<BoxCollider>().enabled = false;
                        InvokeRepeating("ActivityGroupOpenAnim", 0.0f, 0.005f);
                    }
                    break;
                case "MeleePlayBtn":
                    // Same open pattern as ActivityBtn, applied to MeleePlayGroup and its button.
                    if (!BottomGroup.Find("MeleePlayGroup").gameObject.activeSelf)
                    {
                        BottomGroup.Find("MeleePlayGroup").gameObject.SetActive(true);
                        BottomGroup.Find("leftBtn/MeleePlayBtn").GetComponent<BoxCollider>().enabled = false;
                        InvokeRepeating("MeleePlayGroupOpenAnim", 0.0f, 0.005f);
                    }
                    break;
                case "MenuBtn":
                    // MenuBtn is excluded from the click sound at the top, so it plays its own
                    // sound here. This case is reached only when MenuBtnGroup is inactive or
                    // MenuBtn sits inside it, since otherwise the close branch above handles the
                    // click.
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_turn);
                    HideMenuBtnGroupState();
                    break;
                case "UserHead":
                    // The options panel's CloseBtn is routed to the CloseBtn case, which destroys
                    // the panel.
                    OptionsUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.OptionsUI], transform);
                    UIEventListener.Get(OptionsUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
                    break;
                case "RandomBtn":
                    // RandomNameUI must already exist; the generated name is written into the
                    // input's value.
                    RandomNameUI.transform.Find("NewNameInput").GetComponent<UIInput>().value = CreateRandomName();
                    break;
                case "OkAmendBtn":
                    // The new name is checked in order: empty text, then any newline, then any
                    // blocked word. Each failure shows an error prompt and returns before
                    // LoadNetWork, so nothing is sent.
                    if (RandomNameUI.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text.Length == 0)
                    {
                        GameObject ErrorUI = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                        ErrorUI.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "请输入暱稱");
                        return;
                    }
                    if (RandomNameUI.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text.IndexOf ("\n")>-1)
                    {

                        GameObject ErrorUI = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                        ErrorUI.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "暱稱格式错误");
                        return;
                    }
                    // The check is a plain substring match. A blocked entry "ab" rejects "xabx"
                    // too, and every entry of shieldList is tried until one matches.
                    foreach (PBshieldProperty temp in GameManager.Instance.localPBshield.shieldList)
                    {
                        if (RandomNameUI.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text.IndexOf(temp.name) > -1)
                        {
                            GameObject ErrorUI = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                            ErrorUI.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "暱稱包含敏感字詞或符號");
                            return;
                        }

                    }

                    LoadNetWork();
                    // The name is read again from the label at send time rather than kept from the
                    // checks above.
                    GameManager.Instance.NetworkManager.SendUpdateUserNameReq(RandomNameUI.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text);
                    break;
                case "StrongholdBtn":
                    // Stronghold requests are sent only from player level StrongholdOpenLevle
                    // upward; below that level, a prompt built from the level is shown.
                    if (GameManager.Instance.UserInfo.lv >= StrongholdOpenLevle)
                    {
                        LoadNetWork();
                        GameManager.Instance.NetworkManager.SendStrongholdRewardReq();
                    }
                    else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", StrongholdOpenLevle));
                    }
                    break;
                case "StrongholdItem":
                    // The null check comes first so that a player with no armyInfo goes to the
                    // formation request instead of reading armyInfo.id. When the player's army id
                    // matches HoldStrongholdArmyid, the battle scene is loaded directly.
                    if (GameManager.Instance.UserInfo.armyInfo!=null&&StrongholdManager.HoldStrongholdArmyid == GameManager.Instance.UserInfo.armyInfo.id)
                    {
                        // The target scene is stored in the static SceneManager.GlobalScene before
                        // switching to the Loading scene; the Plunder and Throne cases follow the
                        // same order.
                        SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.StrongholdBattleScene;
                        Application.LoadLevel("Loading");
                    }
                    else
                    {
                        LoadNetWork();
                        // The formation request is sent with a freshly created, unfilled
                        // CSPointAddReq.
                        GameManager.Instance.NetworkManager.SendStrongholdStartFormationReq(new warprotocol.CSPointAddReq());
                    }
                    break;
                case "MainCity":
                    // Nothing happens while MainCityUpgradeBar is showing. The same guard opens
                    // the GoldOre, Granary, Barracks and CityDefence cases.
                    if (!go.transform.Find("MainCityUpgradeBar").gameObject.activeSelf)
                    {
                        // Looks up the localPBCity row whose ID equals the main city's Id (key 1
                        // of BuildingDictionary). If no row matches, Find returns null and reading
                        // Consume throws.
                        string consumeTime = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[1].Id).Consume;
                        // An empty Consume string hides the upgrade button and moves the view
                        // button to (20, 0). This is done once, while the upgrade button is still
                        // active, and hideShow then runs with the adjusted menu.
                        if (consumeTime.Length <= 0 && go.transform.Find("Handle/MainCityUpgradeBtn").gameObject.activeSelf)
                        {
                            go.transform.Find("Handle/MainCityUpgradeBtn").gameObject.SetActive(false);
                            go.transform.Find("Handle/MainViewBtn").localPosition = new Vector3(20,0);
                        }
                        hideShow(go);
                    }
                    break;

                case "MainViewBtn":
                    // The parent of this button is the building's Handle menu, so the menu is
                    // hidden before the info panel opens. buildingTypeText is set to 1 for the
                    // level lookup below.
                    go.transform.parent.gameObject.SetActive(false);
                    buildingTypeText = 1;
                    MainCityInfoUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MainCityInfoUI], transform);
                    UIEventListener.Get(MainCityInfoUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
                    MainCityInfoUI.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[buildingTypeText].Lv.ToString();
                    break;

                case "MainCityUpgradeBtn":
                    // Upgrade buttons are excluded from the click sound at the top, so they play
                    // menu_click2 here.
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click2);
                    go.transform.parent.gameObject.SetActive(false);
                    OpenMainCityUpgradeUI();

                    break;
                case "ImmediatelyMainCityUpgradeBtn":
                    // Both building-type fields are set to 1, the main city's BuildingDictionary
                    // key, before any check. They keep that value even when the diamond check
                    // below returns.
                    ImmediatelyUpgrade_buildingTypeText = buildingTypeText = 1;
                    // The time still left on the upgrade is the needed time minus the time since
                    // Uptime. For example, if 3600 seconds are needed and 1000 have passed, 2600
                    // seconds is converted to a gem price.
                    upgradeConsume = CityUpgradeNeedGems(MainCityUpgradeNeedTime - (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[buildingTypeText].Uptime));
                    // With too few diamonds, a warning dialog using actionL and actionR is shown
                    // and the confirmation is skipped.
                    if (GameManager.Instance.UserInfo.diamond < upgradeConsume)
                    {
                        Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnNo), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtDiamonNoEnoughForBuy), actionL, actionR);
                        return;
                    }
                    // Opens a confirmation with no cancel callback; when the dialog opens, the
                    // fields set above still hold this building's type and price.
                    Tool.CreateWarnTwoView("提示", "取消", "確定", string.Format("主公您將花費{0}鑽石進行升級", upgradeConsume), null, actionR_ImmediatelyUpgradeAffirm);
                    break;

                case "CancelMainCityUpgradeBtn":
                    // Prepares the fields for the cancel callback: buildingTypeText 1, isConsume
                    // true when ConsumeType is "1", the matching PBCityProperty row, and the
                    // amount from Consume.
                    buildingTypeText = 1;
                    isConsume = GameManager.Instance.BuildingDictionary[buildingTypeText].ConsumeType == "1";
                    PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[buildingTypeText].Id);
                    // The amount is the text after the first ':'. For example, "2:500" gives
                    // IndexOf 1, Substring(2) is "500", and the result is 500. With no ':' IndexOf
                    // is -1, so the whole string is parsed.
                    upgradeConsume = int.Parse(PBCityProperty.Consume.Substring(PBCityProperty.Consume.IndexOf(':') + 1));
                    Tool.CreateWarnTwoView("提示", "取消", "確定", "確定取消本次升級嗎?", null, actionR_CancelCityUpgrade);
                    break;

                case "GoldOre":
                    if (!go.transform.Find("GoldOreUpgradeBar").gameObject.activeSelf)
                    {
                        // When CollectGoldIcon is showing, the click collects gold instead of
                        // opening the menu: a sound plays, an effect prefab is added under
                        // BuildingTypeText, and CollectResource(4) runs with buildingTypeText set
                        // to 4.
                        if (GoldOre.transform.Find("CollectGoldIcon").gameObject.activeSelf)
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect("Acquisition-gold");
                            LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.CJ_sg_jin], GoldOre.transform.Find("BuildingTypeText"));
                            buildingTypeText = 4;
                            CollectResource(4);
                        }
                        else
                        {
                            // Same empty-Consume rule as the main city, for BuildingDictionary key
                            // 4; GoldOreHarvestBtn takes the freed position.
                            string consumeTime = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[4].Id).Consume;
                            if (consumeTime.Length <= 0 && go.transform.Find("Handle/GoldOreUpgradeBtn").gameObject.activeSelf)
                            {
                                go.transform.Find("Handle/GoldOreUpgradeBtn").gameObject.SetActive(false);
                                go.transform.Find("Handle/GoldOreHarvestBtn").localPosition = new Vector3(20, 0);
                            }
                            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_building);
                            hideShow(go);
                        }
                    }
                    break;

                case "GoldOreUpgradeBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click2);
                    go.transform.parent.gameObject.SetActive(false);
                    OpenGoldOreUpgradeUI();
                    break;
                case "ImmediatelyGoldOreUpgradeBtn":
                    // Same immediate-upgrade flow as the main city, with key 4 and
                    // GoldOreUpgradeNeedTime.
                    ImmediatelyUpgrade_buildingTypeText = buildingTypeText = 4;
                    upgradeConsume = CityUpgradeNeedGems(GoldOreUpgradeNeedTime - (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[buildingTypeText].Uptime));
                    if (GameManager.Instance.UserInfo.diamond < upgradeConsume)
                    {
                        Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnNo), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtDiamonNoEnoughForBuy), actionL, actionR);
                        return;
                    }
                    Tool.CreateWarnTwoView("提示", "取消", "確定", string.Format("主公您將花費{0}鑽石進行升級", upgradeConsume), null, actionR_ImmediatelyUpgradeAffirm);
                    break;
                case "CancelGoldOreUpgradeBtn":
                    // Same cancel preparation as the main city, with key 4.
                    buildingTypeText = 4;
                    isConsume = GameManager.Instance.BuildingDictionary[buildingTypeText].ConsumeType == "1";
                    PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[buildingTypeText].Id);
                    upgradeConsume = int.Parse(PBCityProperty.Consume.Substring(PBCityProperty.Consume.IndexOf(':') + 1));
                    Tool.CreateWarnTwoView("提示", "取消", "確定", "確定取消本次升級嗎?", null, actionR_CancelCityUpgrade);
                    break;
                case "GoldOreHarvestBtn":
                    // Harvesting collects first and then adds the gold effect; unlike the GoldOre
                    // case, it does not check CollectGoldIcon.
                    buildingTypeText = 4;
                    CollectResource(buildingTypeText);
                    LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.CJ_sg_jin], GoldOre.transform.Find("BuildingTypeText"));
                    break;

                case "Granary":
                    if (!go.transform.Find("GranaryUpgradeBar").gameObject.activeSelf)
                    {
                        // Mirrors GoldOre with key 5: if CollectFootIcon is showing, food is
                        // collected; otherwise the menu opens.
                        if (Granary.transform.Find("CollectFootIcon").gameObject.activeSelf)
                        {
                            GameManager.Instance.AudioManager.PlaySoundEffect("Acquisition-food");
                            LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.CJ_sg_mai], Granary.transform.Find("BuildingTypeText"));
                            buildingTypeText = 5;
                            CollectResource(buildingTypeText);
                        }
                        else
                        {
                            // Empty-Consume rule for key 5; GranaryHarvestBtn takes the freed
                            // position.
                            string consumeTime = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[5].Id).Consume;
                            if (consumeTime.Length <= 0 && go.transform.Find("Handle/GranaryUpgradeBtn").gameObject.activeSelf)
                            {
                                go.transform.Find("Handle/GranaryUpgradeBtn").gameObject.SetActive(false);
                                go.transform.Find("Handle/GranaryHarvestBtn").localPosition = new Vector3(20, 0);
                            }
                            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_building);
                            hideShow(go);
                        }
                    }
                    break;

                
                case "GranaryUpgradeBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click2);
                    go.transform.parent.gameObject.SetActive(false);

                    OpenGranaryUpgradeUI();
                    break;
                case "ImmediatelyGranaryUpgradeBtn":
                    // Immediate upgrade for key 5 using GranaryUpgradeNeedTime.
                    ImmediatelyUpgrade_buildingTypeText = buildingTypeText = 5;
                    upgradeConsume = CityUpgradeNeedGems(GranaryUpgradeNeedTime - (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[buildingTypeText].Uptime));
                    if (GameManager.Instance.UserInfo.diamond < upgradeConsume)
                    {
                        Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnNo), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtDiamonNoEnoughForBuy), actionL, actionR);
                        return;
                    }
                    Tool.CreateWarnTwoView("提示", "取消", "確定", string.Format("主公您將花費{0}鑽石進行升級", upgradeConsume), null, actionR_ImmediatelyUpgradeAffirm);
                    break;
                case "CancelGranaryUpgradeBtn":
                    // Cancel preparation for key 5.
                    buildingTypeText = 5;
                    isConsume = GameManager.Instance.BuildingDictionary[buildingTypeText].ConsumeType == "1";
                    PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[buildingTypeText].Id);
                    upgradeConsume = int.Parse(PBCityProperty.Consume.Substring(PBCityProperty.Consume.IndexOf(':') + 1));
                    Tool.CreateWarnTwoView("提示", "取消", "確定", "確定取消本次升級嗎?", null, actionR_CancelCityUpgrade);
                    break;
                case "GranaryHarvestBtn":
                    // Collects food for key 5 and adds the food effect under the granary's
                    // BuildingTypeText.
                    buildingTypeText = 5;
                    CollectResource(buildingTypeText);
                    LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.CJ_sg_mai], Granary.transform.Find("BuildingTypeText"));
                    break;

                case "Barracks":
                    // Below BarracksOpenLevle, a prompt built from that level is shown and no menu
                    // opens.
                    if (GameManager.Instance.UserInfo.lv >= BarracksOpenLevle)
                    {
                        if (!go.transform.Find("BarracksUpgradeBar").gameObject.activeSelf)
                        {
                            // Empty-Consume rule for key 3; BarracksViewBtn takes the freed
                            // position.
                            string consumeTime = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[3].Id).Consume;
                            if (consumeTime.Length <= 0 && go.transform.Find("Handle/BarracksUpgradeBtn").gameObject.activeSelf)
                            {
                                go.transform.Find("Handle/BarracksUpgradeBtn").gameObject.SetActive(false);
                                go.transform.Find("Handle/BarracksViewBtn").localPosition = new Vector3(20, 0);
                            }
                            hideShow(go);
                            // Opening the barracks menu clears the NewMessage badge that the
                            // MainCityGround case may have turned on.
                            Barracks.transform.Find("NewMessage").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", BarracksOpenLevle));
                    }
                    break;
                case "BarracksUpgradeBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click2);
                    go.transform.parent.gameObject.SetActive(false);

                    OpenBarracksUpgradeUI();
                    break;
                case "ImmediatelyBarracksUpgradeBtn":
                    // Immediate upgrade for key 3 using BarracksUpgradeNeedTime.
                    ImmediatelyUpgrade_buildingTypeText = buildingTypeText = 3;
                    upgradeConsume = CityUpgradeNeedGems(BarracksUpgradeNeedTime - (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[buildingTypeText].Uptime));
                    if (GameManager.Instance.UserInfo.diamond < upgradeConsume)
                    {
                        Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnNo), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtDiamonNoEnoughForBuy), actionL, actionR);
                        return;
                    }
                    Tool.CreateWarnTwoView("提示", "取消", "確定", string.Format("主公您將花費{0}鑽石進行升級", upgradeConsume), null, actionR_ImmediatelyUpgradeAffirm);
                    break;
                case "CancelBarracksUpgradeBtn":
                    // Cancel preparation for key 3.
                    buildingTypeText = 3;
                    isConsume = GameManager.Instance.BuildingDictionary[buildingTypeText].ConsumeType == "1";
                    PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[buildingTypeText].Id);
                    upgradeConsume = int.Parse(PBCityProperty.Consume.Substring(PBCityProperty.Consume.IndexOf(':') + 1));
                    Tool.CreateWarnTwoView("提示", "取消", "確定", "確定取消本次升級嗎?", null, actionR_CancelCityUpgrade);
                    break;
                case "BarracksViewBtn":
                    // Hides the whole main-city object, not only the menu, before showing the
                    // barracks list panel.
                    gameObject.SetActive(false);
                    UIManager.Instance.SetVisible("Panel_BZList", true,false);
                    break;
                case "CityDefence":
                    // Below CityDefenceOpenLevle, a prompt built from that level is shown instead
                    // of the menu.
                    if (GameManager.Instance.UserInfo.lv >= CityDefenceOpenLevle)
                    {
                        if (!go.transform.Find("CityDefenceUpgradeBar").gameObject.activeSelf)
                        {
                            // Empty-Consume rule for key 2. City defence has two other buttons,
                            // which are moved to (11, 35) and (11, -35) when the upgrade button is
                            // hidden.
                            string consumeTime = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[2].Id).Consume;
                            if (consumeTime.Length <= 0 && go.transform.Find("Handle/CityDefenceUpgradeBtn").gameObject.activeSelf)
                            {
                                go.transform.Find("Handle/CityDefenceUpgradeBtn").gameObject.SetActive(false);
                                go.transform.Find("Handle/CityDefenceViewBtn").localPosition = new Vector3(11, 35);
                                go.transform.Find("Handle/CityDefenceGarrisonBtn").localPosition = new Vector3(11, -35);
                            }
                            hideShow(go);
                        }
                    }else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", CityDefenceOpenLevle));
                    }
                    break;
                case "CityDefenceViewBtn":
                    go.transform.parent.gameObject.SetActive(false);
                    buildingTypeText = 2;
                    // Unlock of the city-defence row is compared with each item's ID below to
                    // decide whether the item is still locked.
                    int unlockLevle = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[2].Id).Unlock;
                    CityDefenceInfoUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.CityDefenceInfoUI], transform);
                    UIEventListener.Get(CityDefenceInfoUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
                    List<PBArmsProperty> soldierDataList = DataManager.Instanta.LocalArmsList.PBArmsList;
                    // DestroyGameObject runs before new items are added to goList, and the item
                    // row is rebuilt each time the panel opens.
                    DestroyGameObject();
                    // Items are laid out left to right, starting at x = -325 and moving 160 each
                    // time, so the third item sits at -5.
                    float tempPositionX = -325;
                        for (int i = 0; i < soldierDataList.Count; i++)
                        {
                            // Only arms whose Type equals 13 get an item.
                            if (soldierDataList[i].Type == 13)
                            {
                                GameObject prefabContinuousAttackList = Resources.Load(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TowerItme]) as GameObject;
                                GameObject tempPrefab = NGUITools.AddChild(CityDefenceInfoUI.transform.Find("ScrollView").gameObject, prefabContinuousAttackList);
                                tempPrefab.transform.Find("Name").GetComponent<UILabel>().text = soldierDataList[i].Name;
                                tempPrefab.transform.Find("TowerIcon").GetComponent<UISprite>().spriteName = soldierDataList[i].Iconid.ToString();
                                // Items whose ID is at most Unlock hide their level label. For the
                                // others, the label shows the digits after the first four of the
                                // ID: an ID of 10020003 gives "0003", parsed as 3.
                                if(soldierDataList[i].ID <= unlockLevle)
                                {
                                    tempPrefab.transform.Find("NeedLevle").gameObject.SetActive(false);
                                }
                                else
                                {
                                    // The predicate matches the arm's own ID, so cityId equals
                                    // that ID. A matching localPBCity row must exist, or reading
                                    // ID from the null result throws.
                                    int cityId = GameManager.Instance.localPBCity.CityList.Find(x=>x.ID == soldierDataList[i].ID).ID;
                                    tempPrefab.transform.Find("NeedLevle").GetComponent<UILabel>().text = string.Format("城防{0}級",int.Parse(cityId.ToString().Substring(4)));
                                    tempPrefab.transform.Find("NeedLevle").gameObject.SetActive(true);
                                }
                                tempPrefab.transform.localPosition = new Vector3(tempPositionX, 0, 0);
                                tempPositionX += 160;
                                goList.Add(tempPrefab);
                            }
                        }
                    CityDefenceInfoUI.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[buildingTypeText].Lv.ToString();
                    break;
                case "CityDefenceUpgradeBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click2);
                    go.transform.parent.gameObject.SetActive(false);
                    OpenCityDefenceUpgradeUI();
                    break;
                case "ImmediatelyCityDefenceUpgradeBtn":
                    // Immediate upgrade for key 2 using CityDefenceUpgradeNeedTime.
                    ImmediatelyUpgrade_buildingTypeText = buildingTypeText = 2;
                    upgradeConsume = CityUpgradeNeedGems(CityDefenceUpgradeNeedTime - (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[buildingTypeText].Uptime));
                    if (GameManager.Instance.UserInfo.diamond < upgradeConsume)
                    {
                        Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnNo), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtDiamonNoEnoughForBuy), actionL, actionR);
                        return;
                    }
                    Tool.CreateWarnTwoView("提示", "取消", "確定", string.Format("主公您將花費{0}鑽石進行升級", upgradeConsume), null, actionR_ImmediatelyUpgradeAffirm);
                    break;
                case "CancelCityDefenceUpgradeBtn":
                    // Cancel preparation for key 2. The row lookup uses key 2 directly rather than
                    // buildingTypeText, which holds the same value here.
                    buildingTypeText = 2;
                    isConsume = GameManager.Instance.BuildingDictionary[buildingTypeText].ConsumeType == "1";
                    PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == GameManager.Instance.BuildingDictionary[2].Id);
                    upgradeConsume = int.Parse(PBCityProperty.Consume.Substring(PBCityProperty.Consume.IndexOf(':') + 1));
                    Tool.CreateWarnTwoView("提示", "取消", "確定", "確定取消本次升級嗎?", null, actionR_CancelCityUpgrade);
                    break;
                case "GemUpgradeBtn"://钻石升级
                    // The price is read from the button's PriceText label, which must hold a plain
                    // integer.
                    upgradeConsume = int.Parse(go.transform.Find("PriceText").GetComponent<UILabel>().text);
                    if (GameManager.Instance.UserInfo.diamond < upgradeConsume)
                    {
                        Tool.CreateWarnTwoView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnNo), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtDiamonNoEnoughForBuy), actionL, actionR);
                        return;
                    }
                    // The building type comes from the BuildingTypeText label next to the button.
                    // It is read only after the diamond check passes, and it is stored both in
                    // DiamondUpgrade_buildingTypeText and in buildingTypeText for the confirm
                    // callback.
                    DiamondUpgrade_buildingTypeText = buildingTypeText = int.Parse(go.transform.parent.Find("BuildingTypeText").GetComponent<UILabel>().text);
                    Tool.CreateWarnTwoView("提示", "取消", "確定", string.Format("確定花費{0}鑽石立即升級嗎?", upgradeConsume), null, actionR_DiamondUpgradeAffirm);
                    break;
                case "CoinUpgradeBtn":
                    // CoinUpgradeBtn is excluded from the click sound at the top and plays its own
                    // upgrade sound.
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_jzsj);

                    upgradeConsume = int.Parse(go.transform.Find("PriceText").GetComponent<UILabel>().text);
                    // The sprite on the button chooses the currency. The sprite name checked here
                    // selects gold; any other sprite selects food.
                    if (go.transform.Find("Sprint").GetComponent<UISprite>().spriteName == "201057")
                    {
                        if (GameManager.Instance.UserInfo.gold >= upgradeConsume)
                        {
                            // Gold is taken only after the balance check. The clamp keeps gold
                            // from going below zero, and isConsume true records that gold was
                            // spent.
                            GameManager.Instance.UserInfo.gold -= upgradeConsume;
                            if (GameManager.Instance.UserInfo.gold < 0)
                            {
                                GameManager.Instance.UserInfo.gold = 0;
                            }
                            isConsume = true;
                        }
                        else
                        {
                            // Not enough gold opens the currency conversion for Sycee with actionL
                            // and returns, so nothing is deducted and no upgrade starts.
                            ExtraHelper.ToDiamondConvert((int)ShoppingType.Sycee, actionL);
                            return;
                        }
                    }
                    else
                    {
                        if (GameManager.Instance.UserInfo.food >= upgradeConsume)
                        {
                            // Food is reduced without a clamp, and isConsume false marks the food
                            // path for the statistics call below.
                            GameManager.Instance.UserInfo.food -= upgradeConsume;
                            isConsume = false;
                        }
                        else
                        {
                            // Not enough food opens the conversion for Sitos and returns before
                            // any change.
                            ExtraHelper.ToDiamondConvert((int)ShoppingType.Sitos, actionL);                            
                            return;
                        }
                    }

                    // The building type is read from the sibling label after payment. Only keys 1
                    // to 5 reset Uptime; any other value leaves every Uptime unchanged while still
                    // going on to the upgrade call.
                    buildingTypeText = int.Parse(go.transform.parent.Find("BuildingTypeText").GetComponent<UILabel>().text);
                    switch (buildingTypeText)
                    {
                        case 1:
                            GameManager.Instance.BuildingDictionary[1].Uptime = 0;
                            break;
                        case 2:
                            GameManager.Instance.BuildingDictionary[2].Uptime = 0;
                            break;
                        case 3:
                            GameManager.Instance.BuildingDictionary[3].Uptime = 0;
                            break;
                        case 4:
                            GameManager.Instance.BuildingDictionary[4].Uptime = 0;
                            break;
                        case 5:
                            GameManager.Instance.BuildingDictionary[5].Uptime = 0;
                            break;
                    }
                    // isCoinUpgrade is set and isCancelUpgradeFlags cleared before
                    // BuildingUpgrade(0, 1); the cancel case sets the opposite flag and calls
                    // BuildingUpgrade(1, 0).
                    isCoinUpgrade = true;
                    isCancelUpgradeFlags = false;
                    BuildingUpgrade(0, 1);
                    // The upgrade panel that holds the button is hidden after the upgrade call.
                    go.transform.parent.gameObject.SetActive(false);
                    //添加升级建筑统计协议
                    ProfilerToolHelp.Instance.UpByFoodOrGold(buildingTypeText, upgradeConsume, isConsume);
                    break;

                case "Pub":
                    // The main city is hidden, and the tavern is told to return to the
                    // MainCityManarge prefab.
                    gameObject.SetActive(false);
                    UIManager.Instance.SetVisible<TavernUIScene>("Panel_TavernUIScene",true,false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    break;
                case "CancelCityUpgradeBtn":
                    // The flag is raised before BuildingUpgrade(1, 0). Unlike the
                    // Cancel*UpgradeBtn cases, nothing here sets buildingTypeText, so the value
                    // from the last case that set it is used.
                    isCancelUpgradeFlags = true;
                    BuildingUpgrade(1, 0);
                    break;
                case "CityDefenceGarrisonBtn"://驻守
                    // Hides the main city and opens the defence garrison panel with
                    // MainCityManarge as its return prefab.
                    gameObject.SetActive(false);
                    UIManager.Instance.SetVisible<CityDefendMainUIScene>("Panel_CityDefendMain", true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    break;
                case "WillPlatform":
                    if (GameManager.Instance.UserInfo.lv >= WillPlatformOpenLevle)
                    {
                        // The static ThetitleType is set to -1 before the hero prefab is loaded
                        // under this object.
                        HeroManage.ThetitleType = -1;
                        LoadPrefab(RESOURCES_LOAD_PREFABS.HeroManager, gameObject);
                    }
                    else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", WillPlatformOpenLevle));
                    }
                    break;
                case "TurnBack":
                    if(GameManager.Instance.UserInfo.lv >= TurnBackOpenLevle)
                    {
                        LoadPrefab(RESOURCES_LOAD_PREFABS.TurnBackManager, gameObject);
                    }
                    else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", TurnBackOpenLevle));
                    }
                    break;
                case "ArmyGroup":
                    if (GameManager.Instance.UserInfo.lv >= ArmyGroupOpenLevle)
                    {
                        // Players with an army request their army info; players without one
                        // request the army list. Both show the loading indicator through UIManager
                        // rather than LoadNetWork.
                        if (GameManager.Instance.UserInfo.isHaveArmy)
                        {
                            UIManager.Instance.LoadNetwork(true);
                            GameManager.Instance.NetworkManager.SendReqArmyInfo();
                        }
                        else
                        {
                            UIManager.Instance.LoadNetwork(true);
                            GameManager.Instance.NetworkManager.SendReqArmyList();
                        }
                    }
                    else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", ArmyGroupOpenLevle));
                    }
                    break;
                case "Shop":
                    if (GameManager.Instance.UserInfo.lv >= ShopOpenLevle)
                    {
                        gameObject.SetActive(false);
                        // storeType is set to 0 before the store panel is shown.
                        StoreUIScene.storeType = 0;
                        UIManager.Instance.SetVisible("Panel_GoldStore",true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    }
                    else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", ShopOpenLevle));
                    }
                    break;

                case "ArenaBtn":
                    if (GameManager.Instance.UserInfo.lv >= ArenaOpenLevle)
                    {
                        // Below ArenaOpenLevle, the level prompt is shown instead of the arena
                        // panel.
                        UIPVPHelp.Instance.LoadArenaScreenPanel();
                    }
                    else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", ArenaOpenLevle));
                    }
                    break;
                case "FriendBtn"://好友
                    UIManager.Instance.SetVisible("Panel_Friend", true, false);
                    break;
                case "TherionSkillBtn"://神兽技能
                    // The skill prefab is gated by BeastSkillBtnOpenLevle; below it, the level
                    // prompt is shown.
                    if (GameManager.Instance.UserInfo.lv >= BeastSkillBtnOpenLevle)
                    {
                        LoadPrefab(RESOURCES_LOAD_PREFABS.TherionSkillManager, gameObject);
                    }else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", BeastSkillBtnOpenLevle));
                    }
                    break;
                case "CopyTeamBtn":
                    if (GameManager.Instance.UserInfo.lv >= CopyTeamOpenLevle)
                    {
                        LoadPrefab(RESOURCES_LOAD_PREFABS.CopyTeamManager, gameObject);
                    }
                    else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", CopyTeamOpenLevle));
                    }
                    break;
                case "BackpackBtn":
                    if (GameManager.Instance.UserInfo.lv >= BackpackOpenLevle)
                    {
                        LoadPrefab(RESOURCES_LOAD_PREFABS.BackpackManager, gameObject);
                    }
                    else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", BackpackOpenLevle));
                    }
                    break;
                case "SanguoBtn":
                    // When the story copy is open, the main city is hidden, background music
                    // stops, and PassUIScene is set to play with passType 2 before UICopy loads
                    // with no parent.
                    if (SectionUIScene.isOpenStoryCopy)
                    {
                        gameObject.SetActive(false);
                        GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
                        PassUIScene.isPlay = true;
                        PassUIScene.passType = 2;
                        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy, null);
                    }
                    else
                    {
                        // When it is locked, the prompt names the copy whose id equals copyOpen of
                        // the first cateran entry. The list must not be empty and AnyListCopyData
                        // must contain that id, or data.name throws.
                        int caternCopyOpen = DataManager.Instanta.listCopyDataCateran[0].copyOpen;
                        var data = DataManager.Instanta.AnyListCopyData.Find(p => p.id==caternCopyOpen);
                        GameObject errorUI = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                        errorUI.GetComponent<ErrorPromptControl>().initErrorControl(null, ErrorType.warning, string.Format("通關{0}開啟", data.name));
                    }
                    break;
                case "ParadiseBtn":
                    // Same flow as SanguoBtn for the outer world, with passType 3 and the first
                    // entry of listCopyDataWorldOuter.
                    if (SectionUIScene.isOpenWorldOut)
                    {
                        gameObject.SetActive(false);
                        GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
                        PassUIScene.isPlay = true;
                        PassUIScene.passType = 3;
                        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy, null);
                    }
                    else
                    {
                        int worldCopyOpen = DataManager.Instanta.listCopyDataWorldOuter[0].copyOpen;
                        var data = DataManager.Instanta.AnyListCopyData.Find(p => p.id == worldCopyOpen);
                        GameObject errorUI = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                        errorUI.GetComponent<ErrorPromptControl>().initErrorControl(null, ErrorType.warning, string.Format("通關{0}開啟", data.name));
                    }
                    break;
                case "LawUpgradeBtn":
                    gameObject.SetActive(false);
                    // Hides the main city and opens the formation panel with MainCityManarge as
                    // its return prefab.
                    UIManager.Instance.SetVisible("Panel_Formation", true ,false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    break;
                case "TravelBtn":
                    gameObject.SetActive(false);
                    UIManager.Instance.SetVisible("Panel_TravelOuter", true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    break;

                case "WorldBossBtn"://神蹟（世界boss）
                    // Outside the opening time, the prompt shows the hours of entry 1 of
                    // LocalPBBossSystem.
                    if (ChallengeUIScene.IsWorldOpeningTime())
                    {
                        gameObject.SetActive(false);
                        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.WorldBossManager , null);
                    }
                    else
                    {
                        GameObject errorUI = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                        DateTime open = Tool.GetTime(GameManager.Instance.LocalPBBossSystem[1].open);
                        DateTime close = Tool.GetTime(GameManager.Instance.LocalPBBossSystem[1].close);
                        string O_minute = string.Empty;
                        // A zero minute becomes "00" and other minutes are used as they are; hours
                        // are not padded. An opening at 20:00 and a close at 21:30 give
                        // "20:00-21:30".
                        if(open.Minute == 0){
                            O_minute = "00";
                        }else{
                            O_minute = open.Minute.ToString();
                        }
                        string C_minute = string.Empty;
                        if(close.Minute == 0){
                            C_minute = "00";
                        }else{
                            C_minute = close.Minute.ToString();
                        }

                        errorUI.GetComponent<ErrorPromptControl>().initErrorControl(null, ErrorType.warning, string.Format("不在開放時間內({0}-{1})", open.Hour+":"+O_minute, close.Hour+":"+C_minute));
                    }
                    break;

                case "DominationBtn":
                    // Unlike the Sanguo and Paradise cases, the main city stays active; music
                    // stops and UICopy loads with passType 1 under this object at Camera/UICopy.
                    GameManager.Instance.AudioManager.StopPlayBackgroundMusic();

                    PassUIScene.isPlay = true;
                    PassUIScene.passType = 1;
                    UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy, gameObject , "Camera/UICopy" );
                    break;

                case "InterestingAnswerBtn":
                    UIManager.Instance.SetVisible("Panel_Answer", true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    break;

                case "RedEnvelopesBtn":
                    UIManager.Instance.SetVisible("Panel_RedPacket", true, false);
                    break;
                case "WeekCalendarBtn":
                    gameObject.SetActive(false);
                    UIManager.Instance.SetVisible("Panel_WeekTable", true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    break;
                case "EmperorRewardBtn":
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendReceiveEmperorRewardReq();
                    break;

                case "PlunderBtn"://掠夺
                    // The Plunder scene is set as the target before the Loading scene is entered,
                    // and only from PlunderOpenLevle up.
                    if (GameManager.Instance.UserInfo.lv >= PlunderOpenLevle)
                    {
                        SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.Plunder;
                        Application.LoadLevel("Loading");
                    }
                    else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", PlunderOpenLevle));
                    }
                    break;
                case "PubRecruitBtn"://酒馆招募
                    break;
                case "OnlineGiftBtn"://在线礼包
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendOnlineGiftReq();
                    break;
                case "SignInBtn"://累计签到
                    LoadPrefab(RESOURCES_LOAD_PREFABS.SignInManager, gameObject);
                    break;
                case "FirstChargeBtn":
                    UIManager.Instance.SetVisible<FirstRechargeUIScene>("Panel_FirstRecharge", true, false);
                    break;
                case "QuotaGiftBagBtn":
                    UIManager.Instance.SetVisible("Panel_OneOffGiftBag", true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    break;
                case "PayActivityBtn":
                    gameObject.SetActive(false);
                    UIManager.Instance.SetVisible("Panel_PayActivity", true, false).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    break;
                case "FreeActivityBtn":
                    LoadPrefab(RESOURCES_LOAD_PREFABS.FreeActivityManager, gameObject);
                    break;
                case "DiamondRaceBtn":
                    XTool.XDebug.Log("xxxx钻石争夺战...");
                    break;
                case "VipBtn":
                    LoadPrefab(RESOURCES_LOAD_PREFABS.VIPManager, gameObject);
                    break;
                case "AddCoins"://购买银两
                    // buyType is set before the conversion panel opens. The confirm handler is
                    // replaced by one that returns at once, so a handler left from an earlier
                    // opening is not kept.
                    DiamondConvertUIScene.buyType = (int)ShoppingType.Sycee;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true, false)._confirmHandler = () => 
                    {
                        return;
                    };
                    break;
                case "AddFoods":
                    // Only buyType is set here; the panel's confirm handler is left as it was.
                    DiamondConvertUIScene.buyType = (int)ShoppingType.Sitos;
                    UIManager.Instance.SetVisible("Panel_DiamondConvert", true, false);
                    break;

                case "AddSafeTimes"://购买行动值
                    UpgradeAffirmUIText("支付暫未開啟");
                    break;

                case "WarReportBtn"://战报
                    // The battle report uses the same level gate as Plunder. PlaybackJumpSystem is
                    // set before the report prefab loads.
                    if (GameManager.Instance.UserInfo.lv >= PlunderOpenLevle)
                    {
                        GameManager.Instance.PlaybackJumpSystem = PlaybackJumpSystem.BattlefieldReport;
                        LoadPrefab(RESOURCES_LOAD_PREFABS.BattlefieldReportManager, gameObject);
                    }
                    else
                    {
                        UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", PlunderOpenLevle));
                    }
                    break;
                case "GiftBagBtn":
                    // CloseBtn and OkCDkeyBtn are found as direct children, so when clicked their
                    // parent is this panel; the ActivityGroup check near the top uses that parent
                    // name.
                    CashGiftBagUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.CashGiftBagUI], transform);
                    UIEventListener.Get(CashGiftBagUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
                    UIEventListener.Get(CashGiftBagUI.transform.Find("OkCDkeyBtn").gameObject).onClick = ClickButton;
                    break;
                case "ValentineDaylBtn":
                    gameObject.SetActive(false);
                    UIManager.Instance.SetVisible("Panel_Activity520", true ,false ).SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    break;
                case "TimeGodWillBtn":
                    UIManager.Instance.LoadNetwork(true);
                    GameManager.Instance.NetworkManager.GetNowGeneralScoreRanking();
                    break;

                case "ExchangeBtn":
                    UIManager.Instance.SetVisible("Panel_PropConvert" , true , false );
                    break;
                case "CarnivalBtn":
                    LoadPrefab(RESOURCES_LOAD_PREFABS.CarnivalManager, gameObject);
                    break;
                case "OkCDkeyBtn"://使用兑换码
                    // The code is read from the label text, which shows the placeholder when
                    // nothing is typed; the placeholder and blank text get the same prompt.
                    string cdKeyInput = CashGiftBagUI.transform.Find("CDkeyInput/InputText").GetComponent<UILabel>().text;
                    if (cdKeyInput == "在此處輸入兌換碼" || cdKeyInput.Trim().Length == 0)
                    {
                       PromptBox CodePrompt = Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform).GetComponent<PromptBox>();
                        CodePrompt.Set("請輸入兌換碼...", 2, 12, true);
                    }
                    else if (cdKeyInput.Trim().Length < 9)
                    {
                        PromptBox CodePrompt = Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform).GetComponent<PromptBox>();
                        CodePrompt.Set("無效兌換碼...", 2, 12, true);
                    }
                    else
                    {
                        LoadNetWork();
                        // The label text is sent as it is, without the trim used by the checks.
                        GameManager.Instance.NetworkManager.SendCashGiftBagReq(CashGiftBagUI.transform.Find("CDkeyInput/InputText").GetComponent<UILabel>().text);
                    }
                    break;
                case "MissionBtn"://任务
                    LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MissionManager], transform);
                    // The menu group is hidden right after the mission prefab loads.
                    HideMenuBtnGroupState();
                    break;
                case "EMailBtn"://邮件
                    XTool.XDebug.Log("xxxx邮件...");
                    Tool.LoadPrefab("Prefabs/MailPage/MailPanel", UIRoot.list[0].transform);
                    break;
                case "EmbattleBtn"://阵型
                    // The team panel goes under the scene root rather than this object. mainObject
                    // is set to this object, and the view is initialised before the main city is
                    // hidden.
                    GameObject mainTeamPrefab = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TeamPanel], transform.root);
                    UIHeroPartyView _mainTeamPrefab = mainTeamPrefab.GetComponent<UIHeroPartyView>();
                    _mainTeamPrefab.mainObject = gameObject;
                    _mainTeamPrefab.InitAddPartyUIView(HeroPartyUIView.AddMainCity,0);
                    gameObject.SetActive(false);
                    break;
                case "RefuseTeamInviteBtn":
                    LoadNetWork();
                    // Uses the stored inviterUid. The invite UI is hidden right after the request,
                    // before any reply.
                    GameManager.Instance.NetworkManager.SendRefuseTeamInviteReq(inviterUid);
                    BottomGroup.Find("CopyTeamInviteUI").gameObject.SetActive(false);
                    break;
                case "AcceptTeamInviteBtn":
                    LoadNetWork();
                    // Accepting sends the stored inviterRoomid and hides the same invite UI.
                    GameManager.Instance.NetworkManager.SendAcceptTeamInviteReq(inviterRoomid);
                    BottomGroup.Find("CopyTeamInviteUI").gameObject.SetActive(false);
                    break;
                case "RefuseHolyBeastBtn"://拒绝唤醒神兽邀请
                    // Refusing clears the static eventInfo and hides the invite without opening
                    // any panel.
                    DeityAnimalUIScene.eventInfo = null;
                    BottomGroup.Find("HolyBeastInviteUI").gameObject.SetActive(false);
                    break;
                case "AcceptHolyBeastBtn"://接受唤醒神兽邀请
                    // resource is set before the panel is made visible; the HolyBeastIcon case
                    // below does the same without an invite to hide.
                    DeityAnimalUIScene.resource = RESOURCES_LOAD_PREFABS.MainCityManarge;
                    UIManager.Instance.SetVisible<DeityAnimalUIScene>("Panel_DeityAnimal", true, false);
                    BottomGroup.Find("HolyBeastInviteUI").gameObject.SetActive(false);
                    break;
                case "HolyBeastIcon":
                    DeityAnimalUIScene.resource = RESOURCES_LOAD_PREFABS.MainCityManarge;
                    UIManager.Instance.SetVisible<DeityAnimalUIScene>("Panel_DeityAnimal", true, false);
                    break;
                case "ThroneBeastIcon":
                    // The difference between ThroneTimeRemaining and the current server time
                    // decides the branch. For example, 5000 − 4800 = 200 is positive, so the
                    // throne scene loads. Otherwise, a null CurrEmperorText gives an error prompt,
                    // and any other value toggles the icon through hideShow.
                    int currentTime = GameManager.Instance.ThroneTimeRemaining - GameManager.Instance.NowTime;

                    if (currentTime > 0)
                    {
                        SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.ThroneScene;
                        Application.LoadLevel("Loading");
                    }
                    else if (GameManager.Instance.CurrEmperorText == null)
                    {
                        GameObject errorUI = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                        errorUI.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "活動暫未開啟");
                    }
                    else
                    {
                        hideShow(go);
                    }
                    break;
                case "EmperorBroadcastBtn":
                    PBkingprProperty PBkingpr = GameManager.Instance.LocalPBkingprDictionary[1];
                    // Entry 1 of LocalPBkingprDictionary gives the daily broadcast limit. With
                    // Privileged 3 and broadcastCounted 3 the difference is 0, so the error prompt
                    // is shown instead of the broadcast panel.
                    if (PBkingpr.Privileged - GameManager.Instance.UserInfo.broadcastCounted > 0)
                    {
                        SendBroadcastUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.SendBroadcastUI], transform);
                        SendBroadcastUI.GetComponent<SendBroadcastUI>().SendBroadcastSet();
                    }
                    else
                    {
                        GameObject errorUI = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                        errorUI.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "今日廣播次數已用完");
                    }
                    break;
                case "AwardBtn":
                    // The award id is read from the Id label next to the button and kept in
                    // emperorAwardId before the request is sent.
                    emperorAwardId = int.Parse(go.transform.parent.Find("Id").GetComponent<UILabel>().text);
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendEmperorAwardReq(emperorAwardId);
                    break;
                case "EmperorAwardBtn":
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendAllServiceAwardReq();
                    break;
                case "LookPrivilegeBtn":
                    LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TitlePrivilegeUI], transform);
                    break;
                case "SubjectsKowtowBtn":
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendSubjectsKowtowReq();
                    break;
                case "CloseBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                    // A stronghold battle panel's repeating timer is cancelled before the panel is
                    // destroyed, so it stops firing.
                    if (go.transform.parent.name.Contains("StrongholdBattleUI") && IsInvoking("StrongholdBattleUITimer"))
                    {
                        CancelInvoke("StrongholdBattleUITimer");
                    }
                    // Panels wire CloseBtn as a direct child, so destroying its parent removes the
                    // whole panel; fields that held the panel still point at the destroyed object.
                    Destroy(go.transform.parent.gameObject);
                    break;

                case "GetRewardHeroBtn1":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                    Destroy(go.transform.parent.gameObject);
                    // After the panel closes, item rewards are shown when OnlineGiftRewards has
                    // entries; when it is empty, the hero from index 1 of OnlineGiftRewardHeroIds
                    // is shown instead.
                    if (OnlineGiftRewards.Count == 0)
                    {
                        SetHeroReward(OnlineGiftRewardHeroIds[1], 2);
                    }
                    else
                    {
                        SetItemReward(OnlineGiftRewards, LanguageMgr.Get(R.Strings.txtItemJLi));
                    }
                    break;
                case "GetRewardHeroBtn2":
                    GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                    Destroy(go.transform.parent.gameObject);
                    // The second button only shows item rewards, with an empty title, and does
                    // nothing more when the list is empty.
                    if (OnlineGiftRewards.Count > 0)
                    {
                        SetItemReward(OnlineGiftRewards, string.Empty);
                    }
                    break;
            }
        }
    }
}
