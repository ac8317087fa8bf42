/*
 * Opens a battle. On entry it picks one of three background tracks and puts every actor on both
 * sides into WaitCameraState. It then pans the main camera out to a side point and back with
 * LeanTween, either at once or through the callback of a PVE story. The first tween's completion
 * moves the battle machine to BattleReady and activates hero skills. The second tween, which ends
 * later, resets and re-enables touch control of the camera.
 */
using System;
using Battle.Audio;
using UnityEngine;
using XTool;
using warprotocol;
using BattleSystemMachine;
using Random = UnityEngine.Random;

namespace BattleSystemMachine
{
    public class BattleWaitCameraState : FSMState<BattleSystemControl>
    {
        static Action adf;

        //战斗开始前镜头移动状态的构造方法
        public BattleWaitCameraState(FSMStateID id, BattleSystemControl target)
        {
            // InitSound's fallback path and the camera completion callback both dereference
            // mTarget, so the state must be built with a non-null target.
            ID = id;
            mTarget = target;
        }

        public override void Enter(BattleSystemControl enter)
        {
            enter.curFsmStateId = ID;
            InitSound();
            InitAcotrGlobalState(enter);
            //移动摄像机
            if (enter.IsDebug)
            {
                // In debug mode the story check is skipped and the pan starts at once.
                ActiveCameraMovePath();
            }
            //该战斗是否是PVE战斗
            else
            {
                if (enter.LoadBattleSystemData().IsPVE)
                {
                    // PlayStory receives ActiveCameraMovePath as its callback along with the
                    // EnemyPoints child; a false result means the story did not take over, so the
                    // pan is started here, since in this state BattleReady is reached only through
                    // the pan's completion callback.
                    bool result = BubblePlotUIScene.PlayStory(ActiveCameraMovePath, enter.transform.Find("EnemyPoints"));
                    if (!result)
                    {
                        ActiveCameraMovePath();
                    }
                }
                else
                {
                    ActiveCameraMovePath();
                }
            }
        }

        public override void Excutor(BattleSystemControl enter)
        {
        }

        public override void Exit(BattleSystemControl enter)
        {
        }

        #region 初始化所有角色状态机状态
        /// <summary>
        /// Moves each actor from GetAllActorList(true) and then from GetAllActorList(false) into
        /// WaitCameraState; if the true-side list is null, neither list is touched.
        /// </summary>
        private void InitAcotrGlobalState(BattleSystemControl enter)
        {
            var rightActorList = enter.GetAllActorList(true);
            var leftActorList = enter.GetAllActorList(false);
            if (rightActorList == null)
            {
                return;
            }
            for (int index = 0, len = rightActorList.Count; index < len; index++)
            {
                rightActorList[index].GetFSMMachine().SetCurrentFSMState(FSMStateID.WaitCameraState);
            }
            for (int index = 0, len = leftActorList.Count; index < len; index++)
            {
                leftActorList[index].GetFSMMachine().SetCurrentFSMState(FSMStateID.WaitCameraState);
            }
        }
        #endregion

        //初始化声效
        #region 初始化声效
        private void InitSound()
        {
            // Random.Range with int arguments excludes the upper bound, so randomSound is 0, 1 or
            // 2 and one of the three cases always sets str; for example, 1 selects BattleBJ2.
            int randomSound = Random.Range(0, 3);
            string str = string.Empty;
            switch (randomSound)
            {
                case 0:
                     str = AudioName.BattleBJ1;
                    break;
                case 1:
                    str = AudioName.BattleBJ2;
                    break;
                case 2:
                    str = AudioName.BattleBJ3;
                    break;
            }
            //播放战斗背景音乐
            if (GameManager.Instance != null)
            {
                // With a GameManager present, the current background music is stopped through
                // AudioManager before the battle track starts on BattleAudioCache; otherwise the
                // track goes to the target's own cache.
                GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
                GameManager.Instance.BattleAudioCache.PlayBackgroundMusic(str);
            }
            else
            {
                mTarget.audioCacheMamanger.PlayBackgroundMusic(str);
            }

        }
        #endregion

        #region 镜头移动
        /// <summary>
        /// Both tweens are created on the same camera at once and are kept apart only by their
        /// delays. The first runs from 0.8 s to 1.6 s. The second runs from 2.0 s (1.2 + 0.8) to
        /// 2.8 s, so the camera rests at MidPos for 0.4 s between them.
        /// </summary>
        private void ActiveCameraMovePath()
        {
            Action onComplete = () =>
            {
                // Fires when the outward pan ends at 1.6 s, so the battle becomes ready while the
                // camera is still off centre.
                mTarget.GetFSMMachine().SetCurrentFSMState(FSMStateID.BattleReady);

                //激活我方人物技能
                BattleAutoSkillControl.Instance.ActiveHeroSkill();
            };
            //摄像机移动
            Action onComplete1 = () =>
            {
                // Expects a TouchCamera on the main camera; it is reset and enabled only after the
                // return pan ends at 2.8 s.
                TouchCamera mTouch = Camera.main.gameObject.GetComponent<TouchCamera>();
                mTouch.SetDefaults();
                mTouch.enabled = true;
            };

            Vector3 Camera_OriPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
            Vector3 MidPos = new Vector3(-3, -1.52f, Camera_OriPos.z);
            // On IsIphoneX the midpoint sits one unit further right, at x -2 instead of -3; z
            // always keeps the camera's current depth.
            if (Config.IsIphoneX)
            {
                MidPos = new Vector3(-2, -1.52f, Camera_OriPos.z);
            }
            // moveSpline treats the first and last points as control points, so doubling each end
            // gives a path that runs straight from Camera_OriPos to MidPos.
            Vector3[] path_to_MidPos = { Camera_OriPos, Camera_OriPos, MidPos, MidPos };
            float time = 0.8f;
            LTDescr do_path_to_MidPos = LeanTween.moveSpline(Camera.main.gameObject, path_to_MidPos, time);
            do_path_to_MidPos.setEase(LeanTweenType.linear);
            do_path_to_MidPos.setOrientToPath2d(false);
            do_path_to_MidPos.setUseEstimatedTime(false);
            do_path_to_MidPos.setDelay(0.8f);
            do_path_to_MidPos.setOnComplete(onComplete);

            // The return target is the fixed point (0.5, 0.4), not where the camera started; only
            // z is carried over.
            Camera_OriPos = new Vector3(0.5f, 0.4f, Camera_OriPos.z);
            Vector3[] path_to_OriPos = { MidPos, MidPos, Camera_OriPos, Camera_OriPos };
            do_path_to_MidPos = LeanTween.moveSpline(Camera.main.gameObject, path_to_OriPos, time);
            do_path_to_MidPos.setEase(LeanTweenType.linear);
            do_path_to_MidPos.setOrientToPath2d(false);
            do_path_to_MidPos.setUseEstimatedTime(false);

            do_path_to_MidPos.setDelay(1.2f + time);
            do_path_to_MidPos.setOnComplete(onComplete1);

        }
        #endregion
    }
}
