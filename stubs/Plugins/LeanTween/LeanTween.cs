// Stand-in for the LeanTween plug-in (LeanTween, LTDescr, LeanTweenType): tweens of a GameObject's local
// position (along a spline or to a point), of a float value, and delayed calls. A hidden object's Update
// advances them each frame; each reaches its end value and then calls its onComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only three of LeanTween's easing types exist in this stub, and setEase stores the choice, but
/// Apply never reads it, so every tween here runs linearly, unlike LeanTween, which shapes the
/// ratio by the chosen curve.
/// </summary>
public enum LeanTweenType { linear, easeOutBounce, easeSpring }

public class LTDescr
{
    internal GameObject target;
    internal Vector3[] path;
    internal Vector3 from, to;
    internal Action<float> onValue;
    internal Action onComplete;
    internal float time, delay, passed;
    internal int repeat = 1;
    internal bool orientToPath2d, useEstimatedTime, hasTarget, moves;
    internal LeanTweenType ease = LeanTweenType.linear;

    public int id { get; internal set; }

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setOrientToPath2d(bool doesOrient) { orientToPath2d = doesOrient; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setUseEstimatedTime(bool useEstimatedTime) { this.useEstimatedTime = useEstimatedTime; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setRepeat(int repeat) { this.repeat = repeat; return this; }

    // Moves the tween on by dt; true when it has ended (its last repeat done).
    internal bool Step(float dt)
    {
        if (delay > 0f)
        {
            delay -= dt;
            if (delay > 0f) return false;
            dt = -delay;
            delay = 0f;
        }
        passed += dt;
        float ratio = time <= 0f ? 1f : Mathf.Clamp01(passed / time);
        Apply(ratio);
        if (ratio < 1f) return false;
        if (onComplete != null) onComplete();
        if (repeat > 0 && --repeat == 0) return true;
        passed = 0f;
        return false;
    }

    void Apply(float ratio)
    {
        if (onValue != null) onValue(from.x + (to.x - from.x) * ratio);
        if (!moves) return;
        Transform t = target.transform;
        Vector3 before = t.localPosition;
        t.localPosition = path != null ? PointOnPath(ratio) : Vector3.Lerp(from, to, ratio);
        Vector3 d = t.localPosition - before;
        if (orientToPath2d && d.sqrMagnitude > 0f)
            t.localEulerAngles = new Vector3(0f, 0f, Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg);
    }

    // A Catmull-Rom spline through path[1] .. path[n-2]; the first and last points only shape its ends.
    Vector3 PointOnPath(float ratio)
    {
        int sections = path.Length - 3;
        if (sections < 1) return path[path.Length - 1];
        int i = Mathf.Min(Mathf.FloorToInt(ratio * sections), sections - 1);
        float u = ratio * sections - i;
        Vector3 a = path[i], b = path[i + 1], c = path[i + 2], d = path[i + 3];
        return 0.5f * (2f * b + (c - a) * u + (2f * a - 5f * b + 4f * c - d) * (u * u) + (3f * b - a - 3f * c + d) * (u * u * u));
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;
    static int lastId;

    /// <summary>
    /// The argument is ignored in this stub, whereas LeanTween uses it to size its pool of
    /// simultaneous tweens.
    /// </summary>
    public static void init(int maxSimultaneousTweens) { Runner(); }

    static void Runner()
    {
        if (runner) return;
        GameObject go = new GameObject("~LeanTween");
        DontDestroyOnLoad(go);
        runner = go.AddComponent<LeanTween>();
    }

    static LTDescr Add(GameObject target, float time)
    {
        Runner();
        LTDescr d = new LTDescr { target = target, hasTarget = target != null, time = time, id = ++lastId };
        tweens.Add(d);
        return d;
    }

    void Update()
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!tweens.Contains(d)) continue;
            if (d.hasTarget && !d.target)
            {
                tweens.Remove(d);
                continue;
            }
            if (d.Step(d.useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime)) tweens.Remove(d);
        }
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        LTDescr d = Add(null, delayTime);
        d.onComplete = callback;
        return d;
    }

    public static LTDescr moveSpline(GameObject gameObject, Vector3[] to, float time)
    {
        LTDescr d = Add(gameObject, time);
        d.path = (Vector3[])to.Clone();
        d.moves = true;
        return d;
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        LTDescr d = Add(gameObject, time);
        d.from = gameObject.transform.localPosition;
        d.to = to;
        d.moves = true;
        return d;
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        LTDescr d = Add(gameObject, time);
        d.onValue = callOnUpdate;
        d.from = new Vector3(from, 0f, 0f);
        d.to = new Vector3(to, 0f, 0f);
        return d;
    }

    public static bool isTweening(GameObject gameObject)
    {
        foreach (LTDescr d in tweens)
            if (d.target == gameObject && d.hasTarget) return true;
        return false;
    }

    public static void cancel(GameObject gameObject) { tweens.RemoveAll(d => d.hasTarget && d.target == gameObject); }

    public static void cancel(int uniqueId) { tweens.RemoveAll(d => d.id == uniqueId); }

    public static void cancelAll(bool callComplete)
    {
        LTDescr[] all = tweens.ToArray();
        tweens.Clear();
        if (!callComplete) return;
        foreach (LTDescr d in all)
            if (d.onComplete != null) d.onComplete();
    }
}
