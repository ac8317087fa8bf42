/*
 * Holds static helpers for dialogs and rewards. RechargeBox-based dialogs handle recharge, store
 * and purchase. Activity checks compare times against BZListUIScene.nowTime, and floating message
 * boxes are built here. PutItem sends a reward id, by numeric range, to a handler that updates
 * local player state and may report the grant. GetIconById and the quality helpers use the same id
 * ranges for lookups. ComputeLvByExp and UpGradeRatio read the upgrade table through a callback
 * that picks the exp column. ToStore keeps its arguments in static fields until the dialog is
 * confirmed. The file also holds MissionFlagExecu, the PromptBox component and QuickPromptUIScene,
 * which shows a message and hides it after one second.
 */
using UnityEngine;
using System.Collections;
using GameData;
using System;
using System.Collections.Generic;
using cyletor;
using RechargeSystem;
using warprotocol;

public static class ExtraHelper
{
    /// <summary>
    /// Maps a T2 to a T1; the level helpers use it to read one threshold column from each
    /// PBUpgradeProperty.
    /// </summary>
    public delegate T1 CallBack<T1,T2>(T2 t);

    #region 【充值】
    public static void ToRecharge(string content, Action<RechargeUIControl> toRechargeHandler)
    {
        RechargeBox box = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox", true);
        box.Content.text = content;
        box.ToRechargeHandler = toRechargeHandler;
        
    }
    #endregion


    #region 【商店跳转】
    /// <summary>
    /// Hold ToStore's arguments from the moment the dialog opens until it is confirmed; a second
    /// call before confirmation overwrites the first.
    /// </summary>
    static Action _handler;
    static RESOURCES_LOAD_PREFABS _resoure;
    public static void ToStore(RESOURCES_LOAD_PREFABS resoure,string message,Action handler = null)
    {
        RechargeBox box = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox", true);
        
        box.confirmLabel.text = "去商店";
        box.Content.text = message;
        _handler = handler;
        _resoure = resoure;
        // The parameterless overload is bound, so on confirm it reads the static fields set above.
        box.commonHandler = ToStore;

        
    }
    static void ToStore()
    {
        // The callback runs before the active scene is destroyed, then is cleared so it fires only
        // once.
        if(_handler != null)
        {
            _handler();
        }
        _handler = null;
        //主城销毁主城界面
        UIManager.Instance.DestoryActiveScene();
        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.ShopManager);

