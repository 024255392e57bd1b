// Replaces NGUI (the UI plug-in the project was built with): a small working replacement written from
// what the project's code calls, not NGUI itself. This file: the drawn elements (widgets, labels,
// sprites, textures) and panels. They hold their state; nothing is rendered.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of widgets and panels: alpha that multiplies down the hierarchy.</summary>
public abstract class UIRect : MonoBehaviour
{
    UIRect mParent;
    bool mParentFound;

    public abstract float alpha { get; set; }

    public Transform cachedTransform { get { return transform; } }
    public GameObject cachedGameObject { get { return gameObject; } }

    /// <summary>The nearest widget or panel above this one.</summary>
    public UIRect parent
    {
        get
        {
            if (!mParentFound)
            {
                mParentFound = true;
                Transform p = transform.parent;
                mParent = p != null ? NGUITools.FindInParents<UIRect>(p.gameObject) : null;
            }
            return mParent;
        }
    }

    public float finalAlpha { get { return parent != null ? alpha * parent.finalAlpha : alpha; } }

    /// <summary>Tells the element that it was moved under another parent.</summary>
    public virtual void ParentHasChanged() { mParentFound = false; }
}

/// <summary>A rectangle of the UI: colour, size, depth and pivot.</summary>
public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int depth;
    public int width = 100;
    public int height = 100;
    /// <summary>The part of the widget drawn, as (xMin, yMin, xMax, yMax) from 0 to 1.</summary>
    public Vector4 drawRegion = new Vector4(0f, 0f, 1f, 1f);

    public override float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }

    public bool isVisible { get { return enabled && gameObject.activeInHierarchy && finalAlpha > 0.001f; } }

    public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(gameObject); } }

    /// <summary>Bottom-left, top-left, top-right and bottom-right corners in the widget's own space.</summary>
    public Vector3[] localCorners
    {
        get
        {
            Vector2 po = NGUIMath.GetPivotOffset(pivot);
            float x0 = -po.x * width, y0 = -po.y * height, x1 = x0 + width, y1 = y0 + height;
            return new[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    public virtual void MakePixelPerfect() { }

    /// <summary>Fits the object's box collider to the widget.</summary>
    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box != null) NGUITools.UpdateWidgetCollider(gameObject, box);
    }
}

