// Replaces NGUI (the UI plug-in the project was built with): a small working replacement written from
// what the project's code calls, not NGUI itself. This file: event delegate lists, BetterList, the static
// helpers (NGUITools, NGUIMath, NGUIText), atlases and the small enums and components.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>A callback kept in a list (onClick, onChange, onFinished, ...) and run by Execute.</summary>
public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;
    public bool oneShot;

    public EventDelegate(Callback call) { mCallback = call; }

    public bool isValid { get { return mCallback != null; } }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    /// <summary>Runs every delegate of the list in order; one-shot delegates are removed after running.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del == null) continue;
            if (del.oneShot) list.Remove(del);
            del.Execute();
        }
    }

    /// <summary>Adds the callback unless the list already holds it; returns the delegate in the list.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null || callback == null) return null;
        foreach (EventDelegate del in list)
            if (del != null && Equals(del.mCallback, callback)) return del;
        EventDelegate added = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(added);
        return added;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev != null && ev.oneShot); }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null || ev == null) return;
        foreach (EventDelegate del in list)
            if (del == ev || (del != null && del.mCallback != null && Equals(del.mCallback, ev.mCallback))) return;
        ev.oneShot = oneShot;
        list.Add(ev);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && Equals(list[i].mCallback, callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}

/// <summary>A growable list that exposes its item count as <c>size</c>.</summary>
public class BetterList<T> : IEnumerable<T>
{
    readonly List<T> items = new List<T>();

    public int size { get { return items.Count; } }
    public T this[int i] { get { return items[i]; } set { items[i] = value; } }
    public void Add(T item) { items.Add(item); }
    public bool Remove(T item) { return items.Remove(item); }
    public void RemoveAt(int index) { items.RemoveAt(index); }
    public T Pop()
    {
        if (items.Count == 0) return default(T);
        T last = items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return last;
    }
    public void Clear() { items.Clear(); }
    public T[] ToArray() { return items.ToArray(); }
    public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
}

namespace AnimationOrTween
{
    public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

/// <summary>Holds the panel clipping modes (draw calls themselves are not built: nothing is rendered).</summary>
public class UIDrawCall
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

/// <summary>One sprite of an atlas.</summary>
[Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
}

/// <summary>A sprite atlas: a named list of sprites (the texture itself is art that is not shipped).</summary>
public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
    public Material spriteMaterial;

    public UISpriteData GetSprite(string spriteName)
    {
        if (string.IsNullOrEmpty(spriteName)) return null;
        foreach (UISpriteData sd in spriteList)
            if (sd.name == spriteName) return sd;
        return null;
    }
}

/// <summary>The UI root: the virtual screen height the UI is laid out in.</summary>
public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
    public int activeHeight { get { return manualHeight; } }
}

/// <summary>Anchors an object to a side of the camera's view (kept as settings: nothing is rendered).</summary>
public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
    public Vector2 pixelOffset = Vector2.zero;
}

/// <summary>Base of the components that hold or arrange widgets (buttons, toggles, bars, grids, tables).</summary>
public class UIWidgetContainer : MonoBehaviour
{
}

/// <summary>Hierarchy helpers.</summary>
public static class NGUITools
{
    /// <summary>Clones the prefab under the parent with a reset local transform and the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (go == null) return null;
        go.name = prefab.name;
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        return comp;
    }

    /// <summary>The first component of the type on the object or its ancestors.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.gameObject.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    /// <summary>Gives the object a trigger box collider covering its widgets, so it can be clicked.</summary>
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null) return null;
        BoxCollider box = AddMissingComponent<BoxCollider>(go);
        box.isTrigger = true;
        UpdateWidgetCollider(go, box);
        return box;
    }

    internal static void UpdateWidgetCollider(GameObject go, BoxCollider box)
    {
        if (box == null) return;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, false);
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, 0f);
    }
}

/// <summary>Layout maths over widgets (positions use local position and scale; rotation is not applied).</summary>
public static class NGUIMath
{
    /// <summary>Where the pivot lies in a widget's rectangle: (0,0) bottom-left to (1,1) top-right.</summary>
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        return v;
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans, false); }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive)
    {
        return CalculateRelativeWidgetBounds(trans, trans, considerInactive);
    }

    /// <summary>The box around every widget under <paramref name="content"/>, in the space of <paramref name="relativeTo"/>.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
    {
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>(considerInactive))
        {
            if (!considerInactive && !w.enabled) continue;
            Vector3[] corners = w.localCorners;
            for (int i = 0; i < 2; i++)
            {
                Vector3 p = ToRelative(relativeTo, w.transform, corners[i == 0 ? 0 : 2]);
                if (!any) { min = max = p; any = true; }
                else { min = Vector3.Min(min, p); max = Vector3.Max(max, p); }
            }
        }
        if (!any) return new Bounds(Vector3.zero, Vector3.zero);
        Bounds b = new Bounds(min, Vector3.zero);
        b.Encapsulate(max);
        return b;
    }

    /// <summary>A point in <paramref name="from"/>'s space taken into the space of <paramref name="to"/> (an ancestor).</summary>
    internal static Vector3 ToRelative(Transform to, Transform from, Vector3 p)
    {
        for (Transform t = from; t != null && t != to; t = t.parent)
        {
            Vector3 s = t.localScale;
            p = new Vector3(p.x * s.x, p.y * s.y, p.z * s.z) + t.localPosition;
        }
        return p;
    }
}

