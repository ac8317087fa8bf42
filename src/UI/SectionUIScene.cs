/*
 * Drives three tabs that switch the pass map between the one world, underworld and network copy
 * modes, with PassUIScene.passType as the shared state that decides which tab is highlighted. Each
 * click checks that its mode is new and, for the two gated modes, unlocked. It then destroys the
 * other modes' maps, clears every tab and map through DisDuplicate, highlights its own tab, sets
 * passType and cycles PassUIScene's visibility. The static isOpenWorldOut and isOpenStoryCopy
 * properties decide the locks and also record the stage named in the locked-mode tip.
 */
using UnityEngine;
using GameData;
using warprotocol;

public class SectionUIScene : UIScene {

	private UISprite mOneWorld_Icon;
	private UISprite mWorldOuter_Icon;
	private UISprite mCateran_Icon;
    private UILabel mOneWorld_Font;
    private UILabel mWorldOuter_Font;
    private UILabel mCateran_Font;
    private GameObject OneWorldShow;
    private GameObject WorldOuterFairylandShow;
    private GameObject WarpathCateranShow;
    private GameObject oneWorld;
    private GameObject worldOuter;
    private GameObject Cateran;
    private GameObject Sprite_Cateran;
    private GameObject Sprite_WorldOut;

    /// <summary>
    /// Filled by isOpenStoryCopy while the underworld mode is locked, with the one-world stage
    /// whose clearing unlocks it; it keeps its last value once the mode opens.
    /// </summary>
    public static PassData cateranOpenCondition;
    /// <summary>
    /// Filled by isOpenWorldOut the same way for the network copy mode.
    /// </summary>
    public static PassData WorldOutOpenCondition;

    /// <summary>
    /// Outline colors given to every tab label in the unselected state; the fields without the
    /// suffix are the selected state that LabelShow applies.
    /// </summary>
    private float effectR_H;
    private float effectG_H;
    private float effectB_H;
    private float effectA_H;
    private float effectR;
    private float effectG;
    private float effectB;
    private float effectA;

    /// <summary>
    /// Text colors, unselected here and selected below; only green and blue differ between the two.
    /// </summary>
    private float R_H;
    private float G_H;
    private float B_H;
    private float R;
    private float G;
    private float B;

    public GameObject oneWorld_particleGo;  //一世界按钮特效
    public GameObject cateran_particleGo;//乱世群雄按钮特效
    public GameObject worldOuter_particleGo;//世界之外按钮特效

    private InterfaceUIScene interfa;
    protected override void AwakeInit()
	{
        // Runs first so the three mode roots exist before DisDuplicate hides them.
        InitDuplicate();
        isShow = true;
        
        OneWorldShow = Global.FindChild(transform, "Button_OneWorld/OneWorld");
        WorldOuterFairylandShow = Global.FindChild(transform, "Button_WorldOuterFairyland/WorldOuterFairyland");
        WarpathCateranShow = Global.FindChild(transform, "Button_WarpathCateran/WarpathCateran");
		
        GetWidget("Button_OneWorld").OnMouseClick += OneWorldOnClick;
        GetWidget("Button_WorldOuterFairyland").OnMouseClick += WorldOuterOnClick;
        GetWidget("Button_WarpathCateran").OnMouseClick += CateranOnClick;

        //一世界特效
        oneWorld_particleGo = Global.FindChild(OneWorldShow.transform, "OneWorldNewPlay");
        //乱世群雄
        cateran_particleGo = Global.FindChild(WarpathCateranShow.transform, "Sprite_Cateran_NewPlay");
        //世界之外特效
        worldOuter_particleGo = Global.FindChild(WorldOuterFairylandShow.transform, "Sprite_WorldOuter_NewPlay");

        Sprite_Cateran = Global.FindChild(transform, "Sprite_Cateran");
        Sprite_WorldOut = Global.FindChild(transform, "Sprite_WorldOut");

		// Icons and labels come from each tab's inner child, the same object whose active state
		// JudgeOpenCopy toggles.
		mOneWorld_Icon = OneWorldShow.GetComponent<UISprite>();
		mWorldOuter_Icon = WorldOuterFairylandShow.GetComponent<UISprite>();
		mCateran_Icon = WarpathCateranShow.GetComponent<UISprite>();

        mOneWorld_Font = OneWorldShow.GetComponentInChildren<UILabel>();
        mWorldOuter_Font = WorldOuterFairylandShow.GetComponentInChildren<UILabel>();
        mCateran_Font = WarpathCateranShow.GetComponentInChildren<UILabel>();

        // Colors are stored as 0–1 floats, so 95 becomes about 0.373.
        effectR_H = 95f / 255f;
        effectG_H = 57f / 255f;
        effectB_H = 13f / 255f;
        effectA_H = 200f / 255f;

        effectR = 102f / 255f;
        effectG = 46f / 255f;
        effectB = 9f / 255f;
        effectA = 200f / 255f;

        R_H = 251f / 255f;
        G_H = 203f / 255f;
        B_H = 146f / 255f;

        R = 251f / 255f;
        G = 217f / 255f;
        B = 115f / 255f;
	}
    
