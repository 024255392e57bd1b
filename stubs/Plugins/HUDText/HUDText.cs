// Working replacement for HUDText (an NGUI add-on), not the plug-in itself: floating texts. Add puts a label under
// this object that appears after `delay`, stays `stayDuration` seconds, then rises riseDistance pixels while it
// fades out over fadeTime and is destroyed. Newer texts are drawn over the older ones, which move up above them.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    public float fadeTime = 0.5f;
    public float riseDistance = 40f;

    class Entry
    {
        public UILabel label;
        public float alpha;
        public float showAt;
        public float fadeAt;
    }

    readonly List<Entry> entries = new List<Entry>();
    int nextDepth;

    public UILabel Add(object obj, Color color, float stayDuration, float delay)
    {
        UILabel label = NGUITools.AddChild(gameObject).AddComponent<UILabel>();
        label.name = "HUDText_Label";
        label.text = obj == null ? string.Empty : obj.ToString();
        label.color = color;
        label.alpha = 0f;
        label.depth = ++nextDepth;
        float now = Time.time;
        entries.Insert(0, new Entry { label = label, alpha = color.a, showAt = now + delay, fadeAt = now + delay + stayDuration });
        return label;
    }

    void Update()
    {
        float now = Time.time;
        float y = 0f;
        for (int i = 0; i < entries.Count; i++)
        {
            Entry e = entries[i];
            if (e.label == null || now >= e.fadeAt + fadeTime)
            {
                if (e.label != null)
                    Destroy(e.label.gameObject);
                entries.RemoveAt(i--);
                continue;
            }
            if (now < e.showAt)
                continue;
            float fade = now <= e.fadeAt ? 0f : (now - e.fadeAt) / fadeTime;
            e.label.alpha = e.alpha * (1f - fade);
            e.label.transform.localPosition = new Vector3(0f, y + riseDistance * fade, 0f);
            y += e.label.fontSize;
        }
    }
}