/// <summary>Text measuring and NGUI's inline markup ([RRGGBB], [-], [b], [url=...], ...).</summary>
public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }

    public static int fontSize = 16;
    public static float spacingX = 0f;
    public static float regionWidth = 1000000f;
    public static float regionHeight = 1000000f;
    public static int maxLines = 0;

    /// <summary>Width of one printed character: wide (CJK) characters are square, others half as wide.</summary>
    internal static float GlyphWidth(char c, int size, float spacing)
    {
        return (c >= 0x2E80 ? size : size * 0.5f) + spacing;
    }

    /// <summary>Splits the text into lines that fit regionWidth, at most maxLines (0: any) and regionHeight.
    /// finalText gets what fits, lines joined by '\n'; returns whether all of the text fit.</summary>
    public static bool WrapText(string text, ref string finalText, bool keepCharCount)
    {
        finalText = string.Empty;
        if (string.IsNullOrEmpty(text)) return true;
        int lineHeight = Math.Max(1, fontSize);
        int lineLimit = (int)(regionHeight / lineHeight);
        if (maxLines > 0) lineLimit = Math.Min(lineLimit, maxLines);
        if (lineLimit < 1) return false;

        StringBuilder sb = new StringBuilder();
        int lines = 1;
        float x = 0f;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '[')
            {
                int end = i;
                if (IsSymbol(text, ref end))
                {
                    sb.Append(text, i, end - i);
                    i = end - 1;
                    continue;
                }
            }
            float w = c == '\n' ? 0f : GlyphWidth(c, fontSize, spacingX);
            if (c == '\n' || (x + w > regionWidth && x > 0f))
            {
                if (lines >= lineLimit)
                {
                    finalText = sb.ToString();
                    return false;
                }
                sb.Append('\n');
                lines++;
                x = 0f;
                if (c == '\n') continue;
            }
            sb.Append(c);
            x += w;
        }
        finalText = sb.ToString();
        return true;
    }

    static bool IsSymbol(string text, ref int index)
    {
        BetterList<Color> none = null;
        int sub = 0;
        bool b = false, it = false, u = false, s = false, ic = false;
        return ParseSymbol(text, ref index, none, false, ref sub, ref b, ref it, ref u, ref s, ref ic);
    }

    /// <summary>Reads the markup tag that starts at text[index]; on success moves index past it, updates the
    /// colour stack (a colour pushes, [-] pops) and the style flags, and returns true.</summary>
    public static bool ParseSymbol(string text, ref int index, BetterList<Color> colors, bool premultiply,
        ref int sub, ref bool bold, ref bool italic, ref bool underline, ref bool strike, ref bool ignoreColor)
    {
        if (text == null || index < 0 || index >= text.Length || text[index] != '[') return false;
        int close = text.IndexOf(']', index + 1);
        if (close < 0) return false;
        string tag = text.Substring(index + 1, close - index - 1);
        switch (tag)
        {
            case "-":
                if (colors != null && colors.size > 1) colors.RemoveAt(colors.size - 1);
                break;
            case "b": bold = true; break;
            case "/b": bold = false; break;
            case "i": italic = true; break;
            case "/i": italic = false; break;
            case "u": underline = true; break;
            case "/u": underline = false; break;
            case "s": strike = true; break;
            case "/s": strike = false; break;
            case "c": ignoreColor = true; break;
            case "/c": ignoreColor = false; break;
            case "sub": sub = 1; break;
            case "sup": sub = 2; break;
            case "/sub":
            case "/sup": sub = 0; break;
            case "/url": break;
            default:
                if (tag.StartsWith("url=")) break;
                Color c;
                if (!TryParseColor(tag, out c)) return false;
                if (colors != null)
                {
                    if (premultiply && c.a != 1f) c = new Color(c.r * c.a, c.g * c.a, c.b * c.a, c.a);
                    colors.Add(c);
                }
                break;
        }
        index = close + 1;
        return true;
    }

    static bool TryParseColor(string hex, out Color c)
    {
        c = Color.white;
        if (hex.Length != 6 && hex.Length != 8) return false;
        uint v;
        if (!uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out v)) return false;
        if (hex.Length == 6) v = (v << 8) | 0xFF;
        c = new Color(((v >> 24) & 0xFF) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);
        return true;
    }

    /// <summary>The colour as RRGGBB hex.</summary>
    public static string EncodeColor(Color c)
    {
        int r = Mathf.RoundToInt(Mathf.Clamp01(c.r) * 255f);
        int g = Mathf.RoundToInt(Mathf.Clamp01(c.g) * 255f);
        int b = Mathf.RoundToInt(Mathf.Clamp01(c.b) * 255f);
        return r.ToString("X2") + g.ToString("X2") + b.ToString("X2");
    }

    /// <summary>The text without its markup tags.</summary>
    public static string StripSymbols(string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        StringBuilder sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            int end = i;
            if (text[i] == '[' && IsSymbol(text, ref end))
            {
                i = end - 1;
                continue;
            }
            sb.Append(text[i]);
        }
        return sb.ToString();
    }
}