            // The prefab name is assigned after LoadPrefab returns; _resoure is not cleared.
            ShopManager.OpenUIPrefabName = _resoure;
    }
    #endregion

    #region 【商品兑换】

    public static void ToDiamondConvert(int buyTpye,Action buyHandler = null)
    {
        // Only buyTpye 1 and 6 get a message; any other value opens the box with empty content.
        string content = string.Empty;
        //1：金币 2:钻石 5：经验 6：耐力
        if(buyTpye == 1 )
        {
            content = "金幣不足,請購買吧";
        }
        else if(buyTpye == 6 )
        {
            content  = "糧食不足,請購買吧";
        }
        RechargeBox recharge = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox",true);
        recharge.confirmLabel.text = "購買";
        recharge.Content.text = content;
        // On confirm, the box is destroyed and the buy type is stored in a static field before the
        // convert panel opens, so the panel can read it.
        recharge.commonHandler = delegate() 
        {
            GameObject.Destroy(recharge.gameObject);
            DiamondConvertUIScene.buyType = buyTpye;
            UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert",true)._confirmHandler = buyHandler;
        };

        
    }
    #endregion


    #region 判断是否活动开始
    public static bool IsAcitiOpening(int id)
    {
        // If no activity matches the id, both times stay 0 and are passed to Tool.IsOpeningTime as
        // they are.
        int startTime = 0, endTime = 0;
        SCActivityTime value = GameManager.Instance.listActivityTime.Find(p => p.id == id);
        if (value != null)
        {
            startTime = value.begintime;
            endTime = value.endtime;
        }
        
        return Tool.IsOpeningTime(startTime,endTime, BZListUIScene.nowTime);
    }
    #endregion

    #region 判断充值礼包是否活动开始
    public static bool IsGiftAcitiOpening(int type)
    {
        int startTime = 0, endTime = 0;
        SCGiftActivityProperty value = GameManager.Instance.listSCGiftActiProperty.Find(p => p.type == type);
        if (value != null)
        {
            startTime = value.Startime;
            endTime = value.Endtime;
        }
       
        return Tool.IsOpeningTime(startTime,endTime,BZListUIScene.nowTime);
    }
    #endregion

    #region 判断任务活动按钮是否活动开始
    public static bool IsQuestActiOpening(int type)
    {
        // True if any mission of that type exists; no time is checked.
        OneQuest value = GameManager.Instance.MissionList.Find(p =>
        { 
            return p.type == type;
        });
        return value == null ? false : true;
    }
    #endregion

    #region 【飘字】

    /// <summary>
    /// Loads a new MessageBox prefab on each call and parents it under the UIRoot child "Camera",
    /// with sorting order 2 and depth 50. The box is returned so callers can attach a handler.
    /// </summary>
    public static PromptBox PromptBox(string mes)
    {
        GameObject prefab = Resources.Load<GameObject>(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox]);

        GameObject go = Global.FindChild(UIRoot.list[0].transform, "Camera");

        GameObject goParent = NGUITools.AddChild(go, prefab);

        PromptBox box = goParent.GetComponent<PromptBox>();
        box.Set(mes, 2, 50);
        return box;

    }
    #endregion
    #region 【道具领取】
    public static void PutItem(OneItem item, bool isCityShop = false, string reason = "")
    {
        PutItem(new int[] { item.id, item.num }, isCityShop, reason);
    }
    public static string PutItem(int[] bunustip, bool isCityShop = false,string reason ="")
    {
        // Routes by id range: 1–50 to PutNotItem, 120001–129999 to PutItemTable, 110001–119999 to
        // PutGeneral, 151001–159999 to PutArmsChip. Any other id grants nothing and returns an
        // empty string. The return value is a sprite name, for example the item icon for 120005.
        int id = bunustip[0];
        if (1 <= id && id <= 50)
        {
            return PutNotItem(bunustip, isCityShop, reason);
        }
        else if (120001 <= id && id <= 129999)
        {
            return PutItemTable(bunustip, isCityShop);
        }
        else if (110001 <= id && id <= 119999)
        {
            return PutGeneral(bunustip, isCityShop);
        }
        else if (151001 <= id && 159999 >= id)
        {
            return PutArmsChip(bunustip, isCityShop);
        }
        return string.Empty;
    }

    static string PutArmsChip(int[] bunustip,bool isCityShop)
    {
        string str = string.Empty;
        // The sprite name is "Item_" plus the id, the same form GetIconById builds for this range.
        str = "Item_" + bunustip[0];
        StudyObtainUIScene.ChipObtainHandler(new OneStudy() { id =bunustip[0], num = bunustip[1] });
        // When isCityShop is true, the grant is not reported to profilerTool; the other Put
        // methods follow the same rule.
        if (!isCityShop)
        {
            //上报法宝碎片id：碎片数
            ChannelManager.Instance.profilerTool.GiveItemBonus(bunustip[0], bunustip[1]);
        }
        return str;
    }
    static string PutGeneral(int[] bunustip,bool isCityShop)
    {
        string str = string.Empty;
        // An id missing from the generals table returns an empty string and grants nothing.
        if (!GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(bunustip[0]))
        {
            return string.Empty;
        }
        Hero hero = GameManager.Instance.HeroList.Find(p => p.id == bunustip[0]);
        PBGeneralsProperty grneralProperty = GameManager.Instance.LocalPBGeneralsDictionary[bunustip[0]];

        str = grneralProperty.Resources.ToString();
        //获得新英雄
        if (hero == null)
        {
                Hero newHero = GameManager.Instance.InstantaHero(bunustip[0]);
        }
        //转化为武魂
        else
        {
            int[] soul = DataManager.Instanta.StrConvertInts(grneralProperty.GeneralsSoul, ':');
            Item oldItem = GameManager.Instance.ItemList.Find(p => p.id == soul[0]);
            // The soul id must exist in ItemDictionary, or the indexer throws. The count is raised
            // there, and the item is added to ItemList only when no entry with that id is present,
            // which avoids duplicates.
            Item newItem = GameManager.Instance.ItemDictionary [soul[0]];
            newItem.num += soul[1];
            if (oldItem == null)
            {
                GameManager.Instance.ItemList.Add(newItem);
            }
            if (!isCityShop)
            {
                //上报道具id：道具数
                ChannelManager.Instance.profilerTool.GiveItemBonus(soul[0], soul[1]);
            }
            
        }
        return str;
    }

    //道具表、本地是独一份的需要后台操作
    static string PutItemTable(int[] bunustip,bool isCityShop)
    {
        string str = string.Empty;
        
        if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(bunustip[0]))
        {
            return string.Empty;
        }
       
        PBItemProperty local = GameManager.Instance.LocalPBItemDictionary[bunustip[0]];

        str = local.Icon.ToString();

        // For Type 9, each "id:num" in RewardID is applied, with only ids 1, 2 and 6 adding gold,
        // diamond and food; other ids are skipped. Example: entries "1:100" and "6:20" add 100
        // gold and 20 food. The use request always passes count 1, whatever bunustip[1] is.
        if (local.Type == 9)
        {
            string[] reawrds = DataManager.Instanta.TrimEnd(local.RewardID, '|');
            foreach (string reward in reawrds)
            {
                //0物品id1:数量
                int[] value = DataManager.Instanta.StrConvertInts(reward, ':');
                int id = value[0];
                int num = value[1];
                if (id == 1)
                {
                    GameManager.Instance.UserInfo.gold += num;
                }
                else if (id == 2)
                {
                    GameManager.Instance.UserInfo.diamond += num;
                }
                else if (id == 6)
                {
                    GameManager.Instance.UserInfo.food += num;
                }
            }
            GameManager.Instance.NetworkManager.SendUseGoodsReq(2, bunustip[0], 1,0);

        }
        else
        {
            // Any other type adds bunustip[1] to the ItemDictionary entry, which must exist, and
            // adds the item to ItemList only if no entry with that id is already there.
            Item find = GameManager.Instance.ItemList.Find(p => p.id == bunustip[0]);
            Item old =  GameManager.Instance.ItemDictionary[bunustip[0]];
            old.num += bunustip[1];

            if (find == null)
            {
                GameManager.Instance.ItemList.Add(old);
            }
        }
        
        if (!isCityShop)
        {
            //上报道具id：道具数
            ChannelManager.Instance.profilerTool.GiveItemBonus(bunustip[0], bunustip[1]);
        }
        return str;
    }
    static string PutNotItem(int[] bunustip,bool isCityShop,string reason ="")
    {
        string str = string.Empty;

        // Even currency ids must be in LocalPBItemDictionary, since the indexer throws on a
        // missing key; the icon name comes from that entry.
        PBItemProperty local = GameManager.Instance.LocalPBItemDictionary[bunustip[0]];

        str = local.Icon.ToString();

        // Only ids 1, 2, 5, 6, 8, 9, 11, 14 and 19 change state, and only 1, 2 and 6 are reported.
        // Any other id in 1–50 returns the icon without granting anything.
        switch (bunustip[0])
        {
            case 1:
                GameManager.Instance.UserInfo.gold += bunustip[1];
                if (!isCityShop)
                {
                    //上报游戏币数量
                    ChannelManager.Instance.profilerTool.GiveCoinBonus(bunustip[1]);
                }
                break;
            case 2:
                GameManager.Instance.UserInfo.diamond += bunustip[1];
                if (!isCityShop)
                {
                    //上报钻石数量
                    ChannelManager.Instance.profilerTool.GiveDiamonBonus(bunustip[1],reason);
                }
                break;

            case 5:
                // The new total exp is passed to LvByExp with "UserExp" to get the level; the
                // value it returns through preExp is stored as nextExp.
                GameManager.Instance.UserInfo.exp += bunustip[1];
                int preExp = 0;
                GameManager.Instance.UserInfo.lv = GameManager.Instance.LvByExp(GameManager.Instance.UserInfo.exp, ref preExp, "UserExp");
                GameManager.Instance.UserInfo.nextExp = preExp;
                break;
            case 6:
                GameManager.Instance.UserInfo.food += bunustip[1];
                if (!isCityShop)
                {
                    //上报玩家耐力数量
                    ChannelManager.Instance.profilerTool.GiveFoodBonus(bunustip[1]);
                }
                break;
            case 8:
                GameManager.Instance.PVPBaseData.PvpHonors += bunustip[1];
                break;
            case 9:
                GameManager.Instance.PVPBaseData.PvpScores += bunustip[1];
                break;
            case 11:
                ArmyMainUIScene.armyMoney += bunustip[1];
                break;
            case 14:
                // Without an army, the exp for this id is dropped.
                if (GameManager.Instance.UserInfo.isHaveArmy)
                {
                    GameManager.Instance.UserInfo.armyInfo.exp += bunustip[1];
                }
                break;
            case 19:
                GameManager.Instance.worldBossBaseInfo.coin += bunustip[1];
                break;
        }
        return str;
    }
    #endregion


    #region 根据道具id返回图标名称和名字
    public static string[] GetIconById(int id)
    {
        // Index 0 holds the sprite name and index 1 the display name; an unknown id returns two
        // nulls.
        string[] icon = new string[2];
        // Same range test as PutArmsChip; the name is the arms name plus a fixed suffix.
        if (151001 <= id && 159999 >= id)
        {
            PBArmsProperty arms = DataManager.Instanta.LocalArmsList.PBArmsList.Find(p=>p.ID == id);
            if(arms ==null)
            {
                return new string[2];
            }
            icon[0] = "Item_" + id;
            icon[1] = arms.Name + "碎片";
            return icon;
        }
        else if (110001 <= id && id <= 119999)
        {
            if (!GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(id))
            {
                return new string[2];
            }
            PBGeneralsProperty generals = GameManager.Instance.LocalPBGeneralsDictionary[id];
            icon[0] = generals.Resources.ToString();
            icon[1] = generals.Name;
            return icon;
        }
        // Every other id, including currencies 1–50, is looked up in the item table.
        if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(id))
        {
            return new string[2];
        }
        PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[id];
        
        icon[1] = item.Name;
        icon[0] = item.Icon.ToString();
        return icon;
    }
    #endregion

    #region 【根据id返回道具品质】
    public static Color GetPropQuality(int id)
    {
        Color color = Color.white;
        // The generals lookup is unguarded and throws for an id in this range that is not in the
        // table.
        if (110001 <= id && id <= 119999)
        {
            int thetitle = GameManager.Instance.LocalPBGeneralsDictionary[id].Thetitle;
            color = DataManager.Instanta.GetColorByHeroTitleLv(thetitle);
        }
        else if (150001 <= id && 159999 >= id)
        {
            color = DataManager.Instanta.GetColorByHeroTitleLv(3);
        }
        else if (GameManager.Instance.LocalPBItemDictionary.ContainsKey(id))
        {
            PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[id];
            // Item ID 18 gets level 4 whatever its Type.
            if (item.Type == 5 || item.ID == 18)
            {
                color = DataManager.Instanta.GetColorByHeroTitleLv(4);
            }
            else if (item.Type == 3 || item.Type == 4)
            {
                color = DataManager.Instanta.GetColorByHeroTitleLv(3);
            }
            else if (item.Type == 2)
            {
                color = DataManager.Instanta.GetColorByHeroTitleLv(2);
            }
            else
            {
                // The same shade as the "[FAE4BEFF]" tag in GetPropQualityAreCode, since FA, E4
                // and BE are 250, 228 and 190.
                color = new Color(250 / 255.0f, 228 / 255.0f, 190 / 255.0f);
            }
        }
        else
        {
            // Ids found in no table get level 4.
            color = DataManager.Instanta.GetColorByHeroTitleLv(4);
        }
        return color;
    }
    #endregion

    #region 【根据id返回品质tagCode】
    /// <summary>
    /// Mirrors GetPropQuality branch for branch, but returns a colour tag string from GetColorCode.
    /// </summary>
    public static string GetPropQualityAreCode(int id)
    {
        string qualityCode = "[FAE4BEFF]";
        if (110001 <= id && id <= 119999)
        {
            int thetitle = GameManager.Instance.LocalPBGeneralsDictionary[id].Thetitle;
            qualityCode = GetColorCode(thetitle);
        }
        else if (150001 <= id && 159999 >= id)
        {
            qualityCode = GetColorCode(3);
        }
        else if (GameManager.Instance.LocalPBItemDictionary.ContainsKey(id))
        {
            PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[id];
            if (item.Type == 5 || item.ID == 18)
            {
                qualityCode = GetColorCode(4);
            }
            else if (item.Type == 3 || item.Type == 4)
            {
                qualityCode = GetColorCode(3);
            }
            else if (item.Type == 2)
            {
                qualityCode = GetColorCode(2);
            }
            else
            {
                qualityCode = "[FAE4BEFF]";
            }
        }
        else
        {
           
            qualityCode = GetColorCode(4);
        }
        return qualityCode;
    }
    #endregion

    #region 【返回颜色Code】
        public static string GetColorCode(int lv)
        {
            string qualityCode = "[9EEB5DFF]";
            // Levels 1–5 each map to their own tag; any other value keeps the level-1 tag.
            switch (lv)
            {
                case 1: qualityCode ="[9EEB5DFF]"; break;
                case 2: qualityCode ="[43C4FFFF]"; break;
                case 3: qualityCode= "[FB7AFFFF]"; break;
                case 4: qualityCode = "[FFB260FF]"; break;
                case 5: qualityCode = "[FF0000FF]"; break;
            }
            return qualityCode;
        }
    #endregion

        #region 【升级经验计算】
        /// <summary>
        /// The table must have at least one row, since list[0] is always kept even if its value is
        /// not positive.
        /// </summary>
        public static  int ComputeLvByExp(int exp, out bool isMaxLv, CallBack<int, PBUpgradeProperty> handlerGetLv)
        {
            List<PBUpgradeProperty> list = GameManager.Instance.LocalPBUpgrade.PBUpgradeList;

            List<PBUpgradeProperty> newList = new List<PBUpgradeProperty>();
            newList.Add(list[0]);

            // Keeps rows up to, but not including, the first whose threshold is not positive, so
            // trailing zero rows are dropped.
            for (int i = 1; i < list.Count; i++)
            {
                if (handlerGetLv(list[i]) > 0)
                {
                    newList.Add(list[i]);
                }
                else
                {
                    break;
                }
            }

            // The level is the index of the first threshold above exp. Example: thresholds [0,
            // 100, 300] and exp 150 give level 2. Exp 300 matches nothing, so the level is 3 and
            // isMaxLv is true.
            int lv = newList.FindIndex(p => handlerGetLv(p) > exp);

            lv = lv == -1 ? newList.Count : lv;

            isMaxLv = newList.Count == lv ? true : false;

            return lv;
        }

        /// <summary>
        /// lv is expected to come from ComputeLvByExp with the same callback, and must be at least
        /// 1 because newList[lv - 1] is read.
        /// </summary>
        public static float UpGradeRatio(int lv, int exp, out int reachExp, out int sumExp,  CallBack<int, PBUpgradeProperty> handlerGetLv)
        {
            List<PBUpgradeProperty> list = GameManager.Instance.LocalPBUpgrade.PBUpgradeList;
            List<PBUpgradeProperty> newList = new List<PBUpgradeProperty>();
            newList.Add(list[0]);
            for (int i = 1; i < list.Count; i++)
            {
                if (handlerGetLv(list[i]) > 0)
                {
                    newList.Add(list[i]);
                }
                else
                {

                    break;
                }
            }
            float per = 1f;
            reachExp = 0;
            sumExp = 0;
            // Example with thresholds [0, 100, 300], lv 2 and exp 150: preExp 100 and newExp 300
            // give reachExp 50, sumExp 200 and a ratio of 0.25.
            if (newList.Count != lv)
            {
                int preExp = handlerGetLv(newList[lv - 1]);
                int newExp = handlerGetLv(newList[lv]);
                reachExp = exp - preExp;
                sumExp = newExp - preExp;
                per = (float)reachExp / sumExp;

            }
            else
            {
                // At max level the ratio stays 1, sumExp is the last threshold, and reachExp is
                // the exp beyond it.
                sumExp = handlerGetLv(newList[newList.Count - 1]);
                reachExp = exp - sumExp;
            }
            return per;
        }
    #endregion

        #region 【充值】
        public static void OpenRecharge()
        {
            GameObject goPrefab = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform);
            RechargeSystem.RechargeUIControl recharge = goPrefab.GetComponent<RechargeSystem.RechargeUIControl>();

            // The main city prefab is loaded and set as the recharge panel's return target.
            GameObject city = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);

            recharge.SetReturnPanel(city);
        }
        #endregion

        #region 【vip】
        public static PBVipProperty GetVipForLvProper(int vipType)
        {
            int _vipLv = GameManager.Instance.UserInfo.vipLv;
            // Finds the entry for the given type at the player's current VIP level; List.Find
            // returns null if there is none.
            return GameManager.Instance.LocalPBVip.VipList.Find(p => p.type == vipType && p.Lv == _vipLv);
        }
        #endregion
}

