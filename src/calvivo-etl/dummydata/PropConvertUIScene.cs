/*
 * Runs a limited-time item exchange panel. On awake it wires the close and team-copy buttons and
 * fills the skill preview from the first type-101 gift activity. It then computes the seconds left
 * until the configured end hour, ticks that countdown every second, and fills a grid with one
 * PropConvertItem per type-101 activity. When a server response arrives, ResponseHandler applies
 * handleItem's gains and costs to the local inventory and currencies, refreshes the grid and shows
 * the rewards. The static methods IsPrompt, PropConvertIsMeet and IsMeetCount check affordability
 * without an instance, so they can be called before the panel exists.
 */
using UnityEngine;
using System.Collections.Generic;
using warprotocol;
using System;
using GameTool;
using GameData;

/// <summary>
/// 限时道具兑换UI控制
/// </summary>
public class PropConvertUIScene : UIScene
{
    /// <summary>
    /// Static, so it holds the Panel_Tips object of the most recently awakened instance;
    /// PropOnPress moves and toggles it.
    /// </summary>
    public static GameObject tipsGo;

    /// <summary>
    /// 装载道具兑换活动集合
    /// </summary>
    private List<SCGiftActivityProperty> listGiftActi;

    /// <summary>
    /// 返回值为Ture时为正确赋值，使用时需要custItem中在重新赋值一次counts
    /// </summary>
    public PropConvertItem handleItem;

    private UILabel Label_ActiTime;

    /// <summary>
    /// 活动剩余时间
    /// </summary>
    private int activeSurpTime;

