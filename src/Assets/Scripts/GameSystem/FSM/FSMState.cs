/*
 * Base class for one state of a generic state machine. Subclasses implement Enter, Excutor and
 * Exit against a target of type T. Each state keeps its own table from transition values to the ID
 * of the state each transition leads to. FSMStateManager reads that table through GetFSMStateID
 * when asked to follow a transition, so the table stores only IDs, not state objects. AddFSMState
 * and DeleteFSMState edit the table, and on bad input they log and return rather than throw.
 */
using System;

using System.Collections.Generic;

using UnityEngine;

using XTool;



namespace BattleSystemMachine
{

    public abstract class FSMState<T>
    {

        /// <summary>
        /// 目标object
        /// </summary>
        public T mTarget;

        public FSMStateID ID
        {
            get;
            set;
        }

        /// <summary>
        /// Each transition maps to at most one next state ID. Adding the same transition a second
        /// time is refused, so the first mapping stays.
        /// </summary>
        private Dictionary<FSMStateTranstion, FSMStateID> FsmStateDict = new Dictionary<FSMStateTranstion, FSMStateID>();

        protected FSMState()

        {

        }

        public virtual void Response(Transform player, Transform npc)

        {



        }



        public virtual void Action(Transform player, Transform npc)

        { }



        public virtual void Action(Vector3 from, Vector3 to) { }
        public virtual void Action(Vector2 from, Vector2 to) { }



        public abstract void Enter(T enter);



        public abstract void Excutor(T enter);



        public abstract void Exit(T enter);



        /// <summary>
        /// 查询当前状态，相邻跳转到什么状态
        /// </summary>
        /// <param name="transition"></param>
        /// <returns></returns>
        public FSMStateID GetFSMStateID(FSMStateTranstion transition)
        {
            // Both the Null transition and an unregistered one return FSMStateID.Null. The manager
            // never stores Null as a key, so following such a transition leaves it in the current
            // state.
            if (FsmStateDict == null || transition == FSMStateTranstion.Null)
            {
                XDebug.Log("Error: GetFSMStateAIFlage state is null");
                return FSMStateID.Null;
            }

            if (!FsmStateDict.ContainsKey(transition))
            {
                XDebug.Log("Error: GetFSMStateAIFlage state is not exist: " + ID + "->" + transition);
                return FSMStateID.Null;
            }

            return FsmStateDict[transition];
        }



        /// <summary>
        /// Mappings are kept per state, so two states can send the same transition value to
        /// different targets.
        /// </summary>
        public void AddFSMState(FSMStateTranstion transition, FSMStateID state)

        {

            if (FsmStateDict == null || transition == FSMStateTranstion.Null)

            {

                XDebug.Log("Error: AddFSMState state is null");

                return;

            }



            if (FsmStateDict.ContainsKey(transition))

            {

                XDebug.Log("Error: AddFSMState state also exsit");

                return;

            }



            FsmStateDict.Add(transition, state);

        }



        public void DeleteFSMState(FSMStateTranstion transition)

        {

            if (FsmStateDict == null || transition == FSMStateTranstion.Null)

            {

                XDebug.Log("Error: DelFSMState state is null");

                return;

            }



            if (!FsmStateDict.ContainsKey(transition))

            {

                XDebug.Log("Error: DelFSMState state isnot exsit");

                return;

            }



            // Removing a mapping only affects later transitions; a state already reached through
            // it stays current.
            FsmStateDict.Remove(transition);



        }



    }

}
