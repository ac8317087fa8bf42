/*
 * Shows the detail panel for one pass, chosen by PassUIScene.passId and passType, and lets the
 * player close it, fight it or explore it. OnEnable looks up the pass's PassData and fills either
 * the resource panel or the description panel. It then builds the defender and reward icon grids
 * and sets the stars and remaining count from the player's SCLogicCopyInfo record. Battle goes
 * through BattleLayout, which opens the team panel, while explore hands up to nine heroes straight
 * to BattleOverPort.BattleResult. The static EnterBattle and IsCanBattle let other code route to a
 * pass, falling back through openBackIds when it is locked, and public static flags share explore
 * state with other scenes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameData;
using System.Xml.Serialization;
using System.Security;
using warprotocol;
using GameTool;

public class BattleUIScene : UIScene
{
    UISceneWidget mButton_close;
    public UISceneWidget mButton_Explore;
    public UISceneWidget mButton_YetExplore;
    UISceneWidget mButton_Battle;

    GameObject mRewardPropPrefab;

    GameObject mBasicPanel;
    GameObject mOtherPanel;
    GameObject mStat1;
    GameObject mStat2;
    GameObject mStat3;
    GameObject uiCopy;
    UILabel mLabel_PassName;
    UILabel mLabel_BelongTo;
    UILabel mLabel_Des;
    UILabel mLabel_FoodUse;
    /// <summary>
    /// Public, like the two explore buttons, so code outside this class can reach it;
    /// ExploreInfoUpdate rewrites its text.
    /// </summary>
    public UILabel mLabel_ExploerCount;
    UISprite mSprite_Icon1;
    UISprite mSprite_Icon2;
    UILabel mLabel_Extra1;
    UILabel mLabel_Extra2;
    UILabel mLabel_Time;
    UILabel mLabel_Num;
    UILabel mLabel_CopyName;
    UISprite mSprite_DefendIcon;
    /// <summary>
    /// Set on the first DefendCityGeneral call and never cleared in this class, so the defender
    /// grid is built once per instance even though OnEnable runs every time the panel is shown.
    /// </summary>
    bool loadGeneraFlag = false;
    UIGrid mGrid_General;
    UIGrid mGrid_Reward;
    public static int worldOuterAttBuyNum = 0;
    /// <summary>
    /// Copied from PassUIScene.passId on every OnEnable.
    /// </summary>
    public static int battlePassId = 0;

    /// <summary>
    /// Passed to a PromptHandler by EnterBattle: NoOpen when IsCanBattle returns 0, AttNumUpper
    /// when it returns 1.
    /// </summary>
    public enum Prompt
    {
        NoOpen = 0,
        AttNumUpper = 1,
    }
    public delegate void PromptHandler(Prompt prompt);

    /// <summary>
    /// Pass configuration for the current passId, set in OnEnable; every init step and click
    /// handler reads it.
    /// </summary>
    PassData copyData;
    /// <summary>
    /// The player's progress record for the pass, or null when no record exists; StateInit replaces
    /// it from the list that matches passType.
    /// </summary>
    SCLogicCopyInfo copyInfo;
    protected override void AwakeInit()
    {
        // Icon template that RewardObtain clones once for each distinct reward id.
        mRewardPropPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/Copy/Sprite_RewardIcon");

        PassUIScene pass = UIManager.Instance.GetUI<PassUIScene>("Panel_Pass");
        // With no pass panel loaded, the current passId is stored in skipPassId and the UICopy
        // prefab is loaded; uiCopy keeps it so that OnDestroy can remove it.
        if (pass == null)
        {
            PassUIScene.skipPassId = PassUIScene.passId;
            uiCopy = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy, null);
        }

        mLabel_PassName = Global.FindChild<UILabel>(transform, "Label_PassName");
        mLabel_BelongTo = Global.FindChild<UILabel>(transform, "Label_BelongTo");
        mLabel_FoodUse = Global.FindChild<UILabel>(transform, "Buttons/Label_FoodUse");
        mLabel_ExploerCount = Global.FindChild<UILabel>(transform, "Buttons/Label_Count");
        mBasicPanel=Global.FindChild(transform, "Basic");
        mOtherPanel = Global.FindChild(transform, "Descript");
        mSprite_Icon1 = Global.FindChild<UISprite>(mBasicPanel.transform, "Sprite_Icon1");
        mSprite_Icon2 = Global.FindChild<UISprite>(mBasicPanel.transform, "Sprite_Icon2");
        mLabel_Extra1 = Global.FindChild<UILabel>(mBasicPanel.transform, "Label_Extra1");
        mLabel_Extra2 = Global.FindChild<UILabel>(mBasicPanel.transform, "Label_Extra2");
        mLabel_Time = Global.FindChild<UILabel>(mBasicPanel.transform, "Label_Time");
        mLabel_Num = Global.FindChild<UILabel>(mBasicPanel.transform, "Label_Num");
        mLabel_CopyName = Global.FindChild<UILabel>(transform, "Label_CopyName");
        mSprite_DefendIcon = Global.FindChild<UISprite>(mBasicPanel.transform, "Sprite_DefendIcon");
        mLabel_Des = Global.FindChild<UILabel>(mOtherPanel.transform, "Label_Des");
        mGrid_Reward = Global.FindChild<UIGrid>(transform, "Grid_Reward");
        mGrid_General = Global.FindChild<UIGrid>(transform, "Grid_General");
        mStat1=Global.FindChild(transform, "Sprite_Star1");
        mStat2 = Global.FindChild(transform, "Sprite_Star2");
        mStat3 = Global.FindChild(transform, "Sprite_Star3");

        mButton_close = GetWidget("Button_Close");
        mButton_Explore = GetWidget("Button_Explore");
        mButton_Battle = GetWidget("Button_Battle");
        mButton_YetExplore = GetWidget("Button_YetExplore");
        // Assignment replaces any handler already on this widget, while the other three buttons
        // add to theirs.
        mButton_YetExplore.OnMouseClick = YetExploreOnClick;
        mButton_close.OnMouseClick += CloseOnClick;
        mButton_Explore.OnMouseClick += ExploreOnClick;
        mButton_Battle.OnMouseClick += BattleOnClick;
    }
    void Start()
    {
        Transform bg = Global.FindChild(this.transform, "Bg").transform;
        AdaptScreen(bg);
        // If a recorded pass object exists, it is hidden and skipPassId is reset to -1.
        if (PassUIScene.Instance != null)
        {
            if (PassUIScene.Instance.recordPass != null)
            {
                PassUIScene.skipPassId =  -1;
                PassUIScene.Instance.recordPass.gameObject.SetActive(false);
            }                   
        }
        
    }

    /// <summary>
    /// Set by EnterBattle from isIgnore; while true, CloseOnClick restores originalPassId and
    /// originalPassType; cleared in OnDestroy.
    /// </summary>
    static bool skipEnter=false;
    static int originalPassId;
    static int originalPassType;

    public static int storyAttBuyNum = 0;
    SectionUIScene section;
    /// <summary>
    /// The section particle effects, the hero actor and the pass panel's particle emission are
    /// switched off while this panel is open; OnDisable turns them back on.
    /// </summary>
    void OnEnable()
    {
        section = UIManager.Instance.GetUI<SectionUIScene>("Panel_Section");
        section.cateran_particleGo.SetActive(false);
        section.oneWorld_particleGo.SetActive(false);
        section.worldOuter_particleGo.SetActive(false);
        PassUIScene.Instance.actorPlay.heroActorGo.SetActive(false);
        // Every later step in this method, and in the click handlers, reads copyData.
        copyData = DataManager.Instanta.AnyListCopyData.Find(p => p.id == PassUIScene.passId);
        battlePassId = PassUIScene.passId;

        if (PassUIScene.Instance != null)
        {
            ParticleSystem[] ps = PassUIScene.Instance.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem item in ps)
            {
                item.enableEmission = false;
            }
        }

        string temHold = copyData.hold;
        string prop = mLabel_BelongTo.text;
        mLabel_BelongTo.text = copyData.hold;
        // Sets the title for pass types 1 to 3; any other type leaves the previous text.
        switch(PassUIScene.passType)
        {
            case 1 :
                mLabel_CopyName.text = "一统天下";
                break;
            case 2:
                mLabel_CopyName.text = "副本劇情";
                break;
            case 3:
                mLabel_CopyName.text = "世外仙境";
                break;
        }

        // Type 1 passes show the resource production panel; every other type shows the description
        // text instead.
        if (PassUIScene.passType == 1)
        {
            mBasicPanel.SetActive(true);
            mOtherPanel.SetActive(false);
            BasicPanelInit();
        }
        else
        {
            OtherPanelInit();
            mBasicPanel.SetActive(false);
            mOtherPanel.SetActive(true);
        }

        // All stars are hidden first because StateInit only switches stars on; without this, the
        // stars of a previously shown pass would stay visible.
        mStat1.SetActive(false);
        mStat2.SetActive(false);
        mStat3.SetActive(false);

        DefendCityGeneral();  
        RewardObtain();
        StateInit();

    }
    void OnDisable()
    {
        if (PassUIScene.Instance != null)
        {
            ParticleSystem[] ps = PassUIScene.Instance.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem item in ps)
            {
                item.enableEmission = true;
            }
            if (PassUIScene.Instance.actorPlay.heroActorGo)
            {
                PassUIScene.Instance.actorPlay.heroActorGo.SetActive(true);
            }  
        }
        section.cateran_particleGo.SetActive(false);
        section.oneWorld_particleGo.SetActive(false);
        section.worldOuter_particleGo.SetActive(false);

        switch (PassUIScene.passType)
        {
            case 1:
                section.oneWorld_particleGo.SetActive(true);
                break;
            case 2:
                section.cateran_particleGo.SetActive(true);
                break;
            case 3:
                section.worldOuter_particleGo.SetActive(true);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Each firstFixedResour entry is an "id:amount" pair split on ':'; for example "2:500" sets
    /// the icon to ResourIconName(2) and the label to "500". The first entry is always read, the
    /// second only when present.
    /// </summary>
    void BasicPanelInit()
    {
        int[] resourIntro = DataManager.Instanta.StrConvertInts(copyData.firstFixedResour[0], ':');
        mSprite_Icon1.spriteName = ResourIconName(resourIntro[0]);
        mSprite_Icon1.MakePixelPerfect();
        mLabel_Extra1.text = resourIntro[1].ToString();

        if (copyData.firstFixedResour.Length > 1)
        {
            resourIntro = DataManager.Instanta.StrConvertInts(copyData.firstFixedResour[1], ':');
            mSprite_Icon2.spriteName = ResourIconName(resourIntro[0]);
            mSprite_Icon2.MakePixelPerfect();
            mLabel_Extra2.text = resourIntro[1].ToString();
        }
        // productionCycle is in seconds and divided with integers, so 7200 shows as 2 hours and
        // 5400 as 1.
        mLabel_Time.text = "每"+ copyData.productionCycle / (60 * 60)+"小時";
        mLabel_Num.text = "X" + copyData.productionNum.ToString();

        copyInfo = DataManager.Instanta.listOneWorld.Find(p => p.id == copyData.id);
        // A default defender sprite is set first; it is replaced by the hero's Resources only when
        // the one-world record has 3 stars and a positive heroid.
        mSprite_DefendIcon.spriteName = "200095";
        if (copyInfo != null && copyInfo.star == 3)
        {
            if (copyInfo.heroid > 0)
            {
                PBGeneralsProperty general = GameManager.Instance.LocalPBGeneralsDictionary[copyInfo.heroid];
                mSprite_DefendIcon.spriteName = general.Resources.ToString();
            }
        }
    }
    /// <summary>
    /// Maps resource ids 1, 2 and 6 to sprite names; any other id returns an empty string.
    /// </summary>
    public static string ResourIconName(int id)
    {
        string result = String.Empty;
        if (id == 1)
        {
            result = "201057";
        }
        else if (id == 2)
        {
            result = "201058";
        }
        else if (id == 6)
        {
            result = "201059";
        }
        return result;
    }

  

    void OtherPanelInit()
    {
        mLabel_Des.text = copyData.description;
    }

    /// <summary>
    /// Chooses the progress list by passType, finds this pass's record, refreshes the explore
    /// state, food cost and name, and then turns on as many stars as the record holds. Stars are
    /// cumulative, so 2 lights the first two; a null record or 0 stars leaves all of them hidden.
    /// </summary>
    void StateInit()
    {
        List<SCLogicCopyInfo> listCopyInfo = null;
        switch (PassUIScene.passType)
        {
            case 1:
                listCopyInfo = DataManager.Instanta.listOneWorld;
                break;
            case 2:
                listCopyInfo = DataManager.Instanta.listCateran;
                break;
            case 3:
                listCopyInfo = DataManager.Instanta.listWorldOuter;
                break;
        }

        copyInfo = listCopyInfo.Find(p => p.id == copyData.id);
        ExploreInfoUpdate();
        mLabel_FoodUse.text = copyData.useFood.ToString();
        mLabel_PassName.text = copyData.name;

        if (copyInfo != null)
        {
            switch (copyInfo.star)
            {
                case 1:
                    mStat1.SetActive(true);
                    break;
                case 2:
                    mStat1.SetActive(true);
                    mStat2.SetActive(true);
                    break;
                case 3:
                    mStat1.SetActive(true);
                    mStat2.SetActive(true);
                    mStat3.SetActive(true);
                    break;
            }
        }

    }

    public void ExploreInfoUpdate()
    {
        // VIP property 16 with Num above 0 opens exploring for any pass with at least one star;
        // without it the pass needs 3 stars. Because && binds tighter than ||, the test reads
        // (record and 3 stars) or (record, open and star > 0).
        PBVipProperty vipProper =ExtraHelper.GetVipForLvProper(16);
        bool isOpen = vipProper.Num > 0 ? true : false;
        if (copyInfo != null && copyInfo.star == 3 || copyInfo != null &&isOpen && copyInfo.star>0)
        {
            // Remaining count is everyAttNum minus attnum, so 10 allowed with 3 used shows 7.
            mLabel_ExploerCount.text = "剩餘次數 " + (copyData.everyAttNum - copyInfo.attnum);
            mButton_Explore.GetComponent<BoxCollider>().enabled = true;
            mButton_Explore.GetComponent<UISprite>().spriteName = "200100";
            mButton_YetExplore.GetComponent<BoxCollider>().enabled = true;
            mButton_YetExplore.GetComponent<UISprite>().spriteName = "200100";
        }
        else
        {
            if (copyInfo != null)
            {
                mLabel_ExploerCount.text = "剩餘次數 " + (copyData.everyAttNum - copyInfo.attnum);
            }
            else
            {
                mLabel_ExploerCount.text = "剩餘次數 " + 0;
            }
            // Disabling the BoxCollider stops clicks on both explore buttons, and their sprite is
            // swapped to match.
            mButton_Explore.GetComponent<BoxCollider>().enabled = false;
            mButton_Explore.GetComponent<UISprite>().spriteName = "200104";
            mButton_YetExplore.GetComponent<BoxCollider>().enabled = false;
            mButton_YetExplore.GetComponent<UISprite>().spriteName = "200104";
        }
    }
    /// <summary>
    /// npcGeneralIds[0] lists monster ids. The first loop puts the sprite of the first id found in
    /// LocalPBMonsterDicitionay on grid child 0, leaving npcNum one past that index. The second
    /// loop reuses an existing child or clones child 0 through ObjectPool for each further monster
    /// found. Example: three known ids and one child give child 0 plus two clones, with
    /// childPostion at 3.
    /// </summary>
    void DefendCityGeneral()
    {
        if (loadGeneraFlag)
        {
            return;
        }
        loadGeneraFlag = true;
        int npcNum = 0;
        GameObject ipcImage = mGrid_General.GetChild(0).gameObject;
        PBMonsterProperty npc;
        for (int i = 0; i < copyData.npcGeneralIds[0].Length; i++)
        {
            npcNum++;
            if (GameManager.Instance.LocalPBMonsterDicitionay.ContainsKey(copyData.npcGeneralIds[0][i]))
            {
                npc = GameManager.Instance.LocalPBMonsterDicitionay[copyData.npcGeneralIds[0][i]];
                ipcImage.GetComponent<UISprite>().spriteName = npc.Resources.ToString();
                break;
            }
        }

        int childCount = mGrid_General.transform.childCount;
        GameObject child = null;

        int childPostion = 1;
        for (int index = npcNum; index < copyData.npcGeneralIds[0].Length; index++)
        {
            if (GameManager.Instance.LocalPBMonsterDicitionay.ContainsKey(copyData.npcGeneralIds[0][index]))
            {
                npc = GameManager.Instance.LocalPBMonsterDicitionay[copyData.npcGeneralIds[0][index]];

                if (index + 1 > childCount)
                {
                    child = ObjectPool.Instance.AddChild(mGrid_General.gameObject, ipcImage);
                }
                else
                {
                    child = mGrid_General.transform.GetChild(index).gameObject;
                }
                childPostion++;
                child.GetComponent<UISprite>().spriteName = npc.Resources.ToString();
            }
        }
        // childCount is the count from before any clones were added; when the grid had more
        // children than were filled, the extras from childPostion onward go back to the pool.
        int addNum = childCount - childPostion;
        if (addNum > 0)
        {
            for (int i = childPostion; i < mGrid_General.transform.childCount; i++)
            {
                ObjectPool.Instance.DestoryObj(mGrid_General.GetChild(i).gameObject);
            }
        }
        mGrid_General.repositionNow = true;
    }
    /// <summary>
    /// Clears the reward grid, then parses each goodsIds "id:freq" entry and keeps only the first
    /// occurrence of each id, in order. For example, "1001:5", "1002:3" and "1001:1" give two
    /// icons: 1001 and 1002.
    /// </summary>
    void RewardObtain()
    {
        List<Transform> childs = mGrid_Reward.GetChildList();
        int Length = childs.Count;
        for (int i = 0; i < Length; i++)
        {
            ObjectPool.Instance.DestoryObj(childs[i].gameObject);
        }

        GameObject child = null;
        List<int> tempList = new List<int>();
        for (int i = 0; i < copyData.goodsIds.Length; i++)
        {
            int[] goodsIdAndFreq = DataManager.Instanta.StrConvertInts(copyData.goodsIds[i], ':');
            if (!tempList.Contains(goodsIdAndFreq[0]))
            {
                tempList.Add(goodsIdAndFreq[0]);
            }
        }

        for (int i = 0; i < tempList.Count; i++)
        {
            child = ObjectPool.Instance.AddChild(mGrid_Reward.gameObject, mRewardPropPrefab);
            // Ids from 151001 to 158006 use an "Item_" sprite name built from the id; all others
            // take Icon from LocalPBItemDictionary.
            if (tempList[i] >= 151001 && tempList[i] <= 158006)
            {
                child.GetComponent<UISprite>().spriteName = "Item_" + tempList[i];
            }
            else
            {
                PBItemProperty itemData = GameManager.Instance.LocalPBItemDictionary[tempList[i]];
                child.GetComponent<UISprite>().spriteName = itemData.Icon;
            }

        }
        // The grid object is toggled off and on before it is told to reposition and ScrollLimit
        // recomputes its limits for the new icon count.
        mGrid_Reward.gameObject.SetActive(false);
        mGrid_Reward.gameObject.SetActive(true);
        mGrid_Reward.repositionNow = true;
        mGrid_Reward.GetComponent<ScrollLimit>().ReViewLimit();

    }
    /// <summary>
    /// When the panel was entered with isIgnore, closing it puts back the pass id and type that
    /// were current before EnterBattle changed them.
    /// </summary>
    protected override void CloseOnClick(UISceneWidget widget)
    {
        if (skipEnter)
        {
            PassUIScene.passId = originalPassId;
            PassUIScene.passType = originalPassType;
        }
        base.CloseOnClick(widget);
    }

    /// <summary>
    /// The number of attempts the next explore covers; each explore or battle click resets it to 1,
    /// as does closing the diamond panel opened from explore.
    /// </summary>
    public static int canAttNum = 1;
    private bool cateranNewPassActin=false;
    bool wolrdOuterNewPassActin = false;
    /// <summary>
    /// isExplor is true when a result comes from exploring and false for a real battle; isYeplore
    /// marks a one-click explore and is reset here only by the diamond panel's close handler.
    /// </summary>
    public static bool isExplor = false;
    public static bool isYeplore = false;
    void YetExploreOnClick(UISceneWidget widget)
    {
        // VIP check 12 must pass; the click then runs as an explore with isYeplore set.
        if(!DefenseInfoUIScene.VipOpenJudge(12,"一键探索"))
        {
            return;
        }
        isYeplore = true;
        ExploreOnClick(widget);
    }

    public static int yetPloreNum = 0;
    /// <summary>
    /// A one-click explore covers every attempt left, and food is multiplied by it: useFood 6,
    /// everyAttNum 10 and attnum 4 give canAttNum 6 and a cost of 36 food. The order of checks is
    /// food, then attempts left; the failures lead to the diamond panel or the buy-attempts prompt.
    /// </summary>
    void ExploreOnClick(UISceneWidget widget)
    {
        int totalFood = copyData.useFood;
        canAttNum = 1;
        if (isYeplore)
        {
            canAttNum = copyData.everyAttNum - copyInfo.attnum;
            totalFood = totalFood * canAttNum;
        }
        if (GameManager.Instance.UserInfo.food >= totalFood)
        {
            if (copyInfo.attnum < copyData.everyAttNum)
            {
                GameManager.Instance.AudioManager.PlaySoundEffect("Copy_PassClick");
                int index = 0;
                List<Hero> hearList = new List<Hero>();
                List<SoldierData> soldierTypeDataList = new List<SoldierData>();
                // Takes heroes in HeroPos key enumeration order, with each one's soldier data;
                // index is checked before it grows, so at most nine are sent.
                foreach (int key in GameManager.Instance.HeroPos.Keys)
                {
                    if (index < 9)
                    {
                        Hero hero = GameManager.Instance.HeroList.Find(p => p.id == GameManager.Instance.HeroPos[key].heroid);
                        SoldierData sType = DataManager.Instanta.GetSoldierDataByTypeId(hero.soldiertypeid);
                        soldierTypeDataList.Add(sType);
                        hearList.Add(hero);
                    }
                    else
                    {
                        break;
                    }
                    index++;
                }
                isExplor = true;
                if (PassUIScene.Instance.recordPass != null)
                {
                    PassUIScene.Instance.recordPass.gameObject.SetActive(false);
                }
                // The result is produced at once, with a battle time set by the pass's star count;
                // StateInit then refreshes the remaining count and stars.
                BattleOverPort.BattleResult(BattleUIScene.GetBattleTimeByStar(copyInfo.star),true, hearList.ToArray(), soldierTypeDataList.ToArray());
                StateInit();
            }
            else
            {
                PromptBoxUIScene.SetBuyAttack(copyInfo);
                UIManager.Instance.SetVisible("Panel_BuyAttPromptBox");
            }
        }
        else
        {
            DiamondConvertUIScene.buyType = 6;
            // buyType 6 is set before the diamond panel opens; closing that panel drops the
            // one-click state so that the next explore costs a single attempt.
            UIManager.Instance.SetVisible("Panel_DiamondConvert").closeHandler = s =>
            {
                isYeplore = false;
                BattleUIScene.canAttNum = 1;
            };
        }

    }

    /// <summary>
    /// 1 star gives 80, 2 gives 45 and 3 gives 35; any other star count gives 0.
    /// </summary>
    public static int GetBattleTimeByStar(int star)
    {
        int passTime = 0;
        switch (star)
        {
            case 1:
                passTime = 80;
                break;
            case 2:
                passTime = 45;
                break;
            case 3:
                passTime = 35;
                break;
            default:
                break;
        }
        return passTime;
    }
    void ToStore()
    {
        // Destroys the object that FindParent returns for "UICopy" above the pass panel.
        Transform passUi = UIManager.Instance.GetUI<PassUIScene>("Panel_Pass").transform;
        GameObject go = FindParent(passUi, "UICopy");
        GameObject.Destroy(go);
    }

    /// <summary>
    /// The sound plays before any check. Unlike explore, a pass with no progress record may be
    /// fought.
    /// </summary>
    void BattleOnClick(UISceneWidget widget)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("Copy_PassClick");
        canAttNum = 1;
        if (GameManager.Instance.UserInfo.food >= copyData.useFood)
        {
            if (copyInfo == null || copyInfo.attnum < copyData.everyAttNum)
            {
                isExplor = false;
                // If a UICopy ancestor exists, this panel is moved under it so that BattleLayout
                // destroys both together; otherwise the panel itself is the object that gets
                // destroyed.
                Transform passUi = UIManager.Instance.GetUI("Panel_Pass").transform;
                GameObject parent = FindParent(passUi, "UICopy");
                if (parent != null)
                {
                    this.transform.parent = parent.transform;
                }
                else
                {
                    parent = this.gameObject;
                }
                BattleLayout(copyData, parent);
            }
            else
            {
                PromptBoxUIScene.SetBuyAttack(copyInfo);
                UIManager.Instance.SetVisible("Panel_BuyAttPromptBox");
            }
        }
        else
        {
            DiamondConvertUIScene.buyType = 6;
            UIManager.Instance.SetVisible("Panel_DiamondConvert");
        }
    }
    void OnDestroy()
    {
        // uiCopy is destroyed only when dicUpResource has an entry for this object's name that is
        // neither UICopy nor NoLoading.
        if (UIManager.Instance.dicUpResource.ContainsKey(name)&&UIManager.Instance.dicUpResource[name] != RESOURCES_LOAD_PREFABS.UICopy && UIManager.Instance.dicUpResource[name] != RESOURCES_LOAD_PREFABS.NoLoading)
        {
            if (uiCopy)
            {
                GameObject.Destroy(uiCopy);
            }
        }
        base.OnDestroy();
        skipEnter = false;

        mButton_close = null;
        mButton_Explore = null;
        mButton_YetExplore = null;
        mButton_Battle = null;
        mRewardPropPrefab = null;

        mBasicPanel = null;
        mOtherPanel = null;
        mStat1 = null;
        mStat2 = null;
        mStat3 = null;
        uiCopy = null;
        mLabel_PassName = null;
        mLabel_BelongTo = null;
        mLabel_Des = null;
        mLabel_FoodUse = null;
        mLabel_ExploerCount = null;
        mSprite_Icon1 = null;
        mSprite_Icon2 = null;
        mLabel_Extra1 = null;
        mLabel_Extra2 = null;
        mLabel_Time = null;
        mLabel_Num = null;
        mLabel_CopyName = null;
        mSprite_DefendIcon = null;
        mGrid_General = null;
        mGrid_Reward = null;
    }

    /// <summary>
    /// Marks the pass scene as in battle, destroys parentGo, starts the PVE battle for the pass and
    /// loads the team panel under the first UIRoot, giving it parentGo as mainObject. Unity's
    /// Destroy takes effect after the current frame, so the reference can still be handed over
    /// here.
    /// </summary>
    public static void BattleLayout(PassData passDta, GameObject parentGo)
    {
        PassUIScene.isBattleOuter = true;
        PassUIScene.isPlay = true;
        if (parentGo != null)
        {
                Destroy(parentGo);
        }
        BattleSystemHelper.Instance.InitPveBattle(passDta);
        GameTool.Tool.LoadPrefab("Prefabs/TeamPanel/TeamPanel", UIRoot.list[0].transform).GetComponent<UIHeroPartyView>().mainObject = parentGo;
    }
    /// <summary>
    /// A missing pass shows a prompt box and stops. With isIgnore, the lock check is skipped, so
    /// canBattle stays 2, and the current pass id and type are saved for CloseOnClick.
    /// </summary>
    public static void EnterBattle(int passId, RESOURCES_LOAD_PREFABS upOneLevel, PromptHandler handler, bool isIgnore = false)
    {
        PassData passData = DataManager.Instanta.AnyListCopyData.Find(p => p.id == passId);
        if (passData == null)
        {
            ExtraHelper.PromptBox("已經是最後關卡");
            return;
        }
        SCLogicCopyInfo temInfo = DataManager.Instanta.listCopyInfo.Find(p => p.id == passData.copyOpen);
        int canBattle = 2;
        if (!isIgnore)
        {
            canBattle = IsCanBattle(passId);
        }
        else
        {
            originalPassId = PassUIScene.passId;
            originalPassType = PassUIScene.passType;
        }
        skipEnter = isIgnore;
        switch(canBattle)
        {
            case 0:
                // Without a handler, the call recurses to the pass's first openBackIds entry, and
                // repeats until it reaches a pass that can be entered or one that is missing.
                if (handler != null)
                {
                    handler(Prompt.NoOpen);
                }
                else
                {
                    EnterBattle(passData.openBackIds[0], upOneLevel,null ); 
                }                        
                break;
            case 1:
                if (handler != null)
                {
                    handler(Prompt.AttNumUpper);
                }
                else
                {
                    EnterBattle(passData.openBackIds[0], upOneLevel, null);
                }  
                break;
            // Makes this pass current and shows the panel, so OnEnable reads the new id and type;
            // upOneLevel is passed on as the panel to return to.
            case 2:
                PassUIScene.passId = passId;
                PassUIScene.passType = passData.type;

                BattleUIScene bui = UIManager.Instance.SetVisible<BattleUIScene>("Panel_Battle", true, false);
                bui.SetRetrueSuperior(upOneLevel,null);
                break;
        }
    }

    /// <summary>
    /// Returns 0 when locked, 1 when attempts are used up and 2 when the pass can be entered. A
    /// missing pass returns 0 directly.
    /// </summary>
    public static int IsCanBattle(int passId)
    {
        int result = -1;
        PassData temDta = DataManager.Instanta.AnyListCopyData.Find(p => p.id == passId);
        if (temDta == null)
        {
            return 0;
        }
        SCLogicCopyInfo temInfo = DataManager.Instanta.listCopyInfo.Find(p => p.id == temDta.copyOpen);
        // The pass is locked when the player's level is below lvLimit, or when it has a nonzero
        // copyOpen prerequisite with no record and the pass itself has no record; && binds tighter
        // than ||.
        if (temInfo == null && temDta.copyOpen != 0 && DataManager.Instanta.listCopyInfo.FindIndex(p => p.id == passId) == -1 || temDta.lvLimit > GameManager.Instance.UserInfo.lv)
        {
            result = 0;
        }
        else if ((temInfo = DataManager.Instanta.listCopyInfo.Find(p => p.id == temDta.id)) == null)
        {
            result = 2;
        }
        else if (temInfo != null && temInfo.attnum == temDta.everyAttNum)
        {
            result = 1;
        }
        else
        {
            result = 2;
        }
        return result;
    }
}