    /// <summary>
    /// JudgeOpenCopy runs only here, so the lock sprites show the state at first start; the click
    /// handlers re-read the properties themselves.
    /// </summary>
    void Start()
    {
        AdaptScreen();
        interfa = UIManager.Instance.GetUI<InterfaceUIScene>("Panel_InterfaceButton");
        JudgeOpenCopy();
    }

	/// <summary>
	/// Resets all three tabs to the unselected look, then highlights the one matching passType; a
	/// passType outside the three cases leaves every tab unselected.
	/// </summary>
	void OnEnable()
	{
        oneWorld_particleGo.SetActive(false);
        cateran_particleGo.SetActive(false);
        worldOuter_particleGo.SetActive(false);

        mOneWorld_Icon.spriteName = "200232";
        mWorldOuter_Icon.spriteName = "200232";
        mCateran_Icon.spriteName = "200232";
        //字体效果
        mOneWorld_Font.effectColor = new Color(effectR_H, effectG_H, effectB_H, effectA_H);
        mWorldOuter_Font.effectColor = new Color(effectR_H, effectG_H, effectB_H, effectA_H);
        mCateran_Font.effectColor = new Color(effectR_H, effectG_H, effectB_H, effectA_H);
        //字体颜色
        mOneWorld_Font.color = new Color(R_H, G_H, B_H);
        mWorldOuter_Font.color = new Color(R_H, G_H, B_H);
        mCateran_Font.color = new Color(R_H, G_H, B_H);
        switch (PassUIScene.passType)
		{
            case Const.ONE_WORLD_ENUM://一世界相关设置
                oneWorld_particleGo.SetActive(true);////开启按钮特效
                mOneWorld_Icon.spriteName = "200231";
                LabelShow(mOneWorld_Font);
				break;
            case Const.WORLD_UNDERWORLD_ENUM://乱军群雄相关设置
                cateran_particleGo.SetActive(true);
                mCateran_Icon.spriteName = "200231";
                LabelShow(mCateran_Font);
                break;
            case Const.NETWORK_COPY_ENUM://世界之外相关设置
                worldOuter_particleGo.SetActive(true);
                mWorldOuter_Icon.spriteName = "200231";
                LabelShow(mWorldOuter_Font);
                break;
		}
	}

    //副本是否开启,true已开启
    public static bool FBOpne(int passId)
    {
        // Unknown ids count as closed, the two gated types defer to their unlock property, and
        // every other type, such as one world, counts as open.
        PassData pd = DataManager.Instanta.AnyListCopyData.Find(p => p.id == passId);
        if (pd == null)
        {
            return false;
        }
        if (pd.type == Const.WORLD_UNDERWORLD_ENUM)
        {
            return isOpenStoryCopy;
        }
        if (pd.type == Const.NETWORK_COPY_ENUM)
        {
            return isOpenWorldOut;
        }
        
        return true;
    }
    //世界之外副本是否已开启
    public static bool isOpenWorldOut
    {
        get
        {
            // Unlocked when the copyOpen stage of the first world-outer entry appears in
            // listOneWorld; listCopyDataWorldOuter must hold at least one entry. Reading this has
            // a side effect: while locked, it stores that stage from listCopyDataOneWorld in
            // WorldOutOpenCondition.
            int worldOutCopyOpen = DataManager.Instanta.listCopyDataWorldOuter[0].copyOpen;
            int index = DataManager.Instanta.listOneWorld.FindIndex(p1 => p1.id == worldOutCopyOpen);
            bool isOpen = index != -1;
            if (!isOpen)
            {
                WorldOutOpenCondition = DataManager.Instanta.listCopyDataOneWorld.Find(p => p.id == worldOutCopyOpen);
            }
            return isOpen;
        }
    }
    //乱世屯田是否已开启
    public static bool isOpenStoryCopy
    {
        get
        {
            // Same rule as isOpenWorldOut, using the first cateran entry and filling
            // cateranOpenCondition.
            int caternCopyOpen = DataManager.Instanta.listCopyDataCateran[0].copyOpen;
            int index = DataManager.Instanta.listOneWorld.FindIndex(p1 => p1.id == caternCopyOpen);
            bool isOpen = index != -1;
            if (!isOpen)
            {
                cateranOpenCondition = DataManager.Instanta.listCopyDataOneWorld.Find(p => p.id == caternCopyOpen);
            }
            return isOpen;
        }
    }
    /// <summary>
    /// Each gated mode shows either its lock sprite or its tab child, never both.
    /// </summary>
    public void JudgeOpenCopy()
    {
        if (isOpenWorldOut)//世界之外副本是否开启
        {
            Sprite_WorldOut.SetActive(false);
            WorldOuterFairylandShow.gameObject.SetActive(true);
        }
        else
        {
            Sprite_WorldOut.SetActive(true);
            WorldOuterFairylandShow.gameObject.SetActive(false);
        }
        if (isOpenStoryCopy)//判定乱世群雄副本是否开启
        {
            Sprite_Cateran.SetActive(false);
            WarpathCateranShow.gameObject.SetActive(true);
        }
        else
        {
            Sprite_Cateran.SetActive(true);
            WarpathCateranShow.gameObject.SetActive(false);
        }
    }
    //字体颜色设置
    private void LabelShow(UILabel label)
    {
        // Only OnEnable and DisDuplicate set the unselected colors back.
        label.effectColor = new Color(effectR, effectG, effectB, effectA);
        label.color = new Color(R, G, B);
    }