/// <summary>
/// Sends a package to the panel chosen by the static MissionFlag; values not listed are ignored.
/// </summary>
public class MissionFlagExecu
{
    public static int MissionFlag = 0;
    public static void ExecuFlag(SCPackage package)
    {
        switch (MissionFlag)
        {
            case (int)ACTIVITYTYPE.SIGN:
            case (int)ACTIVITYTYPE.ARENAUP:
            case (int)ACTIVITYTYPE.RECRUIT:
            case (int)ACTIVITYTYPE.PVPDOUBLE:
            case (int)ACTIVITYTYPE.SLAVEDOUBLE:
            case (int)ACTIVITYTYPE.PRAYDOUBLE:
            case (int)ACTIVITYTYPE.DOUBLE_STAGE:
            case (int)ACTIVITYTYPE.COPYDOUBLE:
                {
                    UIManager.Instance.GetUI("Panel_PayActivity").Response(package);
                }
                break;
            case (int)ACTIVITYTYPE.ONCE_BAG:
                {
                    UIManager.Instance.GetUI("Panel_OneOffGiftBag").Response(package);
                }
                break;
            case (int)ACTIVITYTYPE.FIRSTRECHARGE:
                {
                    UIManager.Instance.GetUI("Panel_FirstRecharge").Response(package);
                }
                break;
            
        }
    }
}
/// <summary>
/// Message box component that runs an optional handler on close, then destroys or hides itself.
/// </summary>
public class PromptBox : MonoBehaviour
{
    public System.Action handler;
    bool isDestroy;
    public void Set(string contentText ,int sortOrder = 2,int depth = 50,bool isDestroy = true)
    {
        
        UIPanel panel = GetComponent<UIPanel>();
        UILabel box = transform.Find("Content").GetComponent<UILabel>();
        UIButton btn = transform.Find("CloseBtn").GetComponent<UIButton>();
        // Clearing first stops listeners from piling up if Set is called again on the same box.
        btn.onClick.Clear();
        btn.onClick.Add(new EventDelegate(ColoseOnClick));

        gameObject.SetActive(true);
        // A null or empty text keeps the prefab's text; texts of 13 characters or fewer are
        // centred.
        if (!string.IsNullOrEmpty(contentText))
        {
            box.text = contentText;
        }
        if (contentText.Length <= 13)
        {
            box.alignment = NGUIText.Alignment.Center;
        }
        panel.sortingOrder = sortOrder;
        panel.depth = depth;
        // Chooses whether closing destroys the object or only deactivates it.
        this.isDestroy = isDestroy;
        flag = true;
    }
    bool flag = false;
    void ColoseOnClick()
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        if(handler != null)
        {
            handler();
        }
        // The box is only destroyed or hidden if Set has run; the handler is called either way.
        if (flag)
        {
            if (isDestroy)
            {
                GameObject.Destroy(this.gameObject);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
public class QuickPromptUIScene :UIScene
{
    GameObject promptGo;
    public string msg;
    UILabel promptLabel;
    //是否一直显示
    public bool press = false;

    /// <summary>
    /// Lets Start run once; the color property calls it too, so the label is available before Unity
    /// calls Start.
    /// </summary>
    bool isStart = false;
    System.Collections.IEnumerator ienum = null;
    public Color color
    {
        get
        {
            Start();
            return promptLabel.color;
        }
        set
        {
            Start();
            promptLabel.color = value;
        }
    }

    void Start()
    {
        if (isStart)
        {
            return;
        }
        isStart = true;
        promptGo = Global.FindChild(transform, "Sprite_Prompt");
        promptLabel = Global.FindChild<UILabel>(promptGo.transform, "Label");
    }
    /// <summary>
    /// Shows msg; with press set there is no hide timer. Otherwise any running hide coroutine is
    /// stopped first, so each new message gets a full second.
    /// </summary>
    public override void EnableLast()
    {
        promptLabel.text = msg;
        if (press)
        {
            return;
        }
        if(ienum != null)
        {
            StopCoroutine(ienum);
        }
        promptGo.SetActive(true);
        ienum = HidePrompt();
        StartCoroutine(ienum);
    }
    IEnumerator HidePrompt()
    {
        yield return new WaitForSeconds(1);
        // The colour is reset to white, so a custom colour lasts for one message only.
        color = Color.white;
        promptGo.SetActive(false);
        ienum = null;
    }
}