/// <summary>A text widget.</summary>
public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f, 1f);

    string mText = string.Empty;
    Color mColorBeforeGrey;
    bool mGrey;

    public int fontSize = 16;
    public int spacingX;
    public int spacingY;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = Vector2.one;
    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f, 1f);
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public int maxLineCount;
    public Material material;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? string.Empty;
            ProcessText();
        }
    }

    /// <summary>Size of the printed text (markup left out).</summary>
    public Vector2 printedSize { get; private set; }

    /// <summary>Shows the label grey; false gives it back the colour it had.</summary>
    public void SetGrey(bool grey)
    {
        if (grey == mGrey) return;
        mGrey = grey;
        if (grey)
        {
            mColorBeforeGrey = color;
            color = new Color(Grey.r, Grey.g, Grey.b, color.a);
        }
        else color = mColorBeforeGrey;
    }

    /// <summary>Points NGUIText's measuring settings at this label's.</summary>
    public void UpdateNGUIText()
    {
        NGUIText.fontSize = fontSize;
        NGUIText.spacingX = spacingX;
        NGUIText.regionWidth = overflowMethod == Overflow.ResizeFreely ? 1000000f : width;
        NGUIText.regionHeight = overflowMethod == Overflow.ResizeFreely || overflowMethod == Overflow.ResizeHeight ? 1000000f : height;
        NGUIText.maxLines = maxLineCount;
    }

    /// <summary>Measures the text; a freely resizing label takes the printed size as its own.</summary>
    public void ProcessText()
    {
        List<string> lines = PrintedLines();
        float w = 0f;
        foreach (string line in lines)
        {
            float lw = 0f;
            foreach (char c in line) lw += NGUIText.GlyphWidth(c, fontSize, spacingX);
            if (lw > w) w = lw;
        }
        printedSize = new Vector2(Mathf.Ceil(w), mText.Length == 0 ? 0f : lines.Count * (fontSize + spacingY));
        if (overflowMethod == Overflow.ResizeFreely) SetDimensions(Mathf.Max(2, (int)printedSize.x), Mathf.Max(2, (int)printedSize.y));
        else if (overflowMethod == Overflow.ResizeHeight) height = Mathf.Max(2, (int)printedSize.y);
    }

    /// <summary>The text as printed, line by line (NGUIText's settings are left as they were).</summary>
    List<string> PrintedLines()
    {
        int size = NGUIText.fontSize, lines = NGUIText.maxLines;
        float spacing = NGUIText.spacingX, w = NGUIText.regionWidth, h = NGUIText.regionHeight;
        UpdateNGUIText();
        NGUIText.regionHeight = 1000000f;
        string wrapped = string.Empty;
        NGUIText.WrapText(mText, ref wrapped, false);
        NGUIText.fontSize = size;
        NGUIText.maxLines = lines;
        NGUIText.spacingX = spacing;
        NGUIText.regionWidth = w;
        NGUIText.regionHeight = h;
        return new List<string>(NGUIText.StripSymbols(wrapped).Split('\n'));
    }

    /// <summary>The [url=...] link printed at the world position, or null.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        if (string.IsNullOrEmpty(mText) || mText.IndexOf("[url=") < 0) return null;
        // The point in the label's own space, measured from its top-left corner.
        Vector3 local = worldPos - transform.position;
        Vector3 scale = transform.lossyScale;
        if (scale.x != 0f) local.x /= scale.x;
        if (scale.y != 0f) local.y /= scale.y;
        // The printed block sits in the widget as the pivot says (left/centre/right, top/middle/bottom).
        List<string> lines = PrintedLines();
        int lineHeight = fontSize + spacingY;
        Vector2 po = NGUIMath.GetPivotOffset(pivot);
        Vector3 topLeft = localCorners[1];
        float y = topLeft.y - (height - lines.Count * lineHeight) * (1f - po.y) - local.y;
        if (y < 0f) return null;
        int row = (int)(y / lineHeight);
        if (row >= lines.Count) return null;
        int index = 0;
        for (int i = 0; i < row; i++) index += lines[i].Length;
        string line = lines[row];
        float lineWidth = 0f;
        foreach (char c in line) lineWidth += NGUIText.GlyphWidth(c, fontSize, spacingX);
        float x = local.x - topLeft.x - (width - lineWidth) * po.x;
        if (x < 0f) return null;
        float px = 0f;
        int col = 0;
        for (; col < line.Length; col++)
        {
            px += NGUIText.GlyphWidth(line[col], fontSize, spacingX);
            if (px > x) break;
        }
        if (col >= line.Length) return null;
        return UrlAtPrintedIndex(index + col);
    }

    /// <summary>Walks the raw text to find which link covers the n-th printed character.</summary>
    string UrlAtPrintedIndex(int printed)
    {
        string url = null;
        int count = 0;
        for (int i = 0; i < mText.Length; i++)
        {
            if (mText[i] == '[')
            {
                int close = mText.IndexOf(']', i);
                if (close > 0)
                {
                    string tag = mText.Substring(i + 1, close - i - 1);
                    if (tag.StartsWith("url=")) { url = tag.Substring(4); i = close; continue; }
                    if (tag == "/url") { url = null; i = close; continue; }
                    if (NGUIText.StripSymbols(mText.Substring(i, close - i + 1)).Length == 0) { i = close; continue; }
                }
            }
            if (mText[i] == '\n') continue;
            if (count == printed) return url;
            count++;
        }
        return null;
    }
}

/// <summary>Base of sprites and textures: how the picture is drawn, with a fill amount for filled ones.</summary>
public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

    float mFillAmount = 1f;

    public Type type = Type.Simple;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

/// <summary>A picture from an atlas.</summary>
public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;

    /// <summary>Takes the size of the sprite in the atlas.</summary>
    public override void MakePixelPerfect()
    {
        UISpriteData sd = atlas != null ? atlas.GetSprite(spriteName) : null;
        if (sd != null && sd.width > 0 && sd.height > 0) SetDimensions(sd.width, sd.height);
    }
}

/// <summary>A widget showing a whole texture.</summary>
public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
}

/// <summary>A panel: groups widgets, clips them to a region and fades them together.</summary>
public class UIPanel : UIRect
{
    public enum RenderQueue { Automatic, StartAt, Explicit }

    float mAlpha = 1f;

    public int depth;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    /// <summary>Clip rectangle as (centre x, centre y, width, height).</summary>
    public Vector4 baseClipRegion = Vector4.zero;
    public Vector2 clipOffset = Vector2.zero;
    public Vector2 clipSoftness = new Vector2(4f, 4f);
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>The clip rectangle with the clip offset applied; the whole screen when not clipping.</summary>
    public Vector4 finalClipRegion
    {
        get
        {
            if (clipping == UIDrawCall.Clipping.None)
                return new Vector4(0f, 0f, Screen.width, Screen.height);
            return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w);
        }
    }

    public Vector2 GetViewSize()
    {
        Vector4 r = finalClipRegion;
        return new Vector2(r.z, r.w);
    }

    // Draw calls are not built (nothing is rendered): marking, sorting and rebuilding have no work to do.
    public void SetDirty() { }
    public void SortWidgets() { }
    public void RebuildAllDrawCalls() { }
}
