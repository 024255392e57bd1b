// Working replacement for the camera path plug-in's animator (CameraPathAnimator), not the plug-in itself: while
// playing, it moves its animationObject (the main camera when none is set) along the CameraPath on the same
// object over pathTime seconds on the player loop, start to end (once) or end to start (reverse), sets the field
// of view of the camera it moves from the path's FOV keys, and raises AnimationFinishedEvent at the end.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
    public enum animationModes { once, reverse }

    public delegate void AnimationFinishedEventHandler();
    public event AnimationFinishedEventHandler AnimationFinishedEvent;

    public Transform animationObject;
    public bool playOnStart = true;
    public animationModes animationMode = animationModes.once;
    // Seconds the whole path takes.
    public float pathTime = 1f;

    float percent;
    bool playing;

    void Start()
    {
        if (playOnStart)
            Play();
    }

    // Starts the path from its beginning for the current mode.
    public void Play()
    {
        playing = true;
        setPercent(animationMode == animationModes.reverse ? 1f : 0f);
    }

    // Leaves the object where it is.
    public void Stop()
    {
        playing = false;
    }

    // Puts the object at `value` (0 to 1) along the path.
    public void setPercent(float value)
    {
        percent = Mathf.Clamp01(value);
        CameraPath path = GetComponent<CameraPath>();
        Transform target = animationObject != null ? animationObject : (Camera.main != null ? Camera.main.transform : null);
        if (path == null || target == null)
            return;
        Vector3 position;
        Quaternion rotation;
        path.Sample(percent, out position, out rotation);
        target.position = position;
        target.rotation = rotation;
        Camera camera = target.GetComponent<Camera>();
        if (camera != null && path.fovList != null && path.fovList.numberOfPoints > 0)
            camera.fieldOfView = path.fovList.GetFOV(percent);
    }

    void Update()
    {
        if (!playing)
            return;
        float step = pathTime > 0f ? Time.deltaTime / pathTime : 1f;
        bool reverse = animationMode == animationModes.reverse;
        setPercent(percent + (reverse ? -step : step));
        if (reverse ? percent > 0f : percent < 1f)
            return;
        playing = false;
        if (AnimationFinishedEvent != null)
            AnimationFinishedEvent();
    }
}
