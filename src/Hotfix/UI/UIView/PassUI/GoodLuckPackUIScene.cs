/*
 * Runs a paid card-flip reward panel for the current pass. OnEnable fills each grid card from the
 * pass's bonus list. It then chains two timed half-turn flips and arms flag1, so the next click on
 * the background or any card starts the shuffle tween. playMove and playingFlag block openings
 * until the shuffle and any flip end. Each paid open sends a request, and ResponseHandler shows
 * the server-chosen reward on the clicked card, raises OpenNum and reprices the remaining cards
 * through Show. All flips are advanced frame by frame in Update from the state that
 * PlayingRotation sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using warprotocol;
using GameData;
using System.Linq;


public class GoodLuckPackUIScene : UIScene
{
    /// <summary>
    /// Set only by the first instance to wake; later instances leave it pointing at the first one.
    /// </summary>
    public static GoodLuckPackUIScene Instance;
    UIGrid grid;
    UISceneWidget mButton_Close;
    UISprite heroProp;
    PassData mPassData;
    private GameObject label_A;

    /// <summary>
    /// Becomes true on the first server response, so the pass's opennum in listOneWorld is raised
    /// only once per instance; OnEnable does not reset it.
    /// </summary>
    bool isOpenGoodluck;
    /// <summary>
    /// These three lists run parallel to the grid's children in order (price label, free label and
    /// reward icon of each card), so a card's sibling index selects its entries.
    /// </summary>
    List<GameObject> listLabel = new List<GameObject>();
    List<GameObject> listLabel_Free = new List<GameObject>();
    List<GameObject> listProp = new List<GameObject>();

    /// <summary>
    /// Starts true, so OpenOnClick ignores openings until the shuffle has run and PlayMoveOver
    /// clears it.
    /// </summary>
    bool playMove = true;
    /// <summary>
    /// Degrees per frame and the face SpriteChange shows next; every PlayingRotation call
    /// overwrites both.
    /// </summary>
    int speed = 3;
    bool direction = true;


    /// <summary>
    /// Number of cards opened since the last OnEnable; it indexes bonustipNum for the price of the
    /// next open.
    /// </summary>
    private int OpenNum = 0;
    /// <summary>
    /// Set 1.5 s after OnEnable, once the intro flips end; the next click on the background or a
    /// card starts the shuffle and clears it.
    /// </summary>
    bool flag1 = false;
    bool flag2 = false;

    /// <summary>
    /// Each card's Button_Playing transform, which is the part that spins, and its UISprite, in
    /// grid order.
    /// </summary>
    Transform[] trnss;
    UISprite[] spritess;

    protected override void AwakeInit()
    {
        isShow = true;
        if (Instance == null)
        {
            Instance = this;
        }

        // A single hero portrait sprite shared by all cards; it is reparented under whichever card
        // shows a general.
        heroProp = Global.FindChild<UISprite>(transform, "Sprite_Hero");
        label_A = Global.FindChild(transform, "Label_A");
        label_A.SetActive(false);

        mButton_Close = GetWidget("Button_Close");
        GetWidget("Bg").OnMouseClick = PlayAnimationOnClick;
        mButton_Close.OnMouseClick += CloseOnClick;
        grid = Global.FindChild<UIGrid>(transform, "Grid");
        mButton_Close.gameObject.SetActive(false);
        List<Transform> tempList = grid.GetChildList();
        foreach (var item in tempList)
        {
            // Tweens start disabled so cards stay in place until PlayMoveAnimation turns them on.
            item.GetComponent<TweenPosition>().enabled = false;

            listLabel.Add(item.Find("Label").gameObject);
            listLabel_Free.Add(item.Find("Label_free").gameObject);
            listProp.Add(item.Find("Button_Playing/Sprite_PropIcon").gameObject);
            Global.FindChild<UISceneWidget>(item, "Button_Playing").OnMouseClick += OpenOnClick;
        }
        //移动vv层级相机Z
        UIRoot.list[0].transform.localPosition = Vector3.zero;
        //隐藏主城BG
        GameObject go = GameObject.Find("BattleScreen");
        if (go!=null)
        {
            go.transform.position = new Vector3(100, 100, 100);
        }

        // Each entry is replaced by its Button_Playing child, so flips turn the button while the
        // parent cell is what PlayMoveAnimation moves.
        trnss = grid.GetChildList().ToArray();
        spritess = new UISprite[trnss.Length];
        for (int i = 0; i < trnss.Length; i++)
        {
            trnss[i] = trnss[i].Find("Button_Playing");
            spritess[i] = trnss[i].GetComponent<UISprite>();
        }
    }

    private void Start()
    {
        AdaptScreen();
    }
    void PlayMoveAnimation()
    {
        foreach (var item in trnss)
        {
            // item.parent is the grid cell whose TweenPosition AwakeInit disabled.
            TweenPosition tp = item.parent.GetComponent<TweenPosition>();
            tp.enabled = true;
        }

    }
    protected override void CloseOnClick(UISceneWidget widget)
    {
        UIManager.Instance.GetUI<WinUIScene>("Panel_Win").ShowUpgrade();
        base.CloseOnClick(widget);
    }
    void PlayAnimationOnClick(UISceneWidget widget)
    {
        // Acts once per enable, because flag1 is cleared after starting the shuffle; OpenOnClick
        // has the same first branch.
        if (flag1)
        {
            RegionPlayAnimation2();
            PlayMoveAnimation();
            flag1 = false;
        }
    }
    void OnEnable()
    {
        // The portrait is detached and hidden first, so a general from an earlier enable does not
        // stay on a card.
        heroProp.gameObject.transform.parent = null;
        heroProp.gameObject.SetActive(false);

        GameManager.Instance.AudioManager.PlaySoundEffect("Copy_Clearing-TipsON");

        this.OpenNum = 0;

        // Precondition: the pass with PassUIScene.passId must exist in AnyListCopyData and have a
        // bonustips entry for every grid child.
        mPassData = DataManager.Instanta.AnyListCopyData.Find(p => p.id == PassUIScene.passId);
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            listLabel_Free[i].SetActive(false);
            listLabel[i].SetActive(false);
            // Each entry parses on ':' into ints: bunustip[0] is the reward id whose range picks
            // the branch, and bunustip[1] is the count shown. For example, {120005, 3} takes the
            // item branch and shows 3.
            int[] bunustip = DataManager.Instanta.StrConvertInts(mPassData.bonustips[i], ':');
            UISprite prop = listProp[i].GetComponent<UISprite>();
            string name = string.Empty;
            //一般道具
            if ((120001 <= bunustip[0] && bunustip[0] <= 129999) || (bunustip[0] >= 1 && bunustip[0] <= 6))
            {
                GameData.PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[bunustip[0]];
                prop.spriteName = item.Icon;
                name = item.Name;
                Global.FindChild<UILabel>(listProp[i].transform, "Label").text = bunustip[1].ToString();
            }
            //武将 类型
            else if (110001 <= bunustip[0] && bunustip[0] <= 119999)
            {
                GameData.PBGeneralsProperty item = GameManager.Instance.LocalPBGeneralsDictionary[bunustip[0]];
               
                // General rewards clear the card icon and borrow heroProp instead; with one
                // portrait, a later general in the list takes it from an earlier one.
                prop.spriteName = string.Empty;

                heroProp.gameObject.SetActive(true);
                heroProp.gameObject.transform.parent = prop.gameObject.transform;
                heroProp.gameObject.transform.localPosition = Vector3.zero;

                heroProp.spriteName = item.Resources.ToString();
                name = item.Name;


            }

            UILabel labelPropName = Global.FindChild<UILabel>(listProp[i].transform, "Label_Name");
            labelPropName.color = ExtraHelper.GetPropQuality(bunustip[0]);
            labelPropName.text = name;
        }
        // Speed 30 becomes 90 degrees a frame, so this half turn ends in two frames with a face
        // swap at 90. At 0.75 s RegionPlayAnimation1 turns the cards again, and at 1.5 s
        // Animation1Over arms the shuffle click.
        PlayingRotation(0.5f, 30, false, spritess, trnss);
        StartCoroutine(TimerHandler(0.75f, RegionPlayAnimation1));
        StartCoroutine(TimerHandler(1.5f, Animation1Over));

    }
    IEnumerator ObtainGeneralsShow(int heroId)
    {
        yield return new WaitForSeconds(0.4f);

        UIManager.Instance.SetVisible<EnlistSucceedUIScene>("Panel_EnlistSucceed", true, false).ShowHero(new int[] { heroId })
            .ShowNewerGuider();
    }
    private void Animation1Over(string s = null)
    {
        flag1 = true;
    }
    private void RegionPlayAnimation1(string s= null)
    {
        label_A.SetActive(true);
        // A half turn at 15 degrees a frame takes 12 frames; with direction true the swap shows
        // sprite 200316 at depth 1.
        PlayingRotation(0.5f, 5, true, spritess, trnss);
    }
    void RegionPlayAnimation2()
    {
        label_A.SetActive(false);

        // A half turn at 9 degrees a frame takes 20 frames. The two 2 s timers then reveal prices
        // through Show and unlock openings through PlayMoveOver.
        PlayingRotation(0.5f, 3, false, spritess, trnss);
        StartCoroutine(TimerHandler(2f, Show));
        StartCoroutine(TimerHandler(2f, PlayMoveOver));
        playMove = true;
    }
    private void PlayMoveOver(string s = null)
    {
        playMove = false;
        mButton_Close.gameObject.SetActive(true);
    }
    bool playingFlag = false;   //是否可以旋转
    private int rotationSum = 0; //循环总数
    int currentRotationNum = 0;//已经完成的循环数
    /// <summary>
    /// 带旋转展示动画
    /// </summary>
    /// <param name="rotationNum1">循环周数(大于0)
    /// (1.5以上才能显示方块的对称性)
    /// </param>
    /// <param name="speed">转速</param>
    /// <param name="direction">true点击；false恢复</param>
    /// <param name="sprites">用于翻转图片的sprite</param>
    /// <param name="trans">一排的transform</param>
    public void PlayingRotation(float rotationNum1, int speed, bool direction, UISprite[] sprites, params Transform[] trans)
    {
        // Zero turns skips the animation: the face swaps at once and Update is given nothing to
        // spin.
        if (rotationNum1 == 0)
        {
            this.direction = direction;
            SpriteChange(sprites);
            return;
        }
        print(trans.Length);
        this.direction = direction;
        this.currentRotationNum = 0;
        // speed times 3 gives degrees per frame, and rotationSum is the total in degrees. For
        // example, 0.5 turns at speed 5 gives 15 degrees a frame over 180 degrees. A new call
        // restarts the count and replaces the targets, cutting short any spin in progress.
        this.speed = speed * 3;
        playingFlag = true;
        playingTrans = trans;
        rotationSum = (int)(rotationNum1 * 360);
        this.sprites = sprites;
    }
    Transform[] playingTrans;
    UISprite[] sprites;
    float eulerY = 0;
    /// <summary>
    /// Each frame turns every target by speed degrees and adds that to the running total. The face
    /// swap fires only when the total modulo 360 lands exactly on 90 or 270, so speed must divide
    /// 90 for a swap to happen. Reaching rotationSum stops the spin and calls guide step 0.
    /// </summary>
    void Update()
    {
        if (playingFlag)
        {
            if (playingTrans != null)
            {
                for (int i = 0; i < playingTrans.Length; i++)
                {
                    eulerY = playingTrans[i].localEulerAngles.y;
                    playingTrans[i].localEulerAngles = new Vector3(0, eulerY + speed, 0);
                }
                currentRotationNum += speed;
            }
            else { playingFlag = false; }
            int result = currentRotationNum % 360;

            if (result == 90 || result == 270)
            {  //旋转0~90转图片(前半部分)
                SpriteChange(sprites);
            }
               if (currentRotationNum >= rotationSum)
            {  //旋转完成
                playingFlag = false;

                NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
            }
        }
    }
    /// <summary>
    /// direction picks one of two sprite names and depths for every sprite, then flips, so
    /// successive swaps alternate faces; it flips even when sprites is null.
    /// </summary>
    void SpriteChange(UISprite[] sprites)
    {
        if (sprites != null)
        {
            foreach (var item in sprites)
            {
                if (direction)
                {
                    item.spriteName = "200316";
                    item.depth = 1;
                }
                else
                {
                    item.spriteName = "200317";
                    item.depth = 10;
                }
            }
        }
        direction = !direction;
    }

    void Show(string s=null)
    {
        // Before any open, every card shows its free label, gets its collider enabled and guide
        // step 17 runs. After an open, only cards whose collider is still enabled show the next
        // price, bonustipNum[OpenNum]. Both loops assume at least five grid children.
        if (OpenNum == 0)
        {
            for (int i = 0; i < 5; i++)
            {
                Transform trans = grid.GetChild(i);

                listLabel[i].SetActive(false);
                listLabel_Free[i].SetActive(true);

                trans.GetComponentInChildren<BoxCollider>().enabled = true;

            }
            NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(17);
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                Transform trans = grid.GetChild(i);
                if (trans.GetComponentInChildren<BoxCollider>().enabled)
                {
                    listLabel[i].SetActive(true);
                    listLabel_Free[i].SetActive(false);

                    listLabel[i].GetComponent<UILabel>().text = mPassData.bonustipNum[this.OpenNum].ToString();
                }
            }

        }

    }

    Transform currentClickTrans;
    /// <summary>
    /// A first click while flag1 is set starts the shuffle, which sets playMove, so that same click
    /// then returns without buying.
    /// </summary>
    public void OpenOnClick(UISceneWidget widget)
    {
        if (flag1)
        {
            RegionPlayAnimation2();
            PlayMoveAnimation();
            flag1 = false;
        }

        if (playingFlag||playMove)
            return;

        // The price is read before the request; ResponseHandler reads the same index again to
        // deduct it, because OpenNum only advances there.
        int numPlay = mPassData.bonustipNum[OpenNum];
        GameManager.Instance.AudioManager.PlaySoundEffect("Copy_Clearing-Tipsclick");

        if (GameManager.Instance.UserInfo.diamond >= numPlay)
        {
            // Kept so ResponseHandler dresses and flips the clicked card, whichever reward slot
            // the server picks.
            currentClickTrans = widget.transform;
            SendRequest();
            GameManager.Instance.NetworkManager.OpenGoodLuck(mPassData.id);
            ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtFBCardJL), numPlay);
        }
        else
        {
            // The callback given here destroys the UICopy object under the UI root camera and then
            // the active scene.
            ExtraHelper.ToRecharge("鑽石不足,請儲值", (p) =>
            {
                Transform tran = UIRoot.list[0].transform.Find("Camera/UICopy");
                if (tran) Destroy(tran.gameObject);
                UIManager.Instance.DestoryActiveScene();
            });
        }
    }

    void OpenRecharge()
    {

        GameObject go = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform);
        RechargeSystem.RechargeUIControl recharge = go.GetComponent<RechargeSystem.RechargeUIControl>();
    }

    int pos;
    bool isHaveHero = false;    //获得武将标识
    #region 响应
    protected override void ResponseHandler(SCPackage package)
    {
        if (!isOpenGoodluck)
        {
            // The pass's opennum in listOneWorld is raised on the first response of this instance
            // only.
            DataManager.Instanta.listOneWorld.Find(p => p.id == mPassData.id).opennum++;
            isOpenGoodluck = true;

        }

        // pos is the server-chosen slot that selects the bonustips entry; the clicked card's
        // sibling index selects which card displays it.
        pos = package.body.copyop.copyopenpack.pos;

        // Until a general is won, the preview portrait placed by OnEnable is hidden and detached
        // so no card keeps showing it.
        if (!isHaveHero)
        {
            //特效销毁
            heroProp.gameObject.SetActive(false);
            heroProp.gameObject.transform.parent = null;
        }

        int numPlay = mPassData.bonustipNum[OpenNum];
        // Diamonds are deducted locally at the price for OpenNum before it is increased below.
        GameManager.Instance.UserInfo.diamond -= numPlay;



        GameObject temp;
        // A disabled collider marks the card as opened; Show relies on it to skip the card when
        // repricing.
        currentClickTrans.GetComponent<BoxCollider>().enabled = false;


        int[] bunustip = DataManager.Instanta.StrConvertInts(mPassData.bonustips[pos], ':');

        int siblingIndex = currentClickTrans.parent.GetSiblingIndex();
        temp = listProp[siblingIndex];
        UISprite prop = temp.GetComponent<UISprite>();
        prop.enabled = true;
        int index = GameManager.Instance.HeroList.FindIndex(p => p.id == bunustip[0]);
        UILabel labelPropName = Global.FindChild<UILabel>(temp.transform, "Label_Name");

        if (110001 <= bunustip[0] && bunustip[0] <= 119999)
        {
            // Once set, this keeps the portrait on this card through later responses; the enlist
            // panel for the general opens after 0.4 s.
            isHaveHero = true;

            prop.spriteName = string.Empty;
            GameData.PBGeneralsProperty item = GameManager.Instance.LocalPBGeneralsDictionary[bunustip[0]];

            heroProp.gameObject.SetActive(true);
            heroProp.gameObject.transform.parent = prop.gameObject.transform;
            heroProp.gameObject.transform.localPosition = Vector3.zero;
            heroProp.spriteName = item.Resources.ToString();
            heroProp.gameObject.transform.localScale = Vector3.one;
            
            labelPropName.text = item.Name;
            Global.FindChild<UILabel>(temp.transform, "Label").text = string.Empty;
            StartCoroutine(ObtainGeneralsShow(bunustip[0]));
        }
        else
        {
            // PutItem's returned string becomes the card's icon sprite name.
            string name = ExtraHelper.PutItem(bunustip, false, LanguageMgr.Get(R.Strings.txtFBCardJL));
            GameData.PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[bunustip[0]];
            labelPropName.text = item.Name;
            Global.FindChild<UILabel>(temp.transform, "Label").text = bunustip[1].ToString();
            prop.spriteName = name;
        }


        labelPropName.color = ExtraHelper.GetPropQuality(bunustip[0]);

        listLabel[siblingIndex].SetActive(false);
        listLabel_Free[siblingIndex].SetActive(false);
        // Advances to the next price before Show relabels the remaining cards.
        OpenNum++;

        Show();
        grid.gameObject.SetActive(false);
        grid.gameObject.SetActive(true);
        // Flips only the opened card: a half turn at 15 degrees a frame, with the swap showing
        // sprite 200316 at depth 1.
        PlayingRotation(0.5f, 5, true, new UISprite[] { currentClickTrans.GetComponent<UISprite>() }, currentClickTrans);
    }
    #endregion
    //获取资源
    public static string GetIconById(int id)
    {
        // Maps a reward id to an icon by range: 1 to 6 and 120001 to 129999 read the item Icon,
        // 110001 to 119999 the general's Resources as text, and any other id returns empty.
        string icon = string.Empty;
        if (id >= 1 && id <= 6)
        {
            GameData.PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[id];

            icon = item.Icon;

        }
        if (120001 <= id && id <= 129999)
        {
            GameData.PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[id];

            icon = item.Icon;
        }
        else if (110001 <= id && id <= 119999)
        {
            GameData.PBGeneralsProperty item = GameManager.Instance.LocalPBGeneralsDictionary[id];

            icon = item.Resources.ToString();
        }
        return icon;
    }
    private void OnDestroy()
    {
        grid = null;
        mButton_Close = null;
        listLabel = null;
        listLabel_Free = null;
        listProp = null;
        heroProp = null;
        label_A = null;
    }

    /// <summary>
    /// Public entry that forwards to the protected close, so the Panel_Win upgrade display still
    /// runs.
    /// </summary>
    public void CloseOnbutton(UISceneWidget widget)
    {
        CloseOnClick(widget);
    }
}
