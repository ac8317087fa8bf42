/*
 * Grants rewards to the locally held player data while building the popups that show them,
 * finishes building upgrades on the city view, and sets which main-city buttons, effects and red
 * points are visible. Reward and upgrade code reads and changes the shared GameManager.Instance
 * data (UserInfo, BuildingDictionary, item tables) and this scene's object fields.
 * SystemPromptJudge is the central refresh: it sets most button states, calls BidBtnJudge,
 * EmperorRewardBtnJudge and RedEnvelopesBtnJudge, and ends with the group refresh methods. Those
 * run last because they read the active states and red points set earlier in the same call, for
 * example to lay out trade buttons or light the menu button.
 */
using System.Collections.Generic;
using XTool;
using warprotocol;
using UnityEngine;
using GameData;
using System;

public partial class MainCityManarge : GameBehaviour
{
    #region 奖励
    /// <summary>
    /// 奖励
    /// </summary>
    /// <param name="OnlineGiftRewards"></param>
    private void SetItemReward(List<OneItem> OnlineGiftRewards,string reasion="")
    {
        // The reward popup is parented to this screen, and its close button goes to the shared
        // ClickButton handler, which tells buttons apart by object name.
        var Reward = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Reward], transform);
        UIEventListener.Get(Reward.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
        // The row of items is centred on x = 0 with a 140 step. For 3 rewards Startx starts at
        // -140, giving -140, 0 and 140. An empty list still opens the popup, just with no items.
        int Startx = (OnlineGiftRewards.Count - 1) * -70;
        foreach (var item in OnlineGiftRewards)
        {
            int ItemID = item.id;
            int ItemNum = item.num;
            var RewardItem = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], Reward.transform);
            // The item id must exist in the local item table, because the name and icon shown come
            // from that entry.
            var PBItemPropertyone = GameManager.Instance.LocalPBItemDictionary[ItemID];
            RewardItem.name = "RewardItem";
            RewardItem.transform.Find("NameText").GetComponent<UILabel>().text = PBItemPropertyone.Name;
            RewardItem.transform.Find("NumText").GetComponent<UILabel>().text = ItemNum.ToString();
            RewardItem.transform.Find("Icon").GetComponent<UISprite>().spriteName = PBItemPropertyone.Icon;
            // The id decides which local counter receives the amount; the popup entry is built the
            // same way for every id. The profiler calls report coin, diamond, food and generic
            // item grants, and reasion is passed only with diamonds.
            if (ItemID == 1)
            {
                GameManager.Instance.UserInfo.gold += ItemNum;
                ChannelManager.Instance.profilerTool.GiveCoinBonus(ItemNum);
            }
            else if (ItemID == 2)
            {
                GameManager.Instance.UserInfo.diamond += ItemNum;
                ChannelManager.Instance.profilerTool.GiveDiamonBonus(ItemNum, reasion);
            }
            else if (ItemID == 5)
            {
                // Experience is added first so that LvByExp recomputes the level from the new
                // total. It also fills currentExp through ref, and that value is then stored as
                // nextExp.
                GameManager.Instance.UserInfo.exp += ItemNum;
                PBUser pp = GameManager.Instance.UserInfo;
                int currentExp = 0;
                pp.lv = GameManager.Instance.LvByExp(pp.exp, ref currentExp, "UserExp");
                pp.nextExp = currentExp;
            }
            else if (ItemID == 6)
            {
                GameManager.Instance.UserInfo.food += ItemNum;
                ChannelManager.Instance.profilerTool.GiveFoodBonus(ItemNum);
            }
            else if (ItemID == 8)
            {
                // Ids 8 and 11 only change their counters, with no profiler report.
                GameManager.Instance.PVPBaseData.PvpHonors += ItemNum;
            }
            else if (ItemID == 11)
            {
                ArmyMainUIScene.armyMoney += ItemNum;
            }
            else if (ItemID >= 151001 && ItemID <= 158006)
            {
                int[] armyCapcity = new int[] { ItemID, ItemNum };
                ExtraHelper.PutItem(armyCapcity);
            }
            else
            {
                // Any other id goes into the general inventory through InstantaItem and is
                // reported as an item bonus.
                GameManager.Instance.InstantaItem(ItemID, ItemNum);
                ChannelManager.Instance.profilerTool.GiveItemBonus(ItemID, ItemNum);
            }
            // The position is set after the grant, then x moves one slot to the right.
            RewardItem.transform.localPosition = new Vector2(Startx, 0);
            Startx += 140;
        }
    }
   
    /// <summary>
    /// 武将
    /// </summary>
    /// <param name="heroItemId"></param>
    /// <param name="num"></param>
    private void SetHeroReward(int heroItemId,int num)
    {
        // The hero reward popup is built for a single hero. Its close button is renamed so the
        // shared ClickButton handler can read num from the name.
        var Reward = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardHero], transform);
        // Example: num = 2 renames CloseBtn to "GetRewardHeroBtn2". The next line must look the
        // button up by this new name, because "CloseBtn" no longer exists after the rename.
        Reward.transform.Find("CloseBtn").name = "GetRewardHeroBtn" + num;
        UIEventListener.Get(Reward.transform.Find("GetRewardHeroBtn" + num).gameObject).onClick = ClickButton;
        // The atlas path comes from the id using integer arithmetic. For heroItemId 11235: 11235 %
        // 11000 = 235, and 235 / 10 = 23, which loads "AtlasPrefabs/HeroActionAtlas23".
        Reward.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + heroItemId % 11000 / 10, typeof(UIAtlas)) as UIAtlas;
        // The sprite is set to the first pose frame. The UISpriteAnimation prefix below is the
        // hero id, so the animation plays the sprites whose names start with that id.
        Reward.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().spriteName = heroItemId + "_U_Pose_00_0001";
        Reward.transform.Find("HeroAction/HeroIcon").GetComponent<UISprite>().enabled = true;
        Reward.transform.Find("HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().namePrefix = heroItemId.ToString();
        Reward.transform.Find("HeroAction/HeroIcon").GetComponent<UISpriteAnimation>().enabled = true;
        // A hero the player already owns is converted into soul items. GeneralsSoul holds
        // "itemId:count"; for "500:30", 30 of item 500 are granted and the label shows 30.
        if (GameManager.Instance.HeroDictionary.ContainsKey(heroItemId))
        {
            Reward.transform.Find("SoulNumText").gameObject.SetActive(true);
            var GeneralsSoulSay = GameManager.Instance.LocalPBGeneralsDictionary[heroItemId].GeneralsSoul.Split(':');
            Reward.transform.Find("SoulNumText").GetComponent<UILabel>().text = string.Format("該武將已獲得,轉換為{0}個", GeneralsSoulSay[1]);
            Reward.transform.Find("SoulNumText/SoulIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[int.Parse(GeneralsSoulSay[0])].Icon;
            GameManager.Instance.InstantaItem(int.Parse(GeneralsSoulSay[0]), int.Parse(GeneralsSoulSay[1]));
            ChannelManager.Instance.profilerTool.GiveItemBonus(int.Parse(GeneralsSoulSay[0]), int.Parse(GeneralsSoulSay[1]));
        }
        else
        {
            // A hero the player does not own is added directly, and no soul text is shown.
            GameManager.Instance.InstantaHero(heroItemId);
        }      
    }

    #endregion
    #region
    /// <summary>
    /// 设置名字
    /// </summary>
    private void SetName()
    {
        // Takes the name typed into the random-name UI and writes it to the top bar label and to
        // UserInfo. It then reports role creation to the channel, counts the rename, closes the
        // name UI and starts the module guide.
        PBUser PBUserInfo = GameManager.Instance.UserInfo;
        string name = RandomNameUI.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text;
        transform.Find("TopPanel/UserInfo/UserName").GetComponent<UILabel>().text = name;
        PBUserInfo.name = name;
        ChannelManager.Instance.mChannel.PushCreateRole();
        GameManager.Instance.UserInfo.updateNameNum++;
        // Unity destroys the object at the end of the frame, so the label text read above is
        // already stored before this line.
        Destroy(RandomNameUI);
        // The module guide is started only after the name has been set.
        NewerGuider.PlayerOpenModelGuideHelp.mInstance.InitModelGuider();

    }
    #endregion
    /// <summary>
    /// Applies a finished upgrade for building keys 1 to 5. Any other value only closes the message
    /// box. The parameter hides the field of the same name inside this method.
    /// </summary>
    private void BuildingUpgradeFinish(int buildingTypeText)
    {
        // Any open message box is removed first. GameObject.Find locates it by its clone name and
        // only finds active objects.
        GameObject smsg = GameObject.Find("MessageBox(Clone)");
        if (smsg != null)
        {
           Destroy(smsg);
        }
        switch (buildingTypeText)
        {
            case 1://主城
                // Each case follows the same pattern. It clears that building's upgrading flag,
                // advances the record's Id and Lv by one, sets Uptime to 0, plays the upgrade
                // effect under its BuildingTypeText, refreshes the Lv label and hides its progress
                // bar.
                isUpgradeMainCity = false;
                GameManager.Instance.BuildingDictionary[1].Id++;
                GameManager.Instance.BuildingDictionary[1].Uptime = 0;
                GameManager.Instance.BuildingDictionary[1].Lv++;
                LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.zCJ_shenji], MainCity.transform.Find("BuildingTypeText"));
                MainCity.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[1].Lv.ToString();
                MainCity.transform.Find("MainCityUpgradeBar").gameObject.SetActive(false);
                break;
            case 2://城防
                isUpgradeCityDefence = false;
                GameManager.Instance.BuildingDictionary[2].Id++;
                GameManager.Instance.BuildingDictionary[2].Uptime = 0;
                GameManager.Instance.BuildingDictionary[2].Lv++;
                LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.zCJ_shenji], CityDefence.transform.Find("BuildingTypeText"));
                CityDefence.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[2].Lv.ToString();
                CityDefence.transform.Find("CityDefenceUpgradeBar").gameObject.SetActive(false);
                break;

            case 3:
                isUpgradeBarracks = false;
                GameManager.Instance.BuildingDictionary[3].Id++;
                GameManager.Instance.BuildingDictionary[3].Uptime = 0;
                GameManager.Instance.BuildingDictionary[3].Lv++;
                LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.zCJ_shenji], Barracks.transform.Find("BuildingTypeText"));
                Barracks.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[3].Lv.ToString();
                Barracks.transform.Find("BarracksUpgradeBar").gameObject.SetActive(false);
                // The barracks case also calls SoldierUpGradNotify after its own updates.
                DataManager.Instanta.SoldierUpGradNotify();
                break;
            case 4:
                isUpgradeGoldOre = false;
                GameManager.Instance.BuildingDictionary[4].Id++;
                GameManager.Instance.BuildingDictionary[4].Uptime = 0;
                GameManager.Instance.BuildingDictionary[4].Lv++;
                LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.zCJ_shenji], GoldOre.transform.Find("BuildingTypeText"));
                GoldOre.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[4].Lv.ToString();
                GoldOre.transform.Find("GoldOreUpgradeBar").gameObject.SetActive(false);
                break;
            case 5:
                isUpgradeGranary = false;
                GameManager.Instance.BuildingDictionary[5].Id++;
                GameManager.Instance.BuildingDictionary[5].Uptime = 0;
                GameManager.Instance.BuildingDictionary[5].Lv++;
                LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.zCJ_shenji], Granary.transform.Find("BuildingTypeText"));
                Granary.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[5].Lv.ToString();
                Granary.transform.Find("GranaryUpgradeBar").gameObject.SetActive(false);
                break;
        }
        
    }
   
    protected override void onMessageFailCallback(CS_CMD CS_CMD)
    {
        // The failed command is logged. Every branch of the switch below only breaks, so this log
        // is the method's only effect.
        XDebug.Log("xxxx消息回调失败:"+ CS_CMD,true);
        switch (CS_CMD)
        {
            case CS_CMD.CS_REQ_CMD_CITY_UP_LV_REQ: //建筑升级请求失败
                switch (buildingTypeText)
                {
                    case 1://主城 
                        break;
                    case 2://城防 
                        break;

                }
                break;

            case CS_CMD.CS_REQ_CMD_HERO_EQUIP_MAX_UP:
                break;

            case CS_CMD.CS_REQ_CMD_HERO_UP_STAR:
                break;


            case CS_CMD.CS_REQ_CMD_HERO_UP_TITLE:
                break;

            default:
                break;
        }
    }
    private void hideShow(GameObject go)
    {
        // Flips the active state of the "Handle" child, so each call opens or closes the
        // building's button panel.
        if (go.transform.Find("Handle").gameObject.activeSelf)
        {
            go.transform.Find("Handle").gameObject.SetActive(false);
        }
        else
        {
            go.transform.Find("Handle").gameObject.SetActive(true);
        }

    }

    private void hideShowUpgradeBtn(GameObject go)
    {

        // Does the same flip for the "UpgradeHandle" child.
        if (go.transform.Find("UpgradeHandle").gameObject.activeSelf)
        {
            go.transform.Find("UpgradeHandle").gameObject.SetActive(false);
        }
        else
        {
            go.transform.Find("UpgradeHandle").gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// 皇上奖励领取按钮状态判断
    /// </summary>
    public void EmperorRewardBtnJudge()
    {
       // The reward button shows only while prizenum is above zero; a value of zero or less hides
       // it.
       if(GameManager.Instance.UserInfo.prizenum>0)
        {
            FootGroup.Find("rightBtn/EmperorRewardBtn").gameObject.SetActive(true);
        }
        else
        {
            FootGroup.Find("rightBtn/EmperorRewardBtn").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 红包按钮状态判断
    /// </summary>
    public void RedEnvelopesBtnJudge()
    {
       // The red point is only updated while the button is shown. When the button is hidden, the
       // red point keeps its last state under the inactive parent.
       if(RedPacketUIScene.IsOpen())
        {
            BottomGroup.Find("leftBtn/RedEnvelopesBtn").gameObject.SetActive(true);
            if (RedPacketUIScene.IsPrompt())
            {
                BottomGroup.Find("leftBtn/RedEnvelopesBtn/RedPoint").gameObject.SetActive(true);
            }
            else
            {
                BottomGroup.Find("leftBtn/RedEnvelopesBtn/RedPoint").gameObject.SetActive(false);
            }
        }
        else
        {
            BottomGroup.Find("leftBtn/RedEnvelopesBtn").gameObject.SetActive(false);
        }
    }

    public void BidBtnJudge()
    {
        // Openinga for entry 1 holds "startDay|endDay". With fewer than two parts the bid button
        // is hidden and nothing else is checked.
        string[] dayShow = GameManager.Instance.LocalPBZhoulihdDictionary[1].Openinga.Split('|');
        if (dayShow.Length < 2)
        {
            BottomGroup.Find("FootGroup/rightBtn/BidBtn").gameObject.SetActive(false);
            return;
        }
        // An end day of 0 becomes 7, so Sunday sorts after the other days in the range test below.
        if (int.Parse(dayShow[1]) == 0)
        {
            dayShow[1] = "7";
        }
        var time = GameTool.Tool.GetTime(GameManager.Instance.NowTime);
        // DayOfWeek gives Sunday as 0 and Monday as 1. Sunday is remapped to 7 to match the 1 to 7
        // range used for the configured days.
        var nowDay = (int)time.DayOfWeek;
        if (nowDay == 0)
        {
            nowDay = 7;
        }
        // When the window spans several days, the button shows if the BidBtnOnOff switch is above
        // zero and one of three cases holds: it is the start day at or after optimea, the end day
        // before edtimea, or a day strictly in between. Example "5|0" with end remapped to 7:
        // Saturday (6) is always open. Friday opens from optimea and Sunday closes at edtimea.
        // Days are compared as strings, so they must be written without padding.
        if (dayShow[0] != dayShow[1])
        {
            if (GameManager.Instance.BidBtnOnOff > 0 && ((dayShow[0] == nowDay.ToString() && time.Hour >= GameManager.Instance.LocalPBZhoulihdDictionary[1].optimea) || (dayShow[1] == nowDay.ToString() && time.Hour < GameManager.Instance.LocalPBZhoulihdDictionary[1].edtimea) || (nowDay > int.Parse(dayShow[0]) && nowDay < int.Parse(dayShow[1]))))
            {
                BottomGroup.Find("FootGroup/rightBtn/BidBtn").gameObject.SetActive(true);
            }
            else
            {
                BottomGroup.Find("FootGroup/rightBtn/BidBtn").gameObject.SetActive(false);
            }
        }
        else
        {
            // On a single-day window the button shows only on that day, for hours from optimea up
            // to but not including edtimea.
            if (GameManager.Instance.BidBtnOnOff > 0 && dayShow[0] == nowDay.ToString() && time.Hour >= GameManager.Instance.LocalPBZhoulihdDictionary[1].optimea && time.Hour < GameManager.Instance.LocalPBZhoulihdDictionary[1].edtimea)
            {
                BottomGroup.Find("FootGroup/rightBtn/BidBtn").gameObject.SetActive(true);
            }
            else
            {
                BottomGroup.Find("FootGroup/rightBtn/BidBtn").gameObject.SetActive(false);
            }
        }
        // When both the exchange and bid buttons are shown, the bid button is placed 100 units
        // left of the exchange button so they do not overlap.
        if (FootGroup.Find("rightBtn/ExchangeBtn").gameObject.activeSelf && BottomGroup.Find("FootGroup/rightBtn/BidBtn").gameObject.activeSelf)
        {
            BottomGroup.Find("FootGroup/rightBtn/BidBtn").localPosition = new Vector3(BottomGroup.Find("FootGroup/rightBtn/ExchangeBtn").localPosition.x - 100f, BottomGroup.Find("FootGroup/rightBtn/ExchangeBtn").localPosition.y);
        }
    }

    /// <summary>
    /// 限时活动开启判断
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public static bool WeekTableOpenJudge(int ID)
    {
        // An ID that is not in the table is treated as closed.
        if (!GameManager.Instance.localPBZhoulihdProperty.ContainsKey(ID))
        {
            return false;
        }
        PBZhoulihdProperty thePBZhoulihdPropertyone = GameManager.Instance.localPBZhoulihdProperty[ID];

        // Openinga is parsed into day numbers split on '|'. Here the day is not remapped, so
        // Sunday must be written as 0.
        int[] dayShow = DataManager.Instanta.StrConvertInts(thePBZhoulihdPropertyone.Openinga, '|');
        // This uses BZListUIScene.nowTime rather than GameManager.Instance.NowTime.
        System.DateTime time = GameTool.Tool.GetTime(BZListUIScene.nowTime);
        int nowDay = (int)time.DayOfWeek;
        bool re = false;
        for (int i = 0; i < dayShow.Length; i++)
        {
            // The activity is open if any listed day is today and the hour is from optimea up to
            // but not including edtimea. For days [1,3], optimea 10 and edtimea 22, Wednesday at
            // 21:00 is open and at 22:00 is closed.
            if (dayShow[i] == nowDay && thePBZhoulihdPropertyone.optimea <= time.Hour && thePBZhoulihdPropertyone.edtimea > time.Hour)
            {
                re = true;
                break;
            }
        }
        return re;
    }

    /// <summary>
    /// 系统提示判断
    /// </summary>
    public void SystemPromptJudge()
    {
        if (GameManager.Instance.UserInfo.lv >= StrongholdOpenLevle)
        {
            // Each unlock effect is created only once. The child is looked up by name, and the new
            // object is given that name, so later refreshes find it and skip loading it again.
            if (BottomGroup.Find("MeleePlayGroup/StrongholdBtn/StrongholdBtnEffect") == null)
            {
                var obj = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.StrongholdBtnEffect], BottomGroup.Find("MeleePlayGroup/StrongholdBtn"));
                obj.transform.localPosition = Vector3.zero;
                obj.name = "StrongholdBtnEffect";
            }
        }
        if (GameManager.Instance.UserInfo.lv >= CopyTeamOpenLevle)
        {
            if (BottomGroup.Find("MeleePlayGroup/CopyTeamBtn/CopyTeamBtnEffect") == null)
            {
                var obj = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.CopyTeamBtnEffect], BottomGroup.Find("MeleePlayGroup/CopyTeamBtn"));
                obj.transform.localPosition = Vector3.zero;
                obj.name = "CopyTeamBtnEffect";
            }
        }
        if (GameManager.Instance.UserInfo.lv >= PlunderOpenLevle)
        {
            if (BottomGroup.Find("MeleePlayGroup/PlunderBtn/ChallengeBtnEffect") == null)
            {
                var obj = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.ChallengeBtnEffect], BottomGroup.Find("MeleePlayGroup/PlunderBtn"));
                obj.transform.localPosition = Vector3.zero;
                obj.name = "ChallengeBtnEffect";
            }
        }
        // The domination button shows a new-message mark while listOneWorld has fewer entries than
        // listCopyDataOneWorld.
        if (DataManager.Instanta.listOneWorld.Count < DataManager.Instanta.listCopyDataOneWorld.Count)
        {
            FootGroup.Find("DominationBtn/NewMessage").gameObject.SetActive(true);
        }
        else
        {
            FootGroup.Find("DominationBtn/NewMessage").gameObject.SetActive(false);
        }

        if(TavernUIScene.ShowRed())
        {
            Pub.transform.Find("NewMessage").gameObject.SetActive(true);
        }
        else
        {
            Pub.transform.Find("NewMessage").gameObject.SetActive(false);
        }
        // The barracks hint needs three things: the unlock level, no upgrade in progress (the
        // upgrade bar is hidden), and BZListUIScene.CanStage returning true.
        if (GameManager.Instance.UserInfo.lv >= BarracksOpenLevle && !Barracks.transform.Find("BarracksUpgradeBar").gameObject.activeSelf&& BZListUIScene.CanStage())
        {
           //军队可升阶任务的提示  
            Barracks.transform.Find("Handle/BarracksViewBtn/isCanHandle").gameObject.SetActive(true);
            Barracks.transform.Find("NewMessage").gameObject.SetActive(true);
        }
        else
        {
            Barracks.transform.Find("Handle/BarracksViewBtn/isCanHandle").gameObject.SetActive(false);
            Barracks.transform.Find("NewMessage").gameObject.SetActive(false);
        }

        // The will platform and shop marks each need their unlock level plus their own prompt
        // check. Below that level the mark is always hidden.
        if (GameManager.Instance.UserInfo.lv >= WillPlatformOpenLevle && WillPlatformPromptJudge())
        {
            WillPlatform.transform.Find("NewMessage").gameObject.SetActive(true);
        }
        else
        {
            WillPlatform.transform.Find("NewMessage").gameObject.SetActive(false);
        }

        if (GameManager.Instance.UserInfo.lv >= ShopOpenLevle && ShopPromptJudge())
        {
            Shop.transform.Find("NewMessage").gameObject.SetActive(true);
        }
        else
        {
            Shop.transform.Find("NewMessage").gameObject.SetActive(false);
        }

        MainMissionPromptJudge();

        if (PayActivityUIScene.IsCanOperation())
        {
            transform.Find("BottomGroup/ActivityGroup/PayActivityBtn/isCanHandle").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("BottomGroup/ActivityGroup/PayActivityBtn/isCanHandle").gameObject.SetActive(false);
        }
        if (MissionPromptJudge(4, 7) || ActivityRedPointPromptJudge())
        {
            transform.Find("BottomGroup/ActivityGroup/FreeActivityBtn/isCanHandle").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("BottomGroup/ActivityGroup/FreeActivityBtn/isCanHandle").gameObject.SetActive(false);
        }
        if (GameManager.Instance.UserInfo.isSignin)
        {
            transform.Find("BottomGroup/ActivityGroup/SignInBtn/isCanHandle").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("BottomGroup/ActivityGroup/SignInBtn/isCanHandle").gameObject.SetActive(false);
        }
        // The carnival button depends on the activitytime entry with id 4. It is hidden before
        // begintime or after endtime, and shown when begintime <= NowTime <= endtime.
        if (GameManager.Instance.UserInfo.activitytime.Find(t => t.id == 4).endtime < GameManager.Instance.NowTime || GameManager.Instance.NowTime < GameManager.Instance.UserInfo.activitytime.Find(t => t.id == 4).begintime)
        {
            transform.Find("BottomGroup/ActivityGroup/CarnivalBtn").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("BottomGroup/ActivityGroup/CarnivalBtn").gameObject.SetActive(true);
            // The red point is turned on only when no MissionPromptEffect child exists. If that
            // effect is present, the red point is left as it was.
            if (CarnivalPromptJudge())
            {
                if (transform.Find("BottomGroup/ActivityGroup/CarnivalBtn/MissionPromptEffect") == null)
                {
                    transform.Find("BottomGroup/ActivityGroup/CarnivalBtn/RedPoint").gameObject.SetActive(true);
                }
            }
            else
            {
                transform.Find("BottomGroup/ActivityGroup/CarnivalBtn/RedPoint").gameObject.SetActive(false);
            }
        }
        if(Activity520UIScene.IsOpening())
        {
            FootGroup.Find("rightBtn/ValentineDaylBtn").gameObject.SetActive(true);
        }
        else
        {
            FootGroup.Find("rightBtn/ValentineDaylBtn").gameObject.SetActive(false);
        }



        if (NowGeneralsUIScene.IsOpen())
        {
            FootGroup.Find("TimeGodWillBtn").gameObject.SetActive(true);
        }
        else
        {
            FootGroup.Find("TimeGodWillBtn").gameObject.SetActive(false);
        }
        
        // The exchange button's state must be set before BidBtnJudge runs further down, because
        // that method reads it to position the bid button.
        if (WeekTableUIScene.WeekTableOpenJudge(12))
        {
            FootGroup.Find("rightBtn/ExchangeBtn").gameObject.SetActive(true); 
        }
        else
        {
            FootGroup.Find("rightBtn/ExchangeBtn").gameObject.SetActive(false);
        }

        if (PropConvertUIScene.IsPrompt())
        { 
            BottomGroup.Find("FootGroup/rightBtn/ExchangeBtn/RedPoint").gameObject.SetActive(true);
        }
        else
        {
            BottomGroup.Find("FootGroup/rightBtn/ExchangeBtn/RedPoint").gameObject.SetActive(false);
        }
        BidBtnJudge();

        EmperorRewardBtnJudge();

        if (AnswerUIScene.IsOpen())
        {
            BottomGroup.Find("leftBtn/InterestingAnswerBtn").gameObject.SetActive(true);
        }
        else
        {
            BottomGroup.Find("leftBtn/InterestingAnswerBtn").gameObject.SetActive(false);
        }
        RedEnvelopesBtnJudge();


        //微信公众号按钮状态判断
        if (GameManager.Instance.UserInfo.platform == 1014 && GameManager.Instance.WeChatShareBtnOnOff == 1)
        {
            transform.Find("BottomGroup/TradeBtnGroup/WeChatShareBtn").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("BottomGroup/TradeBtnGroup/WeChatShareBtn").gameObject.SetActive(false);
        }
        //活动按钮状态判断
        if (GameManager.Instance.ActivityOnOff == 0)
        {
            // The remaining buttons follow server-side switches. Most are shown only when their
            // switch equals 1, while the activity button is hidden only when ActivityOnOff is 0.
            transform.Find("BottomGroup/ActivityGroup/FreeActivityBtn").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("BottomGroup/ActivityGroup/FreeActivityBtn").gameObject.SetActive(true);
        }
        //一元礼包按钮状态判断
        if (GameManager.Instance.QuotaGiftBagOnOff == 1)
        {
            transform.Find("BottomGroup/TradeBtnGroup/QuotaGiftBagBtn").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("BottomGroup/TradeBtnGroup/QuotaGiftBagBtn").gameObject.SetActive(false);
        }
        //礼品兑换码按钮状态判断
        if (GameManager.Instance.ConversionCodeOnOff == 1)
        {
            transform.Find("BottomGroup/ActivityGroup/GiftBagBtn").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("BottomGroup/ActivityGroup/GiftBagBtn").gameObject.SetActive(false);
        }
        //充值按钮状态判断
        if (GameManager.Instance.PayBtnOnOff == 1)
        {
            // One switch controls both pay buttons, the one in the top bar and the one in the
            // trade group.
            transform.Find("TopPanel/Gems/PayBtn").gameObject.SetActive(true);
            transform.Find("BottomGroup/TradeBtnGroup/PayBtn").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("TopPanel/Gems/PayBtn").gameObject.SetActive(false);
            transform.Find("BottomGroup/TradeBtnGroup/PayBtn").gameObject.SetActive(false);
        }
        //双倍礼券按钮状态判断
        if (GameManager.Instance.DoubleRebateBtnOnOff == 1)
        {
            transform.Find("BottomGroup/TradeBtnGroup/DoubleRebateBtn").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("BottomGroup/TradeBtnGroup/DoubleRebateBtn").gameObject.SetActive(false);
        }
        //首充按钮状态判断
        if (GameManager.Instance.WonderfulActivities == 1)
        {
            // WonderfulActivities controls both the first-charge button and the pay-activity
            // button.
            transform.Find("BottomGroup/TradeBtnGroup/FirstChargeBtn").gameObject.SetActive(true);
            transform.Find("BottomGroup/ActivityGroup/PayActivityBtn").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("BottomGroup/TradeBtnGroup/FirstChargeBtn").gameObject.SetActive(false);
            transform.Find("BottomGroup/ActivityGroup/PayActivityBtn").gameObject.SetActive(false);
        }
        // The travel red point shows only while the explain text is hidden and
        // TravelOuterUIScene.Prompt returns true.
        if (!BottomGroup.Find("MenuBtnGroup/TravelBtn/ExplainText").gameObject.activeSelf && TravelOuterUIScene.Prompt())
        {
            BottomGroup.Find("MenuBtnGroup/TravelBtn/RedPoint").gameObject.SetActive(true);
        }
        else
        {
            BottomGroup.Find("MenuBtnGroup/TravelBtn/RedPoint").gameObject.SetActive(false);
        }
        
        

        // The group refreshes must come last. The menu red point reads the child red points set
        // above, and the trade layout reads the button states set above.
        RefreshActivityGroupState();
        RefreshTradeBtnGroupState();
        RefreshMenuBtnGroupState();
        RefreshFriendBtnState();
    }
    public void RefreshFriendBtnState()
    {
        // Mirrors FriendUIScene.IsPrompt onto the friend button's red point.
        if (FriendUIScene.IsPrompt())
        {
            FootGroup.Find("FriendBtn/RedPoint").gameObject.SetActive(true);
        }
        else
        {
            FootGroup.Find("FriendBtn/RedPoint").gameObject.SetActive(false);
        }
    }
    public void HideMenuBtnGroupState()
    {
        GameObject HideMenuBtnGroup = BottomGroup.Find("MenuBtnGroup").gameObject;
        TweenTransform HideMenuBtnGroupTweenTransform = HideMenuBtnGroup.GetComponent<TweenTransform>();
        // If the group's tween is not both active and enabled, the group is activated and the
        // tween is reset and replayed from its start. A tween that is already running is left
        // alone.
        if (!HideMenuBtnGroupTweenTransform.isActiveAndEnabled)
        {
            HideMenuBtnGroup.SetActive(true);
            HideMenuBtnGroupTweenTransform.enabled = true;
            HideMenuBtnGroupTweenTransform.ResetToBeginning();
        }
        // The centre scroll view is turned off on every call, including when the tween was already
        // running.
        transform.Find("CenterPanel/CenterScrollView").GetComponent<UIScrollView>().enabled = false;
    }

    public void RefreshMenuBtnGroupState()
    {
        // The menu button's red point is lit when any of the mail, mission or travel red points
        // inside the menu group is active.
        if (base.transform.Find("BottomGroup/MenuBtnGroup/EMailBtn/RedPoint").gameObject.activeSelf
               || base.transform.Find("BottomGroup/MenuBtnGroup/MissionBtn/RedPoint").gameObject.activeSelf
               || base.transform.Find("BottomGroup/MenuBtnGroup/TravelBtn/RedPoint").gameObject.activeSelf)
        {
            base.transform.Find("BottomGroup/MenuBtn/RedPoint").gameObject.SetActive(true);
        }
        else
        {
            base.transform.Find("BottomGroup/MenuBtn/RedPoint").gameObject.SetActive(false);
        }
    }

    public void RefreshTradeBtnGroupState()
    {
        // These flags override the activation done in SystemPromptJudge, so a claimed first-charge
        // or quota gift button stays hidden even when its switch is on.
        if (FirstRechargeUIScene.isGetHero)
        {
            transform.Find("BottomGroup/TradeBtnGroup/FirstChargeBtn").gameObject.SetActive(false);
        }
        if (OneOffGiftBagUIScene.isGetReward)
        {
            transform.Find("BottomGroup/TradeBtnGroup/QuotaGiftBagBtn").gameObject.SetActive(false);
        }
        // Active trade buttons are packed left to right from x = -115 in steps of 110, in
        // hierarchy order, and inactive ones are skipped. With three active buttons they sit at
        // -115, -5 and 105, with no gaps.
        int index = -115;
        foreach (Transform item in transform.Find("BottomGroup/TradeBtnGroup"))
        {
            
            if (item.gameObject.activeSelf)
            {
                item.localPosition = new Vector2(index, 0);
                index += 110;
            }
        }
    }
}
