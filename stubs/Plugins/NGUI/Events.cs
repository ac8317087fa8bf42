// Stand-in for NGUI's event side: UICamera (the delivery of a touch to an object: the OnPress, OnSelect and
// OnClick messages to its scripts, as NGUI sends them, and text input), EventDelegate, UIButtonMessage, UIEventListener, and
// the controls: UIButtonColor, UIButton, UIButtonScale, UIPlaySound, UIToggle, UIToggledObjects, UIInput and
// UISlider. Each keeps its value and calls its delegates.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// A callback of a list (a button's onClick, a toggle's onChange, ...). One that calls a method of a script is
// kept as that script and method name, so a copied object (Instantiate) calls the copy's script, as in Unity.
[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    Callback callback;

    EventDelegate() { }

    public EventDelegate(Callback call)
    {
        callback = call;
        mTarget = call != null ? call.Target as MonoBehaviour : null;
        mMethodName = mTarget != null ? call.Method.Name : null;
    }

    // A value that the inspector hands to the method: an object of the scene or prefab.
    [System.Serializable]
    public class Parameter
    {
        public Object obj;
        public Parameter() { }
        public Parameter(Object obj) { this.obj = obj; }
    }

    [SerializeField] Parameter[] mParameters;

    // A script's method called with the values set for it in the inspector.
    public EventDelegate(MonoBehaviour target, string methodName, params Parameter[] parameters)
    {
        mTarget = target;
        mMethodName = methodName;
        mParameters = parameters;
    }

    Callback Call
    {
        get
        {
            if (callback == null && mTarget != null && mMethodName != null && mParameters != null && mParameters.Length > 0)
            {
                MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                callback = () => m.Invoke(mTarget, System.Array.ConvertAll(mParameters, p => (object)p.obj));
            }
            else if (callback == null && mTarget != null && mMethodName != null)
            {
                MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
                if (m != null) callback = (Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, m);
            }
            return callback;
        }
    }

    // Calls each delegate of the list in turn.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            Callback call = del != null ? del.Call : null;
            if (call != null) call();
        }
    }

    // Adds the callback unless the list holds it already.
    internal static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        foreach (EventDelegate del in list)
            if (del != null && del.Call == callback) return del;
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }
}

// The delivery of touches: the host (the player) calls Press, Click and Type for the object at a path.
public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always, BasedOnDelta }

    // The touch that the messages being delivered belong to; a handler may turn its click off.
    public class MouseOrTouch
    {
        public GameObject current;
        public ClickNotification clickNotification = ClickNotification.Always;
    }

    public static MouseOrTouch currentTouch = new MouseOrTouch();
    static GameObject selectedObject;

    // Sends NGUI's message to the object's scripts, if it is active.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    // The touch meets only an object whose colliders are on and whose buttons are enabled (a switched-off one takes none).
    static bool Touchable(GameObject go)
    {
        foreach (Collider c in go.GetComponents<Collider>()) if (!c.enabled) return false;
        foreach (UIButton b in go.GetComponents<UIButton>()) if (!b.isEnabled) return false;
        return true;
    }

    // A finger put down on (true) or lifted from (false) the object: OnPress; one that takes no touch is not pressed.
    public static void Press(GameObject go, bool pressed)
    {
        if (pressed && !Touchable(go)) return;
        if (pressed) currentTouch = new MouseOrTouch();
        currentTouch.current = go;
        Notify(go, "OnPress", pressed);
    }

    // A tap on the object: press, release, then OnSelect and OnClick (unless a handler turned the click off).
    public static void Click(GameObject go)
    {
        if (!Touchable(go)) return;
        Press(go, true);
        Press(go, false);
        if (currentTouch.clickNotification == ClickNotification.None) return;
        currentTouch.current = go;
        Select(go);
        Notify(go, "OnClick", null);
    }

    // Text typed into the object's UIInput (its value and onChange), then submitted (the keyboard's Done key: onSubmit).
    public static void Type(GameObject go, string text)
    {
        Select(go);
        UIInput input = go.GetComponent<UIInput>();
        if (input == null) return;
        input.value = text;
        EventDelegate.Execute(input.onSubmit);
    }

    static void Select(GameObject go)
    {
        if (selectedObject == go) return;
        if (selectedObject != null) Notify(selectedObject, "OnSelect", false);
        selectedObject = go;
        Notify(go, "OnSelect", true);
    }
}

// Sends its object's click to a method of the target's scripts (the method gets the clicked object), as a prefab sets it.
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (enabled && target != null) target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;
    public ObjectDelegate onDrop;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

// Tints its target by state (nothing is drawn here). The target is the object itself unless one is set; null is none.
public class UIButtonColor : MonoBehaviour
{
    GameObject mTarget;
    bool targetSet;

    public GameObject tweenTarget
    {
        get { return targetSet ? mTarget : gameObject; }
        set { mTarget = value; targetSet = true; }
    }
}

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] string mNormalSprite;

    // The sprite that the target shows in the normal state.
    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            UISprite s = tweenTarget != null ? tweenTarget.GetComponent<UISprite>() : null;
            if (s != null) s.spriteName = value;
        }
    }

    // Clickable: the script is enabled and its collider (if any) too.
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            foreach (Collider c in GetComponents<Collider>()) return c.enabled;
            return true;
        }
        set
        {
            Collider[] cs = GetComponents<Collider>();
            foreach (Collider c in cs) c.enabled = value;
            if (cs.Length == 0) enabled = value;
        }
    }

    void OnClick()
    {
        if (!isEnabled) return;
        UIButton before = current;
        current = this;
        EventDelegate.Execute(onClick);
        current = before;
    }
}

// Scales its target on hover and press (nothing is drawn here).
public class UIButtonScale : MonoBehaviour
{
}

// Plays its clip on a click (there is no sound device here).
public class UIPlaySound : MonoBehaviour
{
    [HideInInspector] public AudioClip audioClip;
    public float volume = 1f;
}

// On or off; a click turns it over. Toggles of one group (not 0) are exclusive: turning one on turns the others
// off, and the one that is on stays on when clicked. A change calls onChange.
public class UIToggle : MonoBehaviour
{
    static readonly List<UIToggle> list = new List<UIToggle>();

    public int group;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] bool mIsActive;

    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (mIsActive == value) return;
            if (value && group != 0)
                foreach (UIToggle other in list.ToArray())
                    if (other != this && other.group == group) other.value = false;
            mIsActive = value;
            EventDelegate.Execute(onChange);
        }
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void OnClick()
    {
        if (enabled && (group == 0 || !mIsActive)) value = !mIsActive;
    }
}

// Shows the "activate" objects while the toggle on its object is on, and hides them while it is off.
public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate = new List<GameObject>();

    UIToggle toggle;

    void Awake()
    {
        toggle = GetComponent<UIToggle>();
        if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
    }

    void Toggle()
    {
        foreach (GameObject go in activate) if (go != null) go.SetActive(toggle.value);
    }
}

// A text field: a change of its value is shown on its label and calls onChange; onSubmit is called when the
// text is submitted.
public class UIInput : MonoBehaviour
{
    public UILabel label;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mValue = "";
    int mCursor;

    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (v == mValue) return;
            mValue = v;
            mCursor = v.Length;
            if (label != null) label.text = v;
            EventDelegate.Execute(onChange);
        }
    }

    public int cursorPosition { get { return mCursor; } set { mCursor = Mathf.Clamp(value, 0, mValue.Length); } }
}

public class UISlider : MonoBehaviour
{
    [SerializeField] float mValue = 1f;

    // From 0 to 1.
    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}
