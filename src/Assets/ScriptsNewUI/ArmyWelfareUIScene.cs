/*
 * Panel for the army's daily welfare activities; welfareFlag picks one of six kinds, 0 to 5.
 * AwakeInit caches children, hides the per-activity containers and wires the use and close
 * buttons. EnableLast checks the shared daily reset timer, starts CountDown and runs InitWelfare,
 * which configures visuals for the flag and computes remaining uses. A use sends SendArmyActive
 * and locks the button and close collider. ResponseHandler then counts the use and starts that
 * activity's animation coroutine, which ends by showing the Obtain panel and restoring both. Flag
 * 5, the boss, instead opens a team battle and reads boss health from the static boosHp and
 * bossId.
 */
using System.Collections;
using System.Collections.Generic;
using GameTool;
using GameData;
using UnityEngine;
using warprotocol;
using System;
using cyletor;

public class ArmyWelfareUIScene : UIScene
{
    /// <summary>
    /// Last boss health received, static so BossBloodResponse can set it without an open panel.
    /// </summary>
    public static float boosHp=0;
    private UISprite Sprite_Des;
    private UITexture texture_welfareIcon;
    private UISprite Sprite_WelfareNameIcon;
    private UISprite Sprite_useWelfare;
    private UILabel Label_SurpNum;
    private UILabel Label_UseWelfare;
    /// <summary>
    /// Mirrors the button state set by SetWelfareBtn; UseWelfareOnClick and SetBossInfo read it.
    /// </summary>
    private bool useWelfareActive = true;
    private UILabel label_Blood;
    private UISlider slider;
    private GameObject Box;
    private GameObject goodLuck;
    private GameObject conquerBoss;
    private Transform Explore;
    private GameObject Bumper;
    private Transform luckGoods;
    private ParticleSystem GodWealthPlay;
    private ParticleSystem BumperPlay;
    private ParticleSystem GiantfeastPlay;
    private Transform explorePath;
    /// <summary>
    /// Read by InitWelfare, UseWelfareOnClick and ResponseHandler; ReturnArmyWelfare sets it to 5.
    /// </summary>
    public int welfareFlag = 0;
    private int sumNum = 0;//最大可用次数
    /// <summary>
    /// Uses already made today, copied from ArmyMainUIScene.listOneNum by InitWelfare.
    /// </summary>
    private int num = 0;
    private string numDes = string.Empty;
    private BoxCollider close_Collider;
    /// <summary>
    /// Whether uses remain after the latest response; each animation coroutine applies it to the
    /// button only after the animation ends.
    /// </summary>
    private bool isOpenBtn = false;

    protected override void AwakeInit()
    {
        Sprite_Des = Global.FindChild<UISprite>(transform, "Sprite_Des");
        texture_welfareIcon = Global.FindChild<UITexture>(transform, "Sprite_welfare");
        Sprite_WelfareNameIcon = Global.FindChild<UISprite>(transform, "Sprite_WelfareNameIcon");
        Label_SurpNum = Global.FindChild<UILabel>(transform, "Label_SurpNum");
        Box = Global.FindChild(transform, "Box");
        goodLuck = Global.FindChild(transform, "GoodLuck");
        Explore = Global.FindChild(transform, "Explore").transform;
        conquerBoss = Global.FindChild(transform,"Boss");
        Bumper = Global.FindChild(transform, "Bumper");
        luckGoods = Global.FindChild<Transform>(goodLuck.transform, "Goods");
        GodWealthPlay = Global.FindChild<ParticleSystem>(transform, "GodWealthPlay");
        BumperPlay = Global.FindChild<ParticleSystem>(transform, "BumperPlay");
        GiantfeastPlay = Global.FindChild<ParticleSystem>(transform, "Giant feast");
        explorePath = Global.FindChild<Transform>(transform, "ExplorePaths");

        // Per-activity containers start hidden; InitWelfare turns on the one matching welfareFlag.
        Bumper.SetActive(false);
        Explore.gameObject.SetActive(false);
        goodLuck.SetActive(false);
        
        slider = Global.FindChild<UISlider>(transform,"Blood");
        // The health label is found under the boss container before that container is hidden.
        label_Blood = Global.FindChild<UILabel>(conquerBoss.transform, "Blood/Label_B");
        conquerBoss.SetActive(false);

        Label_UseWelfare = Global.FindChild<UILabel>(transform, "Btn_UseWelfare/Label");
        Sprite_useWelfare = Global.FindChild<UISprite>(transform, "Btn_UseWelfare");
        // The spinning wheel and the button both trigger the same use handler.
        GetWidget("Rotation").OnMouseClick = UseWelfareOnClick;
        GetWidget("Btn_UseWelfare").OnMouseClick = UseWelfareOnClick;
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        close_Collider = GetWidget("Btn_Close").GetComponent<BoxCollider>();
    }

