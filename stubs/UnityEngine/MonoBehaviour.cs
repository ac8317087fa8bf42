// Stand-in for UnityEngine.MonoBehaviour: scripts. EngineLoop calls their messages (Awake, OnEnable, Start, Update,
// LateUpdate, FixedUpdate, OnDisable, OnDestroy, ...) as Unity does; coroutines and Invoke run on its frames.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.Pick(GetType(), methodName, value, value != null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            return Coroutine.Start(this, (IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null), methodName);
        }

        public void StopCoroutine(IEnumerator routine) { Coroutine.Stop(this, c => c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { Coroutine.Stop(this, c => c == routine); }
        public void StopCoroutine(string methodName) { Coroutine.Stop(this, c => c.methodName == methodName); }
        public void StopAllCoroutines() { Coroutine.Stop(this, c => true); }

        public void Invoke(string methodName, float time) { Invocation.Add(this, methodName, time, -1f); }
        /// <summary>
        /// No rate is rejected here: 0 repeats without pause and a negative rate runs once. Unity
        /// runs once for 0 and throws for other rates up to 0.00001.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Invocation.Add(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Invocation.Cancel(this, null); }
        public void CancelInvoke(string methodName) { Invocation.Cancel(this, methodName); }
        public bool IsInvoking() { return Invocation.Pending(this, null); }
        public bool IsInvoking(string methodName) { return Invocation.Pending(this, methodName); }
    }
}
