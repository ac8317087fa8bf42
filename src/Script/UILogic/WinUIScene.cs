/*
 * Drives the victory panel shown after a stage battle. SetWinInfo resets and animates the panel,
 * shows the stars, then either uses the static _listItem drop list at once or waits for server
 * finish packages in ResponseHandler, which append drops and count yetPloreNum down to zero.
 * WinInfoHandle then grants first-clear currency, lists merged drops and adds soldier skill
 * points, and starts TimerHandler callbacks that animate player and hero experience, re-enable or
 * grey out the buttons, and open the good-luck panel. Buttons stay disabled between SetWinInfo and
 * the 3.6 timer, because RestoreCollider applies colliderBool to them. The upgrade, deity animal
 * and good-luck panels open through UIManager, depending on flags set along the way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NewerGuider;
using UnityEngine;
using warprotocol;
using GameData;


//胜利场景界面
public class WinUIScene : UIScene
{
    /// <summary>
    /// When non-null at SetWinInfo, this list is used as the drops and the results show without
    /// waiting for a server response. Assigning it to listItem shares the same list object, so
    /// clearing listItem in RestartOnClick empties this list too. OnDestroy resets it to null.
    /// </summary>
    static public List<OneItem> _listItem = null;
    /// <summary>
    /// Drops collected across server responses: ResponseHandler appends each package's items, so
    /// repeated explorations add up until RestartOnClick clears the list.
    /// </summary>
    private List<OneItem> listItem = new List<OneItem>();
    /// <summary>
    /// Invoked once from OnDestroy when set.
    /// </summary>
    public Action action;
    private UISceneWidget mButton_Return;       //返回按钮
    private UISceneWidget mButton_ReStart;      //再次作战按钮
    private UISceneWidget mButton_Next;       //下一关按钮

    private GameObject propIconPrefab;      //物品预制体
    private GameObject GeneralPrefab;        //武将头像预制体

    private UISprite mSprite_PlayerIcon;       //玩家头像
    private UISlider mBar_PlayerLV;            //玩家等级条
    private UILabel mLabel_LV;                 //玩家等级
    private UILabel addExpLabel;               //增加的经验
    private UILabel mLabel_Extra1;              //第一次通关奖励钱数
    private UISprite mSprite_Extra1;           //第一次通关奖励钱种类
    private UILabel mLabel_Extra2;             //第一次通关奖励钱数
    private UISprite mSprite_Extra2;            //第一次通关奖励钱种类
    private UIGrid mGrid_General;              //武将头像
    public UIGrid mGrid_Prop;                 //物品图标

    private GameObject star1;                    //第一个星星
    private GameObject star2;                    //第二个星星
    private GameObject star3;                    //第三个星星
    private ParticleSystem particle;                //粒子特效

    /// <summary>
    /// ResponseHandler decrements this once per server package and shows results only when it hits
    /// exactly zero. The default of 1 means the first response shows them. RestartOnClick copies
    /// BattleUIScene.yetPloreNum into it for explore repeats.
    /// </summary>
    public int yetPloreNum = 1;                          //探索剩余次数
    private string[] firstFixedObtain = null;             //第一次通关奖励类型
    private Hero[] mHeros = null;                  //副本参与武将
    private SoldierData[] mSoldiers = null;     //副本参与兵种
    private PassData passData;                       //关卡数据
    private SCLogicCopyInfo mCopyInfo;               //副本信息
    /// <summary>
    /// Taken from SetWinInfo's firstStar. It gates the first-clear reward in RefreshMoneyObtain,
    /// and ErrorCodeHandler removes mCopyInfo from the list when it is set.
    /// </summary>
    bool isFirstStar;                              //是否第一次获得三星
    /// <summary>
    /// Set by RefreshPlayer only when the added experience reaches nextExp; ShowUpgrade reads it to
    /// choose the upgrade popup over the deity animal handler.
    /// </summary>
    bool isPlayerUpgrade;                       //是否主角升级
    /// <summary>
    /// The enabled value RestoreCollider writes to every BoxCollider under "Buttons": false from
    /// SetWinInfo, true from WinInfoHandle.
    /// </summary>
    bool colliderBool;                         //交互组件开关
    /// <summary>
    /// Counts RestoreCollider calls made while the guide step is 53. The guide action fires only
    /// when it is 1, which on a normal win is the delayed call from WinInfoHandle, since SetWinInfo
    /// makes the first call.
    /// </summary>
    int count;                                  //记录去开通战略调查的次数
    /// <summary>
    /// When true, RefreshPlayer neither schedules the upgrade popup nor the deity animal panel, and
    /// ShowGoodLuck may open the good-luck panel.
    /// </summary>
    bool isGoodLuck;                         //是否有好运降临

    /// <summary>
    /// OpenDeityAnimal does nothing unless this is true; ShowUpgrade and RefreshPlayer set it
    /// before the handler can run.
    /// </summary>
    public bool directOpenDeityAnimal;
    /// <summary>
    /// Assigned by ResponseHandler when the finish package carries monster info; ShowUpgrade calls
    /// it and RefreshPlayer schedules OpenDeityAnimal when it is non-null.
    /// </summary>
    public Action DeityAnimalHandler;


    /// <summary>
    /// Resolves every child widget by name once and loads the two icon prefabs; later methods use
    /// these fields without null checks, so the child names must exist in the panel.
    /// </summary>
    protected override void AwakeInit()
    {
        isShow = true;

        // Both prefabs are instantiated through ObjectPool.AddChild, prop icons in
        // RefreshPropObtain and hero heads in RefreshGeneral.
        propIconPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/Copy/Sprite_PropIcon");
        GeneralPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/Copy/Sprite_HeadIcon");

        mSprite_PlayerIcon = Global.FindChild<UISprite>(this.transform, "Sprite_PlayerIcon");
        mBar_PlayerLV = Global.FindChild<UISlider>(this.transform, "Bar_PlayerLV");
        mLabel_LV = Global.FindChild<UILabel>(this.transform, "Label_LV");

        addExpLabel = Global.FindChild<UILabel>(this.transform, "Label_Exp");
        mLabel_Extra1 = Global.FindChild<UILabel>(this.transform, "Label_Extra1");
        mSprite_Extra1 = Global.FindChild<UISprite>(this.transform, "Sprite_Extra1");
        mLabel_Extra2 = Global.FindChild<UILabel>(this.transform, "Label_Extra2");
        mSprite_Extra2 = Global.FindChild<UISprite>(this.transform, "Sprite_Extra2");
        mGrid_General = Global.FindChild<UIGrid>(this.transform, "Grid_General");
        mGrid_Prop = Global.FindChild<UIGrid>(this.transform, "Grid_Prop");

        particle = Global.FindChild<ParticleSystem>(this.transform,"shengli_01");

        star1 = Global.FindChild(this.transform, "Sprite_Star1");
        star2 = Global.FindChild(this.transform, "Sprite_Star2");
        star3 = Global.FindChild(this.transform, "Sprite_Star3");
    }


    // Use this for initialization
    void Start()
    {
        // Fetches the three buttons as widgets and subscribes their click handlers once; Return
        // goes to the overridden CloseOnClick below.
        AdaptScreen();

        mButton_Return = GetWidget("Button_Return");
        mButton_ReStart = GetWidget("Button_Restart");
        mButton_Next = GetWidget("Button_Next");

        mButton_Return.OnMouseClick += CloseOnClick;
        mButton_ReStart.OnMouseClick += RestartOnClick;
        mButton_Next.OnMouseClick += NextPassOnClick;

    }



    //显示好运降临关
    public void ShowGoodLuck(string s = null)
    {
        // Reached through Refresh's 0.3 timer, itself started 3.0 into WinInfoHandle. Both
        // isGoodLuck and the base-class isResponse must be true.
        if (isGoodLuck && isResponse)
            UIManager.Instance.SetVisible("Panel_GoodLuckPack", true, false);
    }



    //显示玩家升级
    public void ShowUpgrade()
    {
        // The upgrade popup takes precedence; with no level gained, directOpenDeityAnimal is set
        // first so that a handler routed to OpenDeityAnimal actually opens the panel.
        if (isPlayerUpgrade)
            UIManager.Instance.SetVisible<PlayerUpgrade>("Panel_PlayerUpgrade", true, false);
        else if (this.DeityAnimalHandler != null)
        {
            directOpenDeityAnimal = true;
            this.DeityAnimalHandler();
        }
            
    }




    //恢复交互组件
    void RestoreCollider(string s = null)
    {
        // Writes colliderBool to every button collider, so this one method both locks the buttons
        // (called from SetWinInfo) and unlocks them (timer from WinInfoHandle).
        GameObject obj = Global.FindChild(this.transform, "Buttons");
        BoxCollider[] bCol = obj.GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider col in bCol)
            col.enabled = colliderBool;

        int iGuideOpenId = PlayerOpenModelGuideHelp.mInstance.GetGuideSetup();
        
      
        // The guide action runs only at guide step 53, and only on the second such call, because
        // count starts at 0 and is incremented after the check.
        if (iGuideOpenId == 53)
        {
            if (count == 1)
            {
                PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
            }
            count++;

        }
                
    }



    //延迟判断交互组件
    void DelayJudgeCollider(string s = null)
    {
        // Greys out and locks Restart once the daily attempts are used up, e.g. attnum 3 with
        // everyAttNum 3.
        if (mCopyInfo.attnum >= passData.everyAttNum)
        {
            Global.FindChild<UISprite>(this.transform, "Button_Restart").spriteName = "200104";
            Global.FindChild<BoxCollider>(this.transform, "Button_Restart").enabled = false;
        }

        // Assumes PassUIScene.passId names an entry in AnyListCopyData, since its openBackIds is
        // read at once.
        PassData currentPassData = DataManager.Instanta.AnyListCopyData.Find(p => p.id == PassUIScene.passId);
        bool isCanOpenBackPass = false;
        if (currentPassData.openBackIds.Length > 0)
        {
            PassData backPass = DataManager.Instanta.AnyListCopyData.Find(p => p.id == currentPassData.openBackIds[0]);
            // True means the player's level is below the following pass's lvLimit, e.g. lvLimit 20
            // and lv 18 gives true, which locks Next below.
            isCanOpenBackPass = backPass.lvLimit > GameManager.Instance.UserInfo.lv;
        }


        // Next is locked in explore mode, when there is no following pass, or when the player's
        // level is too low for it; otherwise it keeps the state set by RestoreCollider.
        if (BattleUIScene.isExplor || currentPassData.openBackIds.Length == 0 || isCanOpenBackPass)
        {
            Global.FindChild<UISprite>(this.transform, "Button_Next").spriteName = "200104";
            Global.FindChild<UILabel>(this.transform, "Button_Next/Label").color = DataManager.color_H;
            Global.FindChild<BoxCollider>(this.transform, "Button_Next").enabled = false;
        }

    }


    //设置胜利界面信息
    public void SetWinInfo(string[] firstFixedObtain, SCLogicCopyInfo copyInfo, bool firstStar, Hero[] heros, SoldierData[] soldiers, bool isGoodLuck)
    {
        // Entry point for a finished battle. Colliders go off first so no button can be pressed
        // while the results animate; they come back only through WinInfoHandle's timer.
        colliderBool = false;      //交互组件开关
        RestoreCollider();         //禁用交互组件

        // 胜利背景音效
        GameManager.Instance.AudioManager.PlaySoundEffect("Copy_Battle_victory");

        //特效
        particle.Play();

        // Restarts every tween under the panel, so a reused panel replays its open animation from
        // the start.
        UITweener[] tweens = this.gameObject.GetComponentsInChildren<UITweener>();
        foreach (UITweener tween in tweens)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }

        // Hides the level-up marker on any hero icons left over from a previous showing;
        // RefreshGeneral later returns these icons to the pool.
        List<Transform> list = mGrid_General.GetChildList();
        for (int i = 0; i < list.Count; i++)
            Global.FindChild<UISprite>(list[i], "Sprite").gameObject.SetActive(false);

        //各种数据刷新
        mLabel_LV.text = "LV " + GameManager.Instance.UserInfo.lv.ToString();

        // The battle panel may not be loaded, hence the null check before refreshing its explore
        // info.
        BattleUIScene bs = UIManager.Instance.GetUI<BattleUIScene>("Panel_Battle");
        if (bs != null)
            bs.ExploreInfoUpdate();

        // Returns last time's drop icons to the pool before RefreshPropObtain adds the new ones.
        List<Transform> propList = mGrid_Prop.GetChildList();
        for (int i = 0; i < propList.Count; i++)
        {
            MonoSingleton<ObjectPool>.Instance.DestoryObj(propList[i].gameObject);
        }

        this.isGoodLuck = isGoodLuck;
        this.firstFixedObtain = firstFixedObtain;
        mCopyInfo = copyInfo;
        isFirstStar = firstStar;
        mHeros =heros;
        mSoldiers = soldiers;

        // passData is read by DelayJudgeCollider, RefreshPlayer, RefreshGeneral, RestartOnClick
        // and others, so mCopyInfo.id must exist in AnyListCopyData.
        passData = DataManager.Instanta.AnyListCopyData.Find(p => p.id == mCopyInfo.id);
        mSprite_PlayerIcon.spriteName = GameManager.Instance.UserInfo.iconId.ToString();
        mSprite_PlayerIcon.MakePixelPerfect();
        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);
        
        // One star sound is always scheduled at 1.5; two stars add one at 1.7, and three stars add
        // 1.7 and 1.9, giving three staggered sounds. A star value outside 1–3 shows no stars but
        // still plays the first sound.
        StartCoroutine(TimerHandler(1.5f, StarSound));
        switch (mCopyInfo.star)
        {
            case 1:
                star1.SetActive(true);
                break;
            case 2:
                StartCoroutine(TimerHandler(1.7f, StarSound));
                star1.SetActive(true);
                star2.SetActive(true);
                break;
            case 3:
                StartCoroutine(TimerHandler(1.7f, StarSound));
                StartCoroutine(TimerHandler(1.9f, StarSound));
                star1.SetActive(true);
                star2.SetActive(true);
                star3.SetActive(true);
                break;
        }

        // Preloaded-drops path: results are shown now and food is deducted here, as
        // ResponseHandler does on the server path. Without _listItem, nothing is shown until a
        // response arrives.
        if (_listItem != null)
        {
            listItem = _listItem;
            WinInfoHandle();
            GameManager.Instance.UserInfo.food -= passData.useFood;
            WealthInfoUIScene.instanta.RefreshWealthLabel();

            ProfilerToolHelp.Instance.BattleByFood(PassUIScene.passType, passData.useFood, BattleUIScene.isExplor);
        }

        // The static succees flag, when false, runs the error path at once, locking Restart and
        // Next and setting up the close action.
        if (succees == false)
            ErrorCodeHandler(null);

    }


    void StarSound(string s = null)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("Settlement-getStar");
    }



    void Refresh(string s = null)
    {
        // An intermediate step whose only job is to delay ShowGoodLuck by a further 0.3.
        StartCoroutine(TimerHandler(0.3f, ShowGoodLuck));
    }


    void SendUserData()
    {
        // Pushes the updated profile to the channel SDK and profiler tool as comma-separated
        // strings. Called only after a level-up in RefreshPlayer; the server name lookup assumes
        // serverInfos contains the player's serverID.
        ChannelManager.Instance.mChannel.SendUserData(
            string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
           GameManager.Instance.UserInfo.CreateTime, GameManager.Instance.UserInfo.uid.ToString(),
           GameManager.Instance.UserInfo.name, GameManager.Instance.UserInfo.lv, GameManager.Instance.UserInfo.serverID,
           LaunchManager.Instance.serverInfos.Find(a => a.id == GameManager.Instance.UserInfo.serverID).name
            , GameManager.Instance.UserInfo.diamond, GameManager.Instance.UserInfo.vipLv));

        ChannelManager.Instance.profilerTool.SendUserData(string.Format("{0},{1},{2}",
            GameManager.Instance.UserInfo.uid, GameManager.Instance.UserInfo.serverID, GameManager.Instance.UserInfo.lv));

        ChannelManager.Instance.profilerTool.SetUserLevel(GameManager.Instance.UserInfo.lv);
        ChannelManager.Instance.mChannel.PushLevel();
    }


    //刷新玩家
    void RefreshPlayer(string s = null)
    {
        // Base experience times the exploration count, plus a percentage bonus with integer
        // division, e.g. copyExp 100 and yetPloreNum 3 gives 300; a bonus of 20 adds 300*20/100 =
        // 60, for 360.
        int baseExp = passData.copyExp * BattleUIScene.yetPloreNum;
        List<PBCityProperty> house = GameManager.Instance.LocalPBCity.CityList.FindAll(p => p.Type == 1);
        // The bonus row is the Type 1 city entry indexed by building 1's level minus one, so a
        // level-1 building uses the first row.
        int bouns = house[GameManager.Instance.BuildingDictionary[1].Lv - 1].Exp;
        baseExp += (baseExp * bouns) / 100;    //经验加成


        StartCoroutine(RefreshText(0.1f, baseExp, addExpLabel, "經驗 +"));

        //解决玩家无限升级
        Debug.LogError("LV:"+GameManager.Instance.UserInfo.lv);
        int upgradeCount=GameManager.Instance.LocalPBUpgrade.PBUpgradeList.Count;
        // Experience is added only at level 1 or when the level differs from the upgrade table's
        // row count; at a level equal to that count, the bar is simply filled.
        if ((GameManager.Instance.UserInfo.lv == 1)|| (GameManager.Instance.UserInfo.lv != upgradeCount))
        {
            GameManager.Instance.UserInfo.exp += baseExp;
            List<PBUpgradeProperty> list = GameManager.Instance.localPBUpgrade.PBUpgradeList;        //升级数据
            if (GameManager.Instance.UserInfo.exp >= GameManager.Instance.UserInfo.nextExp)
            {
                


                int temp = GameManager.Instance.UserInfo.nextExp;
                // LvByExp returns the new level and writes the next threshold into temp through
                // ref, which is then stored as nextExp.
                GameManager.Instance.UserInfo.lv = GameManager.Instance.LvByExp(GameManager.Instance.UserInfo.exp, ref temp, "UserExp");
                GameManager.Instance.UserInfo.nextExp = temp;
                SendUserData();

                // isPlayerUpgrade is set even under good luck, so ShowUpgrade can still open the
                // popup later; only the automatic popup after 2 is skipped.
                isPlayerUpgrade = true;
                if (isGoodLuck == false)
                    StartCoroutine(TimerHandler(2, PlayerUpgrade));    //升级弹窗
            }
            else
            {
                if (isGoodLuck == false)
                {
                    this.directOpenDeityAnimal = true;
                    if (this.DeityAnimalHandler != null)
                        StartCoroutine(TimerHandler(1, OpenDeityAnimal));
                }
            }

            // Bar fraction inside the current level, using the table's Gameplayer value as that
            // level's start, e.g. lastExp 1000, nextExp 1500 and exp 1200 give 200/500 = 0.4.
            int lastExp = list[GameManager.Instance.UserInfo.lv - 1].Gameplayer;
            float finalValue = (float)(GameManager.Instance.UserInfo.exp - lastExp) / (float)(GameManager.Instance.UserInfo.nextExp - lastExp);
            StartCoroutine(RefreshBar(0.1f, finalValue, mBar_PlayerLV));

        }
        else
        {
            StartCoroutine(RefreshBar(0.1f, 1, mBar_PlayerLV));
        }
        // Set again after the possible level change; SetWinInfo had written the old level.
        mLabel_LV.text = "LV " + GameManager.Instance.UserInfo.lv.ToString();

    }



    void PlayerUpgrade(string s = null)
    {
        // Scheduled by RefreshPlayer 2 after a level-up when good luck is off.
        UIManager.Instance.SetVisible<PlayerUpgrade>("Panel_PlayerUpgrade", true, false);
    }



    //刷新物品获得情况
    void RefreshPropObtain(List<OneItem> listItem)
    {
        GameObject obj = null;
        // Nothing is listed when the pass has no goods weights, even if listItem holds items.
        // Otherwise items become id/num pairs, duplicates are merged by Obtain.MergerSameItem, and
        // each merged entry gets one pooled icon.
        if (passData.goodsChanceWeights.Length == 0)
            return;
        List<int[]> itemSum = new List<int[]>();
        for (int i = 0; i < listItem.Count; i++)
            itemSum.Add(new int[2] { listItem[i].id, listItem[i].num });

        itemSum = Obtain.MergerSameItem(itemSum);

        for (int i = 0; i < itemSum.Count; i++)
        {
            obj = MonoSingleton<ObjectPool>.Instance.AddChild(mGrid_Prop.gameObject, propIconPrefab);
            int[] t = itemSum[i];
            if (t[0] >= 151001 && t[0] <= 158006)       //玩家碎片显示
            {
                OneStudy study = new OneStudy();
                study.id = t[0];
                study.num = t[1];

                // This id range hands the whole icon setup to StudyObtainUIScene.ChipObtainHandler
                // instead of the item table.
                StudyObtainUIScene.ChipObtainHandler(study, obj.transform);
            }
            else
            {
                string str;
                UILabel labelName = obj.transform.Find("Label_Name").GetComponent<UILabel>();
                ExtraHelper.PutItem(t, false, LanguageMgr.Get(R.Strings.txtFBFirstJL));
                // The item dictionary indexer requires t[0] to be a known item id; name, icon and
                // quality colour all come from that entry.
                PBItemProperty k = GameManager.Instance.LocalPBItemDictionary[t[0]];
                str = k.Name;
                obj.GetComponent<UISprite>().spriteName = k.Icon;
                labelName.color = ExtraHelper.GetPropQuality(t[0]);
                labelName.text = str;
            }
            // The count label is set for both branches.
            obj.transform.Find("Label").GetComponent<UILabel>().text = t[1].ToString();
        }

        // Marks the grid for re-layout, since icons were added after the last positioning.
        mGrid_Prop.repositionNow = true;
        mGrid_Prop.enabled = true;
    }


    //武将显示刷新
    void RefreshGeneral(string s = null)
    {

        //处理内存泄漏，因为UIGrid中很多东西都是爱加了 直接销毁 有些无法清理干净
        foreach (Transform x in mGrid_General.GetChildList())
       {
        MonoSingleton<ObjectPool>.Instance.DestoryObj(x.gameObject);
       }
	    // Each participating hero gets a pooled head icon. Experience, level, title value and
	    // soldier count are changed on the Hero object itself, so the changes stay in the caller's
	    // data.
	    for (int i = 0; i < mHeros.Length; i++)
	    {
            Hero hero = mHeros[i];

	        GameObject obj = MonoSingleton<ObjectPool>.Instance.AddChild(mGrid_General.gameObject, GeneralPrefab);
	        PBGeneralsProperty general = GameManager.Instance.LocalPBGeneralsDictionary[hero.id];
	        obj.GetComponent<UISprite>().spriteName = general.Resources.ToString();
	        Transform trans = obj.transform.Find("Bar_Exp");
	        GameObject star = Global.FindChild<UISprite>(trans.transform, "Sprite").gameObject;
	        TweenColor tw = star.GetComponent<TweenColor>();
	        TweenPosition tp = star.GetComponent<TweenPosition>();
	        star.SetActive(false);

            // A nextExp of 0 is the max-level case handled in the else branch; otherwise the hero
            // gains generalExp times the exploration count, e.g. 50 × 2 = 100.
            if((hero.lv == 1)|| (hero.nextExp != 0))
	        {
	            hero.exp += passData.generalExp * BattleUIScene.yetPloreNum;
	            List<PBUpgradeProperty> list = GameManager.Instance.localPBUpgrade.PBUpgradeList;

                if (hero.exp >= hero.nextExp)
	            {
	                // LvByExp updates hero.nextExp in place through ref. Attack attributes are
	                // recomputed for the new level, and the marker star fades and moves in.
	                hero.lv =  GameManager.Instance.LvByExp(hero.exp,ref hero.nextExp,"GeneralsExp");

	                GameManager.Instance.SetHeroAttackAttribute(hero);
	                star.SetActive(true);
	                tw.ResetToBeginning();
	                tw.PlayForward();
	                tp.ResetToBeginning();
	                tp.PlayForward();
	                star.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
                }
	            else
	                star.GetComponent<UISprite>().color = new Color(0, 0, 0, 0);

	            StartCoroutine(RefreshText(0.1f, passData.generalExp * BattleUIScene.yetPloreNum, trans.GetComponentInChildren<UILabel>(), "經驗+ "));

	            // Same in-level fraction as the player bar, using the table's Generals value as
	            // the current level's start.
	            int lastExp = list[hero.lv - 1].Generals;
	            float finalValue = (float)(hero.exp - lastExp) / (float)(hero.nextExp - lastExp);
	            StartCoroutine(RefreshBar(0.1f, finalValue, trans.GetComponent<UISlider>()));
	        }
	        else     //满级
	        {
	            UISlider temp = trans.GetComponent<UISlider>();
	            StartCoroutine(RefreshBar(0.1f, 1, temp));
	        }


	        List<PBThetitleProperty> plist = GameManager.Instance.localPBThetitle.PBThetitleList;			//获取称号数据
            // titlelv is 1-based here, so level 1 reads the first row; nextFeat is the feats
            // needed for the next title.
            int nextFeat = plist[hero.titlelv - 1].Feats;
	        Transform exploit = obj.transform.Find("Bar_Exploit");
            // At the title cap (ZS1Upperlimit once convertnum is above 0), the feat bar is filled
            // and its text cleared.
            if (hero.titlelv == (hero.convertnum > 0 ? general.ZS1Upperlimit : general.Upperlimit))
	        {
	            Global.FindChild<UISprite>(exploit.transform, "Sprite").color = new Color(0, 0, 0, 0);
	            exploit.GetComponentInChildren<UILabel>().text = string.Empty;
	            StartCoroutine(RefreshBar(0.1f, 1, exploit.GetComponent<UISlider>()));
	        }
	        else if(nextFeat != 0)
	        {
                if(hero.titleval < nextFeat)
                {
                    int tval = hero.titleval + passData.generalFeats * BattleUIScene.yetPloreNum;
                    // Gained feats stop at nextFeat, e.g. titleval 80, nextFeat 100 and 15 × 2
                    // feats give 110, clamped to 100, so the label counts up to +20.
                    int finalval = Mathf.Clamp(tval, 0, nextFeat);
                    Global.FindChild<UISprite>(exploit.transform, "Sprite").color = new Color(0, 0, 0, 0);
                    StartCoroutine(RefreshText(0.1f, finalval - hero.titleval, exploit.GetComponentInChildren<UILabel>(), "功勳+ "));
                    hero.titleval = finalval;
                }
                else
                {
                    // An already full feat bar shows the opaque marker and no gain text.
                    Global.FindChild<UISprite>(exploit.transform, "Sprite").color = new Color(1, 1, 1, 1);
                    exploit.GetComponentInChildren<UILabel>().text = string.Empty;
                }


                // Clamps again so a stored titleval above nextFeat is also limited before the
                // ratio is taken.
                hero.titleval = Mathf.Clamp(hero.titleval, 0, nextFeat);

                float lastExp1 = nextFeat;
                float final1 = (float)hero.titleval / (float)lastExp1;
                // Fraction of feats toward the next title, e.g. 100 of 100 gives a full bar.
                StartCoroutine(RefreshBar(0.1f, final1, exploit.GetComponent<UISlider>()));
	        }

	        string str = DataManager.Instanta.GetSpriteNameByTitleLv(hero.titlelv);
	        Global.FindChild<UISprite>(obj.transform, "Sprite_Qulity").spriteName = str;

	        // Recomputed for every hero after its updates, whether or not it levelled.
	        GameManager.Instance.SetHeroTragbarSoldiersNum(hero);
	    }

        // Toggling enabled off and on forces the prop grid to refresh before repositionNow asks
        // for a new layout.
        UIGrid gridProp= mGrid_Prop.GetComponent<UIGrid>();
        gridProp.enabled = false;
        gridProp.enabled = true;


        if (gridProp != null)
        { 
	        gridProp.repositionNow = true;
	    }


	    // Scales are reset to one, and the grid is deactivated and reactivated, before the general
	    // grid is repositioned.
	    foreach (Transform x in mGrid_General.GetChildList()){
		    x.transform.localScale = Vector3.one;
	    }
        mGrid_General.gameObject.SetActive (false);
        mGrid_General.gameObject.SetActive(true);
	    mGrid_General.repositionNow = true;
    }




    //兵种技能熟练刷新
    void RefreshSoldier()
    {
        // Skill points are soldierSkilled times the exploration count, e.g. 30 × 2 = 60, then
        // multiplied per soldier. Only soldiers that are not max-advanced gain them.
        int finalScore =passData.soldierSkilled * BattleUIScene.yetPloreNum;

        foreach (SoldierData soldierData in mSoldiers)
        {
            if (soldierData.isMaxAdvanced == false)
            {
                int bounsParam = 1;
                // The multiplier stays 1 without a matching item entry; with one, endtime above 0
                // picks the NormalBouns value, otherwise NormalNoEffective.
                SCItemFunInfo info = GameManager.Instance.UserInfo.itemfuninfo.Find(x => x.itemid == (int)HeroOpenGiftType.WarbookLearned);
                if (info != null)
                    bounsParam = info.endtime > 0 ? (int)HeroOpenGiftBounsType.NormalBouns : (int)HeroOpenGiftBounsType.NormalNoEffective;

                soldierData.skilledval += finalScore * bounsParam;
            }
        }

    }



    void OnDisable()
    {
        // Leaving this panel stops the battle music and hands audio back to the pass panel;
        // currntPlayAudio is reset to -1 before AudioPlay when that panel exists.
        GameManager.Instance.AudioManager.StopPlayBackgroundMusic();

        PassUIScene.isPlay = true;
        PassUIScene.currntPlayAudio = -1;
        PassUIScene pus = UIManager.Instance.GetUI<PassUIScene>("Panel_Pass");
        if (pus != null)
        {

            pus.AudioPlay();
        }


    }


    //刷新进度条
    IEnumerator RefreshBar(float delta, float finalProgreValue, UISlider slider)
    {

        // Rises in steps of 0.05 once per delay, e.g. a target of 0.4 takes about eight waits of
        // 0.1 seconds. A target of 0 or less skips the loop, and the exact target is set at the
        // end.
        float curretnProgreValue = 0;
        slider.value = 0;

        while (curretnProgreValue < finalProgreValue)
        {
            slider.value = curretnProgreValue;
            yield return new WaitForSeconds(delta);
            curretnProgreValue += 0.05f;
        }

        slider.value = finalProgreValue;

    }



    //刷新文本显示
    IEnumerator RefreshText(float delta, int finalScore, UILabel label, string context)
    {

        label.text = context + 0;
        int currentScore = 0;
        int incre = 10;
        // The step grows with the total so large numbers finish in few ticks, e.g. 360 uses steps
        // of 30: it shows 0, 30 … 330 (twelve ticks) and then 360. A total of 0 or less shows the
        // final value at once.
        if (finalScore > 10000)
            incre = 1000;
        else if (finalScore > 5000)
            incre = 600;
        else if (finalScore > 2500)
            incre = 300;
        else if (finalScore > 1000)
            incre = 120;
        else if (finalScore > 500)
            incre = 70;
        else if (finalScore > 250)
            incre = 30;
        else if (finalScore > 100)
            incre = 20;

        while (finalScore > currentScore)
        {
            label.text = context + currentScore.ToString();
            yield return new WaitForSeconds(delta);
            currentScore += incre;
        }

        label.text = context + finalScore.ToString();

    }




    //刷新第一次金钱获得的情况
    void RefreshMoneyObtain()
    {
        // Pays only on a three-star first clear. Each of the first two entries is parsed as
        // "type:amount" split on ':'; types 1, 2 and 6 add to gold, diamond and food, e.g. "2:50"
        // adds 50 diamonds. Any other type only shows its icon and amount.
        if (mCopyInfo.star == 3 && isFirstStar)            //三星的情况
        {
            GameManager.Instance.AudioManager.PlaySoundEffect("Settlement-coin");
            if (firstFixedObtain.Length > 0)
            {
                int[] temp = DataManager.Instanta.StrConvertInts(firstFixedObtain[0], ':');
                mSprite_Extra1.spriteName = BattleUIScene.ResourIconName(temp[0]);
                mSprite_Extra1.MakePixelPerfect();
                StartCoroutine(RefreshText(0.1f, temp[1], mLabel_Extra1, string.Empty));

                if (temp[0] == 1)
                {
                    GameManager.Instance.UserInfo.gold += temp[1];
                    ChannelManager.Instance.profilerTool.GiveCoinBonus(temp[1]);
                }

                else if (temp[0] == 2)
                {
                    GameManager.Instance.UserInfo.diamond += temp[1];
                    ChannelManager.Instance.profilerTool.GiveDiamonBonus(temp[1], LanguageMgr.Get(R.Strings.txtFBFirstJL));
                }

                else if (temp[0] == 6)
                {
                    GameManager.Instance.UserInfo.food += temp[1];
                    ChannelManager.Instance.profilerTool.GiveFoodBonus(temp[1]);
                }
            }

            if (firstFixedObtain.Length > 1)
            {
                int[] temp = DataManager.Instanta.StrConvertInts(firstFixedObtain[1], ':');
                mSprite_Extra2.spriteName = BattleUIScene.ResourIconName(temp[0]);
                mSprite_Extra2.MakePixelPerfect();

                StartCoroutine(RefreshText(0.1f, temp[1], mLabel_Extra2, string.Empty));

                if (temp[0] == 1)
                {
                    GameManager.Instance.UserInfo.gold += temp[1];
                    ChannelManager.Instance.profilerTool.GiveCoinBonus(temp[1]);
                }

                else if (temp[0] == 2)
                {
                    GameManager.Instance.UserInfo.diamond += temp[1];
                    ChannelManager.Instance.profilerTool.GiveDiamonBonus(temp[1], LanguageMgr.Get(R.Strings.txtFBFirstJL));
                }

                else if (temp[0] == 6)
                {
                    GameManager.Instance.UserInfo.food += temp[1];
                    ChannelManager.Instance.profilerTool.GiveFoodBonus(temp[1]);
                }
            }
        }
    }



    //再次出征
    void RestartOnClick(UISceneWidget widget)
    {
        // Clearing listItem also clears _listItem when the two share one list (see SetWinInfo).
        listItem.Clear();
        if (BattleUIScene.isExplor == false)
        {
            // Too little food opens the conversion prompt and aborts the restart.
            if (GameManager.Instance.UserInfo.food < passData.useFood)
            {
                ExtraHelper.ToDiamondConvert(6, null);
                return;
            }
            
            GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");

            // The panel is moved under an existing UICopy root, or that root is loaded, before the
            // battle layout is rebuilt for the same pass.
            GameObject parentGo = Global.FindChild(UIRoot.list[0].transform, "UICopy");
            if (parentGo != null)
                this.transform.parent = parentGo.transform;
            else
                parentGo = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy, this.gameObject);

            BattleUIScene.BattleLayout(passData, parentGo);
        }
        else
        {
            // Explore repeat: takes up to nine heroes in HeroPos key enumeration order, pairs each
            // with its soldier data, and reports the result through BattleOverPort.BattleResult
            // with a time derived from the star count, without replaying the battle.
            int a = 0;
            List<Hero> tempList1 = new List<Hero>();
            List<SoldierData> tempList2 = new List<SoldierData>();
            foreach (int s in GameManager.Instance.HeroPos.Keys)
            {
                if (a < 9)
                {
                    Hero curHero = GameManager.Instance.HeroList.Find(p => p.id == GameManager.Instance.HeroPos[s].heroid);
                    SoldierData solderData = DataManager.Instanta.GetSoldierDataByTypeId(curHero.soldiertypeid);
                    tempList2.Add(solderData);

                    tempList1.Add(curHero);
                }
                else
                    break;
                a++;
            }


            // Food is checked only after the lists are built; a shortfall returns before
            // yetPloreNum is reset or a result is sent.
            if (GameManager.Instance.UserInfo.food < passData.useFood)
            {
                ExtraHelper.ToDiamondConvert(6, null);
                return;
            }

            yetPloreNum = BattleUIScene.yetPloreNum;
            BattleOverPort.BattleResult(BattleUIScene.GetBattleTimeByStar(mCopyInfo.star), true, tempList1.ToArray(), tempList2.ToArray(), null);

        }

    }




    void ToStoreDestroy()
    {
        // Destroys the UICopy object that holds the pass panel, then the active scene.
        UIScene copy = UIManager.Instance.GetUI("Panel_Pass");
        GameObject s = UIManager.Instance.FindParent(copy.transform, "UICopy");
        GameObject.Destroy(s);
        UIManager.Instance.DestoryActiveScene();
    }
    
    
    
    //下一关
    void NextPassOnClick(UISceneWidget widget)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");

        // passId must move to the next pass before this panel is destroyed, because both
        // EnterBattle and NextBattle read PassUIScene.passId.
        PassUIScene.passId = passData.openBackIds[0];
        GameObject.Destroy(gameObject);
        // When PlayStory returns false, the battle is entered at once; NextBattle, handed to
        // PlayStory, makes the same EnterBattle call.
        if (StoryPlayUIScene.PlayStory(2,NextBattle) == false)
        {
            BattleUIScene.EnterBattle(PassUIScene.passId, RESOURCES_LOAD_PREFABS.UICopy, null, false);
        }
       
    }




    //返回按钮
    protected override void CloseOnClick(UISceneWidget widget)
    {
        // After the base close, outside explore mode the pass screen is told to select the
        // following pass through passId and isBattleOuter. Also reached with a null widget from
        // ErrorCodeAction and NewGuideEvent.
        base.CloseOnClick(widget);

        if (BattleUIScene.isExplor == false && passData.openBackIds.Length > 0)
        {
            PassUIScene.passId = passData.openBackIds[0];
            PassUIScene.isBattleOuter = true;
        }
        UIManager.Instance.SetVisible("Panel_PlayerUpgrade", false, true);
    }


    void OpenDeityAnimal(string s = null)
    {
        
        // Opens the panel with its open tween and records UICopy as its resource only when
        // directOpenDeityAnimal is set.
        if (this.directOpenDeityAnimal == true)
        {
            UIManager.Instance.SetVisible<DeityAnimalUIScene>("Panel_DeityAnimal", true, false).tweenOpen = true;
            DeityAnimalUIScene.resource = RESOURCES_LOAD_PREFABS.UICopy;
        }
    }



    protected override void ResponseHandler(SCPackage package)
    {
        // Every finish package appends its drops and deducts food once, but results are shown only
        // when yetPloreNum reaches zero, e.g. three explorations send three packages and the third
        // shows the combined drops.
        List<OneItem> tempList = package.body.copyop.copyfinish.oneitem;
        listItem.AddRange(tempList);
        GameManager.Instance.UserInfo.food -= passData.useFood;

        ProfilerToolHelp.Instance.BattleByFood(PassUIScene.passType, passData.useFood, BattleUIScene.isExplor);

        yetPloreNum--;
        if (yetPloreNum == 0)
        {
            

            // A monster event starts only when there is no current event or it belongs to another
            // player uid, and only if the package carries monster info.
            if (DeityAnimalUIScene.eventInfo == null || DeityAnimalUIScene.eventInfo.playerid != GameManager.Instance.UserInfo.uid)
            {
                if (package.body.copyop.copyfinish.monsterinfo != null)
                {
                    DeityAnimalUIScene.AnimalEventTrigger(package.body.copyop.copyfinish.monsterinfo);
                    DeityAnimalHandler = () => { OpenDeityAnimal(); };
                }
                    
            }
            WinInfoHandle();
            WealthInfoUIScene.instanta.RefreshWealthLabel();
        }
        // The defense panel's remaining-count label is updated on every package, not only the
        // last.
        DefenseInfoUIScene df = UIManager.Instance.GetUI<DefenseInfoUIScene>("Panel_DefenseInfo");
        if (df)
        {
            DefendItemInfo defendItemInfo = df.curItem;
            defendItemInfo.label_SurpExploreCount.text = (defendItemInfo.passData.everyAttNum - defendItemInfo.copyInfo.attnum).ToString();
        }
    }



    void WinInfoHandle()
    {
        // The buttons are unlocked by RestoreCollider at 3.6, and DelayJudgeCollider re-locks
        // Restart or Next at the same delay. Money, props and soldier points are handled
        // immediately; heroes and the player follow at 1.5 and the good-luck check at 3.0.
        colliderBool = true;
        StartCoroutine(TimerHandler(3.6f, RestoreCollider));
        // isYeplore hides the "Des" child; OnDestroy resets that flag.
        if (BattleUIScene.isYeplore)
            Global.FindChild(this.transform, "Des").SetActive(false);
        StartCoroutine(TimerHandler(3.6f, DelayJudgeCollider));   //玩家星星，金钱，通关奖励显示
        RefreshMoneyObtain();
        StartCoroutine(TimerHandler(1.5f, RefreshGeneral));          //武将显示
        StartCoroutine(TimerHandler(1.5f, RefreshPlayer));      //玩家显示
        StartCoroutine(TimerHandler(3.0f, Refresh));     //好运降临
        RefreshPropObtain(listItem);     //物品掉落
        RefreshSoldier();     //刷新兵种熟练度
    }


    protected override void ErrorCodeHandler(SCPackageHead head)
    {
        // On a server error, Restart and Next are locked for good on this panel.
        Global.FindChild<UISprite>(this.transform, "Button_Restart").spriteName = "200104";
        Global.FindChild<BoxCollider>(this.transform, "Button_Restart").enabled = false;
        Global.FindChild<UISprite>(this.transform, "Button_Next").spriteName = "200104";
        Global.FindChild<BoxCollider>(this.transform, "Button_Next").enabled = false;

        // A first clear's copy info is removed from listCopyInfo.
        if (isFirstStar)
            DataManager.Instanta.listCopyInfo.Remove(mCopyInfo);

        // The action closes any good-luck, upgrade or deity animal popup opened during the
        // results, then closes this panel.
        ErrorCodeAction = () => {
            
            
            //服务器报错回来 弹出报错信息时，如果武将升级或则神兽的相关界面弹出来
            //则一起关闭
            UIManager.Instance.SetVisible("Panel_GoodLuckPack", false, false);
            UIManager.Instance.SetVisible("Panel_PlayerUpgrade", false, false);
            UIManager.Instance.SetVisible("Panel_DeityAnimal", false, false);

            CloseOnClick(null);
        };
    }


    /// <summary>
    /// Read in SetWinInfo; false sends the panel straight to ErrorCodeHandler.
    /// </summary>
    static public bool succees = true;
    void NextBattle()
    {
        // Passed to StoryPlayUIScene.PlayStory by NextPassOnClick.
        BattleUIScene.EnterBattle(PassUIScene.passId, RESOURCES_LOAD_PREFABS.UICopy, null, false);
    }




    void OnDestroy()
    {
        // The callback runs before the references are cleared.
        if (action != null)
            action();
        mButton_Return = null;mButton_ReStart = null;
        mButton_Next = null;propIconPrefab = null;
        GeneralPrefab = null;mSprite_PlayerIcon = null;
        mBar_PlayerLV = null;mLabel_LV = null;
        addExpLabel = null;mLabel_Extra1 = null;
        mSprite_Extra1 = null;mLabel_Extra2 = null;
        mSprite_Extra2 = null;mGrid_General = null;
        mGrid_Prop = null;star1 = null;
        star2 = null;star3 = null;
        // Clearing _listItem and isYeplore keeps the next victory from reusing this battle's drops
        // or the explore layout.
        particle = null; _listItem = null;
        BattleUIScene.isYeplore = false;
        base.OnDestroy();
        // Runs after base.OnDestroy.
        BattleOverPort.battleGo = null;
    }
    public void NewGuideEvent(UISceneWidget widget)
    {
        // Same close path as the Return button.
        this.CloseOnClick(widget);
    }

}
