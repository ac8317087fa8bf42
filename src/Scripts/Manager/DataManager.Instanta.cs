/*
 * Game data kept across scenes in one lazily created DataManager object. Config tables come in
 * through the LocalArmsList and LocalCopyList setters, which turn rows into SoldierData and
 * PassData. LocalArmsList must be set before LoadSoldierInfo or any ConvertBZDataInfo call,
 * because stage numbers are counted from it. Server login data then arrives through LoadCopyInfo
 * and LoadSoldierInfo, and HandlerCopyPass combines a PassData with its server progress to set up
 * a map pass. OnSwitchAccount clears this account's data and ChatManager's static chat state, and
 * Init later rebuilds soldier data from the stored table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameData;
using UnityEngine;
using warprotocol;

/// <summary>
/// 常驻的游戏数据：副本、兵种、好友、城防等列表与配置表的转换
/// </summary>
public class DataManager : MonoBehaviour
{
    static DataManager instanta;

    /// <summary>
    /// Created on first access on a new GameObject that survives scene loads.
    /// </summary>
    public static DataManager Instanta
    {
        get
        {
            if (instanta == null)
            {
                GameObject go = new GameObject("DataManager");
                DontDestroyOnLoad(go);
                instanta = go.AddComponent<DataManager>();
            }
            return instanta;
        }
    }

    public enum RecordTime
    {
        armyActive,
    }

    /// <summary>
    /// 不可用按钮文字颜色
    /// </summary>
    public static Color color_H = new Color(128 / 255f, 128 / 255f, 128 / 255f);

    /// <summary>
    /// Also read by ConvertBZDataInfo to count a soldier type's stages.
    /// </summary>
    PBArms localArmsList;
    PBCopy localCopyList;

    /// <summary>
    /// Derived from LocalCopyList and rebuilt each time it is set.
    /// </summary>
    public List<PassData> AnyListCopyData = new List<PassData>();
    public List<PassData> listCopyDataOneWorld = new List<PassData>();
    public List<PassData> listCopyDataCateran = new List<PassData>();
    public List<PassData> listCopyDataWorldOuter = new List<PassData>();

    /// <summary>
    /// Filled by LoadCopyInfo from server data and cleared on account switch.
    /// </summary>
    public List<SCLogicCopyInfo> listCopyInfo = new List<SCLogicCopyInfo>();
    public List<SCLogicCopyInfo> listOneWorld = new List<SCLogicCopyInfo>();
    public List<SCLogicCopyInfo> listCateran = new List<SCLogicCopyInfo>();
    public List<SCLogicCopyInfo> listWorldOuter = new List<SCLogicCopyInfo>();
    public List<SCLogicCopyInfo> listCopyDefendInfo = new List<SCLogicCopyInfo>();
    /// <summary>
    /// Maps a copy id to the realtimeSinceStartup, in whole seconds, at which its garrison info
    /// arrived; HandlerCopyPass measures elapsed time against it.
    /// </summary>
    public Dictionary<int, int> dicDefendTime = new Dictionary<int, int>();

    public List<SCCityDefInfo> listDefCityInfo = new List<SCCityDefInfo>();
    public List<OneFriendId> listFriendID = new List<OneFriendId>();

    /// <summary>
    /// One entry per soldier type: stage one from the arms table at first, later replaced by the
    /// owned stage in LoadSoldierInfo.
    /// </summary>
    public List<SoldierData> listSoldierData = new List<SoldierData>();
    /// <summary>
    /// 已获得的兵种类型
    /// </summary>
    public List<int> listHaveSoldier = new List<int>();

    public List<SCHousePos> housePos;
    public List<SCHouseTime> houseTime;
    /// <summary>
    /// 酒馆刷新倒计时：0 系统刷新，1 免费刷新
    /// </summary>
    public int[] suprHouseRefreshTime = new int[2];
    public float recordTime;
    public Dictionary<RecordTime, float[]> dicRecordTime = new Dictionary<RecordTime, float[]>();

    /// <summary>
    /// 兵种表，设置时生成各兵种一阶的数据
    /// </summary>
    public PBArms LocalArmsList
    {
        get { return localArmsList; }
        set
        {
            // Assigned before the loop because ConvertBZDataInfo reads localArmsList to count
            // stages.
            localArmsList = value;
            // Cleared first so that setting the table again, as Init does, rebuilds the list
            // instead of appending to it.
            listSoldierData.Clear();
            foreach (PBArmsProperty arms in value.PBArmsList)
            {
                // Only the first row of each type is kept, and ConvertBZDataInfo numbers stages by
                // row order within a type, so this entry gets stage 1.
                if (listSoldierData.Find(p => p.type == arms.Type) == null)
                {
                    listSoldierData.Add(ConvertBZDataInfo(arms));
                }
            }
        }
    }

    /// <summary>
    /// 副本表，设置时转为关卡数据并按类型（1 主线，2 山贼，3 外域）分开
    /// </summary>
    public PBCopy LocalCopyList
    {
        get { return localCopyList; }
        set
        {
            localCopyList = value;
            // Every row is converted, and a malformed number in any row makes StrConvertInts
            // throw.
            AnyListCopyData = value.CopyList.ConvertAll(ConvertPassData);
            // Rows of any other type stay only in AnyListCopyData.
            listCopyDataOneWorld = AnyListCopyData.FindAll(p => p.type == 1);
            listCopyDataCateran = AnyListCopyData.FindAll(p => p.type == 2);
            listCopyDataWorldOuter = AnyListCopyData.FindAll(p => p.type == 3);
            // 各章节已领取的星级宝箱（服务器不下发，从零开始）
            foreach (PassData pass in AnyListCopyData) StarRewardUIScene.dicStarPos[pass.type] = 0;
        }
    }

    /// <summary>
    /// 登录时服务器下发的副本进度：按类型分开，有武将驻守的计入驻守列表
    /// </summary>
    public void LoadCopyInfo(List<SCLogicCopyInfo> copyInfo)
    {
        // All five lists are cleared, so each call replaces the previous progress; dicDefendTime
        // is not cleared here and keeps older ids.
        listCopyInfo.Clear();
        listOneWorld.Clear();
        listCateran.Clear();
        listWorldOuter.Clear();
        listCopyDefendInfo.Clear();
        foreach (SCLogicCopyInfo info in copyInfo)
        {
            listCopyInfo.Add(info);
            // Types other than 1–3 go only into listCopyInfo.
            switch (info.type)
            {
                case 1: listOneWorld.Add(info); break;
                case 2: listCateran.Add(info); break;
                case 3: listWorldOuter.Add(info); break;
            }
            if (info.heroid > 0)
            {
                listCopyDefendInfo.Add(info);
                // Stored in whole seconds; HandlerCopyPass adds the time since then to info.time
                // to get the elapsed production time.
                dicDefendTime[info.id] = (int)Time.realtimeSinceStartup;
            }
        }
    }

    /// <summary>
    /// 登录时服务器下发的已获得兵种：记入已获得列表，兵种数据换成其当前阶
    /// </summary>
    public void LoadSoldierInfo(List<OneSoldier> soldiers)
    {
        listHaveSoldier.Clear();
        foreach (OneSoldier soldier in soldiers)
        {
            listHaveSoldier.Add(soldier.typeid);
            // Overwrites the type's entry with the data for the owned soldierid, so stage and
            // isMaxAdvanced follow the player. A typeid missing from the list gives index -1 and
            // throws, and an unknown soldierid passes null into ConvertBZDataInfo.
            listSoldierData[listSoldierData.FindIndex(p => p.type == soldier.typeid)] =
                ConvertBZDataInfo(localArmsList.PBArmsList.Find(p => p.ID == soldier.soldierid));
        }
    }

    /// <summary>
    /// 切换账号后重新生成兵种数据（主城打开时调用）
    /// </summary>
    public IEnumerator Init()
    {
        // Reassigning runs the setter again, which resets every type to stage one; this is skipped
        // when no arms table has been loaded.
        if (localArmsList != null)
        {
            LocalArmsList = localArmsList;
        }
        yield return null;
    }

    /// <summary>
    /// 切换账号：清除上个账号的数据，聊天等系统下次进入主城时重新初始化
    /// </summary>
    public void OnSwitchAccount()
    {
        // Table-derived data is kept, so listSoldierData still holds the previous account's stages
        // until Init rebuilds it.
        listCopyInfo.Clear();
        listOneWorld.Clear();
        listCateran.Clear();
        listWorldOuter.Clear();
        listCopyDefendInfo.Clear();
        dicDefendTime.Clear();
        listDefCityInfo.Clear();
        listFriendID.Clear();
        listHaveSoldier.Clear();
        ChatManager.isSwitch = true;
        ChatManager.isHaveTeam = false;
        ChatManager.listWorldChatData.Clear();
        ChatManager.listArmyChatData.Clear();
        ChatManager.listTeamChatData.Clear();
        ChatManager.listSystemChatData.Clear();
        ChatManager.listPrivateChatData.Clear();
    }

    /// <summary>
    /// 加入军团后进入军团聊天频道
    /// </summary>
    public void YVLoginArmy()
    {
        // Needs UserInfo.armyInfo to be set; the army id becomes the channel string.
        ChatManager.armyChannel = GameManager.Instance.UserInfo.armyInfo.id.ToString();
    }

    /// <summary>
    /// 打开军团战聊天（ChatContentUIScene.ShowArmyBattleChat 调用）
    /// </summary>
    void OpneArmyBattleChat()
    {
        // Hiding and then showing the panel again reopens it even when it is already visible.
        UIManager.Instance.SetVisible("Panel_NewContent", false);
        UIManager.Instance.SetVisible("Panel_NewContent", true);
    }

    /// <summary>
    /// 兵营升级后刷新兵种列表
    /// </summary>
    public void SoldierUpGradNotify()
    {
        // Only refreshes when the soldier list view exists.
        if (BZListUIScene.Instantia != null)
        {
            BZListUIScene.Instantia.RefreshBZList();
        }
    }

    /// <summary>
    /// 去掉末尾分隔符后拆分
    /// </summary>
    public string[] TrimEnd(string value, char separator)
    {
        // Only trailing separators are removed; for example, "1|2|" gives "1" and "2", while
        // "1||2" still yields an empty middle piece.
        return value.TrimEnd(separator).Split(separator);
    }

    public int[] StrConvertInts(string value, char separator = '|')
    {
        // Empty pieces are dropped, so "" gives an empty array and "3|5|" gives 3 and 5; any
        // non-integer piece makes int.Parse throw FormatException.
        string[] items = value.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        return Array.ConvertAll(items, int.Parse);
    }

    public SoldierData GetSoldierDataByTypeId(int type)
    {
        return listSoldierData.Find(p => p.type == type);
    }

    public bool IsObtain(SoldierData data)
    {
        // Checks by soldier type, so owning any stage of a type counts.
        return listHaveSoldier.Contains(data.type);
    }

    public List<SoldierData> GetHaveSoldierList()
    {
        return listSoldierData.FindAll(IsObtain);
    }

    /// <summary>
    /// 武将爵位品质颜色（与 ExtraHelper.GetColorCode 一致）
    /// </summary>
    public Color GetColorByHeroTitleLv(int lv)
    {
        // Levels 2–5 each have their own colour; every other level, including 0 and 1, uses the
        // default colour.
        switch (lv)
        {
            case 2: return new Color(0x43 / 255f, 0xC4 / 255f, 0xFF / 255f);
            case 3: return new Color(0xFB / 255f, 0x7A / 255f, 0xFF / 255f);
            case 4: return new Color(0xFF / 255f, 0xB2 / 255f, 0x60 / 255f);
            case 5: return new Color(1f, 0f, 0f);
            default: return new Color(0x9E / 255f, 0xEB / 255f, 0x5D / 255f);
        }
    }

    /// <summary>
    /// 武将头像品质框
    /// </summary>
    public string GetSpriteNameByTitleLv(int lv)
    {
        // A fixed base plus the level; for example, level 2 gives "200308".
        return (200306 + lv).ToString();
    }

    public SoldierData ConvertBZDataInfo(PBArmsProperty arms)
    {
        SoldierData data = new SoldierData();
        data.id = arms.ID;
        data.BZName = arms.Name;
        data.type = arms.Type;
        data.attackType = arms.Attacktype;
        data.attackDistance = arms.Distance;
        data.moveSpeed = arms.Speed;
        data.iconid = arms.Iconid;
        data.modeId = arms.ModelID;
        data.attack = arms.Attack;
        data.defense = arms.Defense;
        data.HP = arms.Hp;
        data.consumption = arms.Consumption;
        data.increase = arms.Increase;
        data.maxChipnum = arms.Chipnum;
        data.maxSkilledval = arms.Skilled;
        // Remaining stage time starts full, at the table's stage time.
        data.stageSurplusTime = data.maxStageTime = arms.Stagetime;
        data.restraintsId = StrConvertInts(arms.Restraint, '|');
        data.prioritAttackID = StrConvertInts(arms.Priority, '|');
        // Stage is the 1-based position of this row among rows of the same type in table order.
        // For example, rows 501, 502 and 503 of one type make 502 stage 2 and only 503 max
        // advanced. A row missing from the table gets stage 0.
        List<PBArmsProperty> stages = localArmsList.PBArmsList.FindAll(p => p.Type == arms.Type);
        data.stage = stages.FindIndex(p => p.ID == arms.ID) + 1;
        data.isMaxAdvanced = data.stage == stages.Count;
        return data;
    }

    PassData ConvertPassData(PBCopyProperty copy)
    {
        PassData data = new PassData();
        data.id = copy.ID;
        data.name = copy.Name;
        data.type = copy.Type;
        data.order = copy.Order;
        data.copyOpen = copy.CopyOpen;
        data.openBackIds = StrConvertInts(copy.OpenBackIDs, '|');
        // Each '|' segment is one group of ids split by ':'; for example, "1:2|3" gives the groups
        // [1,2] and [3].
        foreach (string wave in copy.NPCGeneralIDs.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            data.npcGeneralIds.Add(StrConvertInts(wave, ':'));
        }
        data.tdIds = StrConvertInts(copy.TDIDs, '|');
        data.plot = copy.Plot;
        data.firstFixedResour = Split(copy.FirstFixedResour);
        data.obtainPropNum = copy.ObtainPropNum;
        data.goodsChanceWeights = StrConvertInts(copy.GoodsChanceWeights, '|');
        data.goodsIds = Split(copy.GoodsIDs);
        data.bonustipChances = StrConvertInts(copy.BonustipChances, '|');
        data.bonustips = Split(copy.Bonustips);
        data.bonustipNum = StrConvertInts(copy.BonustipNum, '|');
        data.everyAttNum = copy.Attnumber;
        data.useDiamondResetAtt = copy.ResetAttDiamond;
        // Only a value of exactly 1 counts as defendable.
        data.isCanDefend = copy.IsCanDefend == 1;
        data.productionNum = copy.ProductionNum;
        data.productionCycle = copy.ProductionCycle;
        data.description = copy.Description;
        data.useFood = copy.UseFood;
        // Pos needs at least two ':'-separated integers, x then y; fewer throws
        // IndexOutOfRangeException.
        int[] pos = StrConvertInts(copy.Pos, ':');
        data.pos = new Vector3(pos[0], pos[1], 0);
        data.copyExp = copy.CopyExp;
        data.generalExp = copy.GeneralExp;
        data.soldierSkilled = copy.SoldierSkilled;
        data.generalFeats = copy.GeneralFeats;
        data.militarySkillId = StrConvertInts(copy.MilitarySkillIDs, '|');
        data.hold = copy.Hold;
        data.cityIcon = copy.CityIcon;
        data.backgroud = copy.Backgroud;
        data.lvLimit = copy.LvLimit;
        return data;
    }

    static string[] Split(string value)
    {
        return value.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// 按关卡数据与服务器关卡信息设置地图上的关卡
    /// </summary>
    public void HandlerCopyPass(Pass pass, PassData data, SCLogicCopyInfo info)
    {
        pass.copyData = data;
        // Registers the pass by copy id and replaces any earlier pass with the same id.
        PassUIScene.dicPass[data.id] = pass;
        pass.label_Name.text = data.name;
        pass.sprite_cityIcon.spriteName = data.cityIcon;
        // Open when the server has progress for it, when it has no prerequisite (copyOpen 0), or
        // when the prerequisite copy id appears in the player's progress.
        pass.isOpen = info != null || data.copyOpen == 0 || listCopyInfo.Exists(p => p.id == data.copyOpen);
        int star = info == null ? 0 : info.star;
        pass.star1.SetActive(star >= 1);
        pass.star2.SetActive(star >= 2);
        pass.star3.SetActive(star >= 3);
        // The level lock shows only on open passes whose lvLimit is above the player's level.
        pass.Sprite_LvLimit.SetActive(pass.isOpen && data.lvLimit > GameManager.Instance.UserInfo.lv);
        bool defended = listCopyDefendInfo.Exists(p => p.id == data.id);
        // The garrison marker shows on defendable passes the player has reached that have no hero
        // stationed.
        pass.sprite_CanDefend.SetActive(data.isCanDefend && info != null && !defended);
        pass.heroIcon.gameObject.SetActive(defended);
        pass.slider_DefendBar.gameObject.SetActive(defended);
        // 驻守武将的头像与产出倒计时，产出满一个周期后显示领取钻石按钮
        int left = defended ? data.productionCycle - (info.time + (int)Time.realtimeSinceStartup - dicDefendTime[info.id]) : 1;
        // left is the cycle minus elapsed time; for example, a cycle of 3600 with info.time 3000
        // and 700 seconds since arrival gives -100, so the collect button shows. Undefended passes
        // use 1, which keeps the button hidden.
        pass.button_Diamond.gameObject.SetActive(left <= 0);
        if (defended)
        {
            pass.heroIcon.spriteName = GameManager.Instance.LocalPBGeneralsDictionary[info.heroid].Resources.ToString();
            // The bar fills as time passes, so left 900 of 3600 gives 0.75; clamping holds it at
            // full once left turns negative.
            pass.slider_DefendBar.value = 1f - Mathf.Clamp01((float)left / data.productionCycle);
            pass.label_DefendTime.text = left > 0 ? Global.GetDateTime(left) : string.Empty;
        }
    }
}
