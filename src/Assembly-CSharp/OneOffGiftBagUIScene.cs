/*
 * Shows a one-time gift bag tied to a recharge quest: the heroes from the quest's reward string,
 * how much recharge is still needed, and one button. AwakeInit takes the quest definition from
 * LocalPBMission and the player's progress from MissionList. Until progress reaches the target,
 * the button closes this panel and opens the recharge panel. Once it is reached, the button
 * requests the reward. ResponseHandler shows the EnlistSucceed panel with the hero ids, sets the
 * static isGetReward, and hands it ChangeState so the button is marked claimed when that panel
 * closes. Hero portraits work as buttons that play the hero's voice, one at a time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameData;
using warprotocol;


public class OneOffGiftBagUIScene : UIScene  
{
    private PBQuestProperty property;  //  一些任务属性   
    /// <summary>
    /// One id per reward entry, taken from the first ':'-separated value; the same array is later
    /// passed to the success panel.
    /// </summary>
    private int[] heroIds;

    /// <summary>
    /// Static and set only in ResponseHandler; CanReward reads it, so a claim counts for the rest
    /// of the session.
    /// </summary>
    public static bool isGetReward = false;

    private OneQuest quest;

    private GameObject gen2;
    private GameObject gen3;

    /// <summary>
    /// Cleared by ChangeState, after which EnlistOnClick does nothing.
    /// </summary>
    private bool EnlistActive = true;
    private AudioSource currentHeroSound;



    protected override void AwakeInit()
    {
        gen2 = Global.FindChild(transform, "Sprite_Title2");
        gen3 = Global.FindChild(transform, "Sprite_Title3");
        UILabel rewarCount = Global.FindChild<UILabel>(transform, "Content/Label_SumNum1");

        property = GameManager.Instance.LocalPBMission.QuestList.Find(p => { return p.type == (int)MissionType.Type_OneOff_Gifts; });

        // The reward string holds '|'-separated entries, and each becomes one hero head.
        string[] strs = DataManager.Instanta.TrimEnd(property.reward, '|');
        heroIds = new int[strs.Length];
        Transform heads = Global.FindChild<Transform>(base.transform, "FramePanel/Content/Sprite_Head");

        for (int i = 0; i < strs.Length; i++)
        {
            int[] ints = DataManager.Instanta.StrConvertInts(strs[i], ':');
            heroIds[i] = (int)ints[0];  // 因为每个武将 只会 有一个 , 所以 可以直接读取 id 
            // Head slot i must already exist under Sprite_Head; only slots with an entry are
            // switched on.
            heads.GetChild(i).gameObject.SetActive(true);
            UISprite spriteFrame = heads.GetChild(i).GetComponent<UISprite>();
            UISprite icon = Global.FindChild<UISprite>(heads.GetChild(i), "Sprite_Icon");
            // Only the first two entries get the large animated display (gen2, gen3); any further
            // entries show only a head.
            if (i == 0)
            {
                gen2.SetActive(true);
                SetHeroAttribu(gen2, heroIds[0]);

            }
            else if (i == 1)
            {
                SetHeroAttribu(gen3, heroIds[1]);
                gen3.SetActive(true);
            }


            // Heroes missing from the generals dictionary keep the prefab's frame, icon and name,
            // though SetHeroAttribu above still indexes the dictionary for entries 0 and 1.
            if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(heroIds[i]))
            {
                PBGeneralsProperty generalPro = GameManager.Instance.LocalPBGeneralsDictionary[heroIds[i]];
                spriteFrame.spriteName = DataManager.Instanta.GetSpriteNameByTitleLv(generalPro.Thetitle);
                icon.spriteName = generalPro.Resources.ToString();
                if (i == 0)
                {
                    Global.FindChild<UILabel>(gen2.transform, "Label").text = generalPro.Name;
                }
                else
                {
                    Global.FindChild<UILabel>(gen3.transform, "Label").text = generalPro.Name;
                }
            }

        }

        // With a single hero, its large display and head are moved to fixed positions.
        if (strs.Length == 1)
        {
            gen2.transform.localPosition = new Vector3(-258, -143, 0f);
            heads.GetChild(0).localPosition = Vector3.zero;
        }


        // val 是 后台 获取 的已经充值的 数量 
        quest = GameManager.Instance.MissionList.Find(p => { return p.type == (int)MissionType.Type_OneOff_Gifts; });
        Global.FindChild<UILabel>(transform, "Label_Sum").text = quest.needval.ToString();
        // Remaining recharge, never below zero: needval 100 and val 30 give 70; val 120 gives 0.
        int r = quest.needval - quest.val;
        if (r < 0) r = 0;
        rewarCount.text = r.ToString();

        // 已达到 充值 数量 时 领取 按钮 , 否则 我要招募 按钮 
        if (quest.val >= quest.needval)
        {
            GetWidget("btnEnlist").GetComponentInChildren<UILabel>().text = "領取獎勵";
        }
        else
        {
            GetWidget("btnEnlist").GetComponentInChildren<UILabel>().text = "我要招募";
        }


        GetWidget("btnEnlist").OnMouseClick = EnlistOnClick;

        /// 关闭按钮 
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;

    }
    void Start()
    {
        AdaptScreen();
    }


    public static bool IsOpening()
    {
        return ExtraHelper.IsQuestActiOpening((int)MissionType.Type_OneOff_Gifts);
    }


    /// <summary>
    /// True once progress reaches the target and no claim has been answered in this session.
    /// </summary>
    public static bool CanReward()
    {
        OneQuest quest = GameManager.Instance.MissionList.Find(p => { return p.type == (int)MissionType.Type_OneOff_Gifts; });
        return quest.val >= quest.needval && !isGetReward;
    }

    /// <summary>
    /// 设置 英雄 属性 . 
    /// </summary>
    /// <param name="go"></param>
    /// <param name="id"></param>
    void SetHeroAttribu(GameObject go, int id)
    {
        PBGeneralsProperty _pbG = GameManager.Instance.LocalPBGeneralsDictionary[id];
        //英雄形象spritAnimation tween角色 
        Global.FindChild<UISprite>(go.transform, "Hero").atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + (id % 11000 / 10), typeof(UIAtlas)) as UIAtlas;
        Global.FindChild<UISpriteAnimation>(go.transform, "Hero").namePrefix = id.ToString();

        //英雄叫声
        AudioSource source = Global.FindChild<AudioSource>(go.transform, "Hero");
        source.clip = Resources.Load("Audio/HeroAudio/" + _pbG.Sound) as AudioClip;
        UIButton btn = Global.FindChild<UIButton>(go.transform, "Hero");
        // Clicking the hero image plays its voice; clearing tweenTarget stops the button from
        // tinting the animated sprite.
        btn.onClick.Add(new EventDelegate(CryOnClick));
        btn.tweenTarget = null;
    }

    /// <summary>
    /// 做完动作之后就 改变掉 按钮样式 
    /// </summary>
    void ChangeState(string s = null)
    {
        EnlistActive = false;
        Global.FindChild<UILabel>(transform, "btnEnlist/Label").text = "已領取";
    }

    /// <summary>
    /// 我要招募 
    /// </summary>
    /// <param name="widget"></param>
    void EnlistOnClick(UISceneWidget widget)
    {
        if (!EnlistActive) return;  //  已经领取过 

        //判断是否可以领取 
        if (quest.val < quest.needval)
        {
            // Not enough recharge: this panel is destroyed and the recharge panel opens, with the
            // main city set as its return target.
            Destroy(gameObject);
            Transform rootTrans = UIRoot.list[0].transform;
            GameObject go = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], rootTrans);  // 去充值之后 还回来 
            RechargeSystem.RechargeUIControl script = go.GetComponent<RechargeSystem.RechargeUIControl>();
            GameObject fromGameObject = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
            script.SetReturnPanel(fromGameObject);  // 跳转 到 商城 之后 点击 返回 按钮 ,应该 返回到 这个界面啊 

            return;
        }

        //可以领取 
        MissionFlagExecu.MissionFlag = MissionType.Type_OneOff_Gifts; // 任务 礼包 
        SendRequest();
        //请求领取
        System.Collections.Generic.List<int> ids = new List<int>();
        ids.Add(property.id);

        GameManager.Instance.NetworkManager.SendGetMissionRewardReq(ids);  // 这里会 直接获取到 英雄 

    }



    void CryOnClick()
    {
        // UIButton.current is the hero image that was clicked; the local variable hides the
        // component's own transform.
        Transform transform = UIButton.current.transform;

        // Stops any voice still playing so two heroes never speak at once.
        if (currentHeroSound != null && currentHeroSound.isPlaying)
        {
            currentHeroSound.Stop();
        }

        //英雄叫声
        AudioSource source = transform.GetComponent<AudioSource>();
        source.Play();
        currentHeroSound = source;
    }



    /// <summary>
    /// 收到领取奖励的信息之后 推出界面 
    /// </summary>
    /// <param name="package"></param>
    protected override void ResponseHandler(SCPackage package)
    {
        EnlistSucceedUIScene script = UIManager.Instance.SetVisible<EnlistSucceedUIScene>("Panel_EnlistSucceed", true,false);

        script.ShowHero(heroIds);

        script.closeHandler = ChangeState;

        isGetReward = true;

        //刷新crown店面领取按钮
        MainCityManarge.Instance.RefreshTradeBtnGroupState();
    }

    void OnDestroy()
    {
        //释放资源
        Resources.UnloadAsset(Global.FindChild<UISprite>(transform, "FramePanel/Top/Sprite").atlas.texture); 
        this.gen2 = null;
        this.gen3 = null;
        this.currentHeroSound = null;
        base.OnDestroy();
    }


}
