/*
 * Shows the first-recharge reward panel. On wake it labels the main button by whether the user has
 * made a first charge. It then parses the reward string of the quest of type 23 into id/count
 * arrays and fills a grid with one cell per shown reward. A click either replaces this panel with
 * the recharge panel, which returns to the main city, or sends a mission-reward request for that
 * quest. When ResponseHandler runs for the reply, it shows the rewards, sets the static isGetHero
 * flag read by CanReward, and locks the button.
 */
using UnityEngine;
using System.Collections.Generic;
using RechargeSystem;
using warprotocol;
using GameData;
using System;

/// <summary>
/// 首次充值界面
/// </summary>
public class FirstRechargeUIScene : UIScene
{
    /// <summary>
    /// Each entry is the int array parsed from one reward segment: index 0 is used as the item id
    /// and index 1 as the count. Skipped entries also stay here, so ResponseHandler passes every
    /// reward on.
    /// </summary>
    private List<int[]> listReward = new List<int[]>();
    /// <summary>
    /// Static, so the flag outlives this panel; ResponseHandler sets it true and CanReward reads
    /// it.
    /// </summary>
    public static bool isGetHero = false;

    /// <summary>
    /// Set in InitProp; its id is the only one sent in the reward request.
    /// </summary>
    private PBQuestProperty property;
    private UILabel Label_TotalValue;
    /// <summary>
    /// ChangeState clears this after the reward reply; from then on, clicks on the main button
    /// return at once.
    /// </summary>
    private bool EnlistActive = true;

    protected override void AwakeInit()
    {
        GetWidget("Btn_SumValueMoney").OnMouseClick = SumValueMoneyOnClick;
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;

        Label_TotalValue = Global.FindChild<UILabel>(transform, "Label_TotalValue");
        // Without a first charge the button leads to recharging; with one, it claims the reward.
        if (!GameManager.Instance.UserInfo.isFirstCharge)
        {
            GetWidget("Btn_SumValueMoney").GetComponentInChildren<UILabel>().text = "花點小錢";
        }
        else
        {
            GetWidget("Btn_SumValueMoney").GetComponentInChildren<UILabel>().text = "領取獎勵";
        }
        InitProp();
    }

    void Start()
    {
        AdaptScreen();
    }

    public static bool CanReward()
    {
        // True only after a first charge while isGetHero is still false, meaning no reward reply
        // has been handled since it was last false.
        return GameManager.Instance.UserInfo.isFirstCharge && !isGetHero;
    }

    /// <summary>
    /// 初始化数据(物品数据)
    /// </summary>
    private void InitProp()
    {
        property = GameManager.Instance.LocalPBMission.QuestList.Find(p => p.type == 23);
        // DataManager.TrimEnd splits the reward string on '|', and each segment is split on ':'
        // into ints; for example, a segment "5:10" becomes {5, 10}, shown as the icon for id 5
        // with count 10.
        string[] propsStrings = DataManager.Instanta.TrimEnd(property.reward, '|');
        for (int i = 0; i < propsStrings.Length; i++)
        {
            int[] tempProp = DataManager.Instanta.StrConvertInts(propsStrings[i], ':');
            listReward.Add(tempProp);
        }

        UIGrid Grid_Prop = Global.FindChild<UIGrid>(transform, "Grid_Prop");
        // The grid's first child is the template: the first shown reward reuses it, and each later
        // one is a copy added under the grid.
        GameObject go = Grid_Prop.GetChild(0).gameObject;
        bool isOne = true;
        for (int i = 0; i < listReward.Count; i++)
        {
            int[] prop = listReward[i];
            // Rewards with ids from 110001 to 119999 get no cell but remain in listReward.
            if (110001 <= prop[0] && prop[0] <= 119999)
            {
                continue;
            }
            if (isOne)
            {
                SetProp(go, listReward[i]);
            }
            else
            {
                GameObject prefab = NGUITools.AddChild(Grid_Prop.gameObject, go);
                SetProp(prefab, listReward[i]);
            }
            // Reached only for shown rewards, so skipped ids at the start don't use up the
            // template cell.
            isOne = false;
        }
    }

    private void SetProp(GameObject go, int[] props)
    {
        // The cell's own sprite takes the first name returned for the id, and its Label_Num child
        // takes the count at index 1.
        UISprite Sprite_Icon = go.GetComponent<UISprite>();
        UILabel Label_Num = Global.FindChild<UILabel>(go.transform, "Label_Num");
        string[] nameString = ExtraHelper.GetIconById(props[0]);
        Sprite_Icon.spriteName = nameString[0];
        Label_Num.text = props[1].ToString();
    }

    /// <summary>
    /// 是否领取
    /// </summary>
    private void ChangeState()
    {
        EnlistActive = false;
        // Called only from ResponseHandler; the path points to the main button's label.
        Global.FindChild<UILabel>(transform, "Btn_SumValueMoney/Label").text = "已領取";
    }

    void SumValueMoneyOnClick(UISceneWidget widget)
    {
        if (!EnlistActive)
        {
            return;
        }
        if (!GameManager.Instance.UserInfo.isFirstCharge)
        {
            // With no first charge yet, this panel is destroyed and the recharge panel is loaded
            // under the first UI root, with the loaded main city set as its return panel.
            Destroy(gameObject);
            RechargeUIControl control = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeUIControl>();
            GameObject go = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
            control.SetReturnPanel(go);
        }
        else
        {
            // The static mission flag is set to the quest type before the requests go out.
            MissionFlagExecu.MissionFlag = 23;
            SendRequest();
            List<int> list = new List<int>();
            list.Add(property.id);
            GameManager.Instance.NetworkManager.SendGetMissionRewardReq(list);
        }
    }

    protected override void ResponseHandler(SCPackage package)
    {
        // Every parsed reward is passed here, including ids left out of the grid.
        Obtain.ShowItemOrHero(listReward, null);
        isGetHero = true;
        ChangeState();

        MainCityManarge.Instance.RefreshTradeBtnGroupState();
    }

    void OnDestroy()
    {
        // The top frame's atlas texture and main texture are unloaded before the base cleanup
        // runs; the panel prefab is released last.
        Resources.UnloadAsset(Global.FindChild<UISprite>(transform, "FramePanel/Top/Sprite").atlas.texture);
        Resources.UnloadAsset(Global.FindChild<UITexture>(transform, "FramePanel/Top/Texture").mainTexture);
        Label_TotalValue = null;
        base.OnDestroy();
        UIManager.Instance.ReleasePrefab(RESOURCES_LOAD_PREFABS.Panel_FirstRecharge);
    }
}
