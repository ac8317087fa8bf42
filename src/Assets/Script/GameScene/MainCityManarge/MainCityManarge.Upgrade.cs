/*
 * Keeps the main city screen in step with the player's progress and sends the related network
 * requests. SystemOpen compares the player level with a threshold per feature. It shows or hides
 * each building's lock label, and enables or disables each menu button with a matching sprite
 * swap. It then calls RefreshStateEmperor and RefreshActiveProblemSolvings, so one call redraws
 * the throne panel and the answer-box icons too. UpgradeDetection checks a building's configured
 * upgrade condition and stores the looked-up Building and PBCityProperty in shared fields.
 * RestorationUpgradeConsume puts a held cost back into gold or food.
 */
using UnityEngine;
using GameData;
using System.Collections.Generic;
using GameTool;
using System;
using warprotocol;

public partial class MainCityManarge : GameBehaviour{

    /// <summary>
    /// Writes the message, then enables and rewinds the fade tweens on both the text and its
    /// backing texture. Rewinding is what lets a repeated message fade in again from the start:
    /// enabling alone would leave a tween that already finished at its end value.
    /// </summary>
    private void UpgradeAffirmUIText(string content)
    {
        BottomGroup.Find("UpgradeAffirmUI/Content").GetComponent<UILabel>().text = content;
        BottomGroup.Find("UpgradeAffirmUI/Content").GetComponent<TweenAlpha>().enabled = true;
        BottomGroup.Find("UpgradeAffirmUI/Content").GetComponent<TweenAlpha>().ResetToBeginning();
        BottomGroup.Find("UpgradeAffirmUI/Texture").GetComponent<TweenAlpha>().enabled = true;
        BottomGroup.Find("UpgradeAffirmUI/Texture").GetComponent<TweenAlpha>().ResetToBeginning();
    }

    /// <summary>
    /// Destroys every object held in goList, then empties the list so later calls neither keep nor
    /// destroy stale references.
    /// </summary>
    private void DestroyGameObject()
    {
        foreach (var item in goList)
        {
            UnityEngine.GameObject.Destroy(item);
        }

        goList.Clear();
    }

