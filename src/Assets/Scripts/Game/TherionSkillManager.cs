/*
 * Shows four skill slots, where child i of TherionList is bound to skill id 143001 + i. Each slot
 * reads its level from TherionSkillDictionary and looks up its config under the id text followed
 * by the level. From that it shows the name, description, progress toward the upgrade cost item,
 * and stars. Start and Update keep the currency labels current. An upgrade click either redirects
 * to another screen when items are short or sends a request. On a successful reply, the cost is
 * deducted locally, the level is raised and the slots are rebuilt. skillIndex carries the chosen
 * slot from the click to the reply.
 */
using System.Collections.Generic;
using UnityEngine;
using warprotocol;
using System;
using GameData;
using RechargeSystem;
using NewerGuider;
using XTool;

public class TherionSkillManager : GameBehaviour
{
    /// <summary>
    /// Slot index parsed from the clicked slot's Index label and read again when the upgrade reply
    /// arrives.
    /// </summary>
    private int skillIndex = 0;
    public GameObject TherionList;
    private GameObject ReturnBtn;
    private List<Plunder> PlunderList;

    // Use this for initialization
    void Start()
    {
        this.transform.Find("FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold.ToString();
        this.transform.Find("FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond.ToString();
        this.transform.Find("FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food.ToString();
        // The pay button is shown only when PayBtnOnOff is exactly 1.
        if (GameManager.Instance.PayBtnOnOff == 1)
        {
            this.transform.Find("FramePanel/Top/Gems/PayBtn").gameObject.SetActive(true);
        }
        else
        {
            this.transform.Find("FramePanel/Top/Gems/PayBtn").gameObject.SetActive(false);
        }
        
        MakeTherionSkillReportList();
        ReturnBtn = transform.Find("FramePanel/Top/ReturnBtn").gameObject;
        // The guide setup is deferred by 0.1 s rather than run inside Start.
        LeanTween.delayedCall(0.1f, (System.Action)(() =>
        {
            PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
        }));
    }

    /// <summary>
    /// Restores the return button hidden before redirecting to CopyTeamManager. On the first enable
    /// it is still null, because OnEnable runs before Start assigns it.
    /// </summary>
    private void OnEnable()
    {
        if (ReturnBtn != null)
        {
            ReturnBtn.gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Finds and rewrites the three labels every frame, so currency changes made elsewhere show
        // without a refresh call.
        this.transform.Find("FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold.ToString();
        this.transform.Find("FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond.ToString();
        this.transform.Find("FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food.ToString();
    }

    public void OnClickButton(GameObject go)
    {
        if (go.name != "ReturnBtn" && go.name != "CloseBtn")
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
        }

        XDebug.Log("xxxx" + go.name);
        // A plus button is identified by its parent's name: Coins sets buy type 1 and Foods sets
        // 6. Both open the convert panel with an empty confirm handler.
        if (go.name == "PlusBtn")
        {
            switch (go.transform.parent.name)
            {
                case "Coins":
                    DiamondConvertUIScene.buyType = 1;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert").
                        _confirmHandler = new System.Action(() =>
                    { 
                    });
                    break;
                case "Foods":
                    DiamondConvertUIScene.buyType = 6;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert").
                        _confirmHandler = new System.Action(() =>
                    { });
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (go.name)
            {
                case "PayBtn":
                    // Opens the recharge panel under the first UIRoot, hands it the main city
                    // prefab as its return target, then destroys this screen.
                    RechargeUIControl recharge = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge],
                   UIRoot.list[0].transform).GetComponent<RechargeUIControl>();
                    GameObject prefab = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
                    recharge.SetReturnPanel(prefab);
                    Destroy(gameObject);
                    break;
                case "RisingStarBtn":
                    // The bar's value is owned divided by needed, so below 1 means too few items.
                    // The player is sent to CopyTeamManager, with this screen recorded to reopen,
                    // and no request is sent.
                    if (go.transform.parent.Find("StarLevelBar").GetComponent<UISlider>().value < 1)
                    {
                        ReturnBtn.gameObject.SetActive(false);
                        CopyTeamManager.OpenUIPrefabName = RESOURCES_LOAD_PREFABS.TherionSkillManager;
                        LoadPrefab(RESOURCES_LOAD_PREFABS.CopyTeamManager, gameObject);
                        return;
                    }
                    // int.Parse throws if the Index label is not a plain integer.
                    skillIndex = int.Parse(go.transform.parent.Find("Index").GetComponent<UILabel>().text);
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendTherionSkillRisingStarReq(skillIndex);
                    break;
                case "SkillIcon":
                    if (go.transform.parent.Find("SkillDescribe").gameObject.activeSelf)
                    {
                        go.transform.parent.Find("SkillDescribe").gameObject.SetActive(false);
                    }
                    else
                    {
                        go.transform.parent.Find("SkillDescribe").gameObject.SetActive(true);
                    }
                    break;
                case "CloseBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Close01);
                    go.transform.parent.gameObject.SetActive(false);
                    break;
                case "ReturnBtn":
                    GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Return);
                    XDebug.Log("xxxx返回上一层");
                    LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                    break;
                
            }
        }
    }

    /// <summary>
    /// Toggles the Masking child and shows the revenge button to match, placed 100 units to the
    /// right of the clicked object.
    /// </summary>
    private void PlunderGuardCity(GameObject go)
    {
        go.transform.Find("Masking").gameObject.SetActive(!go.transform.Find("Masking").gameObject.activeSelf);
        go.transform.parent.Find("PlunderRevengeBtn").gameObject.SetActive(go.transform.Find("Masking").gameObject.activeSelf);
        go.transform.parent.Find("PlunderRevengeBtn").localPosition = new Vector3(go.transform.localPosition.x + 100, go.transform.localPosition.y, go.transform.localPosition.z);
    }

    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        XDebug.Log("xxxx成功接受消息处理" + packet.head.cmd);
        switch (packet.head.cmd)
        {
            // The cost is read for the level before the increment. The first '|' segment has the
            // form id:count, e.g. "5001:3" takes 3 from item 5001, clamped at 0. The level is
            // raised only when a cost exists, and the slots are then rebuilt.
            case CS_CMD.CS_REQ_CMD_SKILL_UP_LV_REQ:
                XDebug.Log("xxxx升级军师技能" + GameManager.Instance.TherionSkillDictionary[143001 + skillIndex]);
                int level = GameManager.Instance.TherionSkillDictionary[143001 + skillIndex];
                PBSkillProperty pbSkill = GameManager.Instance.LocalPBSkillDictionary[(143001 + skillIndex).ToString() + level];
                string cost = pbSkill.Consumption.Split('|')[0];
                if (!string.IsNullOrEmpty(cost))
                {
                    int id = int.Parse(cost.Substring(0, cost.IndexOf(':')));
                    string num = cost.Substring(cost.IndexOf(':') + 1);
                    GameManager.Instance.ItemDictionary[id].num -= int.Parse(num);
                    if (GameManager.Instance.ItemDictionary[id].num <= 0)
                    {
                        GameManager.Instance.ItemDictionary[id].num = 0;
                    }
                    GameManager.Instance.TherionSkillDictionary[143001 + skillIndex]++;
                    MakeTherionSkillReportList();
                }
                break;
        }
    }

    public void MakeTherionSkillReportList()
    {
        // Exactly four slots; skill 143001 at level 2 uses the config key "1430012".
        for (int i = 0; i < 4; i++)
        {
            int level = GameManager.Instance.TherionSkillDictionary[143001 + i];
            PBSkillProperty pbSkill = GameManager.Instance.LocalPBSkillDictionary[(143001 + i).ToString() + level];
            TherionList.transform.GetChild(i).Find("SkillNameText").GetComponent<UILabel>().text = pbSkill.Name;
            TherionList.transform.GetChild(i).Find("SkillDescribe/NameText").GetComponent<UILabel>().text = pbSkill.Name;
            // In the description, '*' is replaced by Percent and '-' by Duration.
            TherionList.transform.GetChild(i).Find("SkillDescribe/DescribeText").GetComponent<UILabel>().text = pbSkill.Description.Replace("*", pbSkill.Percent.ToString()).Replace("-", pbSkill.Duration.ToString());


            string cost = pbSkill.Consumption.Split('|')[0];
            if (!string.IsNullOrEmpty(cost))
            {
                int id = int.Parse(cost.Substring(0, cost.IndexOf(':')));
                string num = cost.Substring(cost.IndexOf(':') + 1);
                // E.g. 3 owned of 5 needed gives 0.6 and the label "3/5". A value below 1 turns
                // the button into the redirect shown in OnClickButton.
                TherionList.transform.GetChild(i).Find("StarLevelBar").GetComponent<UISlider>().value = GameManager.Instance.ItemDictionary[id].num / float.Parse(num);
                TherionList.transform.GetChild(i).Find("StarLevelBar/value").GetComponent<UILabel>().text = string.Format("{0}/{1}", GameManager.Instance.ItemDictionary[id].num, num);
                if (TherionList.transform.GetChild(i).Find("StarLevelBar").GetComponent<UISlider>().value < 1)
                {
                    TherionList.transform.GetChild(i).Find("RisingStarBtn/Name").GetComponent<UILabel>().text = "前往";
                }
            }
            else
            {
                // An empty cost is treated as fully upgraded: the bar is filled, fixed text is
                // shown and the button is hidden.
                TherionList.transform.GetChild(i).Find("StarLevelBar").GetComponent<UISlider>().value = 1;
                TherionList.transform.GetChild(i).Find("StarLevelBar/value").GetComponent<UILabel>().text = "已达满星";
                TherionList.transform.GetChild(i).Find("RisingStarBtn").gameObject.SetActive(false);
            }

            TherionList.transform.GetChild(i).Find("SkillIcon").GetComponent<UISprite>().spriteName = "Skill_" + (143001 + i);
            // Hides Star0 to Star9, then shows the first level stars.
            for (int j = 0; j < 10; j++)
            {
                TherionList.transform.GetChild(i).Find("Top/Stars/Star" + j).gameObject.SetActive(false);
            }
            for (int j = 0; j < level; j++)
            {
                TherionList.transform.GetChild(i).Find("Top/Stars/Star" + j).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Drops the held references and unloads assets no longer in use.
    /// </summary>
    private void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    private void ClearAll()
    {
        TherionList = null;
        ReturnBtn = null;
    }
}
