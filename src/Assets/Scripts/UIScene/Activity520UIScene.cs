/*
 * Shows an exchange screen where the player picks a pairing of two generals and trades a counted
 * item for it. AwakeInit binds the widgets, writes the activity's time range, and builds one
 * toggle per gift entry of type 100. Building the toggles also fills the generals cache, which
 * SetGeneralsInfo reads later, so toggles must exist before any entry is selected. Selecting a
 * toggle stores cur_Proper and refreshes the stats, hero animations, sounds and cost. Convert
 * checks the item count before sending the request, and ResponseHandler deducts the cost locally
 * and shows the result panel.
 */
using GameData;
using GameTool;
using System;
using System.Collections.Generic;
using UnityEngine;
using warprotocol;

public class Activity520UIScene : UIScene
{

    /// <summary>
    /// Gift entries of type 100, in the same order as the toggle children, so a toggle's sibling
    /// index selects its entry.
    /// </summary>
    private List<PBGiftActivityProperty> listLocalGift520;
    /// <summary>
    /// Cache of general properties keyed by id, filled by SetToggleGo; Add is guarded because two
    /// entries can share a general.
    /// </summary>
    private Dictionary<int, PBGeneralsProperty> dicGenerals = new Dictionary<int, PBGeneralsProperty>();
    /// <summary>
    /// Entry currently shown; compared by reference in ToggleOnClick to skip reloading the same
    /// entry.
    /// </summary>
    private PBGiftActivityProperty cur_Proper;
    private UISprite HeroIcon1;
    private UILabel Label_Defend1;
    private UILabel Label_Mentality1;
    private UILabel Label_Att1;
    private UILabel Label_HP1;
    private UISprite HeroIcon2;
    private UILabel Label_Defend2;
    private UILabel Label_Mentality2;
    private UILabel Label_Att2;
    private UILabel Label_HP2;
    private UILabel Label_HaveRoseNum;
    private UILabel Label_consumeNum;
    /// <summary>
    /// Audio source last set to play, stopped before another hero sound starts so only one plays at
    /// a time.
    /// </summary>
    private AudioSource curAudio;

    /// <summary>
    /// Ids and cost of the selected entry, kept so ConvertOnClick and ResponseHandler use the
    /// values shown on screen.
    /// </summary>
    private int curGeneralsId1;
    private int curGeneralsId2;
    private int curConsumeNum;

    protected override void AwakeInit()
    {
        HeroIcon1 = Global.FindChild<UISprite>(gameObject.transform, "General1/HeroIcon");
        Label_Defend1 = Global.FindChild<UILabel>(gameObject.transform, "General1/Sprite/Label_Defend");
        Label_Mentality1 = Global.FindChild<UILabel>(gameObject.transform, "General1/Sprite/Label_Mentality");
        Label_Att1 = Global.FindChild<UILabel>(gameObject.transform, "General1/Sprite/Label_Att");
        Label_HP1 = Global.FindChild<UILabel>(gameObject.transform, "General1/Sprite/Label_HP");
        
        HeroIcon2 = Global.FindChild<UISprite>(gameObject.transform, "General2/HeroIcon");
        Label_Defend2 = Global.FindChild<UILabel>(gameObject.transform, "General2/Sprite/Label_Defend");
        Label_Mentality2 = Global.FindChild<UILabel>(gameObject.transform, "General2/Sprite/Label_Mentality");
        Label_Att2 = Global.FindChild<UILabel>(gameObject.transform, "General2/Sprite/Label_Att");
        Label_HP2 = Global.FindChild<UILabel>(gameObject.transform, "General2/Sprite/Label_HP");

        Label_HaveRoseNum = Global.FindChild<UILabel>(gameObject.transform, "RoseInfo/Label_HaveRoseNum");
        Label_consumeNum = Global.FindChild<UILabel>(gameObject.transform, "RoseInfo/Label_consumeNum");

        HeroIcon1.GetComponent<UISceneWidget>().OnMouseClick = HeroSoundOnClick;
        HeroIcon2.GetComponent<UISceneWidget>().OnMouseClick = HeroSoundOnClick;
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        GetWidget("Btn_Convert").OnMouseClick = ConvertOnClick;

        // Takes the activity-time record with id 100; the label text follows the pattern
        // month月day日HH:mm-month月day日HH:mm, e.g. "5月2日09:05-5月3日23:59".
        SCActivityTime time = GameManager.Instance.listActivityTime.Find(p => p.id == 100);
        DateTime beginTime = Tool.GetTime(time.begintime);
        DateTime endTime = Tool.GetTime(time.endtime);
        UILabel Label_Time = Global.FindChild<UILabel>(gameObject.transform, "Activity_Des/Label_A/Label_G");
        string timeStr = string.Empty;
        timeStr += beginTime.Month + "月";
        timeStr += beginTime.Day + "日";
        timeStr += StringFormat(beginTime.Hour) + ":";
        timeStr += StringFormat(beginTime.Minute) + "-";
        timeStr += endTime.Month + "月";
        timeStr += endTime.Day + "日";
        timeStr += StringFormat(endTime.Hour) + ":";
        timeStr += StringFormat(endTime.Minute);
        Label_Time.text = timeStr;

        // InitToggleItem reads index 0 of this list, so it expects at least one entry of type 100.
        listLocalGift520 = GameManager.Instance.LocalPBGiftActivity.GiftActivityList.FindAll(p=>p.type==100);        
        InitToggleItem();
    }