    //初始化副本
    void InitDuplicate()
    {
        // Panel_Pass is searched two levels above this panel, so the hierarchy depth matters;
        // DisDuplicate hides the three mode roots found under it.
        Transform panel_Pass = Global.FindChild<Transform>(transform.parent.parent, "Panel_Pass");
        oneWorld = Global.FindChild(panel_Pass, "OneWorld");
        worldOuter = Global.FindChild(panel_Pass, "WorldOuter");
        Cateran = Global.FindChild(panel_Pass, "Cateran");
    }
    //一世界
    private void OneWorldOnClick(UISceneWidget widget)
    {
        // Ignores clicks on the current mode; one world has no unlock check.
        if (PassUIScene.passType == Const.ONE_WORLD_ENUM) return;
        if (PassUIScene.Instance.cateran_Map)
        {
            // The other modes' maps are destroyed outright, while this mode's map is reactivated;
            // DisDuplicate below hides it again before PassUIScene is cycled.
            GameObject.Destroy(PassUIScene.Instance.cateran_Map);
        }
        if (PassUIScene.Instance.worldOuter_Map)
        {
            GameObject.Destroy(PassUIScene.Instance.worldOuter_Map);
        }
        if (PassUIScene.Instance.oneWorld_Map)
        {
            PassUIScene.Instance.oneWorld_Map.SetActive(true);
        }
        
        PassUIScene.isBattleOuter = false;
        // Clouds show only for one world, and its scroll view moves freely while the other modes
        // scroll horizontally.
        PassUIScene.Instance.CloudsGo.SetActive(true);
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        DisDuplicate();
        oneWorld_particleGo.SetActive(true);
        PassUIScene.Instance.scrollViewTrans.GetComponent<UIScrollView>().movement = UIScrollView.Movement.Unrestricted;
        mOneWorld_Icon.spriteName = "200231";
        LabelShow(mOneWorld_Font);
        // passType is set before the hide and show cycle, so PassUIScene comes back under the new
        // mode.
        PassUIScene.passType = Const.ONE_WORLD_ENUM;
        PassUIScene.Instance.actorPlay.CannelActor();

        PassUIScene.Instance.SetVisible(false);
        PassUIScene.Instance.SetVisible(true);
        // interfa is fetched in Start, so these calls need Start to have run.
        interfa.RotationTween();
        interfa.ShowDefend();
    }
    //世界之外
    private void WorldOuterOnClick(UISceneWidget widget)
    {
        if (PassUIScene.passType == Const.NETWORK_COPY_ENUM) return;
        // When locked, reading isOpenWorldOut has just filled WorldOutOpenCondition, whose name
        // goes into the tip, and nothing else changes.
        if (!isOpenWorldOut)
        {
            string tip = "通關" + WorldOutOpenCondition.name + "才能開啟此副本";
            QuickPromptUIScene quickPrompt = UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true, false);
            quickPrompt.msg = tip;
            return;
        }
        if (PassUIScene.Instance.cateran_Map)
        {
            GameObject.Destroy(PassUIScene.Instance.cateran_Map);
        }
        if (PassUIScene.Instance.oneWorld_Map)
        {
            GameObject.Destroy(PassUIScene.Instance.oneWorld_Map);
        }
        if (PassUIScene.Instance.worldOuter_Map)
        {
            PassUIScene.Instance.worldOuter_Map.SetActive(true);
        }
        UIScrollView scroll = PassUIScene.Instance.scrollViewTrans.GetComponent<UIScrollView>();

