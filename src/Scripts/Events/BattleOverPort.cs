/*
 * Handles the end of a battle by hiding the battle UI panel and, on a win, rolling reward drops,
 * rating the run with stars, recording the result for the stage and reporting it to the server.
 * BattleResult stores the caller's callback in the static handler, and WinHandler later invokes it
 * when the win panel or hold cartoon finishes. NoRemovable makes each drop roll, and every roll is
 * sent as its own battle-over request. A loss only hides the panel and stores the handler.
 */
using UnityEngine;
using System.Collections.Generic;
using warprotocol;
using System;

public class BattleOverPort
{
    /// <summary>
    /// Set on every BattleResult call; WinHandler and ShowBattleScene invoke it only when their
    /// panel exists and has an action assigned.
    /// </summary>
    public static Action handler;
    public static GameObject battleGo;

    public static void BattleResult(int useTime, bool result, Hero[] heros, SoldierData[] soldierDatas,Action _handler = null)
    {
        handler = _handler;
        battleGo = Global.FindChild(UIRoot.list[0].transform, "BattleUIPanel");
        if (battleGo != null)
        {
            battleGo.SetActive(false);
        }
        if (result == true)
        {
            PassData copyData = DataManager.Instanta.AnyListCopyData.Find(p => p.id == BattleUIScene.battlePassId);

            SCLogicCopyInfo copyInfo = DataManager.Instanta.listCopyInfo.Find(p => p.id == copyData.id);

            List<int[]> noCommonals = new List<int[]>();

            // In isYeplore mode one roll is made per remaining attempt, e.g. everyAttNum 5 minus
            // attnum 2 gives 3 rolls; otherwise a single roll.
            int yeplore = 1;
            if (BattleUIScene.isYeplore)
            {
                yeplore = copyData.everyAttNum - copyInfo.attnum;

                for (int i = 0; i < yeplore; i++)
                {
                    noCommonals.Add(NoRemovable(copyData));
                }
            }
            else
            {
                noCommonals.Add(NoRemovable(copyData));
            }


            BattleUIScene.yetPloreNum = yeplore;

            #region 固定要发送的东西
            List<string[]> noCommonalsOne = new List<string[]>();

            if (copyData.goodsIds.Length > 0)
            {
                for (int j = 0; j < noCommonals.Count; j++)
                {
                    // Each slot maps a rolled index to its goodsIds string; if NoRemovable
                    // returned fewer indexes than obtainPropNum, the trailing slots stay null.
                    string[] fixedOne = new string[copyData.obtainPropNum];

                    for (int k = 0; k < noCommonals[j].Length; k++)
                    {
                        fixedOne[k] = copyData.goodsIds[noCommonals[j][k]];
                    }

                    noCommonalsOne.Add(fixedOne);
                }
            }
            #endregion
            // Faster wins earn more stars: over 60 gives 1, 41 to 60 gives 2, 40 or less gives 3;
            // e.g. useTime 45 gives 2.
            int starIndex = 1;
            if (useTime >60)
            {
                starIndex = 1;
            }
            else if (useTime > 40)
            {
                starIndex = 2;
            }
            else
            {
                starIndex = 3;
            }
            
			// First clear of this stage: a new record is added to listCopyInfo and to the list for
			// PassUIScene.passType, and that type's stage list is refiltered from AnyListCopyData.
			if (copyInfo == null) {
				SCLogicCopyInfo lci = new SCLogicCopyInfo ();
				DataManager.Instanta.listCopyInfo.Add (lci);

				switch (PassUIScene.passType) {
				case 1:
					DataManager.Instanta.listOneWorld.Add (lci);
					DataManager.Instanta.listCopyDataOneWorld = DataManager.Instanta.AnyListCopyData.FindAll (p => p.type == 1);
					break;
				case 2:
					DataManager.Instanta.listCateran.Add (lci);
					DataManager.Instanta.listCopyDataCateran = DataManager.Instanta.AnyListCopyData.FindAll (p => p.type == 2);
					break;
				case 3:
					DataManager.Instanta.listWorldOuter.Add (lci);
					DataManager.Instanta.listCopyDataWorldOuter = DataManager.Instanta.AnyListCopyData.FindAll (p => p.type == 3);
					break;
				}

				lci.id = copyData.id;
				lci.star = starIndex;
				lci.type = copyData.type;
				// Counts as one attempt on a first clear, whatever yeplore is.
				lci.attnum++;

                if (BattleCartoonUIScene.HoldCartoon())
                {
                    // The bonus flag is true only when the stage has bonus tips and this run
                    // earned 3 stars.
                    BattleCartoonUIScene.ShowHoldCartoon(copyData.firstFixedResour, lci, heros, soldierDatas, copyData.bonustips.Length>0&&starIndex==3, () =>
                    {
                        WinHandler();
                    });

                    //每通关成功一个副本，需要向服务器发送通关请求。 通关和手动撤退返回主界面需要的协议不一样
                    for (int i = 0; i < noCommonals.Count; i++)
                    {
                        GameManager.Instance.NetworkManager.SendBattleOver(PassUIScene.passId, lci.star, noCommonals[i]);
                    }

                }
                else
                {
                    WinUIScene win = UIManager.Instance.SetVisible<WinUIScene>("Panel_Win");

                    win.SetRetrueSuperior(RESOURCES_LOAD_PREFABS.UICopy, "Camera/UICopy", WinHandler);
                    win.action = _handler;
                    win.isResponse = false;
                    win.yetPloreNum = BattleUIScene.yetPloreNum;
                    win.SetWinInfo(copyData.firstFixedResour, lci, true, heros, soldierDatas, copyData.bonustips.Length>0&&starIndex==3);

                    win.SendRequest();


                    for (int i = 0; i < noCommonals.Count; i++)
                    {
                        //每通关成功一个副本，需要向服务器发送通关请求。 通关和手动撤退返回主界面需要的协议不一样
                        GameManager.Instance.NetworkManager.SendBattleOver(PassUIScene.passId, starIndex, noCommonals[i]);
                    }
                }

            }
            else
            {
                WinUIScene win = UIManager.Instance.SetVisible<WinUIScene>("Panel_Win");

                // A repeat clear adds every attempt spent, so a 3-roll run adds 3.
                copyInfo.attnum += yeplore;

                // Read before the star update below, so it reflects whether the stage lacked 3
                // stars before this run.
                bool Role = copyInfo.star < 3;
                win.isResponse = false;
                win.SetRetrueSuperior(RESOURCES_LOAD_PREFABS.UICopy, "Camera/UICopy", WinHandler);
                win.action = _handler;
                win.yetPloreNum = BattleUIScene.yetPloreNum;

                // Stored stars only rise; a slower repeat never lowers them.
                if (starIndex > copyInfo.star)
                {
                    copyInfo.star = starIndex;
                }
                // Unlike the first-clear path, the bonus also requires opennum to be 0.
                win.SetWinInfo(copyData.firstFixedResour, copyInfo, Role,heros,soldierDatas, copyData.bonustips.Length>0 && copyInfo.opennum==0 && starIndex == 3);
                win.SendRequest();
   

                for (int i = 0; i < noCommonals.Count; i++)
                {
                    //每通关成功一个副本，需要向服务器发送通关请求。 通关和手动撤退返回主界面需要的协议不一样
                    GameManager.Instance.NetworkManager.SendBattleOver(PassUIScene.passId, starIndex, noCommonals[i]);
                }
            }
        }
    }