    /// <summary>
    /// Every check uses &gt;=, so a feature opens at exactly its threshold. With lv 10 and a
    /// threshold of 10, the label is hidden. With lv 9, the label reads the threshold, for example
    /// "城防10級開啟".
    /// </summary>
    private void SystemOpen()
    {
        // City buildings only toggle their ExplainText label. Their input and sprites are left as
        // they are.
        if (GameManager.Instance.UserInfo.lv>= CityDefenceOpenLevle)
        {
            CityDefence.transform.Find("Building/ExplainText").gameObject.SetActive(false);
        }
        else
        {
            CityDefence.transform.Find("Building/ExplainText").gameObject.SetActive(true);
            CityDefence.transform.Find("Building/ExplainText").GetComponent<UILabel>().text = string.Format("城防{0}級開啟", CityDefenceOpenLevle);
        }
        

        if (GameManager.Instance.UserInfo.lv >= BarracksOpenLevle)
        {
            Barracks.transform.Find("Building/ExplainText").gameObject.SetActive(false);
        }
        else
        {
            Barracks.transform.Find("Building/ExplainText").gameObject.SetActive(true);
            Barracks.transform.Find("Building/ExplainText").GetComponent<UILabel>().text = string.Format("兵營{0}級開啟", BarracksOpenLevle);
        }
        if (GameManager.Instance.UserInfo.lv >= ShopOpenLevle)
        {
            Shop.transform.Find("Building/ExplainText").gameObject.SetActive(false);
        }
        else
        {
            Shop.transform.Find("Building/ExplainText").gameObject.SetActive(true);
            Shop.transform.Find("Building/ExplainText").GetComponent<UILabel>().text = string.Format("商店{0}級開啟", ShopOpenLevle);
        }
        if (GameManager.Instance.UserInfo.lv >= WillPlatformOpenLevle)
        {
            WillPlatform.transform.Find("Building/ExplainText").gameObject.SetActive(false);
        }
        else
        {
            WillPlatform.transform.Find("Building/ExplainText").gameObject.SetActive(true);
            WillPlatform.transform.Find("Building/ExplainText").GetComponent<UILabel>().text = string.Format("點將臺{0}級開啟", WillPlatformOpenLevle);
        }
        if (GameManager.Instance.UserInfo.lv >= ArmyGroupOpenLevle)
        {
            ArmyGroup.transform.Find("Building/ExplainText").gameObject.SetActive(false);
        }
        else
        {
            ArmyGroup.transform.Find("Building/ExplainText").gameObject.SetActive(true);
            ArmyGroup.transform.Find("Building/ExplainText").GetComponent<UILabel>().text = string.Format("軍團{0}級開啟", ArmyGroupOpenLevle);
        }
        if (GameManager.Instance.UserInfo.lv >= TurnBackOpenLevle)
        {
            TurnBack.transform.Find("Building/ExplainText").gameObject.SetActive(false);
        }
        else
        {
            TurnBack.transform.Find("Building/ExplainText").gameObject.SetActive(true);
            TurnBack.transform.Find("Building/ExplainText").GetComponent<UILabel>().text = string.Format("轉生{0}級開啟", TurnBackOpenLevle);
        }

        // Menu buttons change three things together: the BoxCollider, so a locked button no longer
        // receives touches; the lock label; and the background sprite, which switches between an
        // unlocked and a locked sprite name.
        if (GameManager.Instance.UserInfo.lv >= LawUpgradeOpenLevle)
        {
            BottomGroup.Find("MenuBtnGroup/LawUpgradeBtn").GetComponent<BoxCollider>().enabled = true;
            BottomGroup.Find("MenuBtnGroup/LawUpgradeBtn/ExplainText").gameObject.SetActive(false);
            BottomGroup.Find("MenuBtnGroup/LawUpgradeBtn/Background").GetComponent<UISprite>().spriteName = "23218";
        }
        else
        {
            // The label text is set before the label is activated, so it never shows with an old
            // value.
            BottomGroup.Find("MenuBtnGroup/LawUpgradeBtn").GetComponent<BoxCollider>().enabled = false;
            BottomGroup.Find("MenuBtnGroup/LawUpgradeBtn/ExplainText").GetComponent<UILabel>().text = string.Format("{0}級開啟", LawUpgradeOpenLevle);
            BottomGroup.Find("MenuBtnGroup/LawUpgradeBtn/ExplainText").gameObject.SetActive(true);
            BottomGroup.Find("MenuBtnGroup/LawUpgradeBtn/Background").GetComponent<UISprite>().spriteName = "23192";
        }

        if (GameManager.Instance.UserInfo.lv>= BackpackOpenLevle)
        {
            BottomGroup.Find("MenuBtnGroup/BackpackBtn").GetComponent<BoxCollider>().enabled = true;
            BottomGroup.Find("MenuBtnGroup/BackpackBtn/ExplainText").gameObject.SetActive(false);
            BottomGroup.Find("MenuBtnGroup/BackpackBtn/Background").GetComponent<UISprite>().spriteName = "201046";
        }
        else
        {
            BottomGroup.Find("MenuBtnGroup/BackpackBtn").GetComponent<BoxCollider>().enabled = false;
            BottomGroup.Find("MenuBtnGroup/BackpackBtn/ExplainText").GetComponent<UILabel>().text = string.Format("{0}級開啟", BackpackOpenLevle);
            BottomGroup.Find("MenuBtnGroup/BackpackBtn/ExplainText").gameObject.SetActive(true);
            BottomGroup.Find("MenuBtnGroup/BackpackBtn/Background").GetComponent<UISprite>().spriteName = "23193";
        }

        if (GameManager.Instance.UserInfo.lv >= WorldBossOpenLevle)
        {
            BottomGroup.Find("MenuBtnGroup/WorldBossBtn").GetComponent<BoxCollider>().enabled = true;
            BottomGroup.Find("MenuBtnGroup/WorldBossBtn/ExplainText").gameObject.SetActive(false);
            BottomGroup.Find("MenuBtnGroup/WorldBossBtn/Background").GetComponent<UISprite>().spriteName = "23215";
        }
        else
        {
            BottomGroup.Find("MenuBtnGroup/WorldBossBtn").GetComponent<BoxCollider>().enabled = false;
            BottomGroup.Find("MenuBtnGroup/WorldBossBtn/ExplainText").GetComponent<UILabel>().text = string.Format("{0}級開啟", WorldBossOpenLevle);
            BottomGroup.Find("MenuBtnGroup/WorldBossBtn/ExplainText").gameObject.SetActive(true);
            BottomGroup.Find("MenuBtnGroup/WorldBossBtn/Background").GetComponent<UISprite>().spriteName = "23198";
        }

        if (GameManager.Instance.UserInfo.lv >= TravelOpenLevle)
        {
            BottomGroup.Find("MenuBtnGroup/TravelBtn").GetComponent<BoxCollider>().enabled = true;
            BottomGroup.Find("MenuBtnGroup/TravelBtn/ExplainText").gameObject.SetActive(false);
            BottomGroup.Find("MenuBtnGroup/TravelBtn/Background").GetComponent<UISprite>().spriteName = "23201";
        }
        else
        {
            BottomGroup.Find("MenuBtnGroup/TravelBtn").GetComponent<BoxCollider>().enabled = false;
            BottomGroup.Find("MenuBtnGroup/TravelBtn/ExplainText").GetComponent<UILabel>().text = string.Format("{0}級開啟", TravelOpenLevle);
            BottomGroup.Find("MenuBtnGroup/TravelBtn/ExplainText").gameObject.SetActive(true);
            BottomGroup.Find("MenuBtnGroup/TravelBtn/Background").GetComponent<UISprite>().spriteName = "23195";

        }



        // The arena button sits under FootGroup, not MenuBtnGroup, but follows the same three-part
        // pattern.
        if (GameManager.Instance.UserInfo.lv >= ArenaOpenLevle)
        {
            BottomGroup.Find("FootGroup/ArenaBtn").GetComponent<BoxCollider>().enabled = true;
            BottomGroup.Find("FootGroup/ArenaBtn/ExplainText").gameObject.SetActive(false);
            BottomGroup.Find("FootGroup/ArenaBtn/Background").GetComponent<UISprite>().spriteName = "23217";
        }
        else
        {
            BottomGroup.Find("FootGroup/ArenaBtn").GetComponent<BoxCollider>().enabled = false;
            BottomGroup.Find("FootGroup/ArenaBtn/ExplainText").GetComponent<UILabel>().text = string.Format("{0}級開啟", ArenaOpenLevle);
            BottomGroup.Find("FootGroup/ArenaBtn/ExplainText").gameObject.SetActive(true);
            BottomGroup.Find("FootGroup/ArenaBtn/Background").GetComponent<UISprite>().spriteName = "23199";
        }

        // The Sanguo and Paradise buttons depend on SectionUIScene flags, not on the player level.
        // Only their sprite changes; their collider and label are not touched here.
        if (SectionUIScene.isOpenStoryCopy)
        {
            BottomGroup.Find("MenuBtnGroup/SanguoBtn/Background").GetComponent<UISprite>().spriteName = "23216";
        }
        else
        {
            BottomGroup.Find("MenuBtnGroup/SanguoBtn/Background").GetComponent<UISprite>().spriteName = "23200";
        }

        if (SectionUIScene.isOpenWorldOut)
        {
            BottomGroup.Find("MenuBtnGroup/ParadiseBtn/Background").GetComponent<UISprite>().spriteName = "23213";
        }
        else
        {
            BottomGroup.Find("MenuBtnGroup/ParadiseBtn/Background").GetComponent<UISprite>().spriteName = "23214";
        }

        if (GameManager.Instance.UserInfo.lv >= BeastSkillBtnOpenLevle)
        {
            BottomGroup.Find("MenuBtnGroup/TherionSkillBtn").GetComponent<BoxCollider>().enabled = true;
            BottomGroup.Find("MenuBtnGroup/TherionSkillBtn/ExplainText").gameObject.SetActive(false);
            BottomGroup.Find("MenuBtnGroup/TherionSkillBtn/Background").GetComponent<UISprite>().spriteName = "40030";
        }
        else
        {
            BottomGroup.Find("MenuBtnGroup/TherionSkillBtn").GetComponent<BoxCollider>().enabled = false;
            BottomGroup.Find("MenuBtnGroup/TherionSkillBtn/ExplainText").GetComponent<UILabel>().text = string.Format("{0}級開啟", BeastSkillBtnOpenLevle);
            BottomGroup.Find("MenuBtnGroup/TherionSkillBtn/ExplainText").gameObject.SetActive(true);
            BottomGroup.Find("MenuBtnGroup/TherionSkillBtn/Background").GetComponent<UISprite>().spriteName = "40036";
        }

        // The plunder, stronghold and team-copy buttons live under MeleePlayGroup and use the same
        // level gating.
        if (GameManager.Instance.UserInfo.lv >= PlunderOpenLevle)
        {
            BottomGroup.Find("MeleePlayGroup/PlunderBtn").GetComponent<BoxCollider>().enabled = true;
            BottomGroup.Find("MeleePlayGroup/PlunderBtn/ExplainText").gameObject.SetActive(false);
            BottomGroup.Find("MeleePlayGroup/PlunderBtn/Background").GetComponent<UISprite>().spriteName = "200893";
        }
        else
        {
            BottomGroup.Find("MeleePlayGroup/PlunderBtn").GetComponent<BoxCollider>().enabled = false;
            BottomGroup.Find("MeleePlayGroup/PlunderBtn/ExplainText").GetComponent<UILabel>().text = string.Format("{0}級開啟", PlunderOpenLevle);
            BottomGroup.Find("MeleePlayGroup/PlunderBtn/ExplainText").gameObject.SetActive(true);
            BottomGroup.Find("MeleePlayGroup/PlunderBtn/Background").GetComponent<UISprite>().spriteName = "23206";
        }

        if (GameManager.Instance.UserInfo.lv >= StrongholdOpenLevle)
        {
            BottomGroup.Find("MeleePlayGroup/StrongholdBtn").GetComponent<BoxCollider>().enabled = true;
            BottomGroup.Find("MeleePlayGroup/StrongholdBtn/ExplainText").gameObject.SetActive(false);
            BottomGroup.Find("MeleePlayGroup/StrongholdBtn/Background").GetComponent<UISprite>().spriteName = "200733";
        }
        else
        {
            BottomGroup.Find("MeleePlayGroup/StrongholdBtn").GetComponent<BoxCollider>().enabled = false;
            BottomGroup.Find("MeleePlayGroup/StrongholdBtn/ExplainText").GetComponent<UILabel>().text = string.Format("{0}級開啟", StrongholdOpenLevle);
            BottomGroup.Find("MeleePlayGroup/StrongholdBtn/ExplainText").gameObject.SetActive(true);
            BottomGroup.Find("MeleePlayGroup/StrongholdBtn/Background").GetComponent<UISprite>().spriteName = "23205";
        }

        if (GameManager.Instance.UserInfo.lv >= CopyTeamOpenLevle)
        {
            BottomGroup.Find("MeleePlayGroup/CopyTeamBtn").GetComponent<BoxCollider>().enabled = true;
            BottomGroup.Find("MeleePlayGroup/CopyTeamBtn/ExplainText").gameObject.SetActive(false);
            BottomGroup.Find("MeleePlayGroup/CopyTeamBtn/Background").GetComponent<UISprite>().spriteName = "201053";
        }
        else
        {
            BottomGroup.Find("MeleePlayGroup/CopyTeamBtn").GetComponent<BoxCollider>().enabled = false;
            BottomGroup.Find("MeleePlayGroup/CopyTeamBtn/ExplainText").GetComponent<UILabel>().text = string.Format("{0}級開啟", CopyTeamOpenLevle);
            BottomGroup.Find("MeleePlayGroup/CopyTeamBtn/ExplainText").gameObject.SetActive(true);
            BottomGroup.Find("MeleePlayGroup/CopyTeamBtn/Background").GetComponent<UISprite>().spriteName = "23204";
        }

        // These two refreshes run after the gating, so any caller of SystemOpen also gets an
        // up-to-date throne panel and answer-box row.
        RefreshStateEmperor();
        RefreshActiveProblemSolvings();
    }

