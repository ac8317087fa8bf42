/*
 * Drives several main-city panels from local config tables: a stronghold-battle countdown, the
 * emperor's server-wide reward panel, the stronghold list, and upgrade windows for five building
 * kinds. Each builder finds child objects by path, fills labels and sprites from GameManager
 * dictionaries, and binds buttons to the shared ClickButton handler. The upgrade openers write the
 * shared fields buildingTypeText, Building and PBCityProperty, and BuildingUpgrade later sends
 * buildingTypeText with its request. As a result, the upgrade window opened most recently decides
 * which building the request names. StrongholdBattleUITimer cancels its own named Invoke once the
 * event window has passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class MainCityManarge : GameBehaviour
{
    //--------------------- 据点战玩法 ----------------------------------

    /// <summary>
    /// 据点战UI定时器
    /// </summary>
    private void StrongholdBattleUITimer()
    {
        // Both differences are recomputed from NowTime on every tick: time1 counts down to the
        // opening at openTime, and time2 counts down to the end at edtime.
        float time1 = openTime - GameManager.Instance.NowTime;
        float time2 = edtime - GameManager.Instance.NowTime;
        //开启据点 只有据点开启前一分钟才执行这个定时器 拿完奖励在这关闭
        if (time1 >= 0)
        {
            // Replace turns each "时" in TimeFormat's output into "小时", so the hour unit reads in
            // full on the label.
            StrongholdBattleUI.transform.Find("TopTimer").GetComponent<UILabel>().text = string.Format("離據點開啟還有:{0}", TimeFormat(time1, true).Replace("时", "小时"));
            // This branch runs only on a tick where the remaining time is exactly zero. On that
            // tick LoadNetWork runs first, and then the stronghold reward request is sent.
            if (time1 == 0)
            {
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendStrongholdRewardReq();
            }
        }
        else if (time2 > 0 && time1 < 0)//结束时开启UI的定时时间
        {
            // Reached once the opening time has passed but edtime has not. The label switches from
            // "time until opening" to "time until end".
            StrongholdBattleUI.transform.Find("TopTimer").GetComponent<UILabel>().text = string.Format("剩餘結束時間:{0}", TimeFormat(time2, true).Replace("时", "小时"));
        }
        else
        {
            // Reached when time2 is zero or less, meaning the event is over. The activeSelf guard
            // means the label is hidden and the repeating call is cancelled only while the label
            // is still visible.
            if (StrongholdBattleUI.transform.Find("TopTimer").gameObject.activeSelf)
            {
                StrongholdBattleUI.transform.Find("TopTimer").gameObject.SetActive(false);
                CancelInvoke("StrongholdBattleUITimer");
            }
           
        }
    }

    //---------------------------- 万军争霸 赏赐 ---------------------

    public void MakeAllServiceAwardItem()
    {
        // Nothing is built unless the panel exists and is active, so the method returns quietly
        // for a closed panel.
        if (AllServiceAwardUI==null|| !AllServiceAwardUI.gameObject.activeSelf)
        {
            return;
        }
        // The two counters show the remaining normal rewards and the remaining tour rewards.
        AllServiceAwardUI.transform.Find("Top/AwardText").GetComponent<UILabel>().text = residueAwardCount.ToString();
        AllServiceAwardUI.transform.Find("Top/TourText").GetComponent<UILabel>().text = residueTourCount.ToString();

        // The rule text takes its two counts from the Privileged values of kingpr entries 4 and 5.
        // A missing key throws a KeyNotFoundException.
        AllServiceAwardUI.transform.Find("Top/RuleDescriptionText").GetComponent<UILabel>().text =
            string.Format("皇帝每日可賞賜全服玩家糧草，金幣，鑽石\r\n糧草，金幣只可選擇壹個作為免費的賞賜，鑽石為額外賞賜\r\n每日皇帝可普通賞賜玩家{0}次，微服出巡賞賜{1}次，每日0點重置次數",
            GameManager.Instance.LocalPBkingprDictionary[4].Privileged,
            GameManager.Instance.LocalPBkingprDictionary[5].Privileged);
        // Reward strings have the form "a:b", and only the part after the first colon is shown.
        // For example, "2:500" displays "500". A string with no colon makes index 1 out of range.
        AllServiceAwardUI.transform.Find("Content/AwardItem1/ConsumeText").GetComponent<UILabel>().text =
            GameManager.Instance.LocalPBkingrewDictionary[1].reward.Split(':')[1];
        AllServiceAwardUI.transform.Find("Content/AwardItem2/ConsumeText").GetComponent<UILabel>().text =
            GameManager.Instance.LocalPBkingrewDictionary[2].reward.Split(':')[1];

        // Both normal-reward buttons share residueAwardCount. When rewards remain, they get sprite
        // "23089" and the ClickButton handler. Otherwise their BoxColliders are disabled and they
        // get sprite "23288", so clicks no longer register.
        if (residueAwardCount > 0)
        {
            AllServiceAwardUI.transform.Find("Content/AwardItem1/AwardBtn").GetComponent<UISprite>().spriteName = "23089";
            AllServiceAwardUI.transform.Find("Content/AwardItem2/AwardBtn").GetComponent<UISprite>().spriteName = "23089";
            UIEventListener.Get(AllServiceAwardUI.transform.Find("Content/AwardItem1/AwardBtn").gameObject).onClick = ClickButton;
            UIEventListener.Get(AllServiceAwardUI.transform.Find("Content/AwardItem2/AwardBtn").gameObject).onClick = ClickButton;
        }
        else
        {
            AllServiceAwardUI.transform.Find("Content/AwardItem1/AwardBtn").GetComponent<BoxCollider>().enabled = false;
            AllServiceAwardUI.transform.Find("Content/AwardItem1/AwardBtn").GetComponent<UISprite>().spriteName = "23288";
            AllServiceAwardUI.transform.Find("Content/AwardItem2/AwardBtn").GetComponent<BoxCollider>().enabled = false;
            AllServiceAwardUI.transform.Find("Content/AwardItem2/AwardBtn").GetComponent<UISprite>().spriteName = "23288";
        }

        // The tour button follows the same enable/disable pattern as the normal buttons, but it is
        // driven by residueTourCount instead.
        if (residueTourCount > 0)
        {
            AllServiceAwardUI.transform.Find("Content/AwardItem3/AwardBtn").GetComponent<UISprite>().spriteName = "23089";
            UIEventListener.Get(AllServiceAwardUI.transform.Find("Content/AwardItem3/AwardBtn").gameObject).onClick = ClickButton;
        }
        else
        {
            AllServiceAwardUI.transform.Find("Content/AwardItem3/AwardBtn").GetComponent<BoxCollider>().enabled = false;
            AllServiceAwardUI.transform.Find("Content/AwardItem3/AwardBtn").GetComponent<UISprite>().spriteName = "23288";
        }


        var AwardItem3 = AllServiceAwardUI.transform.Find("Content/AwardItem3");

        // Row 3 of the king-reward table describes the tour reward. Its cost and item reward fill
        // the third item only when both strings are non-empty.
        GameData.PBkingrewProperty PBkingrewProperty = GameManager.Instance.LocalPBkingrewDictionary[3];

        if (PBkingrewProperty.cost.Length > 0 && PBkingrewProperty.ireward.Length > 0)
        {

            AwardItem3.Find("ConsumeText").GetComponent<UILabel>().text =
                 PBkingrewProperty.cost.Split(':')[1];

            // ireward has the form "itemId:count". For example, "1001:5" shows the icon of item
            // 1001 from LocalPBItemDictionary and the label "x5". A non-numeric id makes int.Parse
            // throw.
            int prop = int.Parse(PBkingrewProperty.ireward.Split(':')[0]);

            AwardItem3.Find("Icon").GetComponent<UISprite>().spriteName =
                  GameManager.Instance.LocalPBItemDictionary[prop].Icon;
            AwardItem3.Find("RewardText").GetComponent<UILabel>().text =
                 string.Format("x{0}", PBkingrewProperty.ireward.Split(':')[1]);

        }

        //修改UI尺寸
        int width = 1280;
        int height = 720;
        //游戏的横纵比
        float wRatio = (float)Screen.width / width;
        float hRatio = (float)Screen.height / height;
        //游戏的横纵屏幕比例
        float screenRatioTo = wRatio / hRatio;

        // The scale is the ratio of width scaling to height scaling against a 1280x720 reference.
        // At 1920x1080 it is 1.5/1.5 = 1, so nothing changes. At 2340x1080 it is 1.828125/1.5 =
        // 1.21875, which enlarges the panel uniformly.
        AllServiceAwardUI.transform.localScale = Vector3.one * screenRatioTo;
    }

    //--------------------- 据点战 条目 --------------------------

    public void MakeStrongholdItemList()
    {
        // The list is rebuilt only while the stronghold panel exists and is active.
        if(StrongholdBattleUI==null|| !StrongholdBattleUI.gameObject.activeSelf)
        {
            return;
        }
        // DestroyGameObject runs before any new item is created. The items built below are
        // appended to goList, and its count after the loop decides whether the view can scroll.
        DestroyGameObject();

        //根据据点id进行排序
        int width = -320;
        // Entries are sorted by key in ascending order so items appear by stronghold id. Each key
        // is then looked up again in the dictionary to get its row.
        var list = GameManager.Instance.LocalPBStrongOpenDictionary.OrderBy(p => p.Key).ToList();
        foreach (int key in list.Select(p => p.Key))
        {
            GameData.PBStrongOpenProperty PBStrongOpenProperty = GameManager.Instance.LocalPBStrongOpenDictionary[key];
            //加载资源
            GameObject prefab = Resources.Load(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.StrongholdItem]) as GameObject;
            // The prefab is loaded on each pass through the resource-path table. Each copy is
            // parented under the ScrollView.
            GameObject go = NGUITools.AddChild(StrongholdBattleUI.transform.Find("ScrollView").gameObject, prefab);
            go.name = "StrongholdItem";

            //安装读表数据把内容赋值给下面的Item
            go.transform.GetComponent<UISprite>().spriteName = PBStrongOpenProperty.icon;
            go.transform.Find("Id").GetComponent<UILabel>().text = PBStrongOpenProperty.id.ToString();
            go.transform.Find("NameText").GetComponent<UILabel>().text = PBStrongOpenProperty.name;
            // Occupation data comes from StrongholdManager's single held-army id and name, so
            // every item shows the same occupant. An id of 0 means none, and the occupied banner
            // is hidden.
            if (StrongholdManager.HoldStrongholdArmyid != 0)
            {
                go.transform.Find("ArmyidText").GetComponent<UILabel>().text = StrongholdManager.HoldStrongholdArmyid.ToString();
                go.transform.Find("IsOccupied").gameObject.SetActive(true);
                go.transform.Find("IsOccupied/ArmyGroupNameText").GetComponent<UILabel>().text = StrongholdManager.HoldStrongholdArmyName;
            }
            else
            {
                go.transform.Find("IsOccupied").gameObject.SetActive(false);
            }
     
            // A row with no open limit hides its time text and occupied banner, even if the banner
            // was switched on above. Its name is moved to the centre, and no click handler is
            // bound, so only rows with an openlimit respond to clicks.
            if (PBStrongOpenProperty.openlimit == null || PBStrongOpenProperty.openlimit.Length == 0)
            {
                go.transform.Find("TimeText").gameObject.SetActive(false);
                go.transform.Find("IsOccupied").gameObject.SetActive(false);

                go.transform.Find("NameText").transform.localPosition = Vector2.zero;
            }
            else
            {
                string weekString1 = string.Empty;
                // JudgeWeek fills weekString1 through ref from the openlimit value, and the result
                // is placed into the "每週{0}開啟" text.
                JudgeWeek(PBStrongOpenProperty.openlimit,ref weekString1);

                UIEventListener.Get(go).onClick = ClickButton;
                // optime and edtime are shown as whole hours. For example, optime 20 and edtime 22
                // give "20:00-22:00".
                go.transform.Find("TimeText").GetComponent<UILabel>().text = string.Format("每週{0}開啟\n{1}:00-{2}:00", weekString1, PBStrongOpenProperty.optime.ToString().ToString(), PBStrongOpenProperty.edtime.ToString());
                

            }

            // Items are laid out in a row starting at x = -320 and stepping by 260, giving
            // positions -320, -60, 200, 460, and so on.
            go.transform.localPosition = new Vector3(width, 0, 0);
            width += 260;
            goList.Add(go);
        }

        // When goList holds fewer than four items, the UIScrollView is disabled. With four or
        // more, it is enabled.
        if (goList.Count < 4)
        {
            StrongholdBattleUI.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = false;
            

        }
        else
        {
            StrongholdBattleUI.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = true;
           
        }
    }
    



    //-------------------------  建筑升级系统 --------------------------

    public void OpenMainCityUpgradeUI()
    {
        // buildingTypeText is set before the checks below, so it changes even when the window does
        // not open. Key 1 selects the main city in BuildingDictionary.
        buildingTypeText = 1;
       
        // When UpgradeDetection reports false for this building type, nothing else happens.
        if(!UpgradeDetection(1))
        {
            return;
        }
        //检测是否已有升级UI 处在升级中
        if (MainCity.transform.Find("MainCityUpgradeBar").gameObject.activeSelf)
        {
            return;
        }

        // Building and PBCityProperty are shared fields, and the click handler may read them
        // later. The config row is the one whose ID equals the building's Id. If List.Find matches
        // nothing, it returns null, and reading PBCityProperty later throws.
        Building = GameManager.Instance.BuildingDictionary[1];
        PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == Building.Id; });
        // The window is instantiated under this object's transform. The close, gem and coin
        // buttons all route to ClickButton.
        MainCityUpgradeUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MainCityUpgradeUI], transform);
        GameObject GemUpgradeBtn = MainCityUpgradeUI.transform.Find("GemUpgradeBtn").gameObject;
        GameObject CoinUpgradeBtn = MainCityUpgradeUI.transform.Find("CoinUpgradeBtn").gameObject;
        UILabel UpgradeTime = MainCityUpgradeUI.transform.Find("UpgradeTime").GetComponent<UILabel>();
        UIEventListener.Get(MainCityUpgradeUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
        UIEventListener.Get(GemUpgradeBtn).onClick = ClickButton;
        UIEventListener.Get(CoinUpgradeBtn).onClick = ClickButton;
        MainCityUpgradeUI.transform.Find("Content").GetComponent<UILabel>().text =
            GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == Building.Id; }).CityDescription;
        MainCityUpgradeUI.transform.Find("Lv").GetComponent<UILabel>().text = Building.Lv.ToString();

        // The time needed is the config Time minus CityUpgradeCurtailCD. For example, 600 - 60
        // gives 540. That value is both formatted for display and passed to CityUpgradeNeedGems.
        MainCityUpgradeNeedTime = PBCityProperty.Time - CityUpgradeCurtailCD;

        UpgradeTime.text = UpgradeUITimeFormat(MainCityUpgradeNeedTime);
        CityUpgradeNeedGems(MainCityUpgradeNeedTime);
        //升级消费按找读表转换
        string Consume = PBCityProperty.Consume.Substring(PBCityProperty.Consume.IndexOf(':') + 1);
        // Consume keeps the text after the first colon of the config string. For example, "1:3000"
        // gives "3000". With no colon, IndexOf returns -1, +1 makes 0, and the whole string is
        // kept. In this method Consume is a local, while the other openers assign the Consume
        // field.
        MainCityUpgradeUI.transform.Find("CoinUpgradeBtn/PriceText").GetComponent<UILabel>().text = Consume;
        int NewConsume = 0;
        // ConsumeType "1" and "6" pick different currency icons and different gem converters. Any
        // other type leaves NewConsume at 0, which then appears on the gem button. int.Parse
        // throws if the amount is not numeric.
        if (Building.ConsumeType == "1")
        {
            MainCityUpgradeUI.transform.Find("CoinUpgradeBtn/Sprint").GetComponent<UISprite>().spriteName = "201057";
            NewConsume = CityUpgradeNeedConsumeCoinNumToGems(int.Parse(Consume));
        }
        else if (Building.ConsumeType == "6")
        {
            MainCityUpgradeUI.transform.Find("CoinUpgradeBtn/Sprint").GetComponent<UISprite>().spriteName = "201059";
            NewConsume = CityUpgradeNeedConsumeNumToGems(int.Parse(Consume));
        }
        MainCityUpgradeUI.transform.Find("GemUpgradeBtn/PriceText").GetComponent<UILabel>().text = NewConsume.ToString();
        // A row with IsUp of 0 hides both upgrade buttons and clears the time label, so the window
        // only shows information.
        if (PBCityProperty.IsUp == 0)
        {
            GemUpgradeBtn.SetActive(false);
            CoinUpgradeBtn.SetActive(false);
            UpgradeTime.text = string.Empty;
        }

        //第二个新手指引 
        int currentId = NewerGuider.PlayerOpenModelGuideHelp.mInstance.GetGuideSetup();
        // Only when the guide is at step 63 does opening this window call
        // BattleModelGuiderSetup(0).
        if (currentId == 63)
        {
            NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
        }
    }

    public void OpenCityDefenceUpgradeUI()
    {
        buildingTypeText = 2;
        // Below CityDefenceOpenLevle the player gets only a "reach level N" prompt. The window is
        // not loaded, and Building is left unchanged.
        if (GameManager.Instance.UserInfo.lv< CityDefenceOpenLevle)
        {
            UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", CityDefenceOpenLevle));
        }
        else
        {
            if (!UpgradeDetection(2))
            {
                return;
            }
            //检测是否已有升级UI 处在升级中
            if (CityDefence.transform.Find("CityDefenceUpgradeBar").gameObject.activeSelf)
            {
                return;
            }

            Building = GameManager.Instance.BuildingDictionary[2];
            // The row lookup uses BuildingDictionary[2].Id directly, which is the same entry just
            // stored in Building.
            PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == GameManager.Instance.BuildingDictionary[2].Id; });
            CityDefenceUpgradeUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.CityDefenceUpgradeUI], transform);

            UIEventListener.Get(CityDefenceUpgradeUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
            UIEventListener.Get(CityDefenceUpgradeUI.transform.Find("GemUpgradeBtn").gameObject).onClick = ClickButton;
            UIEventListener.Get(CityDefenceUpgradeUI.transform.Find("CoinUpgradeBtn").gameObject).onClick = ClickButton;
            CityDefenceUpgradeUI.transform.Find("Lv").GetComponent<UILabel>().text = Building.Lv.ToString();
       
            // A non-empty description is shown as text. Otherwise the window shows the icon of the
            // unit unlocked by the next level instead.
            if (PBCityProperty.CityDescription != null && PBCityProperty.CityDescription.Length > 0)
            {
                CityDefenceUpgradeUI.transform.Find("Unlock/Content").GetComponent<UILabel>().text = PBCityProperty.CityDescription;
                CityDefenceUpgradeUI.transform.Find("Unlock/TowerIcon").gameObject.SetActive(false);
                CityDefenceUpgradeUI.transform.Find("Unlock/Content").gameObject.SetActive(true);

            }
            else
            {
                List<GameData.PBArmsProperty> PBArmsPropertyList = DataManager.Instanta.LocalArmsList.PBArmsList; ;
                // The unlock comes from the row with ID one higher than the current one. Its
                // Unlock value is matched against PBArmsList ids, and the matched unit's Iconid
                // becomes the sprite. Both lookups must find a row, or the following access
                // throws.
                int towerId = GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == PBCityProperty.ID + 1; }).Unlock;
                CityDefenceUpgradeUI.transform.Find("Unlock/TowerIcon").GetComponent<UISprite>().spriteName = PBArmsPropertyList.Find(delegate (GameData.PBArmsProperty x) { return x.ID == towerId; }).Iconid.ToString();
                CityDefenceUpgradeUI.transform.Find("Unlock/TowerIcon").gameObject.SetActive(true);
                CityDefenceUpgradeUI.transform.Find("Unlock/Content").gameObject.SetActive(false);
            }

            CityDefenceUpgradeNeedTime = PBCityProperty.Time - CityUpgradeCurtailCD;
            CityDefenceUpgradeUI.transform.Find("UpgradeTime").GetComponent<UILabel>().text = UpgradeUITimeFormat(CityDefenceUpgradeNeedTime);
            CityUpgradeNeedGems(CityDefenceUpgradeNeedTime);
            // This assignment writes the shared Consume field rather than a local variable.
            Consume = PBCityProperty.Consume.Substring(PBCityProperty.Consume.IndexOf(':') + 1);
            CityDefenceUpgradeUI.transform.Find("CoinUpgradeBtn/PriceText").GetComponent<UILabel>().text = Consume;
            int NewConsume = 0;
            if (Building.ConsumeType == "1")
            {
                CityDefenceUpgradeUI.transform.Find("CoinUpgradeBtn/Sprint").GetComponent<UISprite>().spriteName = "201057";
                NewConsume = CityUpgradeNeedConsumeCoinNumToGems(int.Parse(Consume));
            }
            else if (Building.ConsumeType == "6")
            {
                CityDefenceUpgradeUI.transform.Find("CoinUpgradeBtn/Sprint").GetComponent<UISprite>().spriteName = "201059";
                NewConsume = CityUpgradeNeedConsumeNumToGems(int.Parse(Consume));
            }

            CityDefenceUpgradeUI.transform.Find("GemUpgradeBtn/PriceText").GetComponent<UILabel>().text = NewConsume.ToString();
        }

    }

    public void OpenBarracksUpgradeUI()
    {
        buildingTypeText = 3;
        // Barracks use the same level gate as city defence, with BarracksOpenLevle as the
        // threshold.
        if (GameManager.Instance.UserInfo.lv < BarracksOpenLevle)
        {
            UpgradeAffirmUIText(string.Format("主公達到{0}級開啟", BarracksOpenLevle));
        }
        else
        {

            if (!UpgradeDetection(3))
            {
                return;
            }
            //检测是否已有升级UI 处在升级中
            if (Barracks.transform.Find("BarracksUpgradeBar").gameObject.activeSelf)
            {
                return;
            }
            Building = GameManager.Instance.BuildingDictionary[3];
            // As in the other openers, the config row for the current level is the one whose ID
            // equals Building.Id.
            PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == Building.Id; });
            BarracksUpgradeUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.BarracksUpgradeUI], transform);

            UIEventListener.Get(BarracksUpgradeUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
            UIEventListener.Get(BarracksUpgradeUI.transform.Find("GemUpgradeBtn").gameObject).onClick = ClickButton;
            UIEventListener.Get(BarracksUpgradeUI.transform.Find("CoinUpgradeBtn").gameObject).onClick = ClickButton;

            BarracksUpgradeUI.transform.Find("Content").GetComponent<UILabel>().text =
              GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == Building.Id; }).CityDescription;
            BarracksUpgradeUI.transform.Find("Lv").GetComponent<UILabel>().text = Building.Lv.ToString();

            // The time is computed the same way as the other buildings: config Time minus
            // CityUpgradeCurtailCD.
            BarracksUpgradeNeedTime = PBCityProperty.Time - CityUpgradeCurtailCD;
            BarracksUpgradeUI.transform.Find("UpgradeTime").GetComponent<UILabel>().text = UpgradeUITimeFormat(BarracksUpgradeNeedTime);
            CityUpgradeNeedGems(BarracksUpgradeNeedTime);
            Consume = PBCityProperty.Consume.Substring(PBCityProperty.Consume.IndexOf(':') + 1);
            BarracksUpgradeUI.transform.Find("CoinUpgradeBtn/PriceText").GetComponent<UILabel>().text = Consume;
            int NewConsume = 0;
            if (Building.ConsumeType == "1")
            {
                BarracksUpgradeUI.transform.Find("CoinUpgradeBtn/Sprint").GetComponent<UISprite>().spriteName = "201057";
                NewConsume = CityUpgradeNeedConsumeCoinNumToGems(int.Parse(Consume));
            }
            else if (Building.ConsumeType == "6")
            {
                BarracksUpgradeUI.transform.Find("CoinUpgradeBtn/Sprint").GetComponent<UISprite>().spriteName = "201059";
                NewConsume = CityUpgradeNeedConsumeNumToGems(int.Parse(Consume));
            }
            BarracksUpgradeUI.transform.Find("GemUpgradeBtn/PriceText").GetComponent<UILabel>().text = NewConsume.ToString();
        }
       
    }

    public void OpenGoldOreUpgradeUI()
    {
        // Key 4 selects the mine entry in BuildingDictionary. The later lookups through
        // buildingTypeText read this same entry.
        buildingTypeText = 4;//矿场类型
        if (!UpgradeDetection(4))
        {
            return;
        }
        //检测是否已有升级UI 处在升级中
        if (GoldOre.transform.Find("GoldOreUpgradeBar").gameObject.activeSelf)
        {
            return;
        }

        Building = GameManager.Instance.BuildingDictionary[4];
        PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == GameManager.Instance.BuildingDictionary[4].Id; });
        GoldOreUpgradeUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.GoldOreUpgradeUI], transform);
        GameObject GemUpgradeBtn = GoldOreUpgradeUI.transform.Find("GemUpgradeBtn").gameObject;
        GameObject CoinUpgradeBtn = GoldOreUpgradeUI.transform.Find("CoinUpgradeBtn").gameObject;
        UILabel UpgradeTime = GoldOreUpgradeUI.transform.Find("UpgradeTime").GetComponent<UILabel>();
        UIEventListener.Get(GoldOreUpgradeUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;
        UIEventListener.Get(GemUpgradeBtn).onClick = ClickButton;
        UIEventListener.Get(CoinUpgradeBtn).onClick = ClickButton;
        //当前礦場產量
        GameData.PBCityProperty currProductionCityProperty =
              GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == GameManager.Instance.BuildingDictionary[buildingTypeText].Id; });
        //操作升級后產量
        GameData.PBCityProperty afterProductionCityProperty =
            GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == (GameManager.Instance.BuildingDictionary[buildingTypeText].Id + 1); });
        // When no next-level row exists, the current row is reused. In that case both production
        // labels show the same number.
        if (afterProductionCityProperty == null)
        {
            afterProductionCityProperty = currProductionCityProperty;
        }

        // Production is displayed as Produce times 36. For example, a Produce of 50 is shown as
        // 1800.
        GoldOreUpgradeUI.transform.Find("CurrProductionText").GetComponent<UILabel>().text =
            (currProductionCityProperty.Produce * 36).ToString();
        GoldOreUpgradeUI.transform.Find("AfterProductionText").GetComponent<UILabel>().text =
            (afterProductionCityProperty.Produce * 36).ToString();

        GoldOreUpgradeUI.transform.Find("Content").GetComponent<UILabel>().text =
            currProductionCityProperty.CityDescription;
        GoldOreUpgradeUI.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[buildingTypeText].Lv.ToString();

        GoldOreUpgradeNeedTime = PBCityProperty.Time - CityUpgradeCurtailCD;
        UpgradeTime.text = UpgradeUITimeFormat(GoldOreUpgradeNeedTime);
        CityUpgradeNeedGems(GoldOreUpgradeNeedTime);
        Consume = PBCityProperty.Consume.Substring(PBCityProperty.Consume.IndexOf(':') + 1);
        GoldOreUpgradeUI.transform.Find("CoinUpgradeBtn/PriceText").GetComponent<UILabel>().text = Consume;
        int NewConsume = 0;
        // Here Building.ConsumeType decides the currency icon and the gem converter, just as in
        // the main-city window.
        if (Building.ConsumeType == "1")
        {
            GoldOreUpgradeUI.transform.Find("CoinUpgradeBtn/Sprint").GetComponent<UISprite>().spriteName = "201057";
            NewConsume = CityUpgradeNeedConsumeCoinNumToGems(int.Parse(Consume));
        }
        else if (Building.ConsumeType == "6")
        {
            GoldOreUpgradeUI.transform.Find("CoinUpgradeBtn/Sprint").GetComponent<UISprite>().spriteName = "201059";
            NewConsume = CityUpgradeNeedConsumeNumToGems(int.Parse(Consume));
        }

        GoldOreUpgradeUI.transform.Find("GemUpgradeBtn/PriceText").GetComponent<UILabel>().text = NewConsume.ToString();
        // As with the main city, an IsUp of 0 removes both buttons and blanks the time.
        if (PBCityProperty.IsUp == 0)
        {
            GemUpgradeBtn.SetActive(false);
            CoinUpgradeBtn.SetActive(false);
            UpgradeTime.text = string.Empty;
        }
    }

    public void OpenGranaryUpgradeUI()
    {
        // Key 5 selects the granary. Its window shows current and next-level production like the
        // mine window.
        buildingTypeText = 5;
        if (!UpgradeDetection(5))
        {
            return;
        }
        //检测是否已有升级UI 处在升级中
        if (Granary.transform.Find("GranaryUpgradeBar").gameObject.activeSelf)
        {
            return;
        }
        Building = GameManager.Instance.BuildingDictionary[5];
        PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == Building.Id; });
        GranaryUpgradeUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.GranaryUpgradeUI], transform);

        UIEventListener.Get(GranaryUpgradeUI.transform.Find("CloseBtn").gameObject).onClick = ClickButton;

        GameObject GemUpgradeBtn = GranaryUpgradeUI.transform.Find("GemUpgradeBtn").gameObject;
        GameObject CoinUpgradeBtn = GranaryUpgradeUI.transform.Find("CoinUpgradeBtn").gameObject;
        UILabel UpgradeTime = GranaryUpgradeUI.transform.Find("UpgradeTime").GetComponent<UILabel>();
        UIEventListener.Get(GemUpgradeBtn).onClick = ClickButton;
        UIEventListener.Get(CoinUpgradeBtn).onClick = ClickButton;
        //当前粮仓產量
        GameData.PBCityProperty currProductionCityProperty =
              GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == Building.Id; });
        //操作升級后產量
        GameData.PBCityProperty afterProductionCityProperty =
            GameManager.Instance.localPBCity.CityList.Find(delegate (GameData.PBCityProperty x) { return x.ID == (GameManager.Instance.BuildingDictionary[buildingTypeText].Id + 1); });
        // The same fallback applies: at the last level, the "after" figure repeats the current
        // one.
        if (afterProductionCityProperty == null)
        {
            afterProductionCityProperty = currProductionCityProperty;
        }
        // Both production figures use the same ×36 display rule as the mine window.
        GranaryUpgradeUI.transform.Find("CurrProductionText").GetComponent<UILabel>().text =
            (currProductionCityProperty.Produce * 36).ToString();
        GranaryUpgradeUI.transform.Find("AfterProductionText").GetComponent<UILabel>().text =
            (afterProductionCityProperty.Produce * 36).ToString();

        GranaryUpgradeUI.transform.Find("Content").GetComponent<UILabel>().text =
            currProductionCityProperty.CityDescription;
        GranaryUpgradeUI.transform.Find("Lv").GetComponent<UILabel>().text = Building.Lv.ToString();

        GranaryUpgradeNeedTime = PBCityProperty.Time - CityUpgradeCurtailCD;
        UpgradeTime.text = UpgradeUITimeFormat(GranaryUpgradeNeedTime);

        GranaryUpgradeNeedTime = PBCityProperty.Time - CityUpgradeCurtailCD;
        // The gem cost for the upgrade is computed from the time remaining after
        // CityUpgradeCurtailCD is subtracted.
        CityUpgradeNeedGems(GranaryUpgradeNeedTime);
        Consume = PBCityProperty.Consume.Substring(PBCityProperty.Consume.IndexOf(':') + 1);
        GranaryUpgradeUI.transform.Find("CoinUpgradeBtn/PriceText").GetComponent<UILabel>().text = Consume;
        int NewConsume = 0;
        if (Building.ConsumeType == "1")
        {
            GranaryUpgradeUI.transform.Find("CoinUpgradeBtn/Sprint").GetComponent<UISprite>().spriteName = "201057";
            NewConsume = CityUpgradeNeedConsumeCoinNumToGems(int.Parse(Consume));
        }
        else if (Building.ConsumeType == "6")
        {
            GranaryUpgradeUI.transform.Find("CoinUpgradeBtn/Sprint").GetComponent<UISprite>().spriteName = "201059";
            NewConsume = CityUpgradeNeedConsumeNumToGems(int.Parse(Consume));
        }
        GranaryUpgradeUI.transform.Find("GemUpgradeBtn/PriceText").GetComponent<UILabel>().text = NewConsume.ToString();
        // A row with IsUp of 0 hides both buttons and clears the time label.
        if (PBCityProperty.IsUp == 0)
        {
            GemUpgradeBtn.SetActive(false);
            CoinUpgradeBtn.SetActive(false);
            UpgradeTime.text = string.Empty;
        }
    }

    //flag 为0时是免费升级\n 为1时是宝石升级 uptype加速类型 1为立即出兵
    private void BuildingUpgrade(int flag,int uptype)
    {
        // The request carries buildingTypeText, which was set by whichever upgrade window was
        // opened last. LoadNetWork runs before the send, as it does before the stronghold reward
        // request.
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendBuildingUpgradeReq(buildingTypeText, flag, uptype);
    }

}