    /// <summary>
    /// Pads to two digits: 7 gives "07", 12 gives "12".
    /// </summary>
    private string StringFormat(int number)
    {
        if (number < 10)
            return "0" + number;
        else
            return number.ToString();
    }

    void Start()
    {
        Transform bg = Global.FindChild<Transform>(gameObject.transform, "Bg");
        AdaptScreen(bg, 1);
    }

    //初始化兌換目錄
    private void InitToggleItem()
    {
        // The grid's first child acts as the template and shows entry 0; each later entry gets a
        // clone of it, so children line up with list indexes.
        GameObject grid = Global.FindChild(gameObject.transform, "Scroll View/Grid");
        GameObject goFirst = grid.transform.GetChild(0).gameObject;
        SetToggleGo(goFirst, listLocalGift520[0]);

        for (int i = 1; i < listLocalGift520.Count; i++)
        {
            GameObject go = NGUITools.AddChild(grid, goFirst);
            SetToggleGo(go, listLocalGift520[i]);
        }

        //給第一個點擊事件
        UISceneWidget first = goFirst.GetComponent<UISceneWidget>();
        // Called directly so the first entry's data is loaded on open, not only after a click.
        ToggleOnClick(first);
        first.GetComponent<UIToggle>().value = true;
    }

    private void SetToggleGo(GameObject go, PBGiftActivityProperty proper)
    {        
        UILabel Label = Global.FindChild<UILabel>(go.transform, "Label_ConverName");
        UISprite Generals1 = Global.FindChild<UISprite>(go.transform, "Generals1");
        UISprite Generals2 = Global.FindChild<UISprite>(go.transform, "Generals2");

        go.GetComponent<UISceneWidget>().OnMouseClick = ToggleOnClick;
        Label.text = proper.describe;
        // The item string is trimmed of a trailing '|' and split on it; the first int of each of
        // the first two pieces, split on ':', is a general id, so at least two pieces are
        // required.
        string[] items = DataManager.Instanta.TrimEnd(proper.item, '|');
        int GeneralsId1 = DataManager.Instanta.StrConvertInts(items[0], ':')[0];
        int GeneralsId2 = DataManager.Instanta.StrConvertInts(items[1], ':')[0];
        PBGeneralsProperty generalsProper1 = GameManager.Instance.LocalPBGeneralsDictionary[GeneralsId1];
        PBGeneralsProperty generalsProper2 = GameManager.Instance.LocalPBGeneralsDictionary[GeneralsId2];
        if (!dicGenerals.ContainsKey(GeneralsId1))
        {
            dicGenerals.Add(GeneralsId1, generalsProper1);
        }
        if (!dicGenerals.ContainsKey(GeneralsId2))
        {
            dicGenerals.Add(GeneralsId2, generalsProper2);
        }
        // The icons use the general's Resources value as the sprite name.
        Generals1.spriteName = generalsProper1.Resources.ToString();
        Generals2.spriteName = generalsProper2.Resources.ToString();
    }

    private void ToggleOnClick(UISceneWidget widget)
    {
        // Sibling index equals list index because InitToggleItem adds children in list order.
        int index = widget.transform.GetSiblingIndex();
        PBGiftActivityProperty proper = listLocalGift520[index];
        if (proper == cur_Proper)
        {
            return;
        }
        else
        {
            cur_Proper = proper;
            LoadToggleInfo();
        }
    }

