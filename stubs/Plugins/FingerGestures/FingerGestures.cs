// Working replacement for the FingerGestures plug-in, not the plug-in itself: the recognizers the code uses (tap,
// drag, swipe, pinch) raise their OnGesture event from the fingers on the screen. Messages (OnTap, OnDrag, ...) are
// not sent as well: every handler in the code is subscribed to OnGesture and would run twice.
//
// Stand-in-only input: there is no touch screen, so whoever drives the player loop (the start, a test) puts
// fingers down and moves them with FingerGestures.Touch(finger, screenPosition) and lifts them with
// FingerGestures.Lift(finger). Each enabled recognizer reads the fingers once a frame, in its Update; the engine
// stand-in's Input has them as its touches too.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FingerGestures
{
    [Flags]
    public enum SwipeDirection
    {
        None = 0,
        Right = 1 << 0,
        UpperRightDiagonal = 1 << 1,
        Up = 1 << 2,
        UpperLeftDiagonal = 1 << 3,
        Left = 1 << 4,
        LowerLeftDiagonal = 1 << 5,
        Down = 1 << 6,
        LowerRightDiagonal = 1 << 7,
    }

    // Screen density used to turn pixels into centimeters (a desktop screen).
    public const float ScreenDpi = 96f;

    static readonly SortedDictionary<int, Vector2> fingers = new SortedDictionary<int, Vector2>();

    // Puts finger `finger` down at `position` (screen pixels), or moves it there if it is already down.
    public static void Touch(int finger, Vector2 position)
    {
        fingers[finger] = position;
        Input.SetFinger(finger, position);
    }

    public static void Lift(int finger)
    {
        fingers.Remove(finger);
        Input.SetFinger(finger, null);
    }

    internal static SortedDictionary<int, Vector2> Fingers()
    {
        return new SortedDictionary<int, Vector2>(fingers);
    }

    public static float Centimeters(this float pixels)
    {
        return pixels * 2.54f / ScreenDpi;
    }

    public static Vector2 Centimeters(this Vector2 pixels)
    {
        return pixels * (2.54f / ScreenDpi);
    }
}

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public class Gesture
{
    public Vector2 StartPosition { get; internal set; }
    public Vector2 Position { get; internal set; }
}

public class TapGesture : Gesture
{
    // True when the finger goes down, false when it is lifted again without having moved away (the tap).
    public bool Down { get; internal set; }
}

public class DragGesture : Gesture
{
    public ContinuousGesturePhase Phase { get; internal set; }
    // How far the finger moved since the last event, in pixels.
    public Vector2 DeltaMove { get; internal set; }
}

public class SwipeGesture : Gesture
{
    public FingerGestures.SwipeDirection Direction { get; internal set; }
    // Direction of the move in degrees, counter-clockwise from the right: 0 right, 90 up, 180 left, 270 down.
    public float angle { get; internal set; }
}

public class PinchGesture : Gesture
{
    public ContinuousGesturePhase Phase { get; internal set; }
    // How much the two fingers' distance grew since the last event, in pixels (negative when they close).
    public float Delta { get; internal set; }
}

public abstract class GestureRecognizer<T> : MonoBehaviour where T : Gesture, new()
{
    // A finger that moves less than this (pixels) has not moved.
    public float moveTolerance = 5f;

    public event Action<T> OnGesture;

    protected T gesture = new T();
    SortedDictionary<int, Vector2> last = new SortedDictionary<int, Vector2>();

    protected void Raise()
    {
        if (OnGesture != null)
            OnGesture(gesture);
    }

    void Update()
    {
        SortedDictionary<int, Vector2> now = FingerGestures.Fingers();
        Step(last, now);
        last = now;
    }

    protected abstract void Step(SortedDictionary<int, Vector2> last, SortedDictionary<int, Vector2> now);

    // The first finger down in both frames, if there is exactly one in each.
    protected static bool OneFinger(SortedDictionary<int, Vector2> fingers, out int id, out Vector2 position)
    {
        id = -1;
        position = Vector2.zero;
        if (fingers.Count != 1)
            return false;
        foreach (KeyValuePair<int, Vector2> f in fingers) { id = f.Key; position = f.Value; }
        return true;
    }
}

public class TapRecognizer : GestureRecognizer<TapGesture>
{
    int finger = -1;

