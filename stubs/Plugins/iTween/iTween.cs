// Stand-in for the iTween plug-in: MoveTo along a path and ShakePosition of a GameObject, with their
// arguments in a Hashtable ("path", "time", "easeType", "movetopath", "amount", "ignoretimescale"). The
// tween is a component on the object that moves it each frame, ends exactly at the end value and removes itself.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, spring, punch }

    Vector3[] path;
    Vector3 origin, amount;
    float time = 1f, passed;
    bool shake, unscaled;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    // Moves the object (in world space) through the points of "path", reaching the last after "time" seconds.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args);
        object path = args["path"];
        if (path is Transform[] ts)
        {
            tween.path = new Vector3[ts.Length];
            for (int i = 0; i < ts.Length; i++) tween.path[i] = ts[i] != null ? ts[i].position : target.transform.position;
        }
        else if (path is Vector3[] vs) tween.path = (Vector3[])vs.Clone();
        else if (args["position"] is Vector3 p) tween.path = new[] { p };
        else tween.path = new[] { target.transform.position };
    }

    // Shakes the object around where it is by up to "amount", less and less for "time" seconds, then puts it back.
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args);
        tween.shake = true;
        tween.amount = args["amount"] is Vector3 a ? a : Vector3.zero;
    }

    static iTween Launch(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.origin = target.transform.position;
        if (args["time"] != null) tween.time = System.Convert.ToSingle(args["time"]);
        tween.unscaled = args["ignoretimescale"] is bool b && b;
        return tween;
    }

    void Update()
    {
        passed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        float ratio = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
        if (shake)
        {
            float left = 1f - ratio;
            transform.position = ratio < 1f
                ? origin + new Vector3(Random.Range(-1f, 1f) * amount.x, Random.Range(-1f, 1f) * amount.y, Random.Range(-1f, 1f) * amount.z) * left
                : origin;
        }
        else transform.position = PointOnPath(ratio);
        if (ratio >= 1f) Destroy(this);
    }

    // Straight lines from where the object started through each point of the path, at an even pace.
    Vector3 PointOnPath(float ratio)
    {
        int n = path.Length;
        if (ratio >= 1f || n == 0) return n == 0 ? origin : path[n - 1];
        float at = ratio * n;
        int i = (int)at;
        Vector3 a = i == 0 ? origin : path[i - 1];
        return Vector3.Lerp(a, path[i], at - i);
    }
}