    void Start()
	{
        AdaptScreen();
    }

    public override void EnableLast()
    {
        // Order matters: the reset check runs first, then the two-second recheck starts, then the
        // visuals are built.
        JudgeReSetTime();
        StartCoroutine(CountDown());
        InitWelfare();
    }

    protected override void CloseOnClick(UISceneWidget widget)
    {
        base.CloseOnClick(widget);
        UIManager.Instance.SetVisible("Panel_ArmyMain", false);
        UIManager.Instance.SetVisible("Panel_ArmyMain", true);//刷新主界面小红点
    }

    /// <summary>
    /// Only swaps the button sprite and the useWelfareActive flag; the collider stays on, so
    /// UseWelfareOnClick filters clicks on a closed button.
    /// </summary>
    private void SetWelfareBtn(bool open)
    {
        if (open)
        {
            Sprite_useWelfare.spriteName = "200593";
            useWelfareActive = true;
        }
        else
        {
            Sprite_useWelfare.spriteName = "200305";
            useWelfareActive = false;
        }
    }

    private void InitWelfare()
    {
        // Config row for the current activity; it supplies the base daily count and the item
        // string.
        PBArmyactiveProperty userWelfare = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find(delegate (PBArmyactiveProperty p) { return p.type == welfareFlag; });

        // Every flag except 5 adds the Num of the VIP property returned for 19; for example base 3
        // plus Num 2 gives sumNum 5.
        if (welfareFlag != 5)
        {
            PBVipProperty vipProper = ExtraHelper.GetVipForLvProper(19);
            sumNum = userWelfare.num + (int)vipProper.Num;
        }
        else
        { sumNum = userWelfare.num; }
        num = ArmyMainUIScene.listOneNum[welfareFlag].num;
        // For example, num 5 with sumNum 5 gives a closed button.
        bool isOpen = num < sumNum ? true : false;
        SetWelfareBtn(isOpen);
        numDes = "剩餘次數 " ;

        switch (welfareFlag)
        {
            #region 军团财神
            case 0:
                PBArmyactiveProperty userWelfare0 = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find(delegate (PBArmyactiveProperty p) { return p.type == 0; });
                // Each '|' entry is split on ':' into an id and a count, one entry per slot child;
                // the config must hold at least as many entries as luckGoods has children.
                string[] goodLuckItems = DataManager.Instanta.TrimEnd(userWelfare0.item, '|');
                for (int i = 0; i < luckGoods.childCount; i++)
                {
                    int[] goodLuckItem = DataManager.Instanta.StrConvertInts(goodLuckItems[i], ':');
                    Transform trans = luckGoods.GetChild(i);
                    UILabel numLabel = trans.Find("Label_F").GetComponent<UILabel>();
                    numLabel.text = goodLuckItem[1].ToString();
                    numLabel.color = ExtraHelper.GetPropQuality(goodLuckItem[0]);
                    trans.GetComponent<UISprite>().spriteName = GoodLuckPackUIScene.GetIconById(goodLuckItem[0]);
                }
                goodLuck.SetActive(true);
                Box.SetActive(false);
                Sprite_Des.spriteName = "200732";
                break;
            #endregion
            #region 财神送宝
            case 1:
                // Cases 1 to 4 turn the Box container back on and load the activity texture from
                // Resources.
                Global.FindChild(transform, "Box").SetActive(true);
                Sprite_Des.spriteName = "200759";
                Sprite_WelfareNameIcon.spriteName = "200755";
                texture_welfareIcon.mainTexture = Resources.Load<Texture>("cyletor/Texture/Army/200758");
                Label_UseWelfare.text = "參拜財神";
                break;
            #endregion
            #region 军团大餐
            case 2:
                Global.FindChild(transform, "Box").SetActive(true);
                Label_UseWelfare.text = "開始享用";
                texture_welfareIcon.mainTexture = Resources.Load<Texture>("cyletor/Texture/Army/200738");
                numDes = "吃大餐次數";
                break;
            #endregion
            #region 军团大罚
            case 3:
                Global.FindChild(transform, "Box").SetActive(true);
                Label_UseWelfare.text = "收 割";
                Sprite_WelfareNameIcon.spriteName = "200745";
                Sprite_Des.spriteName = "200752";
                Sprite_Des.transform.localPosition = new Vector3(0, -160, 0);
                texture_welfareIcon.mainTexture = Resources.Load<Texture>("cyletor/Texture/Army/200747");
                Bumper.SetActive(true);
                // The gold and food amounts are the second numbers of the first two entries in
                // this activity's item string.
                string[] username = DataManager.Instanta.TrimEnd(userWelfare.item, '|');
                int userGold = DataManager.Instanta.StrConvertInts(username[0], ':')[1];
                int userFood = DataManager.Instanta.StrConvertInts(username[1], ':')[1];
                Global.FindChild<UILabel>(Bumper.transform, "Label_Gold").text = "x" + userGold;
                Global.FindChild<UILabel>(Bumper.transform, "Label_Food").text = "x" + userFood;
                break;
            #endregion
            #region 军团探险
            case 4:
                Global.FindChild(transform, "Box").SetActive(true);
                Label_UseWelfare.text = "探 索";
                Sprite_Des.spriteName = "200754";
                Sprite_WelfareNameIcon.spriteName = "200744";
                texture_welfareIcon.mainTexture = Resources.Load<Texture>("cyletor/Texture/Army/200753");
                Explore.gameObject.SetActive(true);
                break;
            #endregion
            #region 军团猎魔
            case 5:
                Global.FindChild(transform, "Box").SetActive(true);
                Label_UseWelfare.text = "討 伐";
                Sprite_WelfareNameIcon.spriteName = "200741";
                texture_welfareIcon.mainTexture = Resources.Load<Texture>("cyletor/Texture/Army/200740");
                // The boss case sets a fixed texture size, fills the reward grid, and requests the
                // boss's health; the start-boss branch of ResponseHandler applies the reply.
                texture_welfareIcon.width = 325;
                texture_welfareIcon.height = 293;
                Sprite_Des.spriteName = "200734";
                conquerBoss.SetActive(true);
                SetBossReward();
                SendRequest();
                GameManager.Instance.NetworkManager.SendReqArmyBossBlood();
                break;
            #endregion
            default:
                break;
        }
        // Re-sizes both sprites to their newly assigned images.
        Sprite_Des.MakePixelPerfect();
        Sprite_WelfareNameIcon.MakePixelPerfect();
        // For example, sumNum 5 and num 2 shows the prefix followed by 3.
        Label_SurpNum.text = numDes + " " + (sumNum - num);
    }