    protected override void Step(SortedDictionary<int, Vector2> last, SortedDictionary<int, Vector2> now)
    {
        int id;
        Vector2 position;
        if (finger < 0)
        {
            if (last.Count == 0 && OneFinger(now, out id, out position))
            {
                finger = id;
                gesture.StartPosition = gesture.Position = position;
                gesture.Down = true;
                Raise();
            }
            return;
        }
        if (now.TryGetValue(finger, out position))
        {
            gesture.Position = position;
            if ((position - gesture.StartPosition).magnitude > moveTolerance || now.Count > 1)
                finger = -1;
            return;
        }
        finger = -1;
        gesture.Down = false;
        Raise();
    }
}

public class DragRecognizer : GestureRecognizer<DragGesture>
{
    int finger = -1;
    Vector2 previous;

    protected override void Step(SortedDictionary<int, Vector2> last, SortedDictionary<int, Vector2> now)
    {
        int id;
        Vector2 position;
        bool one = OneFinger(now, out id, out position);
        if (gesture.Phase == ContinuousGesturePhase.Started || gesture.Phase == ContinuousGesturePhase.Updated)
        {
            if (one && id == finger)
            {
                gesture.Phase = ContinuousGesturePhase.Updated;
                gesture.DeltaMove = position - previous;
                gesture.Position = previous = position;
            }
            else
            {
                gesture.Phase = ContinuousGesturePhase.Ended;
                gesture.DeltaMove = Vector2.zero;
                finger = -1;
            }
            Raise();
            return;
        }
        if (!one)
        {
            finger = -1;
            return;
        }
        if (id != finger)
        {
            finger = id;
            gesture.StartPosition = previous = position;
            return;
        }
        if ((position - gesture.StartPosition).magnitude > moveTolerance)
        {
            gesture.Phase = ContinuousGesturePhase.Started;
            gesture.DeltaMove = position - previous;
            gesture.Position = previous = position;
            Raise();
        }
    }
}

public class SwipeRecognizer : GestureRecognizer<SwipeGesture>
{
    // A swipe covers at least this many pixels within maxDuration seconds.
    public float minDistance = 50f;
    public float maxDuration = 0.5f;

    int finger = -1;
    float duration;

    protected override void Step(SortedDictionary<int, Vector2> last, SortedDictionary<int, Vector2> now)
    {
        int id;
        Vector2 position;
        if (finger < 0)
        {
            if (last.Count == 0 && OneFinger(now, out id, out position))
            {
                finger = id;
                duration = 0f;
                gesture.StartPosition = gesture.Position = position;
            }
            return;
        }
        duration += Time.unscaledDeltaTime;
        if (now.TryGetValue(finger, out position))
        {
            gesture.Position = position;
            if (now.Count > 1)
                finger = -1;
            return;
        }
        finger = -1;
        Vector2 move = gesture.Position - gesture.StartPosition;
        if (move.magnitude < minDistance || duration > maxDuration)
            return;
        float degrees = (float)Math.Atan2(move.y, move.x) * Mathf.Rad2Deg;
        gesture.angle = degrees < 0f ? degrees + 360f : degrees;
        gesture.Direction = (FingerGestures.SwipeDirection)(1 << (Mathf.RoundToInt(gesture.angle / 45f) % 8));
        Raise();
    }
}

public class PinchRecognizer : GestureRecognizer<PinchGesture>
{
    float distance;
    bool pinching;

    protected override void Step(SortedDictionary<int, Vector2> last, SortedDictionary<int, Vector2> now)
    {
        if (now.Count != 2)
        {
            if (gesture.Phase == ContinuousGesturePhase.Started || gesture.Phase == ContinuousGesturePhase.Updated)
            {
                gesture.Phase = ContinuousGesturePhase.Ended;
                gesture.Delta = 0f;
                Raise();
            }
            pinching = false;
            return;
        }
        Vector2 a = Vector2.zero, b = Vector2.zero;
        int n = 0;
        foreach (Vector2 p in now.Values) { if (n++ == 0) a = p; else b = p; }
        float d = (a - b).magnitude;
        gesture.Position = (a + b) * 0.5f;
        if (!pinching)
        {
            pinching = true;
            distance = d;
            gesture.StartPosition = gesture.Position;
            gesture.Phase = ContinuousGesturePhase.None;
            return;
        }
        if (gesture.Phase == ContinuousGesturePhase.None)
        {
            if (Mathf.Abs(d - distance) <= moveTolerance)
                return;
            gesture.Phase = ContinuousGesturePhase.Started;
        }
        else
        {
            gesture.Phase = ContinuousGesturePhase.Updated;
        }
        gesture.Delta = d - distance;
        distance = d;
        Raise();
    }
}
