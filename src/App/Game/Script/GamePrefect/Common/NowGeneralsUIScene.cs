/*
 * Runs a limited-time recruitment event screen. At wake it reads the cached static ranking
 * response, the two draw prices from the pub draw data, and the event's gift rows, then fills the
 * main view with a countdown, score milestone boxes, featured generals, the top ranks and the
 * reward tiers. Two sub-panels, the full score ranking and the full reward list, are shown by
 * hiding the main view and are filled when opened. The recruit and box-claim buttons check local
 * conditions, call SendRequest and then send a network request. ResponseHandler picks up each
 * reply by command, refreshes the ranking or the boxes, and shows what was obtained.
 */
using UnityEngine;
using System.Collections.Generic;
using warprotocol;
using System;
using GameData;
using System.Security.Cryptography;

/// <summary>
/// Screen instance. It depends on the static timeDrowRsq being set before it wakes, which
/// NowGeneralsResponse does.
/// </summary>
public class NowGeneralsUIScene : UIScene
{
    /// <summary>
    /// Static ranking response shared by the static response handler and the live instance. It is
    /// replaced whenever a CS_REQ_CMD_TIME_DROW_INFO_REQ reply arrives, so its ranks and own score
    /// are always from the latest reply.
    /// </summary>
    public static SCTimeDrowRsq timeDrowRsq;
    GameObject ScoreSortNameGo, ScoreRewardSortGo, mainGo;
    List<SCGiftActivityProperty> listGiftProperBox;
    List<SCGiftActivityProperty> listGiftProperRewardSort;
    SCGiftActivityProperty showGeneral;
    UILabel label_ActivityTime;
    /// <summary>
    /// activitySurpTime is lowered by one on each repeat of FlushSurpActivityTime. commonConsum and
    /// advanceConsum stay 0 when their draw entry is missing. diamondConsum holds the price of the
    /// last recruit request so the draw reply can deduct it.
    /// </summary>
    int activitySurpTime, commonConsum, advanceConsum, diamondConsum;
    /// <summary>
    /// Makes the reward list clone its items only once. The score list has no such flag and reuses
    /// the grid children it already made instead.
    /// </summary>
    bool rewRankLoadDone;
    AudioSource currentHeroSound;

    protected override void AwakeInit()
    {
        SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
        // Without a cached response nothing below runs, so no buttons are bound and no panels are
        // filled; only the return target has been set.
        if (timeDrowRsq == null)
            return;
        

        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        GetWidget("Btn_RankingCheck").OnMouseClick = RankingCheckOnClick;
        GetWidget("Btn_RewardCheck").OnMouseClick = RewardCheckOnClick;
        GetWidget("Button_Enlist1").OnMouseClick = Enlist1OnClick;
        GetWidget("Button_Enlist2").OnMouseClick = Enlist2OnClick;

        ScoreSortNameGo = Global.FindChild(transform, "ScoreSortName");
        ScoreRewardSortGo = Global.FindChild(transform, "ScoreRewardSort");
        mainGo = Global.FindChild(transform, "Main");
        Global.FindChild<UISceneWidget>(ScoreSortNameGo.transform, "Btn_SecondClose").OnMouseClick = SecondCloseOnClick;
        Global.FindChild<UISceneWidget>(ScoreRewardSortGo.transform, "Btn_SecondClose").OnMouseClick = SecondCloseOnClick;

        // List.Find returns null when no entry of that type exists, and the matching price then
        // stays 0.
        PBPubDrawProperty commonPro = GameManager.Instance.LocalPBPubDraw.PubDrawList.Find(p => p.Type == PubDrawActivityType.OneYuanGeneral);
        PBPubDrawProperty advancePro = GameManager.Instance.LocalPBPubDraw.PubDrawList.Find(p => p.Type == PubDrawActivityType.TenYuanGeneral);
        if (commonPro != null)
            commonConsum = commonPro.Diamonds;
        if (advancePro != null)
            advanceConsum = advancePro.Diamonds;
        Global.FindChild<UILabel>(mainGo.transform, "Label_GlodNum1").text = commonConsum.ToString();
        Global.FindChild<UILabel>(mainGo.transform, "Label_GlodNum2").text = advanceConsum.ToString();
        // The constant rows 62 and 63 supply the per-draw score numbers; when a row is absent its
        // label keeps the prefab text.
        if(GameManager.Instance.LocalPBConstParaProperty.ContainsKey(62))
            Global.FindChild<UILabel>(mainGo.transform,"Label_CommonScore").text="(每次可獲得"+GameManager.Instance.LocalPBConstParaProperty[62].num+"積分)";
        if (GameManager.Instance.LocalPBConstParaProperty.ContainsKey(63))
            Global.FindChild<UILabel>(mainGo.transform, "Label_AdvanceScore").text = "(每次可獲得" + GameManager.Instance.LocalPBConstParaProperty[63].num + "積分)";

        // Remaining time is the first NowGeneralBox row's Endtime minus BZListUIScene.nowTime; for
        // example 5000 - 4000 gives 1000.
        SCGiftActivityProperty nowGeneralPro = GameManager.Instance.listSCGiftActiProperty.Find(p=>p.type==GiftActType.NowGeneralBox);
        activitySurpTime = nowGeneralPro.Endtime - BZListUIScene.nowTime;
        label_ActivityTime = Global.FindChild<UILabel>(mainGo.transform,"Label_ActivityTime");
        // The first tick runs at once, then one runs each second, so the label is filled before
        // the first frame shows.
        InvokeRepeating("FlushSurpActivityTime", 0f, 1f);

        // Box rows keep list order. Each row's index must match its box's sibling index in
        // Grid_Box, because openBoxOnClick looks the row up by that index.
        listGiftProperBox = GameManager.Instance.listSCGiftActiProperty.FindAll(p => p.type == GiftActType.NowGeneralBox);
        listGiftProperRewardSort = GameManager.Instance.listSCGiftActiProperty.FindAll(p => p.type == GiftActType.NowGeneralGift);
        // With no gift rows, no general, box, ranking or reward content is filled.
        if (listGiftProperRewardSort.Count == 0)
            return;
        // The first NowGeneralGift row holds the featured generals. It is removed so the list
        // keeps only reward tiers, and RewardRanking reads those tiers from index 0.
        showGeneral = listGiftProperRewardSort[0];
        listGiftProperRewardSort.RemoveAt(0);
        BoxInfo();
        ShowGeneral();
        ScoreRanking();
        RewardRanking();
        
       
    }