    /// <summary>
    /// When WeekTableOpenJudge(10) is true, it picks one icon and shows one answer box per
    /// unanswered slot. Otherwise it hides every box. The children of ActiveProblemSolvings are
    /// addressed by index, so their order must match the boxplace numbers.
    /// </summary>
    public void RefreshActiveProblemSolvings()
    {
        Transform parentTr = transform.Find("CenterPanel/CenterScrollView/ActiveProblemSolvings");

        if (WeekTableOpenJudge(10))
        {
            // Default icon, used when no festival is running at NowTime.
            string icon = "40015";
            List<PBfestivalProperty> mList = GameManager.Instance.LocalPBfestival.festivalList;

            for (int i = 0; i < mList.Count; i++)
            {
                // Both bounds are strict, so a festival is not active at exactly its star or end
                // time. The first matching entry wins, because the loop breaks there.
                if (GameManager.Instance.NowTime > mList[i].star && GameManager.Instance.NowTime < mList[i].end)
                {
                    icon = mList[i].icon.ToString();
                    break;
                }
            }

            // Slot i is shown when no questionrec entry has boxplace i, and hidden when one does.
            // Example: with AnswerInfoCount 3 and an entry for boxplace 1, children 0 and 2 are
            // shown and child 1 is hidden. The parent needs at least AnswerInfoCount children for
            // GetChild to succeed.
            for (int i = 0; i < GameManager.Instance.AnswerInfoCount; i++)
            {
                if (BoxAnswerUIScene.answerInfo.questionrec.Find(x => x.boxplace == i) == null)
                {
                    parentTr.GetChild(i).GetComponent<UISprite>().spriteName = icon;
                    // Resizes the widget to the native size of the icon just set, so a festival
                    // icon keeps its own proportions.
                    parentTr.GetChild(i).GetComponent<UISprite>().MakePixelPerfect();

                    parentTr.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    parentTr.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        else  //时间未开
        {
            // Hides every child, including any beyond AnswerInfoCount. The activeSelf check skips
            // objects that are already hidden.
            foreach (var item in parentTr)
            {
                if (((Transform)item).gameObject.activeSelf)
                    ((Transform)item).gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Redraws the throne panel. All Handle buttons are hidden first, so only the buttons chosen
    /// below end up visible.
    /// </summary>
    public void RefreshStateEmperor()
    {

        foreach (Transform item in ThroneBeastIcon.transform.Find("Handle"))
        {
            item.gameObject.SetActive(false);
        }

        string rankTime = String.Empty;
        // JudgeWeek fills rankTime from the Openinga value of the entry with key 5 in
        // LocalPBZhoulihdDictionary. That text goes into the weekly opening label.
        JudgeWeek(GameManager.Instance.LocalPBZhoulihdDictionary[5].Openinga, ref rankTime);

        ThroneBeastIcon.transform.Find("OpenTimeText").GetComponent<UILabel>().text = string.Format("每週{0}開啟",rankTime);

        // Example: ThroneTimeRemaining 1000 and NowTime 1200 give -200, so the result branch runs.
        // ThroneTimeRemaining 1500 gives 300, so the battle label shows instead.
        int distanceTime = GameManager.Instance.ThroneTimeRemaining - GameManager.Instance.NowTime;
        //做决定的时间
        if (distanceTime <= 0)
        {
            ThroneBeastIcon.transform.Find("BattleLabel").gameObject.SetActive(false);

            // With no CurrEmperorText, the emperor text is hidden and every Handle button stays
            // hidden from the reset above.
            if (GameManager.Instance.CurrEmperorText!=null)
            {
                ThroneBeastIcon.transform.Find("CurrEmperorText").gameObject.SetActive(true);

                ThroneBeastIcon.transform.Find("CurrEmperorText").GetComponent<UILabel>().text = GameManager.Instance.CurrEmperorText;

                // Rank 0 gets the broadcast and award buttons. Rank 1 gets broadcast and kowtow.
                // Any other rank gets privilege and kowtow. Exactly two buttons are shown in each
                // case.
                if (GameManager.Instance.UserInfo.throneRank==0)
                {
                    ThroneBeastIcon.transform.Find("Handle/EmperorBroadcastBtn").gameObject.SetActive(true);
                    ThroneBeastIcon.transform.Find("Handle/EmperorAwardBtn").gameObject.SetActive(true);
                }
                else if (GameManager.Instance.UserInfo.throneRank == 1)
                {

                    ThroneBeastIcon.transform.Find("Handle/EmperorBroadcastBtn").gameObject.SetActive(true);
                    ThroneBeastIcon.transform.Find("Handle/SubjectsKowtowBtn").gameObject.SetActive(true);
                }
                else
                {

                    ThroneBeastIcon.transform.Find("Handle/LookPrivilegeBtn").gameObject.SetActive(true);
                    ThroneBeastIcon.transform.Find("Handle/SubjectsKowtowBtn").gameObject.SetActive(true);
                }

            }
            else
            {
                ThroneBeastIcon.transform.Find("CurrEmperorText").gameObject.SetActive(false);
            }
            
        }
        //等待期间
        else
        {
            // While waiting, only the battle label shows. The Handle buttons stay hidden.
            ThroneBeastIcon.transform.Find("BattleLabel").gameObject.SetActive(true);
            ThroneBeastIcon.transform.Find("CurrEmperorText").gameObject.SetActive(false);
        }
        
    }


    /// <summary>
    /// Adds upgradeConsume back to gold when isConsume is true, and to food otherwise. Only the
    /// local UserInfo values change; no request is sent.
    /// </summary>
    private void RestorationUpgradeConsume()  //恢复升级消耗
    {
        if (isConsume)
        {
            GameManager.Instance.UserInfo.gold += upgradeConsume;
        }
        else
        {
            GameManager.Instance.UserInfo.food += upgradeConsume;
        }
    }

    /// <summary>
    /// It also sets the shared Building and PBCityProperty fields for the given building type as a
    /// side effect, even when it returns true early. Code that runs after it can read those fields
    /// for the same building.
    /// </summary>
    private bool UpgradeDetection(int BuildingTypeText)   //当前按钮功能是否开启
    {
        bool recognition = true;
        Building = GameManager.Instance.BuildingDictionary[BuildingTypeText];

        PBCityProperty = GameManager.Instance.localPBCity.CityList.Find(x => x.ID == Building.Id);


        string conditionStr = PBCityProperty.Condition;

        // A null or empty condition means no requirement, so the upgrade passes without any
        // prompt.
        if (conditionStr == null || conditionStr.Length == 0)
        {
            return true;
        }
        // The condition has the form "kind:level". The level is the text after the first ':'. For
        // "0:15", conditionLv is 15.
        int conditionLv = int.Parse(conditionStr.Substring(conditionStr.IndexOf(':') + 1));

        // Kind "0" compares against the player level. Any other kind compares against the level of
        // the building stored under key 1 in BuildingDictionary.
        if (PBCityProperty.Condition.Substring(0, conditionStr.IndexOf(':')) == "0")
        {
            // The check is strict, so being exactly at conditionLv passes. With "0:15", lv 14
            // fails and shows the prompt, while lv 15 returns true.
            if (conditionLv > GameManager.Instance.UserInfo.lv)
            {
                // The prompt prefab is loaded under this transform. The numbers passed to Set are
                // used as they stand.
                PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform).GetComponent<PromptBox>();

                promptBox.Set(string.Format("需要主公達到 {0} 級才能升級", conditionLv), 2, 12, true);

                recognition = false;
            }
        }
        else
        {
            // Example: with condition "1:8", the upgrade is blocked while building 1 is at level
            // 7, and allowed at level 8.
            if (conditionLv > GameManager.Instance.BuildingDictionary[1].Lv)
            {
                PromptBox promptBox = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform).GetComponent<PromptBox>();

                promptBox.Set(string.Format("需要主城達到 {0} 級才能升級", conditionLv), 2, 12, true);

                recognition = false;
            }
        }

        return recognition;

    }

    /// <summary>
    /// Shows the network loading state, then sends the speed-up request. It uses the
    /// buildingTypeText field, not a parameter, so that field must already name the building being
    /// upgraded. The reply is not handled in this method.
    /// </summary>
    private void ImmediatelyUpgrade() //宝石立即完成
    {
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendSpeedUpResourceReq(buildingTypeText);
    }

    /// <summary>
    /// Unlike ImmediatelyUpgrade, this takes the building type as a parameter. LoadNetWork is
    /// called with both flags false before the collect request is sent.
    /// </summary>
    private void CollectResource(int BuildingTypeText) //收取生产需求
    {
        LoadNetWork(false, false);
        GameManager.Instance.NetworkManager.SendCollectResourceReq(BuildingTypeText);
    }
}