    protected override void AwakeInit()
    {
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        tipsGo = Global.FindChild(transform, "Panel_Tips");
        InitInfo();
        GetWidget("Btn_BreakTeamCopy").OnMouseClick = BreakTeamCopyOnClick;

        // Example: the time is 22:30 and endHour is 24, so the target is midnight of the next day
        // and activeSurpTime becomes 5400. If endHour is 18 and the time is 20:00, the value is
        // negative and the first tick shows the end prompt at once.
        DateTime nowTime = GameTool.Tool.GetTime(BZListUIScene.nowTime);

        int endHour = GameManager.Instance.localPBZhoulihdProperty[12].edtimea;
        DateTime surpTime;
        if (endHour == 24)
        {
            surpTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 0, 0, 0);
            surpTime = surpTime.AddDays(1);
        }
        else
        {
            surpTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, endHour, 0, 0);
        }
        TimeSpan ts = surpTime.Subtract(nowTime);
        activeSurpTime = (int)ts.TotalSeconds;

        Label_ActiTime = Global.FindChild<UILabel>(transform, "Label_ActiTime");
        // A zero delay makes the first tick run straight away, so the label shows one second less
        // than the computed value.
        InvokeRepeating("ActitySurpTime", 0.0f, 1.0f);
        listGiftActi = GameManager.Instance.listSCGiftActiProperty.FindAll(p => p.type == 101);
        // With no type-101 activities the grid stays unbuilt, but the countdown keeps running.
        if (listGiftActi.Count == 0)
        {
            return;
        }
        InitPropConvert();
    }

    void Start()
    {
        AdaptScreen();
    }

    private void ActitySurpTime()
    {
        // Once the count reaches zero or below, the prompt is raised and the repeat is cancelled
        // so it appears only once. Confirming the prompt destroys the panel.
        if (activeSurpTime > 0)
        {
            activeSurpTime--;
            Label_ActiTime.text = Global.GetDateTime(activeSurpTime);
        }
        else
        {
            PromptBox box = ExtraHelper.PromptBox("限時兌換活動結束");
            box.handler = () =>
            {
                Destroy(gameObject);
            };
            CancelInvoke("ActitySurpTime");
        }
    }

    /// <summary>
    /// 主界面外信息初始化
    /// </summary>
    private void InitInfo()
    {
        UILabel Label_UnLock = Global.FindChild<UILabel>(transform, "Label_UnLock");
        Label_UnLock.gameObject.SetActive(false);
        // The unlock label is shown only when lead entry 7 exists and the user's level is below
        // its LV; the same check gates BreakTeamCopyOnClick.
        if (GameManager.Instance.LocalPBLeadProperty.ContainsKey(7))
        {
            GameData.PBLeadProperty pLead = GameManager.Instance.LocalPBLeadProperty[7];
            if (GameManager.Instance.UserInfo.lv < pLead.LV)
            {
                Label_UnLock.gameObject.SetActive(true);
                Label_UnLock.text = pLead.LV + "等級開啟";
            }
        }

        //装载技能信息，讲技能加入到信息列表中
        SCGiftActivityProperty activityProperty = GameManager.Instance.listSCGiftActiProperty.Find(p => p.type == 101);
        if (activityProperty == null)
        {
            return;
        }
        // The item field is a '|'-separated list of ':'-separated numbers. Only the first number
        // of the first entry is used, as a key into the generals dictionary.
        string[] generalStrings = DataManager.Instanta.TrimEnd(activityProperty.item, '|');
        if (generalStrings.Length > 0)
        {
            int[] iGeneral = DataManager.Instanta.StrConvertInts(generalStrings[0], ':');
            if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(iGeneral[0]))
            {
                GameData.PBGeneralsProperty pGenerals = GameManager.Instance.LocalPBGeneralsDictionary[iGeneral[0]];
                UISprite LotSkillIcon = Global.FindChild<UISprite>(transform, "LotSkillIcon");
                UILabel Label_SkillName = Global.FindChild<UILabel>(transform, "Label_SkillName");
                UILabel Label_Des = Global.FindChild<UILabel>(transform, "Label_Des");

                string[] skillString = DataManager.Instanta.TrimEnd(pGenerals.Fateskills, '|');
                if (skillString.Length == 0)
                {
                    return;
                }
                // The general's first Fateskills entry is taken as the skill ID; it picks both the
                // icon sprite name and the skill record.
                int skillId = int.Parse(skillString[0]);
                PBSkillProperty skillPro = GameManager.Instance.LocalPBSkill.PBSkillList.Find(p => p.ID == skillId);
                if (skillPro == null)
                {
                    return;
                }
                LotSkillIcon.spriteName = "Skill_" + skillId;
                Label_SkillName.text = skillPro.Name;
                // Each '*' in the skill description is replaced by the skill's Percent value.
                Label_Des.text = skillPro.Description.Replace("*", skillPro.Percent.ToString());
            }
        }
    }

    /// <summary>
    /// 道具兑换数量是否满足
    /// </summary>
    /// <returns></returns>
    public static bool IsPrompt()
    {
        // Each activity's cost is parsed into [id, amount] pairs. The method returns true at the
        // first activity whose pairs are all affordable, and false if there are none. The list is
        // cleared between activities so one activity's costs do not add to the next.
        List<SCGiftActivityProperty> listGiftActi = GameManager.Instance.listSCGiftActiProperty.FindAll(p => p.type == 101);
        List<int[]> listConsume = new List<int[]>();
        for (int i = 0; i < listGiftActi.Count; i++)
        {
            string[] consumeStrings = DataManager.Instanta.TrimEnd(listGiftActi[i].cost, '|');
            foreach (string item in consumeStrings)
            {
                listConsume.Add(DataManager.Instanta.StrConvertInts(item, ':'));
            }
            if (PropConvertIsMeet(listConsume))
            {
                return true;
            }
            listConsume.Clear();
        }
        return false;
    }

    /// <summary>
    /// 道具兑换界面满足数量
    /// </summary>
    /// <param name="listConsume"></param>
    /// <returns></returns>
    public static bool PropConvertIsMeet(List<int[]> listConsume)
    {
        // An empty cost list stays true, so an activity with no costs counts as affordable.
        bool isMeet = true;
        for (int i = 0; i < listConsume.Count; i++)
        {
            if (!IsMeetCount(listConsume[i]))
            {
                isMeet = false;
                break;
            }
        }
        return isMeet;
    }

    /// <summary>
    /// prop[0] is an ID and prop[1] the amount needed. IDs 1, 2 and 6 are checked against gold,
    /// diamond and food; any other ID is checked against the held item count, which is 0 when the
    /// item is absent. Example: [2, 50] with 30 diamonds returns false.
    /// </summary>
    private static bool IsMeetCount(int[] prop)
    {
        int id = prop[0];
        int num = prop[1];
        int countTemp = 0;
        switch (prop[0])
        {
            case 1:
                countTemp = GameManager.Instance.UserInfo.gold;
                break;
            case 2:
                countTemp = GameManager.Instance.UserInfo.diamond;
                break;
            case 6:
                countTemp = GameManager.Instance.UserInfo.food;
                break;
            default:
                if (GameManager.Instance.ItemDictionary.ContainsKey(id))
                {
                    countTemp = GameManager.Instance.ItemDictionary[id].num;
                }
                break;
        }
        if (countTemp >= num)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 初始化(位置刷新等操作)道具兑换界面
    /// </summary>
    private void InitPropConvert()
    {
        UIGrid grid = Global.FindChild<UIGrid>(transform, "DragCollider/Scroll View/Grid");
        GameObject itemGo = Global.FindChild(transform, "DragCollider/Item");
        int childCount_Grid = grid.transform.childCount;

        //设置格子上信息
        if (listGiftActi.Count == childCount_Grid)
        {
            for (int i = 0; i < childCount_Grid; i++)
            {
                grid.GetChild(i).GetComponent<PropConvertItem>().SetItem(listGiftActi[i], this);
            }
        }
        else
        {
            for (int i = 0; i < listGiftActi.Count; i++)
            {
                GameObject go = NGUITools.AddChild(grid.gameObject, itemGo);
                go.GetComponent<PropConvertItem>().SetItem(listGiftActi[i], this);
            }
            grid.Reposition();
            grid.GetComponent<DragScrollLimit>().ReViewLimit();
        }
    }

    private void BreakTeamCopyOnClick(UISceneWidget widget)
    {
        if (GameManager.Instance.LocalPBLeadProperty.ContainsKey(7))
        {
            GameData.PBLeadProperty pLead = GameManager.Instance.LocalPBLeadProperty[7];
            if (GameManager.Instance.UserInfo.lv < pLead.LV)
            {
                return;
            }
        }
        // The main city object and this panel are destroyed before the team-copy prefab is loaded.
        GameObject MainCity = Global.FindChild(UIRoot.list[0].transform, "MainCityManarge");
        Destroy(MainCity);
        Destroy(gameObject);
        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.CopyTeamManager, null);
    }

    /// <summary>
    /// 用户交互道具提示弹出
    /// </summary>
    /// <param name="widget"></param>
    /// <param name="isDown"></param>
    public void PropOnPress(UISceneWidget widget, bool isDown, List<int[]> listProp)
    {
        // The tip is shown while the widget is pressed and hidden on release.
        tipsGo.SetActive(isDown);
        if (isDown)
        {
            // The widget parent's position among its siblings selects the listProp entry. An index
            // outside the list leaves the description empty.
            int index = widget.transform.parent.GetSiblingIndex();
            string descriptionStr = string.Empty;
            if (index < listProp.Count)
            {
                int[] prop = listProp[index];
                // IDs from 110001 to 119999 are looked up in the generals dictionary; all others
                // are looked up in the item dictionary.
                if (110001 <= prop[0] && prop[0] <= 119999)
                {
                    descriptionStr = GameManager.Instance.LocalPBGeneralsDictionary[prop[0]].Description;
                }
                else
                {
                    descriptionStr = GameManager.Instance.LocalPBItemDictionary[prop[0]].Description;
                }
            }
            Global.FindChild<UILabel>(tipsGo.transform, "Label_Des").text = descriptionStr;
            // Assigning transform.parent keeps world position. Parenting to the widget places the
            // tip 80 units above it, and reparenting to Panel_PayActivity keeps that spot while
            // moving it under that panel.
            tipsGo.transform.parent = widget.transform;
            tipsGo.transform.localPosition = new Vector3(0, 80, 0);
            tipsGo.transform.parent = UIManager.Instance.GetUI("Panel_PayActivity").transform;
        }
    }

    /// <summary>
    /// 收到网络请求后的数据处理
    /// </summary>
    /// <param name="package"></param>
    protected override void ResponseHandler(SCPackage package)
    {
        if (handleItem != null)
        {
            // Gains are added only to items already in ItemDictionary; items the player does not
            // hold yet are skipped. An item whose count lands exactly on zero is removed from
            // ItemList.
            for (int i = 0; i < handleItem.listconvert.Count; i++)
            {
                int[] prop = handleItem.listconvert[i];
                if (!GameManager.Instance.ItemDictionary.ContainsKey(prop[0]))
                {
                    continue;
                }
                Item pItem = GameManager.Instance.ItemDictionary[prop[0]];
                pItem.num += prop[1];
                if (pItem.num == 0)
                {
                    GameManager.Instance.ItemList.Remove(pItem);
                }
            }
            // Costs use the same ID mapping as IsMeetCount: 1, 2 and 6 for the currencies, and
            // item counts for all other IDs.
            for (int i = 0; i < handleItem.listConsume.Count; i++)
            {
                int[] prop = handleItem.listConsume[i];
                switch (prop[0])
                {
                    case 1:
                        GameManager.Instance.UserInfo.gold -= prop[1];
                        break;

                    case 2:
                        GameManager.Instance.UserInfo.diamond -= prop[1];
                        break;

                    case 6:
                        GameManager.Instance.UserInfo.food -= prop[1];
                        break;

                    default:
                        if (GameManager.Instance.ItemDictionary.ContainsKey(prop[0]))
                        {
                            Item pItem = GameManager.Instance.ItemDictionary[prop[0]];
                            pItem.num -= prop[1];
                            if (pItem.num == 0)
                            {
                                GameManager.Instance.ItemList.Remove(pItem);
                            }
                        }
                        break;
                }
            }

            // The child count is unchanged at this point, so InitPropConvert refreshes the
            // existing rows in place.
            InitPropConvert();
            Obtain.ShowItemOrHero(handleItem.listconvert, null);
        }
    }

    void OnDestroy()
    {
        // Stops the countdown and drops the pending item so that a late callback cannot act on a
        // destroyed panel.
        CancelInvoke("ActitySurpTime");
        handleItem = null;
    }
}
