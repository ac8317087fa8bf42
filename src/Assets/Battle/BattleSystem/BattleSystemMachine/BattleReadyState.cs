/*
 * Prepares a battle and starts it after a short pause. On Enter it puts every player and enemy
 * actor into the global idle state and sets the TD actors idle. It then flags luck skills for each
 * side that has any, records the battle start time and plays the start sound. Each frame, Response
 * counts down, then starts the auto-skill machines and requests the BattlePlaying transition.
 */
using UnityEngine;
using System.Collections.Generic;

using Battle.Audio;

namespace BattleSystemMachine
{
    public class BattleReadyState : FSMState<BattleSystemControl>
    {
        /// <summary>
        /// Delay before auto skills and the playing state begin; it is set to 3 once it runs out.
        /// </summary>
        private float waitAutoSkillTime = 2.5f;
        /// <summary>
        /// Cleared when the transition fires, so later calls to Response do nothing.
        /// </summary>
        private bool isStartAutoSkill = true;

        public BattleReadyState(FSMStateID id, BattleSystemControl target)
        {
            ID = id;
            mTarget = target;
        }

        public override void Enter(BattleSystemControl enter)
        {
            enter.curFsmStateId = ID;

            InitAcotrGlobalState(enter);
            InitTDState(enter);

            BattleSystemData battleSystemData = enter.LoadBattleSystemData();
            // Only the player side's luck skill start notifies the UI; the enemy side just sets
            // its flag.
            if (battleSystemData.PlayerSkillData.LuckSkillList.Count > 0)
            {
                battleSystemData.LuckSkillValue.isPlayerStart = true;
                UIBattleModel.Instance.NoticeLuckSkillActiveObserver();
            }

            if (battleSystemData.EnemySkillData.LuckSkillList.Count > 0)
            {
                battleSystemData.LuckSkillValue.isEnemyStart = true;
            }

            // Time.time is scaled game time, so the recorded start time follows the time scale.
            enter.LoadBattleSystemData().BattleTime.StartTime = Time.time;
            UIBattleModel.Instance.NoticeBattleTime(true);

            StartSound();
        }

        public override void Excutor(BattleSystemControl enter)
        {
            Response();
        }

        public override void Exit(BattleSystemControl enter)
        {
        
        }

        #region override IResponse
        public override void Response(Transform player = null, Transform npc = null)
        {
            if (isStartAutoSkill)
            {
                waitAutoSkillTime -= Time.deltaTime;
                if (waitAutoSkillTime <= 0)
                {
                    waitAutoSkillTime = 3f;
                    isStartAutoSkill = false;

                    InitAutoSkillState(mTarget);
                    mTarget.GetFSMMachine().SetCurrentStateTransition(FSMStateTranstion.BattlePlaying);
                }
            }
        }
        #endregion
        private void InitAcotrGlobalState(BattleSystemControl enter)
        {
            List<AISystemControl> playerGlobalList = enter.GetPlayerGlobalList();
            List<AISystemControl> enemyGlobalList = enter.GetEnemyGlobalList();

            for (int i = 0, max = playerGlobalList.Count; i < max; i++)
            {
                playerGlobalList[i].GetFSMMachine().SetCurrentFSMState(FSMStateID.AIGlobalIdleState);
            }

            for (int i = 0, max = enemyGlobalList.Count; i < max; i++)
            {
                enemyGlobalList[i].GetFSMMachine().SetCurrentFSMState(FSMStateID.AIGlobalIdleState);
            }
        }

        /// <summary>
        /// The player side always uses the shared BattleAutoSkillControl instance. The enemy
        /// controller is a component on the control's object, chosen by whether the battle is a
        /// team battle.
        /// </summary>
        private void InitAutoSkillState(BattleSystemControl enter)
        {
            BattleSystemData battleSystemData = enter.LoadBattleSystemData();
            BattleAutoSkillControl.Instance.GetFSMMachine().SetCurrentFSMState(FSMStateID.AutoSkillReadyState);
   	    
		    if (battleSystemData.IsTeam)
		    {
		        enter.gameObject.GetComponent<EnemyTeamAutoSkillControl>().GetFSMMachine().SetCurrentFSMState(FSMStateID.AutoSkillReadyState);
		    }	
		    else
		    {
		        enter.gameObject.GetComponent<EnemyAutoSkillControl>().GetFSMMachine().SetCurrentFSMState(FSMStateID.AutoSkillReadyState);
            }
        }

        private void InitTDState(BattleSystemControl enter)
        {
            List<AISystemControl> tdList = enter.GetTDActorList();
            // A null list means no TD actors and ends the method; an empty list just skips the
            // loop.
            if (tdList == null)
            {
                return;
            }

            for (int i = 0, max =  tdList.Count; i < max; i++)
            {
                tdList[i].GetFSMMachine().SetCurrentFSMState(FSMStateID.IdleState);
            }
        }

        private void InitSound()
        {
            // Range with int arguments excludes the upper bound, so randomValue is 0, 1 or 2, one
            // value for each background track.
            var randomValue = UnityEngine.Random.Range(0,3);
            var bgName = string.Empty;

            switch (randomValue)
            {
                case 0:
                    bgName = AudioName.BattleBJ1;
                    break;
                case 1:
                    bgName = AudioName.BattleBJ2;
                    break;
                case 2:
                    bgName = AudioName.BattleBJ3;
                    break;
			
            }

            // When a GameManager exists, the game's own music is stopped before the battle cache
            // plays the track; otherwise the control's own audio cache plays it.
            if(GameManager.Instance != null)
	        {
	            // 游戏的情况
	            GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
                GameManager.Instance.BattleAudioCache.PlayBackgroundMusic(bgName);
	        }
		    else
		    {
		        // 战斗场景测试的情况
                mTarget.audioCacheMamanger.PlayBackgroundMusic(bgName);
            }
		}

        private void StartSound()
        {
            // Uses the same source choice as InitSound: the GameManager's battle audio cache if
            // one exists, otherwise the control's own cache.
            if (GameManager.Instance != null)
            {
                // 游戏的情况
                GameManager.Instance.BattleAudioCache.PlaySoundEffect1(AudioName.BattleStart, 0.15f);
            }
            else
            {
                // 战斗场景测试的情况
                mTarget.audioCacheMamanger.PlaySoundEffect1(AudioName.BattleStart, 0.15f);
            }
        }
    }
}
