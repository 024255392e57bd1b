// Replaces NGUI (the UI plug-in the project was built with): a small working replacement written from
// what the project's code calls, not NGUI itself. This file: layout (grid, table), scroll views and the
// spring that moves a panel.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays out its children in cells of a fixed size, row by row (Horizontal) or column by column
/// (Vertical), maxPerLine to a line (0: one line), at Start and on the Update after repositionNow is set.</summary>
public class UIGrid : UIWidgetContainer
{
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
    public delegate void OnReposition();

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public bool repositionNow;
    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    /// <summary>The children to lay out, in layout order.</summary>
    public List<Transform> GetChildList()
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) children.Add(t);
        }
        Comparison<Transform> cmp = null;
        if (sorting == Sorting.Alphabetic) cmp = (a, b) => string.CompareOrdinal(a.name, b.name);
        else if (sorting == Sorting.Horizontal) cmp = (a, b) => a.localPosition.x.CompareTo(b.localPosition.x);
        else if (sorting == Sorting.Vertical) cmp = (a, b) => b.localPosition.y.CompareTo(a.localPosition.y);
        else if (sorting == Sorting.Custom) cmp = onCustomSort;
        if (cmp != null) StableSort(children, cmp);
        return children;
    }

    internal static void StableSort(List<Transform> items, Comparison<Transform> cmp)
    {
        List<Transform> copy = new List<Transform>(items);
        items.Sort((a, b) =>
        {
            int r = cmp(a, b);
            return r != 0 ? r : copy.IndexOf(a).CompareTo(copy.IndexOf(b));
        });
    }

    public void Reposition()
    {
        List<Transform> children = GetChildList();
        for (int i = 0; i < children.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int inLine = maxPerLine > 0 ? i % maxPerLine : i;
            Transform t = children[i];
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * inLine, -cellHeight * line, z)
                : new Vector3(cellWidth * line, -cellHeight * inLine, z);
        }
        if (onReposition != null) onReposition();
    }
}

/// <summary>Lays out its children by their widget sizes: columns to a row (0: one row), rows top-down.</summary>
public class UITable : UIWidgetContainer
{
    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool sorted;
    public bool hideInactive = true;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) children.Add(t);
        }
        if (sorted) UIGrid.StableSort(children, (a, b) => string.CompareOrdinal(a.name, b.name));

        Bounds[] bounds = new Bounds[children.Count];
        for (int i = 0; i < children.Count; i++) bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(children[i], !hideInactive);
        int cols = columns > 0 ? columns : Math.Max(1, children.Count);
        float[] colWidth = new float[cols];
        for (int i = 0; i < children.Count; i++) colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);

        float y = 0f;
        for (int row = 0; row * cols < children.Count; row++)
        {
            float x = 0f, rowHeight = 0f;
            for (int c = 0; c < cols && row * cols + c < children.Count; c++)
            {
                int i = row * cols + c;
                Bounds b = bounds[i];
                Transform t = children[i];
                // The child's top-left corner goes to the cell's top-left corner.
                t.localPosition = new Vector3(x + padding.x - b.min.x, y - padding.y - b.max.y, t.localPosition.z);
                x += colWidth[c] + padding.x * 2f;
                rowHeight = Mathf.Max(rowHeight, b.size.y);
            }
            y -= rowHeight + padding.y * 2f;
        }
    }
}

