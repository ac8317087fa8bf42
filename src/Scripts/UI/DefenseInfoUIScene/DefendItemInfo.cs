/*
 * One row of the defended-city list. Awake finds its labels and wires the explore and give-up
 * buttons. Before a click, the owner must assign copyInfo (per-city state: id, attnum, star),
 * passData (pass settings: useFood, everyAttNum) and defendInfoScene. Explore checks the VIP
 * level, food and remaining attempts, then reports a battle result straight through BattleOverPort
 * using up to nine positioned heroes; otherwise it opens a buy panel. Give-up goes through a
 * confirm box to ForgoDefense, which sends copyInfo via the DefenseInfoUIScene and marks this row
 * for destruction.
 */
using System.Collections.Generic;
using UnityEngine;

public class DefendItemInfo : UINetwork
{
    /// <summary>
    /// 城池名称
    /// </summary>
    public UILabel label_CityName;
    /// <summary>
    /// 守城武将姓名
    /// </summary>
    public UILabel label_GeneralName;
    /// <summary>
    /// 驻守天数
    /// </summary>
    public UILabel label_DayNum;
    /// <summary>
    /// 探索剩余次数
    /// </summary>
    public UILabel label_SurpExploreCount;
    /// <summary>
    /// 城池部分关卡信息
    /// </summary>
    public warprotocol.SCLogicCopyInfo copyInfo;

    /// <summary>
    /// 防守军队界面
    /// </summary>
    public DefenseInfoUIScene defendInfoScene;

    /// <summary>
    /// 副本数据
    /// </summary>
    public PassData passData;



    void Awake()
    {
        // Children are looked up by name, so the row prefab must contain these exact names.
        label_CityName = Global.FindChild<UILabel>(transform, "Label_CityName");
        label_GeneralName = Global.FindChild<UILabel>(transform, "Label_GeneralName");
        label_DayNum = Global.FindChild<UILabel>(transform, "Label_DayNum");
        label_SurpExploreCount = Global.FindChild<UILabel>(transform, "Label_SurpExploreCount");
        UIButton btn_Forgo = Global.FindChild<UIButton>(transform, "Button_Forgo");
        UIButton btn_EnterInto = Global.FindChild<UIButton>(transform, "Button_EnterInto");
        btn_Forgo.onClick.Add(new EventDelegate(ForgoOnClick));
        btn_EnterInto.onClick.Add(new EventDelegate(EnterIntoOnClick));
    }

    /// <summary>
    /// 探索按钮回调
    /// </summary>
    void EnterIntoOnClick()
    {
        // Stops here when the VIP check fails.
        if (!DefenseInfoUIScene.VipOpenJudge(12, "一鍵探索"))
        {
            return;
        }
        defendInfoScene.curItem = this;
        BattleUIScene.isYeplore = true;
        int needFood = passData.useFood;
        
        BattleUIScene.canAttNum = 1;
        // isYeplore was just set, so all remaining attempts are used. Example: useFood 5,
        // everyAttNum 10, attnum 7 gives canAttNum 3 and needFood 15.
        if (BattleUIScene.isYeplore)
        {
            BattleUIScene.canAttNum = passData.everyAttNum - copyInfo.attnum;
            needFood *= BattleUIScene.canAttNum;
        }
        // With no attempts left, canAttNum is zero or negative, so this check passes and the
        // buy-attack branch below runs.
        if (GameManager.Instance.UserInfo.food >= needFood)
        {
            if (copyInfo.attnum < passData.everyAttNum)
            {
                GameManager.Instance.AudioManager.PlaySoundEffect("Copy_PassClick");
                int i=0;
                List<Hero> listHero = new List<Hero>();
                List<SoldierData> listSolider = new List<SoldierData>();
                // Takes heroes from the first nine HeroPos entries and pairs each with its soldier
                // data by soldier type.
                foreach (var item in GameManager.Instance.HeroPos.Keys)
                {
                    if (i < 9)
                    {
                        Hero a = GameManager.Instance.HeroList.Find(p => p.id == GameManager.Instance.HeroPos[item].heroid);
                        SoldierData soldierData = DataManager.Instanta.GetSoldierDataByTypeId(a.soldiertypeid);
                        listSolider.Add(soldierData);
                        listHero.Add(a);
                    }
                    else
                    {
                        break;
                    }
                    i++;
                }
                BattleUIScene.isExplor = true;
                BattleUIScene.battlePassId = copyInfo.id;
                PassUIScene.passId = copyInfo.id;
                if (PassUIScene.Instance.recordPass != null)
                {
                    PassUIScene.Instance.recordPass.gameObject.SetActive(false);
                }
                // The result is reported directly, with a battle time derived from the city's star
                // count, instead of playing a battle.
                BattleOverPort.BattleResult(BattleUIScene.GetBattleTimeByStar(copyInfo.star), true, listHero.ToArray(), listSolider.ToArray());
            }
            else
            {
                PromptBoxUIScene.SetBuyAttack(copyInfo);
                UIManager.Instance.SetVisible("Panel_BuyAttPromptBox");
            }
        }
        else
        {
            DiamondConvertUIScene.buyType = (int)RechargeDetailType.ExplorNum;
            // Closing the convert panel resets the multi-attempt statics that were set above.
            UIManager.Instance.SetVisible("Panel_DiamondConvert").closeHandler = ((s) =>
            {
                BattleUIScene.isYeplore = false;
                BattleUIScene.canAttNum = 1;
            });
        }
    }
    void PromptHandler(BattleUIScene.Prompt prompt)
    {
        // Opens the battle panel with the defense panel as its return target.
        UIManager.Instance.SetVisible<BattleUIScene>("Panel_Battle").SetRetrueSuperior(RESOURCES_LOAD_PREFABS.Panel_DefenseInfo);
    }

    /// <summary>
    /// 放弃按钮回调
    /// </summary>
    void ForgoOnClick()
    {
        RechargeBox rechargeBox = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox");
        rechargeBox.Content.text = "主公放棄駐守城池將無法收割鑽石哦";
        // ForgoDefense runs only when the player confirms.
        rechargeBox.commonHandler = ForgoDefense;
        rechargeBox.canelLabel.text = "取消";
        rechargeBox.confirmLabel.text = "確認";
    }

    /// <summary>
    /// 放弃城池
    /// </summary>
    public void ForgoDefense()
    {
        var defenseInfoUI = UIManager.Instance.GetUI<DefenseInfoUIScene>("Panel_DefenseInfo");
        // The DefenseInfoUIScene holds this row as waitDestroyItem while the give-up request is
        // sent.
        defenseInfoUI.waitDestroyItem = gameObject;
        defenseInfoUI.Send(copyInfo);
    }

    void OnDestroy()
    {
        label_CityName = null;
        label_GeneralName = null;
        label_DayNum = null;
        label_SurpExploreCount = null;
        copyInfo = null;
        defendInfoScene = null;
    }
}
