/*
 * Runs the main city's building upgrade timers, its resource-boost and online-gift timers, and the
 * shared time and diamond-cost formatting. JudgeUpgradeState compares each of the five buildings'
 * upgrade start time (Uptime) with NowTime. A building still upgrading gets its isUpgrade flag set
 * and its progress bar shown; a building already finished gets a finish request sent at once.
 * FixedUpdate then refreshes the top-bar labels, map clipping and collect icons, and counts down
 * each flagged building until elapsed time reaches its need time, when it clears the flag and
 * sends the finish request. The diamond helpers share the Gems and ConsumeNum fields, so
 * CityUpgradeNeedGems must run before either resource conversion.
 */
using Common.Audio;
using GameTool;
using NewerGuider;
using System;
using System.Security;
using System.Security.Policy;
using UnityEngine;
using warprotocol;

public partial class MainCityManarge : GameBehaviour
{
    /// <summary>
    /// Rebuilds timer state from server data. Run it whenever the scene becomes active or regains
    /// focus, because OnDisable and focus loss clear the upgrade flags and cancel every Invoke
    /// timer. Every building follows the same rule: an Uptime of 0 means no upgrade is running;
    /// otherwise elapsed = NowTime - Uptime decides between showing the bar and finishing now.
    /// </summary>
    private void JudgeUpgradeState()
    {
        #region 判断是否显示资源增长
        // A boost entry found in itemfuninfo copies its endtime into the countdown field that
        // ResourceIncrementTimer reads. A missing entry leaves the field at its previous value.
        if (GameManager.Instance.UserInfo.itemfuninfo.Find(x => x.itemid == (int)FunItems.FunItem_Food) != null)//粮食增长
        {
            FoodendIncrementTime = GameManager.Instance.UserInfo.itemfuninfo.Find(x => x.itemid == (int)FunItems.FunItem_Food).endtime;
        }
        if (GameManager.Instance.UserInfo.itemfuninfo.Find(x => x.itemid == (int)FunItems.FunItem_Money) != null)//金币增长
        {
            MoneyIncrementTime = GameManager.Instance.UserInfo.itemfuninfo.Find(x => x.itemid == (int)FunItems.FunItem_Money).endtime;
        }
        if (GameManager.Instance.UserInfo.itemfuninfo.Find(x => x.itemid == (int)FunItems.FunItem_Weapon) != null)//军需增长
        {
            ArmsIncrementTime = GameManager.Instance.UserInfo.itemfuninfo.Find(x => x.itemid == (int)FunItems.FunItem_Weapon).endtime;
        }

        // The IsInvoking guard stops repeated calls from stacking several one-second timers, each
        // of which would decrement the boost countdowns.
        if (!IsInvoking("ResourceIncrementTimer"))
            InvokeRepeating("ResourceIncrementTimer", 0, 1f);

        #endregion

        #region 判断是否显示限时礼包
        // The gift button is handled only while it still exists under FootGroup; once it has been
        // destroyed, later calls skip this block.
        if (FootGroup.Find("rightBtn/OnlineGiftBtn") != null)
        {
            // If onlinegiftflag has no entry in the local gift table, the button is removed.
            if (!GameManager.Instance
                .LocalPBOnlineGiftictionary
                .ContainsKey(GameManager.Instance.UserInfo.onlinegiftflag))
            {
                GameObject.Destroy(FootGroup.Find("rightBtn/OnlineGiftBtn").gameObject);                
                // Destroy only takes effect at the end of the frame, so the delayed refresh runs
                // after the button has actually left the hierarchy.
                Invoke("RefreshActivityGroupState",0.2f);
            }
            else
            {
                 if (!IsInvoking("OnlineGiftTimer"))
                    InvokeRepeating("OnlineGiftTimer", 0, 1f);
            }
           
        }
        #endregion
        // The finish queue lists each building whose upgrade completed while the scene was not
        // tracking it. It is rebuilt from scratch on every call, so entries from an earlier pass
        // cannot remain.
        UpgradeFinishQueueIndex = 0;
        UpgradeFinishQueue.Clear();
        #region 判断是否有队列  主基地
        // Example: with MainCityUpgradeNeedTime 540 and Uptime 1000, NowTime 1300 gives elapsed
        // 300 < 540, so the bar is shown and FixedUpdate finishes the countdown. At NowTime 1600,
        // elapsed is 600 ≥ 540, and the finish request is sent here instead.
        if (GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.MainCity].Uptime != 0)
        {
            if (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.MainCity].Uptime < MainCityUpgradeNeedTime)
            {
                isUpgradeMainCity = true;
                MainCity.transform.Find("MainCityUpgradeBar").gameObject.SetActive(true);
            }
            else
            {
                // Each later finished building overwrites buildingTypeText, so only the queue
                // keeps all of them. LoadNetWork runs before the request is sent.
                buildingTypeText = (int)BuildingTypeState.MainCity;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBuildingUpgradeFinishReq((int)BuildingTypeState.MainCity);
                UpgradeFinishQueue.Add(buildingTypeText);
            }
        }
        #endregion
        #region 判断是否有队列 城防
        // City defence uses the same rule, with its own need time and bar.
        if (GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.CimyDefense].Uptime != 0)
        {
            if (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.CimyDefense].Uptime < CityDefenceUpgradeNeedTime)
            {
                isUpgradeCityDefence = true;
                CityDefence.transform.Find("CityDefenceUpgradeBar").gameObject.SetActive(true);
            }
            else
            {
                buildingTypeText = (int)BuildingTypeState.CimyDefense;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBuildingUpgradeFinishReq((int)BuildingTypeState.CimyDefense);
                UpgradeFinishQueue.Add(buildingTypeText);
            }
        }
        #endregion
        #region 判断是否有队列  兵营
        // Same rule for the barracks. Finishing here does not call SoldierUpGradNotify, unlike the
        // countdown path in FixedUpdate.
        if (GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Brrak].Uptime != 0)
        {
            if (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Brrak].Uptime < BarracksUpgradeNeedTime)
            {
                isUpgradeBarracks = true;
                Barracks.transform.Find("BarracksUpgradeBar").gameObject.SetActive(true);
            }
            else
            {
                buildingTypeText = (int)BuildingTypeState.Brrak;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBuildingUpgradeFinishReq((int)BuildingTypeState.Brrak);
                UpgradeFinishQueue.Add(buildingTypeText);
            }
        }
        #endregion
        #region 判断是否有队列  金矿
        // The gold mine and granary use the same rule. While their flag is set, FixedUpdate also
        // keeps their collect icons hidden.
        if (GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.GoldMineFactory].Uptime != 0)
        {
            if (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.GoldMineFactory].Uptime < GoldOreUpgradeNeedTime)
            {
                isUpgradeGoldOre = true;
                GoldOre.transform.Find("GoldOreUpgradeBar").gameObject.SetActive(true);
            }
            else
            {
                buildingTypeText = (int)BuildingTypeState.GoldMineFactory;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBuildingUpgradeFinishReq((int)BuildingTypeState.GoldMineFactory);
                UpgradeFinishQueue.Add(buildingTypeText);
            }
        }
        #endregion
        #region 判断是否有队列  仓库
        if (GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Granary].Uptime != 0)
        {
            if (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Granary].Uptime < GranaryUpgradeNeedTime)
            {
                isUpgradeGranary = true;
                Granary.transform.Find("GranaryUpgradeBar").gameObject.SetActive(true);
            }
            else
            {
                buildingTypeText = (int)BuildingTypeState.Granary;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBuildingUpgradeFinishReq((int)BuildingTypeState.Granary);
                UpgradeFinishQueue.Add(buildingTypeText);
            }
        }
        #endregion

        // If UserInfo.nowtime is more than 10 seconds behind NowTime, a user-info update is sent
        // with the third-platform authentication item and flag 1.
        if (GameManager.Instance.NowTime - GameManager.Instance.UserInfo.nowtime > 10)//用户平台充值未返回->再次发送认证
        {
            LoadNetWork(false, false);
            int flag = 1;//更新客户端证明需要通知服务器
            GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid,
                (int)FunItems.FunlItemThirdPlatformAuthentication, 0, 0, flag);
        }
    }
    /// <summary>
    /// Formats a duration in seconds using at most two units, largest first; isMore false keeps
    /// only the largest unit. Examples: 60 → "60秒" (the first branch includes 60), 125 → "2分5秒",
    /// 3725 → "1時2分", 90000 → "1天1時", and 3725 with isMore false → "1時". Zero and negative values
    /// fall into the first branch and print as seconds.
    /// </summary>
    public static string TimeFormat(float upgradeTime, bool isMore = true)
    {
        string timeStr = string.Empty;
        if (upgradeTime <= 60)
        {
            timeStr = string.Format("{0}秒", upgradeTime);
        }
        else if (upgradeTime < 3600)
        {
            if (isMore)
            {
                // Only the minutes are truncated to an integer. The seconds come from a float
                // modulo, so a fractional input keeps its fraction.
                timeStr = string.Format("{0}分{1}秒", (int)upgradeTime / 60, upgradeTime % 60);
            }
            else
            {
                timeStr = string.Format("{0}分", (int)upgradeTime / 60);
            }
        }
        else if (upgradeTime < 86400)
        {
            if (isMore)
            {
                // Takes the remainder after whole hours and converts it to whole minutes: 3725 %
                // 3600 = 125, and 125 / 60 = 2.
                timeStr = string.Format("{0}時{1}分", (int)upgradeTime / 3600, (int)(upgradeTime % 3600) / 60);
            }
            else
            {

                timeStr = string.Format("{0}時", (int)upgradeTime / 3600);
            }
        }
        else
        {
            if (isMore)
            {
                // Whole days, then whole hours from the remainder: 90000 / 86400 = 1, and 3600 /
                // 3600 = 1.
                timeStr = string.Format("{0}天{1}時", (int)upgradeTime / 86400, (int)(upgradeTime % 86400) / 3600);
            }
            else
            {
                timeStr = string.Format("{0}天", (int)upgradeTime / 86400);
            }
        }
        return timeStr;
    }
    /// <summary>
    /// 限时礼包格式化
    /// </summary>
    /// <param name="upgradeTime"></param>
    /// <returns></returns>
    public static string OnlineGiftTimeFormat(float upgradeTime)
    {
        // Builds an mm:ss countdown with zero-padded fields, such as 5 → "00:05" and 125 →
        // "02:05". An input of 3600 or more matches no branch and returns an empty string.
        string timeStr = string.Empty;
        if (upgradeTime < 60)
        {
            if (upgradeTime < 10)
            {
                timeStr = string.Format("00:0{0}", upgradeTime);
            }
            else
            {
                timeStr = string.Format("00:{0}", upgradeTime);
            }

        }
        else if (upgradeTime < 3600)
        {
            string minute = string.Empty;
            string second = string.Empty;
            if (((int)upgradeTime / 60) < 10)
            {
                minute = "0" + ((int)upgradeTime / 60);
            }
            else
            {
                minute = string.Empty + ((int)upgradeTime / 60);
            }

            // Seconds use the float remainder, so the padding depends on the value being under 10,
            // not on a digit count.
            if (upgradeTime % 60 < 10)
            {
                second = "0" + (upgradeTime % 60);
            }
            else
            {
                second = string.Empty + (upgradeTime % 60);
            }
            timeStr = string.Format("{0}:{1}", minute, second);
        }
        return timeStr;
    }
    /// <summary>
    /// 判断一周中的某天  
    /// </summary>
    /// <returns></returns>
    public static bool JudgeWeek(string openlimit, ref string str)
    {
        // DayOfWeek numbers Sunday as 0, matching case "0" below, so week is compared directly
        // with each openlimit entry. Example: openlimit "1|3|5" on a Wednesday sets str to "一、三、五"
        // and returns true.
        int week = (int)Tool.GetTime(GameManager.Instance.NowTime).DayOfWeek;
        System.Text.StringBuilder result = new System.Text.StringBuilder(string.Empty);
        bool isTrue = false;
        string[] time = openlimit.Split('|');
        for (int i = 0; i < time.Length; i++)
        {
            // Empty segments, such as those from a leading, trailing or doubled '|', are skipped.
            // A non-empty entry outside 0–6 adds only the separator.
            if (time[i].Length > 0)
            {
                switch (time[i])
                {
                    case "0":
                        result.Append("日");
                        break;
                    case "1":
                        result.Append("一");
                        break;
                    case "2":
                        result.Append("二");
                        break;
                    case "3":
                        result.Append("三");
                        break;
                    case "4":
                        result.Append("四");
                        break;
                    case "5":
                        result.Append("五");
                        break;
                    case "6":
                        result.Append("六");
                        break;
                }
                result.Append("、");

                if (!isTrue && (time[i] == week.ToString()))
                {
                    isTrue = true;
                }
            }
        }

        // Drops the trailing separator, so openlimit must contain at least one non-empty segment.
        str = result.ToString().Substring(0, result.Length - 1);
        return isTrue;
    }
    /// <summary>
    /// Uses the same thresholds as TimeFormat with an upgrade-time prefix, but a zero second unit
    /// is left out: 120 → "升級時間:2分", 125 → "升級時間:2分5秒", 7200 → "升級時間:2時".
    /// </summary>
    private string UpgradeUITimeFormat(float upgradeTime)
    {
        string timeStr = string.Empty;
        if (upgradeTime <= 60)
        {
            timeStr = string.Format("升級時間:{0}秒", upgradeTime);
        }
        else if (upgradeTime < 3600)
        {
            if (upgradeTime % 60 > 0)
            {
                timeStr = string.Format("升級時間:{0}分{1}秒", (int)upgradeTime / 60, (int)upgradeTime % 60);
            }
            else
            {
                timeStr = string.Format("升級時間:{0}分", (int)upgradeTime / 60);
            }
        }
        else if (upgradeTime < 86400)
        {
            if ((int)(upgradeTime % 3600) / 60 > 0)
            {
                timeStr = string.Format("升級時間:{0}時{1}分", (int)upgradeTime / 3600, (int)(upgradeTime % 3600) / 60);
            }
            else
            {
                timeStr = string.Format("升級時間:{0}時", (int)upgradeTime / 3600);
            }
        }
        else
        {
            if ((int)(upgradeTime % 86400) / 3600 > 0)
            {
                timeStr = string.Format("升級時間:{0}天{1}時", (int)upgradeTime / 86400, (int)(upgradeTime % 86400) / 3600);
            }
            else
            {
                timeStr = string.Format("升級時間:{0}天", (int)upgradeTime / 86400);
            }
        }
        return timeStr;
    }
    /// <summary>
    /// 城市升级所需要的 砖石
    /// </summary>
    /// <param name="CityUpgradeNeedTime">所需时间</param>
    /// <returns></returns>
    private int CityUpgradeNeedGems(float CityUpgradeNeedTime)
    {
        //判断所需时间可以转换成砖石的值
        if ((CityUpgradeNeedTime / GameManager.Instance.timeConversionDiamond) > 0 && (CityUpgradeNeedTime % GameManager.Instance.timeConversionDiamond) > 0)
        {
            // Rounds up whenever time is left over. At a rate of 60, 150 s gives 2.5 → 3 gems and
            // 120 s gives exactly 2. Because the division is floating point, 30 s gives 0.5, which
            // is greater than 0, so it lands here as 0 + 1 = 1.
            Gems = (int)(CityUpgradeNeedTime / GameManager.Instance.timeConversionDiamond) + 1;
        }
        else if ((CityUpgradeNeedTime / GameManager.Instance.timeConversionDiamond) > 0)
        {
            Gems = (int)CityUpgradeNeedTime / GameManager.Instance.timeConversionDiamond;
        }
        else
        {
            // Only a time of zero or less reaches this branch, so the result is never below 1. The
            // value is also stored in Gems, which both conversion methods below use as their
            // starting point.
            Gems = 1;
        }
        return Gems;
    }
    /// <summary>
    /// 将耗费的资源转化为对应的砖石
    /// </summary>
    /// <returns></returns>
    private int CityUpgradeNeedConsumeCoinNumToGems(int _ConsumeNum)
    {
        // Starts from the time cost held in Gems, so CityUpgradeNeedGems must already have run for
        // the same upgrade.
        ConsumeNum = Gems;
        //将金币资源转换为砖石
        if ((_ConsumeNum / GameManager.Instance.coinConversionDiamond) > 0 && (_ConsumeNum % GameManager.Instance.coinConversionDiamond) > 0)
        {
            // Integer ceiling of coins over coinConversionDiamond. At a rate of 1000, 2500 coins
            // add 3 and 2000 coins add 2, so Gems 3 plus 2500 coins returns 6.
            ConsumeNum += ((_ConsumeNum / GameManager.Instance.coinConversionDiamond) + 1);
        }
        else if ((_ConsumeNum / GameManager.Instance.coinConversionDiamond) > 0)
        {
            ConsumeNum += (_ConsumeNum / GameManager.Instance.coinConversionDiamond);
        }
        else
        {
            // Below one unit of the rate, any positive amount still adds one diamond and zero adds
            // nothing. The total is held at a minimum of 1.
            ConsumeNum = Math.Max(ConsumeNum + (_ConsumeNum > 0 ? 1 : 0), 1);
        }
        return ConsumeNum;
    }
    /// <summary>
    /// 将耗费的资源转化为对应的砖石
    /// </summary>
    /// <returns></returns>
    private int CityUpgradeNeedConsumeNumToGems(int _ConsumeNum)
    {
        // Same computation as the coin version, using foodConversionDiamond and the same Gems
        // starting point.
        ConsumeNum = Gems;
        //将资源转换为砖石
        if ((_ConsumeNum / GameManager.Instance.foodConversionDiamond) > 0 && (_ConsumeNum % GameManager.Instance.foodConversionDiamond) > 0)
        {
            ConsumeNum += ((_ConsumeNum / GameManager.Instance.foodConversionDiamond) + 1);
        }
        else if ((_ConsumeNum / GameManager.Instance.foodConversionDiamond) > 0)
        {
            ConsumeNum += (_ConsumeNum / GameManager.Instance.foodConversionDiamond);
        }
        else
        {
            ConsumeNum = Math.Max(ConsumeNum + (_ConsumeNum > 0 ? 1 : 0), 1);
        }
        return ConsumeNum;
    }
    /// <summary>
    /// Runs every physics step. waitTime limits the currency labels and the notch adjustment to
    /// once per 0.5 s of fixed time. The map clip, safe-time label, collect icons and upgrade
    /// countdowns update on every step.
    /// </summary>
    void FixedUpdate()
    {
        waitTime -= Time.fixedDeltaTime;
        if (waitTime <= 0)
        {
            waitTime = 0.5f;
            CoinsNumLabel.text = GameManager.Instance.UserInfo.gold.ToString();
            GemsNumLabel.text = GameManager.Instance.UserInfo.diamond.ToString();
            FoodsNumLabel.text = GameManager.Instance.UserInfo.food.ToString();
            if (Config.IsIphoneX && Screen.orientation == ScreenOrientation.LandscapeRight)//解决自动刘海屏右边
            {
                rightBtn.localPosition = new Vector3(-40, rightBtn.localPosition.y, 0);
            }
        }
        // If the scroll view has been scaled below 1, the clip width becomes localScale × 1280
        // (0.8 gives 1024) and the clip offset follows the view's position. The scale is then
        // reset to 1, so this block acts again only after something scales the view down.
        float localScale = transform.Find("CenterPanel/CenterScrollView").localScale.x;//设置地图缩放系数
        if (localScale < 1)
        {
            Vector4 clipRange = transform.Find("CenterPanel/CenterScrollView").GetComponent<UIPanel>().clipRange;
            clipRange.z = localScale * 1280;
            transform.Find("CenterPanel/CenterScrollView").GetComponent<UIPanel>().clipRange = clipRange;
            transform.Find("CenterPanel/CenterScrollView").GetComponent<UIPanel>().clipOffset = new Vector2(-transform.Find("CenterPanel/CenterScrollView").localPosition.x, -transform.Find("CenterPanel/CenterScrollView").localPosition.y);
            transform.Find("CenterPanel/CenterScrollView").localScale = Vector3.one;
        }
        // Protection time left, in seconds. Zero or less shows "0" instead of a formatted
        // duration.
        int safeTime = GameManager.Instance.UserInfo.safeTime - GameManager.Instance.NowTime;
        if (safeTime <= 0)
        {
            transform.Find("TopPanel/SafeTimes/NumLabel").GetComponent<UILabel>().text = "0";
        }
        else
        {
            transform.Find("TopPanel/SafeTimes/NumLabel").GetComponent<UILabel>().text = TimeFormat(safeTime);
        }

        // The gold collect icon needs all four conditions: no newbie guide, no gold-mine upgrade
        // running, the building's Handle menu hidden, and at least 180 s since the last
        // collection.
        if (!GameManager.Instance.UserInfo.isNewGuider && !isUpgradeGoldOre && !GoldOre.transform.Find("Handle").gameObject.activeSelf && GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.GoldMineFactory].Collecttime >= 180)//显示采集图标
        {
            GoldOre.transform.Find("CollectGoldIcon").gameObject.SetActive(true);
        }
        else
        {
            GoldOre.transform.Find("CollectGoldIcon").gameObject.SetActive(false);
        }
        // The granary icon follows the same four conditions, using its own flag, Handle and
        // Collecttime.
        if (!GameManager.Instance.UserInfo.isNewGuider && !isUpgradeGranary && !Granary.transform.Find("Handle").gameObject.activeSelf && GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Granary].Collecttime >= 180)//显示采集图标
        {
            Granary.transform.Find("CollectFootIcon").gameObject.SetActive(true);
        }
        else
        {
            Granary.transform.Find("CollectFootIcon").gameObject.SetActive(false);
        }

        #region 更新升级时间
        // Each running upgrade shows remaining = need - elapsed and a slider of elapsed / need.
        // For example, need 540 and elapsed 270 give "4分30秒" and 0.5. When elapsed reaches need,
        // the flag is cleared before the finish request is sent, so the request goes out once per
        // upgrade.
        if (isUpgradeMainCity)
        {
            float upgradeTime = (int)MainCityUpgradeNeedTime - (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.MainCity].Uptime);

            MainCity.transform.Find("MainCityUpgradeBar/value").GetComponent<UILabel>().text = TimeFormat(upgradeTime);
            MainCity.transform.Find("MainCityUpgradeBar").GetComponent<UISlider>().value = (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.MainCity].Uptime) / MainCityUpgradeNeedTime;//更新进度条
            if (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.MainCity].Uptime >= MainCityUpgradeNeedTime)
            {
                isUpgradeMainCity = false;
                MainCity.transform.Find("MainCityUpgradeBar").gameObject.SetActive(false);
                buildingTypeText = (int)BuildingTypeState.MainCity;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBuildingUpgradeFinishReq((int)BuildingTypeState.MainCity);
                // Finishing the main city also advances the model guide when it is at either of
                // the two steps below; both call the battle step with 0.
                int guiderSetup = PlayerOpenModelGuideHelp.mInstance.GetGuideSetup();
                //这里处理新手指引升级完成界面的步骤 ->如果正在指引登临战界面   登临战科技等级到1级-> 施工完成
                //如果正在指引武将界面
                if (guiderSetup == (int)PlayerNewerGuideEnum.OpenWarOrHero)
                {
                    PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
                }
                //如果正在指引开服冲级界面
                else if (guiderSetup == (int)PlayerNewerGuideEnum.OpenSeverRuch)
                {
                    PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
                }
            }
        }
        if (isUpgradeCityDefence)
        {
            float upgradeTime = (int)CityDefenceUpgradeNeedTime - (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.CimyDefense].Uptime);
            CityDefence.transform.Find("CityDefenceUpgradeBar/value").GetComponent<UILabel>().text = TimeFormat(upgradeTime);
            CityDefence.transform.Find("CityDefenceUpgradeBar").GetComponent<UISlider>().value = (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.CimyDefense].Uptime) / CityDefenceUpgradeNeedTime;//更新进度条
            if (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.CimyDefense].Uptime >= CityDefenceUpgradeNeedTime)
            {
                isUpgradeCityDefence = false;
                CityDefence.transform.Find("CityDefenceUpgradeBar").gameObject.SetActive(false);
                buildingTypeText = (int)BuildingTypeState.CimyDefense;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBuildingUpgradeFinishReq((int)BuildingTypeState.CimyDefense);
            }
        }
        if (isUpgradeBarracks)
        {
            float upgradeTime = (int)BarracksUpgradeNeedTime - (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Brrak].Uptime);
            Barracks.transform.Find("BarracksUpgradeBar/value").GetComponent<UILabel>().text = TimeFormat(upgradeTime);
            Barracks.transform.Find("BarracksUpgradeBar").GetComponent<UISlider>().value = (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Brrak].Uptime) / BarracksUpgradeNeedTime;//更新进度条
            if (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Brrak].Uptime >= BarracksUpgradeNeedTime)
            {
                isUpgradeBarracks = false;
                Barracks.transform.Find("BarracksUpgradeBar").gameObject.SetActive(false);
                // Barracks completion also notifies DataManager before the finish request is sent.
                DataManager.Instanta.SoldierUpGradNotify();
                buildingTypeText = (int)BuildingTypeState.Brrak;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBuildingUpgradeFinishReq((int)BuildingTypeState.Brrak);
            }
        }
        if (isUpgradeGoldOre)
        {
            float upgradeTime = (int)GoldOreUpgradeNeedTime - (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.GoldMineFactory].Uptime);
            GoldOre.transform.Find("GoldOreUpgradeBar/value").GetComponent<UILabel>().text = TimeFormat(upgradeTime);
            GoldOre.transform.Find("GoldOreUpgradeBar").GetComponent<UISlider>().value = (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.GoldMineFactory].Uptime) / GoldOreUpgradeNeedTime;//更新进度条
            if (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.GoldMineFactory].Uptime >= GoldOreUpgradeNeedTime)
            {
                isUpgradeGoldOre = false;
                GoldOre.transform.Find("GoldOreUpgradeBar").gameObject.SetActive(false);
                buildingTypeText = (int)BuildingTypeState.GoldMineFactory;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBuildingUpgradeFinishReq((int)BuildingTypeState.GoldMineFactory);
            }
        }
        if (isUpgradeGranary)
        {
            float upgradeTime = (int)GranaryUpgradeNeedTime - (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Granary].Uptime);
            Granary.transform.Find("GranaryUpgradeBar/value").GetComponent<UILabel>().text = TimeFormat(upgradeTime);
            Granary.transform.Find("GranaryUpgradeBar").GetComponent<UISlider>().value = (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Granary].Uptime) / GranaryUpgradeNeedTime;//更新进度条
            if (GameManager.Instance.NowTime - GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Granary].Uptime >= GranaryUpgradeNeedTime)
            {
                isUpgradeGranary = false;
                Granary.transform.Find("GranaryUpgradeBar").gameObject.SetActive(false);
                buildingTypeText = (int)BuildingTypeState.Granary;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBuildingUpgradeFinishReq((int)BuildingTypeState.Granary);
            }
        }
        #endregion
    }
    /// <summary>
    /// Re-enables the gold harvest button's collider and sets its icon sprite.
    /// </summary>
    private void DelayedHarvestCoin()
    {
        GoldOre.transform.Find("Handle/GoldOreHarvestBtn").GetComponent<BoxCollider>().enabled = true;
        GoldOre.transform.Find("Handle/GoldOreHarvestBtn/Icon").GetComponent<UISprite>().spriteName = "201057";
    }
    /// <summary>
    /// Re-enables the granary harvest button's collider and sets its icon sprite.
    /// </summary>
    private void DelayedHarvestFoot()
    {
        Granary.transform.Find("Handle/GranaryHarvestBtn").GetComponent<BoxCollider>().enabled = true;
        Granary.transform.Find("Handle/GranaryHarvestBtn/Icon").GetComponent<UISprite>().spriteName = "201059";
    }
    /// <summary>
    /// Copies each building's level and Id from BuildingDictionary into the Lv and Id labels on its
    /// scene object. OnEnable calls it on every activation.
    /// </summary>
    private void LoadBuildingInfo()
    {
        MainCity.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.MainCity].Lv.ToString();
        MainCity.transform.Find("Id").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.MainCity].Id.ToString();
        CityDefence.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.CimyDefense].Lv.ToString();
        CityDefence.transform.Find("Id").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.CimyDefense].Id.ToString();
        Barracks.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Brrak].Lv.ToString();
        Barracks.transform.Find("Id").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Brrak].Id.ToString();
        GoldOre.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.GoldMineFactory].Lv.ToString();
        GoldOre.transform.Find("Id").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.GoldMineFactory].Id.ToString();
        Granary.transform.Find("Lv").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Granary].Lv.ToString();
        Granary.transform.Find("Id").GetComponent<UILabel>().text = GameManager.Instance.BuildingDictionary[(int)BuildingTypeState.Granary].Id.ToString();
    }
    /// <summary>
    /// Ends the opening story. The plot UI is destroyed after 0.5 s, and the rename UI opens with
    /// the current name filled in, with both of its buttons routed to ClickButton. The per-user
    /// BJSound preference, set to 0 in Start, goes back to 1, and the background music stopped
    /// there is resumed.
    /// </summary>
    public void OnPlotGuideEnd()
    {
        Destroy(PlotGuideUI, 0.5f);
        RandomNameUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RandomNameUI], transform);
        UIEventListener.Get(RandomNameUI.transform.Find("RandomBtn").gameObject).onClick = ClickButton;
        UIEventListener.Get(RandomNameUI.transform.Find("OkAmendBtn").gameObject).onClick = ClickButton;
        RandomNameUI.transform.Find("NewNameInput/NewName").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.name;
        PlayerPrefs.SetInt(GameManager.Instance.UserInfo.uid + "BJSound", 1);
        GameManager.Instance.AudioManager.PlayBackgroundMusic(AudioName.MainViewBJ);//播放背景音
    }
}