/// <summary>Scrolls the content (its children) inside the clip region of the panel on the same object.
/// Moving the content moves the object and shifts the panel's clip offset back, so the clip stays put.</summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }
    public enum DragEffect { None, Momentum, MomentumAndSpring, RigidlyConstrained }
    public delegate void OnDragNotification();
    public delegate void OnDragingNotification(Vector3 offset);
    public delegate void OnDragToBoundNotification(int type);

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public bool disableDragIfFits;
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    public float scrollWheelFactor = 0.25f;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;
    /// <summary>A flag the project's list code raises before it moves the view itself.</summary>
    public bool supassLRSTB;

    public OnDragingNotification onDraging;
    public OnDragNotification onDragFinished;
    public OnDragNotification onMomentumMove;
    public OnDragNotification onStoppedMoving;
    public OnDragToBoundNotification onDragToBound;
    /// <summary>Replaces the content bounds calculation: (scroll view transform, content root) to bounds.</summary>
    public Func<Transform, Transform, Bounds> CustomCalculateRelativeWidgetBounds;

    bool mPressed;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }
    public bool canMoveVertically { get { return movement != Movement.Horizontal; } }

    /// <summary>The box around the content, in this object's space.</summary>
    public Bounds bounds
    {
        get
        {
            if (CustomCalculateRelativeWidgetBounds != null) return CustomCalculateRelativeWidgetBounds(transform, transform);
            return NGUIMath.CalculateRelativeWidgetBounds(transform, transform, false);
        }
    }

    /// <summary>Bounds are measured on every use: there is nothing cached to drop.</summary>
    public void InvalidateBounds() { }

    bool ContentFits(Bounds b, Vector4 clip)
    {
        return (!canMoveHorizontally || b.size.x <= clip.z) && (!canMoveVertically || b.size.y <= clip.w);
    }

    public void MoveRelative(Vector3 relative)
    {
        if (!canMoveHorizontally) relative.x = 0f;
        if (!canMoveVertically) relative.y = 0f;
        relative.z = 0f;
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
        UpdateScrollbars(false);
    }

    /// <summary>Puts the content's pivot corner on the same corner of the clip region.</summary>
    public void ResetPosition()
    {
        Bounds b = bounds;
        UIPanel p = panel;
        if (p == null || b.size == Vector3.zero) return;
        Vector4 clip = p.finalClipRegion;
        Vector2 po = NGUIMath.GetPivotOffset(contentPivot);
        Vector3 contentPoint = new Vector3(b.min.x + po.x * b.size.x, b.min.y + po.y * b.size.y, 0f);
        Vector3 clipPoint = new Vector3(clip.x - clip.z * 0.5f + po.x * clip.z, clip.y - clip.w * 0.5f + po.y * clip.w, 0f);
        MoveRelative(clipPoint - contentPoint);
    }

    /// <summary>Scrolls to a fraction of the scrollable range: x 0 is the left end, y 0 the top end.</summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        Bounds b = bounds;
        UIPanel p = panel;
        if (p == null) return;
        Vector4 clip = p.finalClipRegion;
        Vector3 move = Vector3.zero;
        float excessX = b.size.x - clip.z, excessY = b.size.y - clip.w;
        if (excessX > 0f) move.x = (clip.x - clip.z * 0.5f) - (b.min.x + x * excessX);
        if (excessY > 0f) move.y = (clip.y + clip.w * 0.5f) - (b.max.y - y * excessY);
        MoveRelative(move);
        if (updateScrollbars) UpdateScrollbars(false);
    }

    public void UpdateScrollbars() { UpdateScrollbars(true); }

    /// <summary>Sets the scroll bars' values to how far the view is scrolled.</summary>
    public void UpdateScrollbars(bool recalculateBounds)
    {
        UIPanel p = panel;
        if (p == null) return;
        Bounds b = bounds;
        Vector4 clip = p.finalClipRegion;
        float excessX = b.size.x - clip.z, excessY = b.size.y - clip.w;
        if (horizontalScrollBar != null)
            horizontalScrollBar.value = excessX > 0f ? ((clip.x - clip.z * 0.5f) - b.min.x) / excessX : 0f;
        if (verticalScrollBar != null)
            verticalScrollBar.value = excessY > 0f ? (b.max.y - (clip.y + clip.w * 0.5f)) / excessY : 0f;
    }

    /// <summary>Brings content that left the clip region back: at once, or by a spring.</summary>
    public bool RestrictWithinBounds(bool instant)
    {
        UIPanel p = panel;
        if (p == null) return false;
        Bounds b = bounds;
        Vector4 clip = p.finalClipRegion;
        Vector2 po = NGUIMath.GetPivotOffset(contentPivot);
        Vector3 offset = Vector3.zero;
        float left = clip.x - clip.z * 0.5f, right = clip.x + clip.z * 0.5f;
        float bottom = clip.y - clip.w * 0.5f, top = clip.y + clip.w * 0.5f;
        // Content smaller than the clip sits at its pivot side; larger content may not leave a gap.
        if (b.size.x <= clip.z) offset.x = (left + po.x * (clip.z - b.size.x)) - b.min.x;
        else if (b.min.x > left) offset.x = left - b.min.x;
        else if (b.max.x < right) offset.x = right - b.max.x;
        if (b.size.y <= clip.w) offset.y = (bottom + po.y * (clip.w - b.size.y)) - b.min.y;
        else if (b.min.y > bottom) offset.y = bottom - b.min.y;
        else if (b.max.y < top) offset.y = top - b.max.y;
        if (!canMoveHorizontally) offset.x = 0f;
        if (!canMoveVertically) offset.y = 0f;
        if (offset.sqrMagnitude < 0.0001f) return false;
        // Moving the object by d moves the content by d relative to the clip region.
        if (instant) MoveRelative(offset);
        else SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f);
        return true;
    }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    /// <summary>Drags by the delta of the drag that is going on (see UICamera.Drag).</summary>
    public void Drag() { Drag(UICamera.currentDragDelta); }

    public void Drag(Vector2 delta)
    {
        if (!enabled) return;
        UIPanel p = panel;
        if (disableDragIfFits && p != null && ContentFits(bounds, p.finalClipRegion)) return;
        DisableSpring();
        Vector3 offset = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
        MoveRelative(offset);
        if (restrictWithinPanel && dragEffect == DragEffect.RigidlyConstrained) RestrictWithinBounds(true);
        if (onDraging != null) onDraging(offset);
    }

    /// <summary>Mouse wheel: moves the content along the axis it scrolls on.</summary>
    public void Scroll(float delta)
    {
        if (!enabled || delta == 0f) return;
        float amount = delta * scrollWheelFactor * 100f;
        MoveRelative(canMoveVertically ? new Vector3(0f, -amount, 0f) : new Vector3(amount, 0f, 0f));
        if (restrictWithinPanel) RestrictWithinBounds(true);
    }

    /// <summary>Press and release of a drag on the content (sent by UIDragScrollView).</summary>
    public void Press(bool pressed)
    {
        if (pressed == mPressed) return;
        mPressed = pressed;
        if (pressed) { DisableSpring(); return; }
        if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None || dragEffect == DragEffect.RigidlyConstrained);
        if (onDragFinished != null) onDragFinished();
    }

    internal void SpringMoved(bool finished)
    {
        UpdateScrollbars(false);
        if (onMomentumMove != null) onMomentumMove();
        if (finished && onStoppedMoving != null) onStoppedMoving();
    }
}

