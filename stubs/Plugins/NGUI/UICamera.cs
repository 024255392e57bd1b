// Replaces NGUI (the UI plug-in the project was built with): a small working replacement written from
// what the project's code calls, not NGUI itself. This file: the event camera and what reacts to events
// (event listeners, buttons, toggles, inputs, progress bars, sliders, scroll bars).
//
// Stand-in-only entry points (there is no touch screen; the start program and the tests use these):
//   UICamera.Click(GameObject go)          a click on go as NGUI sends it: OnSelect (to the object left and
//                                          to go), OnPress(true), OnPress(false), the static UICamera.onClick,
//                                          then SendMessage("OnClick") so UIEventListener.onClick, UIButton's
//                                          onClick list, UIToggle (flips its value), UIPlayTween and the
//                                          project's own OnClick methods run. A hidden object, one whose
//                                          collider is disabled (a disabled button) or one whose UI root holds
//                                          only disabled UICameras gets nothing; returns whether it was sent.
//   UICamera.Type(GameObject go, string text)  selects go's UIInput and types text in place of its value,
//                                          each character through onValidate and characterLimit; onChange fires.
//   UICamera.Submit(GameObject go)         presses Enter on go's UIInput: its onSubmit list runs.
//   UICamera.Drag(GameObject go, Vector2 delta)  press, one drag by delta (OnDrag, UIEventListener.onDrag,
//                                          UIDragScrollView moves its scroll view), release.
// While one of these runs, isOverUI is true and hoveredObject is go; lastHit.point is go's position and
// lastEventPosition its screen point through the camera of the UICamera that sends the event.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Sends the UI's input events to objects.</summary>
public class UICamera : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void OnScreenResize();

    public static VoidDelegate onClick;
    public static OnScreenResize onScreenResize;
    public static Camera currentCamera;
    public static RaycastHit lastHit;
    public static Vector2 lastEventPosition = Vector2.zero;
    public static GameObject selectedObject;
    public static GameObject hoveredObject;
    internal static Vector2 currentDragDelta = Vector2.zero;

    public static bool isOverUI { get { return hoveredObject != null; } }

    void Awake()
    {
        if (currentCamera == null) currentCamera = GetComponent<Camera>();
    }

    static bool Begin(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider col = go.GetComponent<Collider>();
        if (col != null && !col.enabled) return false;
        // A disabled UI camera sends no events: the object's UI root must have an enabled one (or none at all).
        UICamera[] cameras = go.transform.root.GetComponentsInChildren<UICamera>(true);
        UICamera handler = System.Array.Find(cameras, c => c.enabled && c.gameObject.activeInHierarchy);
        if (cameras.Length > 0 && handler == null) return false;
        if (handler != null && handler.GetComponent<Camera>() != null) currentCamera = handler.GetComponent<Camera>();
        hoveredObject = go;
        // The event happens at the object's position: lastHit in the world, lastEventPosition on the screen.
        Vector3 pos = go.transform.position;
        lastHit.point = pos;
        lastEventPosition = currentCamera != null ? (Vector2)currentCamera.WorldToScreenPoint(pos) : new Vector2(pos.x, pos.y);
        if (selectedObject != go)
        {
            GameObject old = selectedObject;
            selectedObject = go;
            if (old != null) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
        }
        return true;
    }

    public static bool Click(GameObject go)
    {
        if (!Begin(go)) return false;
        try
        {
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            if (onClick != null) onClick(go);
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
        finally { hoveredObject = null; }
        return true;
    }

    public static bool Type(GameObject go, string text)
    {
        UIInput input = go != null ? go.GetComponent<UIInput>() : null;
        if (input == null || !Begin(go)) return false;
        try { input.Type(text); }
        finally { hoveredObject = null; }
        return true;
    }

    public static bool Submit(GameObject go)
    {
        UIInput input = go != null ? go.GetComponent<UIInput>() : null;
        if (input == null || !Begin(go)) return false;
        try { input.Submit(); }
        finally { hoveredObject = null; }
        return true;
    }

    public static bool Drag(GameObject go, Vector2 delta)
    {
        if (!Begin(go)) return false;
        try
        {
            currentDragDelta = delta;
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        }
        finally
        {
            hoveredObject = null;
            currentDragDelta = Vector2.zero;
        }
        return true;
    }
}

