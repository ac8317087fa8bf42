/*
 * Shows heroes just gained from enlisting, one per Continue press, and closes after the last one.
 * ShowHero(int[]) stores the ids and shows the first; each later Continue click goes through
 * SucceedEnlistOnClick, which shows the next id from heroIds or closes once all are shown. The
 * shared heroIndex always points at the next hero to show, is advanced by
 * ShowHero(PBGeneralsProperty) and is reset to 0 in OnDisable. SetHeroAttribu must run before
 * ShowHero(pbGeneral) so the icon, voice clip and name match the hero being shown.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using GameTool;

public class EnlistSucceedUIScene : UIScene
{
    /// <summary>
    /// Index of the next hero in heroIds to display; equals heroIds.Length once every hero has been
    /// shown.
    /// </summary>
    private int heroIndex;
    private int[] heroIds;
    private List<AudioSource> listAudio = new List<AudioSource>();
    private AudioSource enlistSound;
    private UISpriteAnimation buyEroIconAnima;
    private UISprite buySprite;
    private UISprite Sprite_Soul;
    private UITweener[] tweeners;
    private UILabel Label_SoulNum;
    private UILabel Label_Name;
    private AudioSource currentHeroSound;
    protected override void AwakeInit()
    {
        // The icon animation, icon sprite, voice source and click button all live on the same
        // "HeroPoi/HeroIcon" child.
        buyEroIconAnima = Global.FindChild<UISpriteAnimation>(transform, "HeroPoi/HeroIcon");
        buySprite = Global.FindChild<UISprite>(transform, "HeroPoi/HeroIcon");
        enlistSound = Global.FindChild<AudioSource>(transform, "HeroPoi/HeroIcon");
        Label_SoulNum = Global.FindChild<UILabel>(transform, "Label_SoulNum");
        Sprite_Soul = Global.FindChild<UISprite>(transform, "Sprite_Soul");
        tweeners = GetComponentsInChildren<UITweener>();
        Label_Name = Global.FindChild<UILabel>(transform, "Label_Name");
        UIButton ShotRobot = Global.FindChild<UIButton>(transform, "HeroPoi/HeroIcon");
        ShotRobot.onClick.Add(new EventDelegate(CryOnClick));
        // Clearing tweenTarget stops the button from applying its own state tweens to the icon.
        ShotRobot.tweenTarget = null;
        GetWidget("Button_Continue").OnMouseClick = SucceedEnlistOnClick;
    }

    void Start()
    {
        AdaptScreen();
        NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
    }

    private PBGeneralsProperty SetHeroAttribu(int id)
    {
        PBGeneralsProperty pbGeneral = GameManager.Instance.LocalPBGeneralsDictionary[id];
        // The atlas number comes from the id, e.g. id 11234 gives (11234 % 11000) / 10 = 23, so
        // "HeroActionAtlas23" is loaded.
        buySprite.atlas = Resources.Load("AtlasPrefabs/HeroActionAtlas" + ((id % 11000) / 10), typeof(UIAtlas)) as UIAtlas;
        buyEroIconAnima.namePrefix = id.ToString();
        enlistSound.clip = Resources.Load("Audio/HeroAudio/" + pbGeneral.Sound) as AudioClip;
        Label_Name.text = ExtraHelper.GetPropQualityAreCode(id) + pbGeneral.Name;
        return pbGeneral;
    }


    /// <summary>
    /// 继续按钮事件响应函数
    /// </summary>
    /// <param name="widget"></param>
    private void SucceedEnlistOnClick(UISceneWidget widget)
    {
        // A valid index means more heroes are left; otherwise the button now reads the closing
        // label and the click closes the scene.
        if (heroIndex < heroIds.Length)
        {
            int heroId = heroIds[heroIndex];
            PBGeneralsProperty pbGeneral = SetHeroAttribu(heroId);
            ShowHero(pbGeneral);
        }
        else
        {
            CloseOnClick(widget);
        }
    }

    void PlaySucceed(string s = null)
    { 
        GameManager.Instance.AudioManager.PlaySoundEffect("Pub-Success");
    }

    /// <summary>
    /// 点击英雄图标播放英雄语音的事件响应函数
    /// </summary>
    void CryOnClick()
    {
        // Voices play only when the per-user "SoundEff" preference is 1; a missing key reads as 0,
        // so nothing plays.
        bool cry = PlayerPrefs.GetInt(GameManager.Instance.UserInfo.uid + "SoundEff") == 1;
        if (!cry) return;

        // Stopping first restarts the voice from the beginning instead of leaving an earlier
        // playback running.
        if (enlistSound.isPlaying)
        {
            enlistSound.Stop();
        }
        enlistSound.Play();
    }

    /// <summary>
    /// 开始抽卡（之前已经连接到服务器端获得数据了）界面显示
    /// </summary>
    void ShowHero(PBGeneralsProperty pbGeneral)
    {
        StartCoroutine(TimerHandler(0.2f, PlaySucceed));
        if (enlistSound.isPlaying)
        {
            enlistSound.Stop();
        }
        bool cry = PlayerPrefs.GetInt(GameManager.Instance.UserInfo.uid + "SoundEff") == 1;
        if (cry)
        {
            enlistSound.Play();
        }
        // A hero not yet owned is created and the soul reward is hidden; an already owned hero
        // shows its soul reward instead.
        if (!GameManager.Instance.HeroDictionary.ContainsKey(heroIds[heroIndex]))
        {
            Sprite_Soul.gameObject.SetActive(false);
            Label_SoulNum.gameObject.SetActive(false);
            Hero hero = GameManager.Instance.InstantaHero(heroIds[heroIndex]);
        }
        else
        {
            // GeneralsSoul is split on ':' into ints; the second value is shown as the count, so
            // the string needs at least two parts.
            int[] soulBag = DataManager.Instanta.StrConvertInts(pbGeneral.GeneralsSoul, ':');
            Sprite_Soul.gameObject.SetActive(true);
            Label_SoulNum.gameObject.SetActive(true);
            Sprite_Soul.spriteName = ExtraHelper.PutItem(soulBag);
            Label_SoulNum.text = soulBag[1].ToString() + "個";
        }
        
        // Resetting before playing replays every entrance tween for each new hero.
        foreach (UITweener tween in tweeners)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
        // Advancing after display lets the next Continue click pick the following id.
        heroIndex++;
        if (heroIndex >= heroIds.Length)
        {
            GetWidget("Button_Continue").GetComponentInChildren<UILabel>().text = "確定";
        }
    }
    /// <summary>
    /// 设置多个英雄显示
    /// </summary>
    /// <param name="heroIds"></param>
    public EnlistSucceedUIScene ShowHero(int[] heroIds)
    {
        this.heroIds = heroIds;
        // With an empty array, or an index already past the end, nothing is shown; this is
        // returned either way so calls can be chained.
        if (heroIds.Length > heroIndex)
        {
            int heroId = heroIds[heroIndex];
            PBGeneralsProperty pbGeneral = SetHeroAttribu(heroId);
            ShowHero(pbGeneral);
        }
        return this;
    }

    void OnDisable()
    {
        // Resetting here lets a reused scene start again from the first hero.
        heroIndex = 0;
    }

    void OnDestroy()
    {
        enlistSound = null;
        listAudio = null;
        buyEroIconAnima = null;
        buySprite = null;
        Sprite_Soul = null;
        tweeners = null;
        Label_SoulNum = null;
        Label_Name = null;
    }

    public EnlistSucceedUIScene ShowNewerGuider()
    {
        NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(18);
        return this;
    }
}