    private void SetBossReward(){
        // Rewards come from entry 6 of the mail table. The first grid child is kept as a template,
        // the others are destroyed, and one copy of the template is made for each further reward.
        PBMailProperty mail = GameManager.Instance.LocalPBMail.MailList[6];
        string[] rewards = DataManager.Instanta.TrimEnd(mail.reward, '|');
        int[] reward = DataManager.Instanta.StrConvertInts(rewards[0], ':');
        UIGrid grid = Global.FindChild<UIGrid>(conquerBoss.transform, "Grid");
        List<Transform> grids = grid.GetChildList();
        //清除其他物品
        for (int i = 1; i < grids.Count; i++)
        {
            Destroy(grids[i].gameObject);
        }

        PBItemProperty itemPro = GameManager.Instance.LocalPBItemDictionary[reward[0]];
        GameObject firstObj = grid.GetChild(0).gameObject;
        string iconFirst = GetRewardIcon(reward[0]);
        // Ids that GetRewardIcon does not map fall back to the item table icon; for this first
        // entry only, a trailing '_' is also removed.
        if (iconFirst == string.Empty)
        {
            iconFirst = itemPro.Icon;
        }
        else if (iconFirst.Substring(iconFirst.Length - 1) == "_")
        {
            iconFirst = iconFirst.Substring(0, iconFirst.Length - 1);
        }
        firstObj.GetComponent<UISprite>().spriteName = iconFirst;
        firstObj.GetComponentInChildren<UILabel>().text = reward[1].ToString();

        GameObject gridInstance = null;
        for (int i = 1; i < rewards.Length; i++)
        {
            gridInstance = NGUITools.AddChild(grid.gameObject, firstObj);
            reward = DataManager.Instanta.StrConvertInts(rewards[i], ':');
            string icon = GetRewardIcon(reward[0]);
            if (icon == string.Empty)
            {
                itemPro = GameManager.Instance.LocalPBItemDictionary[reward[0]];
                gridInstance.GetComponent<UISprite>().spriteName = itemPro.Icon;
            }
            else
            { gridInstance.GetComponent<UISprite>().spriteName = icon; }
            // Copies show the count with an "x" prefix.
            gridInstance.GetComponentInChildren<UILabel>().text = "x" + reward[1].ToString();
        }
        // Makes the grid lay out the new children on its next update.
        grid.repositionNow = true;
    }