/// <summary>Per-object event callbacks, set from code.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;
    public VectorDelegate onDrag;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    /// <summary>The object's listener, added if missing.</summary>
    public static UIEventListener Get(GameObject go) { return NGUITools.AddMissingComponent<UIEventListener>(go); }
}

/// <summary>A button: runs its onClick list when clicked while enabled.</summary>
public class UIButton : UIWidgetContainer
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    bool mIsEnabled = true;

    /// <summary>A disabled button's collider is off, so it takes no clicks.</summary>
    public bool isEnabled
    {
        get { return mIsEnabled && enabled; }
        set
        {
            mIsEnabled = value;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
        }
    }

    void OnClick()
    {
        if (!isEnabled) return;
        UIButton previous = current;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = previous; }
    }
}

/// <summary>A button shown with other sprites when disabled; disabling it turns its collider off.</summary>
public class UIImageButton : MonoBehaviour
{
    bool mIsEnabled = true;

    public bool isEnabled
    {
        get { return mIsEnabled; }
        set
        {
            mIsEnabled = value;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
        }
    }
}

/// <summary>Scales the target while the object is pressed.</summary>
public class UIButtonScale : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    Vector3 mScale;
    bool mPressed;

    void OnPress(bool isPressed)
    {
        if (!enabled || isPressed == mPressed) return;
        Transform t = tweenTarget != null ? tweenTarget : transform;
        if (isPressed) mScale = t.localScale;
        t.localScale = isPressed ? Vector3.Scale(mScale, pressed) : mScale;
        mPressed = isPressed;
    }
}

/// <summary>A check box or tab. Toggles sharing a non-zero group are exclusive: turning one on turns the
/// others off, and unless optionCanBeNone the one that is on cannot be turned off by itself.</summary>
public class UIToggle : UIWidgetContainer
{
    static readonly List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    public int group;
    public bool startsActive;
    public bool optionCanBeNone;
    /// <summary>Shown (alpha 1) while the toggle is on, hidden while off.</summary>
    public UIWidget activeSprite;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive;
    bool mStarted;

    /// <summary>Before Start, the value is only the state to start in.</summary>
    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value || optionCanBeNone || !mIsActive) Set(value);
        }
    }

    public static UIToggle GetActiveToggle(int group)
    {
        foreach (UIToggle t in list)
            if (t != null && t.group == group && t.value) return t;
        return null;
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void Start()
    {
        mStarted = true;
        if (startsActive) Set(true);
        else if (activeSprite != null) activeSprite.alpha = 0f;
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }

    void Set(bool state)
    {
        if (mIsActive == state) return;
        if (state && group != 0)
            foreach (UIToggle t in list.ToArray())
                if (t != null && t != this && t.group == group && t.value)
                {
                    if (t.mStarted) t.Set(false);
                    else t.startsActive = false;
                }
        mIsActive = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
        UIToggle previous = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = previous; }
    }
}

/// <summary>Shows the activate objects and hides the deactivate ones while the toggle on the same object is on
/// (and the other way round while it is off).</summary>
public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate = new List<GameObject>();
    public List<GameObject> deactivate = new List<GameObject>();

    void Awake()
    {
        UIToggle toggle = GetComponent<UIToggle>();
        if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
    }

    public void Toggle()
    {
        bool val = UIToggle.current.value;
        if (!enabled) return;
        foreach (GameObject go in activate) if (go != null) go.SetActive(val);
        foreach (GameObject go in deactivate) if (go != null) go.SetActive(!val);
    }
}

/// <summary>A text field: holds its value, validates typed characters, shows its label.</summary>
public class UIInput : MonoBehaviour
{
    public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
    public delegate char OnValidate(string text, int charIndex, char addedChar);
    public delegate bool OnValidSelection(ref int start, ref int end, int pos1, int pos2);

