/*
 * Shows the advancement panel for the soldier type held in the static bzDataInfo, next to the
 * following stage, which is looked up in the local arms list by id + 1 and the same type.
 * AwakeInit registers the instance, keeps the arms list and calls Init to cache widgets, and
 * OnEnable fills them through ShowSoldierInfo whenever the panel is shown with bzDataInfo set. The
 * confirm button counts the types already advancing and checks that count against the Rank of the
 * city entry tied to BuildingDictionary[3] before sending a stage request keyed by type.
 * ResponseHandler applies the advancement to bzDataInfo itself, hides the panel and has
 * BZListUIScene play its effect and refresh. OnEnable and OnDisable also set and clear that list's
 * isControllTimer flag.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;

/// <summary>
/// 该界面用于显示进阶界面
/// </summary>
public class AdvanceUIScene : UIScene
{
    /// <summary>
    /// Set in AwakeInit only while it is still null, so a later instance does not replace an
    /// existing reference; read through Instantia.
    /// </summary>
    public static AdvanceUIScene instanta;
    private UISceneWidget mButton_Enhance;//强化按钮
    private UISceneWidget mBtn_Confirm;//确定按钮
    private GameObject mSprite_Confirm;//确认按钮图
    private UISceneWidget mBtn_Close;//关闭按钮

    /// <summary>
    /// Assigned by other code before the panel is enabled; ResponseHandler changes its experience,
    /// flag and timer fields in place.
    /// </summary>
    public static SoldierData bzDataInfo;//显示的数据的士兵要求数据
    /// <summary>
    /// When false, ShowSoldierInfo fills the panel and then hides both confirm visuals and blanks
    /// the advance-time label.
    /// </summary>
    public static bool isObtain;//是否达到进阶要求

    //当前兵种数据
    private Transform currentAdvance;
    private UILabel mLabel_BZName;
    private UISprite mStageIcon;
    private UISprite mprite_BZIcon;
    private UIGrid mGrid_Restarint;
    private UILabel mLabel_Attack;
    private UILabel mLabel_Defense;
    private UILabel mLabel_HP;
    //下一级兵种数据
    private Transform nextAdvance;
    private UISprite mNextprite_BZIcon;
    private UIGrid mNextGrid_Restarint;
    private UILabel mNextLabel_BZName;
    private UILabel mNextLabel_Attack;
    private UILabel mNextLabel_Defense;
    private UILabel mNextLabel_HP;
    private UILabel mLabelStageTime;

    //获得更多经验值而升级的物品
    private UISlider mExpBar;
    private UILabel mLabelExp;
    private UILabel mLabelMaxExp;

    private GameObject NoOpenPrefab;//不可获得的道具预设
    /// <summary>
    /// Taken in AwakeInit when LocalArmsList exists; ShowSoldierInfo searches it for the next
    /// stage.
    /// </summary>
    private List<GameData.PBArmsProperty> armsList;//整体兵种集合
    public static AdvanceUIScene Instantia
    {
        get
        {
            return instanta;
        }
    }
    /// <summary>
    /// Sets the state ShowSoldierInfo relies on: the static instance, armsList and, through Init,
    /// every cached widget.
    /// </summary>
    protected override void AwakeInit()
    {
        if (AdvanceUIScene.instanta == null)
        {
            AdvanceUIScene.instanta = this;
        }
        if (DataManager.Instanta.LocalArmsList != null)
        {
            armsList = DataManager.Instanta.LocalArmsList.PBArmsList;
        }
        Init();
    }
    /// <summary>
    /// Hooks the enhance and close buttons, then starts guide step 0 through LeanTween after 0.1
    /// seconds.
    /// </summary>
    void Start()
    {
        AdaptScreen();
        mButton_Enhance = GetWidget("Button_Enhance");
        mBtn_Close = GetWidget("Btn_Close");
        mButton_Enhance.OnMouseClick += EnhanceOnClick;
        mBtn_Close.OnMouseClick += CloseOnClick;
        LeanTween.delayedCall(0.1f, delegate() 
        {
            NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
        });
    }
    /// <summary>
    /// The two restraint grids and the labels for time and experience are searched from the root,
    /// and the other stage widgets under their own panels. The confirm click is subscribed with +=,
    /// so calling Init a second time would attach a second handler.
    /// </summary>
    private void Init()
    {
        //当前兵种
        currentAdvance = Global.FindChild<Transform>(transform, "Panel_CurrentAdvance");
        mLabel_BZName = Global.FindChild<UILabel>(currentAdvance, "Label_BZName");
        mStageIcon = Global.FindChild<UISprite>(currentAdvance, "StageIcon");
        mprite_BZIcon = Global.FindChild<UISprite>(currentAdvance, "Sprite_BZIcon");
        mGrid_Restarint = Global.FindChild<UIGrid>(transform, "Grid_CurRestarint");
        mLabel_Attack = Global.FindChild<UILabel>(currentAdvance, "Label_Attack");
        mLabel_Defense = Global.FindChild<UILabel>(currentAdvance, "Label_Defense");
        mLabel_HP = Global.FindChild<UILabel>(currentAdvance, "Label_HP");
        //下一阶兵种
        nextAdvance = Global.FindChild<UnityEngine.Transform>(transform, "Panel_NextAdvance");
        mNextLabel_BZName = Global.FindChild<UILabel>(nextAdvance, "Label_BZName");
        mNextprite_BZIcon = Global.FindChild<UISprite>(nextAdvance, "Sprite_BZIcon");
        mNextGrid_Restarint = Global.FindChild<UIGrid>(transform, "Grid_NextRestarint");
        mNextLabel_Attack = Global.FindChild<UILabel>(nextAdvance, "Label_Attack");
        mNextLabel_Defense = Global.FindChild<UILabel>(nextAdvance, "Label_Defense");
        mNextLabel_HP = Global.FindChild<UILabel>(nextAdvance, "Label_HP");

        mLabelStageTime = Global.FindChild<UILabel>(transform, "Label_AdvanceTime");

        mExpBar = Global.FindChild<UISlider>(transform, "Bar_SkilledNoObtain");
        mLabelExp = Global.FindChild<UILabel>(transform, "Label_CurrentExp");
        mLabelMaxExp = Global.FindChild<UILabel>(transform, "Label_MaxExp");

        mSprite_Confirm = Global.FindChild(transform, "Sprite_Confirm");
        mBtn_Confirm = GetWidget("Button_Confirm");
        mBtn_Confirm.OnMouseClick += ConfirmOnClick;
    }
    void OnEnable()
    {
        // Nothing is shown until bzDataInfo is assigned; when it is, the list's timer flag is set
        // before the panel is filled.
        if (bzDataInfo == null) return;
        BZListUIScene.Instantia.isControllTimer = true;
        ShowSoldierInfo();
    }
    void OnDisable()
    {
        // The list scene is checked for null before its flag is cleared and its rows are rebuilt.
        if (BZListUIScene.Instantia != null) 
        {
            BZListUIScene.Instantia.isControllTimer = false;
            BZListUIScene.Instantia.RefreshBZList();
        }
    }
    /// <summary>
    /// 显示士兵信息
    /// </summary>
    private void ShowSoldierInfo()
    {
        // Confirm is offered only when experience has reached its maximum, the type is not already
        // advancing (flag 1) and it is not fully advanced; otherwise the static confirm sprite
        // shows instead.
        if (bzDataInfo.skilledval >= bzDataInfo.maxSkilledval && bzDataInfo.flag != 1 && !bzDataInfo.isMaxAdvanced)
        {
            mSprite_Confirm.SetActive(false);
            mBtn_Confirm.gameObject.SetActive(true);
        }
        else
        {
            mSprite_Confirm.SetActive(true);
            mBtn_Confirm.gameObject.SetActive(false);
        }
        CurrentStage();//当前兵种
        //下一阶兵种
        PBArmsProperty arms = armsList.Find(p => p.ID == bzDataInfo.id + 1);
        if (IsMaxStage(arms))
        {
            // With no next stage the current panel is moved to x = 0, keeping its y, and the next
            // panel is hidden.
            currentAdvance.localPosition = new Vector3(0,currentAdvance.localPosition.y,0);
            nextAdvance.gameObject.SetActive(false);
        }
        else
        {
            NextStage(arms);
        }
        mLabelStageTime.text = "進階時間" + Global.GetDateTime(bzDataInfo.stageSurplusTime);
        // The cast gives float division, e.g. 30 of 120 fills the bar to 0.25 instead of
        // truncating to 0.
        mExpBar.value = (float)bzDataInfo.skilledval / bzDataInfo.maxSkilledval;
        mLabelExp.text = bzDataInfo.skilledval.ToString();
        mLabelMaxExp.text =  "/" + bzDataInfo.maxSkilledval;
        // This branch runs after everything else is filled, so it overrides the confirm state
        // chosen above and moves the advance-time label 18 units down from its current position.
        if (!isObtain)
        {
            mSprite_Confirm.gameObject.SetActive(false);
            mBtn_Confirm.gameObject.SetActive(false);
            UILabel advanceTime = Global.FindChild<UILabel>(transform,"Panel_AdvanceInfo/Sprite_AdvanceTime/Label_AdvanceTime");
            Vector3 temPos = advanceTime.transform.localPosition;
            advanceTime.transform.localPosition = new Vector3(temPos.x,temPos.y-18,temPos.z);
            advanceTime.fontSize = 25;
            advanceTime.text = string.Empty;
            return;
        }
    }
    
    /// <summary>
    /// The stage icon comes from the current id's position among all arms of the same type, in
    /// table order; e.g. index 2 gives sprite "201138", and an id that is not found (-1) gives
    /// "201135".
    /// </summary>
    private void CurrentStage()
    {
        mLabel_BZName.text = bzDataInfo.BZName;
        List<PBArmsProperty>  newArmes= DataManager.Instanta.LocalArmsList.PBArmsList.FindAll(p => p.Type == bzDataInfo.type);
        int armeIndex = newArmes.FindIndex(p => p.ID == bzDataInfo.id);
        mStageIcon.spriteName = (201136+armeIndex).ToString();
        mprite_BZIcon.spriteName = bzDataInfo.iconid;
        RestarintGridList(bzDataInfo.restraintsId, mGrid_Restarint);
        mLabel_Attack.text = bzDataInfo.attack.ToString();
        mLabel_Defense.text = bzDataInfo.defense.ToString();
        mLabel_HP.text = bzDataInfo.HP.ToString();
    }
    /// <summary>
    /// A missing entry, or one of another type, ends the chain, so the entry that starts the next
    /// type is not shown as an advance.
    /// </summary>
    private bool IsMaxStage(PBArmsProperty arms)
    {
        if (arms != null && arms.Type == bzDataInfo.type)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// Restraints for the next stage are parsed from a '|' separated string, while the current
    /// stage uses the int array already in bzDataInfo.
    /// </summary>
    private void NextStage(PBArmsProperty arms)
    {
        mNextprite_BZIcon.spriteName = arms.Iconid;
        mNextLabel_BZName.text = arms.Name;
        int[] restraints = DataManager.Instanta.StrConvertInts(arms.Restraint, '|');
        RestarintGridList(restraints, mNextGrid_Restarint);
        mNextLabel_Attack.text = arms.Attack.ToString();
        mNextLabel_Defense.text = arms.Defense.ToString();
        mNextLabel_HP.text = arms.Hp.ToString();
    }
    /// <summary>
    /// Hides every grid child, then shows one per restraint, capped at the child count; e.g. 5
    /// children and restraints {2, 4} show sprites SoldierType2 and SoldierType4 and leave three
    /// hidden. repositionNow has NGUI lay out the visible children again.
    /// </summary>
    private void RestarintGridList(int[] restraints, UIGrid grid)
    {
        int childCount = grid.transform.childCount;
        int restarintCount = restraints.Length;
        for (int i = 0; i < childCount; i++)
        {
            grid.GetChild(i).gameObject.SetActive(false);
        }
        if (childCount < restarintCount)
        {
            restarintCount = childCount;
        }
        for (int i = 0; i < restarintCount; i++)
        {
            GameObject temGameObject = grid.GetChild(i).gameObject;
            temGameObject.SetActive(true);
            UISprite temSprite = temGameObject.GetComponent<UISprite>();
            temSprite.spriteName = "SoldierType" + restraints[i];
        }
        grid.repositionNow = true;
    }
    private void EnhanceOnClick(UISceneWidget widget)
    {
        // Only plays the click sound and opens a prompt box with an empty message.
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        ExtraHelper.PromptBox(string.Empty);
        
    }
    private void ConfirmOnClick(UISceneWidget widget)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        List<SoldierData> soldierDateList = DataManager.Instanta.listSoldierData;
        // Counts the types with flag 1, meaning already advancing; this count is limited by the
        // city entry's Rank.
        int advanceUpgradeCitgCount= 0;
        for (int i = 0; i < soldierDateList.Count; i++)
        {
            if (soldierDateList[i].flag == 1)
            {
                advanceUpgradeCitgCount++;
            }
        }
        // The city entry is the one whose ID matches BuildingDictionary[3].Id.
        PBCityProperty cityProperty = GameManager.Instance.LocalPBCity.CityList.Find(p => p.ID == GameManager.Instance.BuildingDictionary[3].Id);
        // Checked after the count and lookup, so a type already advancing gets the in-progress
        // prompt and no request.
        if (bzDataInfo.flag == 1)
        {
            ExtraHelper.PromptBox("正在進階中...");
            return;
        }
        // E.g. with Rank 2, a third type cannot start while two are already advancing and the
        // limit prompt shows.
        if (advanceUpgradeCitgCount < cityProperty.Rank)
        {
            SendRequest();
        }
        else
        {
            ExtraHelper.PromptBox("兵營的等級不夠，同時進階多個兵種有限");
        }
        
    }
    //发送
    public override void SendRequest()
    {
        // Calls the base first, then sends the stage request by soldier type; the reply arrives in
        // ResponseHandler.
        base.SendRequest();
        GameManager.Instance.NetworkManager.SendStage(bzDataInfo.type);
    }
    //处理返回
    protected override void ResponseHandler(warprotocol.SCPackage package)
    {
        SetVisible(false);
        //取出多余经验
        bzDataInfo.skilledval -= bzDataInfo.maxSkilledval;
        bzDataInfo.flag = 1;
        bzDataInfo.stageSurplusTime = bzDataInfo.maxStageTime;
        // Stores the start of the advancement as whole seconds since startup, alongside the full
        // stage time.
        bzDataInfo.recordStageTime = (int)Time.realtimeSinceStartup;
        // The effect goes to the Label_NowStage child of the grid row at this type's index in
        // listSoldier, so the grid rows are expected in listSoldier order.
        int index = BZListUIScene.Instantia.listSoldier.FindIndex(p => p.type == bzDataInfo.type);
        BZListUIScene.Instantia.advanceEffect.transform.position = BZListUIScene.Instantia.gridBZList.GetChild(index).Find("Label_NowStage").position;
        BZListUIScene.Instantia.advanceEffect.Play();
        BZListUIScene.Instantia.RefreshBZList();
    }
    void OnDestroy()
    {
        // Unloads the texture of BorderBox/Sprite before the base cleanup, then drops the cached
        // widget references.
        Resources.UnloadAsset(Global.FindChild<UITexture>(transform, "BorderBox/Sprite").mainTexture);
        base.OnDestroy();
        mButton_Enhance = null;
        mBtn_Confirm = null;
        mSprite_Confirm = null;
        mBtn_Close = null;
        currentAdvance = null;
        NoOpenPrefab = null;
        mLabel_BZName = null;
        mStageIcon = null;
        mprite_BZIcon = null;
        mGrid_Restarint = null;
        mLabel_Attack = null;
        mLabel_Defense = null;
        mLabel_HP = null;
        nextAdvance = null;
        mNextprite_BZIcon = null;
        mNextGrid_Restarint = null;
        mNextLabel_BZName = null;
        mNextLabel_Attack = null;
        mNextLabel_Defense = null;
        mNextLabel_HP = null;
        mLabelStageTime = null;
        mExpBar = null;
        mLabelExp = null;
        mLabelMaxExp = null;
    }
    /// <summary>
    /// 进阶控制脚本中存在Button组件的调用点击事件所激发的事件
    /// </summary>
    /// <param name="widget"></param>
    public void ButtonOnClick(UISceneWidget widget)
    {
        // Lets a button owned by another script go through the same checks as the confirm button.
        ConfirmOnClick(widget);
    }
}