    //加載兌換目錄資料
    private void LoadToggleInfo()
    {
        SetGeneralsInfo();
        SetRoseInfo();
    }
    //設置武將資料
    private void SetGeneralsInfo()
    {
        // Same parsing as SetToggleGo; the lookups below assume that method already cached both
        // ids.
        string[] items = DataManager.Instanta.TrimEnd(cur_Proper.item, '|');
        int GeneralsId1 = DataManager.Instanta.StrConvertInts(items[0], ':')[0];
        int GeneralsId2 = DataManager.Instanta.StrConvertInts(items[1], ':')[0];        
        curGeneralsId1 = GeneralsId1;
        curGeneralsId2 = GeneralsId2;
        PBGeneralsProperty generalsProper1 = dicGenerals[GeneralsId1];
        PBGeneralsProperty generalsProper2 = dicGenerals[GeneralsId2];

        Label_Defend1.text = generalsProper1.Defense.ToString();
        Label_Mentality1.text = generalsProper1.Intelligence.ToString();
        Label_Att1.text = generalsProper1.Attack.ToString();
        Label_HP1.text = generalsProper1.Hp.ToString();

        Label_Defend2.text = generalsProper2.Defense.ToString();
        Label_Mentality2.text = generalsProper2.Intelligence.ToString();
        Label_Att2.text = generalsProper2.Attack.ToString();
        Label_HP2.text = generalsProper2.Hp.ToString();

        // Atlas name comes from the id: 11023 % 11000 = 23, 23 / 10 = 2, giving
        // "HeroActionAtlas2".
        HeroIcon1.atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + GeneralsId1 % 11000 / 10, typeof(UIAtlas)) as UIAtlas;
        HeroIcon2.atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + GeneralsId2 % 11000 / 10, typeof(UIAtlas)) as UIAtlas;

        // The sprite animation plays frames whose names start with the general id.
        HeroIcon1.GetComponent<UISpriteAnimation>().namePrefix = GeneralsId1.ToString();
        HeroIcon2.GetComponent<UISpriteAnimation>().namePrefix = GeneralsId2.ToString();

        HeroIcon1.GetComponent<AudioSource>().clip = Resources.Load("Audio/HeroAudio/" + generalsProper1.Sound) as AudioClip;
        AudioSource heroAudio = HeroIcon2.GetComponent<AudioSource>();
        heroAudio.clip = Resources.Load("Audio/HeroAudio/" + generalsProper2.Sound) as AudioClip;

        // The second hero's source becomes current, so the first hero click stops it if it is
        // playing.
        curAudio = heroAudio;
    }
    //設置玫瑰資訊
    private void SetRoseInfo()
    {
        // The second int of the cost string is the amount; for a cost like "x:5", consumeNum is 5.
        int[] cost = DataManager.Instanta.StrConvertInts(cur_Proper.cost, ':');
        int consumeNum = cost[1];
        curConsumeNum = consumeNum;
        // Shows the count held of item 123002, the same item ConvertOnClick checks and
        // ResponseHandler deducts.
        Label_HaveRoseNum.text = GameManager.Instance.ItemDictionary[123002].num.ToString();
        Label_consumeNum.text = consumeNum.ToString();
    }

    private void HeroSoundOnClick(UISceneWidget widget)
    {
        AudioSource audio = widget.GetComponent<AudioSource>();
        // curAudio is set during AwakeInit via SetGeneralsInfo, so it exists before any click.
        if (curAudio.isPlaying)
        {
            curAudio.Stop();
        }
        audio.Play();
        curAudio = audio;
    }

    //點擊兌換按鈕
    private void ConvertOnClick(UISceneWidget widget)
    {                
        // Holding exactly the cost is enough; SendRequest runs before the reward request is sent
        // with the entry id.
        if (GameManager.Instance.ItemDictionary[123002].num >= curConsumeNum)
        {
            SendRequest();
            GameManager.Instance.NetworkManager.SendGetActiveGiftRewardReq(cur_Proper.id);
        }
        else
        {
            ExtraHelper.PromptBox("玫瑰數量不足");
        }
    }

    protected override void ResponseHandler(SCPackage package)
    {
        // Deducts the cost locally without rereading server data, then refreshes both labels from
        // the reduced count.
        GameManager.Instance.ItemDictionary[123002].num -= curConsumeNum;
        SetRoseInfo();

        // Shows both generals of the entry selected when the request was made.
        UIManager.Instance.SetVisible<EnlistSucceedUIScene>("Panel_EnlistSucceed", true, false).ShowHero(new int[] { curGeneralsId1, curGeneralsId2 });       
    }

    void OnDestroy()
    {
        listLocalGift520 = null;
        dicGenerals = null;
        cur_Proper = null;
        HeroIcon1 = null;
        Label_Defend1 = null;
        Label_Mentality1 = null;
        Label_Att1 = null;
        Label_HP1 = null;
        HeroIcon2 = null;
        Label_Defend2 = null;
        Label_Mentality2 = null;
        Label_Att2 = null;
        Label_HP2 = null;
        Label_HaveRoseNum = null;
        Label_consumeNum = null;
        curAudio = null;
        // References are cleared before the base cleanup runs.
        base.OnDestroy();
    }

    public static bool IsOpening()
    {
        // Uses activity id 100, the same id as the time record read in AwakeInit.
        return ExtraHelper.IsAcitiOpening(100);
    }
}