    public static UIInput current;

    public UILabel label;
    public string defaultText = string.Empty;
    public Color defaultColor = new Color(0.7f, 0.7f, 0.7f, 1f);
    public Color activeTextColor = Color.white;
    public int characterLimit;
    public KeyboardType keyboardType = KeyboardType.Default;
    public OnValidate onValidate;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    string mValue = string.Empty;
    int mSelStart, mSelEnd;
    OnValidSelection mOnValidSelection;

    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? string.Empty;
            if (value == mValue) { UpdateLabel(); return; }
            mValue = value;
            mSelStart = mSelEnd = mValue.Length;
            UpdateLabel();
            UIInput previous = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = previous; }
        }
    }

    // As NGUI's Init: the label's text when the input starts is its default text (what shows while empty).
    void Start()
    {
        if (label != null && string.IsNullOrEmpty(defaultText)) defaultText = label.text;
        UpdateLabel();
    }

    void UpdateLabel()
    {
        if (label == null) return;
        bool empty = string.IsNullOrEmpty(mValue);
        label.text = empty ? defaultText : mValue;
        label.color = empty ? defaultColor : activeTextColor;
    }

    public void SetOnValidSelection(OnValidSelection validator) { mOnValidSelection = validator; }

    /// <summary>Moves the selection; the validator set by SetOnValidSelection may correct it.</summary>
    public void SetSelectionRange(int start, int length)
    {
        int s = mSelStart, e = mSelEnd;
        if (mOnValidSelection == null || !mOnValidSelection(ref s, ref e, start, start + length))
        {
            s = start;
            e = start + length;
        }
        mSelStart = Mathf.Clamp(s, 0, mValue.Length);
        mSelEnd = Mathf.Clamp(e, 0, mValue.Length);
    }

    public void GetSelectionRange(ref int start, ref int length)
    {
        start = Mathf.Min(mSelStart, mSelEnd);
        length = Mathf.Abs(mSelEnd - mSelStart);
    }

    /// <summary>Typing: the text takes the place of the whole value, one character at a time through
    /// onValidate (a 0 result drops the character) and characterLimit (0: none).</summary>
    internal void Type(string text)
    {
        string result = string.Empty;
        foreach (char typed in text ?? string.Empty)
        {
            if (characterLimit > 0 && result.Length >= characterLimit) break;
            char c = onValidate != null ? onValidate(result, result.Length, typed) : typed;
            if (c != 0) result += c;
        }
        value = result;
    }

    internal void Submit()
    {
        UIInput previous = current;
        current = this;
        try { EventDelegate.Execute(onSubmit); }
        finally { current = previous; }
    }
}

/// <summary>A bar showing a value from 0 to 1: the foreground widget draws that part of itself.</summary>
public class UIProgressBar : UIWidgetContainer
{
    public static UIProgressBar current;

    public UIWidget foregroundWidget;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    float mValue = 1f;
    float mAlpha = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            ForceSetValue(v);
        }
    }

    /// <summary>Sets the value and runs onChange even when it does not change.</summary>
    public void ForceSetValue(float v)
    {
        mValue = Mathf.Clamp01(v);
        if (foregroundWidget != null) foregroundWidget.drawRegion = new Vector4(0f, 0f, mValue, 1f);
        UIProgressBar previous = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = previous; }
    }

    /// <summary>The alpha of the bar's widgets.</summary>
    public float alpha
    {
        get { return mAlpha; }
        set
        {
            mAlpha = value;
            foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) w.alpha = value;
        }
    }
}

/// <summary>A progress bar that is dragged; onDragFinished runs when the drag ends.</summary>
public class UISlider : UIProgressBar
{
    public delegate void OnDragFinished();
    public OnDragFinished onDragFinished;

    void OnPress(bool isPressed)
    {
        if (!isPressed && onDragFinished != null) onDragFinished();
    }
}

/// <summary>The scroll bar of a scroll view: its value is how far the view is scrolled.</summary>
public class UIScrollBar : UISlider
{
}
