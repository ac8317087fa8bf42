/*
 * Reacts to server broadcasts that end a battle from outside the local fight. A team result
 * records win or loss and changes every living actor's attack and defence by 80%, raising one side
 * and lowering the other; a win also grants the listed drops. A world-boss death that matches this
 * battle's boss hits each living right-side actor with its own Hp and shows a warning. A
 * stronghold finish pauses time and offers a dialog that leaves the battle scene. All state is
 * read and written through BattleSystemControl.Instance and GameManager.Instance.
 */
using System;
using Battle.Audio;
using Common.Audio;
using UnityEngine;
using XTool;
using warprotocol;
using BattleSystemMachine;
using Random = UnityEngine.Random;


public class BattleSystemManager : GameBehaviour
{
    #region 战斗失败事件
    /// <summary>
    /// 战斗失败事件
    /// </summary>
    private void BattleFailEvent()
    {
        // Sets the team state to IsTeamFail, then scales living actors by coff. Left-side (false)
        // Attack and Def lose 80% and right-side (true) values gain 80%; for example, Attack 100
        // becomes 20 on the left and 180 on the right. Null or dead entries are skipped. Paladin
        // actors change through HeroProperty and all others through SoliderProperty.
        var leftAcotrList = BattleSystemControl.Instance.GetAllActorList(false);
        var rightAcotrList = BattleSystemControl.Instance.GetAllActorList(true);
        BattleSystemControl.Instance.LoadBattleSystemData().TeamData.NetWorkWinFailState = BattleWinFailState.IsTeamFail;
        float coff = 0.8f;
        for (int index = 0, len = leftAcotrList.Count; index < len; index++)
        {
            if (leftAcotrList[index] == null || leftAcotrList[index].isDied)
            {
                continue;
            }
            if (leftAcotrList[index].HeroInfo.AcotrType==HeroType.Paladin)
            {
                // Both Attack and Def are reduced in place, so each call compounds on values
                // already changed by earlier calls.
                leftAcotrList[index].HeroInfo.HeroProperty.Attack -= leftAcotrList[index].HeroInfo.HeroProperty.Attack * coff;
                leftAcotrList[index].HeroInfo.HeroProperty.Def -= leftAcotrList[index].HeroInfo.HeroProperty.Def * coff;
            }
            else
            {
                leftAcotrList[index].HeroInfo.SoliderProperty.Attack -= leftAcotrList[index].HeroInfo.SoliderProperty.Attack * coff;
                leftAcotrList[index].HeroInfo.SoliderProperty.Def -= leftAcotrList[index].HeroInfo.SoliderProperty.Def * coff;
            }
        }
        for (int index = 0, len = rightAcotrList.Count; index < len; index++)
        {
            if (rightAcotrList[index] == null || rightAcotrList[index].isDied)
            {
                continue;
            }
            if (rightAcotrList[index].HeroInfo.AcotrType == HeroType.Paladin)
            {
                // The same coff raises the opposing side, so the gap between sides after one call
                // is 0.2 versus 1.8 of the original values.
                rightAcotrList[index].HeroInfo.HeroProperty.Attack += rightAcotrList[index].HeroInfo.HeroProperty.Attack * coff;
                rightAcotrList[index].HeroInfo.HeroProperty.Def += rightAcotrList[index].HeroInfo.HeroProperty.Def * coff;
            }
            else
            {
                rightAcotrList[index].HeroInfo.SoliderProperty.Attack += rightAcotrList[index].HeroInfo.SoliderProperty.Attack * coff;
                rightAcotrList[index].HeroInfo.SoliderProperty.Def += rightAcotrList[index].HeroInfo.SoliderProperty.Def * coff;
            }
        }
    }
    #endregion