    /// <summary>
    /// Maps the ids 1, 2, 6 and 11 to fixed sprite names; any other id returns an empty string,
    /// which callers treat as "use the item table icon".
    /// </summary>
    private string GetRewardIcon(int id)
    {
        string icon = string.Empty;
        switch (id)
        {
            case 1:
                icon = "201507";
                break;
            case 2:
                icon = "201058";
                break;
            case 6:
                icon = "201059";
                break;
            case 11:
                icon = "2006064";
                break;
            default:
                break;
        }
        return icon;
    }

    /// <summary>
    /// recordTime[0] holds the seconds left until reset and recordTime[1] the real-time stamp of
    /// the last check. For example, 100 left with the last check at 50 and now at 80 becomes 70
    /// left, stamp 80. At zero or below, the time is reloaded from GetSurpTime and every activity's
    /// num is cleared.
    /// </summary>
    static void JudgeReSetTime()
    {
        float[] recordTime = DataManager.Instanta.dicRecordTime[DataManager.RecordTime.armyActive];
        recordTime[0] -= Time.realtimeSinceStartup - recordTime[1];
        recordTime[1] = Time.realtimeSinceStartup;
        if (recordTime[0] <= 0)
        {
            recordTime[0] = cyletor.Tool.GetSurpTime(DateTime.Now, 3);
            List<PBArmyactiveProperty> activeList = GameManager.Instance.LocalPBArmyactive.ArmyactiveList;
            for (int i = 0; i < activeList.Count; i++)
            {
                activeList[i].num = 0;
            }
        }
    }

    /// <summary>
    /// Runs the same reset check once, two seconds after opening, and rebuilds the panel if the
    /// reset fired.
    /// </summary>
    private IEnumerator CountDown()
    {
        yield return new WaitForSeconds(2);
        float[] recordTime = DataManager.Instanta.dicRecordTime[DataManager.RecordTime.armyActive];
        recordTime[0] -= Time.realtimeSinceStartup - recordTime[1];
        recordTime[1] = Time.realtimeSinceStartup;
        if (recordTime[0] <= 0)
        {
            recordTime[0] = cyletor.Tool.GetSurpTime(DateTime.Now, 3);
            List<PBArmyactiveProperty> activeList = GameManager.Instance.LocalPBArmyactive.ArmyactiveList;
            for (int i = 0; i < activeList.Count; i++)
            {
                activeList[i].num = 0;
            }
            InitWelfare();
        }
    }

