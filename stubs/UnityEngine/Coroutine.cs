// Stand-in for Unity's coroutines and yield instructions: a Coroutine steps its IEnumerator on EngineLoop's frames.
// null: next frame; WaitForSeconds: game time; WaitForEndOfFrame / WaitForFixedUpdate: those points of the frame;
// a nested IEnumerator or Coroutine: until it ends; WWW, AsyncOperation: until done.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { None, Frame, Seconds, EndOfFrame, Fixed, Child, Poll }
        internal static readonly List<Coroutine> running = new List<Coroutine>();

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal Wait wait;
        Coroutine waiter;
        int frame;
        double until;
        Func<bool> ready;

        Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.go.Live)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine, methodName);
            running.Add(c);
            c.Step();
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in running)
                if (c.owner == (object)owner && !c.done && which(c)) c.done = true;
        }

        void Step()
        {
            while (!done)
            {
                object current;
                try
                {
                    if (!routine.MoveNext()) { Finish(); return; }
                    current = routine.Current;
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (Await(current)) return;
            }
        }

        // Sets what this coroutine now waits for; false when it goes on at once (a child that already ended).
        bool Await(object current)
        {
            frame = EngineLoop.frameCount;
            ready = null;
            switch (current)
            {
                case WaitForSeconds s: wait = Wait.Seconds; until = EngineLoop.time + s.seconds; return true;
                case WaitForEndOfFrame _: wait = Wait.EndOfFrame; if (EngineLoop.phase == EngineLoop.Phase.EndOfFrame) frame++; return true;
                case WaitForFixedUpdate _: wait = Wait.Fixed; return true;
                case Coroutine c:
                    if (c.done) return false;
                    c.waiter = this; wait = Wait.Child; return true;
                case IEnumerator e:
                    Coroutine child = new Coroutine(owner, e, null);
                    running.Add(child);
                    child.Step();
                    if (child.done) return false;
                    child.waiter = this; wait = Wait.Child; return true;
                case WWW w: wait = Wait.Poll; ready = () => w.isDone; return true;
                case AsyncOperation op: wait = Wait.Poll; ready = () => op.isDone; return true;
                default: wait = Wait.Frame; return true;
            }
        }

        void Finish()
        {
            done = true;
            Coroutine w = waiter;
            waiter = null;
            if (w != null && !w.done && w.owner) { w.wait = Wait.None; w.Step(); }
        }

        // Resumes the coroutines whose wait ends at this point of the frame.
        internal static void Resume(EngineLoop.Phase phase)
        {
            int now = EngineLoop.frameCount;
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done || !c.owner) continue;
                bool go;
                switch (c.wait)
                {
                    case Wait.Frame: go = phase == EngineLoop.Phase.Update && now > c.frame; break;
                    case Wait.Seconds: go = phase == EngineLoop.Phase.Update && now > c.frame && EngineLoop.time >= c.until; break;
                    case Wait.Poll: go = phase == EngineLoop.Phase.Update && now > c.frame && c.ready(); break;
                    case Wait.Fixed: go = phase == EngineLoop.Phase.Fixed && now > c.frame; break;
                    case Wait.EndOfFrame: go = phase == EngineLoop.Phase.EndOfFrame && now >= c.frame; break;
                    default: go = false; break;
                }
                if (go) { c.wait = Wait.None; c.Step(); }
            }
            running.RemoveAll(c => c.done || !c.owner);
        }
    }

    /// <summary>
    /// Only EngineLoop's frame loop sets progress and isDone here: 0.3 a frame up to 0.9, then 1 at
    /// activation. In Unity they follow real loading work.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
