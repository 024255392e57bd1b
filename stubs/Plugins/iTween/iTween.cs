// Working replacement for the iTween plug-in, not the plug-in itself: the calls the code makes (MoveTo, MoveBy,
// RotateTo, ScaleTo, ValueTo, AudioTo, Stop, StopByName, Hash). Each tween is an iTween component on the target
// object that runs on the player loop (scaled time): it waits "delay", calls "onstart", moves its value along the
// ease each frame, calls "onupdate" (ValueTo hands it the current value), lands on the end value and calls
// "oncomplete". A callback given as a method name is sent by SendMessage to "<callback>target" (the tweened object
// by default) with "<callback>params"; one given as an Action<object> is called with those params (onupdate of
// ValueTo: with the value). Keys are read without regard to case. A new move, rotate, scale or audio tween on an
// object ends the one of the same kind already running there; value tweens run side by side. Paths are followed
// in straight lines from node to node at an even speed.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutQuad, easeOutExpo, easeInOutSine }

    static readonly List<iTween> running = new List<iTween>();
    static readonly string[] numberKeys = { "time", "delay", "speed", "x", "y", "z", "volume", "from", "to" };

    string type;
    Hashtable args;
    float time, delay, elapsed;
    bool started, finished;
    EaseType ease;
    bool isLocal;
    Vector3[] path;
    float[] pathLengths;
    Vector3 fromVector, toVector;
    Quaternion fromRotation, toRotation;
    float fromFloat, toFloat;
    bool valueIsVector;
    AudioSource audioSource;

    string tweenName { get { return args["name"] as string; } }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveBy(GameObject target, Vector3 amount, float time) { Launch(target, "move", Hash("amount", amount, "time", time)); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
    public static void AudioTo(GameObject target, Hashtable args) { Launch(target, "audio", args); }

    public static void Stop(GameObject target) { StopWhere(t => t.gameObject == target); }
    public static void Stop(GameObject target, string type) { StopWhere(t => t.gameObject == target && t.type == type); }
    public static void StopByName(string name) { StopWhere(t => t.tweenName == name); }

    static void StopWhere(Predicate<iTween> match)
    {
        foreach (iTween t in running.ToArray())
            if (t != null && match(t))
                t.Finish(false);
    }

    static void Launch(GameObject target, string type, Hashtable given)
    {
        if (target == null)
            return;
        if (type != "value")
            Stop(target, type);
        Hashtable args = new Hashtable(given, StringComparer.OrdinalIgnoreCase);
        foreach (string key in numberKeys)
            if (args[key] is int || args[key] is double)
                args[key] = Convert.ToSingle(args[key]);
        iTween tween = target.AddComponent<iTween>();
        tween.type = type;
        tween.args = args;
        tween.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
        tween.delay = args.ContainsKey("delay") ? (float)args["delay"] : 0f;
        // With no "easetype" the tween runs linear here, whereas iTween's own default ease is
        // easeOutExpo; this enum also holds only four of iTween's ease types.
        tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        running.Add(tween);
    }

    void Update()
    {
        if (finished || args == null)
            return;
        float dt = Time.deltaTime;
        if (!started)
        {
            delay -= dt;
            if (delay > 0f)
                return;
            dt = -delay;
            started = true;
            Begin();
            Callback("onstart", args["onstartparams"]);
        }
        elapsed += dt;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        Apply(Ease(t, ease));
        if (t >= 1f)
            Finish(true);
    }

    void OnDestroy()
    {
        running.Remove(this);
    }

    // Takes the start values from the object as it is when the tween starts (after its delay).
    void Begin()
    {
        Transform tr = transform;
        switch (type)
        {
            case "move":
                fromVector = isLocal ? tr.localPosition : tr.position;
                if (args.ContainsKey("path"))
                {
                    List<Vector3> nodes = new List<Vector3>();
                    if (!args.ContainsKey("movetopath") || (bool)args["movetopath"])
                        nodes.Add(fromVector);
                    foreach (object node in (IEnumerable)args["path"])
                        nodes.Add(node is Transform ? (isLocal ? ((Transform)node).localPosition : ((Transform)node).position) : (Vector3)node);
                    SetPath(nodes.ToArray());
                }
                else
                {
                    if (args.ContainsKey("amount"))
                        toVector = tr.position + tr.rotation * (Vector3)args["amount"];
                    else
                        toVector = PositionOf(args["position"]);
                    SetPath(new Vector3[] { fromVector, toVector });
                }
                break;
            case "rotate":
                fromRotation = isLocal ? tr.localRotation : tr.rotation;
                object rotation = args["rotation"];
                toRotation = rotation is Transform ? (isLocal ? ((Transform)rotation).localRotation : ((Transform)rotation).rotation) : Quaternion.Euler((Vector3)rotation);
                break;
            case "scale":
                fromVector = tr.localScale;
                // Only a Vector3 is read for "scale" here; iTween's ScaleTo also takes a Transform
                // and uses that object's scale.
                toVector = args.ContainsKey("scale") ? (Vector3)args["scale"] : fromVector;
                if (args.ContainsKey("x")) toVector.x = (float)args["x"];
                if (args.ContainsKey("y")) toVector.y = (float)args["y"];
                if (args.ContainsKey("z")) toVector.z = (float)args["z"];
                break;
            case "value":
                // Only a Vector3 or a float pair is tweened here; iTween's ValueTo also tweens
                // Vector2, Color and Rect values, which the cast to float would reject.
                valueIsVector = args["from"] is Vector3;
                if (valueIsVector) { fromVector = (Vector3)args["from"]; toVector = (Vector3)args["to"]; }
                else { fromFloat = (float)args["from"]; toFloat = (float)args["to"]; }
                break;
            case "audio":
                audioSource = GetComponent<AudioSource>();
                fromFloat = audioSource != null ? audioSource.volume : 0f;
                // Only the volume moves here, on the AudioSource of the tweened object; iTween's
                // AudioTo also tweens "pitch" and can take its source from an "audiosource" key,
                // and this stub ignores both.
                toFloat = args.ContainsKey("volume") ? (float)args["volume"] : fromFloat;
                break;
        }
        if (type == "move" && args.ContainsKey("speed") && (float)args["speed"] > 0f)
            time = pathLengths[pathLengths.Length - 1] / (float)args["speed"];
    }

    Vector3 PositionOf(object target)
    {
        Transform t = target as Transform;
        if (t == null)
            return (Vector3)target;
        return isLocal ? t.localPosition : t.position;
    }

    void SetPath(Vector3[] nodes)
    {
        path = nodes;
        pathLengths = new float[nodes.Length];
        for (int i = 1; i < nodes.Length; i++)
            pathLengths[i] = pathLengths[i - 1] + (nodes[i] - nodes[i - 1]).magnitude;
    }

    Vector3 PointOnPath(float percent)
    {
        float total = pathLengths[pathLengths.Length - 1];
        if (path.Length == 1 || total <= 0f)
            return path[path.Length - 1];
        float at = percent * total;
        int i = 1;
        while (i < path.Length - 1 && pathLengths[i] < at)
            i++;
        float segment = pathLengths[i] - pathLengths[i - 1];
        return Vector3.LerpUnclamped(path[i - 1], path[i], segment > 0f ? (at - pathLengths[i - 1]) / segment : 1f);
    }

    void Apply(float eased)
    {
        Transform tr = transform;
        switch (type)
        {
            case "move":
                Vector3 position = PointOnPath(eased);
                if (isLocal) tr.localPosition = position; else tr.position = position;
                if (args.ContainsKey("looktarget"))
                {
                    Vector3 look = args["looktarget"] is Transform ? ((Transform)args["looktarget"]).position : (Vector3)args["looktarget"];
                    if ((look - tr.position).sqrMagnitude > 0f)
                        tr.rotation = Quaternion.LookRotation(look - tr.position);
                }
                Callback("onupdate", args["onupdateparams"]);
                break;
            case "rotate":
                Quaternion rotation = Quaternion.Slerp(fromRotation, toRotation, eased);
                if (isLocal) tr.localRotation = rotation; else tr.rotation = rotation;
                Callback("onupdate", args["onupdateparams"]);
                break;
            case "scale":
                tr.localScale = Vector3.LerpUnclamped(fromVector, toVector, eased);
                Callback("onupdate", args["onupdateparams"]);
                break;
            case "value":
                Callback("onupdate", valueIsVector ? (object)Vector3.LerpUnclamped(fromVector, toVector, eased) : (object)Mathf.LerpUnclamped(fromFloat, toFloat, eased));
                break;
            case "audio":
                if (audioSource != null)
                    audioSource.volume = Mathf.LerpUnclamped(fromFloat, toFloat, eased);
                Callback("onupdate", args["onupdateparams"]);
                break;
        }
    }

    void Finish(bool complete)
    {
        if (finished)
            return;
        finished = true;
        running.Remove(this);
        Destroy(this);
        if (complete)
            Callback("oncomplete", args["oncompleteparams"]);
    }

    void Callback(string key, object value)
    {
        object callback = args[key];
        if (callback is Action<object>)
        {
            ((Action<object>)callback)(value);
        }
        else if (callback is string)
        {
            GameObject receiver = args[key + "target"] as GameObject ?? gameObject;
            receiver.SendMessage((string)callback, value, SendMessageOptions.DontRequireReceiver);
        }
    }

    static float Ease(float t, EaseType e)
    {
        switch (e)
        {
            case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
            case EaseType.easeInOutSine: return 0.5f * (1f - Mathf.Cos(Mathf.PI * t));
            default: return t;
        }
    }
}