        PassUIScene.isBattleOuter = false;
        PassUIScene.Instance.CloudsGo.SetActive(false);
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        DisDuplicate();
        worldOuter_particleGo.SetActive(true);
        scroll.movement = UIScrollView.Movement.Horizontal;
        PassUIScene.passType = Const.NETWORK_COPY_ENUM;
        PassUIScene.Instance.actorPlay.CannelActor();
        mWorldOuter_Icon.spriteName = "200231";
        LabelShow(mWorldOuter_Font);

        PassUIScene.Instance.SetVisible(false);
        PassUIScene.Instance.SetVisible(true);
        interfa.RotationTween();
        interfa.ShowDefend();
    }
    //乱军群雄
    private void CateranOnClick(UISceneWidget widget)
    {
        if (PassUIScene.passType == Const.WORLD_UNDERWORLD_ENUM) return;

        // Same lock handling as the network copy tab, with the tip naming cateranOpenCondition.
        if (!isOpenStoryCopy)
        {
            string tip = "通關" + cateranOpenCondition.name + "才能開啟此副本";
            QuickPromptUIScene quickPrompt = UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt", true, false);
            quickPrompt.msg = tip;
            return;
        }
        if (PassUIScene.Instance.worldOuter_Map)
        {
            GameObject.Destroy(PassUIScene.Instance.worldOuter_Map);
        }
        if (PassUIScene.Instance.oneWorld_Map)
        {
            GameObject.Destroy(PassUIScene.Instance.oneWorld_Map);
        }
        if (PassUIScene.Instance.cateran_Map)
        {
            PassUIScene.Instance.cateran_Map.SetActive(true);
        }
        PassUIScene.isBattleOuter = false;
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        PassUIScene.Instance.CloudsGo.SetActive(false);
        DisDuplicate();
        cateran_particleGo.SetActive(true);
        PassUIScene.Instance.scrollViewTrans.GetComponent<UIScrollView>().movement = UIScrollView.Movement.Horizontal;
        PassUIScene.passType = Const.WORLD_UNDERWORLD_ENUM;
        PassUIScene.Instance.actorPlay.CannelActor();
        mCateran_Icon.spriteName = "200231";
        LabelShow(mCateran_Font);

        PassUIScene.Instance.SetVisible(false);
        PassUIScene.Instance.SetVisible(true);
        interfa.RotationTween();
        interfa.ShowDefend();
    }

    //切换副本之前消除副本
    private void DisDuplicate()
    {
        // Clears every mode's effect, root object and map and restores the unselected icons and
        // colors, so the caller only has to switch its own tab on.
        oneWorld_particleGo.SetActive(false);
        cateran_particleGo.SetActive(false);
        worldOuter_particleGo.SetActive(false);

        oneWorld.SetActive(false);
        worldOuter.SetActive(false);
        Cateran.SetActive(false);

        if (PassUIScene.Instance.oneWorld_Map)
        {
            PassUIScene.Instance.oneWorld_Map.SetActive(false);
        }
        if (PassUIScene.Instance.cateran_Map)
        {
            PassUIScene.Instance.cateran_Map.SetActive(false);
        }
        if (PassUIScene.Instance.worldOuter_Map)
        {
            PassUIScene.Instance.worldOuter_Map.SetActive(false);
        }
        mOneWorld_Icon.spriteName = "200232";
        mWorldOuter_Icon.spriteName = "200232";
        mCateran_Icon.spriteName = "200232";
        //字体效果
        mOneWorld_Font.effectColor = new Color(effectR_H, effectG_H, effectB_H, effectA_H);
        mWorldOuter_Font.effectColor = new Color(effectR_H, effectG_H, effectB_H, effectA_H);
        mCateran_Font.effectColor = new Color(effectR_H, effectG_H, effectB_H, effectA_H);
        //字体颜色
        mOneWorld_Font.color = new Color(R_H, G_H, B_H);
        mWorldOuter_Font.color = new Color(R_H, G_H, B_H);
        mCateran_Font.color = new Color(R_H, G_H, B_H);
    }

    void OnDestroy()
	{
        // Runs the base cleanup first, then drops the cached references.
        base.OnDestroy();
        mOneWorld_Icon = null;
        mWorldOuter_Icon = null;
        mCateran_Icon = null;
        mOneWorld_Font = null;
        mWorldOuter_Font = null;
        mCateran_Font = null;
        OneWorldShow = null;
        WorldOuterFairylandShow = null;
        WarpathCateranShow = null;
        oneWorld = null;
        worldOuter = null;
        Cateran = null;
        Sprite_Cateran = null;
        Sprite_WorldOut = null;

        oneWorld_particleGo = null;
        cateran_particleGo = null;
        worldOuter_particleGo = null;

        interfa = null;
	}
}