    #region 战斗胜利事件
    /// <summary>
    /// 战斗胜利事件
    /// </summary>
    private void BattleWinEvent()
    {
        // Mirrors BattleFailEvent: it records IsTeamWin and applies the same 80% change with the
        // directions swapped, left up and right down. A repeat call compounds, for example 100
        // becomes 180 and then 324.
        var leftAcotrList = BattleSystemControl.Instance.GetAllActorList(false);
        var rightAcotrList = BattleSystemControl.Instance.GetAllActorList(true);
        BattleSystemControl.Instance.LoadBattleSystemData().TeamData.NetWorkWinFailState = BattleWinFailState.IsTeamWin;
        float coff = 0.8f;
        for (int index = 0, len = leftAcotrList.Count; index < len; index++)
        {
            if (leftAcotrList[index] == null || leftAcotrList[index].isDied)
            {
                continue;
            }
            if (leftAcotrList[index].HeroInfo.AcotrType == HeroType.Paladin)
            {
                leftAcotrList[index].HeroInfo.HeroProperty.Attack += leftAcotrList[index].HeroInfo.HeroProperty.Attack * coff;
                leftAcotrList[index].HeroInfo.HeroProperty.Def += leftAcotrList[index].HeroInfo.HeroProperty.Def * coff;
            }
            else
            {
                leftAcotrList[index].HeroInfo.SoliderProperty.Attack += leftAcotrList[index].HeroInfo.SoliderProperty.Attack * coff;
                leftAcotrList[index].HeroInfo.SoliderProperty.Def += leftAcotrList[index].HeroInfo.SoliderProperty.Def * coff;
            }
        }
        for (int index = 0, len = rightAcotrList.Count; index < len; index++)
        {
            if (rightAcotrList[index] == null || rightAcotrList[index].isDied)
            {
                continue;
            }
            if (rightAcotrList[index].HeroInfo.AcotrType == HeroType.Paladin)
            {
                rightAcotrList[index].HeroInfo.HeroProperty.Attack -= rightAcotrList[index].HeroInfo.HeroProperty.Attack * coff;
                rightAcotrList[index].HeroInfo.HeroProperty.Def -= rightAcotrList[index].HeroInfo.HeroProperty.Def * coff;
            }
            else
            {
                rightAcotrList[index].HeroInfo.SoliderProperty.Attack -= rightAcotrList[index].HeroInfo.SoliderProperty.Attack * coff;
                rightAcotrList[index].HeroInfo.SoliderProperty.Def -= rightAcotrList[index].HeroInfo.SoliderProperty.Def * coff;
            }
        }
    }
    #endregion

    #region 禁用所有英雄攻击
    /// <summary>
    /// 禁用所有英雄攻击
    /// </summary>
    private void DisableAllActorAction()
    {
        // Passes each living right-side actor's own Hp value to CalculateSkillDamage as a
        // subtraction, taking HeroProperty for a Paladin and SoliderProperty otherwise; left-side
        // actors are untouched.
        var rightAcotrList = BattleSystemControl.Instance.GetAllActorList(true);
        foreach (var each in rightAcotrList)
        {
            if (each == null || each.isDied)
            {
                continue;
            }
            each.CalculateSkillDamage(each.HeroInfo.AcotrType == HeroType.Paladin ? each.HeroInfo.HeroProperty.Hp : each.HeroInfo.SoliderProperty.Hp, HPType.Sub);
        }
    }
    #endregion


    #region
    private void HandleSuccessTeamBattleData(SCTeamFinishCombatBroadcast data)
    {
        // A result of 1 is the loss case: only the stat change runs and no drops are granted.
        if (data.result == 1)
        {
            BattleFailEvent();
            return;
        }
        BattleWinEvent();
        var teamData = BattleSystemControl.Instance.LoadBattleSystemData().TeamData;
        // DropItemMap is emptied first so it holds only the items named in this broadcast.
        teamData.DropItemMap.Clear();
        // A discount of 0 is read as 1 so item counts are never zeroed; for example, discount 3
        // turns Num 5 into 15.
        int discount = data.discount == 0 ? 1 : data.discount;
        for (int i = 0; i < data.oneindex.Count; i++)
        {
            // Each oneindex entry's num is a key into TeamDropItemMap; the scaled item is added to
            // DropItemMap and credited through CommonUtily.AddItem with the localized team-battle
            // text.
            int itemIndex = data.oneindex[i].num;
            DropItemData dropItem = teamData.TeamDropItemMap[itemIndex];
            dropItem.Num *= discount;
            teamData.DropItemMap.Add(dropItem);
            XDebug.Log("组队掉落1：" + dropItem.Id + "," + dropItem.Num);
            XDebug.Log("组队掉落2：" + teamData.TeamDropItemMap[itemIndex].Id + "," + teamData.TeamDropItemMap[itemIndex].Num);
            CommonUtily.AddItem(dropItem.Id, dropItem.Num, LanguageMgr.Get(R.Strings.txtTeamBattleJL));
        }
    }
    #endregion