    /// <summary>
    /// Shows the current value and only then lowers it, so the first tick shows the full remaining
    /// time.
    /// </summary>
    void FlushSurpActivityTime()
    {
        label_ActivityTime.text = "活動剩余時間:" + Global.GetDateTime(activitySurpTime);
        activitySurpTime--;
    }

    void Start()
    {
        Transform btf = Global.FindChild<Transform>(this.transform, "Bg");;
        AdaptScreen(btf);
    }

    /// <summary>
    /// Fills the fixed rows under "Ranking" up to the smaller of the child count and the rank entry
    /// count. With 5 rows and 3 entries, 3 rows are activated and filled and the other 2 keep their
    /// prefab state. The player's own score and rank are written afterwards.
    /// </summary>
    void ScoreRanking()
    {
        GameObject rankingGo = Global.FindChild(mainGo.transform, "Ranking");
        int itemChildCount = rankingGo.transform.childCount;
        if (timeDrowRsq.rankinfo.Count < itemChildCount)
            itemChildCount = timeDrowRsq.rankinfo.Count;
        for (int i = 0; i < itemChildCount; i++)
        {
            GameObject item = rankingGo.transform.GetChild(i).gameObject;
            item.SetActive(true);
            UILabel labelName = Global.FindChild<UILabel>(item.transform, "Label_Name");
            UILabel labelScore = Global.FindChild<UILabel>(item.transform, "Label_ScoreNum");
            
            labelName.text = timeDrowRsq.rankinfo[i].name;
            labelScore.text = timeDrowRsq.rankinfo[i].socreval.ToString();
        }
        UILabel labelMyScore = Global.FindChild<UILabel>(mainGo.transform, "Label_MyScore");
        UILabel labelMyRank = Global.FindChild<UILabel>(mainGo.transform, "Label_MySortIndex");
        labelMyScore.text = timeDrowRsq.myselfrank.socreval.ToString();
        labelMyRank.text = timeDrowRsq.myselfrank.rank.ToString();
    }