    /// <summary>
    /// 使用福利
    /// </summary>
    private void UseWelfareOnClick(UISceneWidget widget)
    {
        if (!useWelfareActive)
        {
            // With the button closed, only flag 0 gives feedback, and only when
            // ArmyMainUIScene.IsWelfarePrompt(0) is false.
            if (welfareFlag == 0 && !ArmyMainUIScene.IsWelfarePrompt(0))
            {
                ExtraHelper.PromptBox("今日次數用完");
            }
        }
        else
        {
            if (welfareFlag == 5) { IntoBattle(); return; }//如果是討伐准许可多次
            // Close and use are locked until the response's animation coroutine restores them, so
            // further clicks are ignored meanwhile.
            close_Collider.enabled = false;
            SetWelfareBtn(false);
            SendRequest();
            GameManager.Instance.NetworkManager.SendArmyActive(welfareFlag, 0);
            ProfileDataTool(welfareFlag);
        }
    }

    /// <summary>
    /// Reports flags 0 to 4 to the profiler as guild events; flag 5 reports nothing.
    /// </summary>
    private void ProfileDataTool(int type) {
        switch (type) {
            case 0:
                ChannelManager.Instance.profilerTool.GuildEventObserve(ProfilerTools.GuildType.GuildLuckRoll);
                break;
            case 1:
                ChannelManager.Instance.profilerTool.GuildEventObserve(ProfilerTools.GuildType.GuildSeeGoldGod);
                break;
            case 2:
                ChannelManager.Instance.profilerTool.GuildEventObserve(ProfilerTools.GuildType.GuildEatFood);
                break;
            case 3:
                ChannelManager.Instance.profilerTool.GuildEventObserve(ProfilerTools.GuildType.GuildMoreFood);
                break;
            case 4:
                ChannelManager.Instance.profilerTool.GuildEventObserve(ProfilerTools.GuildType.GuildSerachMap);
                break;
            case 5:
                break;
        }
    }

    /// <summary>
    /// Hides both army panels and opens the team prefab under the first UIRoot, set up for the
    /// union boss, with this panel as its mainObject.
    /// </summary>
    private void IntoBattle()
    {
        UIManager.Instance.SetVisible("Panel_ArmyMain", false);
        UIManager.Instance.SetVisible("Panel_ArmyWelfare", false);
        GameObject partyAddObj = GameTool.Tool.LoadPrefab("Prefabs/TeamPanel/TeamPanel", UIRoot.list[0].transform);
        UIHeroPartyView uiView = partyAddObj.GetComponent<UIHeroPartyView>();
        uiView.InitAddPartyUIView(HeroPartyUIView.AddUnionBoss, 0);
        uiView.mainObject = gameObject;
    }

    /// <summary>
    /// Needs bossId set beforehand by a start-boss response. The fill ratio is curHp over the
    /// monster's HP; for example 2500 of 10000 gives 0.25, shown as "25%". The button opens only
    /// while the boss is alive and uses remain.
    /// </summary>
    public void SetBossInfo(float curHp)
    {
        boosHp = curHp;
        SetWelfareBtn(curHp > 0 && useWelfareActive);
        PBMonsterProperty monsterPro = GameManager.Instance.LocalPBMonsterDicitionay[bossId];
        Global.FindChild<UITexture>(transform, "Box/Boss").mainTexture = Resources.Load<Texture>("cyletor/Texture/Army/Boss/" + monsterPro.ModelID.ToString());
        float rate = curHp / monsterPro.HP;
        label_Blood.text = (int)(rate * 100) +"%";
        slider.value = rate;
    }

    /// <summary>
    /// 探索镜像，随机来8个
    /// </summary>
    IEnumerator ExploreMirrorRandom(List<OneItem> listItem)
    {
        List<int> recordIndex = new List<int>();
        Transform[] paths = new Transform[8];
        for (int i = 0; i < 8; i++)
        {
            // Draws 8 distinct child indices out of 16; a repeated index retries the same slot, so
            // explorePath needs at least 16 children.
            int index = UnityEngine.Random.Range(0, 16);
            if (!recordIndex.Contains(index)) { recordIndex.Add(index);paths[i] = explorePath.GetChild(index); }
            else { i--;}
        }

        // iTween moves the explorer along the 8 points linearly over 1.8 s; the 2 s wait lets it
        // finish before the rewards appear.
        Hashtable args = new Hashtable();
        args.Add("path", paths);
        args.Add("easeType", iTween.EaseType.linear);
        args.Add("time", 1.8f);
        args.Add("movetopath", true);
        iTween.MoveTo(Explore.gameObject, args);
        yield return new WaitForSeconds(2);

        Obtain obtain = UIManager.Instance.SetVisible<Obtain>("Obtain", true);
        obtain.ShowItem(listItem, LanguageMgr.Get(R.Strings.txtUnionTansJl));
        SetWelfareBtn(isOpenBtn);
        close_Collider.enabled = true;
    }

