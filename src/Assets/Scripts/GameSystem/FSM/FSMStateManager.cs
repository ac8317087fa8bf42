/*
 * Drives a state machine for one target. States are registered by FSMStateID, and at most one
 * current state and one global state run side by side. FSMStateUpdate runs the global state's
 * Excutor before the current state's, so the owner must call it once per tick. A switch happens
 * either directly by ID (SetCurrentFSMState, SetGlobalFSMState) or by following the current
 * state's own transition table (SetCurrentStateTransition). Every switch calls Exit on the
 * outgoing state before Enter on the incoming one. preFSMState records the state left through a
 * transition or through LoadPreFSMState, which lets LoadPreFSMState go back to it.
 */
using System.Collections.Generic;

using UnityEngine;



namespace BattleSystemMachine

{
    public class FSMStateManager<T>

    {

        #region 模板变量



        /// <summary>
        /// The object passed to every Enter, Excutor and Exit call; it is fixed at construction.
        /// </summary>
        private T mTarget;



        private FSMState<T> curFSMState;

        /// <summary>
        /// Only SetCurrentStateTransition and LoadPreFSMState update this. A direct
        /// SetCurrentFSMState leaves it untouched, so LoadPreFSMState afterwards returns to the
        /// state left by the last transition, not to the one just left.
        /// </summary>
        private FSMState<T> preFSMState;

        private FSMState<T> globalFSMState;



        //菜单

        private Dictionary<FSMStateID, FSMState<T>> FSMStateDict;



        #endregion 

        #region 模块函数



        /// <summary>
        /// 全局State枚举
        /// </summary>
        /// <param name="target"></param>
        public FSMStateManager(T target)

        {

            mTarget = target;

            FSMStateDict = new Dictionary<FSMStateID, FSMState<T>>();

            curFSMState = null;

            preFSMState = null;

            globalFSMState = null;

        }




        /// <summary>
        /// 刷新
        /// </summary>
        public void FSMStateUpdate()

        {

            // The global state runs first each tick, before the current state acts on the same
            // target.
            if (globalFSMState != null)

            {

                globalFSMState.Excutor(mTarget);

            }



            if (curFSMState != null)

            {

                curFSMState.Excutor(mTarget);

            }

        }

        /// <summary>
        /// 外部就是通过设置该属性来设置状态
        /// </summary>
        /// <param name="id"></param>
        public void SetGlobalFSMState(FSMStateID id)

        {

            if (FSMStateDict == null)

            {

                Debug.Log("Error: SetGlobalFSMState is null");

                return;

            }

            //强制退出事件

            if (id == FSMStateID.Null)

            {

                // Passing Null is how the global state is cleared: its Exit runs and no global
                // state is left.
                if (globalFSMState != null)

                {

                    globalFSMState.Exit(mTarget);

                }



                globalFSMState = null;

                return;

            }

            //获取执行状态

            if (FSMStateDict.ContainsKey(id))

            {

                // An ID that is not registered is ignored, and the old global state keeps running.
                // Setting the same ID again still runs Exit and then Enter on that same object.
                if (globalFSMState != null)

                {

                    globalFSMState.Exit(mTarget);

                }



                globalFSMState = FSMStateDict[id];
                // mTarget is assigned before Enter, so the state's own field is already set when
                // Enter runs.
                globalFSMState.mTarget = mTarget;
                globalFSMState.Enter(mTarget);



            }

        }

        /// <summary>
        /// 外部就是通过设置该属性来设置状态
        /// </summary>
        /// <param name="id"></param>
        public void SetCurrentFSMState(FSMStateID id)

