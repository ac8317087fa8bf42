/*
 * Shows the pass map for one of three pass types chosen by the static passType. Pass buttons and
 * cloud sprites are spawned from an object pool only inside a window around the scroll view's
 * position. OnEnable builds the type's map object, refreshes data through RefreshPass, picks a
 * target pass and calls PositionPass, which moves the scroll view there and runs the first Flush.
 * After that, Update re-runs Flush whenever the view has moved more than 900 units. The nested
 * PassDiamondCollect singleton sends diamond-collect requests, and the reply reaching
 * ResponseHandler drives its CollectPlay to update the affected pass buttons and the rewards.
 * Several fields are static, so they outlive a single instance of the scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using warprotocol;
using NewerGuider;
using Object = UnityEngine.Object;

public partial class PassUIScene : UIScene
{
    //用于存放每个城池按钮的字典
    public static Dictionary<int, Pass> dicPass = new Dictionary<int, Pass>();
    /// <summary>
    /// Maps each currently spawned PassData to its pooled button object; FlushCity adds and removes
    /// entries as the view moves, and PassDiamondCollect.Play looks buttons up here.
    /// </summary>
    public Dictionary<PassData, GameObject> dicCity = new Dictionary<PassData, GameObject>();
    /// <summary>
    /// Maps each spawned Cloud to its pooled sprite object, kept in step with the visible window by
    /// FlushCloud.
    /// </summary>
    Dictionary<Cloud, GameObject> dicCloud = new Dictionary<Cloud, GameObject>();
    /// <summary>
    /// Set only by the first AwakeInit and cleared in OnDestroy, so Instance is null while no scene
    /// is alive.
    /// </summary>
    private static PassUIScene instance;
    /// <summary>
    /// Cloud layout parsed from cloudPosAsset; AwakeInit replaces it with an empty list and
    /// PositionPass empties it for types 2 and 3, so returning to type 1 parses it again.
    /// </summary>
    public static List<Cloud> listCloudPos;
    /// <summary>
    /// Scratch lists used by FlushCloud and FlushCity to collect keys for removal after iterating,
    /// because a Dictionary cannot be changed inside its own foreach.
    /// </summary>
    private List<Cloud> listCloudClear = new List<Cloud>();
    private List<PassData> listPassDataClear = new List<PassData>();

    /// <summary>
    /// 1. oneworld
    /// 2. cateran
    /// 3. worldOuter
    /// </summary>
    public static int passType = 1;
    /// <summary>
    /// These three hold the same list objects as the DataManager fields copied in InitCopyList, so
    /// LimitMapShow's RemoveAll on them also changes the DataManager lists.
    /// </summary>
    public List<PassData> listCopyDataOneWorld;//服务器下发的普通关卡静态数据
    public List<PassData> listCopyDataCateran;//服务器下发的精英关卡静态数据
    public List<PassData> listCopyDataWorldOuter;//服务器下发的异界关卡静态数据
    /// <summary>
    /// Set by CurrentCopyInfo to the static pass list of the active type; FlushCity spawns from it.
    /// </summary>
    public List<PassData> listCurrentCopyData;//当前可见的副本静态数据
    /// <summary>
    /// Server progress entries for the active type; OnEnable treats its last entry as the latest
    /// pass reached.
    /// </summary>
    public List<SCLogicCopyInfo> currentListCopy;//副本动态数据
    public Pass currentSelectPass;
    /// <summary>
    /// Pass the view is moved to when the scene opens, chosen in OnEnable.
    /// </summary>
    public PassData reachPassData;
    WealthInfoUIScene wealthInfo;
    public ParticleSystem particle;
    public ParticleSystem defSucceed;
    /// <summary>
    /// Type whose background track is playing, or -1 for none; AudioPlay skips restarting the same
    /// track, and OnDisable resets it so the next open plays again.
    /// </summary>
    public static int currntPlayAudio = -1;
    public static int passId;
    /// <summary>
    /// Pass id to jump to on the next open, or -1 for none; OnDisable resets it to -1.
    /// </summary>
    public static int skipPassId = -1;
    /// <summary>
    /// 音乐开关
    /// </summary>
    public static bool isPlay = true;
    /// <summary>
    /// True between OnEnable and OnDisable.
    /// </summary>
    public static bool isActivate = false;
    /// <summary>
    /// When true and progress exists, OnEnable targets passId instead of the latest progress entry.
    /// </summary>
    public static bool isBattleOuter = false;
    public Transform recordPass;

    public Transform scrollViewTrans;
    public GameObject cateran_Map;
    public GameObject oneWorld_Map;
    public GameObject worldOuter_Map;
    public GameObject CloudsGo;
    GameObject currentCopy;
    Transform mOneWorld;
    Transform mWorldOuter;
    Transform mCateran;
    GameObject passPrefab;
    GameObject cloudPrefab;
    UIPanel PanelView;
    Texture storyTexture1;
    Texture storyTexture2;
    Texture fairylandTexture1;
    Texture fairylandTexture2;
    /// <summary>
    /// Visible-window bounds used by isBeinArea; Flush sets them to 1500 units either side of
    /// offset horizontally and 1000 vertically.
    /// </summary>
    bool isAwakeInit;
    float storyFirstX;
    float fairylandFirstX;
    int storyMapCount;
    int fairylandMapCount;

    int mapPos = 0;
    public ActorPlay actorPlay;

    Color color;
    float limitX_Right;
    float limitX_Left;
    float limitY_Up;
    float limitY_Down;
    /// <summary>
    /// offset is the negated scroll-view local position, which is the map point at the view centre;
    /// upPos is the scroll position at the last Flush.
    /// </summary>
    Vector3 offset;
    Vector3 upPos;
    float x_RightLimit;
    float x_LeftLimit;
    float y_UpLimit;
    float y_DownLimit;
    /// <summary>
    /// Set by OnApplicationQuit so OnDestroy skips clearing the object pool during shutdown.
    /// </summary>
    bool isQuit;

    /// <summary>
    /// Sets up the guide for the gate line; ReView repeats this after the view has been positioned.
    /// </summary>
    public void Start()
    {
        PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(ModelFuncControlGuide.GateLineKey);
    }

    public static PassUIScene Instance
    {
        get
        {
            return instance;
        }
    }

    [SerializeField]
    TextAsset cloudPosAsset;

    /// <summary>
    /// Caches child objects and prefabs, hides the cateran and world-outer roots, and shows the
    /// wealth panel with render queue 2080, which OnDestroy sets back to automatic. Copy lists are
    /// only copied if DataManager already has copy info.
    /// </summary>
    protected override void AwakeInit()
    {
        Debug.LogError("LV:" + GameManager.Instance.UserInfo.lv);
        isShow = true;
        if (instance == null)
        {
            instance = this;
        }
        if (DataManager.Instanta.listCopyInfo != null)
        {
            InitCopyList();
        }
        passPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/Copy/Pass");
        cloudPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/Copy/Cloud");

        scrollViewTrans = Global.FindChild<Transform>(transform, "ScrollView");
        PanelView = Global.FindChild<UIPanel>(transform, "ScrollView");
        mOneWorld = Global.FindChild<Transform>(transform, "OneWorld");
        mCateran = Global.FindChild<Transform>(transform, "Cateran");
        mWorldOuter = Global.FindChild<Transform>(transform, "WorldOuter");
        cateran_Map = Global.FindChild(transform, "Map_Cateran");
        oneWorld_Map = Global.FindChild(transform, "Map_OneWorld");
        worldOuter_Map = Global.FindChild(transform, "Map_WorldOuter");
        CloudsGo = Global.FindChild(transform, "Clouds");
        recordPass = Global.FindChild<Transform>(transform, "Sprite_RecordPass");
        particle = Global.FindChild<ParticleSystem>(transform, "CJ_sg_zuan/z");
        mWorldOuter.gameObject.SetActive(false);
        mCateran.gameObject.SetActive(false);
        wealthInfo = UIManager.Instance.SetVisible<WealthInfoUIScene>("Panel_WealthInfo", true, false);
        wealthInfo.SetRenderQStarting(2080);
        DefendLabelInit();
        defSucceed = Global.FindChild<ParticleSystem>(transform, "Sprite_DefSucceed");
        listCloudPos = new List<Cloud>();
        actorPlay = new ActorPlay();
    }

    /// <summary>
    /// Fills listCloudPos once from cloudPosAsset. Records come from splitting on ':', and each
    /// record's pieces from '*' are position, rotation and sprite name, in that order.
    /// </summary>
    void ParserTextToCloud()
    {
        if (listCloudPos.Count > 0)
            return;
        string[] arryCloudInfo = DataManager.Instanta.TrimEnd(cloudPosAsset.text, ':');
        for (int i = 0; i < arryCloudInfo.Length; i++)
        {
            string[] cloud = DataManager.Instanta.TrimEnd(arryCloudInfo[i], '*');
            Cloud tempCloud = new Cloud();
            Vector3 vPos = StrConvertToVector3(cloud[0]);
            Vector3 vRotaiton = StrConvertToVector3(cloud[1]);
            tempCloud.pos = vPos;
            tempCloud.Rotation = vRotaiton;
            tempCloud.cloudIcon = cloud[2];
            listCloudPos.Add(tempCloud);
        }
    }

    /// <summary>
    /// Strips the parentheses and splits on commas, so "(1.5,-2,0)" gives Vector3(1.5, -2, 0); the
    /// string needs at least three comma-separated numbers.
    /// </summary>
    Vector3 StrConvertToVector3(string str)
    {
        str = str.Replace("(", String.Empty);
        str = str.Replace(")", String.Empty);

        string[] arryStr = str.Split(',');
        Vector3 vPos = new Vector3(float.Parse(arryStr[0]), float.Parse(arryStr[1]), float.Parse(arryStr[2]));
        return vPos;
    }

    void DefendLabelInit()
    {
        color = new Color(0.98039216f, 0.89411765f, 0.74509805f);
    }

    /// <summary>
    /// Copies references, not contents, so both sides share the same list objects.
    /// </summary>
    private void InitCopyList()
    {
        listCopyDataOneWorld = DataManager.Instanta.listCopyDataOneWorld;
        listCopyDataCateran = DataManager.Instanta.listCopyDataCateran;
        listCopyDataWorldOuter = DataManager.Instanta.listCopyDataWorldOuter;
    }

    void Update()
    {
        CheakFlushCopy();
        actorPlay.Update();
    }

    /// <summary>
    /// 移动检测，达至一定阈值时刷新可视城池
    /// </summary>
    private void CheakFlushCopy()
    {
        offset = -scrollViewTrans.localPosition;
        if (Vector3.Distance(-offset, upPos) > 900)
        {
            upPos = -offset;
            Flush();
        }
    }

    /// <summary>
    /// 刷新可见城池
    /// </summary>
    void Flush()
    {
        // With offset (950,0) the window is x in [-550, 2450) and y in [-1000, 1000).
        limitX_Right = offset.x + 1500f;
        limitX_Left = offset.x - 1500f;
        limitY_Up = offset.y + 1000f;
        limitY_Down = offset.y - 1000f;
        // Cities are refreshed before clouds because IsClearCloud measures clouds against the
        // buttons already in dicCity.
        FlushCity();
        FlushCloud();
        currentCopy.SetActive(false);
        currentCopy.SetActive(true);
        // Only type 1 uses clouds, since PositionPass empties listCloudPos for the other types.
        if (passType == 1)
        {
            CloudsGo.SetActive(false);
            CloudsGo.SetActive(true);
        }
    }

    /// <summary>
    /// Returns clouds that left the window, or that now sit over a city the player can battle, to
    /// the pool, then spawns any listed cloud that is inside the window, not cleared and not
    /// already shown.
    /// </summary>
    void FlushCloud()
    {
        foreach (var item in dicCloud.Keys)
        {
            if (!isBeinArea(item) || IsClearCloud(item))
            {
                listCloudClear.Add(item);
                GameObject one = dicCloud[item];
                ObjectPool.Instance.DestoryObj(one);
            }

        }
        for (int i = 0; i < listCloudClear.Count; i++)
        {
            dicCloud.Remove(listCloudClear[i]);
        }
        listCloudClear.Clear();
        Cloud cloud = new Cloud();
        for (int i = 0; i < listCloudPos.Count; i++)
        {
            cloud = listCloudPos[i];
            if (!dicCloud.ContainsKey(cloud))
            {
                if (isBeinArea(cloud) && !IsClearCloud(cloud))
                {
                    GameObject tempObj = ObjectPool.Instance.AddChild(CloudsGo, cloudPrefab, cloud.pos, Quaternion.Euler(cloud.Rotation));
                    UISprite spriteCloud = tempObj.GetComponent<UISprite>();
                    spriteCloud.spriteName = cloud.cloudIcon;
                    // The rotation is also applied as local Euler angles after spawning, and
                    // MakePixelPerfect sizes the sprite to its new sprite name.
                    tempObj.transform.localEulerAngles = cloud.Rotation;
                    spriteCloud.MakePixelPerfect();
                    dicCloud.Add(cloud, tempObj);
                }
            }
        }
    }

    /// <summary>
    /// cloudRadius is set in PositionPass to (180 + 320) / 4 = 125 before the first Flush.
    /// </summary>
    float cloudWidth = 320f;
    float cloudHeigh = 180f;
    float cloudRadius;
    /// <summary>
    /// Returns the buttons of passes that left the window to the pool, then spawns a button for
    /// each pass of the active type inside the window and fills it through HandlerCopyPass with
    /// that pass's progress entry.
    /// </summary>
    void FlushCity()
    {
        foreach (var item in dicCity.Keys)
        {
            if (!isBeinArea(item))
            {
                listPassDataClear.Add(item);
                GameObject one = dicCity[item];
                ObjectPool.Instance.DestoryObj(one);
            }

        }
        for (int i = 0; i < listPassDataClear.Count; i++)
        {
            dicCity.Remove(listPassDataClear[i]);
        }
        listPassDataClear.Clear();

        PassData passData;
        for (int i = 0; i < listCurrentCopyData.Count; i++)
        {
            passData = listCurrentCopyData[i];
            if (!dicCity.ContainsKey(passData))
            {
                if (isBeinArea(passData))
                {
                    GameObject copy = ObjectPool.Instance.AddChild(currentCopy, passPrefab, passData.pos, Quaternion.identity);
                    dicCity.Add(passData, copy);
                    Pass p = copy.GetComponent<Pass>();
                    DataManager.Instanta.HandlerCopyPass(p, passData, DataManager.Instanta.listCopyInfo.Find(p1 => p1.id == passData.id));
                }
            }
        }
    }

    /// <summary>
    /// A cloud is cleared when its centre is within the city radius plus cloudRadius of a city
    /// whose IsCanBattle result is nonzero. For example, a 200×200 city icon gives a radius of 100,
    /// so clouds within 225 units are cleared.
    /// </summary>
    bool IsClearCloud(Cloud cloud)
    {
        foreach (var item in dicCity.Keys)
        {
            UISprite citySprite = Global.FindChild<UISprite>(dicCity[item].transform, "Button_CityIcon");
            float cityHeigh = citySprite.height;
            float cityWidth = citySprite.width;
            float cityRaduis = (cityHeigh + cityWidth) / 4f;
            bool bo = BattleUIScene.IsCanBattle(item.id) != 0;
            if (Vector3.Distance(item.pos, cloud.pos) <= cityRaduis + cloudRadius && bo)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Bounds are half-open: the left and bottom edges are inside the window, the right and top
    /// edges are not.
    /// </summary>
    bool isBeinArea(Cloud cloud)
    {
        return cloud.pos.x < limitX_Right && cloud.pos.x >= limitX_Left && cloud.pos.y < limitY_Up && cloud.pos.y >= limitY_Down;
    }

    public bool isBeinArea(PassData passData)
    {
        return passData.pos.x < limitX_Right && passData.pos.x >= limitX_Left && passData.pos.y < limitY_Up && passData.pos.y >= limitY_Down;
    }

    /// <summary>
    /// Builds the map for the active type once; it returns early if that map already exists. Types
    /// 2 and 3 are built only when SectionUIScene has opened them, and their map pages are trimmed
    /// to the player's progress.
    /// </summary>
    void JudgeOpenCopy()
    {
        if (passType == 1)
        {
            if (oneWorld_Map)
            {
                return;
            }
            GameObject cateranMapPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/Copy/Map_OneWorld");
            GameObject oneWorldMap = NGUITools.AddChild(scrollViewTrans.gameObject, cateranMapPrefab);
            // The "(Clone)" suffix is removed so the FindChild call by the prefab's name on the
            // next line finds this instance.
            oneWorldMap.name = oneWorldMap.name.Replace("(Clone)", string.Empty);
            UIButton buttonCloseTriggerArea = Global.FindChild<UIButton>(PanelView.transform, "Map_OneWorld");
            buttonCloseTriggerArea.onClick.Add(new EventDelegate(WorldMapOnclick));
            oneWorld_Map = oneWorldMap;
        }
        else if (passType == 3 && SectionUIScene.isOpenWorldOut)
        {
            if (worldOuter_Map)
            {
                return;
            }
            GameObject cateranMapPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/Copy/Map_WorldOuter");
            GameObject worldOuterMap = NGUITools.AddChild(scrollViewTrans.gameObject, cateranMapPrefab);
            worldOuterMap.name = worldOuterMap.name.Replace("(Clone)", string.Empty);
            worldOuter_Map = worldOuterMap;
            fairylandMapCount = LimitMapShow(listCopyDataWorldOuter, worldOuter_Map.transform);
            fairylandFirstX = worldOuter_Map.transform.GetChild(0).localPosition.x;
        }
        else if (passType == 2 && SectionUIScene.isOpenStoryCopy)
        {
            if (cateran_Map)
            {
                return;
            }
            GameObject cateranMapPrefab = Resources.Load<GameObject>("cyletor/NewPrefabs/Copy/Map_Cateran");
            GameObject caterMap = NGUITools.AddChild(scrollViewTrans.gameObject, cateranMapPrefab);
            caterMap.name = caterMap.name.Replace("(Clone)", string.Empty);
            cateran_Map = caterMap;
            storyMapCount = LimitMapShow(listCopyDataCateran, cateran_Map.transform);
            storyFirstX = cateran_Map.transform.GetChild(0).localPosition.x;
        }
    }

    /// <summary>
    /// Works out how many 1280-wide map pages cover the player's progress, destroys the pages past
    /// that count, and removes passes beyond the last kept page from the list passed in. The list
    /// must hold at least one pass. If no pass can be battled, the first sorted pass is used.
    /// </summary>
    private int LimitMapShow(List<PassData> listPassData, Transform mapTrans)
    {
        //对关卡数据按关卡坐标的x进行排序
        List<PassData> copyData = new List<PassData>(listPassData);
        CollectionHelper.Sort<PassData>(copyData, (p1, p2) =>
        {
            if (p1.pos.x < p2.pos.x)
            {
                return true;
            }
            else
            {
                return false;
            }
        });

        int lastBattleIndex = 0;
        //得到已经攻占的关卡中坐标x最大的PassData
        for (int i = copyData.Count - 1; i >= 0; i--)
        {
            if (BattleUIScene.IsCanBattle(copyData[i].id) != 0)
            {
                lastBattleIndex = i;
                break;
            }
        }
        // Worked case: x = 2000 gives 2, then MultipleComputeMapNum(2, 1920, 2000) gives 3; the
        // remainder is (2640 % 1280) / 1280 = 0.0625, so the count stays 3. x = 500 stays at 1,
        // but (1140 % 1280) / 1280 ≈ 0.89 > 0.4 raises it to 2.
        PassData lastBattlePassData = copyData[lastBattleIndex];
        int tpMapNum = 1;
        if (lastBattlePassData.pos.x > 640)
        {
            tpMapNum = tpMapNum + 1;
            tpMapNum = MultipleComputeMapNum(tpMapNum, 1920, (int)lastBattlePassData.pos.x);

        }

        float mod = ((lastBattlePassData.pos.x + 640) % 1280) / 1280;
        if (mod > 0.4)
        {
            tpMapNum++;
        }
        //经过上述计算得到的tpMapNum为需要显示几个城图，则超出数量的城图都销毁。
        int mapChildCount = mapTrans.childCount;
        // Destroys from the highest child index down, so the kept pages are the first tpMapNum
        // children.
        for (int i = mapChildCount; i > tpMapNum; i--)
        {
            Destroy(mapTrans.GetChild(i - 1).gameObject);
            mapChildCount--;
        }
        //将装不下的关卡数据都删除
        float limit = (tpMapNum - 1) * 1280 + 640;
        listPassData.RemoveAll(p => p.pos.x > limit - 100);
        return tpMapNum;
    }

    /// <summary>
    /// Adds one page for each 1280-unit step that pos lies beyond curPos, recursing until pos is at
    /// or before curPos.
    /// </summary>
    int MultipleComputeMapNum(int mapNum, int curPos, int pos)
    {
        if (pos > curPos)
        {
            mapNum = mapNum + 1;
            mapNum = MultipleComputeMapNum(mapNum, curPos + 1280, pos);
        }
        return mapNum;
    }

    /// <summary>
    /// Does nothing until DataManager has copy info. The map must exist before RefreshPass, because
    /// CurrentCopyInfo activates it. The target pass is, in order: skipPassId if it is set and
    /// known; passId after an outer battle; the first follow-up of the latest progress pass, or
    /// that pass itself; or the type's first pass when there is no progress.
    /// </summary>
    void OnEnable()
    {
        isActivate = true;
        if (DataManager.Instanta.listCopyInfo == null)
        {
            return;
        }
        actorPlay.actorUpdateFlag = false;
        JudgeOpenCopy();

        // Overwritten by CurrentCopyInfo inside RefreshPass for the actual passType.
        listCurrentCopyData = listCopyDataOneWorld;
        wealthInfo.SetVisible(true);
        AudioPlay();
        RefreshPass();

        if (skipPassId != -1)
        {
            PassData tempPass = DataManager.Instanta.AnyListCopyData.Find(p => p.id == skipPassId);
            if (tempPass != null)
            {
                switch ((passType))
                {
                    case 1:
                        {
                            int index = listCopyDataOneWorld.FindIndex(p => p.id == skipPassId);
                            reachPassData = listCopyDataOneWorld[index];
                        }
                        break;
                    case 2:
                        {
                            int index = listCopyDataCateran.FindIndex(p => p.id == skipPassId);
                            reachPassData = listCopyDataCateran[index];
                        }
                        break;
                    case 3:
                        {
                            int index = listCopyDataWorldOuter.FindIndex(p => p.id == skipPassId);
                            reachPassData = listCopyDataWorldOuter[index];
                        }
                        break;
                }
            }
        }
        else
        {
            if (currentListCopy.Count > 0)
            {
                if (isBattleOuter)
                {
                    reachPassData = listCurrentCopyData.Find(p => p.id == passId);
                }
                else
                {
                    // The last progress entry is the latest pass reached; a positive first
                    // openBackIds entry points to the next pass, which becomes the target.
                    SCLogicCopyInfo scCopyInfo = currentListCopy[currentListCopy.Count - 1];
                    PassData passD = listCurrentCopyData.Find(p => p.id == scCopyInfo.id);
                    //得到可能打开后续章节的passId
                    int fianlID = scCopyInfo.id;
                    //判断是否有后续关卡
                    if (passD.openBackIds.Length > 0 && passD.openBackIds[0] > 0)
                    {
                        fianlID = (listCurrentCopyData.Find(p => p.id == passD.openBackIds[0])).id;
                    }
                    int index = 0;
                    switch ((passType))
                    {
                        case 1:
                            index = DataManager.Instanta.listCopyDataOneWorld.FindIndex(p => p.id == fianlID);
                            break;
                        case 2:
                            index = DataManager.Instanta.listCopyDataCateran.FindIndex(p => p.id == fianlID);
                            break;
                        case 3:
                            index = DataManager.Instanta.listCopyDataWorldOuter.FindIndex(p => p.id == fianlID);
                            break;
                    }
                    // The index is looked up in the DataManager list for the type, which is the
                    // same list object CurrentCopyInfo put in listCurrentCopyData.
                    reachPassData = listCurrentCopyData[index];
                }
            }
            else
            {
                switch ((passType))
                {
                    case 1:
                        reachPassData = listCopyDataOneWorld[0];
                        break;
                    case 2:
                        reachPassData = listCopyDataCateran[0];
                        break;
                    case 3:
                        reachPassData = listCopyDataWorldOuter[0];
                        break;
                }
            }
        }
        // The record marker is moved to the target pass and shown only for a jump by skipPassId.
        if (skipPassId != -1)
        {
            recordPass.transform.parent.localPosition = reachPassData.pos;
            recordPass.gameObject.SetActive(true);
        }
        else
        {
            recordPass.gameObject.SetActive(false);
        }

        // The background textures for types 2 and 3 are loaded on the first open of that type.
        if (passType == 2 && !storyTexture1)
        {
            storyTexture1 = Resources.Load<Texture>("cyletor/NewPrefabs/Copy/story1");
            storyTexture2 = Resources.Load<Texture>("cyletor/NewPrefabs/Copy/story2");
        }
        else
        {
            if (passType == 3 && !fairylandTexture1)
            {
                fairylandTexture1 = Resources.Load<Texture>("cyletor/NewPrefabs/Copy/fairyland1");
                fairylandTexture2 = Resources.Load<Texture>("cyletor/NewPrefabs/Copy/fairyland2");
            }
        }

        PassData passData = DataManager.Instanta.AnyListCopyData.Find(p => p.id == reachPassData.id);
        PositionPass(passData);
    }

    /// <summary>
    /// 播放城池音乐
    /// </summary>
    public void AudioPlay()
    {
        // Plays the track for the active type only if music is on and that type's track is not
        // already playing.
        if (currntPlayAudio != passType && isPlay)
        {

            switch (passType)
            {
                case 1:
                    GameManager.Instance.AudioManager.PlayBackgroundMusic("Copy_Bg_yttx");
                    currntPlayAudio = 1;
                    break;
                case 2:
                    GameManager.Instance.AudioManager.PlayBackgroundMusic("Copy_Bg_tfsz");
                    currntPlayAudio = 2;
                    break;
                case 3:
                    GameManager.Instance.AudioManager.PlayBackgroundMusic("Copy_Bg_swxj");
                    currntPlayAudio = 3;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Lazily created singleton that remembers which passes a diamond collect was sent for until
    /// the server reply arrives through ResponseHandler.
    /// </summary>
    public class PassDiamondCollect
    {
        static PassDiamondCollect instance;
        public static PassDiamondCollect Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PassDiamondCollect();
                    return instance;
                }
                else
                {
                    return instance;
                }
            }
        }
        List<int> listPassId = new List<int>();
        /// <summary>
        /// True only for a single-pass collect started by putCollect(int); CollectPlay resets it.
        /// </summary>
        bool isManual = false;
        private PassDiamondCollect()
        {

        }

        /// <summary>
        /// Updates every remembered pass, then either plays the scene's particle and adds the
        /// diamonds to the user locally (single collect), or shows the reward through the defense
        /// info panel (batch collect). Afterwards it clears the remembered ids.
        /// </summary>
        public void CollectPlay(int collectDiamondNum)
        {
            for (int i = 0; i < listPassId.Count; i++)
            {
                Play(listPassId[i]);
            }
            GameManager.Instance.AudioManager.PlaySoundEffect("Acquisition-gem");
            if (isManual)
            {
                PassUIScene.Instance.particle.Play();
                GameManager.Instance.UserInfo.diamond += collectDiamondNum;
            }
            else
            {
                DefenseInfoUIScene defenseInfo = UIManager.Instance.GetUI<DefenseInfoUIScene>("Panel_DefenseInfo");
                if (defenseInfo)
                {
                    ParticleSystem gem = Global.FindChild<ParticleSystem>(defenseInfo.camera_Effect, "yi_zuanshi");
                    defenseInfo.btnActivity = false;
                    OneItem item = new OneItem() { id = 2, num = collectDiamondNum };
                    List<OneItem> listItem = new List<OneItem>(1);
                    listItem.Add(item);
                    // The coroutine runs on the scene instance because this nested class is not a
                    // MonoBehaviour.
                    PassUIScene.instance.StartCoroutine(ShowObtain(listItem, defenseInfo));
                    gem.Play();
                }
            }
            WealthInfoUIScene.instanta.RefreshWealthLabel();
            isManual = false;
            listPassId.Clear();
        }

        /// <summary>
        /// Keeps the defense panel's button inactive for two seconds, then shows the obtained items
        /// and refreshes the wealth label one frame later.
        /// </summary>
        IEnumerator ShowObtain(List<OneItem> listItem, DefenseInfoUIScene defenseInfo)
        {
            yield return new WaitForSeconds(2f);
            defenseInfo.btnActivity = true;
            UIManager.Instance.SetVisible<Obtain>("Obtain", true, false).ShowItem(listItem, string.Empty);
            yield return null;
            WealthInfoUIScene.instanta.RefreshWealthLabel();
        }

        /// <summary>
        /// Keeps a reference to the caller's list rather than a copy, and CollectPlay later clears
        /// that same list. An empty list sends nothing.
        /// </summary>
        public void putCollect(List<int> listPassId)
        {
            if (listPassId.Count == 0)
            {
                return;
            }
            List<OneCopyId> listOneCopyId = new List<OneCopyId>();
            foreach (var item in listPassId)
            {
                listOneCopyId.Add(new OneCopyId() { id = item });
            }
            PassUIScene.Instance.SendRequest();
            GameManager.Instance.NetworkManager.SendCollectDiamond(listOneCopyId);
            this.listPassId = listPassId;
        }

        /// <summary>
        /// Collects from one pass, replaces the remembered ids with it and marks the collect as
        /// manual.
        /// </summary>
        public void putCollect(int passId)
        {
            List<OneCopyId> listOneCopyId = new List<OneCopyId>();
            listOneCopyId.Add(new OneCopyId() { id = passId });
            PassUIScene.Instance.SendRequest();
            GameManager.Instance.NetworkManager.SendCollectDiamond(listOneCopyId);
            listPassId.Clear();
            listPassId.Add(passId);
            isManual = true;
        }

        /// <summary>
        /// Resets a pass to the start of a new production cycle: if its button is spawned, it hides
        /// the diamond button, restarts its tweens and zeroes the defend bar. Its progress time is
        /// set to 0 and the current realtime second is stored in dicDefendTime for it.
        /// </summary>
        void Play(int passId)
        {
            Pass tp = null;
            PassData passData = PassUIScene.Instance.listCurrentCopyData.Find(p => p.id == passId);


            if (PassUIScene.Instance.dicCity.ContainsKey(passData))
            {
                tp = PassUIScene.Instance.dicCity[passData].GetComponent<Pass>();
                tp.isOpen = true;
                tp.button_Diamond.gameObject.SetActive(false);
                tp.Label_Num.text = tp.copyData.productionNum.ToString();
                tp.Label_Num.gameObject.SetActive(true);

                tp.tc.ResetToBeginning();
                tp.tp.ResetToBeginning();
                tp.tc.PlayForward();
                tp.tp.PlayForward();

                tp.heroIcon.gameObject.SetActive(true);
                tp.slider_DefendBar.gameObject.SetActive(true);
                tp.slider_DefendBar.value = 0;
                tp.label_DefendTime.text = Global.GetDateTime(passData.productionCycle);
            }
            //修改副本的动态数据
            SCLogicCopyInfo scLoginCopy = DataManager.Instanta.listCopyInfo.Find(p => p.id == passId);
            scLoginCopy.time = 0;
            DataManager.Instanta.dicDefendTime[scLoginCopy.id] = (int)Time.realtimeSinceStartup;
        }
    }
    /// <summary>
    /// Clears static state so a new scene instance starts fresh; the pool is left alone on quit,
    /// since OnApplicationQuit runs before objects are destroyed.
    /// </summary>
    void OnDestroy()
    {
        wealthInfo.SetRenderQ(UIPanel.RenderQueue.Automatic);
        isBattleOuter = false;
        instance = null;
        dicPass.Clear();
        if (!isQuit)
        {
            ObjectPool.Instance.Clears();
        }
        currentSelectPass = null;
        particle = null;
        defSucceed = null;
        recordPass = null;
        scrollViewTrans = null;
        cateran_Map = null;
        oneWorld_Map = null;
        worldOuter_Map = null;
        CloudsGo = null;
        currentCopy = null;
        mOneWorld = null;
        mWorldOuter = null;
        mCateran = null;
        passPrefab = null;
        cloudPrefab = null;
        PanelView = null;
        base.OnDestroy();
    }
    private void OnApplicationQuit()
    {
        isQuit = true;
    }

    /// <summary>
    /// Stops the background music when isPlay is false, resets the skip target and the
    /// playing-track marker, and hides the wealth panel.
    /// </summary>
    void OnDisable()
    {
        isActivate = false;
        if (!isPlay)
        {
            GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
        }
        skipPassId = -1;
        currntPlayAudio = -1;
        UIManager.Instance.SetVisible<WealthInfoUIScene>("Panel_WealthInfo", false, false);
    }

    /// <summary>
    /// 更新金币信息，城池信息
    /// </summary>
    public void RefreshPass()
    {
        if (DataManager.Instanta.listCopyInfo == null)
        {
            return;
        }
        wealthInfo.RefreshWealthLabel();
        CurrentCopyInfo();
    }

    /// <summary>
    /// Hides all three pass roots, then points the progress list, pass list and current root at the
    /// active type and activates its map. That map must already exist, so JudgeOpenCopy runs first.
    /// Type 2 also limits scrolling to horizontal.
    /// </summary>
    private void CurrentCopyInfo()
    {
        mOneWorld.gameObject.SetActive(false);
        mCateran.gameObject.SetActive(false);
        mWorldOuter.gameObject.SetActive(false);
        switch (passType)
        {
            case 1:
                currentListCopy = DataManager.Instanta.listOneWorld;
                listCurrentCopyData = DataManager.Instanta.listCopyDataOneWorld;
                currentCopy = mOneWorld.gameObject;
                oneWorld_Map.SetActive(true);
                break;
            case 2:
                currentListCopy = DataManager.Instanta.listCateran;
                listCurrentCopyData = DataManager.Instanta.listCopyDataCateran;
                currentCopy = mCateran.gameObject;
                cateran_Map.SetActive(true);
                scrollViewTrans.GetComponent<UIScrollView>().movement = UIScrollView.Movement.Horizontal;
                break;
            case 3:
                worldOuter_Map.SetActive(true);
                currentListCopy = DataManager.Instanta.listWorldOuter;
                listCurrentCopyData = DataManager.Instanta.listCopyDataWorldOuter;
                currentCopy = mWorldOuter.gameObject;
                break;
            default:
                break;
        }

        currentCopy.gameObject.SetActive(true);
    }

    /// <summary>
    /// Places a pass's battle marker and its three anchored icons by city icon name; names not
    /// listed keep the defaults (-17,33,0) and (0,100,0), and only "Copy_3_1" moves the battle
    /// marker to x = 0.
    /// </summary>
    public static void AdjustPassPoint(string cityIcon, Pass pass)
    {
        Vector3 defPos = new Vector3(-17, 33, 0);
        Vector3 BasicAnchorPos = new Vector3(0, 100, 0);
        switch (cityIcon)
        {
            case "Copy_1_1":
                defPos = new Vector3(-17, 33, 0);
                BasicAnchorPos = new Vector3(0, 100, 0);
                break;
            case "Copy_1_2":
                break;
            case "Copy_1_3":
                break;
            case "Copy_3_1":
                defPos = new Vector3(0, 33, 0);
                BasicAnchorPos = new Vector3(0, 100, 0);
                break;
        }
        pass.battle.transform.localPosition = defPos;
        pass.button_Diamond.transform.localPosition = BasicAnchorPos;
        pass.heroIcon.transform.localPosition = BasicAnchorPos;
        pass.sprite_CanDefend.transform.localPosition = BasicAnchorPos;
    }

    /// <summary>
    /// 调整关卡显示位置
    /// </summary>
    /// <param name="passData"></param>
    void PositionPass(PassData passData)
    {
        cloudRadius = (cloudHeigh + cloudWidth) / 4f;
        float xTemp = 0;
        float yTemp = 0;
        int mapChildCount = 0;
        int maxNum = 0;

        int realW = UIRoot.list[0].manualWidth;
        int offsetW = UIManager.Instance.ScreenRealWidth;
        int limitW = 0;
        if (realW > offsetW)
        {
            limitW = (realW - offsetW) / 2;
        }
        switch (passType)
        {
            case 1:
                if (listCloudPos.Count == 0)
                {
                    ParserTextToCloud();
                }
                x_RightLimit = 1200 + limitW;
                x_LeftLimit = -1200 - limitW;
                y_UpLimit = 1000;
                y_DownLimit = -1000;

                // For type 1 with limitW 72, x is clamped to ±1356 and y to ±724.
                int xLimit = 1284 + limitW;
                xTemp = Mathf.Clamp(passData.pos.x, -xLimit, xLimit);
                yTemp = Mathf.Clamp(passData.pos.y, -724, 724);
                break;
            case 2:
                listCloudPos.Clear();
                x_RightLimit = 10200 + limitW;
                x_LeftLimit = -30 - limitW;
                y_UpLimit = 1500;
                y_DownLimit = -1500;
                maxNum = cateran_Map.transform.childCount;
                // For types 2 and 3, a map with 3 pages gives 2560, so x is clamped to [-72, 2632]
                // and y stays 0.
                mapChildCount = (maxNum - 1) * 1280;
                xTemp = Mathf.Clamp(passData.pos.x, -limitW, mapChildCount + limitW);
                break;
            case 3:
                listCloudPos.Clear();
                maxNum = worldOuter_Map.transform.childCount;
                mapChildCount = (maxNum - 1) * 1280;
                x_RightLimit = 10200 + limitW;
                x_LeftLimit = -30 - limitW;
                y_UpLimit = 1500;
                y_DownLimit = -1500;
                xTemp = Mathf.Clamp(passData.pos.x, -limitW, mapChildCount + limitW);
                break;
            default:
                break;
        }

        // The clip offset moves opposite to the scroll position so the panel's visible area
        // follows the content.
        scrollViewTrans.localPosition = new Vector3(-xTemp, -yTemp, 0);
        PanelView.clipOffset = new Vector2(xTemp, yTemp);


        offset = -scrollViewTrans.localPosition;
        // upPos is matched to the new position so Update does not flush again straight away; Flush
        // is called directly instead.
        upPos = -offset;
        Flush();
        StartCoroutine(ReView(xTemp, yTemp));
    }

    /// <summary>
    /// Releases any press on the scroll view after a frame, then at the end of the next frame pulls
    /// the view back inside its bounds in case the clamped target overshoots them.
    /// </summary>
    IEnumerator ReView(float x, float y)
    {
        yield return null;
        scrollViewTrans.GetComponent<UIScrollView>().Press(false);
        yield return new WaitForEndOfFrame();
        scrollViewTrans.GetComponent<UIScrollView>().RestrictWithinBounds(true);

        PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(ModelFuncControlGuide.GateLineKey);
    }

    /// <summary>
    /// Shows the battle marker while the attempts used are fewer than the allowed count: with
    /// attnum 2 and everyAttNum 3 it is shown.
    /// </summary>
    void ShowBattleTween(Pass pass, SCLogicCopyInfo copyInfo, PassData passData)
    {
        if (copyInfo.attnum < passData.everyAttNum)
        {
            pass.battle.SetActive(true);
        }
        else
        {
            pass.battle.SetActive(false);
        }

    }

    /// <summary>
    /// A tap on the map background collapses the selected pass's buttons by playing their tweens in
    /// reverse, and clears the selection.
    /// </summary>
    private void WorldMapOnclick()
    {
        if (currentSelectPass != null)
        {
            currentSelectPass.buttonsPosition.PlayReverse();
            currentSelectPass.buttonsColor.PlayReverse();
            currentSelectPass = null;
        }
    }

    /// <summary>
    /// Enables or disables the button's collider; an empty spriteName keeps the current sprite.
    /// </summary>
    public void ButtonShowHide(UIButton button, bool b, string spriteName)
    {
        button.GetComponent<BoxCollider>().enabled = b;
        if (spriteName != string.Empty)
        {
            button.GetComponent<UISprite>().spriteName = spriteName;
        }
        DefendLabelHideShow(button, b);
    }

    void DefendLabelHideShow(UIButton button, bool acti)
    {
        Pass p = button.GetComponentInParent<Pass>();
        if (acti)
        {
            p.labelDefend.SetActive(true);
        }
        else
        {
            p.labelDefend_H.SetActive(false);
        }
    }

    /// <summary>
    /// Handles the diamond-collect reply: the collected amount drives CollectPlay and is reported
    /// to the profiler tool as a bonus.
    /// </summary>
    protected override void ResponseHandler(SCPackage package)
    {
        int goldenNum = package.body.copyop.bindcollect.num;
        PassDiamondCollect.Instance.CollectPlay(goldenNum);
        ChannelManager.Instance.profilerTool.GiveDiamonBonus(goldenNum, LanguageMgr.Get(R.Strings.txtFBZhuSJl));
    }
}