    /// <summary>
    /// Clones the template Item until the grid has one child per rank entry. With 3 children and 10
    /// entries it adds 7 clones. When there are already enough children, expandCount is 0 or less,
    /// no clone is made, and extra children are left untouched. It runs on each open, so later
    /// visits reuse the earlier clones.
    /// </summary>
    void LoadScoreRankingModule()
    {
        UIGrid grid = Global.FindChild<UIGrid>(ScoreSortNameGo.transform, "Frame/DragCollider/Scroll View/Grid");
        int childCount = grid.transform.childCount;
        int itemCount = timeDrowRsq.rankinfo.Count;
        int expandCount = itemCount - childCount;
        GameObject item = Global.FindChild(ScoreSortNameGo.transform, "Frame/DragCollider/Item");
        for (int i = 0; i < expandCount; i++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, item);
            go.SetActive(true);
        }
        grid.Reposition();
        // Runs after Reposition so the scroll limits are worked out from the laid-out grid.
        grid.GetComponent<DragScrollLimit>().ReViewLimit();
        for (int i = 0; i < itemCount; i++)
        {
            SetModuleScoreItem(i, grid.transform.GetChild(i).gameObject);
        }
    }

    void SetModuleScoreItem(int i, GameObject go)
    {
        UISprite spriteSortName = Global.FindChild<UISprite>(go.transform, "Sprite_SortName");
        UILabel labelSortName = Global.FindChild<UILabel>(go.transform, "Label_SortName");
        UILabel labelScore = Global.FindChild<UILabel>(go.transform, "Label_Score");
        UILabel labelName = Global.FindChild<UILabel>(go.transform, "Label_Name");
        // Indexes 0 to 4 show a sprite named 123019 plus the index; index 2 uses "123021". Later
        // indexes show text with the 1-based rank, so index 5 gives 第6名.
        spriteSortName.gameObject.SetActive(i<=4);
        labelSortName.gameObject.SetActive(i>4);
        if (i <= 4)
            spriteSortName.spriteName = (123019 + i).ToString(); 
        else
            labelSortName.text = "第" + (i + 1) + "名";
        labelScore.text = timeDrowRsq.rankinfo[i].socreval.ToString();
        labelName.text = timeDrowRsq.rankinfo[i].name;
    }

    /// <summary>
    /// Fills the fixed "RewardSort" rows, one per reward tier, and stops when the tiers run out.
    /// Each tier's val is the last rank it covers and the range starts one after the previous
    /// tier's val. For vals 1, 2 and 5 the labels read 第1名, 第2名 and 第3-5名.
    /// </summary>
    void RewardRanking()
    {
        GameObject rewardSortGo = Global.FindChild(mainGo.transform, "RewardSort");
        int itemChildCount = rewardSortGo.transform.childCount;
        for (int i = 0; i < itemChildCount; i++)
        {
            if (listGiftProperRewardSort.Count <= i)
                break;
            GameObject item = rewardSortGo.transform.GetChild(i).gameObject;
            item.SetActive(true);
            UILabel labelRewardDes = item.GetComponent<UILabel>();
            UILabel labelRewardSortNum = Global.FindChild<UILabel>(item.transform, "Label_SortNum");
            // item holds '|'-separated entries of the form id:count. Each entry becomes a quality
            // code, the display text from GetIconById's second element, " x" and the count, and
            // the entries are joined by '、'.
            string[] prizes = DataManager.Instanta.TrimEnd(listGiftProperRewardSort[i].item, '|');
            string prizeStr = string.Empty;
            for (int k = 0; k < prizes.Length; k++)
            {
                int[] prop = DataManager.Instanta.StrConvertInts(prizes[k], ':');
                prizeStr = prizeStr + ExtraHelper.GetPropQualityAreCode(prop[0]) + ExtraHelper.GetIconById(prop[0])[1] + " x" + prop[1] + "、";
            }
            // Strips the separator after the last prize; with no prizes the text stays empty.
            prizeStr = prizeStr.TrimEnd('、');
            labelRewardDes.text = prizeStr;
            if (i == 0)
            {
                int nowIndex=listGiftProperRewardSort[i].val;
                labelRewardSortNum.text = "第" + nowIndex + "名";
            }
            else
            {
                int nowIndex=listGiftProperRewardSort[i].val;
                int befIndex=listGiftProperRewardSort[i-1].val+1;
                if (nowIndex == befIndex)
                    labelRewardSortNum.text = "第" + nowIndex + "名";
                else
                    labelRewardSortNum.text = "第" + befIndex + "-" + nowIndex + "名";
            }
        }
    }

    /// <summary>
    /// Clones one list item per reward tier on the first open only. Each item's content is set
    /// before Reposition lays the grid out.
    /// </summary>
    void LoadRewardRankingModule()
    {
        if (rewRankLoadDone)
            return;
        rewRankLoadDone = true;
        int itemCount = listGiftProperRewardSort.Count;
        UIGrid grid = Global.FindChild<UIGrid>(ScoreRewardSortGo.transform, "Frame/DragCollider/Scroll View/Grid");
        GameObject item = Global.FindChild(ScoreRewardSortGo.transform, "Frame/DragCollider/Item");
        for (int i = 0; i < itemCount; i++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, item);
            go.SetActive(true);
            SetModuleRewardItem(i, go);
        }
        grid.Reposition();
    }

    void SetModuleRewardItem(int i, GameObject go)
    {
        UISprite spriteSortName = Global.FindChild<UISprite>(go.transform, "Sprite_SortName");
        UILabel labelSortName = Global.FindChild<UILabel>(go.transform, "Label_SortName");
        UILabel labelRewardDes = Global.FindChild<UILabel>(go.transform, "Label_RewardDes");
        spriteSortName.gameObject.SetActive(i <= -1);
        labelSortName.gameObject.SetActive(i > -1);
        if (i <= -1)
            spriteSortName.spriteName = (123019 + i).ToString(); 
        else if (i == 0)
        {
            // Uses the same tier-range rule as RewardRanking: the first tier shows only its own
            // val, and later tiers start one past the previous val.
            int nowIndex=listGiftProperRewardSort[i].val;
            labelSortName.text = "第" + nowIndex + "名";
        }
        else
        {
            int nowIndex=listGiftProperRewardSort[i].val;
            int befIndex = listGiftProperRewardSort[i-1].val + 1;
            if (nowIndex == befIndex)
                labelSortName.text = "第" + nowIndex + "名";
            else
                labelSortName.text = "第" + befIndex + "-" + nowIndex + "名";
        }
        // Prize text is built the same way as in RewardRanking: id:count pairs are split on '|'
        // and joined by '、'.
        string[] prizes = DataManager.Instanta.TrimEnd(listGiftProperRewardSort[i].item, '|');
        string prizeStr = string.Empty;
        for (int k = 0; k < prizes.Length; k++)
        {
            int[] prop = DataManager.Instanta.StrConvertInts(prizes[k], ':');
            prizeStr = prizeStr + ExtraHelper.GetPropQualityAreCode(prop[0]) + ExtraHelper.GetIconById(prop[0])[1] + " x" + prop[1] + "、";
        }
        prizeStr = prizeStr.TrimEnd('、');
        labelRewardDes.text = prizeStr;
    }

    /// <summary>
    /// Counts the boxes whose score threshold is at or below the player's score. The slider width
    /// is (count - 1) * 95, so 4 boxes give 285, and its value is reached/count, so 2 of 4 gives
    /// 0.5. The method runs again after each ranking or claim reply.
    /// </summary>
    void BoxInfo()
    {
        UISprite lightBg= Global.FindChild<UISprite>(mainGo.transform, "Slider_Foward");
        UISprite controlBg = Global.FindChild<UISprite>(mainGo.transform, "Slider_Foward/Bg");
        UISlider slider=lightBg.GetComponent<UISlider>();
        int hasGetCount = 0;
        for (int i = 0; i < listGiftProperBox.Count;i++ )
        {
            if (listGiftProperBox[i].val <= timeDrowRsq.myselfrank.socreval)
                hasGetCount++;
        }
        int intervalCount = listGiftProperBox.Count;
        int sliderWidth = (intervalCount - 1) * 95;
        lightBg.width = sliderWidth;
        controlBg.width = sliderWidth;
        slider.value = (float)hasGetCount / intervalCount;
       

        UIGrid grid = Global.FindChild<UIGrid>(mainGo.transform, "Grid_Box");
        int childCount = grid.transform.childCount;
        // When the grid already holds exactly one child per box, the children are reused, so a
        // redraw after a reply adds no duplicate boxes. Otherwise a new clone is added for every
        // box.
        bool boxNumEqual = childCount == intervalCount;
        GameObject go=null;
        GameObject boxObject=Global.FindChild(mainGo.transform, "Box");
        for (int i = 0; i < intervalCount; i++)
        {
            if (boxNumEqual)
                go = grid.GetChild(i).gameObject;
            else
            {
                go = NGUITools.AddChild(grid.gameObject, boxObject);
                go.SetActive(true);
            }
            // Marks the first hasGetCount boxes as reached. This matches each box's own threshold
            // when the rows are in ascending val order.
            SetBoxInfo(go, listGiftProperBox[i], hasGetCount>i);
        }
        grid.Reposition();
    }

    /// <summary>
    /// Draws one box. The light shows only when the box is reached and not yet claimed, and claim
    /// state comes from PayActivityUIScene.isLotBuy on the row id. A claimed box uses sprite icon +
    /// 2, so icon 500 becomes "502". The click and press handlers are bound again on every redraw.
    /// </summary>
    void SetBoxInfo(GameObject go, SCGiftActivityProperty giftProper, bool isCanGet)
    {
        bool isHasGet = PayActivityUIScene.isLotBuy(giftProper.id);
        GameObject light = Global.FindChild(go.transform, "Sprite_Light");
        UILabel labTips = Global.FindChild<UILabel>(go.transform, "Label_tips");
        UILabel scoreLab= Global.FindChild<UILabel>(go.transform, "Label_Score");
        UISprite haveGetSprite = go.GetComponent<UISprite>();
        go.GetComponent<UISceneWidget>().OnMouseClick = openBoxOnClick;
        go.GetComponent<UISceneWidget>().OnMousePress = EveryBoxOnPrees;
        light.SetActive(!isHasGet&&isCanGet);
        scoreLab.text = giftProper.val.ToString();
        string tips = string.Empty;
        string[] prizes = DataManager.Instanta.TrimEnd(giftProper.item, '|');
        for (int i = 0; i < prizes.Length; i++)
        {
            int[] prop = DataManager.Instanta.StrConvertInts(prizes[i], ':');
            // The tooltip joins the name and count with a space rather than the " x" used in the
            // reward lists.
            tips = tips + ExtraHelper.GetPropQualityAreCode(prop[0]) + ExtraHelper.GetIconById(prop[0])[1] + " " + prop[1] + "、";
        }
        labTips.text = tips.TrimEnd('、');
        if (isHasGet)
            haveGetSprite.spriteName = (giftProper.icon + 2).ToString();
        else
            haveGetSprite.spriteName = (giftProper.icon).ToString();
        // MakePixelPerfect resets the sprite to its native size, so the 70% scale must follow it.
        // A 100x80 sprite ends up 70x56.
        haveGetSprite.MakePixelPerfect();
        haveGetSprite.width=(int)(haveGetSprite.width*0.7f);
        haveGetSprite.height = (int)(haveGetSprite.height * 0.7f);
    }

    /// <summary>
    /// Reads hero ids from the featured row: the first field of each id:… entry. With no entries
    /// both slots are hidden. With one entry the second slot is hidden and the first moves to x =
    /// -267. With two or more entries only the first two are used.
    /// </summary>
    void ShowGeneral()
    {
        GameObject generalGo1 = Global.FindChild(mainGo.transform, "Generals/General1");
        GameObject generalGo2 = Global.FindChild(mainGo.transform, "Generals/General2");
        string[] generalList = DataManager.Instanta.TrimEnd(showGeneral.item, '|');
        if (generalList.Length < 1)
        {
            generalGo1.SetActive(false);
            generalGo2.SetActive(false);
            return;
        }
        else if (generalList.Length < 2)
        {
            generalGo2.SetActive(false);
            generalGo1.transform.localPosition = new Vector3(-267, generalGo1.transform.localPosition.y, 0);
            int heroId1 = DataManager.Instanta.StrConvertInts(generalList[0], ':')[0];
            SetGeneralInfo(generalGo1, heroId1);
        }
        else
        {
            int heroId1 = DataManager.Instanta.StrConvertInts(generalList[0], ':')[0];
            int heroId2 = DataManager.Instanta.StrConvertInts(generalList[1], ':')[0];
            SetGeneralInfo(generalGo1, heroId1);
            SetGeneralInfo(generalGo2, heroId2);
        }
    }

    /// <summary>
    /// Does nothing for a hero missing from the generals table, so the click handler is not bound
    /// either. The atlas index is heroId % 11000 / 10; hero 11234 gives 234 / 10 = 23 and loads
    /// "AtlasPrefabs/HeroActionAtlas23". The animation frames use the hero id as their name prefix.
    /// </summary>
    void SetGeneralInfo(GameObject generalGo, int heroId)
    {
        if (!GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(heroId))
            return;
        Global.FindChild<UISceneWidget>(generalGo.transform, "HeroIcon").OnMouseClick = CryOnClick;
        PBGeneralsProperty generals = GameManager.Instance.LocalPBGeneralsDictionary[heroId];
        UISprite heroSprite = Global.FindChild<UISprite>(generalGo.transform, "HeroIcon");
        UISpriteAnimation ani= Global.FindChild<UISpriteAnimation>(generalGo.transform, "HeroIcon");
        heroSprite.atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + (heroId % 11000 / 10), typeof(UIAtlas)) as UIAtlas;
        heroSprite.enabled = true;
        ani.namePrefix = heroId.ToString();
        ani.enabled = true;
        Color titleColor=DataManager.Instanta.GetColorByHeroTitleLv(generals.Thetitle);
        UILabel generalName= Global.FindChild<UILabel>(generalGo.transform, "Label_GeneralName");
        generalName.color = titleColor;
        generalName.text = generals.Name;
        Global.FindChild<AudioSource>(generalGo.transform, "HeroIcon").clip = Resources.Load("Audio/HeroAudio/" + generals.Sound) as AudioClip;
    }

    void CryOnClick(UISceneWidget widget)
    {
        // Plays only when the per-user PlayerPrefs key (uid followed by "SoundEff") holds 1.
        bool isSoundOn = PlayerPrefs.GetInt(GameManager.Instance.UserInfo.uid + "SoundEff") == 1;
        if (!isSoundOn)
            return;
        Transform icon = widget.transform;
        // Stops the previous general's voice so only one voice plays at a time.
        if (currentHeroSound != null && currentHeroSound.isPlaying)
            currentHeroSound.Stop();
        AudioSource sound = icon.GetComponent<AudioSource>();
        sound.Play();
        currentHeroSound = sound;
    }


    /// <summary>
    /// Shows the full score ranking in place of the main view and fills it on every open, so the
    /// data is current.
    /// </summary>
    void RankingCheckOnClick(UISceneWidget widget)
    {
        mainGo.SetActive(false);
        ScoreRewardSortGo.SetActive(false);
        ScoreSortNameGo.SetActive(true);
        LoadScoreRankingModule();
    }

    void RewardCheckOnClick(UISceneWidget widget)
    {
        mainGo.SetActive(false);
        ScoreSortNameGo.SetActive(false);
        ScoreRewardSortGo.SetActive(true);
        LoadRewardRankingModule();
    }

    /// <summary>
    /// Brings back the main view and hides the close button's parent object.
    /// </summary>
    void SecondCloseOnClick(UISceneWidget widget)
    {
        mainGo.SetActive(true);
        widget.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Recruit with the common price. A finished event only shows a prompt. Too few diamonds opens
    /// the recharge prompt, whose callback destroys the active scene. Otherwise the price is stored
    /// for the reply to deduct.
    /// </summary>
    void Enlist1OnClick(UISceneWidget widget)
    {
        if (activitySurpTime <= 0)
        {
            ExtraHelper.PromptBox("活动已结束");
            return;
        }
        if (commonConsum > GameManager.Instance.UserInfo.diamond)
        {
            ExtraHelper.ToRecharge("鑽石不足,請儲值", p => { UIManager.Instance.DestoryActiveScene(); });
            return;
        }
        diamondConsum = commonConsum;
        SendRequest();
        GameManager.Instance.NetworkManager.NowGeneralEnlist(PubDrawActivityType.OneYuanGeneral);
    }

    /// <summary>
    /// Same flow as Enlist1OnClick, using the advanced price and draw type.
    /// </summary>
    void Enlist2OnClick(UISceneWidget widget)
    {
        if (activitySurpTime <= 0)
        {
            ExtraHelper.PromptBox("活动已结束");
            return;
        }
        if (advanceConsum > GameManager.Instance.UserInfo.diamond)
        {
            ExtraHelper.ToRecharge("鑽石不足,請儲值", p => { UIManager.Instance.DestoryActiveScene(); });
            return;
        }
        diamondConsum = advanceConsum;
        SendRequest();
        GameManager.Instance.NetworkManager.NowGeneralEnlist(PubDrawActivityType.TenYuanGeneral);
    }

    /// <summary>
    /// The box whose claim is waiting for a reply; ResponseHandler reads its id and prizes when
    /// CS_REQ_CMD_ACTIVITY_GET_REQ returns.
    /// </summary>
    SCGiftActivityProperty gift;
    void openBoxOnClick(UISceneWidget widget)
    {
        // The sibling index matches the row index because BoxInfo creates or reuses the boxes in
        // list order.
        int index = widget.transform.GetSiblingIndex();
        gift = listGiftProperBox[index];
        // Clicks are ignored when the score is below the box threshold or the box is already
        // claimed.
        if (timeDrowRsq.myselfrank.socreval < gift.val || PayActivityUIScene.isLotBuy(gift.id))
            return;
        SendRequest();
        GameManager.Instance.NetworkManager.SendGetActiveGiftRewardReq(gift.id);
    }

    /// <summary>
    /// Shows the box's tips sprite while it is pressed and hides it on release.
    /// </summary>
    void EveryBoxOnPrees(UISceneWidget widget, bool isDown)
    {
        Global.FindChild(widget.transform,"Sprite_Tips").SetActive(isDown);
    }

    /// <summary>
    /// Handles replies by command. A draw reply requests a fresh ranking, deducts the stored price
    /// from the local diamond count, and shows one hero for each house position. A ranking reply
    /// replaces the static response and redraws the ranks and boxes. A claim reply records the gift
    /// id, shows its prizes and redraws the boxes.
    /// </summary>
    protected override void ResponseHandler(SCPackage package)
    {
        switch (package.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_TIME_DROW_REQ:
                // A draw changes the score, so a new ranking is fetched; its reply comes back as
                // CS_REQ_CMD_TIME_DROW_INFO_REQ.
                SendRequest();
                GameManager.Instance.NetworkManager.GetNowGeneralScoreRanking();
                GameManager.Instance.UserInfo.diamond -= diamondConsum;
                List<OneItem> lotItem = new List<OneItem>();
                foreach (SCHousePos housePos in package.body.actorList.baseInfo.houseinfo.pos)
                {
                    lotItem.Add(new OneItem() { num=1,id=housePos.heroid });
                }
                Obtain.ShowItemOrHero(lotItem);
                break;
            case CS_CMD.CS_REQ_CMD_TIME_DROW_INFO_REQ:
                timeDrowRsq = package.body.timedrowrsq;
                ScoreRanking();
                BoxInfo();
                break;
            case CS_CMD.CS_REQ_CMD_ACTIVITY_GET_REQ:
                // The id is added to the activity records before BoxInfo redraws the boxes.
                GameManager.Instance.UserInfo.listActivityRecord.Add(new OneActivityId() { id = gift.id });
                List<OneItem> prizeItem = new List<OneItem>();
                string[] prizes = DataManager.Instanta.TrimEnd(gift.item, '|');
                foreach (string pstr in prizes)
                {
                    int[] kvStr = DataManager.Instanta.StrConvertInts(pstr, ':');
                    prizeItem.Add(new OneItem() { id = kvStr[0], num = kvStr[1] });
                }
                Obtain.ShowItemOrHero(prizeItem);
                BoxInfo();
                break;
        }
        // Runs after every command, including ones no case handles, so the wealth panel's labels
        // refresh whenever it exists.
        WealthInfoUIScene wealthScene = UIManager.Instance.GetUI<WealthInfoUIScene>("Panel_WealthInfo");
        if (wealthScene)
            wealthScene.RefreshWealthLabel();
    }

    /// <summary>
    /// Clears the instance's object references. The static timeDrowRsq stays set for the next time
    /// the screen opens.
    /// </summary>
    void OnDestroy()
    {
        ScoreSortNameGo = null;
        ScoreRewardSortGo = null;
        mainGo = null;
        label_ActivityTime = null;
    }

    /// <summary>
    /// Reports whether the event is open, based on the NowGeneralBox gift activity.
    /// </summary>
    public static bool IsOpen()
    {
        return ExtraHelper.IsGiftAcitiOpening(GiftActType.NowGeneralBox);
    }

    /// <summary>
    /// 主城请求的积分排行回包: 记下排行, 打开当下名将界面
    /// </summary>
    public static void NowGeneralsResponse(SCPackage package)
    {
        timeDrowRsq = package.body.timedrowrsq;
        UIManager.Instance.LoadNetwork(false);
        // The response stored above is what AwakeInit reads when Panel_NowGenerals wakes.
        UIManager.Instance.SetVisible(UIName.Panel_NowGenerals);
    }
}