    IEnumerator Giantfeast(List<OneItem> listItem)
    {
        // Effect plays, then after 0.7 s the rewards panel opens and the controls unlock.
        GiantfeastPlay.Play();
        yield return new WaitForSeconds(0.7f);
        Obtain obtain = UIManager.Instance.SetVisible<Obtain>("Obtain", true);
        obtain.ShowItem(listItem, LanguageMgr.Get(R.Strings.txtUnionSYJl));
        SetWelfareBtn(isOpenBtn);
        close_Collider.enabled = true;
    }

    IEnumerator BumperDown(List<OneItem> listItem)
    {
        BumperPlay.Play();
        yield return new WaitForSeconds(0.7f);
        UIManager.Instance.SetVisible<Obtain>("Obtain", true).ShowItem(listItem, LanguageMgr.Get(R.Strings.txtUnion5GuJl));
        SetWelfareBtn(isOpenBtn);
        close_Collider.enabled = true;
    }

    IEnumerator GoodLuckRotation(List<OneItem> listItem)
    {
        // Finds which wheel slot holds the first won item by matching id and count; with no match
        // the pointer aims at slot 0.
        string itemStrs = GameManager.Instance.LocalPBArmyactive.ArmyactiveList.Find(delegate (PBArmyactiveProperty p) { return p.type == 0; }).item;
        string[] items = DataManager.Instanta.TrimEnd(itemStrs, '|');
        int pos = 0;
        for (int i = 0; i < items.Length; i++)
        {
            int[] item = DataManager.Instanta.StrConvertInts(items[i], ':');
            if (listItem[0].id == item[0] && listItem[0].num == item[1])
            {
                pos = i;
                break;
            }
        }
        float recordSum = 0;
        Transform goodLuckRotation = Global.FindChild(goodLuck.transform,"Rotation").transform;
        // Each slot spans 45 degrees, and the 8 to 37 offset keeps the pointer off slot edges; for
        // example slot 2 gives a random angle from 98 to 126.
        int finalAngle = UnityEngine.Random.Range(pos * 45+8, pos * 45+37);//最终要指向奖品的角度
        float angleRatio = finalAngle / 360f;//最终要指向奖品的角度占整个360角度的比例，用于补偿速度
        // A larger final angle gives a smaller slowdown, so the wheel spins farther. For example,
        // angle 98 gives a ratio of 0.272 and ReduceAmount of about 0.43.
        float partReduceAmount = angleRatio * 0.075f;
        int sumRotationAngle = 1800 + finalAngle;//指针既要转5圈，还要精准指向最终奖品
        float ReduceAmount = 0.45f - partReduceAmount;//基础速度减少的量，用于改变转速模拟摩擦力
        float basicSpeed = 40;//基础速度，用于改变转速模拟电扇的力量，数值越低转速越慢

        // Each frame rotates by basicSpeed until the speed runs out, then crawls at 0.75. With a
        // reduction of 0.43 the fast phase lasts about 93 frames and covers about 1860 degrees,
        // leaving about 38 of the 1898 to crawl.
        while (recordSum > -sumRotationAngle)
        {
            goodLuckRotation.localEulerAngles = new Vector3(0, 0, recordSum);
            if (basicSpeed > 0) { recordSum -= basicSpeed; }
            else { recordSum -= 0.75f; }
            basicSpeed -= ReduceAmount;
            yield return null;
        }
        // Snaps to the exact target, which equals the accumulated rotation modulo 360.
        goodLuckRotation.localEulerAngles = new Vector3(0, 0, -finalAngle);
        yield return new WaitForSeconds(0.5f);
        UIManager.Instance.SetVisible<Obtain>("Obtain", true).ShowItem(listItem, LanguageMgr.Get(R.Strings.txtUnionLuckJl));
        SetWelfareBtn(isOpenBtn);
        close_Collider.enabled = true;
    }