        {

            if (FSMStateDict == null)

            {

                Debug.Log("Error: SetGlobalFSMState is null");

                return;

            }



            if (id == FSMStateID.Null)

            {

                // Null clears the current state after calling its Exit. preFSMState is not
                // changed.
                if (curFSMState != null)

                {

                    curFSMState.Exit(mTarget);

                }



                curFSMState = null;

                return;

            }



            // An unknown ID is ignored silently; there is no log, unlike the other error paths.
            if (FSMStateDict.ContainsKey(id))

            {

                if (curFSMState != null)

                {

                    curFSMState.Exit(mTarget);

                }



                curFSMState = FSMStateDict[id];
                curFSMState.mTarget = mTarget;
                curFSMState.Enter(mTarget);



            }

        }



        /// <summary>
        /// 返回前一个状态
        /// </summary>

        public void LoadPreFSMState()
        {

            if (preFSMState != null && FSMStateDict != null)

            {

                // Example: A moves to B by a transition, so pre is A. LoadPreFSMState exits B,
                // stores B as pre and enters A. Calling it again swaps back to B.
                if (FSMStateDict.ContainsKey(preFSMState.ID))

                {

                    FSMStateID curPreFSMStateID = preFSMState.ID;

                    curFSMState.Exit(mTarget);

                    preFSMState = curFSMState;

                    curFSMState = FSMStateDict[curPreFSMStateID];

                    curFSMState.Enter(mTarget);

                }

            }

        }



        /// <summary>
        /// 相邻状态跳转
        /// </summary>
        /// <param name="transition"></param>
        public void SetCurrentStateTransition(FSMStateTranstion transition)

        {

            if (transition == FSMStateTranstion.Null)

            {

                Debug.Log("Error: FSMStateChange is avoid");

                return;

            }



            if (curFSMState != null && FSMStateDict != null)

            {

                // An unknown transition yields FSMStateID.Null. AddFSMState rejects Null as a key,
                // so the lookup below fails and nothing changes.
                FSMStateID id = curFSMState.GetFSMStateID(transition); //查询自状态，相邻态



                if (FSMStateDict.ContainsKey(id))

                {

                    curFSMState.Exit(mTarget);

                    preFSMState = curFSMState;

                    curFSMState = FSMStateDict[id]; //设置跳转的自状态

                    curFSMState.Enter(mTarget);

                }

            }

        }



        /// <summary>
        /// 增加自状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="fsmstate"></param>
        public void AddFSMState(FSMStateID id, FSMState<T> fsmstate)

        {

            if (FSMStateDict == null)

            {

                // The table is recreated here if it is missing; the other members only log and
                // return in that case.
                FSMStateDict = new Dictionary<FSMStateID, FSMState<T>>();

            }



            if (id == FSMStateID.Null || fsmstate == null)

            {

                Debug.Log("Error: AddFSMState is null");

                return;

            }

            //防止自确认事件所有被多次覆盖

            if (FSMStateDict.ContainsKey(id))

            {

                Debug.Log("Error: AddFSMState is exist");

                return;

            }



            // A state object can be registered under more than one ID, because only the key is
            // checked.
            FSMStateDict.Add(id, fsmstate);

        }



        public void DeleteFSMState(FSMStateID id)

        {

            if (FSMStateDict == null || id == FSMStateID.Null)

            {

                Debug.Log("Error: DeleteFSMState is null");

                return;

            }



            if (!FSMStateDict.ContainsKey(id))

            {

                Debug.Log("Error: DeleteFSMState is not exist");

                return;

            }



            // Deleting does not touch curFSMState, globalFSMState or preFSMState even if one of
            // them holds the removed state. That state keeps running until the next switch.
            FSMStateDict.Remove(id);



        }

        /// <summary>
        /// 考虑到多层状态,獲取當前狀態
        /// </summary>
        /// <returns></returns>
        public FSMState<T> GetCurrentState()
        {
            // Returns null until a current state has been set.
            return curFSMState;
        }

        public FSMState<T> GetGlobalState()
        {
            return globalFSMState;
        }

        public FSMState<T> GetPreState()
        {
            return preFSMState;
        }
        #endregion

    }
}
