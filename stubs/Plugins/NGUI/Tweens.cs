// Stand-in for NGUI's tweens (UITweener and TweenPosition, TweenScale, TweenAlpha, TweenColor, TweenRotation,
// TweenTransform, TweenWidth), TypewriterEffect and UISpriteAnimation. A tween runs while it is enabled, from
// its "from" to its "to" value (or back) over its duration, reaches the end value exactly, then disables
// itself and calls onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;
    float mDirection = 1f;

    void Update()
    {
        mFactor += (duration > 0f ? RealTime.deltaTime / duration : 1f) * mDirection;
        if (mFactor > 1f || mFactor < 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            OnUpdate(mFactor);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else OnUpdate(mFactor);
    }

    protected abstract void OnUpdate(float factor);

    public void PlayForward() { Play(1f); }
    public void PlayReverse() { Play(-1f); }

    void Play(float direction)
    {
        mDirection = direction;
        enabled = true;
    }

    // Back to the start of the way it plays: "from" going forward, "to" in reverse.
    public void ResetToBeginning()
    {
        mFactor = mDirection < 0f ? 1f : 0f;
        OnUpdate(mFactor);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}

// Alpha of the widget or panel on the object.
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor)
    {
        UIRect[] rects = GetComponents<UIRect>();
        if (rects.Length > 0) rects[0].alpha = Mathf.Lerp(from, to, factor);
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void OnUpdate(float factor)
    {
        UIWidget[] ws = GetComponents<UIWidget>();
        if (ws.Length > 0) ws[0].color = Color.Lerp(from, to, factor);
    }
}

// Width of the widget on the object.
public class TweenWidth : UITweener
{
    public int from = 100;
    public int to = 100;

    protected override void OnUpdate(float factor)
    {
        UIWidget[] ws = GetComponents<UIWidget>();
        if (ws.Length > 0) ws[0].width = Mathf.RoundToInt(from + (to - from) * factor);
    }
}

// From the place and size of one transform to another's (from none: from where the object was).
public class TweenTransform : UITweener
{
    [HideInInspector] public Transform from;
    [HideInInspector] public Transform to;

    Vector3 startPos, startScale;
    bool haveStart;

    protected override void OnUpdate(float factor)
    {
        if (to == null) return;
        if (from == null && !haveStart)
        {
            startPos = transform.position;
            startScale = transform.localScale;
            haveStart = true;
        }
        transform.position = Vector3.Lerp(from != null ? from.position : startPos, to.position, factor);
        transform.localScale = Vector3.Lerp(from != null ? from.localScale : startScale, to.localScale, factor);
    }
}

// Types its label's text out; here the whole text shows at once.
public class TypewriterEffect : MonoBehaviour
{
    public void ResetToBeginning() { }
}

// Steps the sprite on its object through its atlas's sprites whose names start with namePrefix, in name order.
public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] int mFPS = 30;
    [SerializeField] string mPrefix = "";
    [SerializeField] bool mLoop = true;

    readonly List<string> frames = new List<string>();
    float mDelta;
    int mIndex;
    bool mActive = true;

    public string namePrefix
    {
        get { return mPrefix; }
        set
        {
            if (mPrefix == value) return;
            mPrefix = value ?? "";
            frames.Clear();
            mIndex = 0;
        }
    }

    public void Play() { mActive = true; }
    public void Pause() { mActive = false; }

    void Update()
    {
        if (!mActive || mFPS <= 0) return;
        UISprite[] sprites = GetComponents<UISprite>();
        UISprite sprite = sprites.Length > 0 ? sprites[0] : null;
        if (sprite == null || sprite.atlas == null) return;
        if (frames.Count == 0)
        {
            foreach (UISpriteData sd in sprite.atlas.spriteList)
                if (sd.name.StartsWith(mPrefix)) frames.Add(sd.name);
            frames.Sort(System.StringComparer.Ordinal);
            if (frames.Count == 0) return;
        }
        mDelta += RealTime.deltaTime;
        float rate = 1f / mFPS;
        while (mDelta >= rate)
        {
            mDelta -= rate;
            if (++mIndex >= frames.Count)
            {
                mIndex = mLoop ? 0 : frames.Count - 1;
                mActive = mLoop;
            }
        }
        sprite.spriteName = frames[mIndex];
    }
}
