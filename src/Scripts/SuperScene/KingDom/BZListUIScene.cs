/*
 * Shows the player's soldier kinds as a grid of cards and offers single and ten-times study
 * purchases. Init builds one card per SoldierData whose type isn't 13 by cloning the grid's first
 * child, so card i belongs to listSoldier[i]. RefreshBZList then puts each card into one display
 * state: fully staged, not owned, finished, can stage, gaining skill, or counting down. Update
 * ticks every running countdown once a real second through StageIn and StageState. When a
 * countdown runs out, SoldierStage swaps in the next arms entry in listSoldier and in
 * DataManager's list, and FinishStageState reports it to the server. A study button sends a
 * request, and ResponseHandler opens the result panel with the reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameData;
using NewerGuider;
using UnityEngine;
using warprotocol;

public class BZListUIScene : UIScene
{
    /// <summary>
    /// Set by the first instance to wake and cleared in OnDestroy, so a later instance doesn't
    /// replace it while one is registered.
    /// </summary>
    public static BZListUIScene Instantia;
    /// <summary>
    /// The arms table, in which the entry with ID item.id + 1 is read as a soldier's next stage.
    /// When no such entry exists, the soldier is treated as fully staged.
    /// </summary>
    List<PBArmsProperty> armsList;
    UISceneWidget mButton_SingleStudy;
    UISceneWidget mButton_MultipleStudy;
    
	UILabel Label_BarracksLV;
    UILabel Label_StageCount;
    UILabel Label_NextStageCount;

    UILabel nextAdvance;

    public GameObject Label_SingleConsume;
    public GameObject Sprite_Diamond1;

    public GameObject go_Free;
    public GameObject Sprite_RedPoint;

    /// <summary>
    /// IsCanFree compares this against maxFreeNum. With the default maxFreeNum of 1, a value of 0
    /// offers a free study and 1 or more means paid.
    /// </summary>
    public static int freeStudyNum;
    static int _nowTime;
    public static int studyTime;
    /// <summary>
    /// A running clock in whole seconds. Each get adds the real seconds since the last get or set
    /// and moves studyTime forward, so two reads in the same second return the same value. Example:
    /// set to 100 at realtime 50, then a get at realtime 53 returns 103 and stores studyTime 53.
    /// Writing studyTime directly changes the next increment.
    /// </summary>
    public static int nowTime
    {
        get
        {
            _nowTime += (int)Time.realtimeSinceStartup - studyTime;
            studyTime = (int)Time.realtimeSinceStartup;
            return _nowTime;
        }
        set
        {
            studyTime = (int)Time.realtimeSinceStartup;
            _nowTime = value;
        }
    }
    public static int multipleStudyNum;

    public Transform gridBZList;
    public List<SoldierData> listSoldier;

    public ParticleSystem advanceEffect;

    List<SoldierData> listBzDataInfo;

    /// <summary>
    /// Registers the singleton, shows the wealth panel and keeps it so OnEnable and OnDisable can
    /// show and hide it, then builds the scene through Init.
    /// </summary>
    protected override void AwakeInit()
    {
        if (Instantia == null)
        {
            Instantia = this;
        }
        isShow = true;
        wealth = UIManager.Instance.SetVisible<WealthInfoUIScene>("Panel_WealthInfo", true, false);
        Init();

    }

    void Init()
    {
        isShow = true;

        // The single and multiple study costs are read from the constant parameter entries with id
        // 15 and 16 and shown on the two buttons below.
        singleStudyUse = (int)GameManager.Instance.LocalPBConstPara.ConstParaList.Find(p => p.id == 15).num;
        multipleStudyUse = (int)GameManager.Instance.LocalPBConstPara.ConstParaList.Find(p => p.id == 16).num;

        mButton_SingleStudy = GetWidget("Button_SingleStudy");
        mButton_MultipleStudy = GetWidget("Button_MultipleStudy");
        mButton_SingleStudy.OnMouseClick += ButtonSingleOnClick;
        mButton_MultipleStudy.OnMouseClick += ButtonMultipleOnClick;

        Label_BarracksLV = Global.FindChild<UILabel>(transform, "Label_BarracksLV");
        Label_StageCount = Global.FindChild<UILabel>(transform, "Label_AdvanceCount");
        Label_NextStageCount = Global.FindChild<UILabel>(transform, "Label_NextAdvanceCount");
        nextAdvance = Global.FindChild<UILabel>(Label_NextStageCount.transform, "Label_NextAdvance");
        nextAdvance.text = "下一級可同時進階數";

        Label_SingleConsume = Global.FindChild(transform, "Label_SingleConsume");
        Sprite_Diamond1 = Global.FindChild(transform, "Sprite_Diamond1");
        go_Free = Global.FindChild(transform,"Label_Free");
        Sprite_RedPoint = Global.FindChild(mButton_SingleStudy.transform, "Sprite_RedPoint");

        Global.FindChild<UILabel>(transform, "Label_MultipleConsume").text = multipleStudyUse.ToString();
        Label_SingleConsume.GetComponent<UILabel>().text = singleStudyUse.ToString();

        // Only hides the pair of widgets that doesn't apply, leaving the other as the prefab set
        // it. SetSingleStudy later sets both pairs explicitly.
        if (IsCanFree())
        {
            Label_SingleConsume.SetActive(false);
            Sprite_Diamond1.SetActive(false);
        }
        else
        {
            go_Free.SetActive(false);
            Sprite_RedPoint.SetActive(false);
        }

        StartCoroutine(Refresh());

        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);

        gridBZList = Global.FindChild<Transform>(transform, "Grid");
        advanceEffect = Global.FindChild<ParticleSystem>(transform, "kaisi");

        // armsList is only filled when the arms table is loaded; RefreshBZList checks the same
        // condition before using it.
        if (DataManager.Instanta.LocalArmsList != null)
            armsList = DataManager.Instanta.LocalArmsList.PBArmsList;
        listBzDataInfo = DataManager.Instanta.listSoldierData;
        // The position in this filtered list is the card position in the grid, so this list and
        // the grid's children must stay in the same order.
        listSoldier = listBzDataInfo.FindAll(p => p.type != 13);

        // The grid starts with one template card, and LoadinBZList adds Count - 1 copies. Hooking
        // Button_Bg afterwards gives every copy the click handler too.
        LoadinBZList();
        for (int i = 0; i < gridBZList.childCount; i++)
        {
            GameObject goClose = Global.FindChild(gridBZList.GetChild(i), "Button_Bg");
            UIEventListener.Get(goClose).onClick = SoldierButtonOnClick;
        }
    }


    /// <summary>
    /// Runs after Init has cloned the cards and filled listSoldier, which RefreshBZList needs. The
    /// guide setup is delayed 0.1 seconds through LeanTween.
    /// </summary>
    void Start()
    {
        Transform trans = Global.FindChild(transform, "Texture_Bg").transform;
        AdaptScreen(trans);


        ConfigLabelDes();
        RefreshBZList();

        LeanTween.delayedCall(0.1f, () =>
        {
            PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
        });
    }

    /// <summary>
    /// Re-evaluates the free-study display every two seconds, so a change to freeStudyNum made
    /// elsewhere shows without reopening the panel.
    /// </summary>
    IEnumerator Refresh()
    {
        while (true)
        {
            yield return new WaitForSeconds(2f);
            SetSingleStudy();
        }
    }

    /// <summary>
    /// Shows either the free label with the red point or the cost label with the diamond icon,
    /// never both.
    /// </summary>
    public void SetSingleStudy()
    {
        if (IsCanFree())
        {
            Label_SingleConsume.SetActive(false);
            Sprite_Diamond1.SetActive(false);
            go_Free.SetActive(true);
            Sprite_RedPoint.SetActive(true);
        }
        else
        {
            Label_SingleConsume.SetActive(true);
            Sprite_Diamond1.SetActive(true);
            go_Free.SetActive(false);
            Sprite_RedPoint.SetActive(false);
        }
    }

    public static int maxFreeNum = 1;
    public static bool IsCanFree()
    {
        return (maxFreeNum > freeStudyNum);
    }

    /// <summary>
    /// Fills the three description labels with fixed text.
    /// </summary>
    void ConfigLabelDes()
    {
        UILabel label1 = Global.FindChild<UILabel>(transform, "Label_BarracksUseDes1");
        UILabel label2 = Global.FindChild<UILabel>(transform, "Label_BarracksUseDes2");
        UILabel label3 = Global.FindChild<UILabel>(transform, "Label_BarracksUseDes3");
        label1.text = "每日可免費研究一次，研究十次必出稀有碎片";
        label2.text = "再次獲得已有的兵種碎片時，碎片將自動轉為100熟練度";
        label3.text = "兵種已滿6星時，再次獲得該兵種碎片，不再累積熟練度";
    }

    /// <summary>
    /// True from OnEnable until OnDisable.
    /// </summary>
    public static bool isActivate;
    /// <summary>
    /// Setting timer1 to 0 makes the next Update run StageIn at once, and clearing isControllTimer
    /// resumes countdown ticking.
    /// </summary>
    void OnEnable()
    {
        isActivate = true;
        wealth.SetVisible(true);
        wealth.RefreshWealthLabel();
        timer1 = 0;
        isControllTimer = false;
    }

    /// <summary>
    /// The realtime at which StageIn next runs.
    /// </summary>
    private float timer1;
    /// <summary>
    /// While this is true, Update stops ticking countdowns.
    /// </summary>
    public bool isControllTimer = false;
    /// <summary>
    /// The game time of the next building-level check.
    /// </summary>
    float timer;
    /// <summary>
    /// The last building level seen. Starting at 0 makes the first check that passes fill the
    /// labels.
    /// </summary>
    int lv = 0;
    /// <summary>
    /// Two independent pollers run here. Stage countdowns tick every timeInterval (1) real seconds.
    /// The building under key 3 is checked every interval (5) game seconds, and the labels are
    /// redrawn only when its Lv has changed.
    /// </summary>
    void Update()
    {
        if (listBzDataInfo != null && Time.realtimeSinceStartup > timer1 && !isControllTimer)
        {
            timer1 = timeInterval + Time.realtimeSinceStartup;
            StageIn();
        }

        if (Time.time>timer)
        {
            timer = Time.time + interval;
            
            if (GameManager.Instance.BuildingDictionary[3].Lv != lv)
            {
                lv = GameManager.Instance.BuildingDictionary[3].Lv;

                int localType = GameManager.Instance.BuildingDictionary[3].Type;

                Label_BarracksLV.text = lv.ToString() + "級";
                // The current count comes from the city entry whose ID equals the building's Id.
                // The next count comes from the entry with Id + 1 and is used only when that entry
                // has the same Type; otherwise the current level is shown as the top one.
                Label_StageCount.text = GameManager.Instance.LocalPBCity.CityList.Find(p => p.ID == GameManager.Instance.BuildingDictionary[3].Id).Rank.ToString();
                
                PBCityProperty nextCity = GameManager.Instance.LocalPBCity.CityList.Find(p => p.ID == GameManager.Instance.BuildingDictionary[3].Id + 1);
                if (nextCity != null && localType == nextCity.Type)
                {
                    Label_NextStageCount.text = nextCity.Rank.ToString();
                }
                else
                {
                    Label_NextStageCount.text = string.Empty;
                    nextAdvance.text = "最高級";
                }
            }
        }
    }


    float timeInterval = 1;
    /// <summary>
    /// For each staging soldier (flag 1), subtracts the whole real seconds since recordStageTime
    /// from stageSurplusTime, adds them to stateTime and stores the current second. Example:
    /// recordStageTime 100, now 103, stageSurplusTime 60 becomes 57 and recordStageTime becomes
    /// 103. Both ends are truncated to int, so dropped fractions don't add up across ticks.
    /// </summary>
    void StageIn()
    {
        SoldierData item = null;
        SoldierItem bzItem = null;
        for (int i = 0; i < listSoldier.Count; i++)
        {
            item = listSoldier[i];
            if (item.flag == 1)
            {
               
                bzItem = gridBZList.GetChild(i).GetComponent<SoldierItem>();

                int time = (int)Time.realtimeSinceStartup;
                int localTime = time - item.recordStageTime;
                item.stageSurplusTime -= localTime;
                item.recordStageTime = time;
                item.stateTime += localTime;
                StageState(bzItem, item);

            }
        }
    }

    float interval = 5;
    void LoadinBZList()
    {
        GameObject itemObj = gridBZList.GetChild(0).gameObject;
        for (int i = 1; i < listSoldier.Count; i++)
        {
            NGUITools.AddChild(gridBZList.gameObject, itemObj);
        }
    }

    /// <summary>
    /// Quality 1 to 4 picks a flag sprite. Any other quality keeps the previous sprite name, and
    /// MakePixelPerfect resizes the icon to the sprite's size.
    /// </summary>
    private void SetQualityFlag(SoldierItem item, SoldierData data)
    {
        if (data.quality == 1)
        {
            item.flagIcon.spriteName = "200987";
        }
        else if (data.quality == 2)
        {
            item.flagIcon.spriteName = "200988";
        }
        else if (data.quality == 3)
        {
            item.flagIcon.spriteName = "200989";
        }
        else if (data.quality == 4)
        {
            item.flagIcon.spriteName = "40014";
        }

        item.flagIcon.MakePixelPerfect();
    }

    /// <summary>
    /// Redraws every card from its SoldierData and returns at once when the arms table isn't
    /// loaded.
    /// </summary>
    public void RefreshBZList()
    {
        if (DataManager.Instanta.LocalArmsList == null)
            return;

        SoldierData item = null;
        for (int i = 0; i < listSoldier.Count; i++)
        {
            item = listSoldier[i];
            SoldierItem bzItem = gridBZList.GetChild(i).GetComponent<SoldierItem>();
            bzItem.ID = item.id;
            bzItem.bzIcon.spriteName = item.iconid;

            List<PBArmsProperty> list = DataManager.Instanta.LocalArmsList.PBArmsList.FindAll(p => p.Type == item.type);

            // The soldier's position among arms entries of its own type. FindIndex gives -1 when
            // it isn't found, so index becomes 0 after the + 1.
            int index = list.FindIndex(p => p.ID == item.id);

            Transform trans = bzItem.soldierTypeIcon.transform;
            index = index + 1;

            for (int j = 0; j < 5; j++)
            {
                trans.GetChild(j).gameObject.SetActive(false);
            }

            // Stars 0 to 4 are shown with the first sprite for j below 5. For j of 5 and above,
            // star j - 5 switches to the second sprite. Example: index 7 shows all five stars and
            // switches stars 0 and 1.
            for (int j = 0; j < index; j++)
            {
                int z = j - 5;
                if (z < 0)
                {
                    trans.GetChild(j).gameObject.SetActive(true);
                    trans.GetChild(j).GetComponent<UISprite>().spriteName = "200086";
                }
                else
                if (z <= 4)
                {
                    trans.GetChild(z).GetComponent<UISprite>().spriteName = "200040";
                }
            }
            

            SetQualityFlag(bzItem, item);
            bzItem.soldierTypeIcon.spriteName = "SoldierType" + item.type;
            // The checks run in priority order: no next entry, not owned, flag 2, can stage, skill
            // short with flag 0, then staging. A card that matches none keeps whatever it last
            // showed. A stageSurplusTime at or above maxStageTime is read as no countdown in
            // progress.
            int nextBZData = armsList.FindIndex(p => p.ID == item.id + 1);

            if (nextBZData == -1)
            {
                MaxStageState(bzItem, item);
            }
            else
            if (!DataManager.Instanta.IsObtain(item))
            {
                NoObtainState(bzItem, item);
            }
            else
            if (item.flag == 2)
            {
                FinishStageState(bzItem, item);
            }
            else
            if (item.stageSurplusTime >= item.maxStageTime && item.skilledval >= item.maxSkilledval && item.flag != 1)
            {
                CanStageState(bzItem, item);
            }
            else
            if (item.stageSurplusTime >= item.maxStageTime && item.skilledval < item.maxSkilledval && item.flag == 0)
            {
                SkilledvalState(bzItem, item);
            }
            else
            if (item.flag == 1)
            {
                int time = (int)Time.realtimeSinceStartup;
                int localTime = time - item.recordStageTime;
                item.stageSurplusTime -= localTime;
                item.recordStageTime = time;
                item.stateTime += localTime;
                StageState(bzItem, item);
            }
        }
    }

    /// <summary>
    /// Static badge check. It returns true if a free study is available, or if any soldier other
    /// than type 13 meets the can-stage condition and has a next arms entry.
    /// </summary>
    public static bool CanStage()
    {
        if (IsCanFree())
            return true;

        List<SoldierData> soldierData = DataManager.Instanta.listSoldierData.FindAll(p => p.type != 13);

        for (int i = 0; i < soldierData.Count; i++)
        {
            SoldierData item = soldierData[i];
            if (item.stageSurplusTime >= item.maxStageTime && item.skilledval >= item.maxSkilledval && item.flag != 1)
            {
                int nextBZData = DataManager.Instanta.LocalArmsList.PBArmsList.FindIndex(p => p.ID == item.id + 1);

                if (nextBZData != -1)
                {
                    return true;
                }
            }

        }
        return false;
    }

    /// <summary>
    /// Each state method hides every state widget through HideSoldierComponent and then shows one,
    /// so a card displays a single state. The bzIcon null check skips cards whose Awake didn't find
    /// the icon.
    /// </summary>
    void MaxStageState(SoldierItem soldierItem, SoldierData soldierData)
    {
        if (soldierItem.bzIcon == null)
            return;
        HideSoldierComponent(soldierItem);
        soldierItem.Label_MaxStage.gameObject.SetActive(true);
        soldierItem.isObtain = true;
    }

    /// <summary>
    /// Besides the common widgets, also hides the star children of the type icon.
    /// </summary>
    void NoObtainState(SoldierItem bzData, SoldierData data)
    {
        if (bzData.bzIcon == null)
            return;
        Transform transType = bzData.soldierTypeIcon.transform;

        for (int i = 0; i < transType.childCount; i++)
        {
            transType.GetChild(i).gameObject.SetActive(false);
        }

        HideSoldierComponent(bzData);
        bzData.bar_Chip.gameObject.SetActive(true);

        AnimalNoObtainDes(bzData, data);

        Global.FindChild<UILabel>(bzData.bar_Chip.transform, "Label_MaxExp").text = "/" + data.maxChipnum.ToString();
        Global.FindChild<UILabel>(bzData.bar_Chip.transform, "Label_CurrentExp").text = data.chipNum.ToString();
        // The chip bar fill is chipNum / maxChipnum in float, so 30 of 50 gives 0.6. A maxChipnum
        // of 0 yields Infinity or NaN rather than an exception.
        bzData.bar_Chip.value = (float)data.chipNum / (float)data.maxChipnum;
        bzData.isObtain = false;
    }

    /// <summary>
    /// Sets the not-owned hint by soldier type, and unlisted types keep the label's previous text.
    /// Type 15 shows the LV of lead entry 300 plus a fixed suffix, only when that entry exists and
    /// its LV isn't 0.
    /// </summary>
    void AnimalNoObtainDes(SoldierItem bzData, SoldierData data)
    {
        List<PBLeadProperty> leadList = GameManager.Instance.LocalPBLead.LeadList;
        PBLeadProperty pBLead = leadList.Find(p => p.ID == 300);

        switch (data.type)
        {
            case 7:
                bzData.Label_NoObtain.text = "據點戰產出";
                break;
            case 8:
                bzData.Label_NoObtain.text = "競技場積分換";
                break;
            case 9:
                bzData.Label_NoObtain.text = "研究產出";
                break;
            case 10:
                bzData.Label_NoObtain.text = "軍團商店產出";
                break;
            case 11:
                bzData.Label_NoObtain.text = "日常任務產出";
                break;
            case 12:
                bzData.Label_NoObtain.text = "據點戰產出";
                break;
            case 17:
                bzData.Label_NoObtain.text = "據點戰產出";
                break;
            case 16:
                bzData.Label_NoObtain.text = "據點戰產出";
                break;
            case 15:
                if (pBLead!=null)
                {
                    if (pBLead.LV != 0)
                    {
                        bzData.Label_NoObtain.text = pBLead.LV + "等級開啟";
                    }
                }              
                break;
            case 14:
                bzData.Label_NoObtain.text = "研究產出";
                break;
            case 18:
                bzData.Label_NoObtain.text = "稱帝戰產出";
                break;
            case 19:
                bzData.Label_NoObtain.text = "據點戰產出";
                break;
            case 20:
                bzData.Label_NoObtain.text = "天降豪禮產出";
                break;
        }
    }

    void SkilledvalState(SoldierItem bzData, SoldierData data)
    {
        if (bzData.bzIcon == null)
            return;
        HideSoldierComponent(bzData);

        bzData.bar_Skilled.gameObject.SetActive(true);
        // For example, 150 of 300 fills the bar to 0.5 and the label reads "150/300".
        bzData.bar_Skilled.value = (float)data.skilledval / (float)data.maxSkilledval;
        bzData.label_Cur.text = data.skilledval + "/" + data.maxSkilledval;
        bzData.isObtain = true;
    }


    /// <summary>
    /// When the countdown is at or below zero, SoldierStage advances the soldier and its returned
    /// data is finished. Otherwise Global.GetDateTime formats the remaining seconds into
    /// label_NowStage.
    /// </summary>
    public void StageState(SoldierItem bzData, SoldierData data)
    {
        if (bzData.bzIcon == null)
            return;

        if (data.stageSurplusTime <= 0)
        {
            data = SoldierStage(data);
            FinishStageState(bzData, data);
            return;
        }

        HideSoldierComponent(bzData);

        if (bzData != null)
        {
            bzData.label_NowStage.gameObject.SetActive(true);
            bzData.label_NowStage.text = Global.GetDateTime(data.stageSurplusTime);
            bzData.isObtain = true;          
        }
    }

    void CanStageState(SoldierItem bzData, SoldierData data)
    {
        if (bzData.bzIcon == null)
            return;
        HideSoldierComponent(bzData);
        bzData.Label_state.gameObject.SetActive(true);
        bzData.isObtain = true;
    }

    /// <summary>
    /// Resets flag to 0 and the countdown to full, then reports the soldier type to the server. On
    /// the StageState path this clears the flag 2 that SoldierStage has just set.
    /// </summary>
    void FinishStageState(SoldierItem bzData, SoldierData data)
    {
        HideSoldierComponent(bzData);
        if (bzData != null)
        {
            bzData.Label_StateFinish.gameObject.SetActive(true);
            bzData.isObtain = true;
            bzData.ID = data.id;
        }

        data.flag = 0;
        data.stageSurplusTime = data.maxStageTime;
        GameManager.Instance.NetworkManager.SendStageFinish(data.type);
    }

    /// <summary>
    /// Converts the arms entry with ID data.id + 1 and writes it over the old data in listSoldier
    /// (found by id) and in DataManager's list (found by type). Skill value and exp carry over. The
    /// new stage time is cut by the Corps percent: 3600 with Corps 25 gives 3600 - 900 = 2700, and
    /// it is clamped at 0 when Corps is above 100. With no next entry, the old data is returned
    /// with flag 2.
    /// </summary>
    SoldierData SoldierStage(SoldierData data)
    {
        PBArmsProperty pbArms = armsList.Find(p => p.ID == data.id + 1);
        if (pbArms != null)
        {
            SoldierData _soldierData = DataManager.Instanta.ConvertBZDataInfo(pbArms);

            int index = listSoldier.FindIndex(p => p.id == data.id);
            int gg = DataManager.Instanta.listSoldierData.FindIndex(p => p.type == _soldierData.type);
            DataManager.Instanta.listSoldierData[gg] = _soldierData;
            listSoldier[index] = _soldierData;

            // Corps
            int lv = GameManager.Instance.BuildingDictionary[3].Lv;
            // Index lv - 1 needs lv to be at least 1 and no larger than the number of Type 3 city
            // entries.
            List<PBCityProperty> pBCity = GameManager.Instance.LocalPBCity.CityList.FindAll(p => p.Type == 3);
            int corps = pBCity[lv - 1].Corps;
            _soldierData.maxStageTime = (int)(_soldierData.maxStageTime - _soldierData.maxStageTime * (corps / 100f));
            if (_soldierData.maxStageTime < 0)
            {
                _soldierData.maxStageTime = 0;
            }
            _soldierData.stageSurplusTime = _soldierData.maxStageTime;

            _soldierData.skilledval = data.skilledval;
            _soldierData.exp = data.exp;

            data = _soldierData;
        }
        data.flag = 2;
        return data;
    }

    /// <summary>
    /// Leaves the icon, the stars and the flag untouched and hides only the state widgets.
    /// </summary>
    void HideSoldierComponent(SoldierItem soldierItem)
    {
        if (soldierItem == null)
            return;
        soldierItem.bar_Chip.gameObject.SetActive(false);
        soldierItem.Label_state.gameObject.SetActive(false);
        soldierItem.label_NowStage.gameObject.SetActive(false);
        soldierItem.bar_Skilled.gameObject.SetActive(false);
        soldierItem.Label_StateFinish.gameObject.SetActive(false);
        soldierItem.Label_MaxStage.gameObject.SetActive(false);
    }

    /// <summary>
    /// The card's ID selects the SoldierData handed to AdvanceUIScene through static fields before
    /// that panel is shown. Find returns null when no soldier has that ID.
    /// </summary>
    public void SoldierButtonOnClick(GameObject go)
    {
        var bzData = go.transform.parent.GetComponent<SoldierItem>();
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        AdvanceUIScene.isObtain = bzData.isObtain;
        SoldierData item = listSoldier.Find(p => p.id == bzData.ID);
        AdvanceUIScene.bzDataInfo = item;

        UIManager.Instance.SetVisible<AdvanceUIScene>("Panel_Advance", true, false);
    }
    public int singleStudyUse;
    public int multipleStudyUse;

    private WealthInfoUIScene wealth;
    void OnDisable()
    {
        isActivate = false;
        wealth.SetVisible(false);
    }

    /// <summary>
    /// Proceeds when gold covers the single cost or a free study is available, and otherwise calls
    /// ExtraHelper.ToDiamondConvert(1). The count of 1 is passed to StudyObtainUIScene before the
    /// request goes out.
    /// </summary>
    void ButtonSingleOnClick(UISceneWidget widget)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        if (GameManager.Instance.UserInfo.gold >= singleStudyUse || IsCanFree())
        {
            StudyObtainUIScene.SetPropCount(1);
            Send(0);
        }
        else
        {
            ExtraHelper.ToDiamondConvert(1);
        }
    }

    /// <summary>
    /// Needs diamonds of at least multipleStudyUse. Otherwise the recharge prompt's callback
    /// destroys this panel.
    /// </summary>
    void ButtonMultipleOnClick(UISceneWidget widget)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");    
        if (GameManager.Instance.UserInfo.diamond >= multipleStudyUse)
        {
            StudyObtainUIScene.SetPropCount(10);
            Send(1);
        }
        else
        ExtraHelper.ToRecharge("鑽石不足,請儲值", (p) =>
        {
            Destroy(gameObject);
        });
    }
    /// <summary>
    /// SendRequest runs before the network call, and the reply arrives in ResponseHandler. sendType
    /// 0 is the single study and 1 the ten-times study.
    /// </summary>
    public void Send(int sendType)
    {
        SendRequest();
        GameManager.Instance.NetworkManager.SendStudy(sendType);
    }

    /// <summary>
    /// Opens the study result panel and passes it the onestudy field of the study reply.
    /// </summary>
    protected override void ResponseHandler(SCPackage package)
    {

        StudyObtainUIScene studyObtainUI = UIManager.Instance.SetVisible<StudyObtainUIScene>("Panel_StudyObtain", true, false);
        studyObtainUI.ReceiveChipSoldier(package.body.soldierop.soldierstudy.onestudy);


    }

    public void ButtonOnClick(UISceneWidget widget)
    {
        ButtonSingleOnClick(widget);
    }

    /// <summary>
    /// After clearing widget references and running the base cleanup, refreshes once more while
    /// DataManager exists so running countdowns absorb the elapsed time. It then resets any flag 2
    /// to 0 and clears the singleton.
    /// </summary>
    void OnDestroy()
    {
        mButton_SingleStudy = null;
        mButton_MultipleStudy = null;

        Label_BarracksLV = null;
        Label_StageCount = null;
        Label_NextStageCount = null;

        nextAdvance = null;

        Label_SingleConsume = null;
        Sprite_Diamond1 = null;

        go_Free = null;
        Sprite_RedPoint = null;

        base.OnDestroy();
        if (DataManager.Instanta)
        {
            RefreshBZList();
        }

        for (int i = 0; i < listSoldier.Count; i++)
        {
            if (listSoldier[i].flag == 2)
            {
                listSoldier[i].flag = 0;
            }
        }

        Instantia = null;
    }

}

/// <summary>
/// Mutable record whose instances are shared by DataManager.listSoldierData and listSoldier, so
/// edits through either list are seen by both. flag is used as 0 idle, 1 staging and 2 finished,
/// and recordStageTime holds the whole realtime second of the last countdown tick.
/// </summary>
public class SoldierData
{
    public int id;
    public string BZName;	
    public int type;		
    public int attackType;	
    public int attackDistance;	
    public float moveSpeed;	
    public int maxChipnum;	
    public bool isMaxAdvanced;	
    public int maxStageTime;
    /// <summary>
    /// Counts down from maxStageTime in seconds and is reset to it when a stage finishes.
    /// </summary>
    public int stageSurplusTime;
    public int stateTime;

    public int increase;
    public int[] prioritAttackID;
    public string[] sound;	
    public int skilledval;
    public int maxSkilledval;	
    public int lv;
    public int stage;
    public int[] restraintsId;	
    public int attack;
    public int defense;
    public int  HP;
    public int maxExp;
    public int exp;
    public int consumption;
    public int restrictions;	
    public string iconid;
    public string debrisIconId;	
    public int modeId;	
    public string troops;
    public int quality;	

    public int chipNum;
    public int flag;
    public int recordStageTime;
}


/// <summary>
/// One grid card, which holds the SoldierData id in ID and caches its child widgets.
/// </summary>
public class SoldierItem : MonoBehaviour
{
    public bool isObtain;
    public UILabel Label_state;
    public UILabel Label_StateFinish;
    public UISlider bar_Skilled;
    public UISlider bar_Chip;
    public UISprite bzIcon;
    public UILabel message;
    public UILabel label_NowStage;
    public UILabel Label_MaxStage;
    public UILabel label_Cur;
    public UILabel Label_NoObtain;
    public UISprite soldierTypeIcon;
    public UISprite flagIcon;

    public int ID;
    public int recordStateTime;

    void Awake()
    {
        Label_state = Global.FindChild<UILabel>(transform, "Label_State");
        bar_Skilled = Global.FindChild<UISlider>(transform, "Bar_Skilled");
        bar_Chip = Global.FindChild<UISlider>(transform, "Bar_SkilledNoObtain");
        soldierTypeIcon = Global.FindChild<UISprite>(transform, "Sprite_Type");
        bzIcon = Global.FindChild<UISprite>(transform, "Sprite_BZIcon");
        message = Global.FindChild<UILabel>(transform, "Label_Message");
        Label_StateFinish = Global.FindChild<UILabel>(transform, "Label_StateFinish");
        label_NowStage = Global.FindChild<UILabel>(transform, "Label_NowStage");
        Label_MaxStage = Global.FindChild<UILabel>(transform, "Label_MaxStage");
        Label_NoObtain = Global.FindChild<UILabel>(transform, "Bar_SkilledNoObtain/Label_NoObtain");
        flagIcon = Global.FindChild<UISprite>(transform, "flagIcon");
        // Looked up under bar_Skilled, so Bar_Skilled has to be found first for this lookup to
        // work.
        label_Cur = Global.FindChild<UILabel>(bar_Skilled.transform, "Label_Cur");    
    }

    void OnDestroy()
    {
        Label_state = null;
        Label_StateFinish = null;
        bar_Skilled = null;
        bar_Chip = null;
        bzIcon = null;
        message = null;
        label_NowStage = null;
        Label_MaxStage = null;
        label_Cur = null;
        Label_NoObtain = null;
        soldierTypeIcon = null;
        flagIcon = null;
    }
}