    #region 世界BOSS掉落数据
    private void HandleSuccessWorldBattleData(SCBossDie bossdie)
    {
        var data = BattleSystemControl.Instance.LoadBattleSystemData();
        // Does nothing unless the current battle is a world-boss one.
        if (!data.IsWorldBoss)
        {
            return;
        }

        // Type 0 with a small boss, or type 1 with a big boss, both lead to the same damage and
        // warning; any other pairing is ignored.
        if (bossdie.type == 0 && !data.WorldBossData.IsBigBoss)
        {
            DisableAllActorAction();
            // The warning prefab is parented to the first UIRoot and initialised against the
            // battle view with CE_WORLD_BOSS_DIE.
            GameObject ErrorPrompt = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UIRoot.list[0].transform);
            ErrorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(UIBattleView.mInstance.gameObject, ErrorType.warning, ERRNO.CE_WORLD_BOSS_DIE);
        }
        else if (bossdie.type == 1 && data.WorldBossData.IsBigBoss)
        {
            DisableAllActorAction();
            GameObject ErrorPrompt = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UIRoot.list[0].transform);
            ErrorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(UIBattleView.mInstance.gameObject, ErrorType.warning, ERRNO.CE_WORLD_BOSS_DIE);
        }
    }
    #endregion

    #region 驻城活动战斗结束
    private void HandleSuccessCityPointBattleOver()
    {
        // Acts only in the scene named BattleScene with battle data loaded, and then only for a
        // city-point battle or for a replay entered from PlaybackJumpSystem.Stronghold.
        if (Application.loadedLevelName == "BattleScene")
        {
            if (GameManager.Instance.battleSystemData != null)
            {
                if (GameManager.Instance.battleSystemData.IsCityPoint)
                {
                    // timeScale 0 freezes scaled-time updates while the dialog is shown; the OK
                    // callback restores it to 1 before ending the battle scene and loading
                    // MainCityManarge under this object.
                    Time.timeScale = 0;
                    Action battleOver = () =>
                    {
                        Time.timeScale = 1;
                        BattleSystemControl.Instance.BattleSceneOver();
                        LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                    };
                    GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK),LanguageMgr.Get(R.Strings.txtLocalCityOver), battleOver);
                }
                else if (GameManager.Instance.battleSystemData.IsRecord)
                {
                    if (GameManager.Instance.battleSystemData.RecordPlayData != null)
                    {
                        if (GameManager.Instance.battleSystemData.RecordPlayData.enterOpen == PlaybackJumpSystem.Stronghold)
                        {
                            // Replay case with the same pause and dialog flow and the same exit
                            // steps.
                            Time.timeScale = 0;
                            Action battleOver = () =>
                            {
                                Time.timeScale = 1;
                                BattleSystemControl.Instance.BattleSceneOver();
                                LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                            };
                            GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtLocalCityOver), battleOver);
                        }
                    }
                }
            }
        }
    }
    #endregion

    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        // Routes each broadcast to its handler by command id; other ids are ignored.
        switch (packet.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_TEAM_FINISH_COMBAT_BROADCAST:
                HandleSuccessTeamBattleData(packet.body.teamoprsq.finishcombatbroad);
                break;
            case CS_CMD.CS_REQ_CMD_WORLD_BOSS_BIG_BOSS_DIE:
                HandleSuccessWorldBattleData(packet.body.bossrsq.bossdie);
                break;
            case CS_CMD.CS_REQ_CMD_POINT_FINISH_BROAD:
                HandleSuccessCityPointBattleOver();
                break;
            default:
                break;
        }
    }
    protected override void onMessageFailCallback(CS_CMD CS_CMD)
    {
        // No failure case does any work here.
        switch (CS_CMD)
        {
            case CS_CMD.CS_REQ_CMD_TEAM_FINISH_COMBAT_BROADCAST:
                break;
        }
    }
}