    static void ShowBattleScene()
    {
        // Runs the stored handler only when the lose panel exists and has an action.
        LoseUIScene lose = UIManager.Instance.GetUI<LoseUIScene>("Panel_Lose");
        if (handler != null && lose != null && lose.action != null)
        {
            handler();
        }
    }

    static void WinHandler(string s = null)
    {
        // The string argument is ignored.
        WinUIScene win = UIManager.Instance.GetUI<WinUIScene>("Panel_Win");
        if (handler != null && win != null && win.action != null)
        {
            handler();
        }
    }

    /// <summary>
    /// 找到没有通用道具的下标
    /// </summary>
    /// <param name="copyData"></param>
    /// <returns></returns>
    public static int[] NoRemovable(PassData copyData)
    {
        // Weighted picks of distinct drop indexes into goodsIds; if goodsChanceWeights is empty,
        // an array of zeros of length obtainPropNum is returned.
        int[] noCommonal = new int[copyData.obtainPropNum];

        List<int> ext = new List<int>();

        if (copyData.goodsChanceWeights.Length > 0)
        {
            for (int j = 0; j < copyData.obtainPropNum; j++)
            {
                // ext holds every index excluded so far, without repeats; once it covers all
                // goodsIds the array is cut to the j picks made. E.g. goodsIds {"1:5","1:9","2:3"}
                // with obtainPropNum 3 gives {0,2} after picks 0 and 2.
                if (ext.Count >= copyData.goodsIds.Length)
                {
                    Array.Resize(ref noCommonal, j);
                    break;
                }
                int obtainIndex = Global.WeightRandomPos(copyData.goodsChanceWeights);
                bool repeated = false;

                //重复的道具，判断下一个掉落道具
                for (int k = 0; k < ext.Count; k++)
                {
                    if (ext[k] == obtainIndex)
                    {
                        // Retrying the same slot: a pick whose index is already excluded does not
                        // use up a slot.
                        j--;
                        repeated = true;
                        break;
                    }
                }
                if (repeated)
                {
                    continue;
                }

                int[] sp = DataManager.Instanta.StrConvertInts(copyData.goodsIds[obtainIndex], ':');
                // Excludes every entry whose first ':'-separated number matches the pick's, so
                // "1:9" is blocked after "1:5" is chosen.
                for (int k = 0; k < copyData.goodsIds.Length; k++)
                {
                    int[] sp2 = DataManager.Instanta.StrConvertInts(copyData.goodsIds[k], ':');
                    if (sp2[0] == sp[0])
                    {
                        ext.Add(k);
                    }
                }
                noCommonal[j] = obtainIndex;
            }
        }
        return noCommonal;
    }
}