/// <summary>Passes drags on an item to the scroll view it belongs to.</summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    UIScrollView View { get { return scrollView != null ? scrollView : NGUITools.FindInParents<UIScrollView>(gameObject); } }

    void OnPress(bool pressed) { if (enabled && View != null) View.Press(pressed); }
    void OnDrag(Vector2 delta) { if (enabled && View != null) View.Drag(delta); }
}

/// <summary>Moves a panel's object to a target position with a spring over the frames, keeping the panel's
/// clip region in place; calls onFinished when it arrives.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = NGUITools.AddMissingComponent<SpringPanel>(go);
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Transform t = transform;
        Vector3 before = t.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
        bool arrived = (after - target).sqrMagnitude < 0.01f;
        if (arrived) after = target;
        Vector3 move = after - before;
        UIScrollView sv = GetComponent<UIScrollView>();
        UIPanel p = GetComponent<UIPanel>();
        t.localPosition = after;
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - move.x, p.clipOffset.y - move.y);
        if (sv != null) sv.SpringMoved(arrived);
        if (!arrived) return;
        enabled = false;
        if (onFinished != null) onFinished();
    }
}

/// <summary>Springs the scroll view so a chosen child is in the middle of the panel.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;
    public SpringPanel.OnFinished onFinished;

    public void CenterOn(Transform target)
    {
        UIPanel p = NGUITools.FindInParents<UIPanel>(gameObject);
        if (p == null || target == null) return;
        UIScrollView sv = p.GetComponent<UIScrollView>();
        Vector4 clip = p.finalClipRegion;
        Vector3 childInPanel = NGUIMath.ToRelative(p.transform, target, Vector3.zero);
        Vector3 offset = new Vector3(clip.x - childInPanel.x, clip.y - childInPanel.y, 0f);
        if (sv != null)
        {
            if (!sv.canMoveHorizontally) offset.x = 0f;
            if (!sv.canMoveVertically) offset.y = 0f;
        }
        SpringPanel.Begin(p.gameObject, p.transform.localPosition + offset, springStrength).onFinished = onFinished;
    }
}