    IEnumerator GodWealth(List<OneItem> listItem)
    {
        GodWealthPlay.Play();
        yield return new WaitForSeconds(0.7f);
        UIManager.Instance.SetVisible<Obtain>("Obtain", true).ShowItem(listItem, LanguageMgr.Get(R.Strings.txtUnionBaiJl));
        SetWelfareBtn(isOpenBtn);
        close_Collider.enabled = true;
    }

    /// <summary>
    /// Reopens the main and welfare panels on the boss activity and applies the returned health.
    /// </summary>
    public static void ReturnArmyWelfare(int hp)
    {
        Debug.Log("返回军团套服boss界面");
        UIManager.Instance.SetVisible<ArmyMainUIScene>("Panel_ArmyMain", true);
        ArmyWelfareUIScene ui = UIManager.Instance.SetVisible<ArmyWelfareUIScene>("Panel_ArmyWelfare", true);
        ui.welfareFlag = 5;
        ui.SetBossInfo(hp);
    }
    private static int bossId;
    protected override void ResponseHandler(SCPackage package)
    {
        if (package.head.cmd == CS_CMD.CS_REQ_CMD_ARMY_START_BOSS_REQ)
        {
            int hp = package.body.armygrouprsq.bossinfo.hp;
            bossId = package.body.armygrouprsq.bossinfo.bossid;
            SetBossInfo(hp);
        }
        else
        {
            List<OneItem> listItem = package.body.armygrouprsq.active.oneitem;
            // Boss attempts are not counted; other uses increment both the local count and the
            // shared count in listOneNum.
            if(welfareFlag != 5)
            {num++;ArmyMainUIScene.listOneNum[welfareFlag].num++;}
            Label_SurpNum.text = numDes + " " + (sumNum - num);
            // Computed now but applied only when the animation coroutine ends.
            isOpenBtn = num < sumNum ? true : false;
            switch (welfareFlag)
            {
                case 0://财神送礼
                    StartCoroutine(GoodLuckRotation(listItem));
                    break;
                case 1://参拜财神
                    StartCoroutine(GodWealth(listItem));
                    break;
                case 2://军团大餐
                    StartCoroutine(Giantfeast(listItem));
                    break;
                case 3://军团大罚
                    StartCoroutine(BumperDown(listItem));
                    break;

                case 4://军团探险
                    StartCoroutine(ExploreMirrorRandom(listItem));
                    break;
                case 5://军团猎魔
                    // After a boss result the whole panel is rebuilt, which also requests fresh
                    // boss health.
                    EnableLast();
                    break;
                default:
                    break;
            }
            ArmyMainUIScene main = UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain");
            if (main)
            {
                main.PrompWelfareFlush();
            }
        }
    }

    /// <summary>
    /// Stores boss health and id for use without an open welfare panel, then refreshes the main
    /// panel's prompts.
    /// </summary>
    public static void BossBloodResponse(SCPackage package)
    {
        if (package.head.cmd == CS_CMD.CS_REQ_CMD_ARMY_START_BOSS_REQ)
        {
            int hp = package.body.armygrouprsq.bossinfo.hp;
            bossId = package.body.armygrouprsq.bossinfo.bossid;
            boosHp = hp; ;
            ArmyMainUIScene main = UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain");
            if (main)
            {
                main.PrompWelfareFlush();
            }
        }
    }

    private void OnDestroy()
    {
        // The main panel's prompts are refreshed before this panel's references are dropped.
        ArmyMainUIScene main = UIManager.Instance.GetUI<ArmyMainUIScene>("Panel_ArmyMain");//刷新主界面小红点
        if (main)
        {
            main.PrompWelfareFlush();
        }
        Sprite_Des = null;
        texture_welfareIcon = null;
        Sprite_WelfareNameIcon = null;
        Sprite_useWelfare = null;
        Label_SurpNum = null;
        Label_UseWelfare = null;
        label_Blood = null;
        slider = null;
        Box = null;
        goodLuck = null;
        conquerBoss = null;
        Explore = null;
        Bumper = null;
        luckGoods = null;
        GodWealthPlay = null;
        BumperPlay = null;
        GiantfeastPlay = null;
        explorePath = null;
        base.OnDestroy();
    }
}
