/*
 * Drives the tavern screen, which shows three recruitable heroes, two paid refresh buttons, a
 * free-refresh and system-refresh countdown, and a progress bar toward a bonus draw. Server
 * replies arrive either through the static ReceiveHouse and ReceiveHouseFlush handlers or through
 * ResponseHandler, and they write hero slots and countdowns into DataManager. The panel then
 * redraws from that shared state. The static flags isActivate, systemAutoSend and commonSend,
 * together with the instance fields requestType, refreshMode, price and buyHeroId, carry context
 * from a button press to its reply. Because of this, each handler sets those fields before it
 * calls SendRequest and the network send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameData;
using cyletor;
using GameTool;
using warprotocol;
using RechargeSystem;
//酒馆界面
public class TavernUIScene : UIScene
{
    /// <summary>
    /// Progress toward the bonus draw. Refresh replies add to it and wrap it modulo the value under
    /// constant-parameter key 102, and RefreshFeastInfo shows it as a percentage.
    /// </summary>
    public static int curScheduleCount = 0;
    private WealthInfoUIScene wealthInfo;
    private UILabel mExtreme_DiamondNum;
    private UILabel mCommon_DiamondNum;

    //钻石按钮
    private UISceneWidget mButton_Extreme;
    private UISceneWidget mButton_Common;
    //午夜刷新
    private UILabel Label_SystemRefreshTime;
    //免费刷新
    private UILabel Label_FreeRefreshTime;
    //免费
    private GameObject mLabel_Free;
    //将魂数
    private UILabel Label_SoulNum;
    private UISprite Sprite_Soul;
    //捡人按钮
    private UISceneWidget mButton_Enlist1;
    private UISceneWidget mButton_Enlist2;
    private UISceneWidget mButton_Enlist3;
    //人物
    private GameObject ganeral1;
    private GameObject ganeral2;
    private GameObject ganeral3;
    private GameObject[] ganerals;
    /// <summary>
    /// Counts refreshes made through the common button, free or paid. RefreshFeastInfo shows only
    /// the remainder modulo 10.
    /// </summary>
    public static int ordinaryFlushNum = 0;
    /// <summary>
    /// Set by the paid or free refresh buttons so that the next RefreshGeneral plays the slot
    /// particle effect once. RefreshGeneral clears it after the loop.
    /// </summary>
    public bool isFlushTavern = false;
    //按钮是否可用
    public static bool isActivate = false;
    //是否免费刷新
    public static bool systemAutoSend = false;
    //是否普通刷新
    public static bool commonSend = false;
    //请求类型
    private int requestType;
    /// <summary>
    /// Gold cost of the hero being enlisted. It is stored at click time and deducted locally only
    /// when HeroHouseReceive runs.
    /// </summary>
    private int price;

    private UILabel Label_Defend;
    private UILabel Label_Mentality;
    private UILabel Label_Att;
    private UILabel Label_HP;
    private UILabel Label_GlodNum;
    private GameObject Label_YetEnlist;
    private UILabel Label_GeneralName;
    /// <summary>
    /// The hero voice clip last started by CryOnClick. Keeping it lets a new click stop the
    /// previous clip so that two voices never overlap.
    /// </summary>
    private AudioSource currentHeroSound;
    //刷新方式(0免费，1普通，2至尊)

    public int refreshMode = 0;
    /// <summary>
    /// Id of the hero whose enlist request is pending. HeroHouseReceive passes it to the success
    /// panel.
    /// </summary>
    private int buyHeroId;
    protected override void AwakeInit()
    {
        isShow = true;
        // Makes the shared wealth panel visible and keeps its script so that later handlers can
        // refresh the gold and diamond labels after spending.
        wealthInfo = UIManager.Instance.SetVisible<WealthInfoUIScene>("Panel_WealthInfo");
        Label_SystemRefreshTime = Global.FindChild<UILabel>(transform, "Label_SystemRefreshTime");
        Label_FreeRefreshTime = Global.FindChild<UILabel>(transform, "Label_FreeRefreshTime");
        mExtreme_DiamondNum = Global.FindChild<UILabel>(transform, "Sprite_Extreme/Label_DiamondNum");
        mCommon_DiamondNum = Global.FindChild<UILabel>(transform, "Sprite_Common/Label_DiamondNum");

        mLabel_Free = Global.FindChild(transform, "Label_Free");

        this.mButton_Extreme = GetWidget("Button_Extreme");
        this.mButton_Common = GetWidget("Button_Common");

        this.mButton_Enlist1 = GetWidget("Button_Enlist1");
        this.mButton_Enlist2 = GetWidget("Button_Enlist2");
        this.mButton_Enlist3 = GetWidget("Button_Enlist3");

        GetWidget("Button_Close").OnMouseClick += CloseOnClick;

        this.ganeral1 = Global.FindChild(transform, "General1");
        this.ganeral2 = Global.FindChild(transform, "General2");
        this.ganeral3 = Global.FindChild(transform, "General3");
        // Collects the three slot objects into an array so that RefreshGeneral can pair the i-th
        // server slot with the i-th object.
        this.ganerals = new GameObject[3];
        this.ganerals[0] = ganeral1;
        this.ganerals[1] = ganeral2;
        this.ganerals[2] = ganeral3;
        //HeroIcon  点击播放语音
        UIButton ganeral1Btn = Global.FindChild<UIButton>(ganeral1.transform, "HeroIcon");
        ganeral1Btn.onClick.Add(new EventDelegate(CryOnClick));
        // With no tween target, NGUI does not tint the icon on hover or press, so the animated
        // hero sprite keeps its own colours.
        ganeral1Btn.tweenTarget = null;
        UIButton ganeral2Btn = Global.FindChild<UIButton>(ganeral2.transform, "HeroIcon");
        ganeral2Btn.onClick.Add(new EventDelegate(CryOnClick));
        ganeral2Btn.tweenTarget = null;
        UIButton ganeral3Btn = Global.FindChild<UIButton>(ganeral3.transform, "HeroIcon");
        ganeral3Btn.onClick.Add(new EventDelegate(CryOnClick));
        ganeral3Btn.tweenTarget = null;

        this.mButton_Enlist1.OnMouseClick += Enlist1OnClick;
        this.mButton_Enlist2.OnMouseClick += Enlist2OnClick;
        this.mButton_Enlist3.OnMouseClick += Enlist3OnClick;

        this.mButton_Extreme.OnMouseClick += FeastExtremeOnclick;
        this.mButton_Common.OnMouseClick += FeastCommonOnclick;

        // The hot-hero grid is built once here rather than in OnEnable, because each call clones
        // new children into the grid.
        CurPeriodFieryGenerals();

        Init();
    }

    private void Init()
    {
        // Diamond prices come from fixed indices in the local PubDrawList, so that list must hold
        // at least eight entries before this panel wakes.
        this.mExtreme_DiamondNum.text = GameManager.Instance.LocalPBPubDraw.PubDrawList[7].Diamonds.ToString();
        this.mCommon_DiamondNum.text = GameManager.Instance.LocalPBPubDraw.PubDrawList[4].Diamonds.ToString();
        // The Free label stays hidden until a countdown check shows that the free refresh has
        // expired.
        mLabel_Free.SetActive(false);
        
    }

    void Start()
    {

        Transform Bg = Global.FindChild(transform, "Bg").transform;
        AdaptScreen(Bg);
        // AdaptScreen may move the background, so it is re-centred afterwards.
        Bg.localPosition = Vector3.zero;

        wealthInfo.RefreshWealthLabel();
        SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);

    }

    void OnEnable()
    {
        // While this is true, the static reply handlers look up this panel through UIManager and
        // redraw it. OnDisable clears it again.
        isActivate = true;

        // Starts the countdown loop anew on every enable, then redraws progress and hero slots
        // from whatever DataManager currently holds.
        StartCoroutine(RefreshTimeLabel());
        RefreshFeastInfo();
        RefreshGeneral();
    }

    #region 本期火热人物
    private void CurPeriodFieryGenerals()
    {
        // Only the draw entry of type 5 lists hot heroes. When it is missing, the SGenerals block
        // is moved to a fixed position and the hot section is left hidden.
        PBPubDrawProperty userDrawInfo = GameManager.Instance.LocalPBPubDraw.PubDrawList.Find(p => p.Type == 5);
        if (userDrawInfo == null)
        {
            Global.FindChild(transform, "SGenerals").transform.localPosition = new Vector3(-147, 173, 0);
            return;
        }

        int[] generalIds = DataManager.Instanta.StrConvertInts(userDrawInfo.GeneralsId);
        // An empty id list keeps Label_Fiery inactive and adds nothing to the grid.
        if (generalIds.Length == 0)
            return;
        Global.FindChild(transform, "Label_Fiery").SetActive(true);
        UIGrid grid = Global.FindChild<UIGrid>(transform, "Grid_FieryGenerals");
        GameObject buttonChild = Global.FindChild(transform, "Button_General");

        for (int i = 0; i < generalIds.Length; i++)
        {
            // Clones the hidden Button_General template under the grid, one clone per hero id. The
            // template itself stays as it is.
            GameObject go = NGUITools.AddChild(grid.gameObject, buttonChild);
            go.SetActive(true);
            UISprite spr_quality = go.GetComponent<UISprite>();
            UILabel lab_name = Global.FindChild<UILabel>(go.transform, "Label_Name");
            UISprite sprite_LvIcon = Global.FindChild<UISprite>(go.transform, "Sprite_Qulity");

            string strTitle = DataManager.Instanta.GetSpriteNameByTitleLv(
                GameManager.Instance.LocalPBGeneralsDictionary[generalIds[i]].Thetitle);
            sprite_LvIcon.spriteName = strTitle;

            string[] treadExp = ExtraHelper.GetIconById(generalIds[i]);
            spr_quality.spriteName = treadExp[0];

            // The name label is the quality code string followed by the second element returned
            // for the id, while the first element names the icon sprite.
            lab_name.text = ExtraHelper.GetPropQualityAreCode(generalIds[i]) + treadExp[1];
        }

        // Lays out the newly added clones, since NGUITools.AddChild does not position them.
        grid.Reposition();
    }
    #endregion

    public void RefreshGeneral()
    {

        // housePos is filled by ReceiveHouseFlush. Before the first reply it is null and the slots
        // keep their scene defaults.
        if (DataManager.Instanta.housePos != null)
        {
            int i = 0;

            foreach (var item in DataManager.Instanta.housePos)
            {
                UISpriteAnimation spriteAnimation = Global.FindChild<UISpriteAnimation>(ganerals[i].transform, "HeroIcon");
                spriteAnimation.enabled = true;
                // Both the animation and the sprite are re-enabled so that a slot shows its hero
                // again after a redraw.
                spriteAnimation.GetComponent<UISprite>().enabled = true;
                this.ShowGeneralInfo(ganerals[i], item);

                if (isFlushTavern)
                {
                    ParticleSystem tavernEffect = Global.FindChild<ParticleSystem>(ganerals[i].transform, "jiuguan/jiuguan");
                    tavernEffect.Play();
                }
                i++;
            }
            // Cleared only after every slot has played its effect, so the effect belongs to the
            // one refresh that set the flag.
            if (isFlushTavern)
                isFlushTavern = false;
        }
    }

    //显示人物
    private void ShowGeneralInfo(GameObject generalInfoGo, SCHousePos housePos)
    {
        // A hero id that is missing from the local table hides the whole slot instead of throwing.
        if (!GameManager.Instance.LocalPBGeneralsDictionary.
             ContainsKey(housePos.heroid))
        {
            generalInfoGo.SetActive(false);
            return;
        }

        generalInfoGo.SetActive(true);

        GameData.PBGeneralsProperty pbGenerals =
          GameManager.Instance.LocalPBGeneralsDictionary[housePos.heroid];
        //透明界面左侧灰色人物形象
        Global.FindChild<UISprite>(generalInfoGo.transform, "HeroIcon").atlas =
            (Resources.Load("AtlasPrefabs/HeroActionAtlas" + (housePos.heroid % 11000) / 10,
            typeof(UIAtlas)) as UIAtlas);
        // These label fields are reassigned for each slot, so after RefreshGeneral they point at
        // the last slot that was drawn.
        Label_Defend = Global.FindChild<UILabel>(generalInfoGo.transform, "Label_Defend");
        Label_Mentality = Global.FindChild<UILabel>(generalInfoGo.transform, "Label_Mentality");
        Label_Att = Global.FindChild<UILabel>(generalInfoGo.transform, "Label_Att");
        Label_HP = Global.FindChild<UILabel>(generalInfoGo.transform, "Label_HP");
        Label_GlodNum = Global.FindChild<UILabel>(generalInfoGo.transform, "Label_GlodNum");
        Label_YetEnlist = Global.FindChild(generalInfoGo.transform, "Label_YetEnlist");
        Label_GeneralName = Global.FindChild<UILabel>(generalInfoGo.transform, "Label_GeneralName");


        Color color = DataManager.Instanta.GetColorByHeroTitleLv(pbGenerals.Thetitle);
        Label_GeneralName.color = color;
        Label_GeneralName.text = pbGenerals.Name;

        Label_Defend.text = pbGenerals.Defense.ToString();
        Label_Mentality.text = pbGenerals.Intelligence.ToString();
        Label_Att.text = pbGenerals.Attack.ToString();
        Label_HP.text = pbGenerals.Hp.ToString();
        Label_GlodNum.text = pbGenerals.Price.ToString();

        // flag 0 means the hero can still be recruited and shows its gold price. Any other value
        // swaps the price for the already-enlisted label. The enlist handlers set flag to 1
        // locally.
        Label_GlodNum.gameObject.SetActive(housePos.flag == 0);
        Label_YetEnlist.SetActive(!(housePos.flag == 0));

        UISpriteAnimation sprite_Ani = Global.FindChild<UISpriteAnimation>(generalInfoGo.transform, "HeroIcon");
        // The animation frames are looked up by the hero id used as the sprite-name prefix inside
        // the atlas loaded above.
        sprite_Ani.namePrefix = housePos.heroid.ToString();

        AudioSource audio_Source = Global.FindChild<AudioSource>(generalInfoGo.transform, "HeroIcon");
        // The clip is only assigned here. It plays when CryOnClick fires for this icon.
        audio_Source.clip = Resources.Load("Audio/HeroAudio/" + pbGenerals.Sound) as AudioClip;

    }

    private void CryOnClick()
    {
        // Voices play only when the per-user PlayerPrefs key, the uid followed by "SoundEff",
        // holds 1. A missing key reads as 0 and keeps the panel silent.
        bool isSeletced = PlayerPrefs.GetInt(GameManager.Instance.UserInfo.uid + "SoundEff") == 1 ? true : false;
        if (!isSeletced)
            return;
        // UIButton.current is the HeroIcon button that raised this click, so one handler serves
        // all three slots.
        Transform heroIcon = UIButton.current.transform;

        if (currentHeroSound != null && currentHeroSound.isPlaying)//当有英雄声音正在播放，就先给停掉
        {
            currentHeroSound.Stop();
        }
        AudioSource audio = heroIcon.GetComponent<AudioSource>();
        audio.Play();
        currentHeroSound = audio;
    }

    public static bool ShowRed()
    {
        // Whole seconds elapsed since the last recorded tick are subtracted from both countdowns,
        // and recordTime is moved to now, so that time spent away from the panel is still counted.
        int supr = (int)(Time.realtimeSinceStartup - DataManager.Instanta.recordTime);
        DataManager.Instanta.suprHouseRefreshTime[0] -= supr;
        DataManager.Instanta.suprHouseRefreshTime[1] -= supr;

        DataManager.Instanta.recordTime = Time.realtimeSinceStartup;

        // Returns true once the free-refresh countdown has run out. Callers can use this to flag
        // the free refresh.
        return DataManager.Instanta.suprHouseRefreshTime[1] <= 0;
    }

    private IEnumerator RefreshTimeLabel()
    {
        // This catch-up step runs once on enable. After it, the loop below lowers both countdowns
        // by one per iteration and keeps recordTime current.
        int supr = (int)(Time.realtimeSinceStartup - DataManager.Instanta.recordTime);
        DataManager.Instanta.suprHouseRefreshTime[0] -= supr;
        DataManager.Instanta.suprHouseRefreshTime[1] -= supr;

        while (true)
        {
            Label_SystemRefreshTime.text = Global.GetDateTime(DataManager.Instanta.suprHouseRefreshTime[0]) 
                + "後系統自動刷新";
            Label_FreeRefreshTime.text = Global.GetDateTime(DataManager.Instanta.suprHouseRefreshTime[1]) + "後免費刷新";
            DataManager.Instanta.suprHouseRefreshTime[0]--;
            DataManager.Instanta.suprHouseRefreshTime[1]--;

            DataManager.Instanta.recordTime = Time.realtimeSinceStartup;
            // When the system countdown expires, it is reset to the seconds left until the next 3
            // o'clock. The flag systemAutoSend and requestType 0 make the reply be handled as a
            // refresh.
            if (DataManager.Instanta.suprHouseRefreshTime[0] <= 0)
            {
                systemAutoSend = true;
                DateTime time = DateTime.Now;
                DataManager.Instanta.suprHouseRefreshTime[0] = cyletor.Tool.GetSurpTime(time, 3); 
                requestType = 0;
                SendRequest();
                GameManager.Instance.NetworkManager.SendHouseRefresh(0);
            }
            // Reaching zero only switches the common button to its free look. FeastCommonOnclick
            // checks the same countdown to make the refresh free.
            if (DataManager.Instanta.suprHouseRefreshTime[1] <= 0)
            {
                mCommon_DiamondNum.gameObject.SetActive(false);
                mLabel_Free.SetActive(true);
            }

            // Waits one second between iterations, which matches the single decrement of each
            // countdown above.
            yield return new WaitForSeconds(1);
        }
    }

    //刷新领取超级名将人物次数
    public void RefreshFeastInfo()
    {
        UILabel lab_ReachNum = Global.FindChild<UILabel>(transform, "RightPanel/Label_ReachNum");
        // Shows the common refresh count modulo 10. For example, 13 refreshes display "(3/10)".
        lab_ReachNum.text = "當前(" + ordinaryFlushNum % 10 + "/10)";

        // The progress bar depends on constant 102. Without it, the whole SGenerals block is
        // hidden.
        if (GameManager.Instance.LocalPBConstParaProperty.ContainsKey(102))
        {
            int reachNum = (int)GameManager.Instance.LocalPBConstParaProperty[102].num;
            UILabel lab_Parcent = Global.FindChild<UILabel>(transform, "SGenerals/Label_Parcent");
            UISlider slider = Global.FindChild<UISlider>(transform, "SGenerals/Slider_SGenerals");
            UILabel lab_SGenerals = Global.FindChild<UILabel>(transform, "SGenerals/Label_SGenerals");

            //100% (10/10)
            float rate = (float)curScheduleCount / reachNum;

            string strReat = (rate * 100).ToString();
            int index = strReat.LastIndexOf('.');
            if (index != -1)
            {
                strReat = strReat.Remove(index);
            }

            lab_Parcent.text = strReat + "%";
            slider.value = rate;
            lab_SGenerals.text = "(" + curScheduleCount + "/" + reachNum + ")";
        }
        else
            Global.FindChild(transform, "SGenerals").SetActive(false);
        // Keeps the common button's price label and its Free label consistent with the free
        // countdown each time the panel redraws.
        if (DataManager.Instanta.suprHouseRefreshTime[1] <= 0)
        {
            mCommon_DiamondNum.gameObject.SetActive(false);
            mLabel_Free.SetActive(true);
        }
        else
        {
            mCommon_DiamondNum.gameObject.SetActive(true);
            mLabel_Free.SetActive(false);
        }
    }

    #region 至尊听令
    private void FeastExtremeOnclick(UISceneWidget widget)
    {
        // Affordability is checked against the local diamond count. Diamonds are deducted only
        // when ReceiveHouseFlush handles the reply in mode 2.
        int diamonds = GameManager.Instance.LocalPBPubDraw.PubDrawList[6].Diamonds;
        if (GameManager.Instance.UserInfo.diamond >= diamonds)
        {
            refreshMode = 2;
            requestType = 0;
            SendRequest();
            isFlushTavern = true;
            GameManager.Instance.NetworkManager.SendHouseRefresh(2);
            ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtZhiZClub),
                diamonds);
        }
        else
        {
            // When diamonds are short, a recharge prompt opens. Its callback destroys the active
            // scene.
            ExtraHelper.ToRecharge("鑽石不足,請儲值", rm =>
            {
                UIManager.Instance.DestoryActiveScene();
            });
        }
    }

    private void FeastCommonOnclick(UISceneWidget widget)
    {
        // An expired free countdown makes the common refresh free. refreshMode 0 then leads
        // ReceiveHouseFlush to restart the free countdown and charge nothing.
        if (DataManager.Instanta.suprHouseRefreshTime[1] <= 0)
        {
            commonSend = true;
            requestType = 0;
            SendRequest();
            refreshMode = 0;
            isFlushTavern = true;
            // Both the free and the paid branches set commonSend, so the reply adds the common
            // progress step to curScheduleCount.
            ++ordinaryFlushNum;
            GameManager.Instance.NetworkManager.SendHouseRefresh(1);
        }
        else
        {

            // A paid common refresh sets refreshMode 1, and the reply then deducts the
            // PubDrawList[3] price.
            int diamonds = GameManager.Instance.LocalPBPubDraw.PubDrawList[3].Diamonds;
            if (GameManager.Instance.UserInfo.diamond >= diamonds)
            {
                refreshMode = 1;
                requestType = 0;
                SendRequest();
                commonSend = true;
                isFlushTavern = true;
                GameManager.Instance.NetworkManager.SendHouseRefresh(1);
                ++ordinaryFlushNum;
                ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtPutongClub),
                    diamonds);
            }
            else
            {
                ExtraHelper.ToRecharge("鑽石不足,請儲值", rm =>
                {
                    UIManager.Instance.DestoryActiveScene();
                });
            }
        }
    }
    #endregion

    #region 将第一武将收入麾下
    private void Enlist1OnClick(UISceneWidget widget)
    {
        // Disables the other two enlist buttons so that a second enlist cannot be sent while this
        // one waits. They are turned back on in HeroHouseReceive or in the else branch below.
        mButton_Enlist2.GetComponent<BoxCollider>().enabled = false;
        mButton_Enlist3.GetComponent<BoxCollider>().enabled = false;
        int generalId = DataManager.Instanta.housePos[0].heroid;
        GameData.PBGeneralsProperty generalInfo = GameManager.Instance.LocalPBGeneralsDictionary[generalId];
        if (GameManager.Instance.UserInfo.gold >= generalInfo.Price)
        {
            price = generalInfo.Price;
            requestType = 1;
            SendRequest();
            GameManager.Instance.NetworkManager.SendHouseEnlist(0);
            // The slot is marked as enlisted before the reply arrives. The redraw in
            // HeroHouseReceive then shows it as taken.
            DataManager.Instanta.housePos[0].flag = 1;
            buyHeroId = generalId;
            ChannelManager.Instance.profilerTool.PayGold(ProfilerTools.PayGoldEventType.BuyHero,
                generalInfo.Price);
        }
        else
        {
            // Not enough gold opens the diamond-to-gold conversion, and the other buttons are
            // re-enabled because no request was sent.
            ExtraHelper.ToDiamondConvert(1);
            mButton_Enlist2.GetComponent<BoxCollider>().enabled = true;
            mButton_Enlist3.GetComponent<BoxCollider>().enabled = true;
        }
    }
    #endregion

    #region 将第二武将收入麾下
    private void Enlist2OnClick(UISceneWidget widget)
    {
        mButton_Enlist1.GetComponent<BoxCollider>().enabled = false;
        mButton_Enlist3.GetComponent<BoxCollider>().enabled = false;
        // Same flow as Enlist1OnClick, applied to slot 1. The server receives the slot index, not
        // the hero id.
        int generalId = DataManager.Instanta.housePos[1].heroid;
        GameData.PBGeneralsProperty generalInfo = GameManager.Instance.LocalPBGeneralsDictionary[generalId];
        if (GameManager.Instance.UserInfo.gold >= generalInfo.Price)
        {
            price = generalInfo.Price;
            requestType = 1;
            SendRequest();
            GameManager.Instance.NetworkManager.SendHouseEnlist(1);
            DataManager.Instanta.housePos[1].flag = 1;
            buyHeroId = generalId;
            ChannelManager.Instance.profilerTool.PayGold(ProfilerTools.PayGoldEventType.BuyHero,
                generalInfo.Price);
        }
        else
        {
            mButton_Enlist1.GetComponent<BoxCollider>().enabled = true;
            mButton_Enlist3.GetComponent<BoxCollider>().enabled = true;
            ExtraHelper.ToDiamondConvert(1);

        }
    }
    #endregion

    #region 将第三武将收入麾下
    private void Enlist3OnClick(UISceneWidget widget)
    {
        mButton_Enlist1.GetComponent<BoxCollider>().enabled = false;
        mButton_Enlist2.GetComponent<BoxCollider>().enabled = false;
        // Same flow as Enlist1OnClick, applied to slot 2.
        int generalId = DataManager.Instanta.housePos[2].heroid;
        GameData.PBGeneralsProperty generalInfo = GameManager.Instance.LocalPBGeneralsDictionary[generalId];
        if (GameManager.Instance.UserInfo.gold >= generalInfo.Price)
        {
            price = generalInfo.Price;
            requestType = 1;
            SendRequest();
            GameManager.Instance.NetworkManager.SendHouseEnlist(2);
            DataManager.Instanta.housePos[2].flag = 1;
            buyHeroId = generalId;
            ChannelManager.Instance.profilerTool.PayGold(ProfilerTools.PayGoldEventType.BuyHero,
                generalInfo.Price);
        }
        else
        {
            ExtraHelper.ToDiamondConvert(1);
            mButton_Enlist1.GetComponent<BoxCollider>().enabled = true;
            mButton_Enlist2.GetComponent<BoxCollider>().enabled = true;
        }
    }
    #endregion

    void OnDisable()
    {
        // Once this is false, the static reply handlers still update DataManager but no longer
        // look up or redraw this panel.
        isActivate = false;
        UIManager.Instance.SetVisible("Panel_WealthInfo", false);
    }

    void OnDestroy()
    {
        mExtreme_DiamondNum = null;
        mCommon_DiamondNum = null;
        mButton_Extreme = null;
        mButton_Common = null;
        mLabel_Free = null;
        Label_SystemRefreshTime = null;
        Label_FreeRefreshTime = null;
        Label_SoulNum = null;
        Sprite_Soul = null;
        mButton_Enlist1 = null;
        mButton_Enlist2 = null;
        mButton_Enlist3 = null;
        ganeral1 = null;
        ganeral2 = null;
        ganeral3 = null;
        ganerals = null;

        // References are cleared before the base teardown. The wealth panel is hidden afterwards,
        // as OnDisable also does.
        base.OnDestroy();

        UIManager.Instance.SetVisible("Panel_WealthInfo", false);
    }
    //接收酒馆刷新
    public static void ReceiveHouseFlush(SCPackage package)
    {
        SCPackageBody body = package.body;

        // A reply with no body changes nothing, not even the error redraw below.
        if (body == null)
            return;

        // Slots are replaced only when the reply carries at least one position. Otherwise the
        // earlier housePos stays.
        if (body.actorList.baseInfo.houseinfo.pos != null && body.actorList.baseInfo.houseinfo.pos.Count > 0)
        {
            DataManager.Instanta.housePos = body.actorList.baseInfo.houseinfo.pos;
            if (systemAutoSend)
                systemAutoSend = false;
            if (commonSend)
            {
                commonSend = false;
                // Constant 103 is the progress added for a common refresh, whether free or paid.
                curScheduleCount += (int)GameManager.Instance.LocalPBConstParaProperty[103].num;
            }
            if (isActivate)
            {
                TavernUIScene tSence = UIManager.Instance.GetUI<TavernUIScene>("Panel_TavernUIScene");
                int consumeDiam = 0;


                // Mode 1 charges the common price. Mode 2 adds the constant-104 progress and
                // charges the extreme price. Any other mode, such as a free or system refresh,
                // restarts the free countdown from PubDrawList[3].Time.
                if (tSence.refreshMode == 1)
                {
                    consumeDiam = GameManager.Instance.LocalPBPubDraw.PubDrawList[3].Diamonds;
                }
                else if (tSence.refreshMode == 2)
                {
                    curScheduleCount += (int)GameManager.Instance.LocalPBConstParaProperty[104].num;
                    consumeDiam = GameManager.Instance.LocalPBPubDraw.PubDrawList[6].Diamonds;
                }
                else
                {
                    DataManager.Instanta.suprHouseRefreshTime[1] =
                        GameManager.Instance.LocalPBPubDraw.PubDrawList[3].Time;
                }

                tSence.refreshMode = 0;
                // Wraps progress at the constant-102 threshold. For example, with a threshold of
                // 10, 8 plus 3 gives 1.
                curScheduleCount %= (int)GameManager.Instance.LocalPBConstParaProperty[102].num;
                // The local diamond total is lowered to match the server's charge. consumeDiam
                // stays 0 for free refreshes.
                GameManager.Instance.UserInfo.diamond -= consumeDiam;

                tSence.wealthInfo.RefreshWealthLabel();
                tSence.RefreshGeneral();
                tSence.RefreshFeastInfo();
            }
        }
        // On a server error code, the slots are redrawn from the unchanged housePos while the
        // panel is active.
        if (package.head.errno != 0 && isActivate)
        {
            TavernUIScene tSence = UIManager.Instance.GetUI<TavernUIScene>("Panel_TavernUIScene");
            tSence.RefreshGeneral();
        }

    }
    //接收酒馆信息
    public static void ReceiveHouse(SCPackage package)
    {
        SCPackageBody body = package.body;
        if (body.actorList.baseInfo.houseinfo.lasttime != null
            && body.actorList.baseInfo.houseinfo.lasttime.Count > 0)
        {
            // The lasttime list is read by position: entry 0 is the last system refresh and entry
            // 1 the last free refresh.
            DataManager.Instanta.houseTime = body.actorList.baseInfo.houseinfo.lasttime;

            DateTime disTime = new DateTime(2015, 1, 1, 3, 0, 0);//与服务器统一的时间3点刷新

            //系统时间
            DateTime sysTime = GameTool.Tool.GetTime(body.actorList.baseInfo.houseinfo.nowtime);

            //系统刷新倒计时
            DateTime sysrefresh = GameTool.Tool.GetTime(DataManager.Instanta.houseTime[0].time);
            DateTime feerefresh = GameTool.Tool.GetTime(DataManager.Instanta.houseTime[1].time);

            // Seconds from the server's current time until the next 3 o'clock system refresh.
            int min = cyletor.Tool.GetSurpTime(sysTime, 3);

            int disTimeSpan = (int)sysTime.Subtract(feerefresh).TotalSeconds;
            int userFeastTime = GameManager.Instance.LocalPBPubDraw.PubDrawList[3].Time;
            DataManager.Instanta.recordTime = Time.realtimeSinceStartup;
            DataManager.Instanta.suprHouseRefreshTime[0] = min;
            // Dictionary.Add throws if armyActive is already recorded.
            DataManager.Instanta.dicRecordTime.Add(DataManager.RecordTime.armyActive,
                new float[] { min, Time.realtimeSinceStartup });
            // If a 3 o'clock boundary has passed since the last system refresh, a system refresh
            // is requested right away and marked with systemAutoSend.
            if (cyletor.Tool.IsCanFree(sysrefresh, sysTime, disTime))
            {
                systemAutoSend = true;
                GameManager.Instance.NetworkManager.SendHouseRefresh(0);
            }
            // The free countdown is the free interval minus the time since the last free refresh.
            // For example, an interval of 7200 with the last refresh 1800 seconds ago gives 5400.
            // A negative result means the free refresh is already available.
            DataManager.Instanta.suprHouseRefreshTime[1] = userFeastTime - disTimeSpan;
        }
        // Slot positions in the same package are applied through the refresh handler.
        ReceiveHouseFlush(package);
    }
    public void HeroHouseReceive(SCPackage package)
    {
        EnlistSucceedUIScene enlistInfo = UIManager.Instance.SetVisible<EnlistSucceedUIScene>("Panel_EnlistSucceed");
        int[] IDs = new int[] { buyHeroId };
        enlistInfo.ShowHero(IDs);

        RefreshGeneral();

        // Gold is deducted only here, after the server confirms, using the price stored at click
        // time.
        GameManager.Instance.UserInfo.gold -= price;

        wealthInfo.RefreshWealthLabel();

        // Re-enables all three enlist buttons, including the two that the click handler disabled.
        mButton_Enlist1.GetComponent<BoxCollider>().enabled = true;
        mButton_Enlist2.GetComponent<BoxCollider>().enabled = true;
        mButton_Enlist3.GetComponent<BoxCollider>().enabled = true;

    }

    protected override void ResponseHandler(SCPackage package)
    {
        // requestType was set by the handler that sent the request. A value of 0 means a refresh
        // reply, and any other value is handled as an enlist reply.
        if (requestType == 0)
        {
            GameManager.Instance.AudioManager.PlaySoundEffect("Pub-Refresh");
            ReceiveHouseFlush(package);
        }
        else
        {
            HeroHouseReceive(package);
        }
    }
}
