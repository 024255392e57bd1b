// Working replacement for UIFollowTarget (an NGUI add-on, part of HUDText), not the plug-in itself: each frame it
// puts this UI object over the point `offset` (in the target's own axes) from its target, as gameCamera (the main
// camera when none is set) sees it, on the UI camera's plane; visible tells whether that point is on screen. The
// widgets under it are drawn in order of distance (nearer on top) when UpdateUIDepth is called, or at a forced
// depth.
using System.Collections.Generic;
using UnityEngine;

public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
    public Camera gameCamera;
    public Camera uiCamera;
    public Vector3 offset;

    // On screen as last seen (true until a camera has seen it).
    public bool visible { get; private set; } = true;

    readonly Dictionary<UIWidget, int> baseDepths = new Dictionary<UIWidget, int>();
    bool forced;

    void LateUpdate()
    {
        Camera cam = gameCamera != null ? gameCamera : Camera.main;
        if (target == null || cam == null)
            return;
        Vector3 viewport = cam.WorldToViewportPoint(WorldPoint());
        visible = viewport.z > 0f && viewport.x >= 0f && viewport.x <= 1f && viewport.y >= 0f && viewport.y <= 1f;
        if (uiCamera == null)
            return;
        transform.position = uiCamera.ViewportToWorldPoint(viewport);
        Vector3 local = transform.localPosition;
        local.z = 0f;
        transform.localPosition = local;
    }

    Vector3 WorldPoint()
    {
        return target.position + target.rotation * offset;
    }

    // Nearer targets get higher depths, so their widgets are drawn over those of farther ones.
    public void UpdateUIDepth()
    {
        Camera cam = gameCamera != null ? gameCamera : Camera.main;
        if (forced || target == null || cam == null)
            return;
        SetDepthOffset(-Mathf.RoundToInt((WorldPoint() - cam.transform.position).magnitude * 10f));
    }

    public void SetForcedUIDepth(int depth)
    {
        forced = true;
        SetDepthOffset(depth);
    }

    void SetDepthOffset(int depthOffset)
    {
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
        {
            if (!baseDepths.ContainsKey(w))
                baseDepths[w] = w.depth;
            w.depth = baseDepths[w] + depthOffset;
        }
    }
}
