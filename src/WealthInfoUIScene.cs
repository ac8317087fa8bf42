/*
 * Displays the player's gold, food and diamond totals, with a plus button beside each. The labels
 * are filled from UserInfo whenever the panel is enabled and whenever another scene calls
 * RefreshWealthLabel. The gold and food buttons set a buy type and then open the diamond
 * conversion panel, while the diamond button destroys several open panels and loads the recharge
 * screen. InActiveClick and ActiveClick detach and reattach all three click handlers.
 */
using UnityEngine;
using warprotocol;
using GameData;
using RechargeSystem;

/*场景类，WealthInfoUIScene，此类不要删除*/
public class WealthInfoUIScene : UIScene
{
    /// <summary>
    /// Set in AwakeInit to the latest instance that woke.
    /// </summary>
    public static WealthInfoUIScene instanta;
	private UISceneWidget mButton_GoldAdd;
	private UISceneWidget mButton_FoodAdd;
	private UISceneWidget mButton_DiamondAdd;

	private UILabel gold;
	private UILabel food;
	private UILabel diamond;

	protected override void AwakeInit()
	{
		isShow = true;
		instanta = this;
		gold = Global.FindChild<UILabel>(transform, "Gold/Label_Value");
		food = Global.FindChild<UILabel>(transform, "Food/Label_Value");
		diamond = Global.FindChild<UILabel>(transform, "Diamond/Label_Value");
		mButton_GoldAdd = GetWidget("Button_GoldAdd");
		mButton_FoodAdd = GetWidget("Button_FoodAdd");
		mButton_DiamondAdd = GetWidget("Button_DiamondAdd");

        // The diamond button is shown only when the constant-parameter table holds this key with
        // num equal to 1. Otherwise it stays hidden but still receives its handler.
        if (GameManager.Instance.LocalPBConstParaProperty.ContainsKey(64) && GameManager.Instance.LocalPBConstParaProperty[64].num == 1)
            mButton_DiamondAdd.gameObject.SetActive(true);
        else
            mButton_DiamondAdd.gameObject.SetActive(false);
		mButton_GoldAdd.OnMouseClick += GoldAddOnClick;
		mButton_FoodAdd.OnMouseClick += FoodAddOnClick;
		mButton_DiamondAdd.OnMouseClick += DiamondAddOnClick;
	}
	void Start()
	{
		AdaptScreen();
    }
	void OnEnable()
	{
		RefreshWealthLabel();	
	}
	/// <summary>
	/// 刷新财富Label
	/// </summary>
	public void RefreshWealthLabel()
	{
		gold.text = GameManager.Instance.UserInfo.gold.ToString();
		food.text = GameManager.Instance.UserInfo.food.ToString();
		diamond.text = GameManager.Instance.UserInfo.diamond.ToString();
	}

	private void GoldAddOnClick(UISceneWidget widget)
	{
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        // Set before the panel is shown, so the value is in place when it opens.
        DiamondConvertUIScene.buyType = 1;
		UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true);
	}
	private void FoodAddOnClick(UISceneWidget widget)
	{
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        DiamondConvertUIScene.buyType = 6;
        UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert", true);
    }
	private void DiamondAddOnClick(UISceneWidget widget)
	{
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
        ArmyStoreUIScene scene = UIManager.Instance.GetUI<ArmyStoreUIScene>("Panel_ArmyStore");
        // The shop panel, army main panel, UICopy object and active scene are all destroyed before
        // the recharge prefab is loaded under the UI root.
        if (scene != null && scene.shopPanel)
        {
            Destroy(scene.shopPanel);
            var uiarmyMain = UIManager.Instance.GetUI("Panel_ArmyMain");
            if (uiarmyMain)
            {
                Destroy(uiarmyMain.gameObject);
            }
        }
        var uicopy = UIRoot.list[0].transform.Find("Camera/UICopy");
        if (uicopy)
            Destroy(uicopy.gameObject);
        UIManager.Instance.DestoryActiveScene();
        RechargeUIControl rechargeUIControl = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeUIControl>();
        GameObject obj = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
        // The freshly loaded main city object is handed over as the panel that recharge returns
        // to.
        rechargeUIControl.SetReturnPanel(obj);
	}

    public void InActiveClick()
    {
        // Assigning null drops every handler on these widgets, not only the three added by this
        // class.
        mButton_GoldAdd.OnMouseClick = null;
        mButton_FoodAdd.OnMouseClick = null;
        mButton_DiamondAdd.OnMouseClick = null;
    }
    public void ActiveClick()
    {
        // Uses +=, so calling this twice without InActiveClick in between attaches each handler
        // twice, and one click then runs it twice.
        mButton_GoldAdd.OnMouseClick += GoldAddOnClick;
        mButton_FoodAdd.OnMouseClick += FoodAddOnClick;
        mButton_DiamondAdd.OnMouseClick += DiamondAddOnClick;
    }
}
