// Stand-in for NGUI's containers: UIRoot (the roots of the UI, UIRoot.list), UIPanel (clip region and draw
// order kept as state), UIAnchor, UIScrollView with UIDragScrollView and SpringPanel (the view's content is
// moved by changing the panel's position and clip offset together), and UIGrid, which places its active
// children in rows of cellWidth x cellHeight, maxPerLine to a row, when it repositions.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    public int manualWidth = 1280;
    public int manualHeight = 720;

    // The height the UI is laid out for.
    public int activeHeight { get { return manualHeight; } }

    // The root is scaled so that the height laid out spans two world units (what moves in world units moves in pixels).
    void OnEnable()
    {
        list.Add(this);
        transform.localScale = Vector3.one * (2f / activeHeight);
    }
    void OnDisable() { list.Remove(this); }
}

public class UIPanel : UIRect
{
    public enum RenderQueue { Automatic, StartAt, Explicit }

    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth;
    [SerializeField] int mSortingOrder;
    [SerializeField] Vector2 mClipOffset;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);

    public Vector2 clipSoftness = new Vector2(4f, 4f);
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public int sortingOrder { get { return mSortingOrder; } set { mSortingOrder = value; } }
    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
    // Centre x, y and size z (width), w (height) of the clip region.
    public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }
    public Vector4 finalClipRegion { get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); } }
    public float width { get { return mClipRange.z; } }
    public float height { get { return mClipRange.w; } }

    public Vector2 GetViewSize() { return new Vector2(mClipRange.z, mClipRange.w); }

    // The clip region: centred on x, y, of the width and height.
    public void SetRect(float x, float y, float width, float height) { mClipRange = new Vector4(x, y, width, height); }
}

public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

    [HideInInspector] public Camera uiCamera;
    public Side side = Side.Center;
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    Vector3 startPos;
    bool haveStart;
    bool mPressed;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    void Awake() { Remember(); }

    void Remember()
    {
        if (haveStart) return;
        haveStart = true;
        startPos = transform.localPosition;
    }

    // Back to where the content started (its first row or column in view): the panel moves and its clip
    // region the other way.
    public void ResetPosition()
    {
        Remember();
        Vector3 relative = startPos - transform.localPosition;
        transform.localPosition = startPos;
        UIPanel p = panel;
        if (p != null) p.clipOffset = p.clipOffset - new Vector2(relative.x, relative.y);
    }

    // Keeping the content in view needs the bounds of what is drawn; nothing is, so it stays where it is.
    public bool RestrictWithinBounds(bool instant) { return false; }
    public bool RestrictWithinBounds() { return RestrictWithinBounds(false); }
    public void UpdatePosition() { }
    public void UpdateScrollbars(bool recalculateBounds) { }

    // 0..1 of the way across the content: 0, 0 is the start; other amounts need the content's bounds and stay.
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        if (x == 0f && y == 0f) ResetPosition();
    }

    // A press on the view (or on a UIDragScrollView in it) starts a drag; the release ends it.
    public void Press(bool pressed)
    {
        if (mPressed == pressed) return;
        mPressed = pressed;
        OnDragNotification note = pressed ? onDragStarted : onDragFinished;
        if (note != null) note();
    }
}

// Passes presses on its object to the scroll view above it.
public class UIDragScrollView : MonoBehaviour
{
    void OnPress(bool pressed)
    {
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (sv != null && enabled) sv.Press(pressed);
    }
}

// Moves the panel on its object to the target position (at once: nothing is drawn in between), moving its
// clip region with it.
public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;

    void Update()
    {
        Vector3 delta = target - transform.localPosition;
        transform.localPosition = target;
        UIPanel[] panels = GetComponents<UIPanel>();
        if (panels.Length > 0) panels[0].clipOffset = panels[0].clipOffset - new Vector2(delta.x, delta.y);
        enabled = false;
    }
}

public class UIGrid : MonoBehaviour
{
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    bool mReposition;

    // Set to have the grid reposition on its next update.
    public bool repositionNow { get { return mReposition; } set { if (value) { mReposition = true; enabled = true; } } }

    void Start() { Reposition(); }

    void Update()
    {
        if (mReposition) Reposition();
    }

    // The children, in order: a hidden one keeps its place (the game hides a row and asks for it again by its index).
    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++) list.Add(t.GetChild(i));
        return list;
    }

    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index < list.Count ? list[index] : null;
    }

    public int GetIndex(Transform trans) { return GetChildList().IndexOf(trans); }

    // Takes the child out of the grid (it keeps no parent) and repositions the rest on the next update.
    public bool RemoveChild(Transform t)
    {
        if (t == null || t.parent != transform) return false;
        t.parent = null;
        repositionNow = true;
        return true;
    }

    // Places each active child at its cell, left to right, maxPerLine (if set) to a row, rows downwards.
    public void Reposition()
    {
        mReposition = false;
        int x = 0, y = 0;
        foreach (Transform t in GetChildList())
        {
            if (!t.gameObject.activeSelf) continue;
            t.localPosition = new Vector3(x * cellWidth, -y * cellHeight, t.localPosition.z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
