/*
 * Ends a running battle by checking, at most every 0.2 seconds, whether the player side, the
 * enemies and the TD side are still alive. A player loss is checked first and records a fail state
 * for the battle mode. While further enemy batches remain, a wiped batch schedules the next one
 * after two seconds instead of ending the battle. Once no batch remains, the battle ends as a win
 * only when both the TD side and the enemies are down. Both outcomes request the BattleEnd
 * transition from the control's machine.
 */
using UnityEngine;

namespace BattleSystemMachine
{
    public class BattlePlayingState : FSMState<BattleSystemControl>
    {
        public bool isPlayerDie;
        public bool isEnemyDie;
        public bool isTdDie;

        /// <summary>
        /// True when the enemy data holds more than one batch; this turns on the batch logic in
        /// WaitBattleOver.
        /// </summary>
        public bool isOpenNextBatch;
        /// <summary>
        /// Keeps the next batch from being scheduled more than once, since checks repeat about ten
        /// times during the two-second delay.
        /// </summary>
        private bool isCreateNext;

        private float waitFindTime = 0.2f;

        private BattleSystemData battleSystemData;

        public BattlePlayingState(FSMStateID id, BattleSystemControl target)
        {
            ID = id;
            mTarget = target;
        }

        public override void Enter(BattleSystemControl enter)
        {
            enter.curFsmStateId = ID;
            battleSystemData = enter.LoadBattleSystemData();

            // With a single entry the batch branch is skipped, and the battle can end as soon as
            // the TD side and the enemies are dead.
            isOpenNextBatch = battleSystemData.EnemyActorProperty.Count > 1 ? true : false;
        }

        public override void Excutor(BattleSystemControl enter)
        {
            // At 60 frames per second this runs WaitBattleOver about every twelfth frame.
            waitFindTime -= Time.deltaTime;
            if (waitFindTime > 0)
            {
                return;
            }
            waitFindTime = 0.2f;

            WaitBattleOver();
        }

        public override void Exit(BattleSystemControl enter)
        {
            // Resets the countdown and the death flags so a later Enter starts with a full wait
            // and no old results.
            waitFindTime = 0.2f;

            isPlayerDie = false;
            isEnemyDie = false;
            isTdDie = false;

            LeanTween.cancel(enter.gameObject);
        }

        private void WaitBattleOver()
        {
            // Player death is tested first, so if both sides fall in the same check the battle
            // counts as a loss.
            isPlayerDie = mTarget.CheckPlayerActorLiveFlag();
            if (isPlayerDie)
            {
                // Only the first matching mode flag sets the fail state; if none match,
                // BattleWinState keeps its earlier value but the battle still ends.
                if (battleSystemData.IsPVE)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsPveFail;
                }
                else   if (battleSystemData.IsPVP)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsPvpFail;
                }
                else if (battleSystemData.IsTeam)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsTeamFail;
                }
                else if (battleSystemData.IsArena)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsArenaFail;
                }
                else if (battleSystemData.IsUnionBoss)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsUnionBossFail;
                }
                else if (battleSystemData.IsCityPoint)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsCityPointFail;
                }
                else if (battleSystemData.IsRecord)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsRecordFail;
                }
                else if (battleSystemData.IsWorldBoss)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsWorldBossFail;
                }
                else if(battleSystemData.IsRandomBoss)
	 		    {
		            battleSystemData.BattleWinState = BattleWinFailState.IsRandomBossFail;
	       		}
			
                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.BattleEnd);

                return;
            }

            isEnemyDie = mTarget.CheckEnemyActorLiveFlag();
            // While batches remain, this branch returns on every check, so the win test below
            // waits until curTeamNum reaches the entry count.
            if (isOpenNextBatch && battleSystemData.TeamData.curTeamNum < battleSystemData.EnemyActorProperty.Count)
            {
                if (isEnemyDie && !isCreateNext)
                {
                    isCreateNext = true;

                    UIBattleModel.Instance.NoticeNextEnemyObserver();

                    float waitTime = 2f;
                    // With estimated time off, the delay follows scaled game time, so a slowed or
                    // paused time scale also delays the next batch.
                    LeanTween.delayedCall(waitTime, ResetNextBatchEnemy).setUseEstimatedTime(false);
                }
    
                return;
            }

            isTdDie = mTarget.CheckTDLiveFlag();
            if (isTdDie && isEnemyDie)
            {
                if (battleSystemData.IsPVE)
                {
                    // A PvE victory leaves BattleWinState as Null; the other modes each get their
                    // own win value.
                    battleSystemData.BattleWinState = BattleWinFailState.Null;
                }
                else   if (battleSystemData.IsPVP)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsPvpWin;
                }
                else if (battleSystemData.IsTeam)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsTeamWin;
                }
                else if (battleSystemData.IsArena)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsArenaWin;
                }
                else if (battleSystemData.IsUnionBoss)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsUnionBossWin;
                }
                else if (battleSystemData.IsCityPoint)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsCityPointWin;
                }
                else if (battleSystemData.IsRecord)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsRecordWin;
                }
                else if (battleSystemData.IsWorldBoss)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsWorldBossWin;
                }
                else if(battleSystemData.IsRandomBoss)
                {
                    battleSystemData.BattleWinState = BattleWinFailState.IsRandomBossWin;
                }

                mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.BattleEnd);
                return;
            }
        }

        /// <summary>
        /// Places the batch at index curTeamNum and then advances the index: with three entries, 1
        /// becomes 2. Once the index equals the count, WaitBattleOver moves on to the win check.
        /// Clearing isCreateNext lets the next wipe schedule a batch again.
        /// </summary>
        private void ResetNextBatchEnemy()
        {
            UIBattleModel.Instance.NoticeNextEnemyObserver();

            if (battleSystemData.TeamData.curTeamNum < battleSystemData.EnemyActorProperty.Count)
            {
                mTarget.RefreshNextTeamEnemyActorPosition(battleSystemData.TeamData.curTeamNum);
                battleSystemData.TeamData.curTeamNum++;
            }

            isCreateNext = false;
        }
    }
}
